using System.Windows.Forms;

namespace InpefaPluginLicensor
{
	/// <summary>
	/// The page on which the user enters the five groups of the licence ticket.
	/// </summary>
	public class FormEnterTicket : FormTemplate
	{
		public TextBox edTicket1;
		public TextBox edTicket2;
		public TextBox edTicket3;
		public TextBox edTicket4;
		public TextBox edTicket5;

		public FormEnterTicket()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Label lblTicket = new Label();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			lblTicket.Location = new System.Drawing.Point(6, 100);
			lblTicket.Size = new System.Drawing.Size(296, 20);
			lblTicket.Text = "Ticket:";
			this.pnlMain.Controls.Add(lblTicket);
			TextBox[] boxes = new TextBox[5];
			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i] = new TextBox();
				boxes[i].Location = new System.Drawing.Point(9 + i * 122, 123);
				boxes[i].Name = "edTicket" + (i + 1);
				boxes[i].Size = new System.Drawing.Size(110, 20);
				boxes[i].TabIndex = i;
				this.pnlMain.Controls.Add(boxes[i]);
			}
			this.edTicket1 = boxes[0];
			this.edTicket2 = boxes[1];
			this.edTicket3 = boxes[2];
			this.edTicket4 = boxes[3];
			this.edTicket5 = boxes[4];
			this.Name = "FormEnterTicket";
			this.Text = "Enter Ticket";
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
