/*
 * Fills the checkboxes from a Building's option flags when constructed, and when OK is clicked
 * writes them back and sets the Building's displayRefreshNeeded if any display-related flag
 * changed. The dialog's window bounds are restored when it is shown and saved when it closes, both
 * through mainWindow, so the caller must set mainWindow before showing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MProbe
{
    public partial class OptionsDialog : Form
    {
        /// <summary>
        /// Only the Building constructor assigns this, so a dialog made with the parameterless
        /// constructor leaves the checkboxes at their designer defaults.
        /// </summary>
        public Building theBuilding;
        private WindowRestorer windowRestorer;
        /// <summary>
        /// The caller assigns this, and both the Shown and FormClosing handlers dereference it.
        /// </summary>
        public MProbeMainWindow mainWindow;

        public OptionsDialog()
        {
            InitializeComponent();
        }

        public OptionsDialog(Building aBuilding)
        {
            this.theBuilding = aBuilding;

            // The checkboxes exist only after InitializeComponent, so it must run before they are
            // filled.
            InitializeComponent();
            this.multiElementcheckBox.Checked = theBuilding.optionMultiElement;
            this.commonPropertiescheckBox.Checked = theBuilding.optionCommonPropertiesOnly;
            this.FilterGroupsCheckBox.Checked = theBuilding.optionFilterGroups;
            this.DisplayKeyCode.Checked = theBuilding.optionDisplayKeyCode;
            this.DisplayAssemblyCode.Checked = theBuilding.optionDisplayAssemblyCode;
            this.DisplayOmniCode.Checked = theBuilding.optionDisplayOmniCode;
            this.DisplayMaterials.Checked = theBuilding.optionDisplayMaterials;
            this.DisplayMaterialsViewOnly.Checked = theBuilding.optionDisplayMaterialOnlyInView;
            this.checkboxAutoSaveModel.Checked = theBuilding.optionAutoSaveModel;

            // Cleared here so that a cancelled dialog reports no refresh; only OKButton_Click sets
            // it again.
            this.theBuilding.displayRefreshNeeded = false;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Compares before the copy below, since afterwards both sides are equal. For example,
            // if optionFilterGroups is true and its box is unchecked, the result is true.
            // optionAutoSaveModel is not compared, so changing only that box leaves the flag
            // false.
            this.theBuilding.displayRefreshNeeded =
                (theBuilding.optionFilterGroups != FilterGroupsCheckBox.Checked ||
                 theBuilding.optionMultiElement != multiElementcheckBox.Checked ||
                 theBuilding.optionDisplayKeyCode != DisplayKeyCode.Checked ||
                 theBuilding.optionDisplayAssemblyCode != DisplayAssemblyCode.Checked ||
                 theBuilding.optionDisplayOmniCode != DisplayOmniCode.Checked ||
                 theBuilding.optionCommonPropertiesOnly != commonPropertiescheckBox.Checked ||
                 theBuilding.optionDisplayMaterials != DisplayMaterials.Checked ||
                 theBuilding.optionDisplayMaterialOnlyInView != DisplayMaterialsViewOnly.Checked);

            this.theBuilding.optionMultiElement = this.multiElementcheckBox.Checked;
            this.theBuilding.optionCommonPropertiesOnly = this.commonPropertiescheckBox.Checked;
            this.theBuilding.optionFilterGroups = this.FilterGroupsCheckBox.Checked;
            this.theBuilding.optionDisplayKeyCode = this.DisplayKeyCode.Checked;
            this.theBuilding.optionDisplayAssemblyCode = this.DisplayAssemblyCode.Checked;
            this.theBuilding.optionDisplayOmniCode = this.DisplayOmniCode.Checked;
            this.theBuilding.optionDisplayMaterials = this.DisplayMaterials.Checked;
            this.theBuilding.optionDisplayMaterialOnlyInView = this.DisplayMaterialsViewOnly.Checked;
            this.theBuilding.optionAutoSaveModel = this.checkboxAutoSaveModel.Checked;
        }

        private void OptionsDialog_Shown(object sender, EventArgs e)
        {
            Rectangle r = this.DesktopBounds;
            FormWindowState windowState = this.WindowState;
            // The full type name is the lookup key. When it returns true, r and windowState hold
            // the saved bounds and state to apply.
            if (this.mainWindow.getWindowDefaults(this.GetType().ToString(), ref r, ref windowState))
            {
                this.windowRestorer = new WindowRestorer(this, r, windowState);
            }
        }

        private void OptionsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Uses the same key as the Shown handler, so the next opening finds these bounds.
            this.mainWindow.setWindowDefaults(this, this.GetType().ToString());
        }
    }
}
