/*
 * Drives the coin-flip program in xUnit tests through its real windows and message loop, reading
 * private fields and calling protected handlers by reflection. Start builds and shows Form1, and
 * Restart reruns the Settings static constructor so that Settings.xml is read again. WhenOpen must
 * be armed before the menu click that opens a window, because the tests expect that click to
 * return only once the window has closed. Spin pumps messages until the coin picture shows again,
 * and StdErr captures descriptor 2 while an action runs, so a test can see what sound output was
 * written. Faces are compared by one centre pixel of the resource images.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

// The tests share one window system and one Settings.xml.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Laughing_Coin_Flip.Tests
{
	public class LaughingCoinFlipTests
	{
		static readonly string settingsFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Form1).Assembly.CodeBase).LocalPath), "Settings.xml");

		/// <summary>
		/// Looks the name up on the object's runtime type, public or not; a wrong name makes
		/// GetField return null and this call throw.
		/// </summary>
		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Only the centre pixel is compared, so two images count as one face when their centres
		/// match; any image that is not a Bitmap throws at the cast.
		/// </summary>
		static Color Pixel(Image image)
		{
			return ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);
		}

		static Bitmap Resource(string name)
		{
			return (Bitmap)new ResourceManager("Laughing_Coin_Flip.Properties.Resources", typeof(Form1).Assembly).GetObject(name);
		}

		static Color Face(string name)
		{
			return Pixel(Resource(name));
		}

		// Runs act on the next form of type T once the message loop shows it, as a user would act on it.
		static void WhenOpen<T>(Action<T> act) where T : Form
		{
			// The forms already open are recorded, so that the tick picks only a window that
			// appears after this call.
			Form[] before = Application.OpenForms.Cast<Form>().ToArray();
			// A WinForms timer ticks through the message loop, including a loop run by the click
			// that opens the form, so act runs on the UI thread while that form is up.
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !before.Contains(f));
				if (form != null)
				{
					// The timer is stopped before act runs, so act runs once even if act pumps
					// messages or the form stays open over later ticks.
					timer.Enabled = false;
					act(form);
				}
			};
			timer.Enabled = true;
		}

		// Opens a dialog with Form1's menu item and, once it shows, closes it with its own Close item.
		static T OpenAndClose<T>(Form1 form, string menuItem) where T : Form
		{
			T dialog = null;
			WhenOpen<T>(f =>
			{
				dialog = f;
				Field<MenuItem>(f, "menuItem1").PerformClick();
			});
			// Returns after the dialog has closed, so by then the timer has set dialog; if it
			// never opened, dialog is still null and the next line throws.
			Field<MenuItem>(form, menuItem).PerformClick();
			Assert.False(dialog.Visible);
			return dialog;
		}

		// Pumps the message loop until the spin ends and picCoin shows again, calling each on the way.
		static void Spin(PictureBox coin, Action each)
		{
			// The 20-second limit keeps a spin that never ends from hanging the run; the assert
			// below then fails instead.
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!coin.Visible && DateTime.Now < end)
			{
				Application.DoEvents();
				each();
			}
			Assert.True(coin.Visible, "the spin did not end");
		}

		// The colour on the screen at the centre of a control.
		static Color OnScreen(Control c)
		{
			using (Bitmap b = new Bitmap(1, 1))
			{
				using (Graphics g = Graphics.FromImage(b))
					g.CopyFromScreen(c.PointToScreen(new Point(c.Width / 2, c.Height / 2)), Point.Empty, new Size(1, 1));
				return b.GetPixel(0, 0);
			}
		}

		/// <summary>
		/// Calls Control's protected mouse handlers directly at the coin's horizontal centre,
		/// waiting ms milliseconds between press and release; y is in the coin's own coordinates,
		/// so 150 to 100 is a drag 50 pixels upward.
		/// </summary>
		static void Drag(PictureBox coin, int fromY, int toY, int ms)
		{
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			typeof(Control).GetMethod("OnMouseDown", flags).Invoke(coin, new object[] { new MouseEventArgs(MouseButtons.Left, 1, coin.Width / 2, fromY, 0) });
			System.Threading.Thread.Sleep(ms);
			typeof(Control).GetMethod("OnMouseUp", flags).Invoke(coin, new object[] { new MouseEventArgs(MouseButtons.Left, 1, coin.Width / 2, toY, 0) });
		}

		static string Name(string face, PictureBox coin)
		{
			// A coin 320 wide uses the plain resource name, and any other width adds _240, as in
			// laughingcoin_tail_240.
			return coin.Width == 320 ? face : face + "_240";
		}

		[DllImport("libc")] static extern int dup(int fd);
		[DllImport("libc")] static extern int dup2(int fd, int to);
		[DllImport("libc")] static extern int open(string path, int flags);
		[DllImport("libc")] static extern int close(int fd);

		// What the process writes to its standard error while act runs: the sound stand-in's lines.
		static string StdErr(Action act)
		{
			string file = Path.GetTempFileName();
			// A copy of descriptor 2 is kept so standard error can be put back afterwards.
			int saved = dup(2);
			int fd = open(file, 1);
			dup2(fd, 2);
			// Descriptor 2 now refers to the temp file, so the file's own descriptor is no longer
			// needed.
			close(fd);
			try
			{
				act();
			}
			finally
			{
				// Restored in finally, so later output goes to the real standard error even when
				// act throws.
				dup2(saved, 2);
				close(saved);
			}
			return File.ReadAllText(file);
		}

		static Form1 Start()
		{
			Form1 form = new Form1();
			form.Show();
			// Lets the shown window handle its pending messages before the test reads it.
			Application.DoEvents();
			return form;
		}

		// A restart: Settings reads Settings.xml again, and a new Form1 reads Settings.
		static Form1 Restart(Form1 old)
		{
			old.Close();
			// The runtime runs a static constructor only once, so it is invoked here by hand to
			// reload sound.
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
			// Centred within the form's outer size: a form 480 wide and a coin 320 wide, for
			// example, give a left of 80.
			Assert.Equal((form.Width - coin.Width) / 2, coin.Left);
			Assert.Equal((form.Height - coin.Height) / 2, coin.Top);
			Assert.Equal(Face(Name("laughingcoin_tail", coin)), Pixel(coin.Image));
			Assert.NotEqual(Face(Name("laughingcoin_head", coin)), Pixel(coin.Image));
			// The expected check marks come from the file itself, so this test holds whichever
			// sound value earlier tests left.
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

			// Off comes first so that clicking On really changes the setting and rewrites the file
			// with 1.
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
			frmAbout about = OpenAndClose<frmAbout>(form, "mnuAbout");
			PictureBox logo = Field<PictureBox>(about, "picCoinLogo");
			string text = Field<Label>(about, "lblProgramName").Text + "|" + Field<Label>(about, "label1").Text + "|" + Field<Label>(about, "label3").Text;

			// The logo's side follows the dialog's width: 140 when it is wider than 320, 70
			// otherwise.
			int size = about.Width > 320 ? 140 : 70;
			Assert.Equal(new Size(size, size), logo.Size);
			Assert.Equal(new Size(size, size), logo.Image.Size);
			Assert.StartsWith("Laughing Coin Flip", text);
			Assert.Contains("Jordan Avery", text);
			Assert.Contains("heads or tails", text);
			form.Close();
		}

		[Fact]
		public void Help_ShowsHowToUseTheProgram_AndCloseReturns()
		{
			Form1 form = Start();
			string text = Field<Label>(OpenAndClose<frmHelp>(form, "mnuHelp"), "lblHelp").Text;

			Assert.Contains("Flip", text);
			Assert.Contains("Sound", text);
			Assert.Contains("Exit", text);
			form.Close();
		}

		[Fact]
		public void Exit_ClosesTheWindowAndEndsTheProgram()
		{
			Form1 form = null;
			bool forced = false;
			// The guard is armed only after Exit has been clicked, so that a working Exit ends the
			// loop first.
			Timer guard = new Timer();
			WhenOpen<Form1>(f =>
			{
				form = f;
				Field<MenuItem>(f, "mnuExit").PerformClick();
				// Ends the loop that Exit failed to end, so that the test fails and does not hang.
				guard.Interval = 5000;
				guard.Tick += delegate { guard.Enabled = false; forced = true; Application.ExitThread(); };
				guard.Enabled = true;
			});
			// Program.Main returns once its window has closed.
			typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
			// Stopped so that it cannot end the loop of a later test.
			guard.Enabled = false;

			Assert.False(forced);
			Assert.True(form.IsDisposed);
		}
	
		[Fact]
		public void Flip_SpinsTheStripWhereTheCoinIsAndEndsOnTheFaceItsCountGives()
		{
			Form1 form = Start();
			PictureBox coin = Field<PictureBox>(form, "picCoin");
			AnimateCtl spin = Field<AnimateCtl>(form, "aniCoin");
			Point place = coin.Location;
			Bitmap strip = Resource(Name("laughingcoinlist", coin));
			// Half a coin width past the first frame lands at the middle of the strip's second
			// frame: for a width of 320 that is x 480.
			Color between = strip.GetPixel(coin.Width * 3 / 2, coin.Height / 2);
			bool seen = false;

			// With sound on, the flip writes its sound line to standard error, where StdErr
			// catches it.
			Field<MenuItem>(form, "mnuSoundOn").PerformClick();
			string sound = StdErr(() =>
			{
				Field<MenuItem>(form, "mnuFlip").PerformClick();
				Assert.False(coin.Visible);
				Assert.InRange(Field<Timer>(spin, "fTimer").Interval, 20, 79);
				Spin(coin, () => seen |= spin.Visible && OnScreen(spin) == between);
			});

			Assert.Contains("\"" + Path.Combine(Path.GetDirectoryName(settingsFile), "coinflip.wav") + "\"", sound);

			int count = Field<int>(spin, "loopCount");
			Assert.InRange(count, 5, 14);
			Assert.True(seen, "no frame of the strip was seen on the screen");
			Assert.False(spin.Visible);
			Assert.Equal(place, coin.Location);
			// An odd count ends on heads and an even one on tails: a count of 7 gives head, 8
			// gives tail.
			Assert.Equal(Face(Name(count % 2 == 1 ? "laughingcoin_head" : "laughingcoin_tail", coin)), Pixel(coin.Image));
			form.Close();
		}

		[Fact]
		public void Flick_OnlyAFastUpwardDragOnTheCoinSpinsIt()
		{
			Form1 form = Start();
			PictureBox coin = Field<PictureBox>(form, "picCoin");
			AnimateCtl spin = Field<AnimateCtl>(form, "aniCoin");
			Field<MenuItem>(form, "mnuSoundOff").PerformClick();

			// None of these three drags may spin the coin: one does not move, one rises slowly
			// over 400 ms, and one goes downward.
			Drag(coin, 10, 10, 0);
			Drag(coin, 150, 120, 400);
			Drag(coin, 20, 150, 0);
			Assert.True(coin.Visible);
			Assert.False(spin.Visible);

			// Released low on the coin, as a short fast flick from its bottom is.
			string sound = StdErr(() =>
			{
				Drag(coin, 150, 100, 0);
				Assert.False(coin.Visible);
				Assert.True(spin.Visible);
				Spin(coin, () => { });
			});

			Assert.DoesNotContain("sndPlaySoundW", sound);
			// Turning sound back on writes 1 to Settings.xml, so later tests start with sound on.
			Field<MenuItem>(form, "mnuSoundOn").PerformClick();
			form.Close();
		}

		[Fact]
		public void Throw_RisesToTheTopFallsTo250AndStopsTheEndlessSpinOnAFace()
		{
			Form1 form = Start();
			PictureBox coin = Field<PictureBox>(form, "picCoin");
			AnimateCtl spin = Field<AnimateCtl>(form, "aniCoin");
			// Starts at the control's top and keeps the smallest top seen, which is the highest
			// point of the throw.
			int highest = spin.Top;

			spin.StartAnimation(coin.Width, 20, -1, false);
			spin.StartThrow();
			Spin(coin, () => highest = Math.Min(highest, spin.Top));

			Assert.Equal(0, highest);
			Assert.Equal(250, coin.Top);
			Assert.Equal(spin.Left, coin.Left);
			// The spin must stop on frame 0, which shows tails, or frame 8, which shows heads.
			Assert.Contains(spin.currentFrame, new[] { 0, 8 });
			Assert.Equal(Face(Name(spin.currentFrame == 0 ? "laughingcoin_tail" : "laughingcoin_head", coin)), Pixel(coin.Image));
			form.Close();
		}
	}
}
