/*
 * Turns Wibu licence objects into multi-line text, maps a WUPI licence type to a label, converts a
 * CodeMeter CmTime into a DateTime, and tests whether CodeMeter access can be opened. The ToString
 * overloads build on each other: the WupiLicenceInfo version joins the WibuLicenceInfo text with
 * the licence-type label.
 */
using System;
using System.Windows.Forms;
using CodeMeter;

using Alsator.Utils;

namespace Alsator.Wibu
{
	using WibuApiCplusCli;

	/// <summary>
	/// Code Meter and WUPI helpers
	/// </summary>
	static class Globals
	{
		/// <summary>
		/// Describes a WupiLicenceInfo object: its Wibu licence info followed by its WUPI licence type
		/// </summary>
		/// <param name="licInfo"></param>
		/// <returns></returns>
        public static string ToString(WupiLicenceInfo licInfo)
        {
			// The Wibu text already ends in a newline unless an expiry date was appended, since
			// the expiry line has no newline of its own.
			String output = String.Format(
				"{0}\n"
				+ "WUPI licence type : {1}\n", 
				ToString(licInfo.WibuLicenceInfo), ToString(licInfo.WupiLicenceType));
			return output;
        }

        public static string ToString(WibuLicenceInfo licInfo)
        {
            // The box number is shown as mask-serial; for example, mask 3 and serial 12345 print
            // as "3-12345".
            String output = String.Format(
                "Box serial number : {0}-{1}\n"
                + "Firm code :  {2}\n"
                + "Product code : {3}\n"
                + "Feature map : {4}\n"
                + "Has expiry date : {5}\n"
				+ "Has protected data : {6}\n"
                + "Has extended protected data : {7}\n"
				+ "Has hidden data : {8}\n"
                + "Has user data : {9}\n", 
                licInfo.BoxMask, licInfo.BoxSerialNumber, licInfo.FirmCode,
                licInfo.ProductCode, licInfo.FeatureMap, licInfo.HasExpiryDate,
                licInfo.HasProtectedData, licInfo.HasExtProtectedData, licInfo.HasHiddenData, licInfo.HasUserData);
            if (licInfo.HasExpiryDate)
            {
                // This line is added only when the licence reports an expiry date.
                output += String.Format("Expiry date : {0}", licInfo.ExpiryDate);
            }
            return output;
        }

        public static string ToString(WibuLicenceUserInfo userInfo)
        {
            // The access type is turned into text through GetAccessTypeString, while the access
            // mode is printed as a raw value.
            String output = String.Format(
                "Box serial number : {0}\n"
                + "Firm code :  {1}\n"
                + "Product code : {2}\n"
                + "Feature map : {3}\n"
                + "User address : {4}\n"
                + "User name : {5}\n"
                + "User process ID : {6}\n"
                + "User application info : {7}\n"
                + "User access type : {8}\n"
                + "User access mode : {9} (we're not sure what these numbers mean)\n"
                + "Creation time : {10}\n"
                + "Expiration time : {11}\n"
                + "Last access time : {12}\n"
                , userInfo.BoxSerialNumber, userInfo.FirmCode
                , userInfo.ProductCode, userInfo.FeatureMap, userInfo.UserAddress
                , userInfo.UserName, userInfo.UserProcessId, userInfo.ApplicationInfo, WibuLicenceUserInfo.GetAccessTypeString(userInfo.AccessType)
                , userInfo.AccessMode, userInfo.CreationTime, userInfo.ExpirationTime, userInfo.LastAccessTime);
            return output;
        }

		public static string ToString(WupiEngine.LicenseType licType)
		{
			// Any value not listed below falls through to the default label instead of throwing.
			switch (licType)
			{
				case WupiEngine.LicenseType.CodeMeter_: return "CodeMeter (License type is CodeMeter)";
				case WupiEngine.LicenseType.CodeMeterAct_: return "CodeMeterAct (License type is CmActLicense)";
				case WupiEngine.LicenseType.None_: return "None (License type is set internally)";
				case WupiEngine.LicenseType.WibuKey_: return "WibuKey (License type is WibuKey)";
				default: return "Unrecognized license type!";
			}
		}

        public static DateTime ToDateTime(CmTime cmTime)
        {
            // Each field is cast to int. The DateTime constructor throws
            // ArgumentOutOfRangeException on impossible values, such as month 0, and the result
            // has an unspecified Kind.
            return new DateTime((int)cmTime.Year, (int)cmTime.Month, (int)cmTime.Day, (int)cmTime.Hours, (int)cmTime.Minutes, (int)cmTime.Seconds);
        }


		public static bool IsCodeMeterServiceRunning()
		{
			Api api = new Api();
			CodeMeter.CmAccess2 access = new CmAccess2();
			access.Ctrl |= CmAccess.Option.SmartBrowse;
			access.Ctrl |= CmAccess.Option.NoUserLimit;
			// Access goes through LocalLan with SmartBrowse and NoUserLimit set; a non-null entry
			// handle is taken to mean the service answered.
			HCMSysEntry entry = api.CmAccess2(CmAccessOption.LocalLan, access);
			bool result = entry != null;
			entry = null;
			access = null;
			api = null;
			return result;
		}
    }
}
