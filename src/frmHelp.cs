/*
 * Shows the help text in a window of its own, which its Close menu item closes.
 */
using System;
using System.Windows.Forms;

namespace Laughing_Coin_Flip
{
	public partial class frmHelp : Form
	{
		public frmHelp()
		{
			InitializeComponent();
		}

		private void menuItem1_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
