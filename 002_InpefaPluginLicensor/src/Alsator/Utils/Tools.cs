using System;
using System.Net;

namespace Alsator.Utils
{
	static class Tools
	{
		/// <summary>
		/// True when the address answers within the given time, whatever its status code.
		/// </summary>
		public static bool CheckOnline(string address, int milliseconds)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
				request.Method = "HEAD";
				request.Timeout = milliseconds;
				using (request.GetResponse())
				{
					return true;
				}
			}
			catch (WebException ex)
			{
				return ex.Response != null;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
