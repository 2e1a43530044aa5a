/*
 * Checks for, and installs, a CmAct container under one fixed firm code, using WibuAccessPoint and
 * the licence gateway API.
 */
using System;

namespace Alsator.Wibu
{
    using CodeMeter;

	static class InternetSoftwareActivation
	{
		public const UInt32											ALSATOR_CM_ACT_FIRM_CODE = 5000097;

		public static bool IsAlsatorCmActContainerInstalled(CmAccessOption accessOption)
		{
			WibuAccessPoint ap = new WibuAccessPoint();
			try
			{
				ap.Open(accessOption, ALSATOR_CM_ACT_FIRM_CODE);
				// An exception from Open or from the lookup gives false. The box name is matched
				// as written, including its trailing space.
				return ap.FindBoxWithName(ALSATOR_CM_ACT_FIRM_CODE, "ALSATOR Internet Software Activation ");
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static bool InstallAlsatorCmActContainer(string wbbFilename, string codeMeterActId,
			out string containerSerial)
		{
			return WibuLcGatewayApi.CodeMeter.RegisterCmActContainerFile(wbbFilename, ALSATOR_CM_ACT_FIRM_CODE,
				codeMeterActId, out containerSerial);
		}
	}
}
