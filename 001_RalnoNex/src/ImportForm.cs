/*
 * Shows a tab-separated import file as a checklist of proposed parameter changes to elements of a
 * Revit document, and writes the rows the user picks. loadup reads each line, finds the element
 * and the named parameter (falling back to the element's type), and hands them to makeItem, which
 * fills the row and checks its value. A row's Tag holds its Parameter only while the row can still
 * be applied; the ItemCheck handler, Select all and Apply all read that Tag, and Apply clears it
 * once a write succeeds. The document must be set before loadup runs, because loading already
 * queries it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace RalnoNex
{
    public class ImportForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sub-item positions within a row, in the order makeItem adds them: ELNAME is the item's
        /// own Text at 0 and PAMSG the note at 6. These also match the seven columns added in
        /// InitializeComponent.
        /// </summary>
        enum Index
        {
            ELNAME,
            ELTYPE,
            ELID,
            PANAME,
            PAMODEL,
            PANEW,
            PAMSG
        };
        /// <summary>
        /// Document that every lookup and write goes to. Only the two-argument constructor sets it,
        /// so the parameterless one leaves a form that must not load or apply.
        /// </summary>
        Document theDoc;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button doneButton;
        private ListView theMatrix;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Button allbutton;
        private Button noneButton;
        private Button applyButton;
        private ColumnHeader columnHeader7;
        private Button helpButton;

        public ImportForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// InitializeComponent must run first, since setform writes into the controls it creates,
        /// and theDoc must be set before loadup.
        /// </summary>
        public ImportForm(Document doc, String filename)
        {
            InitializeComponent();
            setform();
            theDoc = doc;
            loadup(filename);
        }


        /// <summary>
        /// Replaces the designer's English captions with localized strings for every column, button
        /// and the window title.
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

        /// <summary>
        /// Only rows still holding a Parameter are checked; the ItemCheck handler would veto the
        /// others anyway.
        /// </summary>
        private void allbutton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem li in theMatrix.Items )
            {
                if( li.Tag != null ) li.Checked = true;
            }
        }

        private void noneButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem li in theMatrix.Items)
            {
                li.Checked = false;
            }
        }

        /// <summary>
        /// Writes every checked, still-applicable row inside one transaction. A row that fails
        /// turns red and keeps its Tag and check, so pressing Apply again retries it.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            if (theMatrix.CheckedItems.Count > 0)
            {
                Transaction theTrans = new Transaction(theDoc, BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.TRANSACTION_NAME));
                theTrans.Start();
                foreach (ListViewItem li in theMatrix.Items)
                {
                    if (li.Checked && li.Tag != null)
                    {
                        Parameter p = (Parameter)li.Tag;
                        String val = li.SubItems[(int)Index.PANEW].Text;
                        try
                        {
                            switch (p.StorageType)
                            {
                                case StorageType.Double:
                                    // The text is parsed as a display value in the parameter's
                                    // units, which is the same form AsValueString shows in the
                                    // model column. Text it rejects fails the row.
                                    if (!p.SetValueString(val)) throw new ArgumentException(BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_BADVAL));
                                    break;
                                // For non-Yes/No integers, Int32.Parse throws on text such as
                                // "12.5", and the catch below marks the row red.
                                case StorageType.Integer:
                                    // 0 is set for the localized "false" word and 1 for "true". Any
                                    // other text leaves the parameter as it was.
                                    if (p.Definition.ParameterType == ParameterType.YesNo)
                                    {
                                        if (val == BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.FALSE)) p.Set(0);
                                        else if (val == BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.TRUE)) p.Set(1);
                                    }
                                    else p.Set(Int32.Parse(val));
                                    break;
                                case StorageType.String:
                                    p.Set(val);
                                    break;
                                // makeItem clears Tag on ElementId rows, so no row loaded through
                                // it reaches this case.
                                case StorageType.ElementId:
                                    break;
                            }
                            // Success. Clear the row, and don't repeat.
                            li.SubItems[(int)Index.PAMODEL].Text = displayvalue(p);
                            li.ForeColor = Color.Gray;
                            li.SubItems[(int)Index.PAMSG].Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_DONE);
                            // With Tag null, ItemCheck refuses any later check, so a written row
                            // cannot be applied twice.
                            li.Tag = null;
                            li.Checked = false;
                        }
                        catch (Exception ex)
                        {
                            li.ForeColor = Color.Red;
                            // The full exception text is appended to the localized error prefix in
                            // the note column.
                            li.SubItems[(int)Index.PAMSG].Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_ERROR) + ex.ToString();
                        }
                    }
                }
                // Errors were caught per row, so the commit keeps every successful write even when
                // some rows failed.
                theTrans.Commit();
            }
        }

        /// <summary>
        /// Scales each column by the ratio of list width to the current total, keeping their
        /// proportions. Example: designer widths 100, 80, 60, 80, 80, 80, 120 total 600; at a list
        /// width of 300 the first column becomes 100*300/600 = 50. Integer division can leave the
        /// sum a few pixels short.
        /// </summary>
        private void ImportForm_Resize(object sender, EventArgs e)
        {
            int totalWidth = 0;
            foreach (ColumnHeader ch in theMatrix.Columns ) totalWidth += ch.Width;
            int rt = 0;
            foreach (ColumnHeader ch in theMatrix.Columns)
            {
                int w = ch.Width * theMatrix.Width / totalWidth;
                rt += w;
                ch.Width = w;
            }
            // Center the button.
            applyButton.Left = (theMatrix.Width - applyButton.Width) / 2;
        }

        /// <summary>
        /// Lines without exactly four tab-separated fields are skipped without a row. Field 0 is
        /// the element id, field 1 the parameter name and field 3 the new value. A non-numeric id
        /// or an unknown element still gives a row, which makeItem marks as not found.
        /// </summary>
        private void loadup(String filename)
        {
            using (System.IO.StreamReader sr = new System.IO.StreamReader(filename))
            {
                theMatrix.CheckBoxes = true;
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    String[] pieces = line.Split('\t');
                    if (pieces.Length == 4)
                    {
                        // Try to parse the element id.
                        int id = 0;
                        if (Int32.TryParse(pieces[0], out id))
                        {
                            // Look for the element.
                            ElementId elid = new ElementId(id);
                            // GetElement returns null when the id names no element in the
                            // document.
                            Element el = theDoc.GetElement(elid);
                            if (el != null)
                            {
                                Parameter p = el.get_Parameter(pieces[1]);
                                if (p == null)
                                {
                                    // Maybe the parameter is on the ElementType
                                    ElementId typeid = el.GetTypeId();
                                    Element type = theDoc.GetElement(typeid);
                                    if (type != null)
                                    {
                                        p = type.get_Parameter(pieces[1]);
                                        theMatrix.Items.Add(makeItem(type, p, pieces));
                                    }
                                    else theMatrix.Items.Add(makeItem(el, null, pieces));
                                }
                                else theMatrix.Items.Add(makeItem(el, p, pieces));
                            }
                            else theMatrix.Items.Add(makeItem(null, null, pieces));
                        }
                        else theMatrix.Items.Add(makeItem(null, null, pieces));
                    }
                }
            }
        }
        /// <summary>
        /// Subroutine to transform an array of strings into a ListViewItem. We only check correctness in a minimal way here.
        /// </summary>
        private ListViewItem makeItem(Element e, Parameter p, String[] cols)
        {
            // The sub-items are added in Index order. code stays '0' for an applicable row,
            // becomes 'F' for a failed one and 'T' when nothing would change.
            ListViewItem li = new ListViewItem();
            li.Text = e == null ? "" : e.Name;
            li.SubItems.Add(e == null || e.Category == null ? "" : e.Category.Name);
            li.SubItems.Add(cols[0]);
            li.SubItems.Add(cols[1]);
            li.SubItems.Add(p == null ? "" : displayvalue(p));
            li.SubItems.Add(cols[3]);
            li.Tag = p;
            String msg = "";

            // If there is anything wrong, mark the row as failed and keep the message.
            Char code = '0';
            if (e == null)
            {
                msg += BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_ELNOTFOUND);
                code = 'F';
            }
            else if (p == null)
            {
                msg += BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_PARAMNOTFOUND);
                code = 'F';
            }
            else if (p.IsReadOnly)
            {
                msg += BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_PARAMREADONLY);
                code = 'F';
            }
            // These type checks assign msg rather than append to it. A read-only Double with
            // unparsable text therefore shows only the bad-value note.
            if (p != null)
            {
                switch (p.StorageType)
                {
                    case StorageType.Double:
                    {
                        Double v = 0;
                        // The text must be a plain number in the current culture; "12.5" passes,
                        // while "12.5 m" fails here even though SetValueString might accept it.
                        if (Double.TryParse(li.SubItems[(int)Index.PANEW].Text, out v)) { }
                        else
                        {
                            msg = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_BADVAL);
                            code = 'F';
                        }
                    } break;
                    case StorageType.Integer:
                        if (p.Definition.ParameterType == ParameterType.YesNo)
                        {
                            // The file spells Yes/No as .F. and .T.; they are rewritten to the
                            // localized words that displayvalue shows and applyButton_Click
                            // compares against. This also lets the same-value test below match the
                            // model column.
                            if (li.SubItems[(int)Index.PANEW].Text == ".F.") li.SubItems[(int)Index.PANEW].Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.FALSE);
                            else if (li.SubItems[(int)Index.PANEW].Text == ".T.") li.SubItems[(int)Index.PANEW].Text = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.TRUE);
                            else
                            {
                                msg = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_BADVAL);
                                code = 'F';
                            }
                        }
                        else
                        {
                            int v = 0;
                            if (int.TryParse(li.SubItems[(int)Index.PANEW].Text, out v))
                            {
                            }
                            else
                            {
                                msg = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_BADVAL);
                                code = 'F';
                            }
                        }
                        break;
                    case StorageType.String:
                        break;
                    case StorageType.ElementId:
                        // ElementId parameters are never applied from the file.
                        msg = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_NOTALLOWED);
                        code = 'F';
                        break;
                }
            }
            // Compares the text of the two cells, so "12.5" differs from a model display such as
            // "12.50 m". 'T' overrides an earlier 'F': a missing element whose new value is empty
            // matches the empty model cell and is greyed rather than red.
            if (li.SubItems[(int)Index.PANEW].Text.CompareTo(li.SubItems[(int)Index.PAMODEL].Text) == 0)
            {
                msg += BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_SAME);
                code = 'T';
            }
            
            // The note is added last, so it lands at PAMSG.
            li.SubItems.Add(msg);
            // Rows that stay at '0' keep their Parameter and the default colour, and only they can
            // be checked.
            if (code == 'T')
            {
                li.ForeColor = Color.Gray;
                li.Tag = null; // We don't need to repeat this one.
            }
            else if (code == 'F')
            {
                li.ForeColor = Color.Red;
                li.Tag = null; // No point in repeating without change.
            }

            return li;
        }

        /// <summary>
        /// Produces the text for the model-value column in the same form the file's values are
        /// compared and entered in.
        /// </summary>
        private string displayvalue(Parameter p)
        {
            String val = "";
            switch (p.StorageType)
            {
                case StorageType.Double:
                    // AsValueString gives the display value with the document's units, which
                    // SetValueString later parses back.
                    val = p.AsValueString();
                    break;
                case StorageType.ElementId:
                    ElementId id = p.AsElementId();
                    // A negative id, such as -1 for an empty reference, is shown as its number;
                    // any other id is looked up and shown by the referenced element's name.
                    if (id.IntegerValue >= 0)
                    {
                        val = theDoc.GetElement(id).Name;
                    }
                    else val = id.IntegerValue.ToString();
                    break;
                case StorageType.Integer:
                    if (p.Definition.ParameterType == ParameterType.YesNo)
                    {
                        val = BRIVIRENStrings.value(p.AsInteger() == 0 ? BRIVIRENStrings.ITIkey.FALSE : BRIVIRENStrings.ITIkey.TRUE);
                    }
                    else val = p.AsInteger().ToString();
                    break;
                case StorageType.String:
                    val = p.AsString();
                    break;
                default:
                    // Covers storage types other than the four handled, such as StorageType.None.
                    val = BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.MSG_UNEXPOSED);
                    break;
            }
            return val;
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so setting NewValue vetoes both user clicks
        /// and code that sets Checked.
        /// </summary>
        private void theMatrix_ItemCheck(Object sender, ItemCheckEventArgs e)
        {
            // For those rows that are not valid for further processing (i.e. Tag == null), reject the check.
            if (theMatrix.Items[e.Index].Tag == null) e.NewValue = CheckState.Unchecked;
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // CodeBase is a file URI; LocalPath turns it into a plain path, and the last backslash
            // is cut to leave the assembly's folder.
            String uriFilepath = new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            uriFilepath = uriFilepath.Remove(uriFilepath.LastIndexOf('\\'));
            uriFilepath = uriFilepath + "\\" + BRIVIRENStrings.value(BRIVIRENStrings.ITIkey.HELPFILENAME);
            try
            {
                // Process.Start opens the file with the shell's associated program; any failure is
                // shown in a message box with the path.
                System.Diagnostics.Process.Start(uriFilepath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error starting help: " + uriFilepath + "  - " + ex.ToString());
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list is anchored on all four sides, so it grows with the form and ImportForm_Resize
        /// rescales its columns. doneButton carries DialogResult.OK, which closes the form when it
        /// is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.doneButton = new System.Windows.Forms.Button();
            this.theMatrix = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.allbutton = new System.Windows.Forms.Button();
            this.noneButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // doneButton
            // 
            this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.doneButton.Location = new System.Drawing.Point(525, 486);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(75, 23);
            this.doneButton.TabIndex = 0;
            this.doneButton.Text = "Done";
            this.doneButton.UseVisualStyleBackColor = true;
            // 
            // theMatrix
            // 
            this.theMatrix.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theMatrix.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.theMatrix.GridLines = true;
            this.theMatrix.Location = new System.Drawing.Point(4, 26);
            this.theMatrix.Name = "theMatrix";
            this.theMatrix.Size = new System.Drawing.Size(605, 449);
            this.theMatrix.TabIndex = 1;
            this.theMatrix.UseCompatibleStateImageBehavior = false;
            this.theMatrix.View = System.Windows.Forms.View.Details;
            this.theMatrix.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.theMatrix_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Element";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "ID";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Parameter";
            this.columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Model Value";
            this.columnHeader5.Width = 80;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "New Value";
            this.columnHeader6.Width = 80;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Note";
            this.columnHeader7.Width = 120;
            // 
            // allbutton
            // 
            this.allbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.allbutton.Location = new System.Drawing.Point(4, 486);
            this.allbutton.Name = "allbutton";
            this.allbutton.Size = new System.Drawing.Size(58, 23);
            this.allbutton.TabIndex = 2;
            this.allbutton.Text = "Select all";
            this.allbutton.UseVisualStyleBackColor = true;
            this.allbutton.Click += new System.EventHandler(this.allbutton_Click);
            // 
            // noneButton
            // 
            this.noneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.noneButton.Location = new System.Drawing.Point(68, 486);
            this.noneButton.Name = "noneButton";
            this.noneButton.Size = new System.Drawing.Size(59, 23);
            this.noneButton.TabIndex = 3;
            this.noneButton.Text = "Clear all";
            this.noneButton.UseVisualStyleBackColor = true;
            this.noneButton.Click += new System.EventHandler(this.noneButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.applyButton.Location = new System.Drawing.Point(264, 486);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 4;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.Location = new System.Drawing.Point(435, 486);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(75, 23);
            this.helpButton.TabIndex = 5;
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 516);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.noneButton);
            this.Controls.Add(this.allbutton);
            this.Controls.Add(this.theMatrix);
            this.Controls.Add(this.doneButton);
            this.Name = "ImportForm";
            this.Text = "ImportForm";
            this.Resize += new System.EventHandler(this.ImportForm_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
