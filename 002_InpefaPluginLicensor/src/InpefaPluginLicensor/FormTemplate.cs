/*
 * The base page for the wizard. NextForm, PrevForm and CloseForm link pages together, and Next,
 * Back and Cancel hide this page and show the linked one when it is set. On load, the help box
 * shows HelpFilename as RTF, or FormMain.ErrorTextFileNotFound if loading throws; with no file
 * set, the box is hidden.
 */
using System;
using System.Windows.Forms;

namespace InpefaPluginLicensor
{
	public partial class FormTemplate : Form
	{
		public FormTemplate NextForm
		{ get; set; }
		
		public FormTemplate PrevForm
		{ get; set; }
		
		public FormTemplate CloseForm
		{ get; set; }
		
		public string HelpFilename
		{ get; set; }
		
		
		
		public FormTemplate()
		{
			InitializeComponent();
			templateScaled = true;
		}

		/// <summary>
		/// Mono scales a page's controls a second time when the page's own designer code sets
		/// AutoScaleDimensions again; only the page itself takes that second scaling.
		/// </summary>
		private bool templateScaled;

		protected override bool ScaleChildren
		{
			// This is false during the template's own InitializeComponent and true afterwards.
			get { return !templateScaled; }
		}
		
		private void btnNext_Click(object sender, EventArgs e)
		{
			if (NextForm != null)
			{
				this.Hide();
				NextForm.Show();
			}
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			if (PrevForm != null)
			{
				this.Hide();
				PrevForm.Show();
			}
		}


		private void OnBtnCancelClick(object sender, EventArgs e)
		{
			if (CloseForm != null)
			{
				this.Hide();
				CloseForm.Show();
			}
			else
			{
        // Without a CloseForm, Cancel ends the whole process, not just this page.
        System.Environment.Exit(0);
			}
		}


		private void frmTemplate_Load(object sender, EventArgs e)
		{
			if (HelpFilename != null)
			{
				try
				{
					textHelp.LoadFile(HelpFilename, RichTextBoxStreamType.RichText);
				}
				catch
				{
					textHelp.Text = FormMain.ErrorTextFileNotFound;
				}
      }
      else
      {
        textHelp.Visible = false;
      }
    }
  }
}
