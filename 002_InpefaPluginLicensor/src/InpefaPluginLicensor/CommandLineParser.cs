using System;
using System.Linq;

namespace InpefaPluginLicensor
{
	/// <summary>
	/// Reads how the licensor was started. The commander (the plug-in) passes one of the session
	/// arguments and the session id as "/session:{guid}"; without them the plain wizard starts.
	/// </summary>
	class CommandLineParser
	{
		public const string GuiSessionArgument = "/commander:gui";
		public const string HiddenSessionArgument = "/commander:hidden";
		public const string SessionUuidArgument = "/session:";

		public enum SessionType
		{
			STARTED_BY_USER,
			STARTED_BY_COMMANDER_WITH_GUI,
			STARTED_BY_COMMANDER_HIDDEN
		}

		private string[] args;

		public CommandLineParser()
			: this(Environment.GetCommandLineArgs().Skip(1).ToArray())
		{
		}

		public CommandLineParser(string[] args)
		{
			this.args = args;
		}

		public SessionType GetSessionType()
		{
			foreach (string arg in args)
			{
				if (string.Equals(arg, HiddenSessionArgument, StringComparison.OrdinalIgnoreCase))
					return SessionType.STARTED_BY_COMMANDER_HIDDEN;
				if (string.Equals(arg, GuiSessionArgument, StringComparison.OrdinalIgnoreCase))
					return SessionType.STARTED_BY_COMMANDER_WITH_GUI;
			}
			return SessionType.STARTED_BY_USER;
		}

		/// <summary>
		/// The session id, or Guid.Empty when none or no valid one was given.
		/// </summary>
		public Guid GetSessionUuid()
		{
			Guid uuid = Guid.Empty;
			foreach (string arg in args)
			{
				if (arg.StartsWith(SessionUuidArgument, StringComparison.OrdinalIgnoreCase)
					&& Guid.TryParse(arg.Substring(SessionUuidArgument.Length), out uuid))
					return uuid;
			}
			return Guid.Empty;
		}
	}
}
