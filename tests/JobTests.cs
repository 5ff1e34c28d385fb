/*
 * Runs the add-in the way Word would. Each test writes the FileDefinition app setting, starts
 * ThisAddIn in a new AppDomain, loads the ribbon, raises its events and checks both the ribbon's
 * controls and the fields in the stub Word document. The static Run creates and unloads the domain
 * and turns any exception text into a failed assertion, while Sandbox does the work inside the
 * domain. The helpers find menus and items by label and read the document through
 * ThisAddIn.Instance, which the constructor sets in that domain.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace PelvoLor.Tests
{
    /// <summary>
    /// The jobs as Word runs them: ThisAddIn handed a Word application, its ribbon loaded, and the
    /// ribbon's events raised as Office raises them.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Starts the add-in in an AppDomain of its own, as Word starts anew: Mono reads the config
        /// file once per domain. Returns what the test threw, as text.
        /// </summary>
        public class Sandbox : MarshalByRefObject
        {
            public string Run(string fileDefinition, Action<MainRibbon> test)
            {
                try
                {
                    // The setting is saved to the config file and the section refreshed, so the
                    // add-in's next read of appSettings in this domain sees the new value instead
                    // of a cached one.
                    var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    config.AppSettings.Settings["FileDefinition"].Value = fileDefinition;
                    config.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                    // The constructor sets ThisAddIn.Instance, which Document() reads later.
                    var ribbon = (MainRibbon)new ThisAddIn(new Microsoft.Office.Interop.Word.Application()).CreateRibbonObjects();
                    ribbon.PerformLoad();
                    test(ribbon);
                    return null;
                }
                catch (Exception e)
                {
                    // The full text, stack trace included, crosses back to the calling domain as a
                    // plain string.
                    return e.ToString();
                }
            }
        }

        private static void Run(string fileDefinition, Action<MainRibbon> test)
        {
            // The new domain copies the current setup, so it uses the same base directory and
            // config file.
            var domain = AppDomain.CreateDomain(fileDefinition, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var sandbox = (Sandbox)domain.CreateInstanceAndUnwrap(typeof(Sandbox).Assembly.FullName, typeof(Sandbox).FullName);
                var error = sandbox.Run(fileDefinition, test);
                // A null result means the test passed; otherwise the failure message is the
                // exception text.
                Assert.True(error == null, error);
            }
            finally
            {
                // The domain is unloaded even when the test fails, so every test starts with a
                // fresh add-in.
                AppDomain.Unload(domain);
            }
        }

        private static RibbonControl Item(RibbonMenu menu, string label)
        {
            // Gives null when no item has the label, and throws when two do.
            return menu.Items.SingleOrDefault(i => i.Label == label);
        }

        private static RibbonMenu Menu(MainRibbon ribbon, string label)
        {
            return (RibbonMenu)Item(ribbon.Fields, label);
        }

        private static string[] Document()
        {
            // Each field in order, written as code and colour name, as in "MERGEFIELD ClaimNumber
            // wdAuto".
            return ThisAddIn.Instance.Application.Selection.Document.Fields.Select(f => f.Code + " " + f.ColorIndex).ToArray();
        }

        /// <summary>
        /// Resolved to an absolute path, which is the value written to FileDefinition.
        /// </summary>
        private static readonly string Example = Path.GetFullPath("workflows.xml");

        [Fact]
        public void StartWithoutFileShowsPrompt()
        {
            // An empty setting means no file is loaded.
            Run("", ribbon =>
            {
                Assert.Equal("No workflow definition is loaded.  Please select a file.", ribbon.FileMessage.Label);
                Assert.Empty(ribbon.WorkflowList.Items);
                Assert.Empty(ribbon.Fields.Items);
            });
        }

        [Fact]
        public void StartWithFileFillsWorkflowsAndMenus()
        {
            Run(Example, ribbon =>
            {
                Assert.Equal("", ribbon.FileMessage.Label);
                Assert.Equal(new[] { "Claim", "Underwriting" }, ribbon.WorkflowList.Items.Select(i => i.Label));
                // After loading, the first workflow in the file is selected.
                Assert.Equal("Claim", ribbon.WorkflowList.SelectedItem.Label);
                Assert.Equal(new[] { "Claim", "Submission", "Other" }, ribbon.Fields.Items.Select(i => i.Label));
                Assert.True(Menu(ribbon, "Claim").ShowImage);
                Assert.NotNull(Menu(ribbon, "Claim").Image);
                // "Other" gives no image, so the menu shows none.
                Assert.False(Menu(ribbon, "Other").ShowImage);
            });
        }

        [Fact]
        public void CancelledFileDialogShowsPromptAndClearsFile()
        {
            Run(Example, ribbon =>
            {
                // The dialog still holds the file chosen before, and the user cancels it.
                var dialog = (OpenFileDialog)typeof(MainRibbon).GetField("openFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ribbon);
                dialog.FileName = Example;
                // PerformClick blocks while the dialog is open; after 500 ms the Tick, run by the
                // dialog's message loop, closes every open form, which ends the dialog as
                // cancelled.
                var timer = new Timer { Interval = 500 };
                timer.Tick += (sender, e) =>
                {
                    timer.Stop();
                    System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList().ForEach(form => form.Close());
                };
                timer.Start();
                ribbon.launchSelectConfigFile.PerformClick();

                Assert.Equal("No workflow definition is loaded.  Please select a file.", ribbon.FileMessage.Label);
                Assert.Empty(ribbon.WorkflowList.Items);
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Cancelling also empties the saved setting, not just the ribbon.
                Assert.Equal("", config.AppSettings.Settings["FileDefinition"].Value);
            });
        }

        [Fact]
        public void ChoosingWorkflowFiltersGroupsAndEntries()
        {
            Run(Example, ribbon =>
            {
                // With Claim selected, Submission is hidden and the Claim menu holds Adjuster but
                // no Billing submenu.
                Assert.False(Menu(ribbon, "Submission").Visible);
                Assert.NotNull(Item(Menu(ribbon, "Claim"), "Adjuster"));
                Assert.Null(Item(Menu(ribbon, "Claim"), "Billing"));

                // Index 1 is Underwriting; setting it raises nothing, so the event is raised next.
                ribbon.WorkflowList.SelectedItemIndex = 1;
                ribbon.WorkflowList.PerformSelectionChanged();

                Assert.True(Menu(ribbon, "Submission").Visible);
                Assert.Null(Item(Menu(ribbon, "Claim"), "Adjuster"));
                // Under Underwriting, Billing becomes a nested menu that holds Premium.
                Assert.NotNull(Item((RibbonMenu)Item(Menu(ribbon, "Claim"), "Billing"), "Premium"));
            });
        }

        [Fact]
        public void ClickingEntryInsertsMergeField()
        {
            Run(Example, ribbon =>
            {
                ((RibbonButton)Item(Menu(ribbon, "Claim"), "Claim Number")).PerformClick();

                // A plain entry inserts one MERGEFIELD in the automatic colour.
                Assert.Equal(new[] { "MERGEFIELD ClaimNumber wdAuto" }, Document());
            });
        }

        [Fact]
        public void ClickingTriggerEntryInsertsMarkersAroundIfField()
        {
            Run(Example, ribbon =>
            {
                ((RibbonButton)Item(Menu(ribbon, "Claim"), "Denial Letter")).PerformClick();

                // The start and end markers are inserted in red around an IF field in the
                // automatic colour. The IF field compares the quoted key, its inner quotes
                // escaped, with "Invalid", and gives an empty true text and the prompt as its
                // false text.
                Assert.Equal(new[]
                {
                    "MERGEFIELD OW_TRIGGER_START wdRed",
                    "IF { MERGEFIELD \"Denial \\\"Reason\\\"\" } = \"Invalid\" \"\" \"Please Insert Your Content Here\" wdAuto",
                    "MERGEFIELD OW_TRIGGER_END wdRed"
                }, Document());
            });
        }
    }
}
