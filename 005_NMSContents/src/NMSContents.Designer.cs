namespace NMSContents
{
    partial class NMSContents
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NMSContents));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.contentsTab = new System.Windows.Forms.TabPage();
            this.contentsTreeView = new System.Windows.Forms.TreeView();
            this.indexTab = new System.Windows.Forms.TabPage();
            this.indexListView = new System.Windows.Forms.ListView();
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.indexSearchTextBox = new System.Windows.Forms.TextBox();
            this.searchTab = new System.Windows.Forms.TabPage();
            this.searchDataGridView = new System.Windows.Forms.DataGridView();
            this.sCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.NRCPanel = new System.Windows.Forms.Panel();
            this.NRCRichTextBox = new System.Windows.Forms.RichTextBox();
            this.listPanel = new System.Windows.Forms.Panel();
            this.divLabel = new System.Windows.Forms.Label();
            this.divDataGridView = new System.Windows.Forms.DataGridView();
            this.sectionCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.updatedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TitleCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.homePanel = new System.Windows.Forms.Panel();
            this.homeDataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.updateLabel = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.sectionPanel = new System.Windows.Forms.Panel();
            this.sectionLabel = new System.Windows.Forms.Label();
            this.sectionDataGridView = new System.Windows.Forms.DataGridView();
            this.info = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.revisionsComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.languageComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.backButton = new System.Windows.Forms.ToolStripButton();
            this.revisionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.loadingProgressBar = new System.Windows.Forms.ProgressBar();
            this.dTimer = new System.Windows.Forms.Timer(this.components);
            this.OpenSectionButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.contentsTab.SuspendLayout();
            this.indexTab.SuspendLayout();
            this.searchTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchDataGridView)).BeginInit();
            this.NRCPanel.SuspendLayout();
            this.listPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.divDataGridView)).BeginInit();
            this.homePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.homeDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.sectionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDataGridView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.revisionsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.NRCPanel);
            this.splitContainer1.Panel2.Controls.Add(this.listPanel);
            this.splitContainer1.Panel2.Controls.Add(this.homePanel);
            this.splitContainer1.Panel2.Controls.Add(this.sectionPanel);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.contentsTab);
            this.tabControl1.Controls.Add(this.indexTab);
            this.tabControl1.Controls.Add(this.searchTab);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // contentsTab
            // 
            this.contentsTab.Controls.Add(this.contentsTreeView);
            resources.ApplyResources(this.contentsTab, "contentsTab");
            this.contentsTab.Name = "contentsTab";
            this.contentsTab.UseVisualStyleBackColor = true;
            // 
            // contentsTreeView
            // 
            resources.ApplyResources(this.contentsTreeView, "contentsTreeView");
            this.contentsTreeView.Name = "contentsTreeView";
            this.contentsTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.contentsTreeView_NodeMouseClick);
            // 
            // indexTab
            // 
            this.indexTab.Controls.Add(this.indexListView);
            this.indexTab.Controls.Add(this.indexSearchTextBox);
            resources.ApplyResources(this.indexTab, "indexTab");
            this.indexTab.Name = "indexTab";
            this.indexTab.UseVisualStyleBackColor = true;
            // 
            // indexListView
            // 
            resources.ApplyResources(this.indexListView, "indexListView");
            this.indexListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.indexListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.indexListView.HideSelection = false;
            this.indexListView.MultiSelect = false;
            this.indexListView.Name = "indexListView";
            this.indexListView.UseCompatibleStateImageBehavior = false;
            this.indexListView.View = System.Windows.Forms.View.Details;
            this.indexListView.Click += new System.EventHandler(this.indexListView_Click);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // indexSearchTextBox
            // 
            resources.ApplyResources(this.indexSearchTextBox, "indexSearchTextBox");
            this.indexSearchTextBox.Name = "indexSearchTextBox";
            this.indexSearchTextBox.TextChanged += new System.EventHandler(this.indexSearchTextBox_TextChanged);
            this.indexSearchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.indexSearchTextBox_KeyDown);
            // 
            // searchTab
            // 
            this.searchTab.Controls.Add(this.searchDataGridView);
            this.searchTab.Controls.Add(this.searchTextBox);
            resources.ApplyResources(this.searchTab, "searchTab");
            this.searchTab.Name = "searchTab";
            this.searchTab.UseVisualStyleBackColor = true;
            // 
            // searchDataGridView
            // 
            this.searchDataGridView.AllowUserToAddRows = false;
            this.searchDataGridView.AllowUserToDeleteRows = false;
            this.searchDataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.searchDataGridView, "searchDataGridView");
            this.searchDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.searchDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.searchDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.searchDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.searchDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.searchDataGridView.ColumnHeadersVisible = false;
            this.searchDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sCol,
            this.tCol});
            this.searchDataGridView.Name = "searchDataGridView";
            this.searchDataGridView.ReadOnly = true;
            this.searchDataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.searchDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.searchDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.searchDataGridView.SelectionChanged += new System.EventHandler(this.searchDataGridView_SelectionChanged);
            // 
            // sCol
            // 
            this.sCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.sCol.DefaultCellStyle = dataGridViewCellStyle2;
            this.sCol.FillWeight = 1F;
            resources.ApplyResources(this.sCol, "sCol");
            this.sCol.Name = "sCol";
            this.sCol.ReadOnly = true;
            this.sCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // tCol
            // 
            this.tCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tCol.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.tCol, "tCol");
            this.tCol.Name = "tCol";
            this.tCol.ReadOnly = true;
            // 
            // searchTextBox
            // 
            resources.ApplyResources(this.searchTextBox, "searchTextBox");
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyDown);
            // 
            // NRCPanel
            // 
            resources.ApplyResources(this.NRCPanel, "NRCPanel");
            this.NRCPanel.Controls.Add(this.NRCRichTextBox);
            this.NRCPanel.Name = "NRCPanel";
            // 
            // NRCRichTextBox
            // 
            resources.ApplyResources(this.NRCRichTextBox, "NRCRichTextBox");
            this.NRCRichTextBox.Name = "NRCRichTextBox";
            this.NRCRichTextBox.ReadOnly = true;
            // 
            // listPanel
            // 
            resources.ApplyResources(this.listPanel, "listPanel");
            this.listPanel.BackColor = System.Drawing.SystemColors.Window;
            this.listPanel.Controls.Add(this.divLabel);
            this.listPanel.Controls.Add(this.divDataGridView);
            this.listPanel.Name = "listPanel";
            // 
            // divLabel
            // 
            resources.ApplyResources(this.divLabel, "divLabel");
            this.divLabel.Name = "divLabel";
            // 
            // divDataGridView
            // 
            resources.ApplyResources(this.divDataGridView, "divDataGridView");
            this.divDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.divDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.divDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.divDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.divDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.divDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.divDataGridView.ColumnHeadersVisible = false;
            this.divDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sectionCol,
            this.updatedColumn,
            this.TitleCol});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.divDataGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.divDataGridView.MultiSelect = false;
            this.divDataGridView.Name = "divDataGridView";
            this.divDataGridView.ReadOnly = true;
            this.divDataGridView.RowHeadersVisible = false;
            this.divDataGridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.divDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.divDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.divDataGridView_CellClick);
            this.divDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.divDataGridView_CellDoubleClick);
            this.divDataGridView.SelectionChanged += new System.EventHandler(this.divDataGridView_SelectionChanged);
            // 
            // sectionCol
            // 
            this.sectionCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            this.sectionCol.DefaultCellStyle = dataGridViewCellStyle5;
            this.sectionCol.FillWeight = 1F;
            resources.ApplyResources(this.sectionCol, "sectionCol");
            this.sectionCol.Name = "sectionCol";
            this.sectionCol.ReadOnly = true;
            this.sectionCol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // updatedColumn
            // 
            this.updatedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            this.updatedColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.updatedColumn.FillWeight = 1F;
            resources.ApplyResources(this.updatedColumn, "updatedColumn");
            this.updatedColumn.Name = "updatedColumn";
            this.updatedColumn.ReadOnly = true;
            this.updatedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.updatedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TitleCol
            // 
            this.TitleCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TitleCol.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.TitleCol, "TitleCol");
            this.TitleCol.Name = "TitleCol";
            this.TitleCol.ReadOnly = true;
            // 
            // homePanel
            // 
            resources.ApplyResources(this.homePanel, "homePanel");
            this.homePanel.BackColor = System.Drawing.SystemColors.Window;
            this.homePanel.Controls.Add(this.homeDataGridView);
            this.homePanel.Controls.Add(this.label6);
            this.homePanel.Controls.Add(this.label7);
            this.homePanel.Controls.Add(this.label8);
            this.homePanel.Controls.Add(this.label9);
            this.homePanel.Controls.Add(this.label10);
            this.homePanel.Controls.Add(this.updateLabel);
            this.homePanel.Controls.Add(this.pictureBox2);
            this.homePanel.Name = "homePanel";
            // 
            // homeDataGridView
            // 
            this.homeDataGridView.AllowUserToAddRows = false;
            this.homeDataGridView.AllowUserToDeleteRows = false;
            this.homeDataGridView.AllowUserToResizeColumns = false;
            this.homeDataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.homeDataGridView, "homeDataGridView");
            this.homeDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.homeDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.homeDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.homeDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.homeDataGridView.CausesValidation = false;
            this.homeDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.homeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.homeDataGridView.ColumnHeadersVisible = false;
            this.homeDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.homeDataGridView.MultiSelect = false;
            this.homeDataGridView.Name = "homeDataGridView";
            this.homeDataGridView.ReadOnly = true;
            this.homeDataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.White;
            this.homeDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.homeDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.homeDataGridView.SelectionChanged += new System.EventHandler(this.homeDataGridView_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // updateLabel
            // 
            resources.ApplyResources(this.updateLabel, "updateLabel");
            this.updateLabel.Name = "updateLabel";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // sectionPanel
            // 
            resources.ApplyResources(this.sectionPanel, "sectionPanel");
            this.sectionPanel.BackColor = System.Drawing.SystemColors.Window;
            this.sectionPanel.Controls.Add(this.OpenSectionButton);
            this.sectionPanel.Controls.Add(this.sectionLabel);
            this.sectionPanel.Controls.Add(this.sectionDataGridView);
            this.sectionPanel.Name = "sectionPanel";
            // 
            // sectionLabel
            // 
            resources.ApplyResources(this.sectionLabel, "sectionLabel");
            this.sectionLabel.Name = "sectionLabel";
            // 
            // sectionDataGridView
            // 
            this.sectionDataGridView.AllowUserToAddRows = false;
            this.sectionDataGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.sectionDataGridView, "sectionDataGridView");
            this.sectionDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.sectionDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.sectionDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.sectionDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.sectionDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.sectionDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.sectionDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sectionDataGridView.ColumnHeadersVisible = false;
            this.sectionDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.info});
            this.sectionDataGridView.Name = "sectionDataGridView";
            this.sectionDataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.sectionDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.sectionDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.sectionDataGridView.SelectionChanged += new System.EventHandler(this.sectionDataGridView_SelectionChanged);
            // 
            // info
            // 
            this.info.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            this.info.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.info, "info");
            this.info.Name = "info";
            this.info.ReadOnly = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "blank36.png");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.revisionsComboBox,
            this.languageComboBox,
            this.backButton});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // revisionsComboBox
            // 
            this.revisionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.revisionsComboBox.Name = "revisionsComboBox";
            resources.ApplyResources(this.revisionsComboBox, "revisionsComboBox");
            this.revisionsComboBox.SelectedIndexChanged += new System.EventHandler(this.revisionsComboBox_SelectedIndexChanged);
            // 
            // languageComboBox
            // 
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.Items.AddRange(new object[] {
            resources.GetString("languageComboBox.Items"),
            resources.GetString("languageComboBox.Items1")});
            this.languageComboBox.Name = "languageComboBox";
            resources.ApplyResources(this.languageComboBox, "languageComboBox");
            this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.languageComboBox_SelectedIndexChanged);
            // 
            // backButton
            // 
            this.backButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Name = "backButton";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // loadingProgressBar
            // 
            resources.ApplyResources(this.loadingProgressBar, "loadingProgressBar");
            this.loadingProgressBar.Name = "loadingProgressBar";
            // 
            // dTimer
            // 
            this.dTimer.Tick += new System.EventHandler(this.dTimer_Tick);
            // 
            // OpenSectionButton
            // 
            resources.ApplyResources(this.OpenSectionButton, "OpenSectionButton");
            this.OpenSectionButton.Name = "OpenSectionButton";
            this.OpenSectionButton.UseVisualStyleBackColor = true;
            this.OpenSectionButton.Click += new System.EventHandler(this.OpenSectionButton_Click);
            // 
            // NMSContents
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.loadingProgressBar);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "NMSContents";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.contentsTab.ResumeLayout(false);
            this.indexTab.ResumeLayout(false);
            this.indexTab.PerformLayout();
            this.searchTab.ResumeLayout(false);
            this.searchTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchDataGridView)).EndInit();
            this.NRCPanel.ResumeLayout(false);
            this.listPanel.ResumeLayout(false);
            this.listPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.divDataGridView)).EndInit();
            this.homePanel.ResumeLayout(false);
            this.homePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.homeDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.sectionPanel.ResumeLayout(false);
            this.sectionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDataGridView)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.revisionsBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox revisionsComboBox;
        private System.Windows.Forms.BindingSource revisionsBindingSource;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage contentsTab;
        private System.Windows.Forms.TreeView contentsTreeView;
        private System.Windows.Forms.TabPage indexTab;
        private System.Windows.Forms.TabPage searchTab;
        private System.Windows.Forms.ToolStripComboBox languageComboBox;
        private System.Windows.Forms.Panel homePanel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label updateLabel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel listPanel;
        private System.Windows.Forms.Panel sectionPanel;
        private System.Windows.Forms.Label divLabel;
        private System.Windows.Forms.Label sectionLabel;
        private System.Windows.Forms.DataGridView sectionDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn info;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox indexSearchTextBox;
        private System.Windows.Forms.ListView indexListView;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.ToolStripButton backButton;
        private System.Windows.Forms.Panel NRCPanel;
        private System.Windows.Forms.RichTextBox NRCRichTextBox;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridView searchDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn sCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn tCol;
        private System.Windows.Forms.DataGridView homeDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridView divDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn sectionCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn updatedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TitleCol;
        private System.Windows.Forms.ProgressBar loadingProgressBar;
        private System.Windows.Forms.Timer dTimer;
        private System.Windows.Forms.Button OpenSectionButton;
    }
}
