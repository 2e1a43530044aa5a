using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;

// Example: does the part of MSI for the OceanCA custom actions, which Mono's installutil cannot do.
// MsiHost install|uninstall KEY=VALUE ...
public static class MsiHost
{
    public static int Main(string[] args)
    {
        if (args.Length < 1 || (args[0] != "install" && args[0] != "uninstall"))
        {
            Console.WriteLine("Usage: MsiHost install|uninstall TARGETDIR=... TARGETVERSION=... [MODULEDIR=... PRODUCTCODE=... PRODUCTNAME=... VERSION=... TARGETPLATFORM=...]");
            return 2;
        }

        // MSI creates every [RunInstaller(true)] type of the custom action assembly and hands each the
        // custom action data.
        List<Installer> installers = new List<Installer>();
        foreach (Type type in typeof(OceanCA.Installer).Assembly.GetTypes())
        {
            RunInstallerAttribute attr = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute), false);
            if (attr == null || !attr.RunInstaller)
                continue;
            Installer installer = (Installer)Activator.CreateInstance(type);
            installer.Context = new InstallContext();
            for (int i = 1; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                installer.Context.Parameters[args[i].Substring(0, eq)] = args[i].Substring(eq + 1);
            }
            installers.Add(installer);
        }

        IDictionary state = new Hashtable();
        Installer current = null;
        try
        {
            foreach (Installer installer in installers)
            {
                current = installer;
                if (args[0] == "install")
                    installer.Install(state);
                else
                    installer.Uninstall(state);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("{0} failed in {1}: {2}", args[0], current.GetType().FullName, ex.Message);
            if (args[0] == "install")
            {
                for (int i = installers.Count - 1; i >= 0; i--)
                {
                    try
                    {
                        installers[i].Rollback(state);
                    }
                    catch (Exception rex)
                    {
                        Console.WriteLine("Rollback failed in {0}: {1}", installers[i].GetType().FullName, rex.Message);
                    }
                }
                Console.WriteLine("Rolled back.");
            }
            return 1;
        }

        if (args[0] == "install")
        {
            foreach (Installer installer in installers)
                installer.Commit(state);
        }
        Console.WriteLine("{0} done.", args[0]);
        return 0;
    }
}
