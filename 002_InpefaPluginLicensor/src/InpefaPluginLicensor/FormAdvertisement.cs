/*
 * If Tools.CheckOnline reports FormMain.AdPageOnline reachable when the page is shown, the browser
 * loads it; otherwise it loads FormMain.AdPageOffline from the help folder beside the executable.
 */
using System;
using System.IO;
using System.Windows.Forms;

using WibuLcGatewayApi;
using Alsator.Wibu;
using Alsator.Utils;

namespace InpefaPluginLicensor
{
	public partial class FormAdvertisement : FormTemplate
	{
		public FormAdvertisement()
		{
			InitializeComponent();
		}

		private void FormAdvertisement_Shown(object sender, EventArgs e)
		{

      if(Tools.CheckOnline(FormMain.AdPageOnline, 1000))
      {
        wbAdPage.Navigate(FormMain.AdPageOnline);
      }
      else
      {
        wbAdPage.Navigate(Path.GetDirectoryName(Application.ExecutablePath) + @"\help\" + FormMain.AdPageOffline);
      }
    }

  }
}
