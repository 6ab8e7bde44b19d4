// Stand-in for an installed NMS-Edit Professional (another program, not had here): it only writes
// the registry values such an installation leaves for the user, which NMSContents (005) reads:
//   HKCU\SOFTWARE\Innovative Technology\NMS-Edit Professional\Installation Folders\<year>
//     "Name" = the update number installed, "Professional" = the installation's data folder name
//   HKCU\Software\BRIVIREN\NMS-Edit Professional\Installation Folders\<year>
//     "WordEnglish" = <folder>/NMS<year>, "WordFrench" = <folder>/DDN<year> (the section documents)
// Usage: NMSEditRegistry <year> <update number> <documents folder>   writes them
//        NMSEditRegistry /remove                                     removes both product keys
using System;
using System.IO;
using Microsoft.Win32;

namespace NMSEditStandIn
{
    public static class NMSEditRegistry
    {
        const string Installed = @"SOFTWARE\Innovative Technology\NMS-Edit Professional";
        const string Word = @"Software\BRIVIREN\NMS-Edit Professional";

        public static int Main(string[] args)
        {
            if (args.Length == 1 && args[0] == "/remove")
            {
                Remove();
                return 0;
            }
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: NMSEditRegistry <year> <update number> <documents folder> | /remove");
                return 1;
            }
            Install(args[0], args[1], args[2]);
            return 0;
        }

        /// <summary>Writes the installation of <paramref name="year"/> with update <paramref name="update"/>.</summary>
        public static void Install(string year, string update, string folder)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Installed + @"\Installation Folders\" + year))
            {
                k.SetValue("Name", update);
                k.SetValue("Professional", "DataInstall");
            }
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Word + @"\Installation Folders\" + year))
            {
                k.SetValue("WordEnglish", Path.Combine(Path.GetFullPath(folder), "NMS" + year));
                k.SetValue("WordFrench", Path.Combine(Path.GetFullPath(folder), "DDN" + year));
            }
        }

        /// <summary>Removes every installation year of both keys.</summary>
        public static void Remove()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Installed, false);
            Registry.CurrentUser.DeleteSubKeyTree(Word, false);
        }
    }
}
