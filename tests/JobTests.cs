using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;

// The jobs share one window system and one Settings.xml.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Laughing_Coin_Flip.Tests
{
	public class JobTests
	{
		static readonly string settingsFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Form1).Assembly.CodeBase).LocalPath), "Settings.xml");

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static Color Pixel(Image image)
		{
			return ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);
		}

		static Color Face(string name)
		{
			return Pixel((Image)new ResourceManager("Laughing_Coin_Flip.Properties.Resources", typeof(Form1).Assembly).GetObject(name));
		}

		// Runs act on the next form of type T once the message loop shows it, as a user would act on it.
		static void WhenOpen<T>(Action<T> act) where T : Form
		{
			Form[] before = Application.OpenForms.Cast<Form>().ToArray();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !before.Contains(f));
				if (form != null)
				{
					timer.Enabled = false;
					act(form);
				}
			};
			timer.Enabled = true;
		}

		static Form1 Start()
		{
			Form1 form = new Form1();
			form.Show();
			Application.DoEvents();
			return form;
		}

		// A restart: Settings reads Settings.xml again, and a new Form1 reads Settings.
		static Form1 Restart(Form1 old)
		{
			old.Close();
			typeof(Settings).TypeInitializer.Invoke(null, null);
			return Start();
		}

		[Fact]
		public void Start_ShowsTheBlackWindowWithItsMenuAndTheCoinCentredOnTails()
		{
			Form1 form = Start();
			PictureBox coin = Field<PictureBox>(form, "picCoin");

			Assert.Equal("Laughing Coin Flip", form.Text);
			Assert.Equal(Color.Black, form.BackColor);
			Assert.Equal(new[] { "Flip", "Menu" }, form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
			Assert.True(coin.Visible);
			Assert.Equal((form.Width - coin.Width) / 2, coin.Left);
			Assert.Equal((form.Height - coin.Height) / 2, coin.Top);
			Assert.Equal(Face(coin.Width == 320 ? "laughingcoin_tail" : "laughingcoin_tail_240"), Pixel(coin.Image));
			Assert.NotEqual(Face(coin.Width == 320 ? "laughingcoin_head" : "laughingcoin_head_240"), Pixel(coin.Image));
			bool on = !File.ReadAllText(settingsFile).Contains("<sound>0</sound>");
			Assert.Equal(on, Field<MenuItem>(form, "mnuSoundOn").Checked);
			Assert.Equal(!on, Field<MenuItem>(form, "mnuSoundOff").Checked);
			form.Close();
		}

		[Fact]
		public void Sound_OffAndOnAreSavedAndReadBackAtTheNextStart()
		{
			Form1 form = Start();
			Field<MenuItem>(form, "mnuSoundOff").PerformClick();
			Assert.True(Field<MenuItem>(form, "mnuSoundOff").Checked);
			Assert.False(Field<MenuItem>(form, "mnuSoundOn").Checked);
			Assert.False(Field<bool>(form, "bSound"));
			Assert.Contains("<sound>0</sound>", File.ReadAllText(settingsFile));

			form = Restart(form);
			Assert.True(Field<MenuItem>(form, "mnuSoundOff").Checked);
			Assert.False(Field<MenuItem>(form, "mnuSoundOn").Checked);
			Assert.False(Field<bool>(form, "bSound"));

			// Any integer but 0 is on.
			Settings.sound = "7";
			Settings.Update();
			form = Restart(form);
			Assert.True(Field<MenuItem>(form, "mnuSoundOn").Checked);
			Assert.False(Field<MenuItem>(form, "mnuSoundOff").Checked);
			Assert.True(Field<bool>(form, "bSound"));

			Field<MenuItem>(form, "mnuSoundOff").PerformClick();
			Field<MenuItem>(form, "mnuSoundOn").PerformClick();
			Assert.True(Field<MenuItem>(form, "mnuSoundOn").Checked);
			Assert.False(Field<MenuItem>(form, "mnuSoundOff").Checked);
			Assert.True(Field<bool>(form, "bSound"));
			Assert.Contains("<sound>1</sound>", File.ReadAllText(settingsFile));
			form.Close();
		}

		[Fact]
		public void About_ShowsNameAuthorLogoAndDescription_AndCloseReturns()
		{
			Form1 form = Start();
			frmAbout about = null;
			string text = null;
			WhenOpen<frmAbout>(f =>
			{
				about = f;
				PictureBox logo = Field<PictureBox>(f, "picCoinLogo");
				int size = f.Width > 320 ? 140 : 70;
				Assert.Equal(new Size(size, size), logo.Size);
				Assert.Equal(new Size(size, size), logo.Image.Size);
				text = Field<Label>(f, "lblProgramName").Text + "|" + Field<Label>(f, "label1").Text + "|" + Field<Label>(f, "label3").Text;
				Field<MenuItem>(f, "menuItem1").PerformClick();
			});
			Field<MenuItem>(form, "mnuAbout").PerformClick();

			Assert.StartsWith("Laughing Coin Flip", text);
			Assert.Contains("Jordan Avery", text);
			Assert.Contains("heads or tails", text);
			Assert.False(about.Visible);
			form.Close();
		}

		[Fact]
		public void Help_ShowsHowToUseTheProgram_AndCloseReturns()
		{
			Form1 form = Start();
			frmHelp help = null;
			string text = null;
			WhenOpen<frmHelp>(f =>
			{
				help = f;
				text = Field<Label>(f, "lblHelp").Text;
				Field<MenuItem>(f, "menuItem1").PerformClick();
			});
			Field<MenuItem>(form, "mnuHelp").PerformClick();

			Assert.Contains("Flip", text);
			Assert.Contains("Sound", text);
			Assert.Contains("Exit", text);
			Assert.False(help.Visible);
			form.Close();
		}

		[Fact]
		public void Exit_ClosesTheWindowAndEndsTheProgram()
		{
			Form1 form = null;
			bool forced = false;
			WhenOpen<Form1>(f =>
			{
				form = f;
				Field<MenuItem>(f, "mnuExit").PerformClick();
				// Ends the loop that Exit failed to end, so that the test fails and does not hang.
				Timer guard = new Timer();
				guard.Interval = 5000;
				guard.Tick += delegate { guard.Enabled = false; forced = true; Application.ExitThread(); };
				guard.Enabled = true;
			});
			// Program.Main returns once its window has closed.
			typeof(Form1).Assembly.EntryPoint.Invoke(null, null);

			Assert.False(forced);
			Assert.True(form.IsDisposed);
		}
	}
}
