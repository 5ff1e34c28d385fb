/*
 * Builds a Word ribbon of field menus from a workflow definition file and inserts mail-merge
 * fields at the current selection. The file path comes from the "FileDefinition" app setting, and
 * its content is parsed through ConfigurationFacade.GetConfiguration whenever the workflow list or
 * the group menus are built. The workflow drop-down is filled first, so GetCurrentWorkflow can
 * filter groups and entries while the menus are being created. A change of workflow rebuilds the
 * contents of each top-level menu. Picking a new file saves its path back to the config file and
 * rebuilds everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.Word;
using PelvoLor.Configuration;
using System.Configuration;

namespace PelvoLor
{
    public partial class MainRibbon
    {
        /// <summary>
        /// Marker field names, inserted in red around an IF field for entries flagged as document
        /// trigger markers.
        /// </summary>
        private const string OW_TRIGGER_START = "OW_TRIGGER_START";
        private const string OW_TRIGGER_END = "OW_TRIGGER_END";

        private string itsFileContent = string.Empty;
        /// <summary>
        /// Field initializers run before the constructor body, so the saved path is already
        /// available when the constructor checks it.
        /// </summary>
        private string itsFileName = ConfigurationManager.AppSettings["FileDefinition"];

        public MainRibbon()
        {
            // The content is loaded before the lists are filled, so ConfigureWorkflowList and
            // CreateAllGroups below can read this file's definitions.
            if (!string.IsNullOrEmpty(itsFileName))
            {
                itsFileContent = PelvoLor.Configuration.ConfigurationFacade.GetFileContent(itsFileName);
            }
            InitializeComponent();
            // The order matters: the workflow list must have its first item selected before
            // CreateAllGroups, because AddMenuItems filters nested groups and entries by
            // GetCurrentWorkflow.
            ConfigureWorkflowList();
            CreateAllGroups();
            this.WorkflowList.SelectionChanged += (sender, e) => FilterBySelectedWorkflow();
            if (string.IsNullOrEmpty(itsFileName))
            {
                FileMessage.Label = PelvoLor.Properties.Resources.Label_SelectWorkflowFile;
            }
            else
            {
                FileMessage.Label = string.Empty;
            }
        }

        private void MainRibbon_Load(object sender, RibbonUIEventArgs e)
        { 
            FilterBySelectedWorkflow();          
        }

        /// <summary>
        /// Both collections are cleared before refilling, otherwise the menus and workflows of the
        /// previous file would stay next to the new ones. The load handler ignores its arguments,
        /// so null is passed.
        /// </summary>
        private void ReloadRibbon()
        {
            this.Fields.Items.Clear();
            this.WorkflowList.Items.Clear();
            ConfigureWorkflowList();
            CreateAllGroups();
            MainRibbon_Load(this, null);
        }

        /// <summary>
        /// Top-level groups are shown large, while the nested groups added through AddGroupContents
        /// use regular size.
        /// </summary>
        private void CreateAllGroups()
        {
            AddMenuItems(Fields.Items, ConfigurationFacade.GetConfiguration(itsFileContent).Group, RibbonControlSize.RibbonControlSizeLarge);
        }

        /// <summary>
        /// Returns the inverse of IsDocumentTriggerMarker.
        /// </summary>
        private bool IsEntryOutputedAsRegularField(Entry entryElement)
        {
            bool isEntryOutputedAsRegularField = true;
            if (entryElement.IsDocumentTriggerMarker)
            {
                isEntryOutputedAsRegularField = false;
            }
            return isEntryOutputedAsRegularField;
        }

        /// <summary>
        /// The Tag was set to the Entry when AddEntries created the button.
        /// </summary>
        private void InsertSelection(RibbonControl clicked)
        {
            var entry = clicked.Tag as Entry;
            bool outputAsRegularField = IsEntryOutputedAsRegularField(entry);

            if (outputAsRegularField)
            {
                AddMailMergeField(entry.Key);
            }
            else
            {               
                // A trigger entry becomes three fields in this order: the red start marker, an IF
                // field on the entry key, and the red end marker.
                AddMailMergeField(fieldName: OW_TRIGGER_START, colorIndex: WdColorIndex.wdRed);
                AddMailMergeIfField(entry.Key);           
                AddMailMergeField(fieldName: OW_TRIGGER_END, colorIndex: WdColorIndex.wdRed);
            }
           
        }

        /// <summary>
        /// The font colour is set before the field is added and reset to wdAuto afterwards, so text
        /// typed next is not coloured. A null or empty name inserts nothing.
        /// </summary>
        private void AddMailMergeField(string fieldName, WdColorIndex colorIndex = default(WdColorIndex))
        {
            if (!string.IsNullOrEmpty(fieldName))
            {
                Microsoft.Office.Interop.Word.Application app = ThisAddIn.Instance.Application;
                Microsoft.Office.Interop.Word.Selection selection = app.Selection;
                selection.Font.ColorIndex = colorIndex;
                Microsoft.Office.Interop.Word.MailMerge mailMerge = selection.Document.MailMerge;
                Microsoft.Office.Interop.Word.MailMergeFields fields = mailMerge.Fields;
                fields.Add(selection.Range, fieldName);
                selection.Font.ColorIndex = WdColorIndex.wdAuto;
            }
        }

        private void AddMailMergeIfField(string fieldName)
        {
            if (!string.IsNullOrEmpty(fieldName))
            {
                // Embedded quotes are escaped and the name is wrapped in quotes. For example, the
                // key My Key becomes "My Key".
                fieldName = fieldName.Replace("\"", "\\\"");
                fieldName = "\"" + fieldName + "\"";
                Microsoft.Office.Interop.Word.Application app = ThisAddIn.Instance.Application;
                Microsoft.Office.Interop.Word.Selection selection = app.Selection;
                Microsoft.Office.Interop.Word.MailMerge mailMerge = selection.Document.MailMerge;
                Microsoft.Office.Interop.Word.MailMergeFields fields = mailMerge.Fields;

                object missing = System.Type.Missing;
                object textToCompare = "Invalid";
                object trueText = "";
                object falseText = "Please Insert Your Content Here";
                // The merge field is compared with "Invalid". An equal value yields empty text,
                // and any other value yields the placeholder prompt. Missing fills the two
                // AutoText arguments.
                fields.AddIf(
                    selection.Range,
                    fieldName,
                    Microsoft.Office.Interop.Word.WdMailMergeComparison.wdMergeIfEqual,
                    textToCompare,
                    missing,
                    trueText,
                    missing,
                    falseText);
            }
        }

        /// <summary>
        /// Top-level menus are hidden when their group does not apply. Their contents are cleared
        /// and re-added so that nested groups and entries match the new workflow.
        /// </summary>
        private void FilterBySelectedWorkflow()
        {
            var currentWorkflow = GetCurrentWorkflow();
            foreach (RibbonMenu menu in Fields.Items)
            {
                var group = menu.Tag as Group;
                menu.Visible = group.IsValidFor(currentWorkflow);
                menu.Items.Clear();
                AddGroupContents(currentWorkflow, menu, group);
            }
        }

        /// <summary>
        /// Nested groups that are not valid for the workflow are left out rather than hidden.
        /// AddMenuItems calls back into this method for each nested group, so the menu depth
        /// follows the depth in the file.
        /// </summary>
        private void AddGroupContents(string currentWorkflow, RibbonMenu menu, Group group)
        {
            if (group.NestedGroup != null)
            {            
                AddMenuItems(menu.Items, group.NestedGroup.Where(g => g.IsValidFor(currentWorkflow)), RibbonControlSize.RibbonControlSizeRegular);
            }

            AddEntries(menu, group);
        }

        /// <summary>
        /// The whole filtered array is built before any button is added, so an exception during
        /// filtering leaves the menu without entries.
        /// </summary>
        private void AddEntries(RibbonMenu menu, Group group)
        {
            try
            {
                var entries =
                    group.Entry.Where(entry => entry.IsValidFor(GetCurrentWorkflow())).ToArray();
                foreach (var entry in entries)
                {
                    var item = new RibbonButton { Label = entry.Name, Tag = entry };
                    item.Click += (sender, e) => InsertSelection(sender as RibbonControl);
                    menu.Items.Add(item);
                }
            }
            catch { }
        }

        private void AddMenuItems(RibbonComponentCollection<RibbonControl> items, IEnumerable<Group> groups, RibbonControlSize controlSize)
        {
            foreach (var group in groups)
            {   
                // The image resource is found by file name with hyphens turned into underscores.
                // For example, "icons/my-group.png" looks up "my_group". If no image is found,
                // ShowImage is false.
                var imageName = System.IO.Path.GetFileNameWithoutExtension(group.Image);
                var image = PelvoLor.Properties.Resources.ResourceManager.GetObject(imageName.Replace("-", "_")) as System.Drawing.Image;
                var menu = new RibbonMenu
                {
                    Label = group.Name,
                    Image = image,
                    ShowImage = image != null,
                    Enabled = true,
                    Tag = group,
                    Dynamic = true,
                    ControlSize = controlSize
                
                };
                items.Add(menu);
                // This recurses through AddGroupContents to build the nested menus and entry
                // buttons of this group.
                AddGroupContents(GetCurrentWorkflow(), menu, group);
            }
        }

        /// <summary>
        /// Returns the selected label, or null when no workflows are loaded.
        /// </summary>
        private string GetCurrentWorkflow()
        {
            if (WorkflowList.Items.Any())
                return WorkflowList.SelectedItem.Label;

            return null;
        }

        private void ConfigureWorkflowList()
        {
            foreach (var workflow in ConfigurationFacade.GetConfiguration(itsFileContent).Workflow)
            {
                WorkflowList.Items.Add(new RibbonDropDownItem { Label = workflow });
            }

            if (WorkflowList.Items.Any())
            {
                // The first workflow is selected so that the first filtering pass has a value.
                WorkflowList.SelectedItemIndex = 0;
            }
        }

        private void launchSelectConfigFile_Click(object sender, RibbonControlEventArgs e)
        {
            // A cancelled dialog keeps its last or placeholder name, so no name is used then.
            var result = openFileDialog1.ShowDialog();
            itsFileName = result == System.Windows.Forms.DialogResult.OK ? openFileDialog1.FileName : string.Empty;
            itsFileContent = ConfigurationFacade.GetFileContent(itsFileName);
            // Empty content, as after a cancelled dialog, clears the stored name so the prompt
            // shows again on the next start.
            if (!string.IsNullOrEmpty(itsFileContent))
            {
                FileMessage.Label = string.Empty;
            }
            else
            {
                FileMessage.Label = PelvoLor.Properties.Resources.Label_SelectWorkflowFile;
                itsFileName = string.Empty;
            }            
            // The chosen path, or empty, is written back to the executable's config so the next
            // start loads it. The FileDefinition key is expected to exist already.
            System.Configuration.Configuration config =
            ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings["FileDefinition"].Value = itsFileName;
            config.Save(ConfigurationSaveMode.Modified);
            // The section is refreshed so later reads of ConfigurationManager.AppSettings see the
            // saved value instead of the cached one.
            ConfigurationManager.RefreshSection("appSettings");
            ReloadRibbon();            
        }

        private void WorkflowList_SelectionChanged(object sender, RibbonControlEventArgs e)
        {
        }
    }
}
