using System;
using System.Net;
using System.Windows.Forms;

namespace Alsator.Gui
{
	/// <summary>
	/// Asks for the user name and password that the proxy requires. Cancel keeps the credential it was
	/// given.
	/// </summary>
	class FormProxyCredential : Form
	{
		private NetworkCredential credential;
		private TextBox edUserName;
		private TextBox edPassword;

		public FormProxyCredential(NetworkCredential credential)
		{
			this.credential = credential;
			InitializeComponent();
			if (credential != null)
				edUserName.Text = credential.UserName;
		}

		public NetworkCredential GetProxyCredential()
		{
			if (DialogResult == DialogResult.OK)
				return new NetworkCredential(edUserName.Text, edPassword.Text);
			return credential;
		}

		private void InitializeComponent()
		{
			Label lblInfo = new Label();
			Label lblUserName = new Label();
			Label lblPassword = new Label();
			Button btnOK = new Button();
			Button btnCancel = new Button();
			this.edUserName = new TextBox();
			this.edPassword = new TextBox();
			this.SuspendLayout();
			lblInfo.Location = new System.Drawing.Point(12, 9);
			lblInfo.Size = new System.Drawing.Size(300, 20);
			lblInfo.Text = "The proxy server requires authentication.";
			lblUserName.Location = new System.Drawing.Point(12, 38);
			lblUserName.Size = new System.Drawing.Size(80, 20);
			lblUserName.Text = "User name:";
			this.edUserName.Location = new System.Drawing.Point(100, 35);
			this.edUserName.Size = new System.Drawing.Size(212, 20);
			lblPassword.Location = new System.Drawing.Point(12, 64);
			lblPassword.Size = new System.Drawing.Size(80, 20);
			lblPassword.Text = "Password:";
			this.edPassword.Location = new System.Drawing.Point(100, 61);
			this.edPassword.Size = new System.Drawing.Size(212, 20);
			this.edPassword.UseSystemPasswordChar = true;
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new System.Drawing.Point(156, 94);
			btnOK.Text = "OK";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(237, 94);
			btnCancel.Text = "Cancel";
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 129);
			this.Controls.AddRange(new Control[] { lblInfo, lblUserName, this.edUserName, lblPassword, this.edPassword, btnOK, btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Proxy Authentication";
			this.ResumeLayout(false);
		}
	}
}
