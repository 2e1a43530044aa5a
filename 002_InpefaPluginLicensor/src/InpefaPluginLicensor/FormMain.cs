using System;
using System.IO;
using System.Windows.Forms;

using Alsator.Utils;

namespace InpefaPluginLicensor
{
	/// <summary>
	/// The wizard's Welcome page. It initialises the application and creates and links the other
	/// pages: Welcome, ticket, licences, activation results; closing any of them shows the
	/// advertisement page, whose Close ends the program.
	/// </summary>
	public partial class FormMain : FormTemplate
	{
		public static FormEnterTicket EnterTicket;
		public static FormActivating Activating;
		public static string AdPageOnline = "http://www.vendor.example/inpefa/licensor/";
		public static string AdPageOffline = "advertisement.htm";
		public static string ErrorTextFileNotFound = "The help text for this page could not be loaded.";

		public FormMain()
		{
			try
			{
				AppSystem.Init();
			}
			catch (Exception ex)
			{
				FormMessage.ShowMessage(Globals.GetMessage(ex, "\n"));
				Environment.Exit(-1);
			}
			// The wizard ends through Environment.Exit (FormTemplate), so the prefs are saved on the
			// way out of the process.
			AppDomain.CurrentDomain.ProcessExit += delegate
			{
				if (AppSystem.IsInit())
					AppSystem.Term();
			};

			string helpFolder = Path.GetDirectoryName(Application.ExecutablePath) + @"\help\";
			HelpFilename = helpFolder + "welcome.rtf";
			btnBack.Visible = false;

			EnterTicket = new FormEnterTicket();
			EnterTicket.HelpFilename = helpFolder + "ticket.rtf";
			FormChooseLicenses chooseLicenses = new FormChooseLicenses();
			Activating = new FormActivating();
			FormAdvertisement advertisement = new FormAdvertisement();

			NextForm = EnterTicket;
			EnterTicket.PrevForm = this;
			EnterTicket.NextForm = chooseLicenses;
			chooseLicenses.PrevForm = EnterTicket;
			chooseLicenses.NextForm = Activating;
			Activating.PrevForm = chooseLicenses;
			foreach (FormTemplate page in new FormTemplate[] { this, EnterTicket, chooseLicenses, Activating })
				page.CloseForm = advertisement;
		}
	}
}
