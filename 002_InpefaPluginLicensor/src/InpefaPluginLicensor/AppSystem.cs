/*
 * Holds the licensor's process-wide state and runs ticket activation against the license gateway
 * and the local container runtime. Init loads the machine-wide preferences, sets the shared proxy
 * credential and checks that the CodeMeter service runs; Term saves the preferences; every other
 * method assumes Init ran in between. RunHidden is the unattended path: it reads the stored ticket
 * and container, validates the ticket through GetTicketInfo, picks one activatable license and
 * hands everything to DoActivation, logging each outcome as a hidden session message. DoActivation
 * chains the JsonCall gateway requests with the container calls and reports each step to a
 * progress provider.
 */
using System;
using System.Linq;
using System.Net;
using WibuLcGatewayApi;

using Alsator.Wibu;
using Alsator.Gui;
using Alsator.Utils;

namespace InpefaPluginLicensor
{
	internal class AppSystem
	{
		/// <summary>
		/// Every gateway call appends a script name such as "getLicenses.php" to this base, so it
		/// must keep its trailing slash. It is the GatewayServer setting of the licensor's config file.
		/// </summary>
		public static string SERVER_NAME
		{
			get { return Properties.Settings.Default.GatewayServer; }
		}

		/// <summary>
		/// Null means not initialised. Init sets it, Term saves and clears it, and IsInit tests it,
		/// so it is what makes a second Init or an early Term throw.
		/// </summary>
		private static InpefaPluginLicensorPrefs appPrefs = null;
        /// <summary>
        /// Set only by SetSessionStartedByCommander and never reset in this class; RunHidden stores
        /// the UUID in the preferences when its activation succeeds.
        /// </summary>
        private static bool isSessionStartedByCommander = false;
        private static System.Guid sessionStartedByCommanderUuid;

		public static void Init() 
        {
			// appPrefs is assigned before the service check below, so if that check throws, IsInit
			// still reports true and a later Init throws here.
			if (appPrefs != null)
				throw new Exception("The system has already been intialised.");

			appPrefs = new InpefaPluginLicensorPrefs(GetPrefsFilename(), "inpefa_plugin_licensor_info_file", true);

            // Setting the proxy credential.
            System.Net.NetworkCredential prefCred = appPrefs.ReadProxyCredential();
            // The stored pair is used only when both user name and password are non-empty; if
            // either is blank, the process's default network credentials go to the proxy instead.
            if (prefCred.UserName != "" && prefCred.Password != "")
            {
                System.Net.NetworkCredential netCred = new System.Net.NetworkCredential(prefCred.UserName, prefCred.Password);
                // This static credential is what GetTicketInfo hands to the proxy dialog and later
                // saves back to the preferences.
                WibuLcGatewayApi.Communication.proxyCredential = netCred;
            }
            else
            {
                WibuLcGatewayApi.Communication.proxyCredential = System.Net.CredentialCache.DefaultNetworkCredentials;
            }

            // Checking if the CodeMeter server is running.
			if (Alsator.Wibu.Globals.IsCodeMeterServiceRunning() == false)
				throw new Exception("Unable to run the licensor as no CodeMeter service is running. See documentation for instructions on installing and running the CodeMeter service.");
		}

		public static void Term() 
        {
			if (appPrefs == null)
				throw new Exception("The system is not intialised.");

			// Saving before dropping the reference keeps what the session wrote, such as the proxy
			// credential and hidden session messages.
			appPrefs.Save();
			appPrefs = null;
		}

		public static bool IsInit() 
        {
			return appPrefs != null;
		}

        public static void SetSessionStartedByCommander(System.Guid sessionUuid)
        {
            // RunHidden reads both fields after a successful activation to store this UUID with
            // the result.
            isSessionStartedByCommander = true;
            sessionStartedByCommanderUuid = sessionUuid;
        }

        public static bool IsSessionStartedByCommander { get { return isSessionStartedByCommander; } }
        public static System.Guid SessionStartedByCommanderUuid { get { return sessionStartedByCommanderUuid; } }

        public static void RunHidden()
        {
            bool isOk = true;
            try
            {
                // Each hidden run starts from an empty message log, so the messages left
                // afterwards describe only this run.
                appPrefs.ClearHiddenSessionMessages();

                string ticketNo = appPrefs.ReadWibuTicket();
                string cmContainer = appPrefs.ReadWibuCmContainer();

                if (ticketNo == "")
                {
                    appPrefs.WriteHiddenSessionMessage("ERROR: Ticket number unknown.");
                    isOk = false;
                }

                // Tested only if the ticket check passed, so at most one of these two messages is
                // written.
                if ((isOk == true) && (cmContainer == ""))
                {
                    appPrefs.WriteHiddenSessionMessage("ERROR: CM container unknown.");
                    isOk = false;
                }

                WibuLcGatewayApi.JsonGetTicketInformation ticketInfo = null;
                WibuLcGatewayApi.CmContainerTypeDetails cmContainerTypeDetails = null;
                try
                {
                    // A blocked ticket, a ticket with no or several firm codes, or a failed
                    // gateway call arrives here as an exception and becomes a hidden message.
                    GetTicketInfo(ticketNo, out ticketInfo, out cmContainerTypeDetails);
                }
                catch (Exception ex)
                {
                    appPrefs.WriteHiddenSessionMessage("ERROR: " + Alsator.Utils.Globals.GetMessage(ex, "\n"));
                    isOk = false;
                }

                string validTicketLicenseIds = "";

                if (isOk == true)
                {
                    // Stops at the first license with canBeActivated set, so validTicketLicenseIds
                    // ends up with one ID, such as "17", or stays empty. A null ticketLicense
                    // array throws here and the outer catch logs it.
                    foreach (WibuLcGatewayApi.JsonGetTicketInformation.JsonGetTicketInformationResult.JsonTicketLicense tl in ticketInfo.Result.ticketLicense)
                    {
                        if (tl.canBeActivated == true)
                        {
                            if (validTicketLicenseIds != "")
                                validTicketLicenseIds += ";";
                            validTicketLicenseIds += tl.ticketLicenseId.ToString();
                            // In this application license, only one license in this ticket is accepted.
                            break;
                        }
                    }
                    if (validTicketLicenseIds == "")
                    {
                        // GetLength(0) counts every license in the ticket, activatable or not; a
                        // ticket with three licenses, none activatable, yields "contains 3 ...
                        // none can be activated".
                        appPrefs.WriteHiddenSessionMessage(String.Format("ERROR: Ticket {0} contains {1} INPEFA Plug-in licenses, but none can be activated.", ticketNo, ticketInfo.Result.ticketLicense.GetLength(0)));
                        isOk = false;
                    }
                }

                // Passing false skips fetching and registering the license information file, so
                // the stored container serial is used directly; progress text goes to the hidden
                // session message provider.
                if (isOk == true)
                    isOk = DoActivation(ticketNo, cmContainerTypeDetails.FirmCode, cmContainer, validTicketLicenseIds, false, cmContainerTypeDetails.CodeMeterActId, 
                        GetAppPrefs().GetHiddenSessionMessageProv());

                if (isOk == true)
                {
                    // Only a fully successful run records the timestamp and, for commander
                    // sessions, the UUID; any failure writes null in place of the UUID.
                    appPrefs.WriteLastSuccessfulGatewayUpdate(DateTime.Now);
                    if (isSessionStartedByCommander == true)
                        appPrefs.WriteSessionStartedByCommanderUuid(sessionStartedByCommanderUuid);
                }
                else
                    appPrefs.WriteSessionStartedByCommanderUuid(null);

            }
            catch (Exception ex)
            {
                // Catches anything not handled above, such as a failure reading the preferences,
                // and logs it in the same form, so it is not passed to the caller.
                appPrefs.WriteHiddenSessionMessage("ERROR: " + Alsator.Utils.Globals.GetMessage(ex, "\n"));
                isOk = false;
            }
        }

		public static InpefaPluginLicensorPrefs GetAppPrefs() 
        {
			return appPrefs;
		}

		/// <summary>
		/// Fetches the ticket from the gateway and returns its single firm-code entry, throwing on
		/// any failure. A ProxyAuthenticationRequired reply opens the credential dialog, installs
		/// the credential it returns and retries once; any code other than Ok after that becomes an
		/// exception carrying GetDescription's text. The credential is saved only after a
		/// successful call. The ticket is then rejected if its firm-code list has more or fewer
		/// than one entry, or if it is temporarily blocked, checked in that order.
		/// </summary>
		public static void GetTicketInfo(string ticketNo, out WibuLcGatewayApi.JsonGetTicketInformation ticketInfo, out WibuLcGatewayApi.CmContainerTypeDetails cmContainerTypeDetails)
		{
			ticketInfo = null;
			cmContainerTypeDetails = null;

			// Retrieving the ticket information from the CodeMeter Gateway server.
			WibuLcGatewayApi.JsonReturnType jsonRet = WibuLcGatewayApi.JsonCall.GetTicketInformation(ticketNo, AppSystem.SERVER_NAME, out ticketInfo);
			if (jsonRet == WibuLcGatewayApi.JsonReturnType.ProxyAuthenticationRequired)
			{
				FormProxyCredential formProxyCredential = new FormProxyCredential(WibuLcGatewayApi.Communication.proxyCredential);
				formProxyCredential.ShowDialog();
				WibuLcGatewayApi.Communication.proxyCredential = formProxyCredential.GetProxyCredential();
				jsonRet = WibuLcGatewayApi.JsonCall.GetTicketInformation(ticketNo, AppSystem.SERVER_NAME, out ticketInfo);
			}
			if (jsonRet != WibuLcGatewayApi.JsonReturnType.Ok)
				throw new Alsator.Wibu.WibuException(GetDescription(jsonRet));

			appPrefs.WriteCredentials(WibuLcGatewayApi.Communication.proxyCredential);

			// OPTIONAL SETTING
			// Here is how to search for the firmcode even if numberOfFirmCodes is different.
			WibuLcGatewayApi.CmContainerTypeDetails[] cmContainerTypeDetailsArray = WibuLcGatewayApi.JsonHelper.getFirmCodes(ticketInfo);
			// You can now search now for yours firmcode which is maybe not the first one in getFirmCodes!
			// If you know that numberOfFirmCode == 1 you can just read the remaining other info from :  ticketInfo.Result.firmcode
			// Example:
			if (cmContainerTypeDetailsArray.Count() > 1)
				throw new Alsator.Wibu.WibuException("Different FirmCodes / CodeMeterActIDs in one ticket are not supported by this Licensor.");
			if (cmContainerTypeDetailsArray.Count() == 0)
				throw new Alsator.Wibu.WibuException("No FirmCode in Ticket found. Internal error!");
			if (ticketInfo.Result.tempBlocked == true)
				throw new Alsator.Wibu.WibuException("Activation not possible. Please contact ALSATOR International!");
			cmContainerTypeDetails = cmContainerTypeDetailsArray[0];
		}

		/// <summary>
		/// Returns true only when every step succeeds; the first failing step returns false, so
		/// later steps, including the receipt, never run. With getContainerAutomatically true, the
		/// gateway's license information file is registered first and the serial it yields replaces
		/// serial; with false, serial must already name the container. ticketLicenseIds goes
		/// unchanged to every gateway call.
		/// </summary>
		public static bool DoActivation(string ticket, uint firmCode, string serial, string ticketLicenseIds, bool getContainerAutomatically, string codeMeterActId, Alsator.Utils.ProgProv progProv)
		{
			// Here the complete activation process is shown
			// 1. Getting the license info file
			// 2. Registering the license info file into the CM container
			// 3. Retrieving the context out of the CM container
			// 4. Transmitting context to license server and retrieve licenses
			// 5. Writing licenses into the CM container
			// 6. For confirmation License server needs another context from CM container
			// 7. Transmitting the receipt to license server 

			string cmActContainerSerial = serial;

			// Clearing first makes the provider's log cover only this activation.
			progProv.ClearText();
			progProv.AppendText("Starting activation process, please wait.");
			progProv.AppendText("----------------------------------------------------------");
			progProv.Update();

			// Getting the license info file.
			if (getContainerAutomatically == true)
			{
				progProv.BeginStep("Getting License Information File");
				WibuLcGatewayApi.JsonGetLicenseInformationFile licenseInformationFile;
				WibuLcGatewayApi.JsonReturnType jsonRet = WibuLcGatewayApi.JsonCall.GetLicenseInformationFile(ticket, firmCode, ticketLicenseIds, AppSystem.SERVER_NAME, out licenseInformationFile);
				// On ClientError the step is closed with the server's error text before the
				// description is appended below.
				EndProgStep(licenseInformationFile, jsonRet, progProv);
				if (jsonRet != WibuLcGatewayApi.JsonReturnType.Ok)
				{
					progProv.AppendText("ERROR: " + GetDescription(jsonRet));
					return false;
				}

				// Registering the license info file.
				progProv.BeginStep("Registering License Information File");
				string sn;
				bool iRet = WibuLcGatewayApi.CodeMeter.RegisterCmActContainerBuffer(licenseInformationFile.Result.licenseInformationFile, firmCode, codeMeterActId, out sn);
				progProv.EndStep(iRet);
				if (iRet == false)
					return false;
				// All following container calls target the newly registered container instead of
				// the serial argument.
				cmActContainerSerial = sn;
			}

			// Retrieving first remote context.
			progProv.BeginStep("Getting Remote Context File");
			string context;
			// This context describes the container before the update and is what the server needs
			// to build licenses for it.
			bool ok = WibuLcGatewayApi.CodeMeter.GetRemoteContextBuffer(cmActContainerSerial, firmCode, out context);
			progProv.EndStep(ok);
			if (ok == false)
				return false;

			// Getting licenses from the license server.
			progProv.BeginStep("Getting License from Server");
			WibuLcGatewayApi.JsonGetLicenses getLicenses;
			WibuLcGatewayApi.JsonReturnType jsonRet1 = WibuLcGatewayApi.JsonCall.GetLicenses(ticket, firmCode, context, ticketLicenseIds, AppSystem.SERVER_NAME, out getLicenses);
			EndProgStep(getLicenses, jsonRet1, progProv);
			if (jsonRet1 != WibuLcGatewayApi.JsonReturnType.Ok)
			{
				progProv.AppendText("ERROR: " + GetDescription(jsonRet1));
				return false;
			}

			// Setting the remote update context.
			progProv.BeginStep("Setting Remote Update File");
			string referenceContext;
			// Writes the server's update into the container; referenceContext is what the second
			// context read below takes in place of a serial.
			ok = WibuLcGatewayApi.CodeMeter.SetRemoteUpdateBuffer(getLicenses.Result.updateContext, out referenceContext);
			progProv.EndStep(ok);
			if (ok == false)
				return false;

			// Retrieving second remote context, this is also necessary to handle multi activations.
			progProv.BeginStep("Getting Remote Context File for Receipt");
			// Overwrites context with the post-update state, which the receipt below sends to the
			// server.
			ok = WibuLcGatewayApi.CodeMeter.GetRemoteContextBuffer(referenceContext, firmCode, out context);
			progProv.EndStep(ok);
			if (ok == false)
				return false;

			// Sending the receipt. The returned remote context is needed to prove the bind to the CM container. It returns success (1) if successful, else error (0).
			progProv.BeginStep("Sending Receipt to Server");
			WibuLcGatewayApi.JsonConfirmLicenseUpdate confirmLicenseUpdate;
			WibuLcGatewayApi.JsonReturnType jsonRet2 = WibuLcGatewayApi.JsonCall.ConfirmLicenseUpdate(ticket, firmCode, context, ticketLicenseIds, AppSystem.SERVER_NAME, out confirmLicenseUpdate);
			EndProgStep(confirmLicenseUpdate, jsonRet2, progProv);
			if (jsonRet2 != WibuLcGatewayApi.JsonReturnType.Ok)
			{
				progProv.AppendText("ERROR: " + GetDescription(jsonRet2));
				return false;
			}

			progProv.AppendText("----------------------------------------------------------");
			progProv.AppendText("Activation process successfully finished.");
			progProv.Update();

			return true;
		}

		/// <summary>
		/// Closes the current progress step from a gateway result. Ok marks success; ClientError
		/// with a parsed reply marks failure with the server's ErrorText; any other code, or a
		/// ClientError whose reply is null, marks plain failure.
		/// </summary>
		private static void EndProgStep(WibuLcGatewayApi.JsonMessage jsonMessage, WibuLcGatewayApi.JsonReturnType jsonReturnType, Alsator.Utils.ProgProv progProv)
		{
			if (jsonReturnType == WibuLcGatewayApi.JsonReturnType.Ok)
				progProv.EndStep(true);
			else if ((jsonMessage != null) && (jsonReturnType == WibuLcGatewayApi.JsonReturnType.ClientError))
				progProv.EndStep(false, jsonMessage.ReturnMessage.ErrorText);
			else
				progProv.EndStep(false);
		}

		/// <summary>
		/// Supplies the text used in exceptions and progress messages; a value outside the listed
		/// members, such as one cast from an integer, falls to the default text.
		/// </summary>
		public static string GetDescription(WibuLcGatewayApi.JsonReturnType retType)
		{
			switch(retType)
			{
				case WibuLcGatewayApi.JsonReturnType.Ok:
					return "OK: Call was successful";
				case WibuLcGatewayApi.JsonReturnType.ClientError:
					return "ClientError: Calls was successful, but operation could not be performed, because of the data sent by the client. You find more info in the message";
				case WibuLcGatewayApi.JsonReturnType.TemporarilyUnreachable:
					return "Service is temporarily not available";
				case WibuLcGatewayApi.JsonReturnType.ServerError:
					return "Call was successful, but server reports an error, which cannot be solved by the client";
				case WibuLcGatewayApi.JsonReturnType.ServerNotFound:
					return "Server was not found, timeout, no response";
				case WibuLcGatewayApi.JsonReturnType.ServerFormatError:
					return "Server was available, but answer has not expected JSON format";
				case WibuLcGatewayApi.JsonReturnType.ProxyAuthenticationRequired:
					return "Proxy authentication failed";
				case WibuLcGatewayApi.JsonReturnType.UnknownError:
					return "Unknown error!";
				default:
					return "Invalid return type value";
			}
		}

		private static string GetPrefsFilename()
		{
			// CommonApplicationData is a machine-wide folder rather than a per-user one, so all
			// users of the machine share one preferences file.
			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
			// The relative part is joined with a literal backslash, which yields a Windows-style
			// path.
			path = path + @"\Alsator International\InpefaPluginLicensor\InpefaPluginLicensor.info";
			return path;
		}
	}
}
