/*
 * A wizard page that, each time it becomes visible, fetches the ticket's information and sorts its
 * licenses into an activatable list and an already-taken list. It then fills the container
 * drop-down for the ticket's container type. The ticket is rebuilt from the five fields of
 * FormMain.EnterTicket each time it is needed. Finish passes the ticket, the chosen container
 * text, the checked license ids and the type details to AppSystem.DoActivation, and stores
 * preferences only on success. curCmContainerTypeDetails is set on show and drives both the
 * refresh and the activation.
 */
using System;
using System.Windows.Forms;

using WibuLcGatewayApi;
using Alsator.Utils;

namespace InpefaPluginLicensor
{
	public partial class FormChooseLicenses : FormTemplate
	{
    /// <summary>
    /// Reset to null on each show before AppSystem.GetTicketInfo fills it; while it is null,
    /// refresh lists nothing and Finish stays disabled.
    /// </summary>
    private CmContainerTypeDetails curCmContainerTypeDetails;
    /// <summary>
    /// True only when no local CmAct container was found and the placeholder entry stands in the
    /// drop-down; this is passed to DoActivation along with that placeholder text.
    /// </summary>
    private bool getCmContainerAutomatically = false;

		public FormChooseLicenses()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the drop-down for the current type: dongle serials, or CmAct licenses matching
		/// the firm code and act id. A type that is neither leaves the list empty.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			cbCmSticks.Items.Clear();
			getCmContainerAutomatically = false;
			btnNext.Enabled = false;
			if (curCmContainerTypeDetails == null)
			{
				return;
			}
			if (curCmContainerTypeDetails.getLicenseType() == WibuLcGatewayApi.CodeMeter.CmContainerType.CmDongle)
			{
				foreach (String serNum in WibuLcGatewayApi.CodeMeter.GetCmDongles())
				{
					cbCmSticks.Items.Add(serNum);
				}
			}
			else if (curCmContainerTypeDetails.getLicenseType() == WibuLcGatewayApi.CodeMeter.CmContainerType.CmActLicense)
			{
				foreach (String serNum in WibuLcGatewayApi.CodeMeter.GetCmActLicenses(curCmContainerTypeDetails.FirmCode, curCmContainerTypeDetails.CodeMeterActId))
				{
					cbCmSticks.Items.Add(serNum);
				}
				// An empty CmAct list becomes one placeholder entry, so Finish can still be
				// enabled with getCmContainerAutomatically set.
				if (cbCmSticks.Items.Count == 0)
				{
					cbCmSticks.Items.Add("Get CmContainer Automatically");
					getCmContainerAutomatically = true;
				}
			}
			if (cbCmSticks.Items.Count > 0)
			{
				cbCmSticks.SelectedIndex = 0;
			}
			// Finish is enabled only when the drop-down has at least one entry, which is then
			// preselected.
			btnNext.Enabled = (cbCmSticks.Items.Count > 0);
		}

		/// <summary>
		/// This handler fires on hide as well as on show; only showing reloads, so every visit
		/// queries the ticket again.
		/// </summary>
		private void frmChooseContainer_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				curCmContainerTypeDetails = null;
				lbAlreadyTakenLicenses.Items.Clear();
				lbAvailableLicenses.Items.Clear();
				this.Cursor = Cursors.WaitCursor;
				try
				{
					JsonGetTicketInformation getTicketInformationObj;
					AppSystem.GetTicketInfo(GetTicket(), out getTicketInformationObj, out curCmContainerTypeDetails);
					this.Cursor = Cursors.Default;

					// If required, check for the presence of and, if required, install ALSATOR_Internet_Software_Activation.CmActContainer
					if (curCmContainerTypeDetails.FirmCode == Alsator.Wibu.InternetSoftwareActivation.ALSATOR_CM_ACT_FIRM_CODE)
					{
						// Applies only to the internet activation firm code. If that container is
						// missing, it is installed from the .wbb definition next to the assembly,
						// and a failed install ends the process.
						if (!Alsator.Wibu.InternetSoftwareActivation.IsAlsatorCmActContainerInstalled(CodeMeter.CmAccessOption.cmDefaultAccess))
						{
							string alsatorCmActDefinitionPath = Globals.GetExecutingAssemblyDir() + "ALSATOR_Internet_Software_Activation_.wbb";
							string errReason;
							if (!Alsator.Wibu.InternetSoftwareActivation.InstallAlsatorCmActContainer(alsatorCmActDefinitionPath, curCmContainerTypeDetails.CodeMeterActId, out errReason)) 
							{
								MessageBox.Show("The Licensor was unable to create the \"ALSATOR Internet Software Activation\" container in your local CodeMeter service.\n\nUnable to continue.\n\nPlease ensure that the product is installed correctly.",
									"FATAL ERROR",
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
								Environment.Exit(0);
							}
						};
					}

					// The items are LicenseItem objects, so these members set what is displayed
					// and what GetTicketLicenseIds reads from the checked items.
					lbAvailableLicenses.DisplayMember = "LicenseName";
					lbAvailableLicenses.ValueMember = "LicenseId";
					lbAlreadyTakenLicenses.DisplayMember = "LicenseName";
					lbAlreadyTakenLicenses.ValueMember = "LicenseId";
					foreach (JsonGetTicketInformation.JsonGetTicketInformationResult.JsonTicketLicense lic in getTicketInformationObj.Result.ticketLicense)
					{
						if (lic.canBeActivated)
						{
							lbAvailableLicenses.Items.Add(new LicenseItem(lic.name, lic.ticketLicenseId));
							// Pre-checks licenses with no current activation: a count of 0 is
							// checked, and a count of 1 is listed but left unchecked.
							if (lic.activationCountCurrent == 0)
							{
								lbAvailableLicenses.SetItemChecked(lbAvailableLicenses.Items.Count - 1, true);
							}
						}
						else
						{
							// This list is disabled in the designer, so these entries are shown
							// only and never reach activation.
							lbAlreadyTakenLicenses.Items.Add(new LicenseItem(lic.name, lic.ticketLicenseId));
						}
					}
				}
				catch(Exception x)
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show(Globals.GetMessage(x, "\n"));
					// With no previous page, the error stays on this form and execution falls
					// through to the refresh with whatever details were obtained.
					if (PrevForm != null)
					{
						this.Hide();
						PrevForm.Show();
						return;
					}
				}
				btnRefresh_Click(sender, e);
			}
		}

		private string GetTicket()
		{
			return String.Format("{0}-{1}-{2}-{3}-{4}", FormMain.EnterTicket.edTicket1.Text
																			  , FormMain.EnterTicket.edTicket2.Text
																			  , FormMain.EnterTicket.edTicket3.Text
																			  , FormMain.EnterTicket.edTicket4.Text
																				, FormMain.EnterTicket.edTicket5.Text);
		}

		/// <summary>
		/// Joins the checked available ids with semicolons, so checked ids 12 and 15 give "12;15".
		/// With nothing checked, the result is an empty string.
		/// </summary>
		private string GetTicketLicenseIds()
		{
			string retval = "";
			foreach (LicenseItem lic in lbAvailableLicenses.CheckedItems)
			{
				if (retval != "")
				{
					retval += ";";
				}
				retval += lic.LicenseId.ToString();
			}
			return retval;
		}

		/// <summary>
		/// The template's Next handler was attached first in the base constructor, so any NextForm
		/// navigation happens before this activation runs. The previous cursor is restored even if
		/// DoActivation throws.
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			Cursor currentCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				String sTicket = GetTicket();
				String sCmContainer = cbCmSticks.Text;
        // Activation progress is written into the outline box of the Activating page.
        Alsator.Utils.ProgProv pp = new UiProgProv(FormMain.Activating, FormMain.Activating.edOutline);
				bool ret = AppSystem.DoActivation(sTicket, curCmContainerTypeDetails.FirmCode, sCmContainer, GetTicketLicenseIds(), getCmContainerAutomatically, curCmContainerTypeDetails.CodeMeterActId, pp);
        
        // Back is offered on the Activating page only after a failed activation.
        FormMain.Activating.btnBack.Visible = !ret;
				InpefaPluginLicensorPrefs appPrefs = AppSystem.GetAppPrefs();
				if (ret)
				{
					MessageBox.Show("License(s) successfully activated");
					// The ticket, the container text and the current time are saved only on
					// success; the commander uuid is saved only when the session came from it.
					appPrefs.WriteWibuTicket(sTicket);
					appPrefs.WriteWibuCmContainer(sCmContainer);
					appPrefs.WriteLastSuccessfulGatewayUpdate(DateTime.Now); // when the license was last successfully updated
					if (AppSystem.IsSessionStartedByCommander)
					{
						appPrefs.WriteSessionStartedByCommanderUuid(AppSystem.SessionStartedByCommanderUuid);
					}
				}
				else
				{
					// On failure, writing null clears any stored commander uuid.
					appPrefs.WriteSessionStartedByCommanderUuid(null);
				}
			}
			finally
			{
				this.Cursor = currentCursor;
			}
		}
	}
}
