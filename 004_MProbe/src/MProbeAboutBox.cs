/*
 * An About dialog: it shows the product name and a fixed description, and it reads the version
 * label from the running assembly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace MProbe
{
    public partial class MProbeAboutBox : Form
    {
        public MProbeMainWindow mainWindow;

        public MProbeAboutBox()
        {
            // This has to run first, because versionLabel is created here and its Text is set on
            // the next line.
            InitializeComponent();
            // The version shown is the probe assembly's own.
            versionLabel.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
