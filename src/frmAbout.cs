/*
 * Shows the About dialog with a 140 px logo on forms wider than 320 px and a 70 px logo otherwise;
 * its Close menu item dismisses it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Laughing_Coin_Flip.Properties;

namespace Laughing_Coin_Flip
{
	public partial class frmAbout : Form
	{
		public frmAbout()
		{
			InitializeComponent();


			if (this.Width > 320)
			{
				picCoinLogo.Size = new Size(140, 140);
				picCoinLogo.Image = Resources.laughingcoin_logo;
			}
			else
			{
				picCoinLogo.Size = new Size(70, 70);
				picCoinLogo.Image = Resources.laughingcoin_logo_240;
			}
		}

		private void menuItem1_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
