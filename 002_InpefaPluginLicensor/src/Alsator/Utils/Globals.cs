/*
 * Helpers for the executable's folder, converting seconds counted from 1 January 2000 into a
 * DateTime, and building exception text.
 */
using System;
using System.IO;
using System.Reflection;

namespace Alsator.Utils
{
	static class Globals
	{
		public static string GetExecutingAssemblyDir()
		{
			return Path.GetDirectoryName((System.Reflection.Assembly.GetExecutingAssembly().Location))
				+ "\\";
		}
		
		/// <summary>
		/// Convert seconds since epoch 12:00 AM, Jan 1, 2000 to a System DateTime
		/// </summary>
		/// <param name="seconds"></param>
		/// <returns></returns>
		public static DateTime ConvertSecondsSince2000(Int64 seconds)
		{
			// Seconds become ticks and are added to midnight, 1 January 2000; for example, 86400
			// gives 2 January 2000 at 00:00.
			Int64 ticks = seconds * TimeSpan.TicksPerSecond + new DateTime(2000, 1, 1).Ticks;
			return new DateTime(ticks);
		}

		public static string GetMessage(Exception ex, string innerExceptSep = "\n")
		{
			string msg = ex.Message;
			if (ex.InnerException != null && ex.InnerException.Message != "")
			{
				msg = msg + innerExceptSep + ex.InnerException;
			}
			return msg;
		}
	}
}
