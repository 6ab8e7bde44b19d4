namespace MProbe
{
    partial class OptionsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDialog));
            this.OptionsSections = new System.Windows.Forms.TabControl();
            this.GeneralTab = new System.Windows.Forms.TabPage();
            this.checkboxAutoSaveModel = new System.Windows.Forms.CheckBox();
            this.FilterGroupsCheckBox = new System.Windows.Forms.CheckBox();
            this.commonPropertiescheckBox = new System.Windows.Forms.CheckBox();
            this.multiElementcheckBox = new System.Windows.Forms.CheckBox();
            this.ElementSelectionTab = new System.Windows.Forms.TabPage();
            this.DisplayMaterialsViewOnly = new System.Windows.Forms.CheckBox();
            this.DisplayMaterials = new System.Windows.Forms.CheckBox();
            this.DisplayOmniCode = new System.Windows.Forms.CheckBox();
            this.DisplayAssemblyCode = new System.Windows.Forms.CheckBox();
            this.DisplayKeyCode = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.buildingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buildingBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.buildingBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.OptionsSections.SuspendLayout();
            this.GeneralTab.SuspendLayout();
            this.ElementSelectionTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buildingBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buildingBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buildingBindingSource2)).BeginInit();
            this.SuspendLayout();
            // 
            // OptionsSections
            // 
            resources.ApplyResources(this.OptionsSections, "OptionsSections");
            this.OptionsSections.Controls.Add(this.GeneralTab);
            this.OptionsSections.Controls.Add(this.ElementSelectionTab);
            this.OptionsSections.Multiline = true;
            this.OptionsSections.Name = "OptionsSections";
            this.OptionsSections.SelectedIndex = 0;
            // 
            // GeneralTab
            // 
            this.GeneralTab.Controls.Add(this.checkboxAutoSaveModel);
            this.GeneralTab.Controls.Add(this.FilterGroupsCheckBox);
            this.GeneralTab.Controls.Add(this.commonPropertiescheckBox);
            this.GeneralTab.Controls.Add(this.multiElementcheckBox);
            resources.ApplyResources(this.GeneralTab, "GeneralTab");
            this.GeneralTab.Name = "GeneralTab";
            this.GeneralTab.UseVisualStyleBackColor = true;
            // 
            // checkboxAutoSaveModel
            // 
            resources.ApplyResources(this.checkboxAutoSaveModel, "checkboxAutoSaveModel");
            this.checkboxAutoSaveModel.Name = "checkboxAutoSaveModel";
            this.checkboxAutoSaveModel.UseVisualStyleBackColor = true;
            // 
            // FilterGroupsCheckBox
            // 
            resources.ApplyResources(this.FilterGroupsCheckBox, "FilterGroupsCheckBox");
            this.FilterGroupsCheckBox.Name = "FilterGroupsCheckBox";
            this.FilterGroupsCheckBox.UseVisualStyleBackColor = true;
            // 
            // commonPropertiescheckBox
            // 
            resources.ApplyResources(this.commonPropertiescheckBox, "commonPropertiescheckBox");
            this.commonPropertiescheckBox.Name = "commonPropertiescheckBox";
            this.commonPropertiescheckBox.UseVisualStyleBackColor = true;
            // 
            // multiElementcheckBox
            // 
            resources.ApplyResources(this.multiElementcheckBox, "multiElementcheckBox");
            this.multiElementcheckBox.Name = "multiElementcheckBox";
            this.multiElementcheckBox.UseVisualStyleBackColor = true;
            // 
            // ElementSelectionTab
            // 
            this.ElementSelectionTab.Controls.Add(this.DisplayMaterialsViewOnly);
            this.ElementSelectionTab.Controls.Add(this.DisplayMaterials);
            this.ElementSelectionTab.Controls.Add(this.DisplayOmniCode);
            this.ElementSelectionTab.Controls.Add(this.DisplayAssemblyCode);
            this.ElementSelectionTab.Controls.Add(this.DisplayKeyCode);
            this.ElementSelectionTab.Controls.Add(this.label1);
            resources.ApplyResources(this.ElementSelectionTab, "ElementSelectionTab");
            this.ElementSelectionTab.Name = "ElementSelectionTab";
            this.ElementSelectionTab.UseVisualStyleBackColor = true;
            // 
            // DisplayMaterialsViewOnly
            // 
            resources.ApplyResources(this.DisplayMaterialsViewOnly, "DisplayMaterialsViewOnly");
            this.DisplayMaterialsViewOnly.Name = "DisplayMaterialsViewOnly";
            this.DisplayMaterialsViewOnly.UseVisualStyleBackColor = true;
            // 
            // DisplayMaterials
            // 
            resources.ApplyResources(this.DisplayMaterials, "DisplayMaterials");
            this.DisplayMaterials.Name = "DisplayMaterials";
            this.DisplayMaterials.UseVisualStyleBackColor = true;
            // 
            // DisplayOmniCode
            // 
            resources.ApplyResources(this.DisplayOmniCode, "DisplayOmniCode");
            this.DisplayOmniCode.Name = "DisplayOmniCode";
            this.DisplayOmniCode.UseVisualStyleBackColor = true;
            // 
            // DisplayAssemblyCode
            // 
            resources.ApplyResources(this.DisplayAssemblyCode, "DisplayAssemblyCode");
            this.DisplayAssemblyCode.Name = "DisplayAssemblyCode";
            this.DisplayAssemblyCode.UseVisualStyleBackColor = true;
            // 
            // DisplayKeyCode
            // 
            resources.ApplyResources(this.DisplayKeyCode, "DisplayKeyCode");
            this.DisplayKeyCode.Name = "DisplayKeyCode";
            this.DisplayKeyCode.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // OptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.OptionsSections);
            this.Name = "OptionsDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsDialog_FormClosing);
            this.Shown += new System.EventHandler(this.OptionsDialog_Shown);
            this.OptionsSections.ResumeLayout(false);
            this.GeneralTab.ResumeLayout(false);
            this.GeneralTab.PerformLayout();
            this.ElementSelectionTab.ResumeLayout(false);
            this.ElementSelectionTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buildingBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buildingBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buildingBindingSource2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl OptionsSections;
        private System.Windows.Forms.TabPage GeneralTab;
        private System.Windows.Forms.CheckBox commonPropertiescheckBox;
        private System.Windows.Forms.CheckBox multiElementcheckBox;
        private System.Windows.Forms.TabPage ElementSelectionTab;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.BindingSource buildingBindingSource;
        private System.Windows.Forms.BindingSource buildingBindingSource1;
        private System.Windows.Forms.BindingSource buildingBindingSource2;
        private System.Windows.Forms.CheckBox FilterGroupsCheckBox;
        private System.Windows.Forms.CheckBox DisplayOmniCode;
        private System.Windows.Forms.CheckBox DisplayAssemblyCode;
        private System.Windows.Forms.CheckBox DisplayKeyCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox DisplayMaterialsViewOnly;
        private System.Windows.Forms.CheckBox DisplayMaterials;
        private System.Windows.Forms.CheckBox checkboxAutoSaveModel;
    }
}
