/*
 * Sends a form-encoded POST to a URL through the system proxy and turns the outcome into a
 * JsonReturnType. A body that arrives is parsed as JsonMessage, and its ReturnMessage.ReturnCode
 * picks Ok, ServerError or ClientError. Transport failures become ServerNotFound,
 * TemporarilyUnreachable or ProxyAuthenticationRequired. The static proxyCredential is read on
 * every request, so it must be set before a call that needs a proxy login.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Web.Script.Serialization;
using System.Linq;

namespace WibuLcGatewayApi
{
    /// <summary>
    /// Used as Return-Type for jsonObject-Methods
    /// </summary>
    public enum JsonReturnType
    {
          /// <summary>
          /// Ok is pinned to 0 and the other members take the following values in declaration
          /// order, so reordering them changes their numeric values.
          /// </summary>
          Ok = 0
        , ClientError
        , TemporarilyUnreachable
        , ServerError
        , ServerNotFound
        , ServerFormatError
        , ProxyAuthenticationRequired
        , UnknownError
    }

    class Communication
    {
        /// <summary>
        /// Credentials for proxy login
        /// </summary>
        internal static System.Net.NetworkCredential proxyCredential { get; set; }

        /// <summary>
        /// Response and Message are cleared first, so any path that does not fill them leaves empty
        /// strings. Message gets text only on transport or HTTP errors.
        /// </summary>
        internal static JsonReturnType doWebRequest(string Url, string Query, out string Response, out string Message)
        {
            Response = "";
            Message = "";

            // fix possible problems with the Base64/json String
            Query = Query.Replace("+", "%2B");

            // initialize http request
            var webRequest = (HttpWebRequest)WebRequest.Create(Url);
            webRequest.Method = "POST";
            // ContentLength is the character count. It matches the bytes written below because
            // ASCII encoding writes one byte per character.
            webRequest.ContentLength = Query.Length;
            webRequest.ContentType = "application/x-www-form-urlencoded";

            // Proxy initialisieren (via Proxysettings from system)
            webRequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
            webRequest.UseDefaultCredentials = true;
            // Proxy credentials are read from the static proxyCredential when each request is
            // built, so a changed value takes effect on the next call.
            webRequest.Proxy.Credentials = proxyCredential;

            // send data
            try {
                Stream dataStream = webRequest.GetRequestStream();
                dataStream.Write(Encoding.ASCII.GetBytes(Query), 0, Query.Length);
                dataStream.Close();
            }
            catch (Exception exc)
            {
                Message = exc.Message;
                // If the request stream cannot be opened or written, the result is ServerNotFound
                // and the exception text goes into Message.
                return JsonReturnType.ServerNotFound;
            }


            try
            {
                // read response
                using (var webResponse = webRequest.GetResponse())
                using (var reader = new StreamReader(webResponse.GetResponseStream()))
                {
                    Response = reader.ReadToEnd();
                }
                try {
                    JavaScriptSerializer jSerializer = new JavaScriptSerializer();
                    JsonMessage jObj = jSerializer.Deserialize<JsonMessage>(Response);
            
                    // A body that parses but has no ReturnMessage counts as a format error, as
                    // does any deserialization exception caught below.
                    if (jObj.ReturnMessage == null)
                    {
                        return JsonReturnType.ServerFormatError;
                    }

                    if (jObj.ReturnMessage.ReturnCode == 0)
                    {
                        return JsonReturnType.Ok;
                    }
                    
                    // This is the only non-zero return code reported as ServerError. Every other
                    // non-zero code becomes ClientError.
                    if (jObj.ReturnMessage.ReturnCode == 403046401) {
                        return JsonReturnType.ServerError;
                    }
                    else {
                        return JsonReturnType.ClientError;
                    }
                    
                } catch {
                    return JsonReturnType.ServerFormatError;
                }
            }
            catch(WebException wexc)
            {
                // HTTP error statuses arrive here as WebException. Status 503 and 407 get their
                // own results, and any other status falls through to ServerNotFound with the
                // response body copied into Message.
                if (wexc.Response != null)
                {
                    using (wexc.Response)
                    {
                        try
                        {
                            var response = (HttpWebResponse)wexc.Response;
                            if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
                                return JsonReturnType.TemporarilyUnreachable;
                            if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                                return JsonReturnType.ProxyAuthenticationRequired;
                        }
                        catch { }

                        // Read Response-Body
                        using (var reader = new StreamReader(wexc.Response.GetResponseStream()))
                            Message = reader.ReadToEnd();
                    }
                }
                else
                {
                    // No response at all, for example a failed connection, also ends in
                    // ServerNotFound, with this fixed text in Message.
                    Message = "Error: Reading response from Server failed!";
                }

                return JsonReturnType.ServerNotFound;
            }
        }

        

        
    }
}
