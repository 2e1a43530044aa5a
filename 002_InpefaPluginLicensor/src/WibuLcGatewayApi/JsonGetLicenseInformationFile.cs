/*
 * Parsed reply of the license information file request; DoActivation registers
 * Result.licenseInformationFile into a container.
 */
using System;

namespace WibuLcGatewayApi
{
	public class JsonGetLicenseInformationFile : JsonMessage
	{
		public JsonGetLicenseInformationFileResult Result;

		public class JsonGetLicenseInformationFileResult
		{
			public String licenseInformationFile;
			public String md5;
			public uint length;
        }
	}
}
