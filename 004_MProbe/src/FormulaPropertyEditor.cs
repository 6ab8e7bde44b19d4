/*
 * Dialog for naming a formula, building it from matrix columns and calculator functions,
 * previewing its result for each type element, and storing it in the group's formula table. The
 * second constructor must run so that the group, matrix and building are set, and the caller must
 * assign mainWindow before the form is shown. Each edit of the formula text rebuilds the preview
 * table. OK checks the name and formula, writes them into theGroup.Formulas and marks the building
 * dirty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace MProbe
{
    public partial class FormulaPropertyEditor : Form
    {
        private Group theGroup;
        private Matrix theMatrix;
        private Building theBuilding;
        private WindowRestorer windowRestorer;
        /// <summary>
        /// Read by Shown and FormClosing to load and save window geometry, so it has to be assigned
        /// before the form is displayed.
        /// </summary>
        public MProbeMainWindow mainWindow;

        /// <summary>
        /// Only builds the controls; theGroup, theMatrix and theBuilding are assigned by the other
        /// constructor alone.
        /// </summary>
        public FormulaPropertyEditor()
        {
            InitializeComponent();
        }

        public FormulaPropertyEditor(Group g, Matrix m, Building b, string n, string f)
        {
            InitializeComponent();
            theGroup = g;
            theMatrix = m;
            theBuilding = b;
            // The fields are assigned first because InitializeTheRest reads theMatrix, and setting
            // the formula text fires TextChanged, which evaluates against the matrix and group.
            InitializeTheRest(n, f);
        }

        private void InitializeTheRest(string n, string fm)
        {
            propertiesListBox.Items.Clear();
            propertiesListBox.Items.AddRange(theMatrix.columns.ToArray());
            propertiesListBox.SelectedIndex = -1;
            nameTextBox.Text = n;
            formulaTextBox.Text = fm;
            // A non-empty starting formula means an existing entry is being edited, so the name is
            // locked and OK overwrites that same key.
            if (fm.Length > 0) nameTextBox.ReadOnly = true;
            // Index 0 needs the matrix to have at least one column.
            propertiesListBox.SelectedIndex = 0;

            // This engine is used only to list the built-in function names, sorted alphabetically
            // for the combo box.
            CalcEngine.CalcEngine calcEngine = new CalcEngine.CalcEngine();
            List<string> functions = new List<string>();
            foreach (KeyValuePair<string, CalcEngine.FunctionDefinition> item in calcEngine.Functions) functions.Add(item.Key);
            functions.Sort();
            functionsComboBox.Items.AddRange(functions.ToArray());
        }

        private void FormulaPropertyEditor_Shown(object sender, EventArgs e)
        {
            Rectangle r = this.DesktopBounds;
            FormWindowState s = this.WindowState;
            // getWindowDefaults fills r and s with saved geometry keyed by this form's type name,
            // and a restorer is created only when it returns true.
            if (mainWindow.getWindowDefaults(this.GetType().ToString(), ref r, ref s))
                windowRestorer = new WindowRestorer(this, r, s);
        }

        private void FormulaPropertyEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves geometry under the same type-name key that Shown reads.
            mainWindow.setWindowDefaults(this, this.GetType().ToString());
        }

        private void functionsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (functionsComboBox.SelectedIndex >= 0)
                functionDescription.Text = BRIVIRENLogger.getString("function_" + functionsComboBox.SelectedItem);
        }

        private void insertFunctionButton_Click(object sender, EventArgs e)
        {
            if (functionsComboBox.SelectedIndex >= 0)
                formulaTextBox.SelectedText = functionsComboBox.SelectedItem.ToString();
        }

        private void propertiesListBox_DoubleClick(object sender, EventArgs e)
        {
            // cleanName turns the column header into the same variable name that TextChanged
            // registers with the engine, so the inserted text resolves.
            formulaTextBox.SelectedText = theMatrix.cleanName(propertiesListBox.SelectedItem.ToString());
        }

        private void formulaTextBox_TextChanged(object sender, EventArgs e)
        {
            // initialize results list
            resultsListView.BeginUpdate();
            resultsListView.Items.Clear();
            resultsListView.Columns.Clear();
            resultsListView.GridLines = true;
            resultsListView.View = View.Details;
            resultsListView.Columns.Add(BRIVIRENLogger.getString("formulaTypeColumn"));
            resultsListView.Columns.Add(BRIVIRENLogger.getString("formulaValueColumn"));
            resultsListView.Columns.Add(BRIVIRENLogger.getString("formulaErrorColumn"));
            resultsListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            // One row per matrix guid that the group resolves to an element; guids the group
            // cannot resolve are skipped.
            foreach(string guid in theMatrix.guids)
            {
                TypeElement element = theGroup.getTypeElement(guid);
                if (element != null)
                {
                    // get all variables into the calcEngine
                    CalcEngine.CalcEngine calcEngine = new CalcEngine.CalcEngine();
                    foreach(string item in theMatrix.columns)
                    {
                        // Columns starting with '~' are bound to the element's name instead of to
                        // an extended property value.
                        if (item.IndexOf('~') == 0)
                            calcEngine.Variables.Add(theMatrix.cleanName(item), element.name);
                        else calcEngine.Variables.Add(theMatrix.cleanName(item), theMatrix.cleanValueAndType(element.getExtendedProperty(item).getValue()));
                    }

                    // evaluate formula for each type
                    ListViewItem listViewItem = new ListViewItem(element.name);
                    // A failure on one element does not stop the others; its row shows "ERR" and a
                    // shortened message.
                    try
                    {
                        listViewItem.SubItems.Add(calcEngine.Evaluate(formulaTextBox.Text).ToString());
                        listViewItem.SubItems.Add("");
                    }
                    catch(Exception ex)
                    {
                        listViewItem.SubItems.Add("ERR");
                        string exception = ex.ToString();
                        // Skips "Exception:" plus the following space (11 characters), then keeps
                        // text up to the first period, e.g. "System.FormatException: Bad
                        // token.\r\n   at ..." becomes "Bad token.".
                        if (exception.IndexOf("Exception:") >= 0) exception = exception.Substring(exception.IndexOf("Exception:") + 11);
                        if (exception.IndexOf(".") > 0) exception = exception.Substring(0, exception.IndexOf(".") + 1);
                        listViewItem.SubItems.Add(exception).ForeColor = Color.Red;
                    }
                    resultsListView.Items.Add(listViewItem);
                }
            }

            resultsListView.EndUpdate();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            if (nameTextBox.Text.Length == 0)
            {
                MessageBox.Show(BRIVIRENLogger.getString("formulaErrorNoName"));
                return;
            }
            // The first character must be a letter and the rest letters, digits or '_', so
            // "area_2" passes and "2area" or "area-2" fail.
            for (int i = 0; i < nameTextBox.Text.Length; i++)
            {
                if (i == 0)
                {
                    if (!Char.IsLetter(nameTextBox.Text[0]))
                    {
                        MessageBox.Show(BRIVIRENLogger.getString("formulaErrorBadName"));
                        return;
                    }
                }
                else if (!Char.IsLetterOrDigit(nameTextBox.Text[i]) && nameTextBox.Text[i] != '_')
                {
                    MessageBox.Show(BRIVIRENLogger.getString("formulaErrorBadName"));
                    return;
                }
            }
            // The formula is only checked for being non-empty here, not evaluated.
            if (formulaTextBox.Text.Length == 0)
            {
                MessageBox.Show(BRIVIRENLogger.getString("formulaErrorNoFormula"));
                return;
            }
            if (theGroup.Formulas.ContainsKey(nameTextBox.Text))
                theGroup.Formulas[nameTextBox.Text] = formulaTextBox.Text;
            else theGroup.Formulas.Add(nameTextBox.Text, formulaTextBox.Text);
            // Setting DialogResult to OK closes the modal dialog once the change is stored.
            theBuilding.setDirty(true);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Read by the caller after the dialog returns to learn which formula name was stored.
        /// </summary>
        public string getName()
        {
            return nameTextBox.Text;
        }
    }
}
