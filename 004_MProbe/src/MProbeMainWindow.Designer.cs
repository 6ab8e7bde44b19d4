namespace MProbe
{
    partial class MProbeMainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MProbeMainWindow));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.materialsTreeView = new System.Windows.Forms.TreeView();
            this.elementsBy = new System.Windows.Forms.ComboBox();
            this.ElementsTreeView = new System.Windows.Forms.TreeView();
            this.ElementsListBox = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.PropertiesListBox = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.propertiesLabel = new System.Windows.Forms.Label();
            this.GroupsListBox = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBoxContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addGroupContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteGroupContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameGroupContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.delGroupButton = new System.Windows.Forms.Button();
            this.AddGroupButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.SelectionDataGrid = new System.Windows.Forms.DataGridView();
            this.selectionDataGridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editPropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToGrouptoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.workingRichTextBox = new System.Windows.Forms.RichTextBox();
            this.MaterialSuggestionsListBox = new System.Windows.Forms.ListBox();
            this.categorySuggestionsListBox = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.sectionRadioButton = new System.Windows.Forms.RadioButton();
            this.elementRadioButton = new System.Windows.Forms.RadioButton();
            this.GroupTreeView = new System.Windows.Forms.TreeView();
            this.GroupTreeViewMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.GroupTreeMenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.GroupTreeMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.label4 = new System.Windows.Forms.Label();
            this.MatrixPropertiesFilterButton = new System.Windows.Forms.Button();
            this.MatrixPropertiesCheckedListBox = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.label5 = new System.Windows.Forms.Label();
            this.splitContainer7 = new System.Windows.Forms.SplitContainer();
            this.MatrixDataGridView = new System.Windows.Forms.DataGridView();
            this.PropertySuggestionsListBox = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.matrixDeleteButton = new System.Windows.Forms.Button();
            this.matrixNameLabel = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportChangesToRevitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.projectStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignSectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuUpdateAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.hierarchyViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportTableToParagraphsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportTableToTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMatrixSectionNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.DeleteMatrixMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modelProbeHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableDisableAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fakeSectionListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.traceUpdateGuidsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutModelProbeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forceSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSaveButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripHierarchyButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripKeyCodeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripUpdateAllButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripEditButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripGenPara = new System.Windows.Forms.ToolStripButton();
            this.toolStripGenTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripGenNotes = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripProjectType = new System.Windows.Forms.ToolStripComboBox();
            this.updateWarning = new System.Windows.Forms.ToolStripLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGroups = new System.Windows.Forms.TabPage();
            this.tabProperties = new System.Windows.Forms.TabPage();
            this.tabConflicts = new System.Windows.Forms.TabPage();
            this.conflictDataGridView = new System.Windows.Forms.DataGridView();
            this.conflictCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.conflictElementName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.conflictPropertyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.conflictOldValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.conflictNewValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.conflictEditedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.conflictChoice = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.conflictForgetAllChangesButton = new System.Windows.Forms.Button();
            this.conflictKeepAllChangesButton = new System.Windows.Forms.Button();
            this.conflictClearChangesButton = new System.Windows.Forms.Button();
            this.conflictApplyChangesButton = new System.Windows.Forms.Button();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.tabAnalysis = new System.Windows.Forms.TabPage();
            this.MaterialsList = new System.Windows.Forms.Button();
            this.UnsavedMatrixButton = new System.Windows.Forms.Button();
            this.ChildrenButton = new System.Windows.Forms.Button();
            this.AssignKeynotes = new System.Windows.Forms.Button();
            this.AnalysisDataGrid = new System.Windows.Forms.DataGridView();
            this.AssemblyCodeButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBoxContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SelectionDataGrid)).BeginInit();
            this.selectionDataGridContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.GroupTreeViewMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
            this.splitContainer7.Panel1.SuspendLayout();
            this.splitContainer7.Panel2.SuspendLayout();
            this.splitContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MatrixDataGridView)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabGroups.SuspendLayout();
            this.tabProperties.SuspendLayout();
            this.tabConflicts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conflictDataGridView)).BeginInit();
            this.tabAnalysis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnalysisDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer6);
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.materialsTreeView);
            this.splitContainer2.Panel1.Controls.Add(this.elementsBy);
            this.splitContainer2.Panel1.Controls.Add(this.ElementsTreeView);
            this.splitContainer2.Panel1.Controls.Add(this.ElementsListBox);
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            // 
            // materialsTreeView
            // 
            resources.ApplyResources(this.materialsTreeView, "materialsTreeView");
            this.materialsTreeView.Name = "materialsTreeView";
            this.materialsTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.materialsTreeView_BeforeSelect);
            this.materialsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.materialsTreeView_AfterSelect);
            this.materialsTreeView.VisibleChanged += new System.EventHandler(this.materialsTreeView_VisibleChanged);
            // 
            // elementsBy
            // 
            this.elementsBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.elementsBy.FormattingEnabled = true;
            this.elementsBy.Items.AddRange(new object[] {
            resources.GetString("elementsBy.Items"),
            resources.GetString("elementsBy.Items1"),
            resources.GetString("elementsBy.Items2")});
            resources.ApplyResources(this.elementsBy, "elementsBy");
            this.elementsBy.Name = "elementsBy";
            this.elementsBy.SelectedIndexChanged += new System.EventHandler(this.elementsBy_SelectedIndexChanged);
            // 
            // ElementsTreeView
            // 
            resources.ApplyResources(this.ElementsTreeView, "ElementsTreeView");
            this.ElementsTreeView.Name = "ElementsTreeView";
            this.ElementsTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.ElementsTreeView_BeforeSelect);
            this.ElementsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ElementsTreeView_AfterSelect);
            this.ElementsTreeView.VisibleChanged += new System.EventHandler(this.ElementsTreeView_VisibleChanged);
            // 
            // ElementsListBox
            // 
            resources.ApplyResources(this.ElementsListBox, "ElementsListBox");
            this.ElementsListBox.CheckBoxes = true;
            this.ElementsListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.ElementsListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ElementsListBox.MultiSelect = false;
            this.ElementsListBox.Name = "ElementsListBox";
            this.ElementsListBox.SmallImageList = this.iconImageList;
            this.ElementsListBox.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ElementsListBox.UseCompatibleStateImageBehavior = false;
            this.ElementsListBox.View = System.Windows.Forms.View.Details;
            this.ElementsListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ElementsListBox_ItemCheck);
            this.ElementsListBox.Resize += new System.EventHandler(this.ElementsListBox_Resize);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // iconImageList
            // 
            this.iconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconImageList.ImageStream")));
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconImageList.Images.SetKeyName(0, "inbox_empty.png");
            this.iconImageList.Images.SetKeyName(1, "inbox_table.png");
            this.iconImageList.Images.SetKeyName(2, "table.png");
            this.iconImageList.Images.SetKeyName(3, "add.png");
            this.iconImageList.Images.SetKeyName(4, "delete.png");
            this.iconImageList.Images.SetKeyName(5, "textfield_rename.png");
            this.iconImageList.Images.SetKeyName(6, "disk.png");
            this.iconImageList.Images.SetKeyName(7, "node-tree.png");
            this.iconImageList.Images.SetKeyName(8, "table_export.png");
            this.iconImageList.Images.SetKeyName(9, "table_money.png");
            this.iconImageList.Images.SetKeyName(10, "building.png");
            this.iconImageList.Images.SetKeyName(11, "building_error.png");
            this.iconImageList.Images.SetKeyName(12, "shape_square_edit.png");
            this.iconImageList.Images.SetKeyName(13, "key_go.png");
            this.iconImageList.Images.SetKeyName(14, "page_refresh.png");
            this.iconImageList.Images.SetKeyName(15, "table_save.png");
            this.iconImageList.Images.SetKeyName(16, "filter_delete.png");
            this.iconImageList.Images.SetKeyName(17, "filter_add.png");
            this.iconImageList.Images.SetKeyName(18, "inbox_empty_warning.png");
            this.iconImageList.Images.SetKeyName(19, "inbox_table_warning.png");
            this.iconImageList.Images.SetKeyName(20, "table_lightning.png");
            this.iconImageList.Images.SetKeyName(21, "table_money_Warning.png");
            this.iconImageList.Images.SetKeyName(22, "table_export_warning.png");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.PropertiesListBox);
            this.splitContainer3.Panel1.Controls.Add(this.propertiesLabel);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.GroupsListBox);
            this.splitContainer3.Panel2.Controls.Add(this.delGroupButton);
            this.splitContainer3.Panel2.Controls.Add(this.AddGroupButton);
            this.splitContainer3.Panel2.Controls.Add(this.label3);
            // 
            // PropertiesListBox
            // 
            resources.ApplyResources(this.PropertiesListBox, "PropertiesListBox");
            this.PropertiesListBox.CheckBoxes = true;
            this.PropertiesListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.PropertiesListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.PropertiesListBox.Name = "PropertiesListBox";
            this.PropertiesListBox.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.PropertiesListBox.UseCompatibleStateImageBehavior = false;
            this.PropertiesListBox.View = System.Windows.Forms.View.Details;
            this.PropertiesListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.PropertiesListBox_ItemCheck);
            this.PropertiesListBox.Resize += new System.EventHandler(this.PropertiesListBox_Resize);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // propertiesLabel
            // 
            resources.ApplyResources(this.propertiesLabel, "propertiesLabel");
            this.propertiesLabel.Name = "propertiesLabel";
            // 
            // GroupsListBox
            // 
            this.GroupsListBox.AllowDrop = true;
            resources.ApplyResources(this.GroupsListBox, "GroupsListBox");
            this.GroupsListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.GroupsListBox.ContextMenuStrip = this.groupBoxContextMenuStrip;
            this.GroupsListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.GroupsListBox.LabelEdit = true;
            this.GroupsListBox.MultiSelect = false;
            this.GroupsListBox.Name = "GroupsListBox";
            this.GroupsListBox.UseCompatibleStateImageBehavior = false;
            this.GroupsListBox.View = System.Windows.Forms.View.Details;
            this.GroupsListBox.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.GroupsListBox_AfterLabelEdit);
            this.GroupsListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.GroupsListBox_DragDrop);
            this.GroupsListBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.GroupsListBox_DragEnter);
            this.GroupsListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GroupsListBox_MouseDown);
            this.GroupsListBox.Resize += new System.EventHandler(this.GroupsListBox_Resize);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // groupBoxContextMenuStrip
            // 
            this.groupBoxContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addGroupContextMenuItem,
            this.deleteGroupContextMenuItem,
            this.renameGroupContextMenuItem});
            this.groupBoxContextMenuStrip.Name = "groupBoxContextMenuStrip";
            resources.ApplyResources(this.groupBoxContextMenuStrip, "groupBoxContextMenuStrip");
            this.groupBoxContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.groupBoxContextMenuStrip_Opening);
            // 
            // addGroupContextMenuItem
            // 
            this.addGroupContextMenuItem.Name = "addGroupContextMenuItem";
            resources.ApplyResources(this.addGroupContextMenuItem, "addGroupContextMenuItem");
            this.addGroupContextMenuItem.Click += new System.EventHandler(this.AddGroupButton_Click);
            // 
            // deleteGroupContextMenuItem
            // 
            this.deleteGroupContextMenuItem.Name = "deleteGroupContextMenuItem";
            resources.ApplyResources(this.deleteGroupContextMenuItem, "deleteGroupContextMenuItem");
            this.deleteGroupContextMenuItem.Click += new System.EventHandler(this.delGroupButton_Click);
            // 
            // renameGroupContextMenuItem
            // 
            this.renameGroupContextMenuItem.Name = "renameGroupContextMenuItem";
            resources.ApplyResources(this.renameGroupContextMenuItem, "renameGroupContextMenuItem");
            this.renameGroupContextMenuItem.Click += new System.EventHandler(this.renameGroupContextMenuItem_Click);
            // 
            // delGroupButton
            // 
            resources.ApplyResources(this.delGroupButton, "delGroupButton");
            this.delGroupButton.ImageList = this.iconImageList;
            this.delGroupButton.Name = "delGroupButton";
            this.toolTip1.SetToolTip(this.delGroupButton, resources.GetString("delGroupButton.ToolTip"));
            this.delGroupButton.UseVisualStyleBackColor = true;
            this.delGroupButton.Click += new System.EventHandler(this.delGroupButton_Click);
            // 
            // AddGroupButton
            // 
            resources.ApplyResources(this.AddGroupButton, "AddGroupButton");
            this.AddGroupButton.ImageList = this.iconImageList;
            this.AddGroupButton.Name = "AddGroupButton";
            this.toolTip1.SetToolTip(this.AddGroupButton, resources.GetString("AddGroupButton.ToolTip"));
            this.AddGroupButton.UseVisualStyleBackColor = true;
            this.AddGroupButton.Click += new System.EventHandler(this.AddGroupButton_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // splitContainer6
            // 
            resources.ApplyResources(this.splitContainer6, "splitContainer6");
            this.splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.Controls.Add(this.SelectionDataGrid);
            this.splitContainer6.Panel1.Controls.Add(this.workingRichTextBox);
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.Controls.Add(this.MaterialSuggestionsListBox);
            this.splitContainer6.Panel2.Controls.Add(this.categorySuggestionsListBox);
            this.splitContainer6.Panel2.Controls.Add(this.label2);
            // 
            // SelectionDataGrid
            // 
            this.SelectionDataGrid.AllowDrop = true;
            this.SelectionDataGrid.AllowUserToAddRows = false;
            this.SelectionDataGrid.AllowUserToDeleteRows = false;
            this.SelectionDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SelectionDataGrid.ContextMenuStrip = this.selectionDataGridContextMenuStrip;
            resources.ApplyResources(this.SelectionDataGrid, "SelectionDataGrid");
            this.SelectionDataGrid.Name = "SelectionDataGrid";
            this.SelectionDataGrid.ReadOnly = true;
            this.SelectionDataGrid.RowHeadersVisible = false;
            this.SelectionDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.SelectionDataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SelectionDataGrid_CellDoubleClick);
            this.SelectionDataGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.SelectionDataGrid_DragDrop);
            this.SelectionDataGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.SelectionDataGrid_DragEnter);
            this.SelectionDataGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.SelectionDataGrid_DragOver);
            this.SelectionDataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectionDataGrid_MouseDown);
            // 
            // selectionDataGridContextMenuStrip
            // 
            this.selectionDataGridContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editPropertyToolStripMenuItem,
            this.addToGrouptoolStripMenuItem,
            this.detailsToolStripMenuItem});
            this.selectionDataGridContextMenuStrip.Name = "selectionDataGridContextMenuStrip";
            resources.ApplyResources(this.selectionDataGridContextMenuStrip, "selectionDataGridContextMenuStrip");
            this.selectionDataGridContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.selectionDataGridContextMenuStrip_Opening);
            // 
            // editPropertyToolStripMenuItem
            // 
            this.editPropertyToolStripMenuItem.Name = "editPropertyToolStripMenuItem";
            resources.ApplyResources(this.editPropertyToolStripMenuItem, "editPropertyToolStripMenuItem");
            this.editPropertyToolStripMenuItem.Click += new System.EventHandler(this.toolStripEditButton_Click);
            // 
            // addToGrouptoolStripMenuItem
            // 
            this.addToGrouptoolStripMenuItem.Name = "addToGrouptoolStripMenuItem";
            resources.ApplyResources(this.addToGrouptoolStripMenuItem, "addToGrouptoolStripMenuItem");
            this.addToGrouptoolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.addToGrouptoolStripMenuItem_DropDownItemClicked);
            // 
            // detailsToolStripMenuItem
            // 
            this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
            resources.ApplyResources(this.detailsToolStripMenuItem, "detailsToolStripMenuItem");
            this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
            // 
            // workingRichTextBox
            // 
            resources.ApplyResources(this.workingRichTextBox, "workingRichTextBox");
            this.workingRichTextBox.Name = "workingRichTextBox";
            // 
            // MaterialSuggestionsListBox
            // 
            resources.ApplyResources(this.MaterialSuggestionsListBox, "MaterialSuggestionsListBox");
            this.MaterialSuggestionsListBox.FormattingEnabled = true;
            this.MaterialSuggestionsListBox.Name = "MaterialSuggestionsListBox";
            this.MaterialSuggestionsListBox.SelectedIndexChanged += new System.EventHandler(this.MaterialSuggestionsListBox_SelectedIndexChanged);
            // 
            // categorySuggestionsListBox
            // 
            resources.ApplyResources(this.categorySuggestionsListBox, "categorySuggestionsListBox");
            this.categorySuggestionsListBox.FormattingEnabled = true;
            this.categorySuggestionsListBox.Name = "categorySuggestionsListBox";
            this.categorySuggestionsListBox.SelectedIndexChanged += new System.EventHandler(this.categorySuggestionsListBox_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // splitContainer4
            // 
            resources.ApplyResources(this.splitContainer4, "splitContainer4");
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.splitContainer5);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer7);
            this.splitContainer4.Panel2.Controls.Add(this.matrixDeleteButton);
            this.splitContainer4.Panel2.Controls.Add(this.matrixNameLabel);
            // 
            // splitContainer5
            // 
            resources.ApplyResources(this.splitContainer5, "splitContainer5");
            this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer5.Panel1.Controls.Add(this.GroupTreeView);
            this.splitContainer5.Panel1.Controls.Add(this.label4);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.MatrixPropertiesFilterButton);
            this.splitContainer5.Panel2.Controls.Add(this.MatrixPropertiesCheckedListBox);
            this.splitContainer5.Panel2.Controls.Add(this.label5);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.sectionRadioButton);
            this.groupBox1.Controls.Add(this.elementRadioButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // sectionRadioButton
            // 
            resources.ApplyResources(this.sectionRadioButton, "sectionRadioButton");
            this.sectionRadioButton.Name = "sectionRadioButton";
            this.sectionRadioButton.UseVisualStyleBackColor = true;
            // 
            // elementRadioButton
            // 
            resources.ApplyResources(this.elementRadioButton, "elementRadioButton");
            this.elementRadioButton.Checked = true;
            this.elementRadioButton.Name = "elementRadioButton";
            this.elementRadioButton.TabStop = true;
            this.elementRadioButton.UseVisualStyleBackColor = true;
            this.elementRadioButton.CheckedChanged += new System.EventHandler(this.elementRadioButton_CheckedChanged);
            // 
            // GroupTreeView
            // 
            resources.ApplyResources(this.GroupTreeView, "GroupTreeView");
            this.GroupTreeView.ContextMenuStrip = this.GroupTreeViewMenuStrip;
            this.GroupTreeView.ImageList = this.iconImageList;
            this.GroupTreeView.Name = "GroupTreeView";
            this.GroupTreeView.ShowNodeToolTips = true;
            this.GroupTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.GroupTreeView_BeforeSelect);
            this.GroupTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.GroupTreeView_AfterSelect);
            this.GroupTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.GroupTreeView_NodeMouseClick);
            this.GroupTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.GroupTreeView_NodeMouseDoubleClick);
            // 
            // GroupTreeViewMenuStrip
            // 
            this.GroupTreeViewMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GroupTreeMenuEdit,
            this.GroupTreeMenuDelete});
            this.GroupTreeViewMenuStrip.Name = "GroupTreeViewMenuStrip";
            resources.ApplyResources(this.GroupTreeViewMenuStrip, "GroupTreeViewMenuStrip");
            this.GroupTreeViewMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.GroupTreeViewMenuStrip_Opening);
            // 
            // GroupTreeMenuEdit
            // 
            this.GroupTreeMenuEdit.Name = "GroupTreeMenuEdit";
            resources.ApplyResources(this.GroupTreeMenuEdit, "GroupTreeMenuEdit");
            this.GroupTreeMenuEdit.Click += new System.EventHandler(this.GroupTreeMenuEdit_Click);
            // 
            // GroupTreeMenuDelete
            // 
            this.GroupTreeMenuDelete.Name = "GroupTreeMenuDelete";
            resources.ApplyResources(this.GroupTreeMenuDelete, "GroupTreeMenuDelete");
            this.GroupTreeMenuDelete.Click += new System.EventHandler(this.GroupTreeMenuDelete_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // MatrixPropertiesFilterButton
            // 
            resources.ApplyResources(this.MatrixPropertiesFilterButton, "MatrixPropertiesFilterButton");
            this.MatrixPropertiesFilterButton.ImageList = this.iconImageList;
            this.MatrixPropertiesFilterButton.Name = "MatrixPropertiesFilterButton";
            this.toolTip1.SetToolTip(this.MatrixPropertiesFilterButton, resources.GetString("MatrixPropertiesFilterButton.ToolTip"));
            this.MatrixPropertiesFilterButton.UseVisualStyleBackColor = true;
            this.MatrixPropertiesFilterButton.Click += new System.EventHandler(this.MatrixPropertiesFilterButton_Click);
            // 
            // MatrixPropertiesCheckedListBox
            // 
            resources.ApplyResources(this.MatrixPropertiesCheckedListBox, "MatrixPropertiesCheckedListBox");
            this.MatrixPropertiesCheckedListBox.CheckBoxes = true;
            this.MatrixPropertiesCheckedListBox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
            this.MatrixPropertiesCheckedListBox.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.MatrixPropertiesCheckedListBox.Name = "MatrixPropertiesCheckedListBox";
            this.MatrixPropertiesCheckedListBox.ShowItemToolTips = true;
            this.MatrixPropertiesCheckedListBox.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.MatrixPropertiesCheckedListBox.UseCompatibleStateImageBehavior = false;
            this.MatrixPropertiesCheckedListBox.View = System.Windows.Forms.View.Details;
            this.MatrixPropertiesCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.MatrixPropertiesCheckedListBox_ItemCheck);
            this.MatrixPropertiesCheckedListBox.Resize += new System.EventHandler(this.MatrixPropertiesCheckedListBox_Resize);
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // splitContainer7
            // 
            resources.ApplyResources(this.splitContainer7, "splitContainer7");
            this.splitContainer7.Name = "splitContainer7";
            // 
            // splitContainer7.Panel1
            // 
            this.splitContainer7.Panel1.Controls.Add(this.MatrixDataGridView);
            // 
            // splitContainer7.Panel2
            // 
            this.splitContainer7.Panel2.Controls.Add(this.PropertySuggestionsListBox);
            this.splitContainer7.Panel2.Controls.Add(this.label7);
            // 
            // MatrixDataGridView
            // 
            this.MatrixDataGridView.AllowUserToAddRows = false;
            this.MatrixDataGridView.AllowUserToDeleteRows = false;
            this.MatrixDataGridView.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.MatrixDataGridView, "MatrixDataGridView");
            this.MatrixDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.MatrixDataGridView.Name = "MatrixDataGridView";
            this.MatrixDataGridView.ReadOnly = true;
            this.MatrixDataGridView.RowHeadersVisible = false;
            this.MatrixDataGridView.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.MatrixDataGridView_ColumnDisplayIndexChanged);
            this.MatrixDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MatrixDataGridView_ColumnHeaderMouseClick);
            this.MatrixDataGridView.Sorted += new System.EventHandler(this.MatrixDataGridView_Sorted);
            // 
            // PropertySuggestionsListBox
            // 
            resources.ApplyResources(this.PropertySuggestionsListBox, "PropertySuggestionsListBox");
            this.PropertySuggestionsListBox.FormattingEnabled = true;
            this.PropertySuggestionsListBox.Name = "PropertySuggestionsListBox";
            this.PropertySuggestionsListBox.SelectedIndexChanged += new System.EventHandler(this.PropertySuggestionsListBox_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // matrixDeleteButton
            // 
            resources.ApplyResources(this.matrixDeleteButton, "matrixDeleteButton");
            this.matrixDeleteButton.ImageList = this.iconImageList;
            this.matrixDeleteButton.Name = "matrixDeleteButton";
            this.toolTip1.SetToolTip(this.matrixDeleteButton, resources.GetString("matrixDeleteButton.ToolTip"));
            this.matrixDeleteButton.UseVisualStyleBackColor = true;
            this.matrixDeleteButton.Click += new System.EventHandler(this.matrixDeleteButton_Click);
            // 
            // matrixNameLabel
            // 
            resources.ApplyResources(this.matrixNameLabel, "matrixNameLabel");
            this.matrixNameLabel.Name = "matrixNameLabel";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.actionToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exportChangesToRevitToolStripMenuItem,
            this.updateModelToolStripMenuItem,
            this.toolStripMenuItem3,
            this.projectStatusToolStripMenuItem,
            this.propertiesToolStripMenuItem,
            this.toolStripMenuItem5,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // exportChangesToRevitToolStripMenuItem
            // 
            this.exportChangesToRevitToolStripMenuItem.Name = "exportChangesToRevitToolStripMenuItem";
            resources.ApplyResources(this.exportChangesToRevitToolStripMenuItem, "exportChangesToRevitToolStripMenuItem");
            this.exportChangesToRevitToolStripMenuItem.Click += new System.EventHandler(this.exportChangesToRevitToolStripMenuItem_Click);
            // 
            // updateModelToolStripMenuItem
            // 
            this.updateModelToolStripMenuItem.Name = "updateModelToolStripMenuItem";
            resources.ApplyResources(this.updateModelToolStripMenuItem, "updateModelToolStripMenuItem");
            this.updateModelToolStripMenuItem.Click += new System.EventHandler(this.updateModelToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // projectStatusToolStripMenuItem
            // 
            this.projectStatusToolStripMenuItem.Name = "projectStatusToolStripMenuItem";
            resources.ApplyResources(this.projectStatusToolStripMenuItem, "projectStatusToolStripMenuItem");
            this.projectStatusToolStripMenuItem.Click += new System.EventHandler(this.projectStatusToolStripMenuItem_Click);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editCellsToolStripMenuItem,
            this.assignSectionsToolStripMenuItem,
            this.toolStripMenuUpdateAll,
            this.toolStripMenuItem4,
            this.hierarchyViewToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // editCellsToolStripMenuItem
            // 
            this.editCellsToolStripMenuItem.Name = "editCellsToolStripMenuItem";
            resources.ApplyResources(this.editCellsToolStripMenuItem, "editCellsToolStripMenuItem");
            this.editCellsToolStripMenuItem.Click += new System.EventHandler(this.toolStripEditButton_Click);
            // 
            // assignSectionsToolStripMenuItem
            // 
            this.assignSectionsToolStripMenuItem.Name = "assignSectionsToolStripMenuItem";
            resources.ApplyResources(this.assignSectionsToolStripMenuItem, "assignSectionsToolStripMenuItem");
            this.assignSectionsToolStripMenuItem.Click += new System.EventHandler(this.toolStripKeyCodeButton_Click);
            // 
            // toolStripMenuUpdateAll
            // 
            this.toolStripMenuUpdateAll.Name = "toolStripMenuUpdateAll";
            resources.ApplyResources(this.toolStripMenuUpdateAll, "toolStripMenuUpdateAll");
            this.toolStripMenuUpdateAll.Click += new System.EventHandler(this.toolStripMenuUpdateAll_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // hierarchyViewToolStripMenuItem
            // 
            this.hierarchyViewToolStripMenuItem.Name = "hierarchyViewToolStripMenuItem";
            resources.ApplyResources(this.hierarchyViewToolStripMenuItem, "hierarchyViewToolStripMenuItem");
            this.hierarchyViewToolStripMenuItem.Click += new System.EventHandler(this.hierarchyViewToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // actionToolStripMenuItem
            // 
            this.actionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportTableToParagraphsToolStripMenuItem,
            this.exportTableToTableToolStripMenuItem,
            this.editMatrixSectionNotesToolStripMenuItem,
            this.toolStripMenuItem2,
            this.DeleteMatrixMenuItem});
            this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
            resources.ApplyResources(this.actionToolStripMenuItem, "actionToolStripMenuItem");
            // 
            // exportTableToParagraphsToolStripMenuItem
            // 
            this.exportTableToParagraphsToolStripMenuItem.Name = "exportTableToParagraphsToolStripMenuItem";
            resources.ApplyResources(this.exportTableToParagraphsToolStripMenuItem, "exportTableToParagraphsToolStripMenuItem");
            this.exportTableToParagraphsToolStripMenuItem.Click += new System.EventHandler(this.exportTableToParagraphsToolStripMenuItem_Click);
            // 
            // exportTableToTableToolStripMenuItem
            // 
            this.exportTableToTableToolStripMenuItem.Name = "exportTableToTableToolStripMenuItem";
            resources.ApplyResources(this.exportTableToTableToolStripMenuItem, "exportTableToTableToolStripMenuItem");
            this.exportTableToTableToolStripMenuItem.Click += new System.EventHandler(this.exportTableToTableToolStripMenuItem_Click);
            // 
            // editMatrixSectionNotesToolStripMenuItem
            // 
            this.editMatrixSectionNotesToolStripMenuItem.Name = "editMatrixSectionNotesToolStripMenuItem";
            resources.ApplyResources(this.editMatrixSectionNotesToolStripMenuItem, "editMatrixSectionNotesToolStripMenuItem");
            this.editMatrixSectionNotesToolStripMenuItem.Click += new System.EventHandler(this.editMatrixSectionNotesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // DeleteMatrixMenuItem
            // 
            this.DeleteMatrixMenuItem.Name = "DeleteMatrixMenuItem";
            resources.ApplyResources(this.DeleteMatrixMenuItem, "DeleteMatrixMenuItem");
            this.DeleteMatrixMenuItem.Click += new System.EventHandler(this.DeleteMatrixMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modelProbeHelpToolStripMenuItem,
            this.showLogFileToolStripMenuItem,
            this.emailLogFileToolStripMenuItem,
            this.enableDisableAnalysisToolStripMenuItem,
            this.fakeSectionListToolStripMenuItem,
            this.traceUpdateGuidsToolStripMenuItem,
            this.toolStripMenuItem6,
            this.aboutModelProbeToolStripMenuItem,
            this.forceSizeToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.DropDownOpening += new System.EventHandler(this.helpToolStripMenuItem_DropDownOpening);
            // 
            // modelProbeHelpToolStripMenuItem
            // 
            this.modelProbeHelpToolStripMenuItem.Name = "modelProbeHelpToolStripMenuItem";
            resources.ApplyResources(this.modelProbeHelpToolStripMenuItem, "modelProbeHelpToolStripMenuItem");
            this.modelProbeHelpToolStripMenuItem.Click += new System.EventHandler(this.modelProbeHelpToolStripMenuItem_Click);
            // 
            // showLogFileToolStripMenuItem
            // 
            this.showLogFileToolStripMenuItem.Name = "showLogFileToolStripMenuItem";
            resources.ApplyResources(this.showLogFileToolStripMenuItem, "showLogFileToolStripMenuItem");
            this.showLogFileToolStripMenuItem.Click += new System.EventHandler(this.showLogFileToolStripMenuItem_Click);
            // 
            // emailLogFileToolStripMenuItem
            // 
            this.emailLogFileToolStripMenuItem.Name = "emailLogFileToolStripMenuItem";
            resources.ApplyResources(this.emailLogFileToolStripMenuItem, "emailLogFileToolStripMenuItem");
            this.emailLogFileToolStripMenuItem.Click += new System.EventHandler(this.emailLogFileToolStripMenuItem_Click);
            // 
            // enableDisableAnalysisToolStripMenuItem
            // 
            this.enableDisableAnalysisToolStripMenuItem.Name = "enableDisableAnalysisToolStripMenuItem";
            resources.ApplyResources(this.enableDisableAnalysisToolStripMenuItem, "enableDisableAnalysisToolStripMenuItem");
            this.enableDisableAnalysisToolStripMenuItem.Click += new System.EventHandler(this.enableDisableAnalysisToolStripMenuItem_Click);
            // 
            // fakeSectionListToolStripMenuItem
            // 
            this.fakeSectionListToolStripMenuItem.Name = "fakeSectionListToolStripMenuItem";
            resources.ApplyResources(this.fakeSectionListToolStripMenuItem, "fakeSectionListToolStripMenuItem");
            this.fakeSectionListToolStripMenuItem.Click += new System.EventHandler(this.fakeSectionListToolStripMenuItem_Click);
            // 
            // traceUpdateGuidsToolStripMenuItem
            // 
            this.traceUpdateGuidsToolStripMenuItem.CheckOnClick = true;
            this.traceUpdateGuidsToolStripMenuItem.Name = "traceUpdateGuidsToolStripMenuItem";
            resources.ApplyResources(this.traceUpdateGuidsToolStripMenuItem, "traceUpdateGuidsToolStripMenuItem");
            this.traceUpdateGuidsToolStripMenuItem.Click += new System.EventHandler(this.traceUpdateGuidsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // aboutModelProbeToolStripMenuItem
            // 
            this.aboutModelProbeToolStripMenuItem.Name = "aboutModelProbeToolStripMenuItem";
            resources.ApplyResources(this.aboutModelProbeToolStripMenuItem, "aboutModelProbeToolStripMenuItem");
            this.aboutModelProbeToolStripMenuItem.Click += new System.EventHandler(this.aboutModelProbeToolStripMenuItem_Click);
            // 
            // forceSizeToolStripMenuItem
            // 
            resources.ApplyResources(this.forceSizeToolStripMenuItem, "forceSizeToolStripMenuItem");
            this.forceSizeToolStripMenuItem.Name = "forceSizeToolStripMenuItem";
            this.forceSizeToolStripMenuItem.Click += new System.EventHandler(this.forceSizeToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSaveButton,
            this.toolStripHierarchyButton,
            this.toolStripSeparator1,
            this.toolStripKeyCodeButton,
            this.toolStripUpdateAllButton1,
            this.toolStripEditButton,
            this.toolStripSeparator2,
            this.toolStripGenPara,
            this.toolStripGenTable,
            this.toolStripGenNotes,
            this.toolStripSeparator3,
            this.toolStripProjectType,
            this.updateWarning});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolStripSaveButton
            // 
            this.toolStripSaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripSaveButton, "toolStripSaveButton");
            this.toolStripSaveButton.Name = "toolStripSaveButton";
            this.toolStripSaveButton.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripHierarchyButton
            // 
            this.toolStripHierarchyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripHierarchyButton, "toolStripHierarchyButton");
            this.toolStripHierarchyButton.Name = "toolStripHierarchyButton";
            this.toolStripHierarchyButton.Click += new System.EventHandler(this.toolStripHierarchyButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripKeyCodeButton
            // 
            this.toolStripKeyCodeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripKeyCodeButton, "toolStripKeyCodeButton");
            this.toolStripKeyCodeButton.Name = "toolStripKeyCodeButton";
            this.toolStripKeyCodeButton.Click += new System.EventHandler(this.toolStripKeyCodeButton_Click);
            // 
            // toolStripUpdateAllButton1
            // 
            this.toolStripUpdateAllButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripUpdateAllButton1, "toolStripUpdateAllButton1");
            this.toolStripUpdateAllButton1.Name = "toolStripUpdateAllButton1";
            this.toolStripUpdateAllButton1.Click += new System.EventHandler(this.toolStripUpdateAllButton1_Click);
            // 
            // toolStripEditButton
            // 
            this.toolStripEditButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripEditButton, "toolStripEditButton");
            this.toolStripEditButton.Name = "toolStripEditButton";
            this.toolStripEditButton.Click += new System.EventHandler(this.toolStripEditButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripGenPara
            // 
            this.toolStripGenPara.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripGenPara, "toolStripGenPara");
            this.toolStripGenPara.Name = "toolStripGenPara";
            this.toolStripGenPara.Click += new System.EventHandler(this.exportTableToParagraphsToolStripMenuItem_Click);
            // 
            // toolStripGenTable
            // 
            this.toolStripGenTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripGenTable, "toolStripGenTable");
            this.toolStripGenTable.Name = "toolStripGenTable";
            this.toolStripGenTable.Click += new System.EventHandler(this.exportTableToTableToolStripMenuItem_Click);
            // 
            // toolStripGenNotes
            // 
            this.toolStripGenNotes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripGenNotes, "toolStripGenNotes");
            this.toolStripGenNotes.Name = "toolStripGenNotes";
            this.toolStripGenNotes.Click += new System.EventHandler(this.editMatrixSectionNotesToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripProjectType
            // 
            this.toolStripProjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripProjectType.Items.AddRange(new object[] {
            resources.GetString("toolStripProjectType.Items"),
            resources.GetString("toolStripProjectType.Items1")});
            this.toolStripProjectType.Name = "toolStripProjectType";
            resources.ApplyResources(this.toolStripProjectType, "toolStripProjectType");
            this.toolStripProjectType.SelectedIndexChanged += new System.EventHandler(this.toolStripProjectType_SelectedIndexChanged);
            this.toolStripProjectType.Click += new System.EventHandler(this.toolStripProjectType_Click);
            // 
            // updateWarning
            // 
            this.updateWarning.Name = "updateWarning";
            resources.ApplyResources(this.updateWarning, "updateWarning");
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabGroups);
            this.tabControl1.Controls.Add(this.tabProperties);
            this.tabControl1.Controls.Add(this.tabConflicts);
            this.tabControl1.Controls.Add(this.tabSummary);
            this.tabControl1.Controls.Add(this.tabAnalysis);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tabGroups
            // 
            this.tabGroups.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.tabGroups, "tabGroups");
            this.tabGroups.Name = "tabGroups";
            this.tabGroups.UseVisualStyleBackColor = true;
            // 
            // tabProperties
            // 
            this.tabProperties.Controls.Add(this.splitContainer4);
            resources.ApplyResources(this.tabProperties, "tabProperties");
            this.tabProperties.Name = "tabProperties";
            this.tabProperties.UseVisualStyleBackColor = true;
            this.tabProperties.Enter += new System.EventHandler(this.tabProperties_Enter);
            // 
            // tabConflicts
            // 
            this.tabConflicts.Controls.Add(this.conflictDataGridView);
            this.tabConflicts.Controls.Add(this.conflictForgetAllChangesButton);
            this.tabConflicts.Controls.Add(this.conflictKeepAllChangesButton);
            this.tabConflicts.Controls.Add(this.conflictClearChangesButton);
            this.tabConflicts.Controls.Add(this.conflictApplyChangesButton);
            resources.ApplyResources(this.tabConflicts, "tabConflicts");
            this.tabConflicts.Name = "tabConflicts";
            this.tabConflicts.UseVisualStyleBackColor = true;
            this.tabConflicts.Enter += new System.EventHandler(this.tabConflicts_Enter);
            // 
            // conflictDataGridView
            // 
            this.conflictDataGridView.AllowUserToAddRows = false;
            this.conflictDataGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.conflictDataGridView, "conflictDataGridView");
            this.conflictDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.conflictDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.conflictCategory,
            this.conflictElementName,
            this.conflictPropertyName,
            this.conflictOldValue,
            this.conflictNewValue,
            this.conflictEditedValue,
            this.conflictChoice});
            this.conflictDataGridView.Name = "conflictDataGridView";
            this.conflictDataGridView.RowHeadersVisible = false;
            this.conflictDataGridView.Resize += new System.EventHandler(this.conflictDataGridView_Resize);
            // 
            // conflictCategory
            // 
            resources.ApplyResources(this.conflictCategory, "conflictCategory");
            this.conflictCategory.Name = "conflictCategory";
            // 
            // conflictElementName
            // 
            resources.ApplyResources(this.conflictElementName, "conflictElementName");
            this.conflictElementName.Name = "conflictElementName";
            // 
            // conflictPropertyName
            // 
            resources.ApplyResources(this.conflictPropertyName, "conflictPropertyName");
            this.conflictPropertyName.Name = "conflictPropertyName";
            // 
            // conflictOldValue
            // 
            resources.ApplyResources(this.conflictOldValue, "conflictOldValue");
            this.conflictOldValue.Name = "conflictOldValue";
            // 
            // conflictNewValue
            // 
            resources.ApplyResources(this.conflictNewValue, "conflictNewValue");
            this.conflictNewValue.Name = "conflictNewValue";
            // 
            // conflictEditedValue
            // 
            resources.ApplyResources(this.conflictEditedValue, "conflictEditedValue");
            this.conflictEditedValue.Name = "conflictEditedValue";
            // 
            // conflictChoice
            // 
            resources.ApplyResources(this.conflictChoice, "conflictChoice");
            this.conflictChoice.Items.AddRange(new object[] {
            "Undecided",
            "Forget",
            "Keep"});
            this.conflictChoice.Name = "conflictChoice";
            // 
            // conflictForgetAllChangesButton
            // 
            resources.ApplyResources(this.conflictForgetAllChangesButton, "conflictForgetAllChangesButton");
            this.conflictForgetAllChangesButton.Name = "conflictForgetAllChangesButton";
            this.conflictForgetAllChangesButton.UseVisualStyleBackColor = true;
            this.conflictForgetAllChangesButton.Click += new System.EventHandler(this.conflictForgetAllChangesButton_Click);
            // 
            // conflictKeepAllChangesButton
            // 
            resources.ApplyResources(this.conflictKeepAllChangesButton, "conflictKeepAllChangesButton");
            this.conflictKeepAllChangesButton.Name = "conflictKeepAllChangesButton";
            this.conflictKeepAllChangesButton.UseVisualStyleBackColor = true;
            this.conflictKeepAllChangesButton.Click += new System.EventHandler(this.conflictKeepAllChangesButton_Click);
            // 
            // conflictClearChangesButton
            // 
            resources.ApplyResources(this.conflictClearChangesButton, "conflictClearChangesButton");
            this.conflictClearChangesButton.Name = "conflictClearChangesButton";
            this.conflictClearChangesButton.UseVisualStyleBackColor = true;
            this.conflictClearChangesButton.Click += new System.EventHandler(this.conflictClearChangesButton_Click);
            // 
            // conflictApplyChangesButton
            // 
            resources.ApplyResources(this.conflictApplyChangesButton, "conflictApplyChangesButton");
            this.conflictApplyChangesButton.Name = "conflictApplyChangesButton";
            this.conflictApplyChangesButton.UseVisualStyleBackColor = true;
            this.conflictApplyChangesButton.Click += new System.EventHandler(this.conflictApplyChangesButton_Click);
            // 
            // tabSummary
            // 
            resources.ApplyResources(this.tabSummary, "tabSummary");
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // tabAnalysis
            // 
            this.tabAnalysis.Controls.Add(this.MaterialsList);
            this.tabAnalysis.Controls.Add(this.UnsavedMatrixButton);
            this.tabAnalysis.Controls.Add(this.ChildrenButton);
            this.tabAnalysis.Controls.Add(this.AssignKeynotes);
            this.tabAnalysis.Controls.Add(this.AnalysisDataGrid);
            this.tabAnalysis.Controls.Add(this.AssemblyCodeButton);
            resources.ApplyResources(this.tabAnalysis, "tabAnalysis");
            this.tabAnalysis.Name = "tabAnalysis";
            this.tabAnalysis.UseVisualStyleBackColor = true;
            // 
            // MaterialsList
            // 
            resources.ApplyResources(this.MaterialsList, "MaterialsList");
            this.MaterialsList.Name = "MaterialsList";
            this.MaterialsList.UseVisualStyleBackColor = true;
            this.MaterialsList.Click += new System.EventHandler(this.MaterialsList_Click);
            // 
            // UnsavedMatrixButton
            // 
            resources.ApplyResources(this.UnsavedMatrixButton, "UnsavedMatrixButton");
            this.UnsavedMatrixButton.Name = "UnsavedMatrixButton";
            this.UnsavedMatrixButton.UseVisualStyleBackColor = true;
            this.UnsavedMatrixButton.Click += new System.EventHandler(this.UnsavedMatrixButton_Click);
            // 
            // ChildrenButton
            // 
            resources.ApplyResources(this.ChildrenButton, "ChildrenButton");
            this.ChildrenButton.Name = "ChildrenButton";
            this.ChildrenButton.UseVisualStyleBackColor = true;
            this.ChildrenButton.Click += new System.EventHandler(this.ChildrenButton_Click);
            // 
            // AssignKeynotes
            // 
            resources.ApplyResources(this.AssignKeynotes, "AssignKeynotes");
            this.AssignKeynotes.Name = "AssignKeynotes";
            this.AssignKeynotes.UseVisualStyleBackColor = true;
            this.AssignKeynotes.Click += new System.EventHandler(this.AssignKeynotes_Click);
            // 
            // AnalysisDataGrid
            // 
            this.AnalysisDataGrid.AllowUserToAddRows = false;
            this.AnalysisDataGrid.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.AnalysisDataGrid, "AnalysisDataGrid");
            this.AnalysisDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AnalysisDataGrid.Name = "AnalysisDataGrid";
            this.AnalysisDataGrid.ReadOnly = true;
            // 
            // AssemblyCodeButton
            // 
            resources.ApplyResources(this.AssemblyCodeButton, "AssemblyCodeButton");
            this.AssemblyCodeButton.Name = "AssemblyCodeButton";
            this.AssemblyCodeButton.UseVisualStyleBackColor = true;
            this.AssemblyCodeButton.Click += new System.EventHandler(this.AssemblyCodeButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // MProbeMainWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MProbeMainWindow";
            this.Activated += new System.EventHandler(this.MProbeMainWindow_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MProbeMainWindow_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MProbeMainWindow_FormClosed);
            this.Load += new System.EventHandler(this.MProbeMainWindow_Load);
            this.Shown += new System.EventHandler(this.MProbeMainWindow_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.groupBoxContextMenuStrip.ResumeLayout(false);
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            this.splitContainer6.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SelectionDataGrid)).EndInit();
            this.selectionDataGridContextMenuStrip.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel1.PerformLayout();
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.GroupTreeViewMenuStrip.ResumeLayout(false);
            this.splitContainer7.Panel1.ResumeLayout(false);
            this.splitContainer7.Panel2.ResumeLayout(false);
            this.splitContainer7.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
            this.splitContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MatrixDataGridView)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabGroups.ResumeLayout(false);
            this.tabProperties.ResumeLayout(false);
            this.tabConflicts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.conflictDataGridView)).EndInit();
            this.tabAnalysis.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AnalysisDataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TreeView materialsTreeView;
        private System.Windows.Forms.ComboBox elementsBy;
        private System.Windows.Forms.TreeView ElementsTreeView;
        private System.Windows.Forms.ListView ElementsListBox;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ImageList iconImageList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.ListView PropertiesListBox;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label propertiesLabel;
        private System.Windows.Forms.ListView GroupsListBox;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ContextMenuStrip groupBoxContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addGroupContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteGroupContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameGroupContextMenuItem;
        private System.Windows.Forms.Button delGroupButton;
        private System.Windows.Forms.Button AddGroupButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.DataGridView SelectionDataGrid;
        private System.Windows.Forms.ContextMenuStrip selectionDataGridContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem editPropertyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToGrouptoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailsToolStripMenuItem;
        private System.Windows.Forms.RichTextBox workingRichTextBox;
        private System.Windows.Forms.ListBox MaterialSuggestionsListBox;
        private System.Windows.Forms.ListBox categorySuggestionsListBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton sectionRadioButton;
        private System.Windows.Forms.RadioButton elementRadioButton;
        private System.Windows.Forms.TreeView GroupTreeView;
        private System.Windows.Forms.ContextMenuStrip GroupTreeViewMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem GroupTreeMenuEdit;
        private System.Windows.Forms.ToolStripMenuItem GroupTreeMenuDelete;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button MatrixPropertiesFilterButton;
        private System.Windows.Forms.ListView MatrixPropertiesCheckedListBox;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.SplitContainer splitContainer7;
        private System.Windows.Forms.DataGridView MatrixDataGridView;
        private System.Windows.Forms.ListBox PropertySuggestionsListBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button matrixDeleteButton;
        private System.Windows.Forms.Label matrixNameLabel;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exportChangesToRevitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateModelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem projectStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editCellsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem assignSectionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuUpdateAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem hierarchyViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportTableToParagraphsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportTableToTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMatrixSectionNotesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem DeleteMatrixMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modelProbeHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLogFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailLogFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableDisableAnalysisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fakeSectionListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem traceUpdateGuidsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem aboutModelProbeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forceSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripSaveButton;
        private System.Windows.Forms.ToolStripButton toolStripHierarchyButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripKeyCodeButton;
        private System.Windows.Forms.ToolStripButton toolStripUpdateAllButton1;
        private System.Windows.Forms.ToolStripButton toolStripEditButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripGenPara;
        private System.Windows.Forms.ToolStripButton toolStripGenTable;
        private System.Windows.Forms.ToolStripButton toolStripGenNotes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripComboBox toolStripProjectType;
        private System.Windows.Forms.ToolStripLabel updateWarning;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGroups;
        private System.Windows.Forms.TabPage tabProperties;
        private System.Windows.Forms.TabPage tabConflicts;
        private System.Windows.Forms.DataGridView conflictDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn conflictCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn conflictElementName;
        private System.Windows.Forms.DataGridViewTextBoxColumn conflictPropertyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn conflictOldValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn conflictNewValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn conflictEditedValue;
        private System.Windows.Forms.DataGridViewComboBoxColumn conflictChoice;
        private System.Windows.Forms.Button conflictForgetAllChangesButton;
        private System.Windows.Forms.Button conflictKeepAllChangesButton;
        private System.Windows.Forms.Button conflictClearChangesButton;
        private System.Windows.Forms.Button conflictApplyChangesButton;
        private System.Windows.Forms.TabPage tabSummary;
        private System.Windows.Forms.TabPage tabAnalysis;
        private System.Windows.Forms.Button MaterialsList;
        private System.Windows.Forms.Button UnsavedMatrixButton;
        private System.Windows.Forms.Button ChildrenButton;
        private System.Windows.Forms.Button AssignKeynotes;
        private System.Windows.Forms.DataGridView AnalysisDataGrid;
        private System.Windows.Forms.Button AssemblyCodeButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
