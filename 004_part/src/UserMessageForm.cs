/*
 * Shows a fixed-size dialog with a picture, two read-only rich text boxes, a progress bar with
 * bound labels, three choice buttons and a Buy Now button. The caller fills the public fields and
 * controls before showing it. The buttons field decides which DialogResult the left, middle and
 * right buttons set before the form closes. Buy Now opens BuyUrl without closing the form, and the
 * constructor builds the controls and wires the click handlers through InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

public class UserMessageForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;
	public System.Windows.Forms.Button buttonRight;
	public System.Windows.Forms.Button buttonMiddle;
	public System.Windows.Forms.Button buttonBuyNow;
	public System.Windows.Forms.PictureBox pictureBox1;
	public System.Windows.Forms.Button buttonLeft;
	/// <summary>
	/// Selects the mapping used by the three click handlers: with OK only the right button sets a
	/// result, and with OKCancel only the middle and right ones do, so the used buttons fill from
	/// the right.
	/// </summary>
	public System.Windows.Forms.MessageBoxButtons buttons;
	public string BuyUrl;
	public System.Windows.Forms.ProgressBar ProgressBar1;
	public System.Windows.Forms.Label LabelProgressBarLowerBound;
	public System.Windows.Forms.Label LabelProgressBarUpperBound;
	public System.Windows.Forms.Label LabelProgressBar;
	public System.Windows.Forms.RichTextBox edtBuyNow;
	public System.Windows.Forms.RichTextBox edtInfoText;

	public UserMessageForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Sets Abort only under AbortRetryIgnore; in any other mode it closes without setting a result
	/// itself.
	/// </summary>
	private void buttonLeft_Click(System.Object sender, System.EventArgs e)
	{
        switch (buttons)
        {
            case MessageBoxButtons.AbortRetryIgnore:
                DialogResult = DialogResult.Abort;
                break;
        }

        Close();
	}

	private void buttonMiddle_Click(System.Object sender, System.EventArgs e)
	{
        switch (buttons)
        {
            case MessageBoxButtons.AbortRetryIgnore:
                DialogResult = DialogResult.Retry;
                break;

            case MessageBoxButtons.RetryCancel:
                DialogResult = DialogResult.Retry;
                break;

            case MessageBoxButtons.OKCancel:
                DialogResult = DialogResult.OK;
                break;
        }

        Close();
	}

	/// <summary>
	/// For example, under RetryCancel the middle button gives Retry and this one gives Cancel.
	/// </summary>
	private void buttonRight_Click(System.Object sender, System.EventArgs e)
	{
        switch (buttons)
        {
            case MessageBoxButtons.AbortRetryIgnore:
                DialogResult = DialogResult.Ignore;
                break;

            case MessageBoxButtons.RetryCancel:
                DialogResult = DialogResult.Cancel;
                break;

            case MessageBoxButtons.OK:
                DialogResult = DialogResult.OK;
                break;

            case MessageBoxButtons.OKCancel:
                DialogResult = DialogResult.Cancel;
                break;
        }

        Close();
	}

   public void buttonBuyNow_Click(Object sender, System.EventArgs e)
   {
        try
        {
            // Any failure to start BuyUrl, including a null value, is caught and ignored, so the
            // form stays open with no message.
            Process.Start(BuyUrl);
        }
        catch
        {
        }
   }

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
        this.buttonRight = new System.Windows.Forms.Button();
        this.buttonMiddle = new System.Windows.Forms.Button();
        this.buttonBuyNow = new System.Windows.Forms.Button();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.buttonLeft = new System.Windows.Forms.Button();
        this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
        this.LabelProgressBarLowerBound = new System.Windows.Forms.Label();
        this.LabelProgressBarUpperBound = new System.Windows.Forms.Label();
        this.LabelProgressBar = new System.Windows.Forms.Label();
        this.edtBuyNow = new System.Windows.Forms.RichTextBox();
        this.edtInfoText = new System.Windows.Forms.RichTextBox();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        // 
        // buttonRight
        // 
        this.buttonRight.Location = new System.Drawing.Point(376, 213);
        this.buttonRight.Name = "buttonRight";
        this.buttonRight.Size = new System.Drawing.Size(90, 23);
        this.buttonRight.TabIndex = 3;
        this.buttonRight.Text = "button3";
        this.buttonRight.UseVisualStyleBackColor = true;
        this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
        // 
        // buttonMiddle
        // 
        this.buttonMiddle.Location = new System.Drawing.Point(282, 213);
        this.buttonMiddle.Name = "buttonMiddle";
        this.buttonMiddle.Size = new System.Drawing.Size(90, 23);
        this.buttonMiddle.TabIndex = 2;
        this.buttonMiddle.Text = "button2";
        this.buttonMiddle.UseVisualStyleBackColor = true;
        this.buttonMiddle.Click += new System.EventHandler(this.buttonMiddle_Click);
        // 
        // buttonBuyNow
        // 
        this.buttonBuyNow.Location = new System.Drawing.Point(350, 372);
        this.buttonBuyNow.Name = "buttonBuyNow";
        this.buttonBuyNow.Size = new System.Drawing.Size(116, 23);
        this.buttonBuyNow.TabIndex = 4;
        this.buttonBuyNow.Text = "&Buy Now";
        this.buttonBuyNow.UseVisualStyleBackColor = true;
        this.buttonBuyNow.Click += new System.EventHandler(this.buttonBuyNow_Click);
        // 
        // pictureBox1
        // 
        this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.pictureBox1.Location = new System.Drawing.Point(12, 9);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(165, 385);
        this.pictureBox1.TabIndex = 6;
        this.pictureBox1.TabStop = false;
        // 
        // buttonLeft
        // 
        this.buttonLeft.Location = new System.Drawing.Point(187, 213);
        this.buttonLeft.Name = "buttonLeft";
        this.buttonLeft.Size = new System.Drawing.Size(90, 23);
        this.buttonLeft.TabIndex = 1;
        this.buttonLeft.Text = "button1";
        this.buttonLeft.UseVisualStyleBackColor = true;
        this.buttonLeft.Click += new System.EventHandler(this.buttonLeft_Click);
        // 
        // ProgressBar1
        // 
        this.ProgressBar1.Location = new System.Drawing.Point(186, 163);
        this.ProgressBar1.Name = "ProgressBar1";
        this.ProgressBar1.Size = new System.Drawing.Size(282, 23);
        this.ProgressBar1.Step = 1;
        this.ProgressBar1.TabIndex = 7;
        // 
        // LabelProgressBarLowerBound
        // 
        this.LabelProgressBarLowerBound.AutoSize = true;
        this.LabelProgressBarLowerBound.Location = new System.Drawing.Point(187, 187);
        this.LabelProgressBarLowerBound.Name = "LabelProgressBarLowerBound";
        this.LabelProgressBarLowerBound.Size = new System.Drawing.Size(13, 13);
        this.LabelProgressBarLowerBound.TabIndex = 8;
        this.LabelProgressBarLowerBound.Text = "0";
        // 
        // LabelProgressBarUpperBound
        // 
        this.LabelProgressBarUpperBound.AutoSize = true;
        this.LabelProgressBarUpperBound.Location = new System.Drawing.Point(434, 187);
        this.LabelProgressBarUpperBound.Name = "LabelProgressBarUpperBound";
        this.LabelProgressBarUpperBound.Size = new System.Drawing.Size(31, 13);
        this.LabelProgressBarUpperBound.TabIndex = 9;
        this.LabelProgressBarUpperBound.Text = "1000";
        this.LabelProgressBarUpperBound.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // LabelProgressBar
        // 
        this.LabelProgressBar.AutoSize = true;
        this.LabelProgressBar.Location = new System.Drawing.Point(195, 145);
        this.LabelProgressBar.Name = "LabelProgressBar";
        this.LabelProgressBar.Size = new System.Drawing.Size(37, 13);
        this.LabelProgressBar.TabIndex = 10;
        this.LabelProgressBar.Text = "Day(s)";
        // 
        // edtBuyNow
        // 
        this.edtBuyNow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.edtBuyNow.Location = new System.Drawing.Point(186, 255);
        this.edtBuyNow.Name = "edtBuyNow";
        this.edtBuyNow.ReadOnly = true;
        this.edtBuyNow.Size = new System.Drawing.Size(279, 111);
        this.edtBuyNow.TabIndex = 11;
        this.edtBuyNow.Text = "";
        // 
        // edtInfoText
        // 
        this.edtInfoText.BackColor = System.Drawing.SystemColors.Control;
        this.edtInfoText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.edtInfoText.Location = new System.Drawing.Point(186, 9);
        this.edtInfoText.Name = "edtInfoText";
        this.edtInfoText.ReadOnly = true;
        this.edtInfoText.Size = new System.Drawing.Size(282, 196);
        this.edtInfoText.TabIndex = 12;
        this.edtInfoText.Text = "";
        // 
        // UserMessageForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(478, 403);
        this.Controls.Add(this.edtBuyNow);
        this.Controls.Add(this.LabelProgressBar);
        this.Controls.Add(this.LabelProgressBarUpperBound);
        this.Controls.Add(this.LabelProgressBarLowerBound);
        this.Controls.Add(this.ProgressBar1);
        this.Controls.Add(this.buttonLeft);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.buttonBuyNow);
        this.Controls.Add(this.buttonMiddle);
        this.Controls.Add(this.buttonRight);
        this.Controls.Add(this.edtInfoText);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "UserMessageForm";
        this.ShowIcon = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "UserMessageForm";
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

	}

}
