using System;
using System.Net;
using System.Xml;

using Alsator.Utils;

namespace InpefaPluginLicensor
{
	/// <summary>
	/// The licensor's prefs: ticket, container, proxy credential, the last successful gateway update,
	/// the commander's session id and the messages of the last hidden session. A value that is not
	/// there reads as "".
	/// </summary>
	class InpefaPluginLicensorPrefs : PrefsFile
	{
		private const string hiddenSessionMessages = "hidden_session_messages";

		/// <summary>
		/// Throws when the file cannot be read or its root has no valid version.
		/// </summary>
		public InpefaPluginLicensorPrefs(string prefsFilename, string rootXnodeName, bool encrypted)
			: base(prefsFilename, rootXnodeName, encrypted)
		{
			GetVersion();
		}

		protected override void InitEmpty()
		{
			base.InitEmpty();
			XmlElement root = GetXdoc().CreateElement(GetRootXnodeName());
			root.SetAttribute("version", "1");
			GetXdoc().AppendChild(root);
		}

		public NetworkCredential ReadProxyCredential()
		{
			return new NetworkCredential(Read("proxy_user"), Read("proxy_password"));
		}

		public void WriteCredentials(NetworkCredential credential)
		{
			WritePrimaryVal(credential == null ? "" : credential.UserName, "proxy_user");
			WritePrimaryVal(credential == null ? "" : credential.Password, "proxy_password");
		}

		public string ReadWibuTicket()
		{
			return Read("wibu_ticket");
		}

		public void WriteWibuTicket(string ticket)
		{
			WritePrimaryVal(ticket, "wibu_ticket");
		}

		public string ReadWibuCmContainer()
		{
			return Read("wibu_cm_container");
		}

		public void WriteWibuCmContainer(string cmContainer)
		{
			WritePrimaryVal(cmContainer, "wibu_cm_container");
		}

		public void WriteLastSuccessfulGatewayUpdate(DateTime time)
		{
			WritePrimaryVal(time.ToString("o"), "last_successful_gateway_update");
		}

		/// <summary>
		/// Null clears the stored id.
		/// </summary>
		public void WriteSessionStartedByCommanderUuid(Guid? uuid)
		{
			WritePrimaryVal(uuid.HasValue ? uuid.Value.ToString() : "", "session_started_by_commander_uuid");
		}

		public void ClearHiddenSessionMessages()
		{
			GetHiddenSessionMessagesNode().RemoveAll();
		}

		public void WriteHiddenSessionMessage(string msg)
		{
			GetHiddenSessionMessageProv().AppendText(msg);
		}

		public XmlProgProv GetHiddenSessionMessageProv()
		{
			return new XmlProgProv(GetXdoc(), GetHiddenSessionMessagesNode(), "message");
		}

		private XmlNode GetHiddenSessionMessagesNode()
		{
			XmlNode xnode = GetXdoc().DocumentElement.SelectSingleNode(hiddenSessionMessages);
			if (xnode == null)
			{
				AddPrimaryVal("", hiddenSessionMessages);
				xnode = GetXdoc().DocumentElement.LastChild;
			}
			return xnode;
		}

		private string Read(string xnodeName)
		{
			string val;
			TryReadPrimaryVal(xnodeName, out val);
			return val;
		}
	}
}
