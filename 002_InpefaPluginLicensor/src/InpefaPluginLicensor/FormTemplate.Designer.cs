namespace InpefaPluginLicensor
{
	partial class FormTemplate
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlNavigation;
		private System.Windows.Forms.Panel pnlHighlightBottom;
		public System.Windows.Forms.Button btnBack;
		public System.Windows.Forms.Button btnNext;
		public System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel pnlShadowBottom;
		private System.Windows.Forms.Panel pnlHeadline;
		private System.Windows.Forms.Panel pnlLogo;
		private System.Windows.Forms.Label lblSubHeadLine;
		private System.Windows.Forms.Label lblHeadLine;
		protected System.Windows.Forms.RichTextBox textHelp;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTemplate));
      this.pnlMain = new System.Windows.Forms.Panel();
      this.textHelp = new System.Windows.Forms.RichTextBox();
      this.pnlNavigation = new System.Windows.Forms.Panel();
      this.pnlHighlightBottom = new System.Windows.Forms.Panel();
      this.btnBack = new System.Windows.Forms.Button();
      this.btnNext = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.pnlShadowBottom = new System.Windows.Forms.Panel();
      this.pnlHeadline = new System.Windows.Forms.Panel();
      this.lblSubHeadLine = new System.Windows.Forms.Label();
      this.lblHeadLine = new System.Windows.Forms.Label();
      this.pnlLogo = new System.Windows.Forms.Panel();
      this.pnlMain.SuspendLayout();
      this.pnlNavigation.SuspendLayout();
      this.pnlHeadline.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.textHelp);
      this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlMain.Location = new System.Drawing.Point(0, 60);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Size = new System.Drawing.Size(624, 340);
      this.pnlMain.TabIndex = 21;
      // 
      // textHelp
      // 
      this.textHelp.BackColor = System.Drawing.SystemColors.Info;
      this.textHelp.Location = new System.Drawing.Point(9, 9);
      this.textHelp.Name = "textHelp";
      this.textHelp.ReadOnly = true;
      this.textHelp.Size = new System.Drawing.Size(606, 75);
      this.textHelp.TabIndex = 41;
      this.textHelp.Text = "";
      // 
      // pnlNavigation
      // 
      this.pnlNavigation.Controls.Add(this.pnlHighlightBottom);
      this.pnlNavigation.Controls.Add(this.btnBack);
      this.pnlNavigation.Controls.Add(this.btnNext);
      this.pnlNavigation.Controls.Add(this.btnCancel);
      this.pnlNavigation.Controls.Add(this.pnlShadowBottom);
      this.pnlNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlNavigation.Location = new System.Drawing.Point(0, 400);
      this.pnlNavigation.Name = "pnlNavigation";
      this.pnlNavigation.Size = new System.Drawing.Size(624, 44);
      this.pnlNavigation.TabIndex = 20;
      // 
      // pnlHighlightBottom
      // 
      this.pnlHighlightBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pnlHighlightBottom.BackColor = System.Drawing.SystemColors.ButtonHighlight;
      this.pnlHighlightBottom.Location = new System.Drawing.Point(9, 1);
      this.pnlHighlightBottom.Name = "pnlHighlightBottom";
      this.pnlHighlightBottom.Size = new System.Drawing.Size(606, 1);
      this.pnlHighlightBottom.TabIndex = 18;
      // 
      // btnBack
      // 
      this.btnBack.Location = new System.Drawing.Point(358, 11);
      this.btnBack.Name = "btnBack";
      this.btnBack.Size = new System.Drawing.Size(75, 23);
      this.btnBack.TabIndex = 5;
      this.btnBack.Text = "< Back";
      this.btnBack.UseVisualStyleBackColor = true;
      this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
      // 
      // btnNext
      // 
      this.btnNext.Location = new System.Drawing.Point(439, 11);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new System.Drawing.Size(75, 23);
      this.btnNext.TabIndex = 3;
      this.btnNext.Text = "Next >";
      this.btnNext.UseVisualStyleBackColor = true;
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(541, 11);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.OnBtnCancelClick);
      // 
      // pnlShadowBottom
      // 
      this.pnlShadowBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pnlShadowBottom.BackColor = System.Drawing.SystemColors.ButtonShadow;
      this.pnlShadowBottom.Location = new System.Drawing.Point(9, 0);
      this.pnlShadowBottom.Name = "pnlShadowBottom";
      this.pnlShadowBottom.Size = new System.Drawing.Size(606, 1);
      this.pnlShadowBottom.TabIndex = 14;
      // 
      // pnlHeadline
      // 
      this.pnlHeadline.BackColor = System.Drawing.Color.White;
      this.pnlHeadline.Controls.Add(this.lblSubHeadLine);
      this.pnlHeadline.Controls.Add(this.lblHeadLine);
      this.pnlHeadline.Controls.Add(this.pnlLogo);
      this.pnlHeadline.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlHeadline.Location = new System.Drawing.Point(0, 0);
      this.pnlHeadline.Name = "pnlHeadline";
      this.pnlHeadline.Size = new System.Drawing.Size(624, 60);
      this.pnlHeadline.TabIndex = 19;
      // 
      // lblSubHeadLine
      // 
      this.lblSubHeadLine.AutoSize = true;
      this.lblSubHeadLine.Location = new System.Drawing.Point(6, 33);
      this.lblSubHeadLine.Margin = new System.Windows.Forms.Padding(0);
      this.lblSubHeadLine.Name = "lblSubHeadLine";
      this.lblSubHeadLine.Size = new System.Drawing.Size(249, 13);
      this.lblSubHeadLine.TabIndex = 4;
      this.lblSubHeadLine.Text = "This wizard guides you through the license transfer.";
      // 
      // lblHeadLine
      // 
      this.lblHeadLine.AutoSize = true;
      this.lblHeadLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblHeadLine.Location = new System.Drawing.Point(6, 15);
      this.lblHeadLine.Name = "lblHeadLine";
      this.lblHeadLine.Size = new System.Drawing.Size(247, 13);
      this.lblHeadLine.TabIndex = 3;
      this.lblHeadLine.Text = "INPEFA Plug-in License Activation Wizard";
      // 
      // pnlLogo
      // 
      this.pnlLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLogo.BackgroundImage")));
      this.pnlLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.pnlLogo.Location = new System.Drawing.Point(567, 5);
      this.pnlLogo.Name = "pnlLogo";
      this.pnlLogo.Size = new System.Drawing.Size(48, 48);
      this.pnlLogo.TabIndex = 2;
      // 
      // FormTemplate
      // 
      this.AcceptButton = this.btnNext;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(624, 444);
      this.Controls.Add(this.pnlMain);
      this.Controls.Add(this.pnlNavigation);
      this.Controls.Add(this.pnlHeadline);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "FormTemplate";
      this.Text = "Welcome";
      this.Load += new System.EventHandler(this.frmTemplate_Load);
      this.pnlMain.ResumeLayout(false);
      this.pnlNavigation.ResumeLayout(false);
      this.pnlHeadline.ResumeLayout(false);
      this.pnlHeadline.PerformLayout();
      this.ResumeLayout(false);

		}

		#endregion
	}
}
