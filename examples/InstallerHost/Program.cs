// Example installer host: does what Windows Installer or InstallUtil does for an installer
// assembly, and no more. Mono's installutil.exe hands an installer no parameters, so this loads
// the assembly, gives each [RunInstaller(true)] class a Context whose Parameters hold the
// /key=value arguments as given, and runs Install then Commit, or Uninstall with /u.
// Usage: InstallerHost <installer assembly> [/u] [/key=value ...]
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

namespace InstallerHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: InstallerHost <installer assembly> [/u] [/key=value ...]");
                return 1;
            }
            bool uninstall = false;
            var context = new InstallContext();
            for (int i = 1; i < args.Length; i++)
            {
                string arg = args[i].TrimStart('/', '-');
                int eq = arg.IndexOf('=');
                if (eq < 0 && (arg == "u" || arg == "uninstall"))
                    uninstall = true;
                else if (eq > 0)
                    context.Parameters[arg.Substring(0, eq)] = arg.Substring(eq + 1);
            }
            foreach (Type type in Assembly.LoadFrom(args[0]).GetTypes())
            {
                var run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (run == null || !run.RunInstaller)
                    continue;
                var installer = (Installer)Activator.CreateInstance(type);
                installer.Context = context;
                IDictionary state = new Hashtable();
                if (uninstall)
                {
                    installer.Uninstall(state);
                }
                else
                {
                    installer.Install(state);
                    installer.Commit(state);
                }
                Console.WriteLine((uninstall ? "Uninstalled " : "Installed ") + type.FullName);
            }
            return 0;
        }
    }
}
