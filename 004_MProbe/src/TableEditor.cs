using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MProbe
{
    /// <summary>
    /// Edits a table matrix: its name, its section and which columns and formulas it shows. The
    /// table is previewed as it will be sent.
    /// </summary>
    public partial class TableEditor : Form
    {
        private Group theGroup;
        private Matrix theMatrix;
        private Building theBuilding;
        private SectionList Sections;
        private bool filling;
        WindowRestorer windowRestorer;
        public MProbeMainWindow mainWindow;

        public TableEditor(Group g, Matrix m, Building b)
        {
            InitializeComponent();
            theGroup = g;
            theMatrix = m;
            theBuilding = b;
            InitializeTheRest();
        }

        private void InitializeTheRest()
        {
            // A column is shown unless Omitted says so; a formula, listed with a leading '=' as in
            // the paragraph editor, is shown only when Omitted holds false for it.
            filling = true;
            columnsCheckedListBox.Items.Clear();
            foreach (string col in theMatrix.columns)
                columnsCheckedListBox.Items.Add(col, !(theMatrix.Omitted.ContainsKey(col) && theMatrix.Omitted[col]));
            foreach (KeyValuePair<string, string> kv in theGroup.Formulas)
                columnsCheckedListBox.Items.Add("=" + kv.Key, theMatrix.Omitted.ContainsKey("=" + kv.Key) && !theMatrix.Omitted["=" + kv.Key]);
            filling = false;
            editFormulaProperty.Enabled = false;
            removeFormulaProperty.Enabled = false;
            nameTextBox.Text = theMatrix.Name;
            // The section of the matrix, if any, takes precedence over its objects' keynotes.
            Sections = new SectionList(theBuilding.getCodenum());
            string defaultSection = theMatrix.section.Length > 0 ? theMatrix.section : findaSection(theBuilding.KeyPropertyValue("Keynote"));
            Sections.setDDL(sectionListcomboBox, defaultSection, theMatrix.section);
            showTable();
        }

        private string findaSection(string field)
        {
            // The first non-empty value of the property among the matrix's objects, or none.
            foreach (string gd in theMatrix.guids)
            {
                string pv = theGroup.getTypeElement(gd).getProperty(field).getValue();
                if (pv.Length > 0) return pv;
            }
            return "none";
        }

        private void showTable()
        {
            tableTextBox.Text = theMatrix.getFormattedTable(theGroup).Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void columnsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (filling) return;
            theMatrix.Omitted[columnsCheckedListBox.Items[e.Index].ToString()] = (e.NewValue != CheckState.Checked);
            showTable();
        }

        private void columnsCheckedListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selx = columnsCheckedListBox.SelectedIndex;
            bool isFormula = selx >= 0 && columnsCheckedListBox.Items[selx].ToString().IndexOf('=') == 0;
            editFormulaProperty.Enabled = isFormula;
            removeFormulaProperty.Enabled = isFormula;
        }

        private void newFormulaProperty_Click(object sender, EventArgs e)
        {
            int suffix = 0;
            string newname = BRIVIRENLogger.getString("forumlaNewName");
            while (theGroup.Formulas.ContainsKey(newname + suffix.ToString())) suffix++;
            FormulaPropertyEditor editor = new FormulaPropertyEditor(theGroup, theMatrix, theBuilding, newname + suffix.ToString(), "")
            {
                mainWindow = mainWindow
            };
            if (editor.ShowDialog() == DialogResult.OK)
            {
                // A formula made here is shown in this table.
                string fname = '=' + editor.getName();
                theMatrix.Omitted[fname] = false;
                filling = true;
                columnsCheckedListBox.Items.Add(fname, true);
                // Mono does not paint the check of an item added to a shown list
                columnsCheckedListBox.Invalidate();
                filling = false;
                showTable();
            }
            editor.Dispose();
        }

        private void editFormulaProperty_Click(object sender, EventArgs e)
        {
            string fname = columnsCheckedListBox.SelectedItem.ToString().Substring(1); // remove the = to find the formula.
            FormulaPropertyEditor editor = new FormulaPropertyEditor(theGroup, theMatrix, theBuilding, fname, theGroup.Formulas[fname])
            {
                mainWindow = mainWindow
            };
            editor.ShowDialog();
            editor.Dispose();
            showTable();
        }

        private void removeFormulaProperty_Click(object sender, EventArgs e)
        {
            int usecount = 0;
            string fname = columnsCheckedListBox.SelectedItem.ToString();
            // Uses by the group's other matrices count as in the paragraph editor: a table shows
            // the formula, a paragraph names it in its template. This table's own use does not
            // count, since removing the formula also removes it here.
            foreach (Matrix mp in theGroup.matrixList)
            {
                if (mp.Name == theMatrix.Name) continue;
                if (mp.isTable)
                {
                    if (mp.Omitted.ContainsKey(fname) && mp.Omitted[fname] == false) usecount++;
                }
                else
                {
                    if (mp.rtfParaTemplate.IndexOf(fname) >= 0) usecount++;
                }
            }
            if (usecount > 0)
            {
                MessageBox.Show(BRIVIRENLogger.getString("formula_inuse", fname.Substring(1), usecount.ToString()));
            }
            else
            {
                theGroup.Formulas.Remove(fname.Substring(1));
                theMatrix.Omitted.Remove(fname);
                filling = true;
                columnsCheckedListBox.Items.Remove(columnsCheckedListBox.SelectedItem);
                filling = false;
                showTable();
            }
        }

        private void nameTextBox_Leave(object sender, EventArgs e)
        {
            // Keeping a name already used by another matrix needs a Yes; any other answer restores
            // the old name.
            if (theMatrix.Name != nameTextBox.Text && theGroup.findMatrix(nameTextBox.Text) != null
                && MessageBox.Show(BRIVIRENLogger.getString("matrix_exists"),
                                   "", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                nameTextBox.Text = theMatrix.Name;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (sectionListcomboBox.SelectedIndex < 0) // no section selected
            {
                MessageBox.Show(BRIVIRENLogger.getString("matrix_nosection"));
                return;
            }
            theMatrix.Name = nameTextBox.Text;
            // The combo entries are in the same order as Sections.items.
            theMatrix.section = Sections.items[sectionListcomboBox.SelectedIndex].number;
            theMatrix.sectionTitle = Sections.items[sectionListcomboBox.SelectedIndex].title;
            DialogResult = DialogResult.OK;
        }

        private void TableEditor_Shown(object sender, EventArgs e)
        {
            Rectangle bounds = DesktopBounds;
            FormWindowState state = WindowState;
            // mainWindow must be set before the form is shown or closed.
            if (mainWindow.getWindowDefaults(GetType().ToString(), ref bounds, ref state))
            {
                windowRestorer = new WindowRestorer(this, bounds, state);
            }
        }

        private void TableEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            mainWindow.setWindowDefaults(this, GetType().ToString());
        }
    }
}
