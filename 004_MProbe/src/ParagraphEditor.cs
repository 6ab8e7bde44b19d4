/*
 * Dialog that edits a matrix's paragraph template as rich text, where fields are written as «name»
 * and optional phrases as [text], and shows a live preview. The constructor loads the template,
 * notes, field list and section choices from the matrix, group and building. Every text change
 * re-applies paragraph indents, refreshes the preview through the matrix's getFormattedPara and
 * records the previous RTF for undo. Key, selection and drag handlers keep «» fields whole and
 * start new numbered lines. OK writes template, name, section and notes back to the matrix; other
 * buttons manage group formulas or import text through a BRIVIRENViewer dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using CalcEngine;
using System.Text.RegularExpressions;

namespace MProbe
{
    public partial class ParagraphEditor : System.Windows.Forms.Form
    {

        /// <summary>
        /// Objects passed to the constructor; theMatrix is the one edited here, and OKButton_Click
        /// writes the results back into it.
        /// </summary>
        private Group theGroup;
        private Matrix theMatrix;
        private Building theBuilding;
        /// <summary>
        /// Tab stops in pixels, 25 apart, used both as SelectionTabs and as hanging indents. A line
        /// with n leading tabs gets tabs[n + 1], so n must stay at 9 or below to index within these
        /// 11 entries.
        /// </summary>
        public static int[] tabs = new int[] { 0, 25, 50, 75, 100, 125, 150, 175, 200, 225, 250 };
        private WindowRestorer windowRestorer;
        /// <summary>
        /// Must be set by the caller before the form is shown, because the Shown and FormClosing
        /// handlers and the child editors use it.
        /// </summary>
        public MProbeMainWindow mainWindow;
        /// <summary>
        /// Set while richTextEditBox_SelectionChanged moves the selection itself, so the
        /// SelectionChanged events that those moves raise return at once instead of re-entering.
        /// </summary>
        private bool inSelectionChecking;
        /// <summary>
        /// Built from the building's code number; its items list is indexed in step with
        /// sectionListcomboBox, which OKButton_Click relies on.
        /// </summary>
        private SectionList Sections;
        /// <summary>
        /// RTF of the last recorded state. The "\v" value marks that nothing is recorded yet, so
        /// the first TextChanged, which comes from loading the template in InitializeTheRest,
        /// pushes nothing and only stores the loaded text.
        /// </summary>
        private string lastText = "\v";
        /// <summary>
        /// Both stacks hold whole RTF snapshots of the editor, not deltas.
        /// </summary>
        private Stack<string> undostack = new Stack<string>();
        private Stack<string> redostack = new Stack<string>();
        /// <summary>
        /// True while undo or redo assigns Rtf, so the TextChanged it triggers neither pushes a
        /// snapshot nor clears the redo stack.
        /// </summary>
        bool undoAction;

        public ParagraphEditor(Group g, Matrix m, Building b)
        {
            InitializeComponent();
            theGroup = g;
            theMatrix = m;
            theBuilding = b;
            // Runs after the three fields are set, since it reads the matrix, group and building.
            InitializeTheRest();
        }

        private void InitializeTheRest()
        {
            // Gives the buttons consecutive images, skipping separators. The 11 buttons match the
            // 11 images in toolbar order, so reordering toolbar items changes which image each
            // button shows.
            int imageIndex = 0;
            paragraphEditorToolStrip.ImageList = ParagraphEditorImageList;
            for (int i = 0; i < paragraphEditorToolStrip.Items.Count; i++)
            {
                if (paragraphEditorToolStrip.Items[i].GetType() == typeof(ToolStripButton)) // The separators count as Items but can't be buttons
                {
                    ((ToolStripButton)paragraphEditorToolStrip.Items[i]).ImageIndex = imageIndex++;
                }
            }
            toolStripRedoButton.Enabled = false;
            toolStripUndoButton.Enabled = false;

            // Assigning Rtf or Text raises TextChanged, which formats the lines, fills the preview
            // and stores the first undo snapshot. An empty template starts with a single line
            // numbered ".1" followed by a tab.
            if (theMatrix.rtfParaTemplate.Length > 0)
            {
                richTextEditBox.Rtf = theMatrix.rtfParaTemplate;
            }
            else
            {
                richTextEditBox.Text = ".1\t";
                richTextEditBox.SelectionStart = 4;
            }
            notesBox.Rtf = theMatrix.RTFNotes;
            fieldsListBox.Items.Clear();
            // Matrix columns come first, then group formulas prefixed with "=". Other handlers use
            // that prefix to tell formulas apart, and strip it to get the formula key.
            fieldsListBox.Items.AddRange(theMatrix.columns.ToArray());
            
            foreach (KeyValuePair<string, string> kv in theGroup.Formulas)
            {
                fieldsListBox.Items.Add("=" + kv.Key);
            }
            // Nothing is selected at start, so insert, edit and remove begin disabled until
            // fieldsListBox_SelectedIndexChanged enables them.
            fieldsListBox.SelectedIndex = -1;
            toolStripInsertFieldButton.Enabled = false;
            editFormulaProperty.Enabled = false;
            removeFormulaProperty.Enabled = false;
            richTextEditBox.AllowDrop = true;
            richTextEditBox.DragDrop += new DragEventHandler(richTextEditBox_dragdrop);
            richTextEditBox.DragEnter += new DragEventHandler(richTextEditBox_dragenter);
            nameTextBox.Text = theMatrix.Name;
            // The section of the matrix, if any, will take precedence over its objects.
            string defaultSection;
            // The matrix's own section wins. Otherwise findaSection looks at the property whose
            // name is the building's "Keynote" key property value; "none" is the fallback.
            Sections = new SectionList(theBuilding.getCodenum());
            defaultSection = "none";
            if (theMatrix.section.Length > 0)
            {
                defaultSection = theMatrix.section;
            }
            else
            {
                defaultSection = findaSection(theBuilding.KeyPropertyValue("Keynote"));
            }
            Sections.setDDL(sectionListcomboBox, defaultSection, theMatrix.section);
            // The debug box is shown only under a debugger. When it is checked, the preview shows
            // the raw RTF of the editor instead of the formatted paragraph.
            debugcheckBox.Visible = System.Diagnostics.Debugger.IsAttached;
        }

        /// <summary>
        /// Walks theMatrix.guids in order and reads the named property of each one's type element
        /// from the group. It returns the first non-empty value, and "none" when every value is
        /// empty or there are no guids.
        /// </summary>
        private string findaSection(string field)
        {
            // analyze the given property of the objects in the matrix and return the first non-empty value, or none if not found
            foreach (string gd in theMatrix.guids)
            {
                string pv = theGroup.getTypeElement(gd).getProperty(field).getValue();
                if (pv.Length > 0) return pv;
            }
            return "none";
        }

        /// <summary>
        /// Re-applies paragraph formatting to every line on each change, then updates the preview
        /// and the undo history. The selection is moved to each line start to set formatting there,
        /// so the user's selection is saved first and restored after the loop.
        /// </summary>
        private void richTextEditBox_TextChanged(object sender, EventArgs e)
        {
            int saveStart = richTextEditBox.SelectionStart;
            int saveLeng = richTextEditBox.SelectionLength;
            int lpos = 0;
            string rt = richTextEditBox.Text;
            // lpos is 0 for the first line and then the index of each '\n'; the loop ends when
            // IndexOf returns -1. Example: after "\n\t\t.1\tText" the two tabs give indi 2, so
            // wrapped text hangs at tabs[3] = 75 pixels, the stop just past the number.
            while (lpos >= 0)
            {
                richTextEditBox.SelectionStart = lpos + 1;
                richTextEditBox.SelectionLength = 0;
                int fpos = lpos + 1;
                for (; fpos < rt.Length && rt[fpos] == '\t'; fpos++) ;
                int indi = fpos - lpos - 1;
                richTextEditBox.SelectionIndent = 0;
                richTextEditBox.SelectionHangingIndent = tabs[indi + 1];
                richTextEditBox.SelectionTabs = tabs;
                lpos = rt.IndexOf('\n', lpos + 1);
            }
            richTextEditBox.SelectionStart = saveStart;
            richTextEditBox.SelectionLength = saveLeng;

            if (debugcheckBox.Checked)
            {
                richTextResultsBox.Text = richTextEditBox.Rtf;
            }
            else
            {
                richTextResultsBox.Rtf = formattedResults(richTextEditBox.Rtf);
            }
           
            // A normal edit pushes the previous snapshot, empties the redo stack and makes the
            // current RTF the new lastText. Example: typing "a" then "b" leaves two snapshots on
            // the undo stack: the loaded text and the text with "a".
            if (!undoAction)
            {
                if (lastText != "\v") undostack.Push(lastText);
                redostack.Clear();
                toolStripRedoButton.Enabled = false;
                toolStripUndoButton.Enabled = (undostack.Count > 0);
                lastText = richTextEditBox.Rtf;
            }
        }

        /// <summary>
        /// Preview text comes from the matrix, which fills the template's fields using the group.
        /// </summary>
        private string formattedResults(string patternText)
        {
            return theMatrix.getFormattedPara(patternText, theGroup);
        }

        /// <summary>
        /// Ctrl+B and Ctrl+U flip one style bit with XOR on the selection's style, but build the
        /// font from the editor's base family and size. Ctrl+V goes through the custom paste.
        /// Ctrl+Z and Ctrl+Y use the snapshot stacks only when their buttons are enabled, and
        /// suppress the key so the box's own undo does not also run. Ctrl+W and Ctrl+X leave
        /// Handled false, so the box handles them as usual.
        /// </summary>
        private void richTextEditBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                FontStyle fs = richTextEditBox.SelectionFont.Style;
                switch (e.KeyCode)
                {
                case Keys.B:
                    fs ^= FontStyle.Bold;
                    richTextEditBox.SelectionFont = new System.Drawing.Font(richTextEditBox.Font.FontFamily, richTextEditBox.Font.Size, fs);
                    break;
                case Keys.U:
                    fs ^= FontStyle.Underline;
                    richTextEditBox.SelectionFont = new System.Drawing.Font(richTextEditBox.Font.FontFamily, richTextEditBox.Font.Size, fs);
                    break;
                case Keys.V:
                    toolStripPasteButton_Click(sender, e);
                    e.Handled = true;
                    break;
                case Keys.Z:
                    if (toolStripUndoButton.Enabled) toolStripUndoButton_Click(sender, null);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Y:
                    if (toolStripRedoButton.Enabled) toolStripRedoButton_Click(sender, null);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
                case Keys.W:
                    break;
                case Keys.X:
                    break;
                default:
                    break;
                }
            }
            else if (!e.Alt && !e.Shift)
            {
                // Return starts a new numbered line one level deeper. It first finds the line
                // start, skips leading tabs and an optional ".digit" plus tab, and moves a caret
                // that sits inside that prefix to just after it.
                if (e.KeyCode == Keys.Return)
                {
                    string rt = richTextEditBox.Text;
                    int fpos = richTextEditBox.SelectionStart;
                    for (; fpos > 0 && rt[fpos - 1] != '\n'; fpos--) ;
                    int sol = fpos; // Start of line
                    for (; fpos < rt.Length && rt[fpos] == '\t'; fpos++) ;
                    if (fpos < rt.Length && rt[fpos] == '.')
                    {
                        fpos++;
                        if (fpos < rt.Length && rt[fpos] >= '0' && rt[fpos] <= '9')
                        {
                            fpos++;
                            if (fpos < rt.Length && rt[fpos] == '\t')
                            {
                                fpos++;
                            }
                        }
                    }
                    if (richTextEditBox.SelectionStart >= sol && richTextEditBox.SelectionStart <= fpos)
                    {
                        richTextEditBox.SelectionStart = fpos;
                    }
                    // The indent is the count of tabs after the newline before the caret's line,
                    // and indent + 1 tabs are inserted. Example: on "\n\t.1\tText" indent is 1, so
                    // "\n\t\t.1\t" replaces the selection. On the first line bol is 0 and counting
                    // starts at index 1.
                    int bol = rt.LastIndexOf('\n', Math.Max(fpos - 1, 0));
                    if (bol < 0) bol = 0;
                    int fnote = bol + 1;
                    for (; fnote < rt.Length && rt[fnote] == '\t'; fnote++) ;
                    int indent = fnote - bol - 1;
                    string newpara = "\n";
                    for (fnote = 0; fnote <= indent; fnote++)
                    {
                        newpara += "\t";
                    }
                    newpara += ".1\t";
                    richTextEditBox.SelectedText = newpara;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Back)
                {
                    // With the caret right after '»', moving it onto '»' raises SelectionChanged,
                    // which widens the selection to the whole «…» field. The default Backspace
                    // that follows then removes the field as one unit.
                    if (richTextEditBox.SelectionLength == 0 && richTextEditBox.SelectionStart > 0)
                    {
                        string rt = richTextEditBox.Text;
                        int curPos = richTextEditBox.SelectionStart - 1;
                        if (rt[curPos] == '»') richTextEditBox.SelectionStart = curPos;
                    }
                    e.Handled = false;
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // Mirrors the Backspace case: when the caret sits on '«', it is stepped past
                    // it and the selection handler adjusts the selection before the default Delete
                    // runs.
                    string rt = richTextEditBox.Text;
                    int curPos = richTextEditBox.SelectionStart;
                    if (richTextEditBox.SelectionLength == 0 && curPos < rt.Length - 1)
                    {
                        if (rt[curPos] == '«') richTextEditBox.SelectionStart = curPos + 1;
                    }
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Re-running the text handler switches the preview between raw RTF and formatted output at
        /// once.
        /// </summary>
        private void debugcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            richTextEditBox_TextChanged(sender, e);
        }

        /// <summary>
        /// Same toggle as Ctrl+B. The button's CheckOnClick state is kept in step with the text by
        /// richTextEditBox_SelectionChanged.
        /// </summary>
        private void toolStripBoldButton_Click(object sender, EventArgs e)
        {
            FontStyle fs = richTextEditBox.SelectionFont.Style;
            fs ^= FontStyle.Bold;
            richTextEditBox.SelectionFont = new System.Drawing.Font(richTextEditBox.Font.FontFamily, richTextEditBox.Font.Size, fs);
        }

        private void toolStripUnderlineButton_Click(object sender, EventArgs e)
        {
            FontStyle fs = richTextEditBox.SelectionFont.Style;
            fs ^= FontStyle.Underline;
            richTextEditBox.SelectionFont = new System.Drawing.Font(richTextEditBox.Font.FontFamily, richTextEditBox.Font.Size, fs);
        }

        /// <summary>
        /// Keeps the bold and underline buttons in step with the selection, and widens a selection
        /// that starts or ends inside a «…» field to cover the whole field. Example: in
        /// "ab«Name»cd" a caret at 4 is widened to start 2, length 6, which selects "«Name»".
        /// </summary>
        private void richTextEditBox_SelectionChanged(object sender, EventArgs e)
        {
            if (!inSelectionChecking)
            {
                inSelectionChecking = true;
                toolStripBoldButton.Checked = richTextEditBox.SelectionFont.Bold;
                toolStripUnderlineButton.Checked = richTextEditBox.SelectionFont.Underline;
                string rt = richTextEditBox.Text;
                int fpos = richTextEditBox.SelectionStart;
                int lpos = fpos + richTextEditBox.SelectionLength - 1;
                if (fpos < rt.Length && fpos > 0)
                {
                    fpos--;
                    // The search back stops at the nearest marker of either kind. Finding '»'
                    // means the caret is after a field, not inside one, so the start is left
                    // alone; the forward search does the same for the end.
                    for (; fpos > 0 && (rt[fpos] != '«' && rt[fpos] != '»'); fpos--) { }
                    if (rt[fpos] == '«')
                    {
                        richTextEditBox.SelectionStart = fpos;
                        richTextEditBox.SelectionLength = lpos - richTextEditBox.SelectionStart + 1;
                    }
                    for (; lpos < rt.Length && (rt[lpos] != '«' && rt[lpos] != '»'); lpos++) { }
                    if (lpos < rt.Length && rt[lpos] == '»')
                    {
                        richTextEditBox.SelectionLength = lpos - richTextEditBox.SelectionStart + 1;
                    }
                }
                inSelectionChecking = false;
            }
        }

        private void toolStripCopyButton_Click(object sender, EventArgs e)
        {
            richTextEditBox.Copy();
        }

        /// <summary>
        /// Text is checked line by line. Any line with tabs followed by a dot, digits and more
        /// text, such as "Item\t.12 Bar", sends the whole clipboard through BRIVIRENViewer, and its
        /// paragraphs replace all of the editor's text. Anything else is pasted at the caret;
        /// clipboards without text are ignored.
        /// </summary>
        private void toolStripPasteButton_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                string[] tlines = Clipboard.GetText().Split('\n');
                bool itlike = false;
                string pattern = @"^.*\t+\.\d+\b.+";
                foreach (string cl in tlines)
                {
                    if (cl.Length > 0 && Regex.IsMatch(cl, pattern))
                    {
                        itlike = true;
                        break;
                    }
                }
                if (itlike)
                {
                    BRIVIRENViewer tv = new BRIVIRENViewer(tlines, true);
                    List<string> pl = tv.getParas();
                    string clip = "";
                    foreach (string p in pl)
                    {
                        clip += p + '\n';
                    }
                    richTextEditBox.Text = clip;
                    tv.Dispose();
                }
                else
                {
                    richTextEditBox.Paste();
                }
            }
        }

        private void toolStripCutButton_Click(object sender, EventArgs e)
        {
            richTextEditBox.Cut();
        }

        /// <summary>
        /// Edit and remove apply only to formula entries, which are the items starting with "=".
        /// </summary>
        private void fieldsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selx = fieldsListBox.SelectedIndex;
            toolStripInsertFieldButton.Enabled = (selx >= 0);
            if (selx >= 0)
            {
                string item = fieldsListBox.Items[selx].ToString();
                editFormulaProperty.Enabled = (item.IndexOf('=') == 0);
                removeFormulaProperty.Enabled = (item.IndexOf('=') == 0);
            }
        }

        /// <summary>
        /// Wraps the chosen entry in field markers and puts it over the selection. Example: column
        /// "Width" becomes "«Width»" and formula "=Area" becomes "«=Area»"; that second form is
        /// what removeFormulaProperty_Click searches for in templates.
        /// </summary>
        private void toolStripInsertFieldButton_Click(object sender, EventArgs e)
        {
            if (fieldsListBox.SelectedIndex >= 0)
            {
                string insertStr = (string)fieldsListBox.SelectedItem;
                insertStr = '«' + insertStr + '»';
                richTextEditBox.SelectedText = insertStr;
            }
        }

        private void fieldsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            toolStripInsertFieldButton_Click(sender, e);
        }

        /// <summary>
        /// Each single left click starts a drag carrying the «…» form of the selected item.
        /// DoDragDrop returns only when the drag ends, so the button states are refreshed
        /// afterwards.
        /// </summary>
        private void fieldsListBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                string dds = '«' + (string)fieldsListBox.SelectedItem + '»';
                fieldsListBox.DoDragDrop(dds, DragDropEffects.Copy | DragDropEffects.Move);
                toolStripInsertFieldButton.Enabled = (fieldsListBox.SelectedIndex >= 0);
                int selx = fieldsListBox.SelectedIndex;
                if (selx >= 0)
                {
                    string item = fieldsListBox.Items[selx].ToString();
                    editFormulaProperty.Enabled = (item.IndexOf('=') == 0);
                    removeFormulaProperty.Enabled = (item.IndexOf('=') == 0);
                }
            }
        }
        /// <summary>
        /// Only string data is accepted, and only as a copy.
        /// </summary>
        private void richTextEditBox_dragenter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.String"))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// When the drop point is inside a «…» field, or failing that inside a [ ] phrase, that
        /// whole span is selected first, so the dropped text replaces it instead of landing inside
        /// it.
        /// </summary>
        private void richTextEditBox_dragdrop(object sender, DragEventArgs e)
        {
            if (richTextEditBox.SelectionLength == 0) // for some reason, it changes the start but not the length, with dd
            {
                if (!isaField(true))
                {
                    isanOption(true);
                }
            }
            richTextEditBox.SelectedText = e.Data.GetData("System.String").ToString();
        }

        /// <summary>
        /// Scans back from the caret, starting at the character under it, until a tab, '«' or '»'.
        /// The caret is in a field only if the scan stops on '«'. Example: in "«Name» x" a caret at
        /// 3 reaches '«' at 0 and returns true, while a caret on '»' returns false. A caret at the
        /// end of the text is never in a field.
        /// </summary>
        private bool isaField(bool selectIt)
        {
            // Logic to determine if the cursor position is in a field. 
            // If selectIt is true, then the field will be selected
            int i = richTextEditBox.SelectionStart;
            for (; i >= 0 && i < richTextEditBox.Text.Length && (richTextEditBox.Text[i] != '\t' && richTextEditBox.Text[i] != '«' && richTextEditBox.Text[i] != '»'); i--) ;
            if (i >= 0 && i < richTextEditBox.Text.Length && richTextEditBox.Text[i] == '«')
            {
                if (selectIt)
                {
                    int j = i;
                    // The forward search stops at the last character. The selection is made only
                    // when a closing '»' is found, but true is returned either way.
                    for (; j < richTextEditBox.Text.Length - 1 && richTextEditBox.Text[j] != '»'; j++) ;
                    if (richTextEditBox.Text[j] == '»')
                    {
                        richTextEditBox.SelectionStart = i;
                        richTextEditBox.SelectionLength = j - i + 1;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same scan as isaField, with '[' and ']' in place of the field markers.
        /// </summary>
        private bool isanOption(bool selectIt)
        {
            // Logic to determine if the cursor position is in an optional phrase. 
            // If selectIt is true, then the option will be selected
            int i = richTextEditBox.SelectionStart;
            for (; i >= 0 && i < richTextEditBox.Text.Length && (richTextEditBox.Text[i] != '\t' && richTextEditBox.Text[i] != '[' && richTextEditBox.Text[i] != ']'); i--) ;
            if (i >= 0 && i < richTextEditBox.Text.Length && richTextEditBox.Text[i] == '[')
            {
                if (selectIt)
                {
                    int j = i;
                    for (; j < richTextEditBox.Text.Length - 1 && richTextEditBox.Text[j] != ']'; j++) ;
                    if (richTextEditBox.Text[j] == ']')
                    {
                        richTextEditBox.SelectionStart = i;
                        richTextEditBox.SelectionLength = j - i + 1;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A section must be chosen before anything is written. Setting DialogResult closes the
        /// modal dialog with OK, while Cancel leaves the matrix untouched.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (sectionListcomboBox.SelectedIndex < 0) // no section selected
            {
                MessageBox.Show(BRIVIRENLogger.getString("matrix_nosection"));
                return;
            }
            theMatrix.rtfParaTemplate = richTextEditBox.Rtf;
            theMatrix.Name = nameTextBox.Text;
            theMatrix.section = Sections.items[sectionListcomboBox.SelectedIndex].number;
            theMatrix.sectionTitle = Sections.items[sectionListcomboBox.SelectedIndex].title;
            theMatrix.RTFNotes = notesBox.Rtf;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// When the name changes to one another matrix in the group already uses, the old name is
        /// restored unless the user answers Yes.
        /// </summary>
        private void nameTextBox_Leave(object sender, EventArgs e)
        {
            if (theMatrix.Name != nameTextBox.Text && theGroup.findMatrix(nameTextBox.Text) != null
                && MessageBox.Show(BRIVIRENLogger.getString("matrix_exists"),
                                   "", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                nameTextBox.Text = theMatrix.Name;
            }
        }
        /// <summary>
        /// Bounds are restored only when the main window has saved defaults under this form's type
        /// name. The restorer is kept in a field for the form's lifetime.
        /// </summary>
        private void ParagraphEditor_Shown(object sender, EventArgs e)
        {
            // Restore window size, if any saved.
            //
            Rectangle cr = this.DesktopBounds;
            FormWindowState cs = this.WindowState;
            if (mainWindow.getWindowDefaults(this.GetType().ToString(), ref cr, ref cs))
            {
                windowRestorer = new WindowRestorer(this, cr, cs);
            }
        }

        private void ParagraphEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save window size.
            //
            mainWindow.setWindowDefaults(this, this.GetType().ToString());
        }

        /// <summary>
        /// Picks the first free name made of the base string plus a counter. Example: when base+"0"
        /// and base+"1" already exist, base+"2" is offered. The list gets "=" plus the name the
        /// editor returns, which may differ from the one offered.
        /// </summary>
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
                string fname = '=' + editor.getName();
                fieldsListBox.Items.Add(fname);
            }
            editor.Dispose();
        }

        /// <summary>
        /// The "=" prefix is stripped to look up the formula text that the editor opens with.
        /// </summary>
        private void editFormulaProperty_Click(object sender, EventArgs e)
        {
            string fname = fieldsListBox.SelectedItem.ToString().Substring(1); // remove the = to find the formula.
            FormulaPropertyEditor editor = new FormulaPropertyEditor(theGroup, theMatrix, theBuilding, fname, theGroup.Formulas[fname])
            {
                mainWindow = mainWindow
            };
            editor.ShowDialog();
            editor.Dispose();
            richTextEditBox_TextChanged(sender, e); // Just in case the name changed, the rtf did, too.
        }

        /// <summary>
        /// Counts matrices in the group that use the formula. Tables count when Omitted holds the
        /// "="-prefixed name set to false; paragraph matrices count when their template RTF
        /// contains that name. Example: a template holding "«=Area»" blocks removal of "=Area" and
        /// reports a count of 1.
        /// </summary>
        private void removeFormulaProperty_Click(object sender, EventArgs e)
        {
            int usecount = 0;
            string fname = fieldsListBox.SelectedItem.ToString();
            foreach (Matrix mp in theGroup.matrixList)
            {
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
                // Formulas is keyed without the "=", while the list and the templates use it.
                theGroup.Formulas.Remove(fname.Substring(1));
                fieldsListBox.Items.Remove(fieldsListBox.SelectedItem);
                richTextEditBox_TextChanged(sender, e);
            }
        }

        /// <summary>
        /// Imports text and turns it into paragraphs. Outside stand-alone mode a section must be
        /// chosen first, and cancelling returns. The text comes from the host callback when
        /// callbacks are active, and from a file otherwise. On OK the viewer's paragraphs replace
        /// all of the editor's text.
        /// </summary>
        private void toolStripGetTextButton_Click(object sender, EventArgs e)
        {
            string tlines = "";
            int textPointer = 0;
            string chs = "";
            bool fromCallback = false;

            if (! ModelProbe.isStandAlone)
            {
                SectionChooser sc = new SectionChooser(sectionListcomboBox);
                sc.Location = new Point(Location.X + 250, Location.Y + 4);
                if (sc.ShowDialog() == DialogResult.OK)
                {
                    chs = Sections.items[sc.chosenSection()].number;
                }
                sc.Dispose();
                if (chs.Length == 0) return;
            }

            if (! ModelProbe.isStandAlone && WrapperCallback.callbackAreCallbacksActive())
            {
                WrapperCallback.callbackGetSectionText(theBuilding.getCodenum(), chs, ref textPointer);
                // The callback hands back a pointer; zero means no text, which leaves tlines empty
                // so no viewer opens.
                if (textPointer != 0) tlines = BRIVIRENLogger.StringFromPointer(textPointer);
                fromCallback = true;
            }
            else
            {
                openFileDialog1.Filter = "Master Files|*.MAS|Doc files|*.DOC|RTF Files|*.RTF|All Files|*.*";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // For a non-RTF file, tlines stays the single file name, and the viewer
                    // receives it as one string.
                    tlines = openFileDialog1.FileName;
                    if (isRTFFile(openFileDialog1.FileName))
                    {
                        using (new BRIVIRENWaitCursor())
                        {
                            // The RTF is laid out in the hidden box and rebuilt as plain lines
                            // from screen positions. Any change of Y starts a new line, and a
                            // line's leading tab count is the index of its X in the sorted list
                            // ls, which starts as {1}.
                            WorkingRichTextBox.LoadFile(tlines, RichTextBoxStreamType.RichText);
                            tlines = "";
                            int lasty = -1;
                            int yinc = -1;
                            string currLine = "";
                            List<int> ls = new List<int>();
                            ls.Add(1);
                            for (int i = 0; i < WorkingRichTextBox.Text.Length; i++)
                            {
                                char c = WorkingRichTextBox.Text[i];
                                if (c != '\r' && c != '\n') // stop newline interpolation
                                {
                                    Point p = WorkingRichTextBox.GetPositionFromCharIndex(i);
                                    if (p.Y != lasty && lasty >= 0)
                                    {
                                        tlines += currLine + '\n';
                                        // ls is re-sorted whenever a new X appears, so the tab
                                        // count depends only on positions seen so far. Example:
                                        // lines at X 1 and X 40 get 0 and 1 tabs; a later line at
                                        // X 20 gets 1 tab, and X 40 lines after it get 2.
                                        if (!ls.Contains(p.X))
                                        {
                                            ls.Add(p.X);
                                            ls.Sort();
                                        }
                                        // yinc is the first character's font height, used as one
                                        // line height. Example: yinc 20 and a jump from Y 20 to Y 60
                                        // give yd 2, so one blank line goes before the new line.
                                        int yd = (p.Y - lasty) / yinc;
                                        currLine = new string('\n', yd > 0 ? yd - 1 : 0) + new string('\t', ls.IndexOf(p.X)) + c.ToString();
                                        lasty = p.Y;
                                    }
                                    else
                                    {
                                        if (lasty < 0)
                                        {
                                            if (!ls.Contains(p.X))
                                            {
                                                ls.Add(p.X);
                                                ls.Sort();
                                            }
                                            currLine = new string('\t', ls.IndexOf(p.X));
                                            WorkingRichTextBox.Select(i, 1);
                                            yinc = WorkingRichTextBox.SelectionFont.Height;
                                        }
                                        currLine += c.ToString();
                                        lasty = p.Y;
                                    }
                                }
                            }
                            // The last line has no Y change after it, so it is appended here.
                            tlines += currLine + '\n';
                        }
                    }
                }
                fromCallback = false;
            }

            // Do the BRIVIRENViewer which presents a table which transforms into paragraphs.
            //
            if (tlines.Length > 0)
            {
                // Text with several lines is split and passed with false; a single line goes in
                // whole with the fromCallback flag.
                BRIVIRENViewer tv;
                if (tlines.IndexOf('\n') >= 0)
                {
                    tv = new BRIVIRENViewer(tlines.Split('\n'), false);
                }
                else
                {
                    // Single line, assume it is a guid from navis.
                    //
                    tv = new BRIVIRENViewer(tlines, fromCallback);
                }
                tv.mainWindow = mainWindow;
                if (tv.ShowDialog() == DialogResult.OK)
                {
                    List<string> pl = tv.getParas();
                    string clip = "";
                    foreach (string p in pl)
                    {
                        clip += p + '\n';
                    }
                    richTextEditBox.Text = clip;

                }
                tv.Dispose();
            }
        }
        /// <summary>
        /// An RTF file is one whose first line contains "rtf" after position 0, as in the usual
        /// "{\rtf1" header. An empty file returns false.
        /// </summary>
        private bool isRTFFile(string fn)
        {
            using (StreamReader sr = new StreamReader(fn))
            {
                string line = sr.ReadLine();
                if (line != null && line.IndexOf("rtf") > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Widens a double-click selection to the whole [ ] phrase, brackets included. Example: in
        /// "x [big] y", selecting "big" (start 3) finds ']' at 6, so the start moves to 2 with
        /// length 5, giving "[big]". The second branch covers a selection that starts on '['
        /// itself.
        /// </summary>
        private void richTextEditBox_DoubleClick(object sender, EventArgs e)
        {
            // Select an optional phrase under the mouse.
            //
            base.OnDoubleClick(e);
            int p2;
            if (richTextEditBox.SelectionStart > 1 && richTextEditBox.Text[richTextEditBox.SelectionStart - 1] == '[')
            {
                p2 = richTextEditBox.SelectionStart + richTextEditBox.SelectionLength;
                for (; p2 < richTextEditBox.Text.Length && richTextEditBox.Text[p2] != ']'; p2++) ;
                p2 = (p2 - richTextEditBox.SelectionStart + 2);
                richTextEditBox.SelectionStart--;
                richTextEditBox.SelectionLength = p2;
            }
            else if (richTextEditBox.SelectionStart < richTextEditBox.Text.Length && richTextEditBox.Text[richTextEditBox.SelectionStart] == '[')
            {
                p2 = richTextEditBox.SelectionStart + 1;
                for (; p2 < richTextEditBox.Text.Length && richTextEditBox.Text[p2] != ']'; p2++) ;
                p2 = (p2 - richTextEditBox.SelectionStart + 1);
                richTextEditBox.SelectionLength = p2;
            }
        }

        private void toolStripIndentButton_Click(object sender, EventArgs e)
        {
            indenter(true);
        }
        /// <summary>
        /// Adds or removes one tab at the start of each line the selection touches; a line counts
        /// when its preceding '\n' lies in middle. left ends just before the newline that opens the
        /// caret's line, when one is found after index 0, so that line is included.
        /// </summary>
        private void indenter(bool indent)
        {
            string s = richTextEditBox.Text;
            int ss = richTextEditBox.SelectionStart;
            int os = ss;
            int sl = richTextEditBox.SelectionLength;
            int slshift = 0;
            if (ss >= s.Length) ss = s.Length - 1;
            int se = ss + richTextEditBox.SelectionLength + 1;
            if (se >= s.Length) se = s.Length;
            if (ss > 0)
            {
                int epl = s.LastIndexOf('\n', ss - 1, ss);
                if (epl > 0)
                {
                    ss = epl - 1;
                    slshift = 1;
                }
            }
            string left = s.Substring(0, ss + 1);
            string middle;
            if (se >= s.Length)
            {
                // When the selection reaches the end of the text, the last character is left out
                // of middle, so a newline that ends the text gets no tab.
                middle = s.Substring(ss + 1, Math.Max(se - ss - 2, 0));
            }
            else
            {
                int mla = se - ss - 2;
                if (mla < 0) mla = 0;
                middle = s.Substring(ss + 1, mla);
            }
            // The tabs are put in or taken out in place, from the last newline of middle back, so
            // the text and its formatting stay as they are everywhere else. The text-changed
            // handler runs once, after the last one.
            richTextEditBox.TextChanged -= richTextEditBox_TextChanged;
            // Working from the end back keeps left.Length + i + 1 correct for earlier newlines,
            // since each edit shifts only text after it. Unindent removes a tab only where one
            // directly follows the newline.
            for (int i = middle.Length - 1; i >= 0; i--)
            {
                if (middle[i] != '\n') continue;
                if (indent)
                {
                    richTextEditBox.Select(left.Length + i + 1, 0);
                    richTextEditBox.SelectedText = "\t";
                }
                else if (i + 1 < middle.Length && middle[i + 1] == '\t')
                {
                    richTextEditBox.Select(left.Length + i + 1, 1);
                    richTextEditBox.SelectedText = "";
                }
            }
            richTextEditBox.TextChanged += richTextEditBox_TextChanged;
            richTextEditBox_TextChanged(richTextEditBox, EventArgs.Empty);
            // midl.Length - 1 is the number of newlines in middle, one per changed line. Example
            // for indent: two changed lines with slshift 1 move the start right by 1 and lengthen
            // the selection by 1, the second line's tab.
            string[] midl = middle.Split('\n');
            if (indent)
            {
                richTextEditBox.SelectionStart = os + slshift;
                richTextEditBox.SelectionLength = sl + midl.Length - slshift - 1;
            }
            else
            {
                richTextEditBox.SelectionStart = os - slshift;
                richTextEditBox.SelectionLength = sl - midl.Length + slshift + 1;
            }
        }

        private void toolStripUnIndentButton_Click(object sender, EventArgs e)
        {
            indenter(false);
        }

        /// <summary>
        /// The current snapshot moves to redo and the top undo snapshot is restored. The
        /// TextChanged this raises still reformats and refreshes the preview but records nothing,
        /// so lastText is set here instead. The stack is non-empty because the button and Ctrl+Z
        /// act only when undo is enabled.
        /// </summary>
        private void toolStripUndoButton_Click(object sender, EventArgs e)
        {
            undoAction = true;
            redostack.Push(lastText);
            richTextEditBox.Rtf = undostack.Pop();
            lastText = richTextEditBox.Rtf;
            toolStripUndoButton.Enabled = (undostack.Count > 0);
            toolStripRedoButton.Enabled = true;
            undoAction = false;
        }

        /// <summary>
        /// Mirror of undo: the current snapshot goes to the undo stack and the top redo snapshot is
        /// restored.
        /// </summary>
        private void toolStripRedoButton_Click(object sender, EventArgs e)
        {
            undoAction = true;
            undostack.Push(lastText);
            richTextEditBox.Rtf = redostack.Pop();
            lastText = richTextEditBox.Rtf;
            toolStripUndoButton.Enabled = true;
            toolStripRedoButton.Enabled = (redostack.Count > 0);
            undoAction = false;
        }
    }
}
