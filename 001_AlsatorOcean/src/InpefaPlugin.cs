/*
 * Describes the plug-in to the Ocean host: its identity, descriptive text, trust and the one
 * module it loads. Name and DeploymentFolder are both built from the two private strings. The
 * folder also appends the executing assembly's version, and the plug-in id pairs the class's full
 * name with that assembly's version.
 */
using System.Collections.Generic;
using System;
using System.Reflection;
using Slb.Ocean.Core;

namespace Alsator.Ocean
{
    /// <summary>
    /// Plugin for the Inpefa log tool.  Defines a single module.
    /// </summary>
    public class InpefaPlugin : Plugin
    {
        #region Private data
        private readonly string companyName = "ALSATOR";
        private readonly string productName = "INPEFA Log Transform";
        #endregion


        #region Plugin Members

        public override string AppVersion
        {
            get { return "2014.1"; }
        }

        public override string Author
        {
            get { return "Developed for ALSATOR by Northwind Plugin Works Ltd"; }
        }

        public override string Contact
        {
            get { return "support@plugin-vendor.example"; }
        }

        public override IEnumerable<PluginIdentifier> Dependencies
        {
            get { return null; }
        }

        public override string Description
        {
            get
            {
                return "INPEFA Log Transform: The proper method for stratigraphic well correlation.";
            }
        }

        public override string ImageResourceName
        {
            get { return null; }
        }

        public override Uri PluginUri
        {
            get { return new Uri("http://www.plugin-vendor.example/"); }
        }

        public override IEnumerable<ModuleReference> Modules
        {
            // Yielding a single ModuleReference makes InpefaModule the only module this plug-in
            // offers to the host.
            get { yield return new ModuleReference(typeof(InpefaModule)); }
        }

        public override string Name
        {
            get { return companyName + " " + productName; }
        }

        public override PluginIdentifier PluginId
        {
            // Because the version comes from the assembly, the id changes whenever the assembly
            // version changes, even though the class name stays the same.
            get { return new PluginIdentifier(typeof(InpefaPlugin).FullName, typeof(InpefaPlugin).Assembly.GetName().Version); }
        }

        public override ModuleTrust Trust
        {
            get { return new ModuleTrust("Northwind Plugin Works Ltd", "0b4443e5b3c96d95"); }
        }

        public override string DeploymentFolder
        {
            get
            {
                // A backslash separates a folder named by the company string from a subfolder
                // named by the product string, a space and the four-part assembly version.
                return companyName +
                    "\\" + productName + " " +
                    Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        #endregion
    }
}
