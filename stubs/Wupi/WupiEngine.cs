// Stand-in for the WUPI wrapper (namespace WibuApiCplusCli) over the CodeMeter stand-in. Every
// licence request is refused with a WupiException, carrying the reason the CodeMeter runtime gives.
using System;
using CodeMeter;

namespace WibuApiCplusCli
{
    public class WupiException : Exception
    {
        public WupiException(string message)
            : base(message)
        {
        }
    }

    public class WibuLicenceInfo
    {
        public ushort BoxMask;
        public uint BoxSerialNumber, FirmCode, ProductCode, FeatureMap;
        public bool HasExpiryDate, HasProtectedData, HasExtProtectedData, HasHiddenData, HasUserData;
        public DateTime ExpiryDate;
    }

    public class WupiLicenceInfo
    {
        public WibuLicenceInfo WibuLicenceInfo;
        public WupiEngine.LicenseType WupiLicenceType;
    }

    public class WibuLicenceUserInfo
    {
        public uint BoxSerialNumber, FirmCode, ProductCode, FeatureMap, UserProcessId, AccessType, AccessMode;
        public string UserAddress, UserName, ApplicationInfo;
        public DateTime CreationTime, ExpirationTime, LastAccessTime;

        public static string GetAccessTypeString(uint accessType)
        {
            return accessType == 0 ? "Local" : "Network";
        }
    }

    public static class WupiEngine
    {
        public enum LicenseType
        {
            None_,
            CodeMeter_,
            CodeMeterAct_,
            WibuKey_
        }

        /// <summary>
        /// Allocates the licence of a firm and product code from the CodeMeter runtime; throws when it
        /// is refused.
        /// </summary>
        public static WupiLicenceInfo AllocateLicence(uint firmCode, uint productCode)
        {
            Api api = new Api();
            CmAccess2 access = new CmAccess2();
            access.FirmCode = firmCode;
            access.ProductCode = productCode;
            // The CodeMeter stand-in holds no licence, so this access is always refused.
            api.CmAccess2(CmAccessOption.LocalLan, access);
            throw new WupiException("WUPI: the licence was refused: " + api.CmGetLastErrorText());
        }
    }
}
