/*
 * Base of every gateway reply class; EndProgStep shows ReturnMessage.ErrorText for ClientError
 * replies.
 */
namespace WibuLcGatewayApi
{
	public class JsonMessage
	{
		public JsonReturnMessage ReturnMessage;

		public class JsonReturnMessage
		{
			public int ReturnCode;
			public string ErrorText;
			public string Application;
			public string Function;
			public string Version;
		}
	}
}
