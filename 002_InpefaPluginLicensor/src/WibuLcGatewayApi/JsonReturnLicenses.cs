/*
 * Parsed reply of the license return call, filled by JsonCall.ReturnLicenses.
 */
using System;

namespace WibuLcGatewayApi
{
	public class JsonReturnLicenses : JsonMessage
	{
		public JsonReturnLicensesResult Result;

		public class JsonReturnLicensesResult
		{
			public String updateContext;
			public String md5;
			public uint length;
        }
	}
}
