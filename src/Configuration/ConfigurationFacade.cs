using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace PelvoLor.Configuration
{
    public static class ConfigurationFacade
    {
        /// <summary>
        /// The file's text, or string.Empty when the name is no file (as after a cancelled dialog).
        /// </summary>
        public static string GetFileContent(string fileName)
        {
            return File.Exists(fileName) ? File.ReadAllText(fileName) : string.Empty;
        }

        /// <summary>
        /// Empty content gives an empty definition, with no workflows and no groups.
        /// </summary>
        public static WorkflowDefinition GetConfiguration(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return new WorkflowDefinition();
            }
            using (var reader = new StringReader(content))
            {
                return (WorkflowDefinition)new XmlSerializer(typeof(WorkflowDefinition)).Deserialize(reader);
            }
        }

        /// <summary>
        /// A missing or empty list applies to every workflow; otherwise the workflow must be one of
        /// the comma-separated names, blanks around them ignored.
        /// </summary>
        public static bool WorkflowListAppliesTo(string workflows, string workflow)
        {
            if (string.IsNullOrEmpty(workflows))
            {
                return true;
            }
            return workflows.Split(',').Any(name => name.Trim() == workflow);
        }
    }
}
