/*
 * Runs a coin flip on screen: a still coin picture sits centred on the form, and a flip, from the
 * Flip menu or from a fast upward drag on the coin, passes a delay and a loop count to AnimateCtl.
 * AnimateCtl covers the picture, plays frames from a horizontal strip bitmap on a timer, then
 * moves the picture to its own position and shows the face it stopped on. The sound choice is read
 * from Settings at start-up, kept in bSound, and written back whenever the Sound menu changes it.
 * Coin size, frame width and image set all follow from the form width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Laughing_Coin_Flip.Properties;

namespace Laughing_Coin_Flip
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Shares picCoin with this form, hiding it while frames play and restoring it when they
		/// end.
		/// </summary>
		private AnimateCtl aniCoin;
		private bool IsDragging = false;
		private bool bSound = true;
		private int pOldX,pOldY, pOldLeft, pOldTop;
		private int dDragStartTick;
		private int iScreenHeight, iScreenWidth, iCoinSize;

		public Form1()
		{
			InitializeComponent();

			GetSettingFromXML();

			iScreenHeight = this.Height;
			iScreenWidth = this.Width;

			// anything wider then 320 px, just choose 320 px
			if (iScreenWidth <= 320)
                iCoinSize = 160;
			else
                iCoinSize = 320;

            aniCoin = new AnimateCtl();
            aniCoin.Width = iCoinSize;
            aniCoin.Height = iCoinSize;
            picCoin.Width = iCoinSize;
            picCoin.Height = iCoinSize;

            // The frame width equals the coin size, so the strip must hold square frames of that
            // size: the 320 strip for 320, the _240 strip otherwise.
            aniCoin.Bitmap = (iCoinSize == 320) ? Resources.laughingcoinlist : Resources.laughingcoinlist_240;
            aniCoin.Visible = false;
            aniCoin.Enabled = false;
            aniCoin.Location = new Point(0, 0);
            aniCoin.picCoin = picCoin;
            this.Controls.Add(this.aniCoin);

            // Centres the coin; a 480 px wide form with a 320 px coin gives Left (480-320)/2 = 80.
            picCoin.Top = (iScreenHeight - iCoinSize) / 2;
            picCoin.Left = (iScreenWidth - iCoinSize) / 2;
            // Tails matches AnimateCtl.currentFrame 0, so the first flip counts from the tail
            // frame.
            picCoin.Image = (iCoinSize == 320) ? Resources.laughingcoin_tail : Resources.laughingcoin_tail_240;
            picCoin.Visible = true;
		}

		private void GetSettingFromXML()
		{
			// int.Parse throws FormatException on a non-numeric value; 0 turns sound off and any
			// other number turns it on.
			int iSetting = int.Parse(Settings.sound);
			switch (iSetting)
			{
				case 0:
					mnuSoundOff.Checked = true;
					bSound = false;
					break;
				default:
                    mnuSoundOn.Checked = true;
                    bSound = true;
					break;
			}
		}

        private void picCoin_Click(object sender, EventArgs e)
        {
            ;
        }

        private void picCoin_MouseDown(object sender, MouseEventArgs e)
        {
            IsDragging = true;
            pOldX = e.X;
            pOldY = e.Y;
            pOldLeft = picCoin.Left;
            pOldTop = picCoin.Top;
            dDragStartTick = Environment.TickCount;
        }
        private void picCoin_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragging == true)
            {
                ;
            }
        }

        /// <summary>
        /// Turns a quick upward flick into a flip; slower or downward drags do nothing.
        /// </summary>
        private void picCoin_MouseUp(object sender, MouseEventArgs e)	
		{
            int dDuration, dVelocity;
            int dOffScreenVelocity = -1000;

			IsDragging = false;

            int iDelayInterval=0;
            int iLoopCount = 0;

            // A press and release within the same tick gives zero, which is clamped to 1 so the
            // division below cannot divide by zero.
            dDuration = Environment.TickCount - dDragStartTick;
            if (dDuration <= 0)
                dDuration = 1;

            // With e.Y 20, pOldY 108 and 100 ms this gives (20-108)*10000/100 = -8800.
            dVelocity = (e.Y - pOldY) * 10000 / dDuration;// pixels per sec

            // Only an upward drag (e.Y above the press point) faster than -1000 flips; with -8800
            // the delay is 80 - 7800*60/18000 = 54 ms and the loops 7800*10/19000 + 5 = 9.
            if (dVelocity < dOffScreenVelocity)
            {
                // faster dVelocity = lower delay
                iDelayInterval = 80 - ((-dVelocity - 1000) * 60 / (18000));

                // limit how fast
                if (iDelayInterval < 20)
                    iDelayInterval = 20;

                // faster drag = higher loopcount
                iLoopCount = ((-dVelocity - 1000) * 10 / 19000) + 5;

                // limit how slow
                if (iLoopCount > 15)
                    iLoopCount = 15;

                // dVelocity is negative here, so % 2 is 0 or -1: -8800 keeps 9 loops and -8801
                // gives 8, and since each loop lands on the other face, this parity decides the
                // result.
                iLoopCount += dVelocity % 2;

                aniCoin.StartAnimation(iCoinSize,iDelayInterval, iLoopCount, bSound);
            }

		}
		private void Form1_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Both items are set so only one stays checked; the stored "1" or "0" is what
		/// GetSettingFromXML reads on the next start.
		/// </summary>
		private void mnuSoundOn_Click(object sender, EventArgs e)
		{
			mnuSoundOn.Checked = true;
			mnuSoundOff.Checked = false;
			bSound = true;
			Settings.sound = "1";
			Settings.Update();
		}

		private void mnuSoundOff_Click(object sender, EventArgs e)
		{
			mnuSoundOff.Checked = true;
			mnuSoundOn.Checked = false;
			bSound = false;
			Settings.sound = "0";
			Settings.Update();
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void mnuAbout_Click(object sender, EventArgs e)
		{
			frmAbout f = new frmAbout();
			f.ShowDialog();
		}

		/// <summary>
		/// Random.Next excludes its upper bound, so loops are 5 to 14 and the delay 20 to 79 ms;
		/// the random parity gives a random face.
		/// </summary>
		private void mnuFlip_Click(object sender, EventArgs e)
		{
			Random r = new Random();
			int iLoopCount = r.Next(5, 15);
			int iDelayInterval = r.Next(20, 80);

            aniCoin.StartAnimation(iCoinSize, iDelayInterval, iLoopCount, bSound);
		}

		private void mnuHelp_Click(object sender, EventArgs e)
		{
			frmHelp f = new frmHelp();
			f.ShowDialog();
		}
	}


	/// <summary>
	/// Plays a flip from a strip of square frames, drawing one frame per fTimer tick and then
	/// handing the result back to the shared PictureBox.
	/// </summary>
	public class AnimateCtl : Control
	{
		#region Sound
		public enum SoundFlags
		{
			SND_SYNC = 0x0000,  /* play synchronously (default) */
			SND_ASYNC = 0x0001,  /* play asynchronously */
			SND_NODEFAULT = 0x0002,  /* silence (!default) if sound not found */
			SND_MEMORY = 0x0004,  /* pszSound points to a memory file */
			SND_LOOP = 0x0008,  /* loop the sound until next sndPlaySound */
			SND_NOSTOP = 0x0010,  /* don't stop any currently playing sound */
			SND_NOWAIT = 0x00002000, /* don't wait if the driver is busy */
			SND_ALIAS = 0x00010000, /* name is a registry alias */
			SND_ALIAS_ID = 0x00110000, /* alias is a predefined ID */
			SND_FILENAME = 0x00020000, /* name is file name */
			SND_RESOURCE = 0x00040004  /* name is resource name or atom */
		}
		/// <summary>
		/// Plays a wave file through the Windows CE system library; with SND_ASYNC it returns at
		/// once, so the frames keep running.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint = "sndPlaySoundW")]
		private static extern int sndPlaySound(
		  string soundFile, SoundFlags flags);
        #endregion

        #region Members
        private Bitmap bitmap;
        private int frameWidth;
        private int frameHeight;
        private int frameCount;
        private int loopCount;
        private int loopCounter;        
        /// <summary>
        /// Carries over between flips, so each flip starts from the face the last one ended on.
        /// </summary>
        public int currentFrame;
        private Timer fTimer;
        private Timer fThrowTimer;
        private bool bThrowUp;
        /// <summary>
        /// Set by stop(); fTimer_Tick reads it only when loopCount is -1.
        /// </summary>
        private bool bStopNext;
        private System.Drawing.Graphics graphics;
        public PictureBox picCoin;
        private String full_path;
        private String directory_path;
        #endregion

        #region Constructor
        public AnimateCtl()
		{
            fTimer = new Timer();
            fThrowTimer = new Timer();
            fTimer.Tick += new EventHandler(fTimer_Tick);
            fThrowTimer.Tick += new EventHandler(throwTimer_Tick);
            fThrowTimer.Interval = 50;
            bStopNext = false;
            currentFrame = 0;
            // The calling assembly's CodeBase is a URI; its local directory is where coinflip.wav
            // is looked for.
            this.full_path = System.Reflection.Assembly.GetCallingAssembly().GetName().CodeBase;
            this.directory_path = System.IO.Path.GetDirectoryName(new Uri(this.full_path).LocalPath);
		}
        #endregion

        #region Drawing Methods
        protected override void OnPaint(PaintEventArgs e)
		{
			ReDraw();
		}

		#region Bitmap
		public Bitmap Bitmap
		{
			get
			{
				return bitmap;
			}
			set
			{
				bitmap = value;
			}
		}
		#endregion

		/// <summary>
		/// Frame iframe starts at x = iframe*frameWidth in the strip, so frame 3 at width 320
		/// starts at x 960; it is drawn at the control's top-left.
		/// </summary>
		private void Draw(int iframe)
		{
			int startX = iframe * this.frameWidth;
			Rectangle rect = new Rectangle(startX, 0, this.frameWidth, this.frameHeight);
			//pixtures from left (0px) and top (0px)
			graphics.DrawImage(bitmap, 0, 0, rect, GraphicsUnit.Pixel);
		}

		public void ReDraw()
		{
			this.Draw(currentFrame);
		}
		#endregion

		#region Animation
		public void StartThrow()
        {
			this.bThrowUp = true;
			this.bStopNext = false;
            fThrowTimer.Enabled = true;
        }

        /// <summary>
        /// Frame geometry is taken from the bitmap before the control is sized and the Graphics
        /// made, and the control is moved over picCoin before the picture is hidden; a 5120 px
        /// strip at width 320 gives 16 frames.
        /// </summary>
        public void StartAnimation(int frWidth, int DelayInterval, int LoopCount, bool bSound)
		{
            this.frameWidth = frWidth;
			this.loopCount = LoopCount;
			this.loopCounter = 0;
            this.frameCount = bitmap.Width / this.frameWidth;
            this.frameHeight = bitmap.Height;
            this.Size = new Size(frameWidth, frameHeight);
            // Made here, once the control has its parent and size, so that the frames are drawn
            // where they are seen.
            if (graphics == null)
                graphics = this.CreateGraphics();

            this.fTimer.Interval = DelayInterval;
			this.Left = picCoin.Left;
			this.Top = picCoin.Top;
			this.Visible = true;
			picCoin.Visible = false;
            this.fTimer.Enabled = true;

			if (bSound == true)
				sndPlaySound(System.IO.Path.Combine(directory_path, "coinflip.wav"), SoundFlags.SND_ASYNC);
        }
        #endregion

        #region Event
        /// <summary>
        /// Moves the control 10 px per 50 ms tick up to Top 0, then down to Top 250, where it stops
        /// its own timer and calls stop().
        /// </summary>
        private void throwTimer_Tick(Object sender, EventArgs e)
        {
            int step = 10;
            int iThrowPos = 250;

            if (bThrowUp == true)
            {
                if ((Top - step) > 0)
                {
                    Top -= step;
                }
                else
                {
                    Top = 0;
                    bThrowUp = false;
                }
            }
            else
            {
                if ((Top + step) < iThrowPos)
                {
                    Top += step;
                }
                else
                {
                    fThrowTimer.Enabled = false;
                    Top = iThrowPos;
                    this.stop();
                }
            } 

			Refresh();
        }

		/// <summary>
		/// Each tick either draws the next frame or, once the stop condition holds, shows picCoin
		/// at this control's position with tails for frame 0 and heads for any other frame, and
		/// hides the control.
		/// </summary>
		private void fTimer_Tick(Object sender, EventArgs e)
		{
			//If No Loop (Always Play Until Stop Animation)
			if (loopCount == -1)
			{
				// Endless mode keeps drawing until stop() has been called and a face frame, 0 or
				// 8, is in view.
				if (bStopNext && (currentFrame == 0 || currentFrame == 8))
				{
						fTimer.Enabled = false;
						if (currentFrame == 0)
						{
                            picCoin.Image = (frameWidth == 320) ? Resources.laughingcoin_tail : Resources.laughingcoin_tail_240;
						}
						else
						{
                            picCoin.Image = (frameWidth == 320) ? Resources.laughingcoin_head : Resources.laughingcoin_head_240;
						}
						picCoin.Left = this.Left;
						picCoin.Top = this.Top;
						picCoin.Visible = true;
						this.Visible = false;
				}
				else
				{
					DrawFrame();
				}
			}
			else if (loopCount == loopCounter)
			{
				// loopCounter only reaches loopCount right after a step onto frame 8 or frame 0.
				fTimer.Enabled = false;
				if (currentFrame == 0)
				{
                    picCoin.Image = (frameWidth == 320) ? Resources.laughingcoin_tail : Resources.laughingcoin_tail_240;
				}
				else
				{
                    picCoin.Image = (frameWidth == 320) ? Resources.laughingcoin_head : Resources.laughingcoin_head_240;
				}
				picCoin.Left = this.Left;
				picCoin.Top = this.Top;
				picCoin.Visible = true;
				this.Visible = false;
			}
			else
			{
				DrawFrame();
			}
		}

        #region stop()
        public void stop()
        {
            this.bStopNext = true;
        }
        #endregion
        #endregion

        #region Helper
        /// <summary>
        /// Counts a loop on each landing on a face: stepping onto frame 8 or wrapping to 0.
        /// Starting from 0, an odd loopCount ends on 8 (heads) and an even one on 0 (tails). Frame
        /// 8 is reached only if the strip has more than eight frames.
        /// </summary>
        private void DrawFrame()
		{
			//If Frame is Less Than End Frame
			if (currentFrame < frameCount - 1)
			{
				//next frame
				currentFrame++;
				if (currentFrame == 8)
				{
					loopCounter++;
				}
			}
			else
			{
				loopCounter++;
				currentFrame = 0;
			}

			#region Draw Frame
			Draw(currentFrame);
			#endregion
		}
		#endregion
	}
}
