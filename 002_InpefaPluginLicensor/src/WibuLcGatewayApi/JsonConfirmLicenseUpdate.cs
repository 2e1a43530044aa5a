/*
 * Parsed reply of the receipt confirmation call, with a Status flag in Result.
 */
namespace WibuLcGatewayApi
{
	public class JsonConfirmLicenseUpdate : JsonMessage
	{
		public JsonConfirmLicenseUpdateResult Result;

		public class JsonConfirmLicenseUpdateResult
		{
			public bool Status;
		}
	}
}
