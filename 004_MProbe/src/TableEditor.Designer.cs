namespace MProbe
{
    partial class TableEditor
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
            this.label1 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.sectionListcomboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.columnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.newFormulaProperty = new System.Windows.Forms.Button();
            this.editFormulaProperty = new System.Windows.Forms.Button();
            this.removeFormulaProperty = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tableTextBox = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(70, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(250, 20);
            this.nameTextBox.TabIndex = 1;
            this.nameTextBox.Leave += new System.EventHandler(this.nameTextBox_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(336, 15);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Section";
            // 
            // sectionListcomboBox
            // 
            this.sectionListcomboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sectionListcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sectionListcomboBox.FormattingEnabled = true;
            this.sectionListcomboBox.Location = new System.Drawing.Point(390, 12);
            this.sectionListcomboBox.Name = "sectionListcomboBox";
            this.sectionListcomboBox.Size = new System.Drawing.Size(318, 21);
            this.sectionListcomboBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 44);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Columns and formulas";
            // 
            // columnsCheckedListBox
            // 
            this.columnsCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.columnsCheckedListBox.CheckOnClick = true;
            this.columnsCheckedListBox.FormattingEnabled = true;
            this.columnsCheckedListBox.IntegralHeight = false;
            this.columnsCheckedListBox.Location = new System.Drawing.Point(12, 62);
            this.columnsCheckedListBox.Name = "columnsCheckedListBox";
            this.columnsCheckedListBox.Size = new System.Drawing.Size(200, 300);
            this.columnsCheckedListBox.TabIndex = 5;
            this.columnsCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.columnsCheckedListBox_ItemCheck);
            this.columnsCheckedListBox.SelectedIndexChanged += new System.EventHandler(this.columnsCheckedListBox_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.newFormulaProperty);
            this.groupBox1.Controls.Add(this.editFormulaProperty);
            this.groupBox1.Controls.Add(this.removeFormulaProperty);
            this.groupBox1.Location = new System.Drawing.Point(12, 370);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 54);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Formulas";
            // 
            // newFormulaProperty
            // 
            this.newFormulaProperty.Location = new System.Drawing.Point(6, 20);
            this.newFormulaProperty.Name = "newFormulaProperty";
            this.newFormulaProperty.Size = new System.Drawing.Size(58, 23);
            this.newFormulaProperty.TabIndex = 0;
            this.newFormulaProperty.Text = "New";
            this.newFormulaProperty.UseVisualStyleBackColor = true;
            this.newFormulaProperty.Click += new System.EventHandler(this.newFormulaProperty_Click);
            // 
            // editFormulaProperty
            // 
            this.editFormulaProperty.Location = new System.Drawing.Point(70, 20);
            this.editFormulaProperty.Name = "editFormulaProperty";
            this.editFormulaProperty.Size = new System.Drawing.Size(58, 23);
            this.editFormulaProperty.TabIndex = 1;
            this.editFormulaProperty.Text = "Edit";
            this.editFormulaProperty.UseVisualStyleBackColor = true;
            this.editFormulaProperty.Click += new System.EventHandler(this.editFormulaProperty_Click);
            // 
            // removeFormulaProperty
            // 
            this.removeFormulaProperty.Location = new System.Drawing.Point(134, 20);
            this.removeFormulaProperty.Name = "removeFormulaProperty";
            this.removeFormulaProperty.Size = new System.Drawing.Size(58, 23);
            this.removeFormulaProperty.TabIndex = 2;
            this.removeFormulaProperty.Text = "Remove";
            this.removeFormulaProperty.UseVisualStyleBackColor = true;
            this.removeFormulaProperty.Click += new System.EventHandler(this.removeFormulaProperty_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(228, 44);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "Table";
            // 
            // tableTextBox
            // 
            this.tableTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tableTextBox.Location = new System.Drawing.Point(228, 62);
            this.tableTextBox.Multiline = true;
            this.tableTextBox.Name = "tableTextBox";
            this.tableTextBox.ReadOnly = true;
            this.tableTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tableTextBox.Size = new System.Drawing.Size(480, 362);
            this.tableTextBox.TabIndex = 8;
            this.tableTextBox.WordWrap = false;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.Location = new System.Drawing.Point(552, 465);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 9;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(633, 465);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // TableEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 500);
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.tableTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.columnsCheckedListBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.sectionListcomboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 400);
            this.Name = "TableEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Table Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TableEditor_FormClosing);
            this.Shown += new System.EventHandler(this.TableEditor_Shown);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox sectionListcomboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckedListBox columnsCheckedListBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button newFormulaProperty;
        private System.Windows.Forms.Button editFormulaProperty;
        private System.Windows.Forms.Button removeFormulaProperty;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tableTextBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
