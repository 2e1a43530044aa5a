using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace OceanCA
{
	/// <summary>
	/// Helper class storing pip-file path, plugin Id and plugin Name.
	/// </summary>
	class PluginInstallInfo
	{
		/// <summary>
		/// Path to the pip-file.
		/// </summary>
		public string PipFilePath { get; set; }

		/// <summary>
		/// Plugin Id, which is specified in the plugin install info file.
		/// </summary>
		public string PluginId { get; set; }

		/// <summary>
		/// Plugin Name, which is specified in the plugin install info file.
		/// </summary>
		public string PluginName { get; set; }

		/// <summary>
		/// Creates new instance of PluginInstallInfo
		/// </summary>
		/// <param name="pipFilePath">Path to the pip-file</param>
		/// <param name="pluginId">Plugin Id</param>
		/// <param name="pluginName">Plugin Name</param>
		public PluginInstallInfo(string pipFilePath, string pluginId, string pluginName)
		{
			PipFilePath = pipFilePath;
			PluginId = pluginId;
			PluginName = pluginName;
		}
	}

	/// <summary>
	/// Installer for co-installing the Petrel plugin with Plugin Installer.
	/// </summary>
	[RunInstaller(true)]
	public class PluginInstaller : Installer
	{
		private const string pluginManagerName = "PluginManager.exe";
		private const string targetApplicationName = "Petrel.exe";
		private XDocument pluginInstallInfo;

		private string installDir = string.Empty;
		private string targetPlatform = string.Empty;
		private string moduleDir = string.Empty;
		private string targetVersion = string.Empty;
		private string productCode = string.Empty;
		private string productDisplayName = string.Empty;
		private string productVersion = string.Empty;

		/// <summary>
		/// Installation method.
		/// </summary>
		/// <param name="stateSaver">Saved installation state.</param>
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			// TARGETDIR and TARGETVERSION are read without a key check; the custom action must
			// pass both.
			installDir = Context.Parameters["TARGETDIR"];
			targetVersion = Context.Parameters["TARGETVERSION"];
			moduleDir = Context.Parameters.ContainsKey("MODULEDIR") ? Context.Parameters["MODULEDIR"] : string.Empty;
			productCode = Context.Parameters.ContainsKey("PRODUCTCODE") ? Context.Parameters["PRODUCTCODE"] : string.Empty;
			productDisplayName = Context.Parameters.ContainsKey("PRODUCTNAME") ? Context.Parameters["PRODUCTNAME"] : string.Empty;
			productVersion = Context.Parameters.ContainsKey("VERSION") ? Context.Parameters["VERSION"] : string.Empty;
			// Upper-cased so the platform suffix matches the environment variable name, e.g. "x64"
			// gives OCEAN{version}HOME_X64.
			targetPlatform = Context.Parameters.ContainsKey("TARGETPLATFORM") ? Context.Parameters["TARGETPLATFORM"].ToUpperInvariant() : string.Empty;

			RunPluginManager(true);
		}

		/// <summary>
		/// Rollback the installation method.
		/// </summary>
		/// <param name="savedState">Saved installation state.</param>
		public override void Rollback(IDictionary savedState)
		{
			base.Rollback(savedState);
			// Rollback reuses Uninstall, so it removes every listed plug-in by Id, including any
			// the failed install never reached.
			Uninstall(savedState);
		}

		/// <summary>
		/// Uninstallation method.
		/// </summary>
		/// <param name="savedState">Saved installation state.</param>
		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
			installDir = Context.Parameters["TARGETDIR"];
			targetVersion = Context.Parameters["TARGETVERSION"];
			moduleDir = Context.Parameters.ContainsKey("MODULEDIR") ? Context.Parameters["MODULEDIR"] : string.Empty;
			productCode = Context.Parameters.ContainsKey("PRODUCTCODE") ? Context.Parameters["PRODUCTCODE"] : string.Empty;
			targetPlatform = Context.Parameters.ContainsKey("TARGETPLATFORM") ? Context.Parameters["TARGETPLATFORM"].ToUpperInvariant() : string.Empty;

			RunPluginManager(false);
		}


		/// <summary>
		/// Run <c>PluginManager</c> tool to install/uninstall the plugins using pip files or plugins' Id.
		/// </summary>
		/// <param name="isInstall">If <c>true</c> - run installation, otherwise - removal</param>
		private void RunPluginManager(bool isInstall)
		{
			string args = null;
			string ptSelfFullPath = GetFileFullPathInPetrelFolder(targetApplicationName);
			string ptPluginManagerFullPath = GetFileFullPathInPetrelFolder(pluginManagerName);
			string scope = PluginHelper.GetPluginInstallScope(PluginInstallInfo);
			// Appended directly after /install or /uninstall, so it must keep its leading space.
			string forAllUsers = scope == "AllUsers" ? " /allUsers" : string.Empty;

			bool exitedInTime = false;
			int exitCode = -1;

			foreach (PluginInstallInfo info in PluginHelper.GetPluginInstallInfo(PluginInstallInfo))
			{
				// write to MSI log
				Context.LogMessage(string.Format("Calling Plug-in manager to {0} '{1}'.", isInstall ? "install" : "remove", info.PluginName));

				if (isInstall)
				{
					// Only the file name of the listed pip path is kept; the pip file is expected
					// to sit directly in the install folder.
					var fileName = Path.GetFileName(info.PipFilePath);
					var fileLocation = Path.Combine(installDir, fileName);
					args = string.Format("/install{0} \"{1}\" \"{2}\" /installerId:{3}", forAllUsers, fileLocation, ptSelfFullPath, productCode);
				}
				else
				{
					args = string.Format("/uninstall{0} \"{1}\" \"{2}\" /runFromInstaller", forAllUsers, info.PluginId, ptSelfFullPath);
				}

				string message = string.Format("PluginManager failed to {0} '{1}'", isInstall ? "install" : "uninstall", info.PluginName);
				Process process = null;

				var processInfo = new ProcessStartInfo(ptPluginManagerFullPath, args);
				processInfo.WindowStyle = ProcessWindowStyle.Hidden;
				processInfo.UseShellExecute = false;
				processInfo.RedirectStandardOutput = true;

				try
				{
					process = Process.Start(processInfo);
					// Waits at most 30 seconds per plug-in; if it times out, exitCode keeps its
					// previous value (-1, or the prior plug-in's code) for the log line below.
					exitedInTime = process.WaitForExit(30000);
					if (exitedInTime)
						exitCode = process.ExitCode;
				}
				catch (Exception ex)
				{
					// Start and wait failures are wrapped with the plug-in name so the installer
					// shows which one failed.
					throw new InvalidOperationException(message, ex);
				}

				// Disposed at the end of each plug-in; a process that timed out is ended first.
				using (process)
				{
					//write to MSI log
					Context.LogMessage(string.Format("Plug-in '{0}' {1} finished with code:{2}.", info.PluginName, isInstall ? "installation" : "removal", exitCode));

					// A timeout is reported before the exit code is checked, since ExitCode is only
					// read after a completed wait.
					if (!exitedInTime)
					{
						process.Kill();
						StringBuilder errMsg = new StringBuilder(message);
						errMsg.AppendLine();
						errMsg.AppendLine("Plug-in installation has timed out.");
						throw new InvalidOperationException(errMsg.ToString());
					}

					if (exitCode != 0)
					{
						StringBuilder errMsg = new StringBuilder(message);
						errMsg.AppendLine();
						errMsg.AppendLine("Plug-in Manager error:");
						// The output is read only after the process has exited, so a process that
						// fills the redirected output pipe blocks and ends up as a timeout instead.
						string ptError = process.StandardOutput.ReadToEnd();
						errMsg.Append(ptError);
						throw new InvalidOperationException(errMsg.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Gets the full path of the executable file located inside the Petrel's installation folder.
		/// </summary>
		/// <param name="fileName">File name.</param>
		/// <returns>File full path.</returns>
		private string GetFileFullPathInPetrelFolder(string fileName)
		{
			// Read Petrel's install folder from the environment strings
			string varIdName = string.Format("OCEAN{0}HOME{1}", targetVersion, GetPlatform());
			string parentFolder = Environment.GetEnvironmentVariable(varIdName, EnvironmentVariableTarget.Machine);

			if (string.IsNullOrEmpty(parentFolder))
			{
				varIdName = string.Format("OCEAN{0}HOME", targetVersion);
				parentFolder = Environment.GetEnvironmentVariable(varIdName, EnvironmentVariableTarget.Machine);

				if (string.IsNullOrEmpty(parentFolder))
				{
					// An empty path is returned instead of throwing; the caller then starts the
					// tool with an empty file name and fails inside the try.
					return string.Empty;
				}
			}

			// Compose the full path to the chosen Petrel executable
			var fileFullName = Path.Combine(parentFolder, fileName);

			if (string.IsNullOrEmpty(fileFullName))
				return string.Empty;

			// Check whether the chosen Petrel executable exists
			if (!File.Exists(fileFullName))
				return string.Empty;

			return fileFullName;
		}

		/// <summary>
		/// Returns platform string.
		/// </summary>
		/// <returns>Platform qualifier.</returns>
		private string GetPlatform()
		{
			if (string.IsNullOrEmpty(targetPlatform))
			{
				return string.Empty;
			}

			return "_" + targetPlatform;
		}

		/// <summary>
		/// Gets plug-in install info from the install folder.
		/// </summary>
		private XDocument PluginInstallInfo
		{
			get
			{
				if (pluginInstallInfo == null)
				{
					// Loaded once and cached; Install and Uninstall must set installDir before the
					// first access.
					pluginInstallInfo = PluginHelper.GetPluginInstallInfo(installDir);
				}

				return pluginInstallInfo;
			}
		}
	}

	/// <summary>
	/// Helper class containing methods for parsing the xml file that stores plugin install info.
	/// </summary>
	class PluginHelper
	{
		private const string pluginInstallInfoFileName = "PluginInstallInfo.xml";

		/// <summary>
		/// Gets the install info.
		/// </summary>
		/// <param name="installFolder">Install folder.</param>
		/// <returns>Install info as a XDocument.</returns>
		internal static XDocument GetPluginInstallInfo(string installFolder)
		{
			XDocument pluginInstallInfo = null;
			string filePath = Path.Combine(installFolder, pluginInstallInfoFileName);
			
			if (!File.Exists(filePath))
			{
				// Shows a dialog, so a silent install waits for user input here; a missing file
				// then means nothing gets registered and the run still succeeds.
				MessageBox.Show(string.Format("{0} file not found. Plug-ins could not be registered.", pluginInstallInfoFileName), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			try
			{
				using (TextReader pluginInstallInfoReader = new StreamReader(filePath))
				{
					pluginInstallInfo = XDocument.Load(pluginInstallInfoReader);
				}
			}
			catch (Exception ex)
			{
				throw new InstallException(string.Format("{0} could not be read: {1}", pluginInstallInfoFileName, ex.Message), ex);
			}

			return pluginInstallInfo;
		}

		internal static IEnumerable<PluginInstallInfo> GetPluginInstallInfo(XDocument pluginInstallInfo)
		{
			List<PluginInstallInfo> pluginInstallInfoList = new List<PluginInstallInfo>();

			if (pluginInstallInfo == null) return pluginInstallInfoList;

			// Only the root's last child node is read for plug-ins; if that node is a comment or
			// text, the cast gives null and no plug-ins are returned.
			XElement pluginInstallInfoElt = pluginInstallInfo.Root.LastNode as XElement;
			if (pluginInstallInfoElt == null) return pluginInstallInfoList;

			var plugins = pluginInstallInfoElt.Descendants("Plugin");

			foreach (var plugin in plugins)
			{
				var pluginIdAttr = plugin.Attribute("Id");
				// A missing Id attribute gives null, which uninstall passes on as an empty quoted
				// argument.
				string pluginId = pluginIdAttr != null ? pluginIdAttr.Value : null;
				// Single() throws if a Plugin has no PipFilePath or more than one, which aborts
				// the whole run before any plug-in is processed.
				string pipFilePath = plugin.Descendants("PipFilePath").Single().Value;
				string pluginName = plugin.Descendants("Name").Single().Value;
				pluginInstallInfoList.Add(new PluginInstallInfo(pipFilePath, pluginId, pluginName));
			}

			return pluginInstallInfoList;
		}

		internal static string GetPluginInstallScope(XDocument pluginInstallInfo)
		{
			if (pluginInstallInfo == null) return string.Empty;

			// The scope is taken from the root's first child node, so it must come before the
			// plug-in list; any other first node gives an empty scope, which means a per-user
			// install.
			XElement scopeElt = pluginInstallInfo.Root.FirstNode as XElement;
			if (scopeElt == null) return string.Empty;

			return scopeElt.Value;
		}
	}


}
