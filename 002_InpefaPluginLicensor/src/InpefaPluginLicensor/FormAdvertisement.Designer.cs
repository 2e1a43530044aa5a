namespace InpefaPluginLicensor
{
  partial class FormAdvertisement
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.WebBrowser wbAdPage;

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
      this.wbAdPage = new System.Windows.Forms.WebBrowser();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlMain
      // 
      this.pnlMain.Controls.Add(this.wbAdPage);
      // 
      // btnBack
      // 
      this.btnBack.Visible = false;
      // 
      // btnNext
      // 
      this.btnNext.Visible = false;
      // 
      // btnCancel
      // 
      this.btnCancel.Text = "Close";
      // 
      // wbAdPage
      // 
      this.wbAdPage.Location = new System.Drawing.Point(9, 9);
      this.wbAdPage.MinimumSize = new System.Drawing.Size(20, 20);
      this.wbAdPage.Name = "wbAdPage";
      this.wbAdPage.Size = new System.Drawing.Size(606, 322);
      this.wbAdPage.TabIndex = 2;
      // 
      // FormAdvertisement
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(624, 444);
      this.Name = "FormAdvertisement";
      this.Shown += new System.EventHandler(this.FormAdvertisement_Shown);
      this.pnlMain.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
