using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Alsator.Utils
{
	/// <summary>
	/// This form report messages to the end user when the program doesn't work in command line mode.
	/// </summary>
	class FormMessage : Form
    {
		public static void ShowMessage(String msg)
		{
			// the text boxes are not align correctly between Windows 7 and Windows XP. We better replace newlines with
			// newline/cariage return
			msg = msg.Replace("\n", "\r\n");
			// The constructor is private, so this is the only way to show the form; ShowDialog
			// blocks until the user closes it.
			using (FormMessage formMessage = new FormMessage())
			{
				formMessage.edtMessage.Text = msg;
				formMessage.ShowDialog();
			}
		}

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox edtMessage;
        private FormMessage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is only filled when the designer adds non-visual components, so it may
			// still be null here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		      #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
			this.edtMessage = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// edtMessage
			// 
			this.edtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.edtMessage.Location = new System.Drawing.Point(12, 12);
			this.edtMessage.Multiline = true;
			this.edtMessage.Name = "edtMessage";
			this.edtMessage.ReadOnly = true;
			this.edtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.edtMessage.Size = new System.Drawing.Size(398, 463);
			this.edtMessage.TabIndex = 0;
			this.edtMessage.TabStop = false;
			// 
			// FormMessage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(422, 487);
			this.Controls.Add(this.edtMessage);
			this.Name = "FormMessage";
			this.Text = "FormMessage";
			this.ResumeLayout(false);
			this.PerformLayout();
        }
        #endregion
    }
}
