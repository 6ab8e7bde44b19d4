using System;
using Autodesk.Revit;      // for the API
using Autodesk.Revit.DB;   // for the database
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using RalnoNex;           // for the string table

namespace ValvoLia
{
    public partial class ImportForm15 : Form
    {
        /// <summary>
        /// The index of each column
        /// </summary>
        enum Index
        {
            /// <summary>
            /// The member order must match the order makeItem adds sub-items and the designer adds
            /// columns, because the cast values are used as SubItems indexes. PAMSG is last because
            /// the note is added after all other cells.
            /// </summary>
            ELNAME,
            ELTYPE,
            ELID,
            PANAME,
            PAMODEL,
            PANEW,
            PAMSG,
        };

        public ImportForm15()
        {
            InitializeComponent();
        }

        public ImportForm15(Document doc, string filename) : this()
        {
            setform();
            // theDoc must be set before loadup runs, because loading looks up every element and
            // parameter in it.
            theDoc = doc;
            loadup(filename);
        }

        /// <summary>
        /// Copy the strings that appear on the form from the current string table
        /// </summary>
        private void setform()
        {
            columnHeader1.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.COL_ELEMENT);
            columnHeader2.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.COL_TYPE);
            columnHeader3.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.COL_ID);
            columnHeader4.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.COL_PARAM);
            columnHeader5.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.COL_OLDVAL);
            columnHeader6.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.COL_NEWVAL);
            columnHeader7.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.COL_NOTE);
            applyButton.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.BUT_APPLY);
            allbutton.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.BUT_SELECT);
            noneButton.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.BUT_CLEAR);
            doneButton.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.BUT_DONE);
            helpButton.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.BUT_HELP);
            this.Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.DLG_NAME);
        }

        private void allbutton_Click(object sender, EventArgs e)
        {
            foreach (var item in theMatrix.Items)
            {
                ListViewItem lvi = item as ListViewItem;
                // Rows with a null Tag were rejected, found unchanged or already applied, so they
                // are left unchecked.
                if (lvi.Tag != null)
                {
                    lvi.Checked = true;
                }
            }
        }

        private void noneButton_Click(object sender, EventArgs e)
        {
            foreach (var item in theMatrix.Items)
            {
                ListViewItem lvi = item as ListViewItem;
                lvi.Checked = false;
            }
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            // With nothing checked, no transaction is opened.
            if (theMatrix.CheckedItems.Count > 0)
            {
                // open a transaction

                Transaction ta = new Transaction(theDoc, BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.TRANSACTION_NAME));
                // All rows applied in this loop share one transaction, so they form a single undo
                // step. A failing row is caught per item and does not stop the rest.
                ta.Start();

                // iterate over all items

                foreach (var item in theMatrix.Items)
                {
                    ListViewItem lvi = item as ListViewItem;

                    // if they are checked but not yet processed

                    if ((lvi.Checked) && (lvi.Tag != null))
                    {
                        Parameter p = lvi.Tag as Parameter;

                        // the new value is a string no matter what

                        string value = lvi.SubItems[(int)Index.PANEW].Text;

                        try
                        {
                            switch (p.StorageType)
                            {
                                // makeItem already checked this text with Double.TryParse.
                                // SetValueString then interprets it in the parameter's display
                                // units, and text it rejects fails the row.
                                case StorageType.Double:
                                    if (!p.SetValueString(value))
                                    {
                                        throw new ArgumentException(BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_BADVAL));
                                    }
                                    break;

                                case StorageType.Integer:
                                    if (p.Definition.ParameterType == ParameterType.YesNo)
                                    {
                                        // Only the exact localized word for false or true calls
                                        // Set. Any other text leaves the parameter as it was.
                                        if (value == BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.FALSE))
                                        {
                                            p.Set(0);
                                        }
                                        else if (value == BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.TRUE))
                                        {
                                            p.Set(1);
                                        }
                                    }
                                    else
                                    {
                                        // makeItem already checked this with Int32.TryParse, so it
                                        // parses unless the cell text has changed since.
                                        p.Set(Int32.Parse(value));
                                    }
                                    break;

                                case StorageType.String:
                                    p.Set(value);
                                    break;

                                // Rows with ElementId storage get a null Tag in makeItem, so they
                                // never reach this case.
                                case StorageType.ElementId:
                                    break;
                            }

                            // update the visible line, show it done; however checking for
                            // the  processed status will stick until we regenerate the matrix.
                            // We also uncheck it so that while you can re-apply it, you can't
                            // double-check it

                            lvi.SubItems[(int)Index.PAMODEL].Text = displayvalue(p);
                            lvi.ForeColor = Color.Gray;
                            lvi.SubItems[(int)Index.PAMSG].Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_DONE);
                            // Clearing Tag stops a second Apply or Select all from touching this
                            // row again. A row that failed keeps its Tag and stays checked, so the
                            // next Apply retries it.
                            lvi.Tag = null;
                            lvi.Checked = false;    // we've applied it!
                        }
                        catch (Exception ex)
                        {
                            lvi.ForeColor = Color.Red;
                            lvi.SubItems[(int)Index.PAMSG].Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_ERROR)
                                + ex.ToString();
                        }
                    }
                }

                // This commit also covers rows that succeeded when others in the same pass failed.
                ta.Commit();
            }
        }

        private void ImportForm15_ResizeEnd(object sender, EventArgs e)
        {
            int orig = 0;
            foreach (ColumnHeader ch in theMatrix.Columns)
            {
                orig += ch.Width;
            }

            int next = 0;
            foreach (ColumnHeader ch in theMatrix.Columns)
            {
                // Multiplying before dividing keeps integer precision. With the designer widths
                // totalling 600 (the ID column keeps the default 60) and a list 735 wide, the
                // first column becomes 100 * 735 / 600 = 122.
                int width = (ch.Width * theMatrix.Width) / orig;
                next += width;
                ch.Width = width;
            }

            // This centres the button under the list rather than under the form.
            applyButton.Left = (theMatrix.Width - applyButton.Width) / 2;
        }

        private void loadup(string filename)
        {
            using (StreamReader sr = new StreamReader(filename))
            {
                // display check boxes

                theMatrix.CheckBoxes = true;

                // loop, parsing the text file to create items

                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // split into tab-separated fields, ignore empty lines
                    // (and lines that were truncated because of a apostrophe, etc.)

                    string[] cols = line.Split('\t');
                    // Only lines with exactly four tab-separated fields become rows; any other
                    // line is dropped without a note. Field 2 is never read, and field 3 is the
                    // new value.
                    if (cols.Length == 4)
                    {
                        // look up the element by its id

                        int n = 0;
                        if (Int32.TryParse(cols[0], out n))
                        {
                            ElementId eid = new ElementId(n);
                            Element e = theDoc.GetElement(eid);

                            if (e != null)
                            {
                                // see if the parameter is directly found in this element

                                Parameter p = e.LookupParameter(cols[1]);
                                if (p != null)
                                {
                                    theMatrix.Items.Add(makeItem(e, p, cols));
                                }
                                else
                                {
                                    // look it up in the type (which has to be a valid type id)

                                    ElementId typeid = e.GetTypeId();
                                    Element type = theDoc.GetElement(typeid);
                                    if (type != null)
                                    {
                                        p = type.LookupParameter(cols[1]);
                                        // If the type lacks the parameter too, p is null here, and
                                        // makeItem marks the row as "parameter not found" against
                                        // the type.
                                        theMatrix.Items.Add(makeItem(type, p, cols));
                                    }
                                    else
                                    {
                                        theMatrix.Items.Add(makeItem(e, null, cols));
                                    }
                                }
                            }
                            else
                            {
                                theMatrix.Items.Add(makeItem(null, null, cols));
                            }
                        }
                        else
                        {
                            theMatrix.Items.Add(makeItem(null, null, cols));
                        }
                    }
                }
            }
        }

        private ListViewItem makeItem(Element e, Parameter p, string[] cols)
        {
            // setup the ListView item
            
            ListViewItem lvi = new ListViewItem();
            lvi.Text = (e == null) ? "" : e.Name;
            lvi.SubItems.Add((e == null || e.Category == null) ? "" : e.Category.Name);
            lvi.SubItems.Add(cols[0]);
            lvi.SubItems.Add(cols[1]);
            lvi.SubItems.Add((p == null) ? "" : displayvalue(p));
            lvi.SubItems.Add(cols[3]);
            // A non-null Tag marks a row as applicable. Every rejected, unchanged or already
            // applied row has its Tag cleared, and Select all and Apply skip those rows.
            lvi.Tag = p;

            // build up a message

            string txt = "";
            int severity = 0;

            if (e == null)
            {
                txt += BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_ELNOTFOUND);
                severity = 1;
            }
            else if (p == null)
            {
                txt += BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_PARAMNOTFOUND);
                severity = 1;
            }
            else if (p.IsReadOnly)
            {
                txt += BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_PARAMREADONLY);
                severity = 1;
            }
            
            // test to see if the new value is a legit value for the target parameter type

            double tmp = 0;
            int itmp = 0;
            if (p != null)
            {
                switch (p.StorageType)
                {
                    case StorageType.Double:
                        // This uses a plain numeric parse of the raw text. A value with a unit
                        // suffix is rejected here, even though SetValueString at apply time works
                        // with display-unit strings.
                        if (!Double.TryParse(lvi.SubItems[(int)Index.PANEW].Text, out tmp))
                        {
                            // This assignment replaces any earlier not-found or read-only text
                            // rather than appending to it. Severity stays 1 either way.
                            txt = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_BADVAL);
                            severity = 1;
                        }
                        break;

                    case StorageType.ElementId:
                        txt = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_NOTALLOWED);
                        severity = 1;
                        break;

                    case StorageType.Integer:
                        if (p.Definition.ParameterType == ParameterType.YesNo)
                        {
                            // The rewrite happens before the same-value check below, so that check
                            // compares the translated text with the model's translated word.
                            if (lvi.SubItems[(int)Index.PANEW].Text == ".F.")
                            {
                                lvi.SubItems[(int)Index.PANEW].Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.FALSE);
                            }
                            else if (lvi.SubItems[(int)Index.PANEW].Text == ".T.")
                            {
                                lvi.SubItems[(int)Index.PANEW].Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.TRUE);
                            }
                            else
                            {
                                txt = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_BADVAL);
                                severity = 1;
                            }
                        }
                        else
                        {
                            if (!Int32.TryParse(lvi.SubItems[(int)Index.PANEW].Text, out itmp))
                            {
                                txt = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_BADVAL);
                                severity = 1;
                            }
                        }
                        break;
                }
            }

            // check to see if the new and old values are identical; that
            // can happen when a parameter is under the control of another parameter

            if (lvi.SubItems[(int)Index.PANEW].Text.CompareTo(lvi.SubItems[(int)Index.PAMODEL].Text) == 0)
            {
                txt += BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_SAME);
                // Severity 2 overrides an earlier 1, so a row whose new text equals the model text
                // is shown gray, not red.
                severity = 2;
            }

            // add the message

            lvi.SubItems.Add(txt);

            // set the color and tag

            if (severity == 2)
            {
                lvi.ForeColor = Color.Gray;
                lvi.Tag = null;
            }
            else if (severity == 1)
            {
                lvi.ForeColor = Color.Red;
                lvi.Tag = null;
            }

            return lvi;
        }

        string displayvalue(Parameter p)
        {
            string rtn = "";

            switch (p.StorageType)
            {
                case StorageType.Double:
                    rtn = p.AsValueString();
                    break;

                case StorageType.ElementId:
                    ElementId eid = p.AsElementId();
                    // Negative ids, such as the invalid id -1, have no element to name, so the
                    // number itself is shown.
                    if (eid.IntegerValue >= 0)
                    {
                        rtn = theDoc.GetElement(eid).Name;
                    }
                    else
                    {
                        rtn = eid.IntegerValue.ToString();
                    }
                    break;

                case StorageType.Integer:
                    if (p.Definition.ParameterType == ParameterType.YesNo)
                    {
                        // These words are the ones applyButton_Click compares against when
                        // setting Yes/No values.
                        rtn = BRIVIRENStrings.value((p.AsInteger() == 0) ? BRIVIRENStrings.ITIkey.FALSE : BRIVIRENStrings.ITIkey.TRUE);
                    }
                    else
                    {
                        rtn = p.AsInteger().ToString();
                    }
                    break;

                case StorageType.String:
                    rtn = p.AsString();
                    break;

                default:    // can never happen
                    rtn = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_UNEXPOSED);
                    break;
            }

            return rtn;
        }

        private void theMatrix_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // you're allowed to uncheck anything that's been applied or rejected
            // but you're not allowed to check it!

            if (theMatrix.Items[e.Index].Tag == null)
            {
                e.NewValue = CheckState.Unchecked;
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // find where this file is

            Uri loc = new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            // CodeBase is a file URI, and LocalPath turns it into a Windows path to the add-in
            // assembly.
            String pathbase = loc.LocalPath;

            // remove the "RalnoNex15.dll" part

            pathbase = pathbase.Remove(pathbase.LastIndexOf('\\'));

            // form the path to the help file

            pathbase = pathbase + "\\" + BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.HELPFILENAME);
            try
            {
                // The help file is opened with whatever application Windows associates with it.
                System.Diagnostics.Process.Start(pathbase);
            }
            catch(Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error starting help: " + pathbase + "  - " + ex.ToString());
            }
        }

        private Autodesk.Revit.DB.Document theDoc;

    }
}
