/*
 * Pairs a license's display name with its ticket license id, so the checked list boxes show
 * LicenseName and can read LicenseId back.
 */
using System.Windows.Forms;

namespace InpefaPluginLicensor
{
	public partial class FormChooseLicenses : FormTemplate
	{
		internal class LicenseItem
		{
			public string LicenseName { get; set; }
			public int LicenseId { get; set; }

			public LicenseItem(string licenseName, int licenseId)
			{
				this.LicenseName = licenseName;
				this.LicenseId = licenseId;
			}
		}
	}
}
