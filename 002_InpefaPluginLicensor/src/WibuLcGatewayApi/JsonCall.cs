/*
 * Wraps each gateway script in one method that sends form-style parameters and parses the JSON
 * reply. Every method appends its script name to the caller's server base, builds a parameter
 * string ending in lang=en and calls Communication.doWebRequest. Transport failures return at once
 * with the out value null; otherwise the body is deserialized with JavaScriptSerializer into the
 * matching reply class and doWebRequest's own code is returned, so ClientError and ServerError
 * replies still carry a parsed body. A body that fails to deserialize yields UnknownError with the
 * out value null.
 */
using System;
using System.Web.Script.Serialization;

namespace WibuLcGatewayApi
{
	public static class JsonCall
	{
		/// <summary>
		/// Relative script names; each method concatenates one onto urlServer with no separator
		/// added.
		/// </summary>
		private static String UrlGetTicketInformation = "getTicketInformation.php";
		private static String UrlGetLicenses = "getLicenses.php";
		private static String UrlReturnLicenses = "returnLicenses.php";
		private static String UrlGetConfirmLicenseUpdate = "confirmLicenseUpdate.php";
		private static String UrlGetLicenseInformationFile = "getLicenseInformationFile.php";
		private static String UrlGetLicenseUpdateAgain = "getLicenseUpdateAgain.php";

		/// <summary>
		/// Sends only the ticket number. It is the only method here that also returns early on
		/// ProxyAuthenticationRequired, which AppSystem.GetTicketInfo checks to ask for credentials
		/// and retry.
		/// </summary>
		public static JsonReturnType GetTicketInformation(string ticket, string urlServer, out JsonGetTicketInformation ticketInformation)
		{
			String url = urlServer + UrlGetTicketInformation;
			String parameter = "id=" + ticket + "&lang=en";

			String response;
			String message;
			ticketInformation = null;
			JsonReturnType jsonReturnType = Communication.doWebRequest(url, parameter, out response, out message);

			if ((jsonReturnType == JsonReturnType.ServerNotFound) ||
				(jsonReturnType == JsonReturnType.TemporarilyUnreachable) ||
				(jsonReturnType == JsonReturnType.ServerFormatError) ||
				(jsonReturnType == JsonReturnType.ProxyAuthenticationRequired))
			{
				return jsonReturnType;
			}

			// Reached for any code not listed above; a response the serializer rejects ends in the
			// catch below.
			try
			{
				JavaScriptSerializer json_serializer = new JavaScriptSerializer();
				ticketInformation = json_serializer.Deserialize<JsonGetTicketInformation>(response);
			}
			catch
			{
				// The bare catch drops the exception, so the caller sees only UnknownError and a
				// null out value.
				return JsonReturnType.UnknownError;
			}

			// Passing doWebRequest's code through lets a ClientError reply reach the caller
			// together with its parsed ReturnMessage.
			return jsonReturnType;
		}

		public static JsonReturnType GetLicenses(string ticket, uint firmCode, string context, string ticketLicenseIds, string urlServer, out JsonGetLicenses getLicenses)
		{
			String url = urlServer + UrlGetLicenses;
			// With ticket "T1", firmCode 10, context "C" and ids "5" this yields
			// "id=T1&firmcode=10&context=C&ticketlicenseids=5&lang=en"; the values are inserted as
			// given.
			String parameter = String.Format("id={0}&firmcode={1}&context={2}&ticketlicenseids={3}&lang=en", ticket, firmCode, context, ticketLicenseIds);

			String response;
			String message;
			getLicenses = null;
			JsonReturnType jsonReturnType = Communication.doWebRequest(url, parameter, out response, out message);

			// ProxyAuthenticationRequired is not listed here, so it falls through to
			// deserialization and comes back with whatever body parsed, or as UnknownError if none
			// did.
			if ((jsonReturnType == JsonReturnType.ServerNotFound) ||
				(jsonReturnType == JsonReturnType.TemporarilyUnreachable) ||
				(jsonReturnType == JsonReturnType.ServerFormatError))
			{
				return jsonReturnType;
			}

			try
			{
				JavaScriptSerializer json_serializer = new JavaScriptSerializer();
				getLicenses = json_serializer.Deserialize<JsonGetLicenses>(response);
			}
			catch
			{
				return JsonReturnType.UnknownError;
			}

			return jsonReturnType;
		}

		/// <summary>
		/// Same parameters and handling as GetLicenses, sent to the return script; the reply
		/// carries an update context.
		/// </summary>
		public static JsonReturnType ReturnLicenses(string ticket, uint firmCode, string context, string ticketLicenseIds, string urlServer, out JsonReturnLicenses returnLicenses)
		{
			String url = urlServer + UrlReturnLicenses;
			String parameter = String.Format("id={0}&firmcode={1}&context={2}&ticketlicenseids={3}&lang=en", ticket, firmCode, context, ticketLicenseIds);

			String response;
			String message;
			returnLicenses = null;
			JsonReturnType jsonReturnType = Communication.doWebRequest(url, parameter, out response, out message);

			if ((jsonReturnType == JsonReturnType.ServerNotFound) ||
				(jsonReturnType == JsonReturnType.TemporarilyUnreachable) ||
				(jsonReturnType == JsonReturnType.ServerFormatError))
			{
				return jsonReturnType;
			}

			try
			{
				JavaScriptSerializer json_serializer = new JavaScriptSerializer();
				returnLicenses = json_serializer.Deserialize<JsonReturnLicenses>(response);
			}
			catch
			{
				return JsonReturnType.UnknownError;
			}

			return jsonReturnType;
		}

		/// <summary>
		/// Sends the post-update context as the receipt; DoActivation calls it last and treats only
		/// Ok as success.
		/// </summary>
		public static JsonReturnType ConfirmLicenseUpdate(string ticket, uint firmCode, string context, string ticketLicenseIds, string urlServer, out JsonConfirmLicenseUpdate confirmLicenseUpdate)
		{
			String url = urlServer + UrlGetConfirmLicenseUpdate;
			String parameter = String.Format("id={0}&firmcode={1}&context={2}&ticketlicenseids={3}&lang=en", ticket, firmCode, context, ticketLicenseIds);

			String response;
			String message;
			confirmLicenseUpdate = null;
			JsonReturnType jsonReturnType = Communication.doWebRequest(url, parameter, out response, out message);

			if ((jsonReturnType == JsonReturnType.ServerNotFound) ||
				(jsonReturnType == JsonReturnType.TemporarilyUnreachable) ||
				(jsonReturnType == JsonReturnType.ServerFormatError))
			{
				return jsonReturnType;
			}

			try
			{
				JavaScriptSerializer json_serializer = new JavaScriptSerializer();
				confirmLicenseUpdate = json_serializer.Deserialize<JsonConfirmLicenseUpdate>(response);
			}
			catch
			{
				return JsonReturnType.UnknownError;
			}

			return jsonReturnType;
		}

		public static JsonReturnType GetLicenseInformationFile(string ticket, uint firmCode, string ticketLicenseIds, string urlServer, out JsonGetLicenseInformationFile getLicenseInformationFile)
		{
			String url = urlServer + UrlGetLicenseInformationFile;
			// Carries no context: DoActivation makes this call before registering the container,
			// so there is none to send yet.
			String parameter = String.Format("id={0}&firmcode={1}&ticketlicenseids={2}&lang=en", ticket, firmCode, ticketLicenseIds);

			String response;
			String message;
			getLicenseInformationFile = null;
			JsonReturnType jsonReturnType = Communication.doWebRequest(url, parameter, out response, out message);

			if ((jsonReturnType == JsonReturnType.ServerNotFound) ||
				(jsonReturnType == JsonReturnType.TemporarilyUnreachable) ||
				(jsonReturnType == JsonReturnType.ServerFormatError))
			{
				return jsonReturnType;
			}

			try
			{
				JavaScriptSerializer json_serializer = new JavaScriptSerializer();
				getLicenseInformationFile = json_serializer.Deserialize<JsonGetLicenseInformationFile>(response);
			}
			catch
			{
				return JsonReturnType.UnknownError;
			}

			return jsonReturnType;
		}

		public static JsonReturnType GetLicenseUpdateAgain(string ticket, string serial, string urlServer, out JsonGetLicenseUpdateAgain getLicenseUpdateAgain)
		{
			String url = urlServer + UrlGetLicenseUpdateAgain;
			// Identifies the container by serial instead of firm code and context; the reply
			// carries an update context like GetLicenses.
			String parameter = String.Format("id={0}&serial={1}&lang=en", ticket, serial);

			String response;
			String message;
			getLicenseUpdateAgain = null;
			JsonReturnType jsonReturnType = Communication.doWebRequest(url, parameter, out response, out message);

			if ((jsonReturnType == JsonReturnType.ServerNotFound) ||
				(jsonReturnType == JsonReturnType.TemporarilyUnreachable) ||
				(jsonReturnType == JsonReturnType.ServerFormatError))
			{
				return jsonReturnType;
			}

			try
			{
				JavaScriptSerializer json_serializer = new JavaScriptSerializer();
				getLicenseUpdateAgain = json_serializer.Deserialize<JsonGetLicenseUpdateAgain>(response);
			}
			catch
			{
				return JsonReturnType.UnknownError;
			}

			return jsonReturnType;
		}
	}
}
