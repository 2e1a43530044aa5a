// Stand-in for the CodeMeter runtime API (namespace CodeMeter). It answers as a running CodeMeter
// service that holds no CmContainer and no licence: an access without a firm code, product or box
// succeeds, any other access fails, no box is listed, and every licence transfer, remote context and
// remote update request is refused.
using System;

namespace CodeMeter
{
    public enum CmAccessOption
    {
        cmDefaultAccess,
        LocalLan,
        cmFIXEDSLOT
    }

    public class CmAccess
    {
        [Flags]
        public enum Option : uint
        {
            None = 0,
            LocalAccess = 0x1,
            ExclusiveGlobal = 0x2,
            NoUserLimit = 0x4,
            SmartBrowse = 0x8,
            UseUserCredentials = 0x10
        }
    }

    public class CmAccess2
    {
        public CmAccess.Option Ctrl;
        public uint FirmCode;
        public uint ProductCode;
        public ushort BoxMask;
        public uint SerialNumber;
    }

    /// <summary>Handle of an open access to the service.</summary>
    public class HCMSysEntry
    {
    }

    public class CmBoxInfo
    {
        public ushort BoxMask;
        public uint SerialNumber;
    }

    public class CmActLicenseInfo
    {
        public uint FirmCode;
        public string ProductIdMajor;
        public uint ProductIdMinor;
        public string LicenseName;
    }

    public class CmActActivation
    {
        public string InstallationId;
    }

    public class CmFas
    {
        public ushort Mask;
        public uint Serial;
    }

    public class CmTime
    {
        public uint Year, Month, Day, Hours, Minutes, Seconds;
    }

    [Flags]
    public enum CmActLicenseControlOption : uint
    {
        cmFinalizeLicenseTransfer = 0x1,
        cmRemoveLicense = 0x2,
        cmGetLicensesStatus = 0x4,
        cmActivateLicense = 0x8,
        cmDisableNonModular = 0x100
    }

    public enum CmGetContextFileOption { cmGetRemoteContextBoundTypeDefault }
    public enum CmExecuteRemoteUpdateOption { cmRUFollowSeverity }
    public enum CmGetBoxesOption { cmGetBoxesAll }
    public enum CmGetInfoOption { cmGetInfoCmActLicenseInfo }

    public class Api
    {
        private string lastErrorText = "";

        /// <summary>
        /// Opens an access. The service holds no container, so only an access that names no firm code,
        /// product or box is granted.
        /// </summary>
        public HCMSysEntry CmAccess2(CmAccessOption option, CmAccess2 access)
        {
            if (access.FirmCode != 0 || access.ProductCode != 0)
                return Refuse(string.Format("No licence of firm code {0}, product code {1} is available.", access.FirmCode, access.ProductCode));
            if (access.BoxMask != 0 || access.SerialNumber != 0)
                return Refuse(string.Format("No CmContainer {0}-{1} is present.", access.BoxMask, access.SerialNumber));
            lastErrorText = "";
            return new HCMSysEntry();
        }

        public void CmRelease(HCMSysEntry entry)
        {
        }

        public string CmGetLastErrorText()
        {
            return lastErrorText;
        }

        public CmBoxInfo[] CmGetBoxes(HCMSysEntry entry, CmGetBoxesOption option)
        {
            return new CmBoxInfo[0];
        }

        public object CmGetInfo(HCMSysEntry entry, CmGetInfoOption option)
        {
            return entry == null ? Refuse("Invalid handle.") : null;
        }

        public bool CmActLicenseControl(HCMSysEntry entry, CmActLicenseControlOption option, byte[] data)
        {
            return Fail("No CmActLicense can be transferred.");
        }

        public bool CmActLicenseControl(HCMSysEntry entry, CmActLicenseControlOption option, uint count)
        {
            return Fail("No CmActLicense is present.");
        }

        public bool CmActLicenseControl(HCMSysEntry entry, CmActLicenseControlOption option, CmActActivation activation, out CmActActivation result)
        {
            result = activation;
            return Fail("No CmActLicense is present.");
        }

        public bool CmGetRemoteContextBuffer(HCMSysEntry entry, CmGetContextFileOption option, uint[] firmCodes, out string context)
        {
            context = "";
            return Fail("No CmContainer holds these firm codes.");
        }

        public bool CmExecuteRemoteUpdate(HCMSysEntry entry, CmExecuteRemoteUpdateOption option, string update, string reference, out CmFas[] firmAndSerial)
        {
            firmAndSerial = new CmFas[0];
            return Fail("No CmContainer can take the remote update.");
        }

        private HCMSysEntry Refuse(string text)
        {
            lastErrorText = text;
            return null;
        }

        private bool Fail(string text)
        {
            lastErrorText = text;
            return false;
        }
    }
}
