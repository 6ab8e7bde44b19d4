/*
 * Edits a Building's mapping options in a dialog: the constructor copies the options into the
 * controls, and OKButton_Click writes them all back, so Cancel leaves the building unchanged. The
 * assign-by-type and overwrite boxes are enabled only while assign groups is checked. mainWindow
 * must be set before showing, since Shown and FormClosing restore and save the window placement
 * through it.
 */
using System;
using System.Windows.Forms;

namespace MProbe
{
    public partial class MapUtoMFormatOptions : Form
    {
        Building bldg;
        WindowRestorer windowRestorer;
        public MProbeMainWindow mainWindow;
        public MapUtoMFormatOptions(Building b)
        {
            InitializeComponent();
            bldg = b;
            // Scope 0 and 1 pick their own radio button; any other value shows as All, and OK then
            // stores it as 2.
            switch (bldg.optionMappingScope)
            {
                case 0: radioButtonNone.Checked = true; break;
                case 1: radioButtonUnassigned.Checked = true; break;
                default: radioButtonAll.Checked = true; break;
            }
            radioButtonCommercial.Checked = bldg.optionCommerical;
            checkBoxAssignGroups.Checked = bldg.optionAutoAssignGroups;
            checkBoxAssignByType.Checked = bldg.optionAutoAssignGroupsByType;
            checkBoxOverwrite.Checked = bldg.optionsAutoAssignOverwrite;
            checkBoxSuggest.Checked = bldg.optionsAutoAddSections;
            checkBoxAssignSubComponents.Checked = bldg.optionsAssignSubComponents;
            // Setting Checked raises CheckedChanged only when the value changes, so the handler is
            // run once here to match the dependent boxes' Enabled to the loaded state.
            checkBoxAssignGroups_CheckedChanged(null, null);
        }

        private void checkBoxAssignGroups_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxAssignByType.Enabled = checkBoxAssignGroups.Checked;
            checkBoxOverwrite.Enabled = checkBoxAssignGroups.Checked;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (radioButtonNone.Checked) bldg.optionMappingScope = 0;
            else if (radioButtonUnassigned.Checked) bldg.optionMappingScope = 1;
            else bldg.optionMappingScope = 2;
            // The dependent boxes are stored even while disabled.
            bldg.optionAutoAssignGroups = checkBoxAssignGroups.Checked;
            bldg.optionAutoAssignGroupsByType = checkBoxAssignByType.Checked;
            bldg.optionsAutoAssignOverwrite = checkBoxOverwrite.Checked;
            bldg.optionsAutoAddSections = checkBoxSuggest.Checked;
            bldg.optionCommerical = radioButtonCommercial.Checked;
            bldg.optionsAssignSubComponents = checkBoxAssignSubComponents.Checked;
        }

        private void MapUtoMFormatOptions_Shown(object sender, EventArgs e)
        {
            System.Drawing.Rectangle bounds = DesktopBounds;
            FormWindowState St = WindowState;
            if (mainWindow.getWindowDefaults(GetType().ToString(), ref bounds, ref St))
            {
                windowRestorer = new WindowRestorer(this, bounds, St);

            }
        }

        private void MapUtoMFormatOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            mainWindow.setWindowDefaults(this, GetType().ToString());
        }
    }
}
