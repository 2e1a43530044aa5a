using System;

namespace Alsator.Wibu
{
	using CodeMeter;

	/// <summary>
	/// An open CodeMeter access for one firm code, through which the containers can be searched.
	/// </summary>
	class WibuAccessPoint
	{
		private Api api = new Api();
		private HCMSysEntry entry = null;

		/// <summary>
		/// Throws a WibuException with the runtime's reason when the access is refused.
		/// </summary>
		public void Open(CmAccessOption accessOption, UInt32 firmCode)
		{
			CmAccess2 access = new CmAccess2();
			access.FirmCode = firmCode;
			access.Ctrl |= CmAccess.Option.NoUserLimit;
			entry = api.CmAccess2(accessOption, access);
			if (entry == null)
				throw new WibuException("No CodeMeter access for firm code " + firmCode + ": " + api.CmGetLastErrorText());
		}

		/// <summary>
		/// True when one of the containers of the open access holds a CmActLicense of the firm code
		/// with exactly this name.
		/// </summary>
		public bool FindBoxWithName(UInt32 firmCode, string name)
		{
			foreach (CmBoxInfo box in api.CmGetBoxes(entry, CmGetBoxesOption.cmGetBoxesAll))
			{
				CmAccess2 access = new CmAccess2();
				access.FirmCode = firmCode;
				access.BoxMask = box.BoxMask;
				access.SerialNumber = box.SerialNumber;
				HCMSysEntry boxEntry = api.CmAccess2(CmAccessOption.cmFIXEDSLOT, access);
				if (boxEntry == null)
					continue;
				CmActLicenseInfo info = api.CmGetInfo(boxEntry, CmGetInfoOption.cmGetInfoCmActLicenseInfo) as CmActLicenseInfo;
				api.CmRelease(boxEntry);
				if (info != null && info.FirmCode == firmCode && info.LicenseName == name)
					return true;
			}
			return false;
		}
	}
}
