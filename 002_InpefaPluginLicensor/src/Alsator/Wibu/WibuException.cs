using System;

namespace Alsator.Wibu
{
	/// <summary>
	/// A licensing or gateway failure whose message is shown to the user as it is.
	/// </summary>
	class WibuException : Exception
	{
		public WibuException(string msg)
			: base(msg)
		{
		}
	}
}
