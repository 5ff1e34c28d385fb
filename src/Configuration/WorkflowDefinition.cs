using System.Collections.Generic;
using System.Xml.Serialization;

namespace PelvoLor.Configuration
{
    /// <summary>
    /// Root of a workflow definition file: the workflow names in file order, then the top-level groups.
    /// </summary>
    public class WorkflowDefinition
    {
        [XmlElement]
        public List<string> Workflow { get; set; } = new List<string>();

        [XmlElement]
        public List<Group> Group { get; set; } = new List<Group>();
    }
}
