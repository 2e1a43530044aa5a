/*
 * Parsed reply of the license request; DoActivation writes Result.updateContext into the
 * container.
 */
using System;

namespace WibuLcGatewayApi
{
	public class JsonGetLicenses : JsonMessage
	{
		public JsonGetLicensesResult Result;

		public class JsonGetLicensesResult
		{
			public String updateContext;
			public String md5;
			public uint length;
        }
	}
}
