namespace InpefaPluginLicensor
{
	partial class FormActivating
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.TextBox edOutline;
		private System.Windows.Forms.SaveFileDialog dlgSave;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnSpecialAction;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.edOutline = new System.Windows.Forms.TextBox();
      this.dlgSave = new System.Windows.Forms.SaveFileDialog();
      this.label1 = new System.Windows.Forms.Label();
      this.btnSpecialAction = new System.Windows.Forms.Button();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.btnSpecialAction);
      this.pnlMain.Controls.Add(this.label1);
      this.pnlMain.Controls.Add(this.edOutline);
      this.pnlMain.Controls.SetChildIndex(this.edOutline, 0);
      this.pnlMain.Controls.SetChildIndex(this.textHelp, 0);
      this.pnlMain.Controls.SetChildIndex(this.label1, 0);
      this.pnlMain.Controls.SetChildIndex(this.btnSpecialAction, 0);
      // 
      // btnNext
      // 
      this.btnNext.Enabled = false;
      this.btnNext.Visible = false;
      // 
      // btnCancel
      // 
      this.btnCancel.Text = "Close";
      // 
      // edOutline
      // 
      this.edOutline.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.edOutline.Location = new System.Drawing.Point(9, 123);
      this.edOutline.Multiline = true;
      this.edOutline.Name = "edOutline";
      this.edOutline.Size = new System.Drawing.Size(606, 202);
      this.edOutline.TabIndex = 0;
      // 
      // dlgSave
      // 
      this.dlgSave.DefaultExt = "WibuCmRaC";
      this.dlgSave.Filter = "WibuCmRaC Files|*.WibuCmRaC";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(6, 100);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(296, 20);
      this.label1.TabIndex = 43;
      this.label1.Text = "Activation Results:";
      // 
      // btnSpecialAction
      // 
      this.btnSpecialAction.Location = new System.Drawing.Point(481, 83);
      this.btnSpecialAction.Name = "btnSpecialAction";
      this.btnSpecialAction.Size = new System.Drawing.Size(131, 34);
      this.btnSpecialAction.TabIndex = 44;
      this.btnSpecialAction.Text = "Special Action";
      this.btnSpecialAction.UseVisualStyleBackColor = true;
      this.btnSpecialAction.Click += new System.EventHandler(this.OnBtnSpecialActionClick);
      // 
      // FormActivating
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(624, 444);
      this.Name = "FormActivating";
      this.pnlMain.ResumeLayout(false);
      this.pnlMain.PerformLayout();
      this.ResumeLayout(false);

		}

		#endregion
	}
}
