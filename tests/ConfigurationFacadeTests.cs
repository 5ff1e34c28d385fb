/*
 * Checks that workflows.xml, read from the working directory, is read into workflows, groups,
 * nested groups and entries. It also checks that empty content and a name that is no file fall
 * back to empty results, and that comma-separated workflow lists are matched.
 */
using System.IO;
using System.Linq;
using PelvoLor.Configuration;
using Xunit;

namespace PelvoLor.Tests
{
    public class ConfigurationFacadeTests
    {
        [Fact]
        public void ReadsWorkflowsGroupsNestedGroupsAndEntries()
        {
            var definition = ConfigurationFacade.GetConfiguration(ConfigurationFacade.GetFileContent("workflows.xml"));

            Assert.Equal(new[] { "Claim", "Underwriting" }, definition.Workflow);
            Assert.Equal(new[] { "Claim", "Submission", "Other" }, definition.Group.Select(g => g.Name));
            // The third group sets no Image, so the property keeps its empty default.
            Assert.Equal("", definition.Group[2].Image);
            var claim = definition.Group[0];
            Assert.Equal("img/icon-claim.png", claim.Image);
            Assert.Equal(new[] { "Policy", "Billing" }, claim.NestedGroup.Select(g => g.Name));
            Assert.Equal("PolicyNumber", claim.NestedGroup[0].Entry.Single().Key);
            var trigger = claim.Entry.Single(e => e.IsDocumentTriggerMarker);
            Assert.Equal("Denial \"Reason\"", trigger.Key);
            Assert.Equal("/Claim/Denial", trigger.XPath);
            // Only the trigger entry is marked; the group's first entry is an ordinary one.
            Assert.False(claim.Entry[0].IsDocumentTriggerMarker);
        }

        [Fact]
        public void EmptyContentGivesEmptyLists()
        {
            var definition = ConfigurationFacade.GetConfiguration(string.Empty);

            Assert.Empty(definition.Workflow);
            Assert.Empty(definition.Group);
        }

        [Fact]
        public void NameThatIsNoFileGivesEmptyContent()
        {
            // The directory does not exist, so File.Exists is false and no read is tried.
            Assert.Equal(string.Empty, ConfigurationFacade.GetFileContent(Path.Combine(Path.GetTempPath(), "no-such-dir", "openFileDialog1")));
        }

        [Theory]
        [InlineData(null, "Claim", true)]
        [InlineData("Claim, Subrogation", "Subrogation", true)]
        [InlineData("Claim, Subrogation", "Underwriting", false)]
        public void WorkflowListAppliesTo(string workflows, string workflow, bool expected)
        {
            Assert.Equal(expected, ConfigurationFacade.WorkflowListAppliesTo(workflows, workflow));
        }
    }
}
