namespace MProbe
{
    partial class FormulaPropertyEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormulaPropertyEditor));
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.formulaTextBox = new System.Windows.Forms.TextBox();
            this.functionDescription = new System.Windows.Forms.TextBox();
            this.functionsComboBox = new System.Windows.Forms.ComboBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.propertiesListBox = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.resultsListView = new System.Windows.Forms.ListView();
            this.label5 = new System.Windows.Forms.Label();
            this.insertFunctionButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // formulaTextBox
            // 
            resources.ApplyResources(this.formulaTextBox, "formulaTextBox");
            this.formulaTextBox.Name = "formulaTextBox";
            this.formulaTextBox.TextChanged += new System.EventHandler(this.formulaTextBox_TextChanged);
            // 
            // functionDescription
            // 
            resources.ApplyResources(this.functionDescription, "functionDescription");
            this.functionDescription.Name = "functionDescription";
            this.functionDescription.ReadOnly = true;
            // 
            // functionsComboBox
            // 
            resources.ApplyResources(this.functionsComboBox, "functionsComboBox");
            this.functionsComboBox.FormattingEnabled = true;
            this.functionsComboBox.Name = "functionsComboBox";
            this.functionsComboBox.SelectedIndexChanged += new System.EventHandler(this.functionsComboBox_SelectedIndexChanged);
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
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
            // propertiesListBox
            // 
            resources.ApplyResources(this.propertiesListBox, "propertiesListBox");
            this.propertiesListBox.FormattingEnabled = true;
            this.propertiesListBox.Name = "propertiesListBox";
            this.propertiesListBox.DoubleClick += new System.EventHandler(this.propertiesListBox_DoubleClick);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // resultsListView
            // 
            resources.ApplyResources(this.resultsListView, "resultsListView");
            this.resultsListView.Name = "resultsListView";
            this.resultsListView.UseCompatibleStateImageBehavior = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // insertFunctionButton
            // 
            resources.ApplyResources(this.insertFunctionButton, "insertFunctionButton");
            this.insertFunctionButton.Name = "insertFunctionButton";
            this.insertFunctionButton.UseVisualStyleBackColor = true;
            this.insertFunctionButton.Click += new System.EventHandler(this.insertFunctionButton_Click);
            // 
            // FormulaPropertyEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.insertFunctionButton);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.resultsListView);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.propertiesListBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.functionsComboBox);
            this.Controls.Add(this.functionDescription);
            this.Controls.Add(this.formulaTextBox);
            this.Controls.Add(this.nameTextBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormulaPropertyEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormulaPropertyEditor_FormClosing);
            this.Shown += new System.EventHandler(this.FormulaPropertyEditor_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.TextBox formulaTextBox;
        private System.Windows.Forms.TextBox functionDescription;
        private System.Windows.Forms.ComboBox functionsComboBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox propertiesListBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView resultsListView;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button insertFunctionButton;
    }
}
