/*
 * Holds the registration data read from an install parameter file for one target config file:
 * modules to add or remove, the trusts they name, and probing paths. Callers fill the three lists
 * through the getters. The lookups scan a list in order and take the first match, by trust name or
 * by a templog file name.
 */
using System.Collections.Generic;
using System.IO;

namespace OceanCA
{
    /// <summary>
    /// One module entry. The shorter constructors default Name to an empty string and IsRegister to
    /// true.
    /// </summary>
    public class Module
    {
        public string RegistrationString { get; set; }
        public string Name { get; set; }
        public string TrustName { get; set; }
        public bool IsRegister { get; set; }

        public Module(string registrationString, string trustName)
            : this (registrationString, trustName, string.Empty)
        {

        }

        public Module(string registrationString, string trustName, string name)
            : this(registrationString, trustName, name, true)
        {

        }
        public Module(string registrationString, string trustName, string name, bool isRegister)
        {
            this.RegistrationString = registrationString;
            this.TrustName = trustName;
            this.Name = name;
            this.IsRegister = isRegister;
        }
    }

    public class Trust
    {
        /// <summary>
        /// Trust name given to a module entry that has no trustName attribute.
        /// </summary>
        public const string Default = "Default";

        public string Name { get; set; }
        public string PublicKeyToken { get; set; }

        public Trust(string name)
            : this(name, string.Empty)
        {

        }

        public Trust(string name, string publicKeyToken)
        {
            this.Name = name;
            this.PublicKeyToken = publicKeyToken;
        }
    }

    public class Configuration
    {
        /// <summary>
        /// Also used as the dictionary key for such elements, so every element without a filename
        /// merges into one Configuration.
        /// </summary>
        public const string DefaultFileName = "petrel.exe.config";

        public string ConfigFileName { get; set; }

        public List<Module> Modules
        {
            get { return this.modules; }
        }

        public List<Trust> Trusts
        {
            get { return this.trusts; }
        }

        public List<string> ProbingPaths
        {
            get { return this.probingPaths; }
        }


        private List<Module> modules = new List<Module>();
        private List<Trust> trusts = new List<Trust>();
        private List<string> probingPaths = new List<string>();


        public Configuration()
        {
           
        }

        public bool ContainsTrustByName(string trustName)
        {
            foreach (Trust trust in this.trusts)
                if (trust.Name == trustName)
                    return true;

            return false;
        }

        /// <summary>
        /// Names are compared ordinally and case-sensitively. With duplicate names the first trust
        /// in list order wins, and null comes back when none matches.
        /// </summary>
        public Trust FindTrustByName(string trustName)
        {
            foreach (Trust trust in this.trusts)
                if (trust.Name == trustName)
                    return trust;

            return null;
        }

        /// <summary>
        /// Determines if the templog belongs to a configured module and returns whether that module is to be registered.
        /// </summary>
        /// <param name="templogname"></param>
        /// <returns></returns>
        public bool IsRegisterModuleByTemplogName(string templogname)
        {
            if (string.IsNullOrEmpty(templogname))
                return false;

            // The extension check is case-sensitive, so a name ending in ".TEMPLOG" returns false.
            if (!templogname.EndsWith(".templog"))
                return false;

            // Example: "C:\dir\Foo.templog" gives "Foo, ", which matches a registration string
            // "Foo, Lib" but not "FooBar, Lib", because the comma and space must follow the bare
            // name. The first matching module decides the result.
            string moduleArgument = Path.GetFileNameWithoutExtension(templogname) + ", ";

            foreach (Module module in modules)
                if (module.RegistrationString.StartsWith(moduleArgument))
                    return module.IsRegister;

            return false;


        }
    }
}
