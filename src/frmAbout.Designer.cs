namespace Laughing_Coin_Flip
{
	partial class frmAbout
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblProgramName = new System.Windows.Forms.Label();
			this.picCoinLogo = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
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
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(16, 461);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(450, 64);
			this.label2.Text = "Don't forget to check out other apps at\r\nhttp://toyshelf.example";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(16, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(443, 72);
			this.label1.Text = "By Jordan Avery\r\nCopyright 2010. All right reserved";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblProgramName
			// 
			this.lblProgramName.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.lblProgramName.ForeColor = System.Drawing.Color.White;
			this.lblProgramName.Location = new System.Drawing.Point(16, 23);
			this.lblProgramName.Name = "lblProgramName";
			this.lblProgramName.Size = new System.Drawing.Size(443, 51);
			this.lblProgramName.Text = "Laughing Coin Flip v1.0.2";
			this.lblProgramName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// picCoinLogo
			// 
			this.picCoinLogo.Location = new System.Drawing.Point(16, 225);
			this.picCoinLogo.Name = "picCoinLogo";
			this.picCoinLogo.Size = new System.Drawing.Size(133, 140);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(155, 165);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(322, 296);
			this.label3.Text = resources.GetString("label3.Text");
			// 
			// frmAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.picCoinLogo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblProgramName);
			this.Location = new System.Drawing.Point(0, 52);
			this.Menu = this.mainMenu1;
			this.Name = "frmAbout";
			this.Text = "About";
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblProgramName;
		private System.Windows.Forms.PictureBox picCoinLogo;
		private System.Windows.Forms.Label label3;
	}
}
