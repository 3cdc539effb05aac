namespace SSGUI.Forms
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.checkBoxPrependSequentialNumber = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageObjects = new System.Windows.Forms.TabPage();
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.groupBoxSelectionMode = new System.Windows.Forms.GroupBox();
            this.radioButtonExportSchema = new System.Windows.Forms.RadioButton();
            this.radioButtonExportCSharpModels = new System.Windows.Forms.RadioButton();
            this.radioButtonExportData = new System.Windows.Forms.RadioButton();
            this.radioButtonDataAndSchema = new System.Windows.Forms.RadioButton();
            this.radioButtonDoNotUpdateExistingData = new System.Windows.Forms.RadioButton();
            this.comboBoxDatabases = new System.Windows.Forms.ComboBox();
            this.treeViewObjects = new System.Windows.Forms.TreeView();
            this.contextMenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemCheckShown = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemUncheckShown = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTreeSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.tabPageScriptTypes = new System.Windows.Forms.TabPage();
            this.groupBoxObjectTypes = new System.Windows.Forms.GroupBox();
            this.groupBoxDataAndModels = new System.Windows.Forms.GroupBox();
            this.checkBoxScriptData = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptCSharpModels = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptFunctions = new System.Windows.Forms.CheckBox();
            this.groupBoxTableDependencies = new System.Windows.Forms.GroupBox();
            this.checkBoxScriptFullTextIndexes = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptEdgeConstraints = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptExtendedProperties = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptCheckConstraints = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptIndexes = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptStatistics = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptForeignKeys = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptTriggers = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptViews = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptProcedures = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptSchemas = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptTables = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptSequences = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptUsers = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptXMLSchemaCollections = new System.Windows.Forms.CheckBox();
            this.checkBoxScriptUserDefinedTypes = new System.Windows.Forms.CheckBox();
            this.tabPageOptions = new System.Windows.Forms.TabPage();
            this.labelMaxDataRowsPerFile = new System.Windows.Forms.Label();
            this.textBoxMaxDataRowsPerFile = new System.Windows.Forms.TextBox();
            this.checkBoxUseIdentityInsert = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeNocount = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeIndexOptions = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeSETOptions = new System.Windows.Forms.CheckBox();
            this.checkBoxDetectDependencies = new System.Windows.Forms.CheckBox();
            this.checkBoxDependencyHeuristics = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeIfNotExists = new System.Windows.Forms.CheckBox();
            this.tabPageCodeOptions = new System.Windows.Forms.TabPage();
            this.checkBoxIncludeValidateProperty = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeRaisePropertyChanged = new System.Windows.Forms.CheckBox();
            this.radioButtonScriptFullPropertyConstructs = new System.Windows.Forms.RadioButton();
            this.radioButtonScriptBasicPropertyConstructs = new System.Windows.Forms.RadioButton();
            this.checkBoxIncludeJsonPropertyAnnotations = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeDataMemberAnnotation = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeDataContractAnnotation = new System.Windows.Forms.CheckBox();
            this.tabPageDestination = new System.Windows.Forms.TabPage();
            this.groupBoxScriptToSingleFile = new System.Windows.Forms.GroupBox();
            this.buttonBrowseOutputFile = new System.Windows.Forms.Button();
            this.labelScriptToSingleFile = new System.Windows.Forms.Label();
            this.textBoxOutputFile = new System.Windows.Forms.TextBox();
            this.radioButtonScriptToSingleFile = new System.Windows.Forms.RadioButton();
            this.groupBoxOutputDirectory = new System.Windows.Forms.GroupBox();
            this.buttonBrowseOutputFolder = new System.Windows.Forms.Button();
            this.labelOutputDirectory = new System.Windows.Forms.Label();
            this.textBoxOutputDirectory = new System.Windows.Forms.TextBox();
            this.checkBoxAppendObjectType = new System.Windows.Forms.CheckBox();
            this.checkBoxPrependSchemaName = new System.Windows.Forms.CheckBox();
            this.checkBoxRollupTableArtifacts = new System.Windows.Forms.CheckBox();
            this.radioButtonScriptToIndividualFiles = new System.Windows.Forms.RadioButton();
            this.checkBoxDoNotOverwriteExistingFiles = new System.Windows.Forms.CheckBox();
            this.menuItemOpenProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSaveProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemOpenLogFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemConnection = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemChange = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPageObjects.SuspendLayout();
            this.groupBoxSelectionMode.SuspendLayout();
            this.contextMenuTree.SuspendLayout();
            this.tabPageScriptTypes.SuspendLayout();
            this.groupBoxObjectTypes.SuspendLayout();
            this.groupBoxDataAndModels.SuspendLayout();
            this.groupBoxTableDependencies.SuspendLayout();
            this.tabPageOptions.SuspendLayout();
            this.tabPageCodeOptions.SuspendLayout();
            this.tabPageDestination.SuspendLayout();
            this.groupBoxScriptToSingleFile.SuspendLayout();
            this.groupBoxOutputDirectory.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxPrependSequentialNumber
            // 
            this.checkBoxPrependSequentialNumber.AutoSize = true;
            this.checkBoxPrependSequentialNumber.Checked = true;
            this.checkBoxPrependSequentialNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrependSequentialNumber.Location = new System.Drawing.Point(7, 22);
            this.checkBoxPrependSequentialNumber.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxPrependSequentialNumber.Name = "checkBoxPrependSequentialNumber";
            this.checkBoxPrependSequentialNumber.Size = new System.Drawing.Size(172, 19);
            this.checkBoxPrependSequentialNumber.TabIndex = 2;
            this.checkBoxPrependSequentialNumber.Text = "Prepend sequential number";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageObjects);
            this.tabControl1.Controls.Add(this.tabPageScriptTypes);
            this.tabControl1.Controls.Add(this.tabPageOptions);
            this.tabControl1.Controls.Add(this.tabPageCodeOptions);
            this.tabControl1.Controls.Add(this.tabPageDestination);
            this.tabControl1.Location = new System.Drawing.Point(14, 31);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(583, 392);
            this.tabControl1.TabIndex = 14;
            // 
            // tabPageObjects
            // 
            this.tabPageObjects.Controls.Add(this.buttonClearAll);
            this.tabPageObjects.Controls.Add(this.groupBoxSelectionMode);
            this.tabPageObjects.Controls.Add(this.comboBoxDatabases);
            this.tabPageObjects.Controls.Add(this.treeViewObjects);
            this.tabPageObjects.Controls.Add(this.textBoxFilter);
            this.tabPageObjects.Location = new System.Drawing.Point(4, 24);
            this.tabPageObjects.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageObjects.Name = "tabPageObjects";
            this.tabPageObjects.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageObjects.Size = new System.Drawing.Size(575, 364);
            this.tabPageObjects.TabIndex = 0;
            this.tabPageObjects.Text = "Objects";
            this.tabPageObjects.UseVisualStyleBackColor = true;
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Location = new System.Drawing.Point(293, 196);
            this.buttonClearAll.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(100, 27);
            this.buttonClearAll.TabIndex = 12;
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // groupBoxSelectionMode
            // 
            this.groupBoxSelectionMode.Controls.Add(this.radioButtonExportSchema);
            this.groupBoxSelectionMode.Controls.Add(this.radioButtonExportCSharpModels);
            this.groupBoxSelectionMode.Controls.Add(this.radioButtonExportData);
            this.groupBoxSelectionMode.Controls.Add(this.radioButtonDataAndSchema);
            this.groupBoxSelectionMode.Controls.Add(this.radioButtonDoNotUpdateExistingData);
            this.groupBoxSelectionMode.Location = new System.Drawing.Point(293, 38);
            this.groupBoxSelectionMode.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxSelectionMode.Name = "groupBoxSelectionMode";
            this.groupBoxSelectionMode.Size = new System.Drawing.Size(259, 150);
            this.groupBoxSelectionMode.TabIndex = 6;
            this.groupBoxSelectionMode.TabStop = false;
            this.groupBoxSelectionMode.Text = "Selection Mode";
            // 
            // radioButtonExportSchema
            // 
            this.radioButtonExportSchema.AutoSize = true;
            this.radioButtonExportSchema.Location = new System.Drawing.Point(6, 22);
            this.radioButtonExportSchema.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonExportSchema.Name = "radioButtonExportSchema";
            this.radioButtonExportSchema.Size = new System.Drawing.Size(102, 19);
            this.radioButtonExportSchema.TabIndex = 7;
            this.radioButtonExportSchema.Text = "Export schema";
            this.radioButtonExportSchema.CheckedChanged += new System.EventHandler(this.radioButtonExportSchema_CheckedChanged);
            // 
            // radioButtonExportCSharpModels
            // 
            this.radioButtonExportCSharpModels.AutoSize = true;
            this.radioButtonExportCSharpModels.Location = new System.Drawing.Point(7, 122);
            this.radioButtonExportCSharpModels.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonExportCSharpModels.Name = "radioButtonExportCSharpModels";
            this.radioButtonExportCSharpModels.Size = new System.Drawing.Size(118, 19);
            this.radioButtonExportCSharpModels.TabIndex = 10;
            this.radioButtonExportCSharpModels.Text = "Export C# Models";
            this.radioButtonExportCSharpModels.CheckedChanged += new System.EventHandler(this.radioButtonExportCSharpModels_CheckedChanged);
            // 
            // radioButtonExportData
            // 
            this.radioButtonExportData.AutoSize = true;
            this.radioButtonExportData.Location = new System.Drawing.Point(7, 47);
            this.radioButtonExportData.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonExportData.Name = "radioButtonExportData";
            this.radioButtonExportData.Size = new System.Drawing.Size(84, 19);
            this.radioButtonExportData.TabIndex = 8;
            this.radioButtonExportData.Text = "Export data";
            this.radioButtonExportData.CheckedChanged += new System.EventHandler(this.radioButtonExportData_CheckedChanged);
            // 
            // radioButtonDataAndSchema
            // 
            this.radioButtonDataAndSchema.AutoSize = true;
            this.radioButtonDataAndSchema.Location = new System.Drawing.Point(7, 72);
            this.radioButtonDataAndSchema.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonDataAndSchema.Name = "radioButtonDataAndSchema";
            this.radioButtonDataAndSchema.Size = new System.Drawing.Size(117, 19);
            this.radioButtonDataAndSchema.TabIndex = 11;
            this.radioButtonDataAndSchema.Text = "Data and Schema";
            this.radioButtonDataAndSchema.CheckedChanged += new System.EventHandler(this.radioButtonDataAndSchema_CheckedChanged);
            // 
            // radioButtonDoNotUpdateExistingData
            // 
            this.radioButtonDoNotUpdateExistingData.AutoSize = true;
            this.radioButtonDoNotUpdateExistingData.Location = new System.Drawing.Point(7, 97);
            this.radioButtonDoNotUpdateExistingData.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonDoNotUpdateExistingData.Name = "radioButtonDoNotUpdateExistingData";
            this.radioButtonDoNotUpdateExistingData.Size = new System.Drawing.Size(172, 19);
            this.radioButtonDoNotUpdateExistingData.TabIndex = 9;
            this.radioButtonDoNotUpdateExistingData.Text = "Do not update existing rows";
            this.radioButtonDoNotUpdateExistingData.CheckedChanged += new System.EventHandler(this.radioButtonDoNotUpdateExistingData_CheckedChanged);
            // 
            // comboBoxDatabases
            // 
            this.comboBoxDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDatabases.Location = new System.Drawing.Point(8, 8);
            this.comboBoxDatabases.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboBoxDatabases.Name = "comboBoxDatabases";
            this.comboBoxDatabases.Size = new System.Drawing.Size(277, 23);
            this.comboBoxDatabases.TabIndex = 5;
            this.comboBoxDatabases.SelectedIndexChanged += new System.EventHandler(this.comboBoxDatabases_SelectedIndexChanged);
            // 
            // treeViewObjects
            // 
            this.treeViewObjects.CheckBoxes = true;
            this.treeViewObjects.ContextMenuStrip = this.contextMenuTree;
            this.treeViewObjects.HideSelection = false;
            this.treeViewObjects.Location = new System.Drawing.Point(8, 66);
            this.treeViewObjects.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.treeViewObjects.Name = "treeViewObjects";
            this.treeViewObjects.Size = new System.Drawing.Size(277, 284);
            this.treeViewObjects.TabIndex = 1;
            this.treeViewObjects.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewObjects_AfterCheck);
            this.treeViewObjects.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewObjects_NodeMouseClick);
            // 
            // contextMenuTree
            // 
            this.contextMenuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCheckShown,
            this.menuItemUncheckShown,
            this.menuItemTreeSeparator,
            this.menuItemExpandAll,
            this.menuItemCollapseAll});
            this.contextMenuTree.Name = "contextMenuTree";
            this.contextMenuTree.Size = new System.Drawing.Size(174, 98);
            // 
            // menuItemCheckShown
            // 
            this.menuItemCheckShown.Name = "menuItemCheckShown";
            this.menuItemCheckShown.Size = new System.Drawing.Size(173, 22);
            this.menuItemCheckShown.Text = "Check all shown";
            this.menuItemCheckShown.Click += new System.EventHandler(this.menuItemCheckShown_Click);
            // 
            // menuItemUncheckShown
            // 
            this.menuItemUncheckShown.Name = "menuItemUncheckShown";
            this.menuItemUncheckShown.Size = new System.Drawing.Size(173, 22);
            this.menuItemUncheckShown.Text = "Uncheck all shown";
            this.menuItemUncheckShown.Click += new System.EventHandler(this.menuItemUncheckShown_Click);
            // 
            // menuItemTreeSeparator
            // 
            this.menuItemTreeSeparator.Name = "menuItemTreeSeparator";
            this.menuItemTreeSeparator.Size = new System.Drawing.Size(170, 6);
            // 
            // menuItemExpandAll
            // 
            this.menuItemExpandAll.Name = "menuItemExpandAll";
            this.menuItemExpandAll.Size = new System.Drawing.Size(173, 22);
            this.menuItemExpandAll.Text = "Expand all";
            this.menuItemExpandAll.Click += new System.EventHandler(this.menuItemExpandAll_Click);
            // 
            // menuItemCollapseAll
            // 
            this.menuItemCollapseAll.Name = "menuItemCollapseAll";
            this.menuItemCollapseAll.Size = new System.Drawing.Size(173, 22);
            this.menuItemCollapseAll.Text = "Collapse all";
            this.menuItemCollapseAll.Click += new System.EventHandler(this.menuItemCollapseAll_Click);
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Location = new System.Drawing.Point(8, 38);
            this.textBoxFilter.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.PlaceholderText = "Filter objects (Ctrl+F)";
            this.textBoxFilter.Size = new System.Drawing.Size(277, 23);
            this.textBoxFilter.TabIndex = 0;
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // tabPageScriptTypes
            // 
            this.tabPageScriptTypes.Controls.Add(this.groupBoxObjectTypes);
            this.tabPageScriptTypes.Location = new System.Drawing.Point(4, 24);
            this.tabPageScriptTypes.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageScriptTypes.Name = "tabPageScriptTypes";
            this.tabPageScriptTypes.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageScriptTypes.Size = new System.Drawing.Size(575, 364);
            this.tabPageScriptTypes.TabIndex = 4;
            this.tabPageScriptTypes.Text = "Script Types";
            this.tabPageScriptTypes.UseVisualStyleBackColor = true;
            // 
            // groupBoxObjectTypes
            // 
            this.groupBoxObjectTypes.Controls.Add(this.groupBoxDataAndModels);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxScriptFunctions);
            this.groupBoxObjectTypes.Controls.Add(this.groupBoxTableDependencies);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxScriptViews);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxScriptProcedures);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxScriptSchemas);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxScriptTables);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxScriptSequences);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxScriptUsers);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxScriptXMLSchemaCollections);
            this.groupBoxObjectTypes.Controls.Add(this.checkBoxScriptUserDefinedTypes);
            this.groupBoxObjectTypes.Location = new System.Drawing.Point(8, 6);
            this.groupBoxObjectTypes.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxObjectTypes.Name = "groupBoxObjectTypes";
            this.groupBoxObjectTypes.Size = new System.Drawing.Size(559, 342);
            this.groupBoxObjectTypes.TabIndex = 28;
            this.groupBoxObjectTypes.TabStop = false;
            this.groupBoxObjectTypes.Text = "Object Types";
            // 
            // groupBoxDataAndModels
            // 
            this.groupBoxDataAndModels.Controls.Add(this.checkBoxScriptData);
            this.groupBoxDataAndModels.Controls.Add(this.checkBoxScriptCSharpModels);
            this.groupBoxDataAndModels.Location = new System.Drawing.Point(7, 245);
            this.groupBoxDataAndModels.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxDataAndModels.Name = "groupBoxDataAndModels";
            this.groupBoxDataAndModels.Size = new System.Drawing.Size(192, 82);
            this.groupBoxDataAndModels.TabIndex = 18;
            this.groupBoxDataAndModels.TabStop = false;
            this.groupBoxDataAndModels.Text = "Data and Models";
            // 
            // checkBoxScriptData
            // 
            this.checkBoxScriptData.AutoSize = true;
            this.checkBoxScriptData.Checked = true;
            this.checkBoxScriptData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptData.Location = new System.Drawing.Point(7, 22);
            this.checkBoxScriptData.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptData.Name = "checkBoxScriptData";
            this.checkBoxScriptData.Size = new System.Drawing.Size(114, 19);
            this.checkBoxScriptData.TabIndex = 18;
            this.checkBoxScriptData.Text = "Export table data";
            // 
            // checkBoxScriptCSharpModels
            // 
            this.checkBoxScriptCSharpModels.AutoSize = true;
            this.checkBoxScriptCSharpModels.Checked = true;
            this.checkBoxScriptCSharpModels.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptCSharpModels.Location = new System.Drawing.Point(7, 47);
            this.checkBoxScriptCSharpModels.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptCSharpModels.Name = "checkBoxScriptCSharpModels";
            this.checkBoxScriptCSharpModels.Size = new System.Drawing.Size(133, 19);
            this.checkBoxScriptCSharpModels.TabIndex = 19;
            this.checkBoxScriptCSharpModels.Text = "Generate C# models";
            // 
            // checkBoxScriptFunctions
            // 
            this.checkBoxScriptFunctions.AutoSize = true;
            this.checkBoxScriptFunctions.Checked = true;
            this.checkBoxScriptFunctions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptFunctions.Location = new System.Drawing.Point(7, 22);
            this.checkBoxScriptFunctions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptFunctions.Name = "checkBoxScriptFunctions";
            this.checkBoxScriptFunctions.Size = new System.Drawing.Size(78, 19);
            this.checkBoxScriptFunctions.TabIndex = 0;
            this.checkBoxScriptFunctions.Text = "Functions";
            // 
            // groupBoxTableDependencies
            // 
            this.groupBoxTableDependencies.Controls.Add(this.checkBoxScriptFullTextIndexes);
            this.groupBoxTableDependencies.Controls.Add(this.checkBoxScriptEdgeConstraints);
            this.groupBoxTableDependencies.Controls.Add(this.checkBoxScriptExtendedProperties);
            this.groupBoxTableDependencies.Controls.Add(this.checkBoxScriptCheckConstraints);
            this.groupBoxTableDependencies.Controls.Add(this.checkBoxScriptIndexes);
            this.groupBoxTableDependencies.Controls.Add(this.checkBoxScriptStatistics);
            this.groupBoxTableDependencies.Controls.Add(this.checkBoxScriptForeignKeys);
            this.groupBoxTableDependencies.Controls.Add(this.checkBoxScriptTriggers);
            this.groupBoxTableDependencies.Location = new System.Drawing.Point(249, 47);
            this.groupBoxTableDependencies.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxTableDependencies.Name = "groupBoxTableDependencies";
            this.groupBoxTableDependencies.Size = new System.Drawing.Size(303, 173);
            this.groupBoxTableDependencies.TabIndex = 17;
            this.groupBoxTableDependencies.TabStop = false;
            this.groupBoxTableDependencies.Text = "Table Dependencies";
            // 
            // checkBoxScriptFullTextIndexes
            // 
            this.checkBoxScriptFullTextIndexes.AutoSize = true;
            this.checkBoxScriptFullTextIndexes.Checked = true;
            this.checkBoxScriptFullTextIndexes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptFullTextIndexes.Location = new System.Drawing.Point(12, 122);
            this.checkBoxScriptFullTextIndexes.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptFullTextIndexes.Name = "checkBoxScriptFullTextIndexes";
            this.checkBoxScriptFullTextIndexes.Size = new System.Drawing.Size(111, 19);
            this.checkBoxScriptFullTextIndexes.TabIndex = 13;
            this.checkBoxScriptFullTextIndexes.Text = "Full-text indexes";
            // 
            // checkBoxScriptEdgeConstraints
            // 
            this.checkBoxScriptEdgeConstraints.AutoSize = true;
            this.checkBoxScriptEdgeConstraints.Checked = true;
            this.checkBoxScriptEdgeConstraints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptEdgeConstraints.Location = new System.Drawing.Point(12, 47);
            this.checkBoxScriptEdgeConstraints.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptEdgeConstraints.Name = "checkBoxScriptEdgeConstraints";
            this.checkBoxScriptEdgeConstraints.Size = new System.Drawing.Size(113, 19);
            this.checkBoxScriptEdgeConstraints.TabIndex = 10;
            this.checkBoxScriptEdgeConstraints.Text = "Edge constraints";
            // 
            // checkBoxScriptExtendedProperties
            // 
            this.checkBoxScriptExtendedProperties.AutoSize = true;
            this.checkBoxScriptExtendedProperties.Checked = true;
            this.checkBoxScriptExtendedProperties.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptExtendedProperties.Location = new System.Drawing.Point(12, 72);
            this.checkBoxScriptExtendedProperties.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptExtendedProperties.Name = "checkBoxScriptExtendedProperties";
            this.checkBoxScriptExtendedProperties.Size = new System.Drawing.Size(130, 19);
            this.checkBoxScriptExtendedProperties.TabIndex = 11;
            this.checkBoxScriptExtendedProperties.Text = "Extended properties";
            // 
            // checkBoxScriptCheckConstraints
            // 
            this.checkBoxScriptCheckConstraints.AutoSize = true;
            this.checkBoxScriptCheckConstraints.Checked = true;
            this.checkBoxScriptCheckConstraints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptCheckConstraints.Location = new System.Drawing.Point(12, 22);
            this.checkBoxScriptCheckConstraints.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptCheckConstraints.Name = "checkBoxScriptCheckConstraints";
            this.checkBoxScriptCheckConstraints.Size = new System.Drawing.Size(120, 19);
            this.checkBoxScriptCheckConstraints.TabIndex = 9;
            this.checkBoxScriptCheckConstraints.Text = "Check constraints";
            // 
            // checkBoxScriptIndexes
            // 
            this.checkBoxScriptIndexes.AutoSize = true;
            this.checkBoxScriptIndexes.Checked = true;
            this.checkBoxScriptIndexes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptIndexes.Location = new System.Drawing.Point(163, 22);
            this.checkBoxScriptIndexes.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptIndexes.Name = "checkBoxScriptIndexes";
            this.checkBoxScriptIndexes.Size = new System.Drawing.Size(65, 19);
            this.checkBoxScriptIndexes.TabIndex = 14;
            this.checkBoxScriptIndexes.Text = "Indexes";
            // 
            // checkBoxScriptStatistics
            // 
            this.checkBoxScriptStatistics.AutoSize = true;
            this.checkBoxScriptStatistics.Checked = true;
            this.checkBoxScriptStatistics.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptStatistics.Location = new System.Drawing.Point(163, 47);
            this.checkBoxScriptStatistics.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptStatistics.Name = "checkBoxScriptStatistics";
            this.checkBoxScriptStatistics.Size = new System.Drawing.Size(72, 19);
            this.checkBoxScriptStatistics.TabIndex = 16;
            this.checkBoxScriptStatistics.Text = "Statistics";
            // 
            // checkBoxScriptForeignKeys
            // 
            this.checkBoxScriptForeignKeys.AutoSize = true;
            this.checkBoxScriptForeignKeys.Checked = true;
            this.checkBoxScriptForeignKeys.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptForeignKeys.Location = new System.Drawing.Point(12, 97);
            this.checkBoxScriptForeignKeys.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptForeignKeys.Name = "checkBoxScriptForeignKeys";
            this.checkBoxScriptForeignKeys.Size = new System.Drawing.Size(92, 19);
            this.checkBoxScriptForeignKeys.TabIndex = 12;
            this.checkBoxScriptForeignKeys.Text = "Foreign keys";
            // 
            // checkBoxScriptTriggers
            // 
            this.checkBoxScriptTriggers.AutoSize = true;
            this.checkBoxScriptTriggers.Checked = true;
            this.checkBoxScriptTriggers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptTriggers.Location = new System.Drawing.Point(163, 72);
            this.checkBoxScriptTriggers.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptTriggers.Name = "checkBoxScriptTriggers";
            this.checkBoxScriptTriggers.Size = new System.Drawing.Size(68, 19);
            this.checkBoxScriptTriggers.TabIndex = 17;
            this.checkBoxScriptTriggers.Text = "Triggers";
            // 
            // checkBoxScriptViews
            // 
            this.checkBoxScriptViews.AutoSize = true;
            this.checkBoxScriptViews.Checked = true;
            this.checkBoxScriptViews.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptViews.Location = new System.Drawing.Point(7, 172);
            this.checkBoxScriptViews.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptViews.Name = "checkBoxScriptViews";
            this.checkBoxScriptViews.Size = new System.Drawing.Size(56, 19);
            this.checkBoxScriptViews.TabIndex = 6;
            this.checkBoxScriptViews.Text = "Views";
            // 
            // checkBoxScriptProcedures
            // 
            this.checkBoxScriptProcedures.AutoSize = true;
            this.checkBoxScriptProcedures.Checked = true;
            this.checkBoxScriptProcedures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptProcedures.Location = new System.Drawing.Point(7, 47);
            this.checkBoxScriptProcedures.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptProcedures.Name = "checkBoxScriptProcedures";
            this.checkBoxScriptProcedures.Size = new System.Drawing.Size(85, 19);
            this.checkBoxScriptProcedures.TabIndex = 1;
            this.checkBoxScriptProcedures.Text = "Procedures";
            // 
            // checkBoxScriptSchemas
            // 
            this.checkBoxScriptSchemas.AutoSize = true;
            this.checkBoxScriptSchemas.Checked = true;
            this.checkBoxScriptSchemas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptSchemas.Location = new System.Drawing.Point(7, 72);
            this.checkBoxScriptSchemas.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptSchemas.Name = "checkBoxScriptSchemas";
            this.checkBoxScriptSchemas.Size = new System.Drawing.Size(73, 19);
            this.checkBoxScriptSchemas.TabIndex = 2;
            this.checkBoxScriptSchemas.Text = "Schemas";
            // 
            // checkBoxScriptTables
            // 
            this.checkBoxScriptTables.AutoSize = true;
            this.checkBoxScriptTables.Checked = true;
            this.checkBoxScriptTables.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptTables.Location = new System.Drawing.Point(249, 22);
            this.checkBoxScriptTables.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptTables.Name = "checkBoxScriptTables";
            this.checkBoxScriptTables.Size = new System.Drawing.Size(59, 19);
            this.checkBoxScriptTables.TabIndex = 8;
            this.checkBoxScriptTables.Text = "Tables";
            this.checkBoxScriptTables.CheckedChanged += new System.EventHandler(this.checkBoxScriptTables_CheckedChanged);
            // 
            // checkBoxScriptSequences
            // 
            this.checkBoxScriptSequences.AutoSize = true;
            this.checkBoxScriptSequences.Checked = true;
            this.checkBoxScriptSequences.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptSequences.Location = new System.Drawing.Point(7, 97);
            this.checkBoxScriptSequences.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptSequences.Name = "checkBoxScriptSequences";
            this.checkBoxScriptSequences.Size = new System.Drawing.Size(82, 19);
            this.checkBoxScriptSequences.TabIndex = 3;
            this.checkBoxScriptSequences.Text = "Sequences";
            // 
            // checkBoxScriptUsers
            // 
            this.checkBoxScriptUsers.AutoSize = true;
            this.checkBoxScriptUsers.Checked = true;
            this.checkBoxScriptUsers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptUsers.Location = new System.Drawing.Point(7, 147);
            this.checkBoxScriptUsers.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptUsers.Name = "checkBoxScriptUsers";
            this.checkBoxScriptUsers.Size = new System.Drawing.Size(54, 19);
            this.checkBoxScriptUsers.TabIndex = 5;
            this.checkBoxScriptUsers.Text = "Users";
            // 
            // checkBoxScriptXMLSchemaCollections
            // 
            this.checkBoxScriptXMLSchemaCollections.AutoSize = true;
            this.checkBoxScriptXMLSchemaCollections.Checked = true;
            this.checkBoxScriptXMLSchemaCollections.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptXMLSchemaCollections.Location = new System.Drawing.Point(7, 197);
            this.checkBoxScriptXMLSchemaCollections.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptXMLSchemaCollections.Name = "checkBoxScriptXMLSchemaCollections";
            this.checkBoxScriptXMLSchemaCollections.Size = new System.Drawing.Size(154, 19);
            this.checkBoxScriptXMLSchemaCollections.TabIndex = 7;
            this.checkBoxScriptXMLSchemaCollections.Text = "XML schema collections";
            // 
            // checkBoxScriptUserDefinedTypes
            // 
            this.checkBoxScriptUserDefinedTypes.AutoSize = true;
            this.checkBoxScriptUserDefinedTypes.Checked = true;
            this.checkBoxScriptUserDefinedTypes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScriptUserDefinedTypes.Location = new System.Drawing.Point(7, 122);
            this.checkBoxScriptUserDefinedTypes.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxScriptUserDefinedTypes.Name = "checkBoxScriptUserDefinedTypes";
            this.checkBoxScriptUserDefinedTypes.Size = new System.Drawing.Size(123, 19);
            this.checkBoxScriptUserDefinedTypes.TabIndex = 4;
            this.checkBoxScriptUserDefinedTypes.Text = "User defined types";
            // 
            // tabPageOptions
            // 
            this.tabPageOptions.Controls.Add(this.labelMaxDataRowsPerFile);
            this.tabPageOptions.Controls.Add(this.textBoxMaxDataRowsPerFile);
            this.tabPageOptions.Controls.Add(this.checkBoxUseIdentityInsert);
            this.tabPageOptions.Controls.Add(this.checkBoxIncludeNocount);
            this.tabPageOptions.Controls.Add(this.checkBoxIncludeIndexOptions);
            this.tabPageOptions.Controls.Add(this.checkBoxIncludeSETOptions);
            this.tabPageOptions.Controls.Add(this.checkBoxDetectDependencies);
            this.tabPageOptions.Controls.Add(this.checkBoxDependencyHeuristics);
            this.tabPageOptions.Controls.Add(this.checkBoxIncludeIfNotExists);
            this.tabPageOptions.Location = new System.Drawing.Point(4, 24);
            this.tabPageOptions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageOptions.Name = "tabPageOptions";
            this.tabPageOptions.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageOptions.Size = new System.Drawing.Size(575, 364);
            this.tabPageOptions.TabIndex = 1;
            this.tabPageOptions.Text = "SQL Options";
            this.tabPageOptions.UseVisualStyleBackColor = true;
            // 
            // labelMaxDataRowsPerFile
            // 
            this.labelMaxDataRowsPerFile.AutoSize = true;
            this.labelMaxDataRowsPerFile.Location = new System.Drawing.Point(8, 200);
            this.labelMaxDataRowsPerFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelMaxDataRowsPerFile.Name = "labelMaxDataRowsPerFile";
            this.labelMaxDataRowsPerFile.Size = new System.Drawing.Size(226, 15);
            this.labelMaxDataRowsPerFile.TabIndex = 10;
            this.labelMaxDataRowsPerFile.Text = "Max data rows per file (rollover threshold)";
            // 
            // textBoxMaxDataRowsPerFile
            // 
            this.textBoxMaxDataRowsPerFile.Location = new System.Drawing.Point(8, 221);
            this.textBoxMaxDataRowsPerFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxMaxDataRowsPerFile.Name = "textBoxMaxDataRowsPerFile";
            this.textBoxMaxDataRowsPerFile.Size = new System.Drawing.Size(136, 23);
            this.textBoxMaxDataRowsPerFile.TabIndex = 9;
            // 
            // checkBoxUseIdentityInsert
            // 
            this.checkBoxUseIdentityInsert.AutoSize = true;
            this.checkBoxUseIdentityInsert.Checked = true;
            this.checkBoxUseIdentityInsert.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUseIdentityInsert.Location = new System.Drawing.Point(8, 156);
            this.checkBoxUseIdentityInsert.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxUseIdentityInsert.Name = "checkBoxUseIdentityInsert";
            this.checkBoxUseIdentityInsert.Size = new System.Drawing.Size(140, 19);
            this.checkBoxUseIdentityInsert.TabIndex = 8;
            this.checkBoxUseIdentityInsert.Text = "Use IDENTITY_INSERT";
            // 
            // checkBoxIncludeNocount
            // 
            this.checkBoxIncludeNocount.AutoSize = true;
            this.checkBoxIncludeNocount.Checked = true;
            this.checkBoxIncludeNocount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeNocount.Location = new System.Drawing.Point(8, 131);
            this.checkBoxIncludeNocount.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxIncludeNocount.Name = "checkBoxIncludeNocount";
            this.checkBoxIncludeNocount.Size = new System.Drawing.Size(203, 19);
            this.checkBoxIncludeNocount.TabIndex = 7;
            this.checkBoxIncludeNocount.Text = "Include NOCOUNT in data scripts";
            // 
            // checkBoxIncludeIndexOptions
            // 
            this.checkBoxIncludeIndexOptions.AutoSize = true;
            this.checkBoxIncludeIndexOptions.Checked = true;
            this.checkBoxIncludeIndexOptions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeIndexOptions.Location = new System.Drawing.Point(8, 81);
            this.checkBoxIncludeIndexOptions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxIncludeIndexOptions.Name = "checkBoxIncludeIndexOptions";
            this.checkBoxIncludeIndexOptions.Size = new System.Drawing.Size(410, 19);
            this.checkBoxIncludeIndexOptions.TabIndex = 5;
            this.checkBoxIncludeIndexOptions.Text = "Include index options (e.g. statistics_norecompute, allow_row_locks, etc.)";
            // 
            // checkBoxIncludeSETOptions
            // 
            this.checkBoxIncludeSETOptions.AutoSize = true;
            this.checkBoxIncludeSETOptions.Checked = true;
            this.checkBoxIncludeSETOptions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeSETOptions.Location = new System.Drawing.Point(8, 106);
            this.checkBoxIncludeSETOptions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxIncludeSETOptions.Name = "checkBoxIncludeSETOptions";
            this.checkBoxIncludeSETOptions.Size = new System.Drawing.Size(335, 19);
            this.checkBoxIncludeSETOptions.TabIndex = 6;
            this.checkBoxIncludeSETOptions.Text = "Include SET options (e.g. ansi_nulls, quoted_identifier, etc.)";
            // 
            // checkBoxDetectDependencies
            // 
            this.checkBoxDetectDependencies.AutoSize = true;
            this.checkBoxDetectDependencies.Checked = true;
            this.checkBoxDetectDependencies.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDetectDependencies.Location = new System.Drawing.Point(8, 31);
            this.checkBoxDetectDependencies.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxDetectDependencies.Name = "checkBoxDetectDependencies";
            this.checkBoxDetectDependencies.Size = new System.Drawing.Size(136, 19);
            this.checkBoxDetectDependencies.TabIndex = 3;
            this.checkBoxDetectDependencies.Text = "Detect dependencies";
            // 
            // checkBoxDependencyHeuristics
            // 
            this.checkBoxDependencyHeuristics.AutoSize = true;
            this.checkBoxDependencyHeuristics.Location = new System.Drawing.Point(7, 56);
            this.checkBoxDependencyHeuristics.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxDependencyHeuristics.Name = "checkBoxDependencyHeuristics";
            this.checkBoxDependencyHeuristics.Size = new System.Drawing.Size(145, 19);
            this.checkBoxDependencyHeuristics.TabIndex = 4;
            this.checkBoxDependencyHeuristics.Text = "Dependency heuristics";
            // 
            // checkBoxIncludeIfNotExists
            // 
            this.checkBoxIncludeIfNotExists.AutoSize = true;
            this.checkBoxIncludeIfNotExists.Checked = true;
            this.checkBoxIncludeIfNotExists.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIncludeIfNotExists.Location = new System.Drawing.Point(8, 6);
            this.checkBoxIncludeIfNotExists.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxIncludeIfNotExists.Name = "checkBoxIncludeIfNotExists";
            this.checkBoxIncludeIfNotExists.Size = new System.Drawing.Size(137, 19);
            this.checkBoxIncludeIfNotExists.TabIndex = 1;
            this.checkBoxIncludeIfNotExists.Text = "Include \"if not exists\"";
            // 
            // tabPageCodeOptions
            // 
            this.tabPageCodeOptions.Controls.Add(this.checkBoxIncludeValidateProperty);
            this.tabPageCodeOptions.Controls.Add(this.checkBoxIncludeRaisePropertyChanged);
            this.tabPageCodeOptions.Controls.Add(this.radioButtonScriptFullPropertyConstructs);
            this.tabPageCodeOptions.Controls.Add(this.radioButtonScriptBasicPropertyConstructs);
            this.tabPageCodeOptions.Controls.Add(this.checkBoxIncludeJsonPropertyAnnotations);
            this.tabPageCodeOptions.Controls.Add(this.checkBoxIncludeDataMemberAnnotation);
            this.tabPageCodeOptions.Controls.Add(this.checkBoxIncludeDataContractAnnotation);
            this.tabPageCodeOptions.Location = new System.Drawing.Point(4, 24);
            this.tabPageCodeOptions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageCodeOptions.Name = "tabPageCodeOptions";
            this.tabPageCodeOptions.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageCodeOptions.Size = new System.Drawing.Size(575, 364);
            this.tabPageCodeOptions.TabIndex = 5;
            this.tabPageCodeOptions.Text = "Model Options";
            this.tabPageCodeOptions.UseVisualStyleBackColor = true;
            // 
            // checkBoxIncludeValidateProperty
            // 
            this.checkBoxIncludeValidateProperty.AutoSize = true;
            this.checkBoxIncludeValidateProperty.Enabled = false;
            this.checkBoxIncludeValidateProperty.Location = new System.Drawing.Point(22, 156);
            this.checkBoxIncludeValidateProperty.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxIncludeValidateProperty.Name = "checkBoxIncludeValidateProperty";
            this.checkBoxIncludeValidateProperty.Size = new System.Drawing.Size(162, 19);
            this.checkBoxIncludeValidateProperty.TabIndex = 7;
            this.checkBoxIncludeValidateProperty.Text = "Include ValidateProperty()";
            // 
            // checkBoxIncludeRaisePropertyChanged
            // 
            this.checkBoxIncludeRaisePropertyChanged.AutoSize = true;
            this.checkBoxIncludeRaisePropertyChanged.Enabled = false;
            this.checkBoxIncludeRaisePropertyChanged.Location = new System.Drawing.Point(22, 131);
            this.checkBoxIncludeRaisePropertyChanged.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxIncludeRaisePropertyChanged.Name = "checkBoxIncludeRaisePropertyChanged";
            this.checkBoxIncludeRaisePropertyChanged.Size = new System.Drawing.Size(196, 19);
            this.checkBoxIncludeRaisePropertyChanged.TabIndex = 6;
            this.checkBoxIncludeRaisePropertyChanged.Text = "Include RaisePropertyChanged()";
            // 
            // radioButtonScriptFullPropertyConstructs
            // 
            this.radioButtonScriptFullPropertyConstructs.AutoSize = true;
            this.radioButtonScriptFullPropertyConstructs.Location = new System.Drawing.Point(8, 106);
            this.radioButtonScriptFullPropertyConstructs.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonScriptFullPropertyConstructs.Name = "radioButtonScriptFullPropertyConstructs";
            this.radioButtonScriptFullPropertyConstructs.Size = new System.Drawing.Size(181, 19);
            this.radioButtonScriptFullPropertyConstructs.TabIndex = 5;
            this.radioButtonScriptFullPropertyConstructs.Text = "Script full property constructs";
            this.radioButtonScriptFullPropertyConstructs.CheckedChanged += new System.EventHandler(this.radioButtonScriptFullPropertyConstructs_CheckedChanged);
            // 
            // radioButtonScriptBasicPropertyConstructs
            // 
            this.radioButtonScriptBasicPropertyConstructs.AutoSize = true;
            this.radioButtonScriptBasicPropertyConstructs.Checked = true;
            this.radioButtonScriptBasicPropertyConstructs.Location = new System.Drawing.Point(8, 81);
            this.radioButtonScriptBasicPropertyConstructs.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonScriptBasicPropertyConstructs.Name = "radioButtonScriptBasicPropertyConstructs";
            this.radioButtonScriptBasicPropertyConstructs.Size = new System.Drawing.Size(191, 19);
            this.radioButtonScriptBasicPropertyConstructs.TabIndex = 4;
            this.radioButtonScriptBasicPropertyConstructs.TabStop = true;
            this.radioButtonScriptBasicPropertyConstructs.Text = "Script basic property constructs";
            this.radioButtonScriptBasicPropertyConstructs.CheckedChanged += new System.EventHandler(this.radioButtonScriptFullPropertyConstructs_CheckedChanged);
            // 
            // checkBoxIncludeJsonPropertyAnnotations
            // 
            this.checkBoxIncludeJsonPropertyAnnotations.AutoSize = true;
            this.checkBoxIncludeJsonPropertyAnnotations.Location = new System.Drawing.Point(8, 56);
            this.checkBoxIncludeJsonPropertyAnnotations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxIncludeJsonPropertyAnnotations.Name = "checkBoxIncludeJsonPropertyAnnotations";
            this.checkBoxIncludeJsonPropertyAnnotations.Size = new System.Drawing.Size(210, 19);
            this.checkBoxIncludeJsonPropertyAnnotations.TabIndex = 3;
            this.checkBoxIncludeJsonPropertyAnnotations.Text = "Include [JsonProperty] annotations";
            // 
            // checkBoxIncludeDataMemberAnnotation
            // 
            this.checkBoxIncludeDataMemberAnnotation.AutoSize = true;
            this.checkBoxIncludeDataMemberAnnotation.Location = new System.Drawing.Point(8, 31);
            this.checkBoxIncludeDataMemberAnnotation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxIncludeDataMemberAnnotation.Name = "checkBoxIncludeDataMemberAnnotation";
            this.checkBoxIncludeDataMemberAnnotation.Size = new System.Drawing.Size(206, 19);
            this.checkBoxIncludeDataMemberAnnotation.TabIndex = 2;
            this.checkBoxIncludeDataMemberAnnotation.Text = "Include [DataMember] annotation";
            // 
            // checkBoxIncludeDataContractAnnotation
            // 
            this.checkBoxIncludeDataContractAnnotation.AutoSize = true;
            this.checkBoxIncludeDataContractAnnotation.Location = new System.Drawing.Point(8, 6);
            this.checkBoxIncludeDataContractAnnotation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxIncludeDataContractAnnotation.Name = "checkBoxIncludeDataContractAnnotation";
            this.checkBoxIncludeDataContractAnnotation.Size = new System.Drawing.Size(207, 19);
            this.checkBoxIncludeDataContractAnnotation.TabIndex = 1;
            this.checkBoxIncludeDataContractAnnotation.Text = "Include [DataContract] annotation";
            // 
            // tabPageDestination
            // 
            this.tabPageDestination.Controls.Add(this.groupBoxScriptToSingleFile);
            this.tabPageDestination.Controls.Add(this.radioButtonScriptToSingleFile);
            this.tabPageDestination.Controls.Add(this.groupBoxOutputDirectory);
            this.tabPageDestination.Controls.Add(this.radioButtonScriptToIndividualFiles);
            this.tabPageDestination.Controls.Add(this.checkBoxDoNotOverwriteExistingFiles);
            this.tabPageDestination.Location = new System.Drawing.Point(4, 24);
            this.tabPageDestination.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageDestination.Name = "tabPageDestination";
            this.tabPageDestination.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageDestination.Size = new System.Drawing.Size(575, 364);
            this.tabPageDestination.TabIndex = 2;
            this.tabPageDestination.Text = "Destination";
            this.tabPageDestination.UseVisualStyleBackColor = true;
            // 
            // groupBoxScriptToSingleFile
            // 
            this.groupBoxScriptToSingleFile.Controls.Add(this.buttonBrowseOutputFile);
            this.groupBoxScriptToSingleFile.Controls.Add(this.labelScriptToSingleFile);
            this.groupBoxScriptToSingleFile.Controls.Add(this.textBoxOutputFile);
            this.groupBoxScriptToSingleFile.Location = new System.Drawing.Point(27, 241);
            this.groupBoxScriptToSingleFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxScriptToSingleFile.Name = "groupBoxScriptToSingleFile";
            this.groupBoxScriptToSingleFile.Size = new System.Drawing.Size(540, 84);
            this.groupBoxScriptToSingleFile.TabIndex = 27;
            this.groupBoxScriptToSingleFile.TabStop = false;
            this.groupBoxScriptToSingleFile.Text = "Single File Options";
            // 
            // buttonBrowseOutputFile
            // 
            this.buttonBrowseOutputFile.Location = new System.Drawing.Point(502, 50);
            this.buttonBrowseOutputFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonBrowseOutputFile.Name = "buttonBrowseOutputFile";
            this.buttonBrowseOutputFile.Size = new System.Drawing.Size(31, 23);
            this.buttonBrowseOutputFile.TabIndex = 10;
            this.buttonBrowseOutputFile.Text = "...";
            this.buttonBrowseOutputFile.Click += new System.EventHandler(this.buttonBrowseOutputFile_Click);
            // 
            // labelScriptToSingleFile
            // 
            this.labelScriptToSingleFile.AutoSize = true;
            this.labelScriptToSingleFile.Location = new System.Drawing.Point(6, 30);
            this.labelScriptToSingleFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelScriptToSingleFile.Name = "labelScriptToSingleFile";
            this.labelScriptToSingleFile.Size = new System.Drawing.Size(66, 15);
            this.labelScriptToSingleFile.TabIndex = 28;
            this.labelScriptToSingleFile.Text = "Output File";
            // 
            // textBoxOutputFile
            // 
            this.textBoxOutputFile.Location = new System.Drawing.Point(6, 50);
            this.textBoxOutputFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxOutputFile.Name = "textBoxOutputFile";
            this.textBoxOutputFile.Size = new System.Drawing.Size(488, 23);
            this.textBoxOutputFile.TabIndex = 9;
            // 
            // radioButtonScriptToSingleFile
            // 
            this.radioButtonScriptToSingleFile.AutoSize = true;
            this.radioButtonScriptToSingleFile.Location = new System.Drawing.Point(8, 216);
            this.radioButtonScriptToSingleFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonScriptToSingleFile.Name = "radioButtonScriptToSingleFile";
            this.radioButtonScriptToSingleFile.Size = new System.Drawing.Size(122, 19);
            this.radioButtonScriptToSingleFile.TabIndex = 8;
            this.radioButtonScriptToSingleFile.Text = "Script to single file";
            // 
            // groupBoxOutputDirectory
            // 
            this.groupBoxOutputDirectory.Controls.Add(this.buttonBrowseOutputFolder);
            this.groupBoxOutputDirectory.Controls.Add(this.labelOutputDirectory);
            this.groupBoxOutputDirectory.Controls.Add(this.textBoxOutputDirectory);
            this.groupBoxOutputDirectory.Controls.Add(this.checkBoxAppendObjectType);
            this.groupBoxOutputDirectory.Controls.Add(this.checkBoxPrependSequentialNumber);
            this.groupBoxOutputDirectory.Controls.Add(this.checkBoxPrependSchemaName);
            this.groupBoxOutputDirectory.Controls.Add(this.checkBoxRollupTableArtifacts);
            this.groupBoxOutputDirectory.Location = new System.Drawing.Point(27, 31);
            this.groupBoxOutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxOutputDirectory.Name = "groupBoxOutputDirectory";
            this.groupBoxOutputDirectory.Size = new System.Drawing.Size(540, 179);
            this.groupBoxOutputDirectory.TabIndex = 26;
            this.groupBoxOutputDirectory.TabStop = false;
            this.groupBoxOutputDirectory.Text = "Individual File Options";
            // 
            // buttonBrowseOutputFolder
            // 
            this.buttonBrowseOutputFolder.Location = new System.Drawing.Point(509, 143);
            this.buttonBrowseOutputFolder.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonBrowseOutputFolder.Name = "buttonBrowseOutputFolder";
            this.buttonBrowseOutputFolder.Size = new System.Drawing.Size(31, 23);
            this.buttonBrowseOutputFolder.TabIndex = 7;
            this.buttonBrowseOutputFolder.Text = "...";
            this.buttonBrowseOutputFolder.Click += new System.EventHandler(this.buttonBrowseOutputFolder_Click);
            // 
            // labelOutputDirectory
            // 
            this.labelOutputDirectory.AutoSize = true;
            this.labelOutputDirectory.Location = new System.Drawing.Point(6, 122);
            this.labelOutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelOutputDirectory.Name = "labelOutputDirectory";
            this.labelOutputDirectory.Size = new System.Drawing.Size(96, 15);
            this.labelOutputDirectory.TabIndex = 7;
            this.labelOutputDirectory.Text = "Output Directory";
            // 
            // textBoxOutputDirectory
            // 
            this.textBoxOutputDirectory.Location = new System.Drawing.Point(6, 143);
            this.textBoxOutputDirectory.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBoxOutputDirectory.Name = "textBoxOutputDirectory";
            this.textBoxOutputDirectory.Size = new System.Drawing.Size(495, 23);
            this.textBoxOutputDirectory.TabIndex = 6;
            // 
            // checkBoxAppendObjectType
            // 
            this.checkBoxAppendObjectType.AutoSize = true;
            this.checkBoxAppendObjectType.Checked = true;
            this.checkBoxAppendObjectType.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAppendObjectType.Location = new System.Drawing.Point(7, 72);
            this.checkBoxAppendObjectType.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxAppendObjectType.Name = "checkBoxAppendObjectType";
            this.checkBoxAppendObjectType.Size = new System.Drawing.Size(134, 19);
            this.checkBoxAppendObjectType.TabIndex = 4;
            this.checkBoxAppendObjectType.Text = "Append Object Type";
            // 
            // checkBoxPrependSchemaName
            // 
            this.checkBoxPrependSchemaName.AutoSize = true;
            this.checkBoxPrependSchemaName.Checked = true;
            this.checkBoxPrependSchemaName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrependSchemaName.Location = new System.Drawing.Point(7, 47);
            this.checkBoxPrependSchemaName.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxPrependSchemaName.Name = "checkBoxPrependSchemaName";
            this.checkBoxPrependSchemaName.Size = new System.Drawing.Size(147, 19);
            this.checkBoxPrependSchemaName.TabIndex = 3;
            this.checkBoxPrependSchemaName.Text = "Prepend schema name";
            // 
            // checkBoxRollupTableArtifacts
            // 
            this.checkBoxRollupTableArtifacts.AutoSize = true;
            this.checkBoxRollupTableArtifacts.Checked = true;
            this.checkBoxRollupTableArtifacts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRollupTableArtifacts.Location = new System.Drawing.Point(7, 97);
            this.checkBoxRollupTableArtifacts.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxRollupTableArtifacts.Name = "checkBoxRollupTableArtifacts";
            this.checkBoxRollupTableArtifacts.Size = new System.Drawing.Size(134, 19);
            this.checkBoxRollupTableArtifacts.TabIndex = 5;
            this.checkBoxRollupTableArtifacts.Text = "Rollup table artifacts";
            // 
            // radioButtonScriptToIndividualFiles
            // 
            this.radioButtonScriptToIndividualFiles.AutoSize = true;
            this.radioButtonScriptToIndividualFiles.Location = new System.Drawing.Point(7, 6);
            this.radioButtonScriptToIndividualFiles.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.radioButtonScriptToIndividualFiles.Name = "radioButtonScriptToIndividualFiles";
            this.radioButtonScriptToIndividualFiles.Size = new System.Drawing.Size(148, 19);
            this.radioButtonScriptToIndividualFiles.TabIndex = 1;
            this.radioButtonScriptToIndividualFiles.Text = "Script to individual files";
            this.radioButtonScriptToIndividualFiles.CheckedChanged += new System.EventHandler(this.radioButtonScriptToIndividualFiles_CheckedChanged);
            // 
            // checkBoxDoNotOverwriteExistingFiles
            // 
            this.checkBoxDoNotOverwriteExistingFiles.AutoSize = true;
            this.checkBoxDoNotOverwriteExistingFiles.Location = new System.Drawing.Point(8, 331);
            this.checkBoxDoNotOverwriteExistingFiles.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxDoNotOverwriteExistingFiles.Name = "checkBoxDoNotOverwriteExistingFiles";
            this.checkBoxDoNotOverwriteExistingFiles.Size = new System.Drawing.Size(191, 19);
            this.checkBoxDoNotOverwriteExistingFiles.TabIndex = 11;
            this.checkBoxDoNotOverwriteExistingFiles.Text = "Do NOT Overwrite Existing Files";
            // 
            // menuItemOpenProfile
            // 
            this.menuItemOpenProfile.Name = "menuItemOpenProfile";
            this.menuItemOpenProfile.Size = new System.Drawing.Size(158, 22);
            this.menuItemOpenProfile.Text = "Open profile...";
            this.menuItemOpenProfile.Click += new System.EventHandler(this.menuItemOpenProfile_Click);
            // 
            // menuItemLanguage
            // 
            this.menuItemLanguage.Name = "menuItemLanguage";
            this.menuItemLanguage.Size = new System.Drawing.Size(158, 22);
            this.menuItemLanguage.Text = "Language...";
            this.menuItemLanguage.Click += new System.EventHandler(this.menuItemLanguage_Click);
            // 
            // menuItemSaveProfile
            // 
            this.menuItemSaveProfile.Name = "menuItemSaveProfile";
            this.menuItemSaveProfile.Size = new System.Drawing.Size(158, 22);
            this.menuItemSaveProfile.Text = "Save profile as...";
            this.menuItemSaveProfile.Click += new System.EventHandler(this.menuItemSaveProfile_Click);
            // 
            // menuItemFileSeparator
            // 
            this.menuItemFileSeparator.Name = "menuItemFileSeparator";
            this.menuItemFileSeparator.Size = new System.Drawing.Size(155, 6);
            // 
            // menuItemOpenLogFolder
            // 
            this.menuItemOpenLogFolder.Name = "menuItemOpenLogFolder";
            this.menuItemOpenLogFolder.Size = new System.Drawing.Size(157, 22);
            this.menuItemOpenLogFolder.Text = "Open log folder";
            this.menuItemOpenLogFolder.Click += new System.EventHandler(this.menuItemOpenLogFolder_Click);
            // 
            // buttonGenerate
            // 
            this.buttonGenerate.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonGenerate.Location = new System.Drawing.Point(478, 429);
            this.buttonGenerate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.Size = new System.Drawing.Size(115, 23);
            this.buttonGenerate.TabIndex = 26;
            this.buttonGenerate.Text = "Generate";
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemConnection,
            this.menuItemHelp});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(610, 24);
            this.menuStripMain.TabIndex = 27;
            this.menuStripMain.Text = "menuStripMain";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpenProfile,
            this.menuItemSaveProfile,
            this.menuItemFileSeparator,
            this.menuItemLanguage,
            this.menuItemExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(37, 20);
            this.menuItemFile.Text = "File";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Size = new System.Drawing.Size(158, 22);
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuItemConnection
            // 
            this.menuItemConnection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemChange});
            this.menuItemConnection.Name = "menuItemConnection";
            this.menuItemConnection.Size = new System.Drawing.Size(81, 20);
            this.menuItemConnection.Text = "Connection";
            // 
            // menuItemChange
            // 
            this.menuItemChange.Name = "menuItemChange";
            this.menuItemChange.Size = new System.Drawing.Size(115, 22);
            this.menuItemChange.Text = "Change";
            this.menuItemChange.Click += new System.EventHandler(this.menuItemChange_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpenLogFolder,
            this.menuItemAbout});
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new System.Drawing.Size(44, 20);
            this.menuItemHelp.Text = "Help";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Name = "menuItemAbout";
            this.menuItemAbout.Size = new System.Drawing.Size(157, 22);
            this.menuItemAbout.Text = "About";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 464);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.buttonGenerate);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Velnorel: SQL Script Generator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabPageObjects.ResumeLayout(false);
            this.tabPageObjects.PerformLayout();
            this.groupBoxSelectionMode.ResumeLayout(false);
            this.groupBoxSelectionMode.PerformLayout();
            this.contextMenuTree.ResumeLayout(false);
            this.tabPageScriptTypes.ResumeLayout(false);
            this.groupBoxObjectTypes.ResumeLayout(false);
            this.groupBoxObjectTypes.PerformLayout();
            this.groupBoxDataAndModels.ResumeLayout(false);
            this.groupBoxDataAndModels.PerformLayout();
            this.groupBoxTableDependencies.ResumeLayout(false);
            this.groupBoxTableDependencies.PerformLayout();
            this.tabPageOptions.ResumeLayout(false);
            this.tabPageOptions.PerformLayout();
            this.tabPageCodeOptions.ResumeLayout(false);
            this.tabPageCodeOptions.PerformLayout();
            this.tabPageDestination.ResumeLayout(false);
            this.tabPageDestination.PerformLayout();
            this.groupBoxScriptToSingleFile.ResumeLayout(false);
            this.groupBoxScriptToSingleFile.PerformLayout();
            this.groupBoxOutputDirectory.ResumeLayout(false);
            this.groupBoxOutputDirectory.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.CheckBox checkBoxPrependSequentialNumber;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageObjects;
        private System.Windows.Forms.TabPage tabPageOptions;
        private System.Windows.Forms.TabPage tabPageDestination;
        private System.Windows.Forms.TreeView treeViewObjects;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.ContextMenuStrip contextMenuTree;
        private System.Windows.Forms.ToolStripMenuItem menuItemCheckShown;
        private System.Windows.Forms.ToolStripMenuItem menuItemUncheckShown;
        private System.Windows.Forms.ToolStripSeparator menuItemTreeSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuItemExpandAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemCollapseAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpenProfile;
        private System.Windows.Forms.ToolStripMenuItem menuItemLanguage;
        private System.Windows.Forms.ToolStripMenuItem menuItemSaveProfile;
        private System.Windows.Forms.ToolStripSeparator menuItemFileSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpenLogFolder;
        private System.Windows.Forms.TabPage tabPageScriptTypes;
        private System.Windows.Forms.CheckBox checkBoxScriptTriggers;
        private System.Windows.Forms.CheckBox checkBoxScriptTables;
        private System.Windows.Forms.CheckBox checkBoxScriptFunctions;
        private System.Windows.Forms.CheckBox checkBoxScriptForeignKeys;
        private System.Windows.Forms.CheckBox checkBoxScriptProcedures;
        private System.Windows.Forms.CheckBox checkBoxScriptStatistics;
        private System.Windows.Forms.CheckBox checkBoxScriptViews;
        private System.Windows.Forms.CheckBox checkBoxScriptIndexes;
        private System.Windows.Forms.CheckBox checkBoxIncludeIfNotExists;
        private System.Windows.Forms.CheckBox checkBoxScriptSchemas;
        private System.Windows.Forms.CheckBox checkBoxScriptUsers;
        private System.Windows.Forms.CheckBox checkBoxScriptUserDefinedTypes;
        private System.Windows.Forms.CheckBox checkBoxScriptXMLSchemaCollections;
        private System.Windows.Forms.CheckBox checkBoxDependencyHeuristics;
        private System.Windows.Forms.CheckBox checkBoxDetectDependencies;
        private System.Windows.Forms.CheckBox checkBoxScriptSequences;
        private System.Windows.Forms.CheckBox checkBoxRollupTableArtifacts;
        private System.Windows.Forms.CheckBox checkBoxIncludeIndexOptions;
        private System.Windows.Forms.CheckBox checkBoxIncludeSETOptions;
        private System.Windows.Forms.ComboBox comboBoxDatabases;
        private System.Windows.Forms.TabPage tabPageCodeOptions;
        private System.Windows.Forms.CheckBox checkBoxIncludeValidateProperty;
        private System.Windows.Forms.CheckBox checkBoxIncludeRaisePropertyChanged;
        private System.Windows.Forms.RadioButton radioButtonScriptFullPropertyConstructs;
        private System.Windows.Forms.RadioButton radioButtonScriptBasicPropertyConstructs;
        private System.Windows.Forms.CheckBox checkBoxIncludeJsonPropertyAnnotations;
        private System.Windows.Forms.CheckBox checkBoxIncludeDataMemberAnnotation;
        private System.Windows.Forms.CheckBox checkBoxIncludeDataContractAnnotation;
        private System.Windows.Forms.CheckBox checkBoxScriptCSharpModels;
        private System.Windows.Forms.CheckBox checkBoxPrependSchemaName;
        private System.Windows.Forms.CheckBox checkBoxScriptData;
        private System.Windows.Forms.CheckBox checkBoxAppendObjectType;
        private System.Windows.Forms.CheckBox checkBoxDoNotOverwriteExistingFiles;
        private System.Windows.Forms.RadioButton radioButtonExportSchema;
        private System.Windows.Forms.RadioButton radioButtonExportData;
        private System.Windows.Forms.RadioButton radioButtonDoNotUpdateExistingData;
        private System.Windows.Forms.RadioButton radioButtonExportCSharpModels;
        private System.Windows.Forms.RadioButton radioButtonDataAndSchema;
        private System.Windows.Forms.Button buttonClearAll;
        private System.Windows.Forms.GroupBox groupBoxSelectionMode;
        private System.Windows.Forms.Button buttonGenerate;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemExit;
        private System.Windows.Forms.ToolStripMenuItem menuItemConnection;
        private System.Windows.Forms.ToolStripMenuItem menuItemChange;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem menuItemAbout;
        private System.Windows.Forms.GroupBox groupBoxScriptToSingleFile;
        private System.Windows.Forms.Button buttonBrowseOutputFile;
        private System.Windows.Forms.Label labelScriptToSingleFile;
        private System.Windows.Forms.TextBox textBoxOutputFile;
        private System.Windows.Forms.RadioButton radioButtonScriptToSingleFile;
        private System.Windows.Forms.GroupBox groupBoxOutputDirectory;
        private System.Windows.Forms.Button buttonBrowseOutputFolder;
        private System.Windows.Forms.Label labelOutputDirectory;
        private System.Windows.Forms.TextBox textBoxOutputDirectory;
        private System.Windows.Forms.RadioButton radioButtonScriptToIndividualFiles;
        private System.Windows.Forms.CheckBox checkBoxIncludeNocount;
        private System.Windows.Forms.Label labelMaxDataRowsPerFile;
        private System.Windows.Forms.TextBox textBoxMaxDataRowsPerFile;
        private System.Windows.Forms.CheckBox checkBoxUseIdentityInsert;
        private System.Windows.Forms.CheckBox checkBoxScriptCheckConstraints;
        private System.Windows.Forms.GroupBox groupBoxTableDependencies;
        private System.Windows.Forms.GroupBox groupBoxDataAndModels;
        private System.Windows.Forms.GroupBox groupBoxObjectTypes;
        private System.Windows.Forms.CheckBox checkBoxScriptFullTextIndexes;
        private System.Windows.Forms.CheckBox checkBoxScriptEdgeConstraints;
        private System.Windows.Forms.CheckBox checkBoxScriptExtendedProperties;
    }
}
