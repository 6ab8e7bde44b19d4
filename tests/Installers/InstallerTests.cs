/*
 * Runs the installer classes the way their host does: Host creates one, gives it a fresh
 * InstallContext and name/value parameters, and the test calls Install followed by Commit, or
 * calls Uninstall on a new instance. The tests then check the files written to a temporary folder
 * or under the common application-data folder. RegisterAddin writes one manifest into each version
 * folder it finds. Installer1 copies files into the folder registered through ArchiCADRegistry,
 * refuses to install when nothing is registered, and still uninstalls in that case.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using ArchiCADStandIn;
using PostInstall;
using RegisterRalnoNexDll;
using Xunit;

namespace Tests.Installers
{
    // The installers as the installer host drives them: Context parameters, then Install/Commit
    // or Uninstall. Paths with backslashes resolve through MONO_IOMAP=all (tests/run.sh).
    public class InstallerTests
    {
        /// <summary>
        /// Parameters come in name/value pairs; an odd count makes parameters[i + 1] throw
        /// IndexOutOfRangeException.
        /// </summary>
        static T Host<T>(params string[] parameters) where T : Installer, new()
        {
            var installer = new T();
            installer.Context = new InstallContext();
            for (int i = 0; i < parameters.Length; i += 2)
                installer.Context.Parameters[parameters[i]] = parameters[i + 1];
            return installer;
        }

        static string NewDir()
        {
            // The "N" format is 32 hex digits with no dashes, so every call gets a new folder.
            string dir = Path.Combine(Path.GetTempPath(), "inst" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void RegisterAddinWritesManifestsForInstalledRevitVersionsAndUninstallDropsThem()
        {
            string addins = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/Autodesk/Revit/Addins";
            // Remembered so that the cleanup removes only what this test created.
            bool existed = Directory.Exists(addins);
            // The two version folders that exist are what make the installer write manifests for
            // 2013 and 2016.
            Directory.CreateDirectory(addins + "/2013");
            Directory.CreateDirectory(addins + "/2016");
            string target = NewDir();
            try
            {
                // target is the installer's own DLL path. The manifests name DLLs in the same
                // folder: RalnoNex.dll for 2013 and RalnoNex15.dll for 2016.
                var installer = Host<RegisterAddin>("target", target + "\\RegisterRalnoNexDll.dll");
                installer.Install(new Hashtable());
                installer.Commit(new Hashtable());

                string old = File.ReadAllText(addins + "/2013/RalnoNex.addin");
                Assert.Contains("<Assembly>" + target + "\\RalnoNex.dll</Assembly>", old);
                Assert.Contains("<FullClassName>RalnoNex.RalnoNexAddPanel</FullClassName>", old);
                Assert.Contains("<FullClassName>RalnoNex.BRIVIRENImporter</FullClassName>", old);
                string newer = File.ReadAllText(addins + "/2016/RalnoNex.addin");
                Assert.Contains("<Assembly>" + target + "\\RalnoNex15.dll</Assembly>", newer);
                Assert.Contains("<FullClassName>RalnoNex15.RalnoNexAddPanel15</FullClassName>", newer);
                Assert.Contains("<FullClassName>RalnoNex15.BRIVIRENImporter15</FullClassName>", newer);
                // No folder is created for a version that is not present.
                Assert.False(Directory.Exists(addins + "/2014"));

                // A new instance with no parameters still finds and removes both manifests.
                Host<RegisterAddin>().Uninstall(new Hashtable());
                Assert.False(File.Exists(addins + "/2013/RalnoNex.addin"));
                Assert.False(File.Exists(addins + "/2016/RalnoNex.addin"));
            }
            finally
            {
                // If the Addins folder existed, only the version folders are deleted. Otherwise
                // the folder two levels above Addins, which the test created, goes as a whole.
                Directory.Delete(existed ? addins + "/2013" : Path.GetDirectoryName(Path.GetDirectoryName(addins)), true);
                if (existed) Directory.Delete(addins + "/2016", true);
            }
        }

        [Fact]
        public void PostInstallCopiesTheAddOnIntoEachArchiCADAndUninstallRemovesIt()
        {
            Environment.SetEnvironmentVariable("USERNAME", "Everyone");
            string root = NewDir();
            string target = Path.Combine(root, "target");
            Directory.CreateDirectory(Path.Combine(target, "EN"));
            Directory.CreateDirectory(Path.Combine(target, "FR"));
            File.WriteAllText(Path.Combine(target, "ITIACAddon19.apx"), "add-on");
            File.WriteAllText(Path.Combine(target, "EN", "texts.txt"), "en");
            File.WriteAllText(Path.Combine(target, "FR", "texts.txt"), "fr");
            File.WriteAllText(Path.Combine(target, "CalveTia.xml"), "<rules/>");
            string actual = Path.Combine(root, "AddOns");
            // Registers version 19 with the actual add-on folder, which Install looks up.
            ArchiCADRegistry.Install("19", actual);
            try
            {
                // TargetDir holds the add-on file, the EN and FR text folders and the rules XML,
                // all of which must be copied.
                var installer = Host<Installer1>("TargetDir", target, "FavoritesFolder", root + "/Favorites");
                installer.Install(new Hashtable());
                installer.Commit(new Hashtable());

                string addon = Path.Combine(actual, "BRIVIREN Addon");
                Assert.True(File.Exists(Path.Combine(addon, "ITIACAddon19.apx")));
                Assert.False(File.Exists(Path.Combine(addon, "ITIACAddin.apx")));
                Assert.Equal("en", File.ReadAllText(Path.Combine(addon, "EN", "texts.txt")));
                Assert.Equal("fr", File.ReadAllText(Path.Combine(addon, "FR", "texts.txt")));
                // The rules folder is located by its name pattern; the test takes the first match.
                string rules = Directory.GetDirectories(Path.Combine(root, "Graphisoft"), "IFC Rules *")[0];
                Assert.True(File.Exists(Path.Combine(rules, "CalveTia.xml")));

                // Uninstall gets only FavoritesFolder, so it must find the add-on folder through
                // the registration.
                Host<Installer1>("FavoritesFolder", root + "/Favorites").Uninstall(new Hashtable());
                Assert.False(Directory.Exists(addon));
                Assert.False(File.Exists(Path.Combine(rules, "CalveTia.xml")));
            }
            finally
            {
                ArchiCADRegistry.Remove();
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void PostInstallRefusesToInstallWithoutArchiCADButStillUninstalls()
        {
            Environment.SetEnvironmentVariable("USERNAME", "Everyone");
            ArchiCADRegistry.Remove();
            // With no registration, Install throws InstallException, while Uninstall must return
            // without throwing.
            Assert.Throws<InstallException>(() => Host<Installer1>().Install(new Hashtable()));
            // ArchiCAD uninstalled first: the add-on's own uninstall must still complete.
            Host<Installer1>().Uninstall(new Hashtable());
        }
    }
}
