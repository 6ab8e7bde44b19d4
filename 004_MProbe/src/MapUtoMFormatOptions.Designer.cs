namespace MProbe
{
    partial class MapUtoMFormatOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapUtoMFormatOptions));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.radioButtonUnassigned = new System.Windows.Forms.RadioButton();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.checkBoxAssignGroups = new System.Windows.Forms.CheckBox();
            this.checkBoxAssignByType = new System.Windows.Forms.CheckBox();
            this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
            this.checkBoxSuggest = new System.Windows.Forms.CheckBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonResidential = new System.Windows.Forms.RadioButton();
            this.radioButtonCommercial = new System.Windows.Forms.RadioButton();
            this.checkBoxAssignSubComponents = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButtonNone);
            this.groupBox1.Controls.Add(this.radioButtonUnassigned);
            this.groupBox1.Controls.Add(this.radioButtonAll);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonNone
            // 
            resources.ApplyResources(this.radioButtonNone, "radioButtonNone");
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.TabStop = true;
            this.radioButtonNone.UseVisualStyleBackColor = true;
            // 
            // radioButtonUnassigned
            // 
            resources.ApplyResources(this.radioButtonUnassigned, "radioButtonUnassigned");
            this.radioButtonUnassigned.Name = "radioButtonUnassigned";
            this.radioButtonUnassigned.TabStop = true;
            this.radioButtonUnassigned.UseVisualStyleBackColor = true;
            // 
            // radioButtonAll
            // 
            resources.ApplyResources(this.radioButtonAll, "radioButtonAll");
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.UseVisualStyleBackColor = true;
            // 
            // checkBoxAssignGroups
            // 
            resources.ApplyResources(this.checkBoxAssignGroups, "checkBoxAssignGroups");
            this.checkBoxAssignGroups.Name = "checkBoxAssignGroups";
            this.checkBoxAssignGroups.UseVisualStyleBackColor = true;
            this.checkBoxAssignGroups.CheckedChanged += new System.EventHandler(this.checkBoxAssignGroups_CheckedChanged);
            // 
            // checkBoxAssignByType
            // 
            resources.ApplyResources(this.checkBoxAssignByType, "checkBoxAssignByType");
            this.checkBoxAssignByType.Name = "checkBoxAssignByType";
            this.checkBoxAssignByType.UseVisualStyleBackColor = true;
            // 
            // checkBoxOverwrite
            // 
            resources.ApplyResources(this.checkBoxOverwrite, "checkBoxOverwrite");
            this.checkBoxOverwrite.Name = "checkBoxOverwrite";
            this.checkBoxOverwrite.UseVisualStyleBackColor = true;
            // 
            // checkBoxSuggest
            // 
            resources.ApplyResources(this.checkBoxSuggest, "checkBoxSuggest");
            this.checkBoxSuggest.Name = "checkBoxSuggest";
            this.checkBoxSuggest.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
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
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.radioButtonResidential);
            this.groupBox2.Controls.Add(this.radioButtonCommercial);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButtonResidential
            // 
            resources.ApplyResources(this.radioButtonResidential, "radioButtonResidential");
            this.radioButtonResidential.Name = "radioButtonResidential";
            this.radioButtonResidential.TabStop = true;
            this.radioButtonResidential.UseVisualStyleBackColor = true;
            // 
            // radioButtonCommercial
            // 
            resources.ApplyResources(this.radioButtonCommercial, "radioButtonCommercial");
            this.radioButtonCommercial.Name = "radioButtonCommercial";
            this.radioButtonCommercial.TabStop = true;
            this.radioButtonCommercial.UseVisualStyleBackColor = true;
            // 
            // checkBoxAssignSubComponents
            // 
            resources.ApplyResources(this.checkBoxAssignSubComponents, "checkBoxAssignSubComponents");
            this.checkBoxAssignSubComponents.Name = "checkBoxAssignSubComponents";
            this.checkBoxAssignSubComponents.UseVisualStyleBackColor = true;
            // 
            // MapUtoMFormatOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxAssignSubComponents);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.checkBoxSuggest);
            this.Controls.Add(this.checkBoxOverwrite);
            this.Controls.Add(this.checkBoxAssignByType);
            this.Controls.Add(this.checkBoxAssignGroups);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Name = "MapUtoMFormatOptions";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapUtoMFormatOptions_FormClosing);
            this.Shown += new System.EventHandler(this.MapUtoMFormatOptions_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.RadioButton radioButtonUnassigned;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.CheckBox checkBoxAssignGroups;
        private System.Windows.Forms.CheckBox checkBoxAssignByType;
        private System.Windows.Forms.CheckBox checkBoxOverwrite;
        private System.Windows.Forms.CheckBox checkBoxSuggest;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonResidential;
        private System.Windows.Forms.RadioButton radioButtonCommercial;
        private System.Windows.Forms.CheckBox checkBoxAssignSubComponents;
    }
}
