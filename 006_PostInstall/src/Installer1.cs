/*
 * Installer custom action that puts an ArchiCAD add-on in place for each ArchiCAD-64 version
 * registered in the hive of the user named by the USERNAME environment variable. Install only
 * checks that at least one version is registered. Commit matches each version key name against the
 * plugin table. For each match it copies the add-on, its EN and FR language folders, and a rules
 * XML file, using the TargetDir and FavoritesFolder context parameters. Uninstall deletes the
 * add-on folder and the rules file found by the same path rules, and Rollback removes nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Security.Permissions;
using System.Security.Principal;
using Microsoft.Win32;
using System.IO;
using System.Collections.Generic;

namespace PostInstall
{
    [RunInstaller(true)]
    public partial class Installer1 : Installer
    {
        /// <summary>
        /// Maps a version number to the add-on file's base name, and Commit appends ".apx" to that
        /// name. A key matches a version subkey when " key." appears in its name, so " 19." picks
        /// key 19.
        /// </summary>
        Dictionary<string,string> plugins = new Dictionary<string,string>();
        public Installer1()
        {
            InitializeComponent();
            plugins.Add("16","ITIACAddin");
            plugins.Add("17","ITIACAddon17");
            plugins.Add("18","ITIACAddon18");
            plugins.Add("19","ITIACAddon19");
            plugins.Add("20","ITIACAddon20");
        }
        [SecurityPermission(SecurityAction.Demand)]
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // Throwing here aborts the installation before Commit runs, when no ArchiCAD-64
            // versions are registered for this user.
            string[] sversions = ArchiCADVersions();
            if(sversions.Length == 0)
            {
                throw new InstallException("ArchiCAD 64 is not installed on this computer [install]");
            }
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
            string[] sversions = ArchiCADVersions();
            if(sversions.Length == 0)
            {
                throw new InstallException("ArchiCAD 64 is not installed on this computer [commit]");
            }
            // This is the user's hive under HKEY_USERS, opened by SID, not Registry.CurrentUser.
            RegistryKey current = getCurrentUserRegistry();
            foreach(string sCADver in sversions)
            {
                foreach(KeyValuePair<string,string> k in plugins)
                {
                    // The space before and the dot after the key keep "16" from matching inside a
                    // longer number such as " 116.".
                    if(sCADver.IndexOf(" "+k.Key+".") >= 0)
                    {
                        RegistryKey addon_mgr = current.OpenSubKey(@"Software\GRAPHISOFT\ArchiCAD-64\" + sCADver+@"\Add-On Manager");
                        if(addon_mgr == null)
                        {
                            // A missing Add-On Manager key aborts the whole commit, even if other
                            // versions were already handled.
                            throw new InstallException("ArchiCAD "+k.Key+" is not ready to install add-ons. Please initialize the Add-on manager in ArchiCAD.");
                        }
                        string actual = (string)addon_mgr.GetValue("Actual Path");
                        addon_mgr.Close();
                        if(actual == null)
                        {
                            // The key exists but holds no "Actual Path" value, which is treated
                            // the same as a missing key.
                            throw new InstallException("ArchiCAD "+k.Key+" is not ready to install add-ons. Please initialize the Add-on manager in ArchiCAD.");
                        }
                        string addin = actual + @"\BRIVIREN Addon";
                        if (!Directory.Exists(addin))
                        {
                            // The folder is created first so the copies below have a destination.
                            Directory.CreateDirectory(addin);
                        }
                        // Copy Add-On into Add-On Manager's Actual Path
                        string targetdir = Context.Parameters["TargetDir"];
                        // The pattern is an exact file name, so only that one .apx file is copied
                        // from TargetDir, replacing any existing copy.
                        Copyall(targetdir, addin, k.Value + ".apx");

                        // Copy the language files into the Add-On destination folder
                        CopyDir(targetdir, addin, "EN");
                        // Each language folder is created if needed and given every file from the
                        // same-named folder in TargetDir, without subfolders.
                        CopyDir(targetdir, addin, "FR");
                            
                        // Copy the custom rules file into the IFC Rules Folder
                        string favfolder = Context.Parameters["FavoritesFolder"];
                        // The test is "> 0", so a path that begins with "Favorites" is left
                        // unchanged.
                        if (favfolder.IndexOf("Favorites") > 0)
                        {
                            // To get Graphisoft folder, need to index of "Favorites" so select string before it and add Graphisoft. 
                            favfolder = favfolder.Substring(0, favfolder.IndexOf("Favorites")) + "Graphisoft";
                        }
                        // This takes 10 characters of the version key name starting at index 12,
                        // and throws ArgumentOutOfRangeException on names shorter than 22
                        // characters.
                        string graphisoftdir = favfolder + @"\IFC Rules " + sCADver.Substring(12, 10);
                        if (!Directory.Exists(graphisoftdir))
                        {
                            Directory.CreateDirectory(graphisoftdir);
                        }
                        // The same rules file is copied into each matched version's folder.
                        Copyall(targetdir, graphisoftdir, "CalveTia.xml");
                    }
                }
            }            
            current.Close();
        }

        /// <summary>
        /// Returns the subkey names under ArchiCAD-64, or an empty array when that key is absent,
        /// and closes every key it opens.
        /// </summary>
        private string[] ArchiCADVersions()
        {
            RegistryKey current = getCurrentUserRegistry();
            RegistryKey gs = current.OpenSubKey(@"Software\GRAPHISOFT\ArchiCAD-64");
            current.Close();
            if (gs == null)
            {
                return new string[0];
            }
            else
            {
                string[] names = gs.GetSubKeyNames();
                gs.Close();
                return names;
            }
        }


        /// <summary>
        /// Resolves USERNAME to an account SID with NTAccount.Translate, which throws if the name
        /// cannot be mapped. It then opens HKEY_USERS\SID read-only, which gives null if that hive
        /// is not loaded.
        /// </summary>
        private RegistryKey getCurrentUserRegistry()
        {
            string userName = Environment.GetEnvironmentVariable("USERNAME");
            var account = new System.Security.Principal.NTAccount(userName);
            var sid = (SecurityIdentifier)account.Translate(typeof(SecurityIdentifier));
            return Registry.Users.OpenSubKey(sid.ToString());
        }
        /// <summary>
        /// The subfolder is created in the destination, and then the top-level files from the
        /// same-named source subfolder are copied into it.
        /// </summary>
        private void CopyDir(string targetdir, string mydir, string subdir)
        {
            string targetSubDir = Path.Combine(targetdir,subdir);
            string mySubDir = Path.Combine(mydir,subdir);
            if (!Directory.Exists(mySubDir))
            {
                Directory.CreateDirectory(mySubDir);
            }
            Copyall(targetSubDir, mySubDir, "*.*");
        }
        /// <summary>
        /// targetdir is the source and mydir the destination. The delete is needed because
        /// File.Copy without overwrite throws when the destination already exists.
        /// </summary>
        private void Copyall(string targetdir, string mydir, string pat)
        {
            foreach (string source in Directory.GetFiles(targetdir, pat))
            {
                string dest = Path.Combine(mydir, Path.GetFileName(source));
                if (File.Exists(dest))
                {
                    File.Delete(dest);
                }                                                
                File.Copy(source, dest);                
            }
        }

        /// <summary>
        /// Only the base bookkeeping runs, and files copied by Commit stay in place.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand)]
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        [SecurityPermission(SecurityAction.Demand)]
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            string[] sversions = ArchiCADVersions();
            // With ArchiCAD already removed there is nothing left to find, and the add-on itself
            // still uninstalls.
            if(sversions.Length == 0)
            {
                return;
            }
            RegistryKey current = getCurrentUserRegistry();
            foreach (string sCADver in sversions)
            {
                foreach(KeyValuePair<string,string> k in plugins)
                {
                    if(sCADver.IndexOf(" "+k.Key+".") >= 0)
                    {
                        RegistryKey addon_mgr = current.OpenSubKey(@"Software\GRAPHISOFT\ArchiCAD-64\" + sCADver+@"\Add-On Manager");
                        // Unlike Commit, a missing key or value is skipped here, so the rules file
                        // below is still removed.
                        if(addon_mgr != null)
                        {
                            string actual = (string)addon_mgr.GetValue("Actual Path");
                            addon_mgr.Close();
                            if(actual != null)
                            {
                                string addin = actual + @"\BRIVIREN Addon";
                                if (Directory.Exists(addin))
                                {
                                    // The recursive delete also removes the EN and FR folders and
                                    // anything else in the add-on folder.
                                    Directory.Delete(addin, true);
                                }
                            }
                        }
                        // Remove the custom rules file from the IFC Rules Folder
                        string favfolder = Context.Parameters["FavoritesFolder"];
                        if (favfolder.IndexOf("Favorites") > 0)
                        {
                            favfolder = favfolder.Substring(0, favfolder.IndexOf("Favorites")) + "Graphisoft";
                        }
                        // This is the same derivation as in Commit, so it finds the folder the
                        // rules file was copied to.
                        string graphisoftdir = favfolder + @"\IFC Rules " + sCADver.Substring(12, 10);
                        string rulesFile = Path.Combine(graphisoftdir, "CalveTia.xml");
                        if (File.Exists(rulesFile))
                        {
                            File.Delete(rulesFile);
                        }
                    }
                }
            }
            current.Close();
        }

        /// <summary>
        /// Disposes the designer's component container when called from Dispose().
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
