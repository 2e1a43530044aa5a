/*
 * Runs as a custom action during Windows Installer install, rollback and uninstall to register or
 * remove plug-in modules in the host application's config files. Install and Uninstall both copy
 * the installer context parameters into fields and rebuild the configurations dictionary from
 * InstallModule.xml in the target folder. They then either drive the host's registration tool
 * through reflection or edit each config file's XML directly. Next they register or unregister the
 * plug-in when a product code is given, and they write per-module log files when a module folder
 * is given. The reflected assemblies and types are cached in fields, so later calls reuse the
 * first load.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;

/**
 * @file  Installer.cs
 * @brief Installer main module
 */

namespace OceanCA
{
    /// <summary>
    /// Installer Class with Ocean specific Methods
    /// </summary>
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Private Attributes
        /// </summary>
        private string installDir = string.Empty;
        /// <summary>
        /// Upper-cased platform name. When set, GetPlatform turns it into an underscore suffix for
        /// the environment variable that locates the host's home folder.
        /// </summary>
        private string targetPlatform = string.Empty;
        /// <summary>
        /// Folder that receives the generated log files. When it is empty, no logs are written.
        /// </summary>
        private string moduleDir = string.Empty;
        /// <summary>
        /// Version inserted into the environment variable names that locate the host's home folder.
        /// </summary>
        private string targetVersion = string.Empty;
        /// <summary>
        /// Plug-in registration and unregistration run only when this is non-empty.
        /// </summary>
        private string productCode = string.Empty;
        private string productDisplayName = string.Empty;
        private string productVersion = string.Empty;

        /// <summary>
        /// Keyed by config file name, so several Configuration elements naming the same file feed
        /// one entry.
        /// </summary>
        private Dictionary<string, Configuration> configurations = new Dictionary<string, Configuration>();

        /// <summary>
        /// Loaded lazily by LoadRegisterPlugin and LoadRegisterModule and reused by this instance.
        /// A Type field stays null when its assembly lacks the expected type.
        /// </summary>
        Assembly registerPluginAssembly = null;
        Assembly registerModuleAssembly = null;
        Type pluginInstallerType = null;
        Type moduleInstallerType = null;

        /// <summary>
        /// Install routine - required by MSI
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(IDictionary stateSaver)
        {
            // TARGETDIR and TARGETVERSION are read without a presence check, unlike the optional
            // values below, which fall back to an empty string.
            this.installDir = Context.Parameters["TARGETDIR"];
            this.targetVersion = Context.Parameters["TARGETVERSION"];
            this.moduleDir = Context.Parameters.ContainsKey("MODULEDIR") ? Context.Parameters["MODULEDIR"] : string.Empty;
            this.productCode = Context.Parameters.ContainsKey("PRODUCTCODE") ? Context.Parameters["PRODUCTCODE"] : string.Empty;
            this.productDisplayName = Context.Parameters.ContainsKey("PRODUCTNAME") ? Context.Parameters["PRODUCTNAME"] : string.Empty;
            this.productVersion = Context.Parameters.ContainsKey("VERSION") ? Context.Parameters["VERSION"] : string.Empty;
            // Upper-casing keeps the variable name built from it stable, so "x64" and "X64" both
            // give "_X64".
            this.targetPlatform = Context.Parameters.ContainsKey("TARGETPLATFORM") ? Context.Parameters["TARGETPLATFORM"].ToUpperInvariant() : string.Empty;

            // Must run before the registration steps, because all of them read the configurations
            // dictionary this fills.
            LoadParameterFile(true);

            // Without the host's registration tool the config file is edited by hand.
            if (LoadRegisterModule())
                RegisterModule(true);
            else
                RegisterModuleByHand();
            if (!string.IsNullOrEmpty(this.productCode))
            {
                RegisterPlugin(true);
            }

            // The log step also filters templogs through the configurations just loaded, so only
            // files of listed modules get logs.
            if (!string.IsNullOrEmpty(this.moduleDir))            
                CreateLogFiles(true);            
        }


        /// <summary>
        /// Rollback routine - undoes the registration by uninstalling.
        /// </summary>
        /// <param name="savedState"></param>
        public override void Rollback(IDictionary savedState)
        {
            // Reuses the whole uninstall path, which reads the context parameters again and
            // reloads the parameter file.
            this.Uninstall(savedState);
        }

        /// <summary>
        /// Uninstall routine - required by MSI
        /// </summary>
        /// <param name="savedState"></param>
        public override void Uninstall(IDictionary savedState)
        {
            // productVersion is not read here. An uninstall log therefore takes its version from
            // the templog's "Module version:" line, or stays empty unless an earlier Install on
            // this instance set it.
            this.installDir = Context.Parameters["TARGETDIR"];
            this.targetVersion = Context.Parameters["TARGETVERSION"];
            this.moduleDir = Context.Parameters.ContainsKey("MODULEDIR") ? Context.Parameters["MODULEDIR"] : string.Empty;
            this.productCode = Context.Parameters.ContainsKey("PRODUCTCODE") ? Context.Parameters["PRODUCTCODE"] : string.Empty;
            this.targetPlatform = Context.Parameters.ContainsKey("TARGETPLATFORM") ? Context.Parameters["TARGETPLATFORM"].ToUpperInvariant() : string.Empty;

            // With register false, probing paths marked allowUninstallation="false" are left out
            // of the lists, so the removal steps never see them.
            LoadParameterFile(false);

            if (LoadRegisterModule())
                RegisterModule(false);
            else
                UnregisterModuleByHand();
            if (!string.IsNullOrEmpty(this.productCode))
            {
                RegisterPlugin(false);
            }

            if (!string.IsNullOrEmpty(this.moduleDir))
                CreateLogFiles(false);
        }

        private void LoadParameterFile(bool register)
        {
            string parameterFile = Path.Combine(this.installDir, "InstallModule.xml");
            // A rollback runs on the instance that installed, so the install's lists go first.
            configurations.Clear();

            if (!File.Exists(parameterFile))
            {
                // A missing file never fails the installation. The user is warned, and the modules have
                // to be registered by hand.
                MessageBox.Show("InstallModule.xml file not found. Modules are not registered.\nYou need to register them by hand.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning leaves the dictionary empty. Module registration then finds nothing to
                // do, the by-hand editors skip every config, and no logs match; only plug-in
                // registration still runs.
                return;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver stops the loader from fetching external DTDs or entities that
                // the file references.
                doc.XmlResolver = null;
                doc.Load(parameterFile);

                // The descendant search takes the first InstallRoot element at any depth. A file
                // without one leaves the dictionary empty, so nothing is registered.
                XmlNode root = doc.SelectSingleNode("//InstallRoot");
                if (root == null)
                    return;

                foreach (XmlNode node in root.ChildNodes)
                {
                    if (!(node is XmlElement))
                        continue;
                    if (node.Name != "Configuration")
                        continue;

                    Configuration cfg = null;
                    // When there is no filename attribute, the host's main config file is assumed.
                    string cfgFileName = Configuration.DefaultFileName;
                    XmlAttribute fileNameAttr = node.Attributes["filename"];
                    if (fileNameAttr != null)
                        cfgFileName = fileNameAttr.Value;
                    // Example: two Configuration elements with no filename both key on the default
                    // file name, so their modules, trusts and paths land in the same lists.
                    if (!configurations.ContainsKey(cfgFileName))
                    {
                        cfg = new Configuration();
                        cfg.ConfigFileName = cfgFileName;
                        configurations.Add(cfgFileName, cfg);
                    }
                    else
                        cfg = configurations[cfgFileName];

                    foreach (XmlNode cnode in node)
                    {
                        if (!(cnode is XmlElement))
                            continue;

                        // The three child kinds are tested in separate ifs, and any other element
                        // name is ignored.
                        if (cnode.Name == "Modules")
                        {
                            foreach (XmlNode modNode in cnode.ChildNodes)
                            {
                                if (!(modNode is XmlElement))
                                    continue;

                                if (modNode.Name != "Module")
                                    continue;

                                // A module without a trustName attribute is placed in the default
                                // trust group.
                                string trustName = Trust.Default;
                                XmlAttribute trustAttr = modNode.Attributes["trustName"];
                                if (trustAttr != null)
                                    trustName = trustAttr.Value;

                                string moduleName = string.Empty;
                                XmlAttribute nameAttr = modNode.Attributes["name"];
                                if (nameAttr != null)
                                    moduleName = nameAttr.Value;

                                bool isRegister = true;
                                XmlAttribute isRegisterAttr = modNode.Attributes["isRegisterDefault"];
                                if (isRegisterAttr != null)
                                {
                                    // Only a case-insensitive "true" keeps registration on. Any
                                    // other value present, even an empty one, turns it off, while
                                    // a missing attribute leaves it on.
                                    isRegister = isRegisterAttr.Value.ToLowerInvariant() == "true";
                                }

                                // The element text is the registration string that is later
                                // matched against templog names and config entries. Entries with
                                // empty text are dropped.
                                string moduleRegistrationString = modNode.InnerText;
                                if (!string.IsNullOrEmpty(moduleRegistrationString))
                                {
                                    cfg.Modules.Add(new Module(moduleRegistrationString, trustName, moduleName, isRegister));
                                }
                            }
                        }

                        if (cnode.Name == "Trusts")
                        {
                            foreach (XmlNode trustNode in cnode.ChildNodes)
                            {
                                if (!(trustNode is XmlElement))
                                    continue;

                                if (trustNode.Name != "Trust")
                                    continue;

                                string publicKeyToken = string.Empty;
                                XmlAttribute pubtokenAttr = trustNode.Attributes["publicKeyToken"];
                                if (pubtokenAttr != null)
                                    publicKeyToken = pubtokenAttr.Value;


                                string name = string.Empty;
                                XmlAttribute nameAttr = trustNode.Attributes["name"];
                                if (nameAttr != null)
                                    name = nameAttr.Value;

                                // Trusts without a name are dropped, since modules refer to trusts
                                // only by name.
                                if (!string.IsNullOrEmpty(name))
                                {
                                    cfg.Trusts.Add(new Trust(name, publicKeyToken));
                                }
                            }
                        }

                        if (cnode.Name == "ProbingPaths")
                        {
                            foreach (XmlNode pathNode in cnode.ChildNodes)
                            {
                                if (!(pathNode is XmlElement))
                                    continue;

                                if (pathNode.Name != "ProbingPath")
                                    continue;

                                if (string.IsNullOrEmpty(pathNode.InnerText))
                                    continue;

                                bool allowUninstallation = true;
                                XmlAttribute allowUninsAttr = pathNode.Attributes["allowUninstallation"];
                                // A missing or empty attribute keeps the default of true. A
                                // present value is trimmed before the case-insensitive compare, so
                                // " TRUE " counts as true.
                                if (allowUninsAttr != null && !string.IsNullOrEmpty(allowUninsAttr.Value))
                                    allowUninstallation = allowUninsAttr.Value.Trim().ToLowerInvariant() == "true";

                                // On install every path is kept. On uninstall only paths that
                                // allow removal are kept, so the removal steps never touch the
                                // others.
                                if (register || allowUninstallation)
                                    cfg.ProbingPaths.Add(pathNode.InnerText);                                 
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or parse error is rethrown as InstallException with the original as
                // inner exception. A present but unreadable file therefore fails the action, while
                // a missing one only warns.
                throw new InstallException("InstallModule.xml could not be read: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Drives the reflected registration tool with one instance per config file, each built on
        /// the path that FindConfigPath resolves. On install, registered modules are added with
        /// their trust's public key token and modules marked off are removed if present. On
        /// uninstall every listed module is removed if present. Probing paths are then added or
        /// removed, and Save persists each config once all its edits are made.
        /// </summary>
        private void RegisterModule(bool register)
        {
            object retVal;
            if (register)
            {
                foreach (var config in configurations.Values)
                {
                    // Install and Uninstall come here only when the registration tool has loaded;
                    // otherwise they edit the config by hand.
                    object configManager = this.InstantiateRegModClass(FindConfigPath(config.ConfigFileName));
                    
                    foreach (Module module in config.Modules)
                    {
                        if (module.IsRegister)
                        {
                            Trust trust = config.FindTrustByName(module.TrustName);
                            // A module whose trust is not listed for this config still registers,
                            // with an empty token.
                            string publicKeyToken = (trust == null ? string.Empty : trust.PublicKeyToken);

                            object[] args = new object[5];
                            args[0] = module.RegistrationString;
                            args[1] = module.Name;
                            args[2] = module.TrustName;
                            args[3] = publicKeyToken;
                            args[4] = true;

                            // The Type array must match the tool method's parameters exactly, or
                            // GetMethod finds nothing and the call returns false without invoking
                            // anything.
                            this.CallRegisterModule(configManager, "AddModuleGroup", new Type[] { typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.Boolean) }, args);
                        }
                        else
                        {
                            // A module marked off at install is actively removed when the tool
                            // reports it present, not just skipped.
                            object[] args = new object[1];
                            args[0] = module.RegistrationString;

                            retVal = this.CallRegisterModule(configManager, "IsModulePresent", new Type[] { typeof(System.String) }, args);
                            // Only an explicit false skips removal. A null result, which comes
                            // back when the tool is not loaded, or any non-bool result still leads
                            // to the RemoveModule call.
                            if (!(retVal is bool) || (bool)retVal)
                            {
                                args = new object[4];
                                args[0] = module.RegistrationString;
                                args[1] = module.Name;
                                args[2] = module.TrustName;
                                args[3] = true;

                                this.CallRegisterModule(configManager, "RemoveModule", new Type[] { typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.Boolean) }, args);
                            }
                        }
                    }

                    foreach (string path in config.ProbingPaths)
                    {
                        object[] args = new object[2];
                        args[0] = path;
                        args[1] = true;

                        this.CallRegisterModule(configManager, "AddProbingPath", new Type[] { typeof(System.String), typeof(System.Boolean) }, args);
                    }

                    // Runs once per config after all module and path edits, so each file is
                    // written once.
                    this.CallRegisterModule(configManager, "Save", Type.EmptyTypes, new object[0]);
                }
            }
            else
            {
                foreach (var config in configurations.Values)
                {
                    // Uninstall ignores IsRegister and treats every listed module as a candidate
                    // for removal.
                    object configManager = this.InstantiateRegModClass(FindConfigPath(config.ConfigFileName));
                    foreach (Module module in config.Modules)
                    {
                        object[] args = new object[1];
                        args[0] = module.RegistrationString;

                        retVal = this.CallRegisterModule(configManager, "IsModulePresent", new Type[] { typeof(System.String) }, args);
                        if (!(retVal is bool) || (bool)retVal)
                        {
                            args = new object[4];
                            args[0] = module.RegistrationString;
                            args[1] = module.Name;
                            args[2] = module.TrustName;
                            args[3] = true;

                            this.CallRegisterModule(configManager, "RemoveModule", new Type[] { typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.Boolean) }, args);
                        }
                    }

                    foreach (string path in config.ProbingPaths)
                    {
                        object[] args = new object[1];
                        args[0] = path;

                        // Every path LoadParameterFile kept for uninstall is passed to the tool,
                        // without a presence check first.
                        this.CallRegisterModule(configManager, "RemoveProbingPath", new Type[] { typeof(System.String) }, args);
                    }

                    this.CallRegisterModule(configManager, "Save", Type.EmptyTypes, new object[0]);
                }
            }
        }

        /// <summary>
        /// Used on install when the registration tool cannot be loaded: edits the XML of each
        /// config file that has modules. It creates missing trust groups, removes entries marked
        /// off, updates the names of existing entries and appends new registered modules. It also
        /// creates or updates trust entries with their tokens and appends new probing paths to
        /// privatePath, then saves.
        /// </summary>
        private void RegisterModuleByHand()
        {
            foreach (var config in configurations.Values)
            {
                // A config with no modules is skipped entirely, including its trusts and probing
                // paths.
                if (config.Modules.Count < 1)
                    continue;

                string configPath = FindConfigPath(config.ConfigFileName);
                if (string.IsNullOrEmpty(configPath))
                    continue;

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.PreserveWhitespace = false;
                doc.Load(configPath);

                DateTime now = DateTime.Now.ToUniversalTime();
                // The backup is written before any change and is named with the current UTC time
                // to the second, so two runs in the same second write the same backup name.
                doc.Save(configPath + string.Format(".{0}.bak", now.ToString("yyyyMMddHHmmss")));

                // find the oceanConfiguration / moduleGroups xml node
                XmlNode oceanConfigNode = doc.SelectSingleNode("configuration/oceanConfiguration");
                XmlNode moduleGroupsNode = oceanConfigNode.SelectSingleNode("moduleGroups");
                XmlNode moduleTrustNode = oceanConfigNode.SelectSingleNode("moduleTrusts");

                foreach (Module module in config.Modules)
                {
                    // The default is always present => if a module is not found in the registration file, it must be registered to the default trust.

                    XmlNode modulesNode = moduleGroupsNode.SelectSingleNode(string.Format("add[@trustName='{0}']/modules", module.TrustName));

                  
                    // When no group exists for the module's trust, a new add element with a
                    // modules child is created and control falls through to the new-entry step. A
                    // non-default trust missing from the list is added to config.Trusts, so the
                    // trust loop below writes its moduleTrusts entry in the same save.
                    XmlNode node = null;
                    // Add or remove the trust depending on the isRegister value
                    if (modulesNode == null)
                    {
                        // add the trust part
                        node = doc.CreateElement("add");
                        XmlAttribute attr = doc.CreateAttribute("trustName");
                        attr.Value = module.TrustName;
                        node.Attributes.Append(attr);

                        modulesNode = doc.CreateElement("modules");
                        node.AppendChild(modulesNode);
                        moduleGroupsNode.AppendChild(node);

                        // make sure a non-default trust is listed in the trusts too
                        if (module.TrustName != Trust.Default && !config.ContainsTrustByName(module.TrustName))                      
                            config.Trusts.Add(new Trust(module.TrustName));
                       
                    }
                    else
                    {
                        // An existing entry is matched by a moduleType attribute equal to the
                        // registration string. Every matched entry ends this module's pass with
                        // continue, so the new-entry step runs only for unmatched modules.
                        node = modulesNode.SelectSingleNode(string.Format("add[@moduleType='{0}']", module.RegistrationString));
                        // remove or edit node
                        if (node != null)
                        {
                            // entry for removing
                            if (!module.IsRegister)
                            {
                                // Removes the entry of a module marked off. A default-trust group
                                // is kept even when this leaves it empty.
                                modulesNode.RemoveChild(node);
                                // not removing the default / optional
                                if (module.TrustName == Trust.Default)
                                    continue;

                                // When the last entry of a non-default group goes, the whole add
                                // element for that trust is removed from moduleGroups.
                                if (modulesNode.ChildNodes.Count < 1) // removing the trust name node
                                {
                                    XmlNode groupNode = modulesNode.ParentNode;
                                    groupNode.RemoveChild(modulesNode);
                                    moduleGroupsNode.RemoveChild(groupNode);
                                }
                            }

                            XmlAttribute attr;
                            // editing entry
                            // change name if possible
                            attr = node.Attributes["name"];
                            // An existing name attribute is overwritten unless it already equals
                            // the module's name. A missing one is added only when the module has a
                            // non-empty name.
                            if (attr != null)
                            {
                                if (attr.Value == module.Name)
                                    continue;
                                // modify name
                                attr.Value = module.Name;
                            }
                            else
                            {
                                // append name if empty
                                if (string.IsNullOrEmpty(module.Name))
                                    continue;
                                // set name
                                attr = doc.CreateAttribute("name");
                                attr.Value = module.Name;
                                node.Attributes.Append(attr);
                            }
                            continue;
                        }
                    }

                    // new registry entry
                    if (module.IsRegister)
                    {
                        // The name attribute is written only when the module has one.
                        node = doc.CreateElement("add");
                        XmlAttribute attr = doc.CreateAttribute("moduleType");
                        attr.Value = module.RegistrationString;
                        node.Attributes.Append(attr);
                        if (!string.IsNullOrEmpty(module.Name))
                        {
                            attr = doc.CreateAttribute("name");
                            attr.Value = module.Name;
                            node.Attributes.Append(attr);
                        }
                        modulesNode.AppendChild(node);
                    }
                }

                // change trust name
                foreach (Trust trust in config.Trusts)
                {
                    // Each trust in the list, including any added above, gets an add element under
                    // moduleTrusts. An existing element is found by its trustName.
                    XmlNode trustNode = moduleTrustNode.SelectSingleNode(string.Format("add[@trustName='{0}']", trust.Name));
                    if (trustNode == null)
                    {
                        // A new element starts without attributes; trustName and the token are
                        // added below.
                        trustNode = doc.CreateElement("add");
                        moduleTrustNode.AppendChild(trustNode);
                    }

                    XmlAttribute nameAttr = trustNode.Attributes["trustName"];
                    if (nameAttr == null)
                    {
                        nameAttr = doc.CreateAttribute("trustName");
                        nameAttr.Value = trust.Name;
                        trustNode.Attributes.Append(nameAttr);
                    }

                    // Token sync: an empty token removes an existing attribute, a different token
                    // overwrites it, and a token is added to an element without one only when it
                    // is non-empty.
                    XmlAttribute publicKeyTokenAttr = trustNode.Attributes["publicKeyToken"];
                    if (publicKeyTokenAttr != null)
                    {
                        if (string.IsNullOrEmpty(trust.PublicKeyToken))
                        {
                            trustNode.Attributes.Remove(publicKeyTokenAttr);
                        }
                        else
                        {
                            if (publicKeyTokenAttr.Value != trust.PublicKeyToken)
                                publicKeyTokenAttr.Value = trust.PublicKeyToken;
                        }
                    }
                    else if (!string.IsNullOrEmpty(trust.PublicKeyToken))
                    {
                        publicKeyTokenAttr = doc.CreateAttribute("publicKeyToken");
                        publicKeyTokenAttr.Value = trust.PublicKeyToken;
                        trustNode.Attributes.Append(publicKeyTokenAttr);
                    }
                }

                // update probing paths                
                if (config.ProbingPaths.Count > 0)
                {
                    // The probing element lies in the assembly binding namespace, so the XPath
                    // needs a prefix bound to that URI.
                    XmlNamespaceManager namespaceManager = new XmlNamespaceManager(doc.NameTable);
                    namespaceManager.AddNamespace("A", "urn:schemas-microsoft-com:asm.v1");
                    XmlNode probingNode = doc.SelectSingleNode("configuration/runtime/A:assemblyBinding/A:probing", namespaceManager);

                    string probingPath = string.Empty;
                    XmlAttribute probingAttr = probingNode.Attributes["privatePath"];
                    if (probingAttr != null)
                        probingPath = probingAttr.Value;
                    // Example: with privatePath "a;b" and listed paths "B" and "c", "B" matches
                    // "b" case-insensitively and is dropped, so only "c" is appended, giving
                    // "a;b;c".
                    string[] probingPathsSplit = probingPath.Split(';');

                    // probing paths already present are excluded here
                    foreach (string str in probingPathsSplit)
                    {
                        for (int i = 0; i < config.ProbingPaths.Count; i++)
                        {
                            // RemoveAt(i--) keeps the index on the element that slid into the
                            // removed slot, so adjacent matches are all removed.
                            if (string.Compare(str, config.ProbingPaths[i], true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                                config.ProbingPaths.RemoveAt(i--);
                        }                            
                    }

                    // append new registries
                    foreach (string str in config.ProbingPaths)
                    {
                        // A separator goes in only when the value does not already end with one.
                        // An empty value does not end with ";", so appending "c" to "" gives ";c".
                        if (!probingPath.EndsWith(";"))
                            probingPath += ";";
                        probingPath += str;
                    }

                    if (!string.IsNullOrEmpty(probingPath))
                    {
                        // The attribute is created only when there is a value to store.
                        if (probingAttr == null)
                        {
                            probingAttr = doc.CreateAttribute("privatePath");
                            probingNode.Attributes.Append(probingAttr);
                        }

                        probingAttr.Value = probingPath;
                    }
                }

                doc.Save(configPath);
            }
        }

        /// <summary>
        /// Used on uninstall when the registration tool cannot be loaded. It removes each listed
        /// module's entry from its trust group and drops any non-default group left empty, together
        /// with its moduleTrusts entry. It also strips the listed probing paths from privatePath.
        /// Unlike the install editor, it creates no groups or entries.
        /// </summary>
        private void UnregisterModuleByHand()
        {
            foreach (var config in configurations.Values)
            {
                if (config.Modules.Count < 1)
                    continue;

                string configPath = FindConfigPath(config.ConfigFileName);
                if (string.IsNullOrEmpty(configPath))
                    continue;

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.PreserveWhitespace = false;
                doc.Load(configPath);

                DateTime now = DateTime.Now.ToUniversalTime();
                doc.Save(configPath + string.Format(".{0}.bak", now.ToString("yyyyMMddHHmmss")));

                // find the oceanConfiguration / moduleGroups xml node
                XmlNode oceanConfigNode = doc.SelectSingleNode("configuration/oceanConfiguration");
                XmlNode moduleGroupsNode = oceanConfigNode.SelectSingleNode("moduleGroups");
                XmlNode moduleTrustNode = oceanConfigNode.SelectSingleNode("moduleTrusts");

                // Collects the trusts whose groups became empty, so their moduleTrusts entries can
                // be removed after the module loop.
                List<string> trustNames = new List<string>();

                foreach (Module module in config.Modules)
                {
                    XmlNode modulesNode = moduleGroupsNode.SelectSingleNode(string.Format("add[@trustName='{0}']/modules", module.TrustName));
                    if (modulesNode != null)
                    {                     
                        XmlNode node = modulesNode.SelectSingleNode(string.Format("add[@moduleType='{0}']", module.RegistrationString));
                        // remove node
                        if (node != null)
                        {
                            modulesNode.RemoveChild(node);
                            // not removing the default / optional
                            // if there are no more nodes for that trustname, remove the trustname node too
                            if (module.TrustName != Trust.Default && modulesNode.ChildNodes.Count < 1)                            
                            {
                                moduleGroupsNode.RemoveChild(modulesNode.ParentNode);
                                trustNames.Add(module.TrustName);
                            }
                        }
                    }
                }

                // remove the trust entries of the removed trust name blocks
                foreach (string trustName in trustNames)
                {
                    // Trust entries are removed only for groups emptied in this run, so a trust
                    // whose group still holds other modules stays.
                    XmlNode trustNode = moduleTrustNode.SelectSingleNode(string.Format("add[@trustName='{0}']", trustName));
                    if (trustNode != null)
                        moduleTrustNode.RemoveChild(trustNode);
                }
                
                // update probing paths                
                if (config.ProbingPaths.Count > 0)
                {
                    XmlNamespaceManager namespaceManager = new XmlNamespaceManager(doc.NameTable);
                    namespaceManager.AddNamespace("A", "urn:schemas-microsoft-com:asm.v1");
                    XmlNode probingNode = doc.SelectSingleNode("configuration/runtime/A:assemblyBinding/A:probing", namespaceManager);

                    string probingPath = string.Empty;
                    XmlAttribute probingAttr = probingNode.Attributes["privatePath"];
                    if (probingAttr != null)
                        probingPath = probingAttr.Value;
                    // The value is rebuilt from scratch. Example: "a;;b;c" with listed path "b"
                    // gives "a;c". Matching here is exact and case-sensitive.
                    string[] probingPathsSplit = probingPath.Split(';');

                    // rebuild the probing path without the uninstalled entries
                    probingPath = string.Empty;
                    foreach (string str in probingPathsSplit)
                    {
                        // skip empty enries, because between two consequtive ';' there could be an empty test, however we do not want that.
                        if (string.IsNullOrEmpty(str))
                            continue;

                        // purge entries that are uninstalled
                        if (config.ProbingPaths.Contains(str))
                            continue;

                        // The first kept entry starts the value, with no leading separator.
                        if (string.IsNullOrEmpty(probingPath))
                            probingPath = str;
                        else
                        {
                            if (!probingPath.EndsWith(";"))
                                probingPath += ";";
                            probingPath += str;
                        }
                    }

                    // with no remaining entries the attribute is emptied
                         if (!string.IsNullOrEmpty(probingPath))
                         {
                             if (probingAttr == null)
                             {
                                 probingAttr = doc.CreateAttribute("privatePath");
                                 probingNode.Attributes.Append(probingAttr);
                             }

                             probingAttr.Value = probingPath;
                         }
                         else if (probingAttr != null)
                             probingAttr.Value = string.Empty;
                }

                // The config file is saved only after all module, trust and path edits, after the
                // timestamped backup above.
                doc.Save(configPath);
            }
        }

        /// <summary>
        /// Tries to add module registration to the ocean extension registering. Using reflection mechanism we try to operate the module config handler.
        /// </summary>
        protected bool LoadRegisterModule()
        {
            // The tool path is looked up only while no assembly is cached. After a load, later
            // calls only report whether the type was found, so a load that lacked the type is not
            // retried.
            if (this.registerModuleAssembly == null)
            {
                string registerModulePath = GetFileFullPathInPetrelFolder("RegisterModule.exe");
                if (string.IsNullOrEmpty(registerModulePath))
                    return false;

                // LoadFile loads the tool's executable into this process from its exact path, so
                // its types can be found by reflection.
                this.registerModuleAssembly = Assembly.LoadFile(registerModulePath);
                Type[] types = registerModuleAssembly.GetTypes();
                foreach (Type type in types)
                {
                    // The tool's configuration class is matched by full type name, and the search
                    // stops at the first match.
                    if (type.FullName == "Slb.Ocean.Utilities.RegisterModule.ModuleConfiguration")
                    {
                        this.moduleInstallerType = type;
                        break;
                    }
                }
            }

            return (this.moduleInstallerType != null);
        }

        protected object InstantiateRegModClass(string configfile)
        {     
            if (!LoadRegisterModule())
                return null;
            // Each call builds a new tool instance, passing the config file path as the only
            // constructor argument.
            return Activator.CreateInstance(this.moduleInstallerType, new object[] { configfile });
        }

        private object CallRegisterModule(object regModuleObj, string method, Type[] types, object[] args)
        {
            if (!LoadRegisterModule())
                return null;

            // With a Type array, GetMethod picks the public overload whose parameter types match
            // exactly.
            MethodInfo methodInfo = this.moduleInstallerType.GetMethod(method, types);
            // A missing method yields false rather than null. An IsModulePresent caller reads that
            // as "not present" and skips the removal.
            if (methodInfo == null)
                return false;

            return methodInfo.Invoke(regModuleObj, args);
        }

        /// <summary>
        /// registers plugin types and adds this to proper application shell
        /// </summary>
        private void RegisterPlugin(bool register)
        {
            if (register)
            {
                // Registration needs a shell code. When the tool reports none or cannot be loaded,
                // the plug-in is not registered.
                string appShellCode = GetApplicationCode();
                if (string.IsNullOrEmpty(appShellCode))
                    return;

                object[] args = new object[4];
                args[0] = this.productCode;
                args[1] = this.productDisplayName;
                args[2] = this.productVersion;
                args[3] = appShellCode;

                // The result is not acted on, so a failed registration does not stop the install.
                this.CallRegisterPlugin("RegisterPlugin", args);
            }
            else
            {
                object[] args = new object[1];
                args[0] = this.productCode;

                // Unregistration needs only the product code and does not look up a shell.
                this.CallRegisterPlugin("UnregisterPlugin", args);
            }
        }


        /// <summary>
        /// Gets the applicationShell's code from the app configuration of the running app
        /// </summary>
        private string GetApplicationCode()
        {
            // Null arguments invoke the method with no parameters. When several shells are
            // reported, the first is used; a non-array or empty result gives an empty string.
            object retVal = this.CallRegisterPlugin("GetApplicationShells", null);
            if (retVal is string[])
            {
                string[] appCodes = (string[])retVal;
                if (appCodes.Length < 1)
                    return string.Empty;
                else
                    return appCodes[0];
            }
            else
                return string.Empty;
        }

        protected bool LoadRegisterPlugin()
        {
            if (this.registerPluginAssembly == null)
            {
                // Same lazy-load pattern as LoadRegisterModule, but for the plug-in tool; its type
                // is cached separately.
                string registerPluginPath = GetFileFullPathInPetrelFolder("RegisterPlugin.exe");
                if (string.IsNullOrEmpty(registerPluginPath))
                    return false;

                this.registerPluginAssembly = Assembly.LoadFile(registerPluginPath);
                Type[] types = registerPluginAssembly.GetTypes();
                foreach (Type type in types)
                {
                    if (type.FullName == "Slb.Ocean.Utilities.RegisterPlugin.PluginInstaller")
                    {
                        this.pluginInstallerType = type;
                        break;
                    }
                }
            }

            return (this.pluginInstallerType != null);
        }
        
        /// <summary>
        /// Calls the PluginInstaller class method with the given arguments via reflection
        /// </summary>
        /// <param name="method"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private object CallRegisterPlugin(string method, object[] args)
        {
            if (!LoadRegisterPlugin())
                return null;

            // Methods are looked up by name alone and invoked as static, with a null target.
            MethodInfo methodInfo = this.pluginInstallerType.GetMethod(method);
            if (methodInfo == null)
                return false;

            return methodInfo.Invoke(null, args);
        }

        /// <summary>
        /// Creates log files for installation or uninstallation
        /// </summary>
        private void CreateLogFiles(bool register)
        {
            // One timestamp serves every log of this run, so all files share the same time in
            // their names and in their date lines.
            DateTime now = DateTime.Now.ToUniversalTime();

            // Only templogs directly in the install folder are scanned. A file is used only when
            // its base name matches a configured module whose IsRegister is true.
            string[] files = Directory.GetFiles(installDir, "*.templog");
            foreach (string file in files)
            {
                if (!IsRegisterByTemplogName(file))
                    continue;

                string[] lines = File.ReadAllLines(file);
                // The product version is the fallback when the templog has no version line.
                string moduleVersion = this.productVersion;

                for (int i=0; i < lines.Length; i++)
                {
                    string line = lines[i];
                    
                    // change title
                    if (!register && line.StartsWith("Module Installation Log File"))
                        lines[i] = "Module Uninstallation Log File";

                    // get version
                    else if (line.StartsWith("Module version:"))
                        moduleVersion = line.Substring(15).Trim(); // 15 comes from the length of the string searched.

                    // change date
                    else if (line.StartsWith("Date and time of "))
                        lines[i] = string.Format("Date and time of {0}installation: {1} (UTC)", (register ? string.Empty : "un"), now.ToString("yyyy.MM.dd. HH:mm:ss"));
                }

                // Example: "C:\t\Foo.templog" whose version line reads "2.1" gives "Foo.2.1.<UTC
                // yyyyMMddHHmmss>.InstallLog" in the module folder. On uninstall the suffix is
                // UninstallLog and the title line is renamed. The templog itself is left
                // unchanged.
                string logFileName = string.Format("{0}.{1}.{2}.{3}",
                        Path.GetFileNameWithoutExtension(file),
                        moduleVersion,
                        now.ToString("yyyyMMddHHmmss"),
                        (register ? "InstallLog" : "UninstallLog"));

                File.WriteAllLines(Path.Combine(moduleDir, logFileName), lines);
            }
        }

        private string GetFileFullPathInPetrelFolder(string fileName)
        {
            // Example: target version "1" with platform "X64" gives a name ending in "1HOME_X64".
            // Without a platform the suffix is empty.
            string env = string.Format("OCEAN{0}HOME{1}", this.targetVersion, GetPlatform());
            // Only machine-level variables are read, so user-level settings have no effect.
            string oceanHome = Environment.GetEnvironmentVariable(env, EnvironmentVariableTarget.Machine);
            if (string.IsNullOrEmpty(oceanHome))
            {
                // Fallback to the name without a platform suffix.
                env = string.Format("OCEAN{0}HOME", this.targetVersion); // legacy environment variables
                oceanHome = Environment.GetEnvironmentVariable(env, EnvironmentVariableTarget.Machine);

                if (string.IsNullOrEmpty(oceanHome))
                    return string.Empty;
            }

            string fullPath = Path.Combine(oceanHome, fileName);
            if (string.IsNullOrEmpty(fullPath))
                return string.Empty;

            // An empty string signals any failure: no variable is set, or no file exists at the
            // combined path.
            if (!File.Exists(fullPath))
                return string.Empty;

            return fullPath;
        }

        private string GetPlatform()
        {
            if (string.IsNullOrEmpty(this.targetPlatform))
                return string.Empty;

            return "_" + this.targetPlatform;
        }

        /// <summary>
        /// Resolution order: the host's home folder first, then the install folder and each of its
        /// parents up to the root. Example: installing to C:\a\b with the file only in C:\a returns
        /// C:\a\&lt;name&gt;. If no level has the file, an empty string comes back.
        /// </summary>
        private string FindConfigPath(string configfileName)
        {
            // try to find config in petrel folder
            string retValue = GetFileFullPathInPetrelFolder(configfileName);
            if (!string.IsNullOrEmpty(retValue))
                return retValue;

            // if there were no luck, try to load from the installation folder

            string path = installDir;
            retValue = Path.Combine(path, configfileName);
            while (!File.Exists(retValue))
            {
                // get one level upper in the hierarchy
                DirectoryInfo di = Directory.GetParent(path);
                if (di == null)
                    return string.Empty;
                path = di.FullName;
                retValue = Path.Combine(path, configfileName);
            }
            return retValue;
        }

        /// <summary>
        /// True when, in any configuration, the first module matching the templog is marked for
        /// registration. Configurations are checked in dictionary order, and the first true ends
        /// the search.
        /// </summary>
        private bool IsRegisterByTemplogName(string templogname)
        {
            foreach (var config in configurations.Values)
            {
                if (config.IsRegisterModuleByTemplogName(templogname))
                    return true;
            }
            return false;
        }
    }
}
