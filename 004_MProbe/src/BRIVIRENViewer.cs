/*
 * Shows marked-up text lines in a multi-select list, read from a file (optionally deleted
 * afterwards) or from a string array, and turns the user's selection into tab-formatted paragraph
 * strings. InitializeTheRest fills the list, may replace the tab stops from a leading definition
 * line, and preselects a MATERIAL heading. getParas reads the selected items back with the same
 * stops, cutting text at stop 1 and using getIndent for depth. mainWindow must be set before the
 * form is shown, since Shown and FormClosing restore and save window placement through it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MProbe
{
    public partial class BRIVIRENViewer : Form
    {
        WindowRestorer windowRestorer;
        public MProbeMainWindow mainWindow;
        /// <summary>
        /// Tab stops as 1-based columns; index 0 is column 1, and indexes 1 to 15 can be replaced
        /// by a definition line.
        /// </summary>
        int[] tabs = new int[] { 1, 22, 27, 32, 37, 42, 47, 52, 57, 62, 67, 72, 77, 77, 77, 77 };
        string theFile;
        public BRIVIRENViewer()
        {
            InitializeComponent();
        }
        /// <summary>
        /// When delete is true the file is removed after reading, even if reading failed.
        /// </summary>
        public BRIVIRENViewer(string fn, bool delete)
        {
            InitializeComponent();
            theFile = fn;
            InitializeTheRest(fn, delete, null);
        }
        /// <summary>
        /// With selectAll every item is selected, in addition to the MATERIAL preselection.
        /// </summary>
        public BRIVIRENViewer(string[] thelines, bool selectAll)
        {
            InitializeComponent();
            theFile = "";
            InitializeTheRest("", true, thelines);
            if (selectAll)
            {
                for(int i=0; i<sectionText.Items.Count; i++)
                    sectionText.SelectedIndices.Add(i);
            }
        }
        /// <summary>
        /// A non-empty fn reads that file and ignores contents; an empty fn uses contents. Only the
        /// first line can define tab stops.
        /// </summary>
        void InitializeTheRest(string fn, bool delete, string[] contents)
        {
            sectionText.Items.Clear();
            bool doingTabs = true;
            if (fn.Length > 0)
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fn))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            int c = line.Length > 0 ? line[0] : -1;
                            // The first line is consumed either way: it never reaches the list,
                            // even when it is not a definition.
                            if (doingTabs)
                            {
                                // Characters 6 to 20 set stops 1 to 15 as character code minus 32;
                                // e.g. a character with code 54 sets a stop at column 22.
                                if (c == 0 && line[1] == 3) // reading tab defs
                                {
                                    for (int i = 6; i < 21; i++)
                                        tabs[i - 5] = line[i] - 32;
                                }
                                doingTabs = false;
                            }
                            else if ((c & 0xF0) == 0)
                            {
                                // Codes 0 to 15 pick a tab stop, and the rest of the line is
                                // indented to that column; lines with a higher code, or empty
                                // lines, are dropped.
                                // Example: code 1 with stop 22 gives 21 spaces, so the text starts
                                // in column 22.
                                sectionText.Items.Add(new string(' ', tabs[c & 0x0F] - 1) + line.Substring(1));
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    sectionText.Items.Add("The file could not be read:");
                    sectionText.Items.Add(x.Message);
                }
                if (delete)
                {
                    try { System.IO.File.Delete(fn); }
                    catch (Exception x)
                    {
                        sectionText.Items.Add("The file could not be deleted:");
                        sectionText.Items.Add(x.Message);
                    }
                }
            }
            else
            {
                bool foundTab = false;
                foreach (string inLine in contents)
                {
                    // Here the definition line starts with code 3 and characters 5 to 19 set the
                    // stops. Unlike the file case, a first line that is not a definition is shown.
                    if (doingTabs && inLine.Length > 0 && inLine[0] == 3) // reading tab defs
                    {
                        for (int i = 5; i < 20; i++)
                            tabs[i - 4] = inLine[i] - 32;
                        foundTab = true;
                    }
                    doingTabs = false;
                    if (!foundTab)
                    {
                        string str = inLine;
                        int n = 1;
                        // Each tab pads to the next stop in turn, counted from stop 1. Example: a
                        // tab at index 3 with stop 22 inserts 19 spaces, putting the following
                        // text at index 22. Text already past its stop gets no spaces, and tabs
                        // after the fifteenth use the last stop.
                        while (str.IndexOf('\t') >= 0)
                        {
                            int tnum = str.IndexOf('\t');
                            str = str.Remove(tnum, 1);
                            string repl = new string(' ', Math.Max(tabs[Math.Min(n, 15)] - tnum, 0));
                            str = str.Insert(tnum, repl);
                            n++;
                        }
                        // Only the first backspace is expanded, padding to the stop after the last
                        // one the tabs used.
                        if (str.IndexOf('\b') >= 0)
                        {
                            int tnum = str.IndexOf('\b');
                            str = str.Remove(tnum, 1);
                            string repl = new string(' ', Math.Max(tabs[Math.Min(n, 15)] - tnum, 0));
                            str = str.Insert(tnum, repl);
                            n++;
                        }

                        sectionText.Items.Add(str);
                    }
                    foundTab = false;
                }

            }
            // Preselects the first item longer than 10 characters that starts with '2' and has
            // MATERIAL, in any case, starting before index 7; e.g. "2.1 Materials list" matches
            // with the word at index 4.
            for (int i = 0; i < sectionText.Items.Count; i++)
            {
                string t = sectionText.Items[i].ToString();
                int j = t.ToUpper().IndexOf("MATERIAL");
                if (t.Length > 10 && t[0] == '2' && j < 7 && j >= 0)
                {
                    sectionText.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Fetches saved bounds and state for this form's type name; if any exist, WindowRestorer
        /// applies them.
        /// </summary>
        private void BRIVIRENViewer_Shown(object sender, EventArgs e)
        {
            System.Drawing.Rectangle bounds = DesktopBounds;
            FormWindowState St = WindowState;
            if (mainWindow.getWindowDefaults(GetType().ToString(), ref bounds, ref St))
            {
                windowRestorer = new WindowRestorer(this, bounds, St);
            }            
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Lines shorter than stop 1 are skipped; the rest are cut at stop 1 and trimmed. A piece
        /// that opens a paragraph closes the previous one; other pieces are appended with a space.
        /// Each paragraph takes the indent of its opening line.
        /// </summary>
        public List<string> getParas()
        {
            List<string> ret = new List<string>();
            string str, para = "";
            string indent = "";
            if (parentCheckBox.Checked)
                ret.Add(".1\t«~Type»");
            foreach (string s in sectionText.SelectedItems)
            {
                if (s.Length >= tabs[1])
                {
                    str = s.Substring(tabs[1] - 1);
                    str = str.Trim();
                    // Opening pieces are longer than 3 characters and start with '.' plus a digit,
                    // "SPEC NOTE" or "REDACTEUR".
                    if (str.Length > 3 && ((str[0] == '.' && Char.IsDigit(str[1])) ||
                        str.IndexOf("SPEC NOTE") == 0 || str.IndexOf("REDACTEUR") == 0))
                    {
                        para = checkPara(para);
                        if (para.Length > 0)
                        {
                            ret.Add(indent + para);
                            para = str;
                            indent = getIndent(s);
                        }
                        para = str;
                        indent = getIndent(s);
                    }
                    else para += " " + str;
                }
            }
            para = checkPara(para);
            if(para.Length > 0) ret.Add(indent + para);
            return ret;
        }
        /// <summary>
        /// Paragraphs containing "SPEC NOTE" or "REDACTEUR" become "" and are dropped; one not
        /// starting with '.' gets ".1\t" in front; otherwise the first run of spaces becomes a tab,
        /// e.g. ".2   Concrete" gives ".2\tConcrete". Empty stays empty.
        /// </summary>
        string checkPara(string p)
        {
            if (p.IndexOf("SPEC NOTE") >= 0 || p.IndexOf("REDACTEUR") >= 0) return "";
            if (p.IndexOf('.') != 0 && p.Length > 0) return ".1\t" + p;
            int n = p.IndexOf(' ');
            if (n > 0)
            {
                int n1 = n;
                while (n1 < p.Length && p[n1] == ' ') n1++;
                return p.Substring(0, n) + "\t" + p.Substring(n1);
            }
            return p;
        }
        /// <summary>
        /// n rises each time the spaces after stop 1 reach the column before the next stop. With
        /// default stops, text at index 21 gives 1 and text at index 26 gives 2, the step happening
        /// at index 25. One tab fewer is returned when parentCheckBox is unchecked, matching the
        /// parent entry getParas then omits.
        /// </summary>
        string getIndent(string l)
        {
            int n = 1;
            int m = parentCheckBox.Checked ? 0 : 1;
            for (int i = tabs[1] - 1; i < l.Length && l[i] == ' '; i++)
                if (i >= (tabs[n + 1] - 2)) n++;
            return new string('\t', n - m);
        }
        private void BRIVIRENViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            mainWindow.setWindowDefaults(this, GetType().ToString());
        }

        private void findTextBox_TextChanged(object sender, EventArgs e)
        {
            findButton.Enabled = findTextBox.Text.Length > 0;
        }

        /// <summary>
        /// Searches forward from the item after the selection, wrapping around; with none selected
        /// it starts at item 0. Matching is case-sensitive, the selected item is checked last, and
        /// if the search comes back to it without a hit "Not Found" is shown. An empty list does
        /// nothing.
        /// </summary>
        private void findButton_Click(object sender, EventArgs e)
        {
            int n = sectionText.SelectedIndex;
            if (n < 0) n = sectionText.Items.Count - 1;
            int n1 = n;
            bool keepLooking = sectionText.Items.Count > 0;
            while (keepLooking)
            {
                n1++;
                if (n1 >= sectionText.Items.Count) n1 = 0;
                if (sectionText.Items[n1].ToString().IndexOf(findTextBox.Text) >= 0)
                {
                    sectionText.SelectedIndex = -1; // to force a refresh
                    keepLooking = false;
                    sectionText.SelectedIndex = n1;
                }
                else if (n1 == n) { keepLooking = false; MessageBox.Show("Not Found"); }
            }
        }
    }
}
