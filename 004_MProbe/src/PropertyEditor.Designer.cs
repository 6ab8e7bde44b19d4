namespace MProbe
{
    partial class PropertyEditor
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
            this.propertyNameLabel = new System.Windows.Forms.Label();
            this.editorPanel = new System.Windows.Forms.Panel();
            this.valueTreeView = new System.Windows.Forms.TreeView();
            this.listComboBox = new System.Windows.Forms.ComboBox();
            this.valueTextBox = new System.Windows.Forms.TextBox();
            this.boolCheckBox = new System.Windows.Forms.CheckBox();
            this.sectionCheckBox = new System.Windows.Forms.CheckBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.editorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyNameLabel
            // 
            this.propertyNameLabel.AutoSize = true;
            this.propertyNameLabel.Location = new System.Drawing.Point(12, 9);
            this.propertyNameLabel.Name = "propertyNameLabel";
            this.propertyNameLabel.TabIndex = 0;
            // 
            // editorPanel
            // 
            this.editorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editorPanel.Controls.Add(this.valueTreeView);
            this.editorPanel.Controls.Add(this.listComboBox);
            this.editorPanel.Controls.Add(this.valueTextBox);
            this.editorPanel.Controls.Add(this.boolCheckBox);
            this.editorPanel.Location = new System.Drawing.Point(12, 30);
            this.editorPanel.Name = "editorPanel";
            this.editorPanel.Size = new System.Drawing.Size(416, 318);
            this.editorPanel.TabIndex = 1;
            // 
            // valueTreeView
            // 
            this.valueTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueTreeView.HideSelection = false;
            this.valueTreeView.Name = "valueTreeView";
            this.valueTreeView.TabIndex = 0;
            this.valueTreeView.Visible = false;
            this.valueTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.valueTreeView_NodeMouseDoubleClick);
            // 
            // listComboBox
            // 
            this.listComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.listComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listComboBox.FormattingEnabled = true;
            this.listComboBox.Name = "listComboBox";
            this.listComboBox.TabIndex = 1;
            this.listComboBox.Visible = false;
            this.listComboBox.SelectedIndexChanged += new System.EventHandler(this.listComboBox_SelectedIndexChanged);
            // 
            // valueTextBox
            // 
            this.valueTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.TabIndex = 2;
            this.valueTextBox.Visible = false;
            // 
            // boolCheckBox
            // 
            this.boolCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.boolCheckBox.Name = "boolCheckBox";
            this.boolCheckBox.TabIndex = 3;
            this.boolCheckBox.UseVisualStyleBackColor = true;
            this.boolCheckBox.Visible = false;
            // 
            // sectionCheckBox
            // 
            this.sectionCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sectionCheckBox.AutoSize = true;
            this.sectionCheckBox.Location = new System.Drawing.Point(12, 358);
            this.sectionCheckBox.Name = "sectionCheckBox";
            this.sectionCheckBox.TabIndex = 2;
            this.sectionCheckBox.Text = "Also add the section to the document\'s section list";
            this.sectionCheckBox.UseVisualStyleBackColor = true;
            this.sectionCheckBox.Visible = false;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(272, 385);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(353, 385);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // PropertyEditor
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(440, 420);
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.sectionCheckBox);
            this.Controls.Add(this.editorPanel);
            this.Controls.Add(this.propertyNameLabel);
            this.MinimumSize = new System.Drawing.Size(320, 150);
            this.Name = "PropertyEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Property";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PropertyEditor_FormClosing);
            this.Shown += new System.EventHandler(this.PropertyEditor_Shown);
            this.editorPanel.ResumeLayout(false);
            this.editorPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label propertyNameLabel;
        private System.Windows.Forms.Panel editorPanel;
        private System.Windows.Forms.TreeView valueTreeView;
        private System.Windows.Forms.ComboBox listComboBox;
        private System.Windows.Forms.TextBox valueTextBox;
        private System.Windows.Forms.CheckBox boolCheckBox;
        private System.Windows.Forms.CheckBox sectionCheckBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
