namespace PelvoLor
{
    partial class MainRibbon : Microsoft.Office.Tools.Ribbon.OfficeRibbon
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup WorkflowGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown WorkflowList;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton launchSelectConfigFile;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup FieldsGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu Fields;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup ConfigGroup;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel FileMessage;
        internal Microsoft.Office.Tools.Ribbon.RibbonButtonGroup buttonGroup1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.ConfigGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.buttonGroup1 = new Microsoft.Office.Tools.Ribbon.RibbonButtonGroup();
            this.launchSelectConfigFile = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.FileMessage = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.WorkflowGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.WorkflowList = new Microsoft.Office.Tools.Ribbon.RibbonDropDown();
            this.FieldsGroup = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.Fields = new Microsoft.Office.Tools.Ribbon.RibbonMenu();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tab1.SuspendLayout();
            this.ConfigGroup.SuspendLayout();
            this.buttonGroup1.SuspendLayout();
            this.WorkflowGroup.SuspendLayout();
            this.FieldsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.Groups.Add(this.ConfigGroup);
            this.tab1.Groups.Add(this.WorkflowGroup);
            this.tab1.Groups.Add(this.FieldsGroup);
            this.tab1.Label = "Syveza";
            this.tab1.Name = "tab1";
            // 
            // ConfigGroup
            // 
            this.ConfigGroup.Items.Add(this.buttonGroup1);
            this.ConfigGroup.Items.Add(this.FileMessage);
            this.ConfigGroup.Label = "Workflow File";
            this.ConfigGroup.Name = "ConfigGroup";
            // 
            // buttonGroup1
            // 
            this.buttonGroup1.Items.Add(this.launchSelectConfigFile);
            this.buttonGroup1.Name = "buttonGroup1";
            // 
            // launchSelectConfigFile
            // 
            this.launchSelectConfigFile.Label = "Select Workflow File . . .";
            this.launchSelectConfigFile.Name = "launchSelectConfigFile";
            this.launchSelectConfigFile.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.launchSelectConfigFile_Click);
            // 
            // FileMessage
            // 
            this.FileMessage.Label = "No workflow definition is loaded.  Please select a file.";
            this.FileMessage.Name = "FileMessage";
            // 
            // WorkflowGroup
            // 
            this.WorkflowGroup.Items.Add(this.WorkflowList);
            this.WorkflowGroup.Label = "Workflow";
            this.WorkflowGroup.Name = "WorkflowGroup";
            // 
            // WorkflowList
            // 
            this.WorkflowList.Label = "Workflow:";
            this.WorkflowList.Name = "WorkflowList";
            this.WorkflowList.ShowLabel = false;
            this.WorkflowList.SelectionChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.WorkflowList_SelectionChanged);
            // 
            // FieldsGroup
            // 
            this.FieldsGroup.Items.Add(this.Fields);
            this.FieldsGroup.Label = "Fields";
            this.FieldsGroup.Name = "FieldsGroup";
            // 
            // Fields
            // 
            this.Fields.Dynamic = true;
            this.Fields.Label = "Select Fields:";
            this.Fields.Name = "Fields";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Title = "Select Ribbon XML";
            // 
            // MainRibbon
            // 
            this.Name = "MainRibbon";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Load += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs>(this.MainRibbon_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.ConfigGroup.ResumeLayout(false);
            this.ConfigGroup.PerformLayout();
            this.buttonGroup1.ResumeLayout(false);
            this.buttonGroup1.PerformLayout();
            this.WorkflowGroup.ResumeLayout(false);
            this.WorkflowGroup.PerformLayout();
            this.FieldsGroup.ResumeLayout(false);
            this.FieldsGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
