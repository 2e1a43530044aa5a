namespace InpefaPluginLicensor
{
	partial class FormChooseLicenses
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label txtMain;
    private System.Windows.Forms.Button btnRefresh;
    public System.Windows.Forms.ComboBox cbCmSticks;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.CheckedListBox lbAvailableLicenses;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckedListBox lbAlreadyTakenLicenses;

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
			this.txtMain = new System.Windows.Forms.Label();
			this.btnRefresh = new System.Windows.Forms.Button();
      this.cbCmSticks = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.lbAvailableLicenses = new System.Windows.Forms.CheckedListBox();
      this.lbAlreadyTakenLicenses = new System.Windows.Forms.CheckedListBox();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.lbAlreadyTakenLicenses);
      this.pnlMain.Controls.Add(this.lbAvailableLicenses);
      this.pnlMain.Controls.Add(this.label2);
      this.pnlMain.Controls.Add(this.label1);
      this.pnlMain.Controls.Add(this.btnRefresh);
      this.pnlMain.Controls.Add(this.cbCmSticks);
      this.pnlMain.Controls.Add(this.txtMain);
      this.pnlMain.Controls.SetChildIndex(this.textHelp, 0);
      this.pnlMain.Controls.SetChildIndex(this.txtMain, 0);
      this.pnlMain.Controls.SetChildIndex(this.cbCmSticks, 0);
      this.pnlMain.Controls.SetChildIndex(this.btnRefresh, 0);
      this.pnlMain.Controls.SetChildIndex(this.label1, 0);
      this.pnlMain.Controls.SetChildIndex(this.label2, 0);
      this.pnlMain.Controls.SetChildIndex(this.lbAvailableLicenses, 0);
      this.pnlMain.Controls.SetChildIndex(this.lbAlreadyTakenLicenses, 0);
      // 
      // btnNext
      // 
      this.btnNext.Text = "Finish";
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // txtMain
      // 
      this.txtMain.Location = new System.Drawing.Point(6, 277);
      this.txtMain.Name = "txtMain";
      this.txtMain.Size = new System.Drawing.Size(461, 20);
      this.txtMain.TabIndex = 9;
      this.txtMain.Text = "Please choose the CmContainer you want to use.";
      // 
      // btnRefresh
      // 
      this.btnRefresh.Location = new System.Drawing.Point(540, 300);
      this.btnRefresh.Name = "btnRefresh";
      this.btnRefresh.Size = new System.Drawing.Size(75, 23);
      this.btnRefresh.TabIndex = 32;
      this.btnRefresh.Text = "Refresh";
      this.btnRefresh.UseVisualStyleBackColor = true;
      this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
      // 
      // cbCmSticks
      // 
      this.cbCmSticks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbCmSticks.FormattingEnabled = true;
      this.cbCmSticks.Location = new System.Drawing.Point(9, 300);
      this.cbCmSticks.Name = "cbCmSticks";
      this.cbCmSticks.Size = new System.Drawing.Size(525, 21);
      this.cbCmSticks.TabIndex = 31;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(6, 100);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(296, 20);
      this.label1.TabIndex = 42;
      this.label1.Text = "Available Licenses:";
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(319, 100);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(296, 20);
      this.label2.TabIndex = 43;
      this.label2.Text = "Already Taken Licenses:";
      // 
      // lbAvailableLicenses
      // 
      this.lbAvailableLicenses.FormattingEnabled = true;
      this.lbAvailableLicenses.Location = new System.Drawing.Point(9, 123);
      this.lbAvailableLicenses.Name = "lbAvailableLicenses";
      this.lbAvailableLicenses.Size = new System.Drawing.Size(296, 139);
      this.lbAvailableLicenses.TabIndex = 46;
      // 
      // lbAlreadyTakenLicenses
      // 
      this.lbAlreadyTakenLicenses.Enabled = false;
      this.lbAlreadyTakenLicenses.FormattingEnabled = true;
      this.lbAlreadyTakenLicenses.Location = new System.Drawing.Point(319, 123);
      this.lbAlreadyTakenLicenses.Name = "lbAlreadyTakenLicenses";
      this.lbAlreadyTakenLicenses.Size = new System.Drawing.Size(296, 139);
      this.lbAlreadyTakenLicenses.TabIndex = 47;
      // 
      // FormChooseLicenses
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(624, 444);
      this.Name = "FormChooseLicenses";
      this.VisibleChanged += new System.EventHandler(this.frmChooseContainer_VisibleChanged);
      this.pnlMain.ResumeLayout(false);
      this.ResumeLayout(false);

		}

		#endregion
	}
}
