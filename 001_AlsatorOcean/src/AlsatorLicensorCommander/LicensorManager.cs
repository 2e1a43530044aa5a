using System;
using System.Diagnostics;
using System.IO;
using CodeMeter;
using InpefaPluginLicensor;
using Alsator;

namespace AlsatorLicensorCommander
{
    /// <summary>
    /// Starts the licensor program (InpefaPluginLicensor.exe beside the plug-in) as its commander:
    /// with the wizard, or as a hidden session that updates the licence.
    /// </summary>
    static class LicensorManager
    {
        private const string licensorFilename = "InpefaPluginLicensor.exe";
        // How long a hidden session may take before the plug-in goes on without it.
        private const int quietRunTimeout = 60000;

        public static void CheckCodeMeterServiceRunning()
        {
            if (!Alsator.Wibu.Globals.IsCodeMeterServiceRunning())
                throw new UserMessageException("No CodeMeter service is running. See documentation for instructions on installing and running the CodeMeter service.");
        }

        public static void RunLicensorWithUI()
        {
            Process.Start(LicensorPath(), SessionArguments(CommandLineParser.GuiSessionArgument));
        }

        /// <summary>
        /// When the CodeMeter runtime does not hold the plug-in's licence, runs the licensor's hidden
        /// session and waits a bounded time for it to end.
        /// </summary>
        public static void RunLicensorQuietIfNeeded()
        {
            if (IsLicenceInCodeMeter())
                return;
            using (Process licensor = Process.Start(LicensorPath(), SessionArguments(CommandLineParser.HiddenSessionArgument)))
            {
                licensor.WaitForExit(quietRunTimeout);
            }
        }

        /// <summary>
        /// With the system's separators, so that the licensor finds its config file beside it.
        /// </summary>
        private static string LicensorPath()
        {
            return (AppUtils.GetModuleFolder() + licensorFilename).Replace('\\', Path.DirectorySeparatorChar);
        }

        private static string SessionArguments(string sessionArgument)
        {
            return sessionArgument + " " + CommandLineParser.SessionUuidArgument + Guid.NewGuid();
        }

        private static bool IsLicenceInCodeMeter()
        {
            Api api = new Api();
            CmAccess2 access = new CmAccess2();
            access.FirmCode = InpefaEngine.LicenceFirmCode;
            access.ProductCode = InpefaEngine.LicenceProductCode;
            access.Ctrl |= CmAccess.Option.NoUserLimit;
            HCMSysEntry entry = api.CmAccess2(CmAccessOption.LocalLan, access);
            if (entry == null)
                return false;
            api.CmRelease(entry);
            return true;
        }
    }
}
