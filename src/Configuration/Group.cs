using System.Collections.Generic;
using System.Xml.Serialization;

namespace PelvoLor.Configuration
{
    public class Group
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Image path such as "img/icon-claim.png"; empty when the file gives none, which shows no image.
        /// </summary>
        [XmlAttribute]
        public string Image { get; set; } = string.Empty;

        /// <summary>
        /// Comma separated list of valid values
        /// </summary>
        [XmlAttribute]
        public string Workflows { get; set; }

        [XmlElement]
        public List<Group> NestedGroup { get; set; } = new List<Group>();

        [XmlElement]
        public List<Entry> Entry { get; set; } = new List<Entry>();

        public bool IsValidFor(string workflow)
        {
            return ConfigurationFacade.WorkflowListAppliesTo(Workflows, workflow);
        }
    }
}
