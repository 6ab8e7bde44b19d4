using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MProbe
{
    /// <summary>
    /// Shows a read-only report: the model's properties, an HTML or text file (the log, the
    /// status report), or an HTML string (cell details). HTML is shown as its text.
    /// </summary>
    public partial class PropertiesForm : Form
    {
        WindowRestorer windowRestorer;
        public MProbeMainWindow mainWindow;

        public PropertiesForm(Building b)
        {
            InitializeComponent();
            // The model properties come as lines of <Group Name=".."> and
            // <Property Name=".." Value=".."/>; each group becomes a heading over its properties.
            string text = "";
            foreach (string line in b.getModelProperties().Split('\n'))
            {
                Match m = Regex.Match(line, "<(Group|Property) Name=\"([^\"]*)\"(?: Value=\"([^\"]*)\")?");
                if (m.Success && m.Groups[1].Value == "Group")
                    text += (text.Length > 0 ? "\r\n" : "") + WebUtility.HtmlDecode(m.Groups[2].Value) + "\r\n";
                else if (m.Success)
                    text += "    " + WebUtility.HtmlDecode(m.Groups[2].Value) + ": " + WebUtility.HtmlDecode(m.Groups[3].Value) + "\r\n";
            }
            propertiesTextBox.Text = text;
        }

        public PropertiesForm(string title, string file) : this(title, file, "")
        {
        }

        /// <summary>
        /// Shows the file when one is named, otherwise the html given.
        /// </summary>
        public PropertiesForm(string title, string file, string html)
        {
            InitializeComponent();
            Text = title;
            if (file.Length > 0)
            {
                try
                {
                    html = File.ReadAllText(file);
                }
                catch (Exception x)
                {
                    html = x.Message;
                }
            }
            propertiesTextBox.Text = htmlText(html);
        }

        /// <summary>
        /// The text of an HTML page: line breaks for block ends, a dash for each list item and
        /// entities decoded. Text without tags comes back with its lines kept.
        /// </summary>
        private static string htmlText(string html)
        {
            string s = Regex.Replace(html, "<(head|style|script)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (s.IndexOf('<') >= 0)
            {
                s = Regex.Replace(s, "[\r\n]+", " ");
                s = Regex.Replace(s, "<li[^>]*>", "\n  - ", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, "<(br|/p|/h[1-6]|/tr|/div|/ul|/ol|/table)[^>]*>", "\n", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, "</t[dh]>", "\t", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, "<[^>]*>", "");
                s = Regex.Replace(s, "\n\\s*\n(\\s*\n)+", "\n\n");
            }
            return WebUtility.HtmlDecode(s).Trim().Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void PropertiesForm_Shown(object sender, EventArgs e)
        {
            Rectangle bounds = DesktopBounds;
            FormWindowState state = WindowState;
            // mainWindow must be set before the form is shown or closed.
            if (mainWindow.getWindowDefaults(GetType().ToString(), ref bounds, ref state))
            {
                windowRestorer = new WindowRestorer(this, bounds, state);
            }
            propertiesTextBox.Select(0, 0);
        }

        private void PropertiesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            mainWindow.setWindowDefaults(this, GetType().ToString());
        }
    }
}
