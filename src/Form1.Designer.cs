namespace Laughing_Coin_Flip
{
	partial class Form1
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
			this.mnuMenu = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuSound = new System.Windows.Forms.MenuItem();
			this.mnuSoundOn = new System.Windows.Forms.MenuItem();
			this.mnuSoundOff = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuFlip = new System.Windows.Forms.MenuItem();
			this.picCoin = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnuFlip);
			this.mainMenu1.MenuItems.Add(this.mnuMenu);
			// 
			// mnuMenu
			// 
			this.mnuMenu.MenuItems.Add(this.mnuAbout);
			this.mnuMenu.MenuItems.Add(this.mnuHelp);
			this.mnuMenu.MenuItems.Add(this.mnuSound);
			this.mnuMenu.MenuItems.Add(this.mnuExit);
			this.mnuMenu.Text = "Menu";
			// 
			// mnuAbout
			// 
			this.mnuAbout.Text = "About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Text = "Help";
			this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			// 
			// mnuSound
			// 
			this.mnuSound.MenuItems.Add(this.mnuSoundOn);
			this.mnuSound.MenuItems.Add(this.mnuSoundOff);
			this.mnuSound.Text = "Sound";
			// 
			// mnuSoundOn
			// 
			this.mnuSoundOn.Text = "On";
			this.mnuSoundOn.Click += new System.EventHandler(this.mnuSoundOn_Click);
			// 
			// mnuSoundOff
			// 
			this.mnuSoundOff.Text = "Off";
			this.mnuSoundOff.Click += new System.EventHandler(this.mnuSoundOff_Click);
			// 
			// mnuExit
			// 
			this.mnuExit.Text = "Exit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuFlip
			// 
			this.mnuFlip.Text = "Flip";
			this.mnuFlip.Click += new System.EventHandler(this.mnuFlip_Click);
			// 
			// picCoin
			// 
			this.picCoin.Location = new System.Drawing.Point(113, 244);
			this.picCoin.Name = "picCoin";
			this.picCoin.Size = new System.Drawing.Size(320, 320);
			this.picCoin.Visible = false;
			this.picCoin.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCoin_MouseMove);
			this.picCoin.Click += new System.EventHandler(this.picCoin_Click);
			this.picCoin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCoin_MouseDown);
			this.picCoin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picCoin_MouseUp);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(480, 536);
			this.Controls.Add(this.picCoin);
			this.Location = new System.Drawing.Point(0, 52);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "Laughing Coin Flip";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.MainMenu mainMenu1;
		internal System.Windows.Forms.PictureBox picCoin;
		private System.Windows.Forms.MenuItem mnuMenu;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem mnuSound;
		private System.Windows.Forms.MenuItem mnuSoundOn;
		private System.Windows.Forms.MenuItem mnuSoundOff;
		private System.Windows.Forms.MenuItem mnuFlip;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuHelp;
	}
}
