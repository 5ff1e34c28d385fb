using System.ComponentModel;
using System.Xml.Serialization;

namespace PelvoLor.Configuration
{
    // ReSharper disable UnusedAutoPropertyAccessor.Global
    public class Entry
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Key { get; set; }


        /// <summary>
        /// Comma separated list of valid values
        /// </summary>
        [XmlAttribute]
        public string Workflows { get; set; }

        /// <summary>
        /// Indicates if this entry is to be outputed as a Word
        /// mailmerge document trigger start and end field.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool IsDocumentTriggerMarker { get; set; }
           
        
        /// <summary>
        /// Without an XmlAttribute this property is read from a child element, not an attribute.
        /// </summary>
        public string XPath { get; set; }

        /// <summary>
        /// Workflows is a comma-separated list, and matching is done by
        /// ConfigurationFacade.WorkflowListAppliesTo.
        /// </summary>
        public bool IsValidFor(string workflow)
        {
            return ConfigurationFacade.WorkflowListAppliesTo(Workflows, workflow);
        }
    }
}
