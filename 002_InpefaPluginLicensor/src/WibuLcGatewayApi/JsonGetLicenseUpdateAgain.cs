/*
 * Parsed reply of the repeat-update request, shaped like JsonGetLicenses: an update context with
 * md5 and length.
 */
using System;
using System.Web.Script.Serialization;

namespace WibuLcGatewayApi
{
	public class JsonGetLicenseUpdateAgain : JsonMessage
	{
		public JsonGetLicenseUpdateAgainResult Result;

		public class JsonGetLicenseUpdateAgainResult
		{
			public String updateContext;
			public String md5;
			public uint length;
		}
	}
}
