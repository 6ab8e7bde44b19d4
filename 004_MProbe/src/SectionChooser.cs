using System;
using System.Windows.Forms;

namespace MProbe
{
    /// <summary>
    /// Picks one of the sections listed in the given combo box. The caller places the dialog
    /// through Location.
    /// </summary>
    public partial class SectionChooser : Form
    {
        public SectionChooser(ComboBox sections)
        {
            InitializeComponent();
            // The entries are copied in order, so the chosen index is also an index into the list
            // the combo box was filled from.
            foreach (object item in sections.Items)
                sectionComboBox.Items.Add(item);
            sectionComboBox.SelectedIndex = sections.SelectedIndex;
            OKButton.Enabled = sectionComboBox.SelectedIndex >= 0;
        }

        public int chosenSection()
        {
            return sectionComboBox.SelectedIndex;
        }

        private void sectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OKButton.Enabled = sectionComboBox.SelectedIndex >= 0;
        }
    }
}
