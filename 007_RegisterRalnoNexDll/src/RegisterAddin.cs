/*
 * Writes and removes Revit add-in manifests as an installer component. On commit it builds the
 * Addins base path under the machine-wide application data folder and calls writeto for each
 * version from 2012 to 2017. writeto fills the placeholders in manifestLines with the install
 * directory, taken from the "target" context parameter, and with a DLL suffix. It writes
 * RalnoNex.addin only into version folders that already exist. Uninstall calls drop for the same
 * six versions to delete that file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Configuration.Install;

namespace RegisterRalnoNexDll
{
    /// <summary>
    /// RunInstaller(true) lets installer tools discover and run this class when the assembly is
    /// installed.
    /// </summary>
    [RunInstaller(true)]
    public class RegisterAddin : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;

        public RegisterAddin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Install adds nothing to the base step; manifest writing is left to Commit.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        public override void Commit(System.Collections.IDictionary savedState)
        {
            base.Commit(savedState);
            // Manifests are written here, after base.Commit, so they are created only once the
            // installation has been committed.
            string mainPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            mainPath = mainPath + "\\Autodesk\\Revit\\Addins";
            writeto(mainPath, "2012","");
            writeto(mainPath, "2013", "");
            writeto(mainPath, "2014", "");
            // From 2015 on, the "15" suffix makes the manifest name RalnoNex15.dll and
            // class RalnoNex15.RalnoNexAddPanel15.
            writeto(mainPath, "2015", "15");
            writeto(mainPath, "2016", "15");
            writeto(mainPath, "2017", "15");
        }

        /// <summary>
        /// Actual work done at installation, 
        /// </summary>
        /// <param name="mainPath">main path to installation, hard-coded</param>
        /// <param name="version">key directory tag or number, e.g. 2014 for Revit 2014, hard-coded</param>
        /// <param name="appendix">dll name suffix, 15 for Revit 2015 and above, hard-coded</param>
        private void writeto(string mainPath, string version, string appendix)
        {
            if (System.IO.Directory.Exists(mainPath + "\\" + version))
            {
                // Cutting the "target" parameter at its last backslash keeps only its directory
                // part, e.g. X\Y\Z.dll becomes X\Y.
                string thepath = Context.Parameters["target"];
                thepath = thepath.Substring(0, thepath.LastIndexOf('\\'));
                // This StreamWriter constructor creates or overwrites RalnoNex.addin, so running
                // again replaces an earlier manifest instead of appending to it.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(mainPath + "\\" + version + "\\RalnoNex.addin"))
                {
                    foreach (string line in manifestLines)
                    {
                        string filled = line;
                        // Each '%' becomes the install directory, so with directory D and appendix
                        // "15" the Assembly line ends up as D\RalnoNex15.dll.
                        while (filled.IndexOf('%') > 0)
                            filled = filled.Substring(0, filled.IndexOf('%')) + thepath + filled.Substring(filled.IndexOf('%') + 1);
                        // An empty appendix just removes '@', giving RalnoNex.dll.
                        while (filled.IndexOf('@') > 0)
                            filled = filled.Substring(0, filled.IndexOf('@')) + appendix + filled.Substring(filled.IndexOf('@') + 1);
                        // Lines are written in manifestLines order, giving one manifest with an
                        // Application entry and a Command entry.
                        file.WriteLine(filled);
                    }
                }
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            string mainPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            mainPath = mainPath + "\\Autodesk\\Revit\\Addins";
            // Every version is tried whether or not it received a manifest; drop does nothing
            // where no RalnoNex.addin exists.
            drop(mainPath, "2012");
            drop(mainPath, "2013");
            drop(mainPath, "2014");
            drop(mainPath, "2015");
            drop(mainPath, "2016");
            drop(mainPath, "2017");
        }

        /// <summary>
        /// Actual work done at uninstallation, 
        /// </summary>
        /// <param name="mainPath">main path to installation, hard-coded</param>
        /// <param name="version">key directory tag or number, e.g. 2014 for Revit 2014, hard-coded</param>
        private static void drop(string mainPath, string version)
        {
            // Only this one file name is removed, so other add-in manifests in the same version
            // folder stay in place.
            if (System.IO.File.Exists(mainPath + "\\" + version + "\\RalnoNex.addin"))
                System.IO.File.Delete(mainPath + "\\" + version + "\\RalnoNex.addin");
        }

        protected override void Dispose(bool disposing)
        {
            // The container made in InitializeComponent is released only on explicit disposal; the
            // base installer then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container that Dispose later releases; the constructor calls this
        /// when the installer is built.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region xml content
        /// <summary>
        /// Content of registration file
        /// </summary>
        private static string[] manifestLines = new string[] {	"<?xml version=\"1.0\" encoding=\"utf-8\"?>",
														"<RevitAddIns>",
														"  <AddIn Type=\"Application\">",
														"    <Name>RalnoNexAddPanel</Name>",
														"    <Assembly>%\\RalnoNex@.dll</Assembly>",
														"    <AddInId>2304afd6-be7f-44e6-8c82-1c977c36d792</AddInId>",
														"    <FullClassName>RalnoNex@.RalnoNexAddPanel@</FullClassName>",
														"    <VendorId>BRIVIREN</VendorId>",
														"    <VendorDescription>Example Vendor Inc, www.vendor.example</VendorDescription>",
														"  </AddIn>",
														"  <AddIn Type=\"Command\">",
														"    <Assembly>%\\RalnoNex@.dll</Assembly>",
														"    <AddInId>102a5d67-b632-4049-9b5f-c010fd4eafaf</AddInId>",
														"    <FullClassName>RalnoNex@.BRIVIRENImporter@</FullClassName>",
														"    <VendorId>BRIVIREN</VendorId>",
														"    <Text>BRIVIREN Spec Edit Importer</Text>",
														"    <Description>\"Imports changes from SpecEdit\"</Description>",
														"    <VisibilityMode>AlwaysVisible</VisibilityMode>",
														"    <Discipline>Any</Discipline>",
														"    <LanguageType>Unknown</LanguageType>",
														"  </AddIn>",
														"</RevitAddIns>"};
        #endregion
    }
}
