// Stand-in for an installed ArchiCAD 64-bit (a host program that can't be had here): it only
// writes the registry entries an ArchiCAD installation leaves for the user, which the
// PostInstall installer (006) reads:
//   HKEY_USERS\<SID of USERNAME>\Software\GRAPHISOFT\ArchiCAD-64\ArchiCAD <version>.0.0 INT R1\Add-On Manager
//   value "Actual Path" = the add-on folder.
// Usage: ArchiCADRegistry <major version, 16-20> <add-on folder>      writes them
//        ArchiCADRegistry /remove                                      removes the ArchiCAD-64 key
using System;
using System.Security.Principal;
using Microsoft.Win32;

namespace ArchiCADStandIn
{
    public static class ArchiCADRegistry
    {
        const string Root = @"Software\GRAPHISOFT\ArchiCAD-64";

        public static int Main(string[] args)
        {
            if (args.Length == 1 && args[0] == "/remove")
            {
                Remove();
                return 0;
            }
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: ArchiCADRegistry <version> <add-on folder> | /remove");
                return 1;
            }
            Install(args[0], args[1]);
            return 0;
        }

        /// <summary>Writes the Add-On Manager entry of ArchiCAD <paramref name="version"/>.</summary>
        public static void Install(string version, string actualPath)
        {
            using (RegistryKey user = UserKey())
            using (RegistryKey mgr = user.CreateSubKey(Root + @"\ArchiCAD " + version + @".0.0 INT R1\Add-On Manager"))
            {
                mgr.SetValue("Actual Path", actualPath);
            }
        }

        /// <summary>Removes every ArchiCAD-64 version entry of the user.</summary>
        public static void Remove()
        {
            using (RegistryKey user = UserKey())
            {
                user.DeleteSubKeyTree(Root, false);
            }
        }

        // The installer reads the hive of the USERNAME account under HKEY_USERS.
        static RegistryKey UserKey()
        {
            var account = new NTAccount(Environment.GetEnvironmentVariable("USERNAME"));
            string sid = account.Translate(typeof(SecurityIdentifier)).ToString();
            return Registry.Users.CreateSubKey(sid);
        }
    }
}
