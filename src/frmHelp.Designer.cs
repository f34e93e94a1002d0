namespace Laughing_Coin_Flip
{
	partial class frmHelp
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.lblHelp = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Close";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// lblHelp
			// 
			this.lblHelp.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lblHelp.ForeColor = System.Drawing.Color.White;
			this.lblHelp.Location = new System.Drawing.Point(16, 23);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(443, 490);
			this.lblHelp.Text = "To flip the coin, choose Flip, or press on the coin and flick it upward fast.\r\n\r\nMenu > Sound turns the flip's sound On or Off.\r\n\r\nMenu > Exit ends the program.";
			// 
			// frmHelp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.Controls.Add(this.lblHelp);
			this.Location = new System.Drawing.Point(0, 52);
			this.Menu = this.mainMenu1;
			this.Name = "frmHelp";
			this.Text = "Help";
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Label lblHelp;
	}
}
