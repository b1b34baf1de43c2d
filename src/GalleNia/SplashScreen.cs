/*
 * Shows a black form with the splash image, then hides and disposes it when a five-second timer
 * fires. ShowSplash creates the form and timer in static fields and returns immediately without
 * waiting. The tick handler relies on both fields having been set by DoSplash.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.Properties;

namespace GalleNia
{
    public class SplashScreen : SEForm
    {
        #region Attributes

        static SplashScreen _ss;

        static SETimer _timer;

        #endregion

        public SplashScreen() : base(670, 250, false, false, null, true)
        {
            Graphics g = CreateGraphics();
            // The result is not kept here; the call is made for its effect, using this form's
            // Graphics.
            GeneralTool.GetScreenDPI(g);

            BackColor = Color.Black;

            SEPictureBox pic = new SEPictureBox();
            pic.Image = Resources.splash;
            pic.Size = new Size(670, 250);

            Controls.Add(pic);

            // The wait cursor stays on until the tick handler clears it.
            WaitCursor = true;
        }

        #region Static Functions

        public static void ShowSplash()
        {
            DoSplash();
        }

        #endregion

        private static void DoSplash()
        {
            _ss = new SplashScreen();

            _timer = new SETimer();
            _timer.Tick += new EventHandler(t_Tick);
            // 5000 ms, so the splash stays up for about five seconds.
            _timer.Interval = 5000;
            _ss.Show();
            // Enabled after Show, so the countdown starts once the form is on screen.
            _timer.Enabled = true;
        }

        private static void t_Tick(object sender, EventArgs e)
        {
            // Disabled first so the handler runs only once and does not touch the disposed form on
            // a later tick.
            _timer.Enabled = false;
            _ss.Visible = false;
            _ss.WaitCursor = false;

            _ss.Dispose();
        }
    }
}
