using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalcEngine;

namespace MProbe
{
    public partial class ParagraphEditor : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParagraphEditor));
            this.richTextEditBox = new System.Windows.Forms.RichTextBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.paragraphEditorToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripCopyButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripPasteButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripCutButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripUndoButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripRedoButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripIndentButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripUnIndentButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBoldButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripUnderlineButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripInsertFieldButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripGetTextButton = new System.Windows.Forms.ToolStripButton();
            this.richTextResultsBox = new System.Windows.Forms.RichTextBox();
            this.fieldsListBox = new System.Windows.Forms.ListBox();
            this.debugcheckBox = new System.Windows.Forms.CheckBox();
            this.ParagraphEditorImageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.sectionListcomboBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.removeFormulaProperty = new System.Windows.Forms.Button();
            this.editFormulaProperty = new System.Windows.Forms.Button();
            this.newFormulaProperty = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label6 = new System.Windows.Forms.Label();
            this.notesBox = new System.Windows.Forms.RichTextBox();
            this.WorkingRichTextBox = new System.Windows.Forms.RichTextBox();
            this.paragraphEditorToolStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextEditBox
            // 
            this.richTextEditBox.AcceptsTab = true;
            resources.ApplyResources(this.richTextEditBox, "richTextEditBox");
            this.richTextEditBox.Name = "richTextEditBox";
            this.richTextEditBox.SelectionChanged += new System.EventHandler(this.richTextEditBox_SelectionChanged);
            this.richTextEditBox.TextChanged += new System.EventHandler(this.richTextEditBox_TextChanged);
            this.richTextEditBox.DoubleClick += new System.EventHandler(this.richTextEditBox_DoubleClick);
            this.richTextEditBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextEditBox_KeyDown);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // paragraphEditorToolStrip
            // 
            this.paragraphEditorToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCopyButton,
            this.toolStripPasteButton,
            this.toolStripCutButton,
            this.toolStripSeparator1,
            this.toolStripUndoButton,
            this.toolStripRedoButton,
            this.toolStripSeparator3,
            this.toolStripIndentButton,
            this.toolStripUnIndentButton,
            this.toolStripSeparator4,
            this.toolStripBoldButton,
            this.toolStripUnderlineButton,
            this.toolStripSeparator2,
            this.toolStripInsertFieldButton,
            this.toolStripGetTextButton});
            resources.ApplyResources(this.paragraphEditorToolStrip, "paragraphEditorToolStrip");
            this.paragraphEditorToolStrip.Name = "paragraphEditorToolStrip";
            // 
            // toolStripCopyButton
            // 
            this.toolStripCopyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripCopyButton, "toolStripCopyButton");
            this.toolStripCopyButton.Name = "toolStripCopyButton";
            this.toolStripCopyButton.Click += new System.EventHandler(this.toolStripCopyButton_Click);
            // 
            // toolStripPasteButton
            // 
            this.toolStripPasteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripPasteButton, "toolStripPasteButton");
            this.toolStripPasteButton.Name = "toolStripPasteButton";
            this.toolStripPasteButton.Click += new System.EventHandler(this.toolStripPasteButton_Click);
            // 
            // toolStripCutButton
            // 
            this.toolStripCutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripCutButton, "toolStripCutButton");
            this.toolStripCutButton.Name = "toolStripCutButton";
            this.toolStripCutButton.Click += new System.EventHandler(this.toolStripCutButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripUndoButton
            // 
            this.toolStripUndoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripUndoButton, "toolStripUndoButton");
            this.toolStripUndoButton.Name = "toolStripUndoButton";
            this.toolStripUndoButton.Click += new System.EventHandler(this.toolStripUndoButton_Click);
            // 
            // toolStripRedoButton
            // 
            this.toolStripRedoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripRedoButton, "toolStripRedoButton");
            this.toolStripRedoButton.Name = "toolStripRedoButton";
            this.toolStripRedoButton.Click += new System.EventHandler(this.toolStripRedoButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripIndentButton
            // 
            this.toolStripIndentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripIndentButton, "toolStripIndentButton");
            this.toolStripIndentButton.Name = "toolStripIndentButton";
            this.toolStripIndentButton.Click += new System.EventHandler(this.toolStripIndentButton_Click);
            // 
            // toolStripUnIndentButton
            // 
            this.toolStripUnIndentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripUnIndentButton, "toolStripUnIndentButton");
            this.toolStripUnIndentButton.Name = "toolStripUnIndentButton";
            this.toolStripUnIndentButton.Click += new System.EventHandler(this.toolStripUnIndentButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripBoldButton
            // 
            this.toolStripBoldButton.CheckOnClick = true;
            this.toolStripBoldButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripBoldButton, "toolStripBoldButton");
            this.toolStripBoldButton.Name = "toolStripBoldButton";
            this.toolStripBoldButton.Click += new System.EventHandler(this.toolStripBoldButton_Click);
            // 
            // toolStripUnderlineButton
            // 
            this.toolStripUnderlineButton.CheckOnClick = true;
            this.toolStripUnderlineButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripUnderlineButton, "toolStripUnderlineButton");
            this.toolStripUnderlineButton.Name = "toolStripUnderlineButton";
            this.toolStripUnderlineButton.Click += new System.EventHandler(this.toolStripUnderlineButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripInsertFieldButton
            // 
            this.toolStripInsertFieldButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripInsertFieldButton, "toolStripInsertFieldButton");
            this.toolStripInsertFieldButton.Name = "toolStripInsertFieldButton";
            this.toolStripInsertFieldButton.Click += new System.EventHandler(this.toolStripInsertFieldButton_Click);
            // 
            // toolStripGetTextButton
            // 
            this.toolStripGetTextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripGetTextButton, "toolStripGetTextButton");
            this.toolStripGetTextButton.Name = "toolStripGetTextButton";
            this.toolStripGetTextButton.Click += new System.EventHandler(this.toolStripGetTextButton_Click);
            // 
            // richTextResultsBox
            // 
            resources.ApplyResources(this.richTextResultsBox, "richTextResultsBox");
            this.richTextResultsBox.Name = "richTextResultsBox";
            this.richTextResultsBox.ReadOnly = true;
            // 
            // fieldsListBox
            // 
            resources.ApplyResources(this.fieldsListBox, "fieldsListBox");
            this.fieldsListBox.FormattingEnabled = true;
            this.fieldsListBox.Name = "fieldsListBox";
            this.fieldsListBox.SelectedIndexChanged += new System.EventHandler(this.fieldsListBox_SelectedIndexChanged);
            this.fieldsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fieldsListBox_MouseDoubleClick);
            this.fieldsListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fieldsListBox_MouseDown);
            // 
            // debugcheckBox
            // 
            resources.ApplyResources(this.debugcheckBox, "debugcheckBox");
            this.debugcheckBox.Name = "debugcheckBox";
            this.debugcheckBox.UseVisualStyleBackColor = true;
            this.debugcheckBox.CheckedChanged += new System.EventHandler(this.debugcheckBox_CheckedChanged);
            // 
            // ParagraphEditorImageList
            // 
            this.ParagraphEditorImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ParagraphEditorImageList.ImageStream")));
            this.ParagraphEditorImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ParagraphEditorImageList.Images.SetKeyName(0, "page_copy.png");
            this.ParagraphEditorImageList.Images.SetKeyName(1, "page_paste.png");
            this.ParagraphEditorImageList.Images.SetKeyName(2, "cut.png");
            this.ParagraphEditorImageList.Images.SetKeyName(3, "");
            this.ParagraphEditorImageList.Images.SetKeyName(4, "");
            this.ParagraphEditorImageList.Images.SetKeyName(5, "");
            this.ParagraphEditorImageList.Images.SetKeyName(6, "");
            this.ParagraphEditorImageList.Images.SetKeyName(7, "text_bold.png");
            this.ParagraphEditorImageList.Images.SetKeyName(8, "text_underline.png");
            this.ParagraphEditorImageList.Images.SetKeyName(9, "table_insert.png");
            this.ParagraphEditorImageList.Images.SetKeyName(10, "document_inspect.png");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Leave += new System.EventHandler(this.nameTextBox_Leave);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // sectionListcomboBox
            // 
            resources.ApplyResources(this.sectionListcomboBox, "sectionListcomboBox");
            this.sectionListcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sectionListcomboBox.FormattingEnabled = true;
            this.sectionListcomboBox.Name = "sectionListcomboBox";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.removeFormulaProperty);
            this.groupBox1.Controls.Add(this.editFormulaProperty);
            this.groupBox1.Controls.Add(this.newFormulaProperty);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // removeFormulaProperty
            // 
            resources.ApplyResources(this.removeFormulaProperty, "removeFormulaProperty");
            this.removeFormulaProperty.Name = "removeFormulaProperty";
            this.removeFormulaProperty.UseVisualStyleBackColor = true;
            this.removeFormulaProperty.Click += new System.EventHandler(this.removeFormulaProperty_Click);
            // 
            // editFormulaProperty
            // 
            resources.ApplyResources(this.editFormulaProperty, "editFormulaProperty");
            this.editFormulaProperty.Name = "editFormulaProperty";
            this.editFormulaProperty.UseVisualStyleBackColor = true;
            this.editFormulaProperty.Click += new System.EventHandler(this.editFormulaProperty_Click);
            // 
            // newFormulaProperty
            // 
            resources.ApplyResources(this.newFormulaProperty, "newFormulaProperty");
            this.newFormulaProperty.Name = "newFormulaProperty";
            this.newFormulaProperty.UseVisualStyleBackColor = true;
            this.newFormulaProperty.Click += new System.EventHandler(this.newFormulaProperty_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // notesBox
            // 
            this.notesBox.AcceptsTab = true;
            resources.ApplyResources(this.notesBox, "notesBox");
            this.notesBox.Name = "notesBox";
            // 
            // WorkingRichTextBox
            // 
            resources.ApplyResources(this.WorkingRichTextBox, "WorkingRichTextBox");
            this.WorkingRichTextBox.Name = "WorkingRichTextBox";
            // 
            // ParagraphEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.WorkingRichTextBox);
            this.Controls.Add(this.notesBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.sectionListcomboBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.debugcheckBox);
            this.Controls.Add(this.fieldsListBox);
            this.Controls.Add(this.richTextResultsBox);
            this.Controls.Add(this.paragraphEditorToolStrip);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.richTextEditBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParagraphEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParagraphEditor_FormClosing);
            this.Shown += new System.EventHandler(this.ParagraphEditor_Shown);
            this.paragraphEditorToolStrip.ResumeLayout(false);
            this.paragraphEditorToolStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.RichTextBox richTextEditBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.ToolStrip paragraphEditorToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripCopyButton;
        private System.Windows.Forms.ToolStripButton toolStripPasteButton;
        private System.Windows.Forms.ToolStripButton toolStripCutButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripBoldButton;
        private System.Windows.Forms.ToolStripButton toolStripUnderlineButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripInsertFieldButton;
        private System.Windows.Forms.RichTextBox richTextResultsBox;
        private System.Windows.Forms.ListBox fieldsListBox;
        private System.Windows.Forms.CheckBox debugcheckBox;
        private System.Windows.Forms.ImageList ParagraphEditorImageList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox sectionListcomboBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button removeFormulaProperty;
        private System.Windows.Forms.Button editFormulaProperty;
        private System.Windows.Forms.Button newFormulaProperty;
        private System.Windows.Forms.ToolStripButton toolStripGetTextButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripButton toolStripUndoButton;
        private System.Windows.Forms.ToolStripButton toolStripRedoButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripIndentButton;
        private System.Windows.Forms.ToolStripButton toolStripUnIndentButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RichTextBox notesBox;
        private System.Windows.Forms.RichTextBox WorkingRichTextBox;
    }
}
