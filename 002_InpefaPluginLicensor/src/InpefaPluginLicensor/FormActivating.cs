using System;
using System.Windows.Forms;

using Alsator.Wibu;
using Alsator.Utils;


namespace InpefaPluginLicensor
{
	public partial class FormActivating :FormTemplate
	{
		public FormActivating()
		{
			InitializeComponent();
      // Hidden at construction although the designer wires its click handler, so the button stays
      // unreachable until something sets Visible to true.
      btnSpecialAction.Visible = false;
		}

		/// <summary>
		/// Runs the whole gateway round for one ticket: activates into a container built from the
		/// license information file, fetches an update again, confirms it, returns the licenses and
		/// confirms again. Any failed step returns silently, skipping every later step.
		/// </summary>
		private void SpecialAction(string ticket)
		{
			string cmActContainerSerial;
			uint firmCode = 10;
			string codeMeterActId = "0001";

			String webServiceRoot = "http://lc.codemeter.com/32260/gateways/";
			String ticketLicenseId = "";
			String licenseUpdateRequest;


			WibuLcGatewayApi.JsonGetTicketInformation getTicketInformationObj = new WibuLcGatewayApi.JsonGetTicketInformation();
			WibuLcGatewayApi.JsonReturnType status = WibuLcGatewayApi.JsonCall.GetTicketInformation(ticket, webServiceRoot, out getTicketInformationObj);
			if (status != WibuLcGatewayApi.JsonReturnType.Ok)
			{
				return;
			}
			// Joins all ticket license ids with ';', e.g. ids 12 and 15 give "12;15"; a ticket
			// without licenses stops here.
			foreach (WibuLcGatewayApi.JsonGetTicketInformation.JsonGetTicketInformationResult.JsonTicketLicense lic in getTicketInformationObj.Result.ticketLicense)
			{
					if (ticketLicenseId != "")
					{
						ticketLicenseId += ";";
					}
					ticketLicenseId += lic.ticketLicenseId.ToString();
			}
			if (ticketLicenseId == "")
			{
				return; 
			}

			//GetLicenseInformationFile
			WibuLcGatewayApi.JsonGetLicenseInformationFile getLicenseInformationFileObj;
			status = WibuLcGatewayApi.JsonCall.GetLicenseInformationFile(ticket, firmCode, ticketLicenseId, webServiceRoot, out getLicenseInformationFileObj);
			if (status != WibuLcGatewayApi.JsonReturnType.Ok)
			{
				return;
			}

			//RegisterCmActContainerBuffer
			//(Create secure container based on license information file)
			bool bRet = WibuLcGatewayApi.CodeMeter.RegisterCmActContainerBuffer(getLicenseInformationFileObj.Result.licenseInformationFile, firmCode, codeMeterActId, out cmActContainerSerial);
			if (!bRet)
			{
				return;
			}

			//GetRemoteContextBuffer
			//(Create secure container context)
			String licenseRequest;
			// Must follow the registration, because the request is built from the cmActContainerSerial
			// that call produced.
			bRet = WibuLcGatewayApi.CodeMeter.GetRemoteContextBuffer(cmActContainerSerial, firmCode, out licenseRequest);
			if (!bRet)
			{
				return;
			}

			//Request CmActLicense from the license server
			WibuLcGatewayApi.JsonGetLicenses getLicensesObj;
			status = WibuLcGatewayApi.JsonCall.GetLicenses(ticket, firmCode, licenseRequest, ticketLicenseId, webServiceRoot, out getLicensesObj);
			if (status != WibuLcGatewayApi.JsonReturnType.Ok)
			{
				return;
			}

			//GetTicketInformation
			//(get serial number of secure container)
			status = WibuLcGatewayApi.JsonCall.GetTicketInformation(ticket, webServiceRoot, out getTicketInformationObj);
			if (status != WibuLcGatewayApi.JsonReturnType.Ok)
			{
				return;
			}
			// Takes the serial from the first activation of the first ticket license, which relies
			// on GetLicenses above having created at least one.
			String secureContainerSerialNumber = getTicketInformationObj.Result.ticketLicense[0].activation[0].cmBoxSerial;

			//GetLicenseUpdateAgain
			//(Get a license update for already stored activation licenses on secure container)
			WibuLcGatewayApi.JsonGetLicenseUpdateAgain getLicenseUpdateAgainObj;
			status = WibuLcGatewayApi.JsonCall.GetLicenseUpdateAgain(ticket, secureContainerSerialNumber, webServiceRoot, out getLicenseUpdateAgainObj);
			if (status != WibuLcGatewayApi.JsonReturnType.Ok)
			{
				return;
			}
			licenseUpdateRequest = getLicenseUpdateAgainObj.Result.updateContext;

			// Feed Context with Information returned from last License Server Call
			bRet = WibuLcGatewayApi.CodeMeter.SetRemoteUpdateBuffer(licenseUpdateRequest, out cmActContainerSerial);
			if (!bRet)
			{
				return;
			}

			// Get next Information to be send to License Server
			bRet = WibuLcGatewayApi.CodeMeter.GetRemoteContextBuffer(cmActContainerSerial, firmCode, out licenseRequest);
			if (!bRet)
			{
				return;
			}

			// Send Information returned from last API call to License Server
			WibuLcGatewayApi.JsonConfirmLicenseUpdate jsonConfirmLicenseUpdate;
			status = WibuLcGatewayApi.JsonCall.ConfirmLicenseUpdate(ticket, firmCode, licenseRequest, ticketLicenseId, webServiceRoot, out jsonConfirmLicenseUpdate);
			if (status != WibuLcGatewayApi.JsonReturnType.Ok)
			{
				return;
			}

			// Get next Information to be send to License Server
			bRet = WibuLcGatewayApi.CodeMeter.GetRemoteContextBuffer(cmActContainerSerial, firmCode, out licenseRequest);
			if (!bRet)
			{
				return;
			}

			// Returning on every license...
			WibuLcGatewayApi.JsonReturnLicenses jsonReturnLicences;
			status = WibuLcGatewayApi.JsonCall.ReturnLicenses(ticket, firmCode, licenseRequest, ticketLicenseId, webServiceRoot, out jsonReturnLicences);
			if (status != WibuLcGatewayApi.JsonReturnType.Ok)
			{
				return;
			}
			bRet = WibuLcGatewayApi.CodeMeter.SetRemoteUpdateBuffer(jsonReturnLicences.Result.updateContext, out cmActContainerSerial);
			if (!bRet)
			{
				return;
			}

			// Get next Information to be send to License Server
			bRet = WibuLcGatewayApi.CodeMeter.GetRemoteContextBuffer(cmActContainerSerial, firmCode, out licenseRequest);
			if (!bRet)
			{
				return;
			}

			// Send Information returned from last API call to License Server
			status = WibuLcGatewayApi.JsonCall.ConfirmLicenseUpdate(ticket, firmCode, licenseRequest, ticketLicenseId, webServiceRoot, out jsonConfirmLicenseUpdate);
		}


		private string GetTicket()
		{
			// Joins the five ticket fields with hyphens, e.g. "a", "b", "c", "d", "e" give
			// "a-b-c-d-e"; the fields are used exactly as typed.
			return String.Format("{0}-{1}-{2}-{3}-{4}", FormMain.EnterTicket.edTicket1.Text
																			  , FormMain.EnterTicket.edTicket2.Text
																			  , FormMain.EnterTicket.edTicket3.Text
																			  , FormMain.EnterTicket.edTicket4.Text
																				, FormMain.EnterTicket.edTicket5.Text);
		}

    private void OnBtnSpecialActionClick(object sender, EventArgs e)
    {
      SpecialAction(GetTicket());
    }
	}
}
