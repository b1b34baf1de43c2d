/*
 * Shows a small progress window with a status line and a progress bar, used in two ways. With
 * SEShowModal, a work method runs when the form is shown, and the form closes itself when the
 * method returns. UpdateDisplay writes status and progress straight to the controls and then calls
 * SEApplication.DoEvents. Otherwise callers set Status and Progress, which only store values, and
 * a 250 ms timer copies them into the controls and closes the form once CloseMe has been called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalleNia.DataHandling.Objects;
using GalleNia.DataHandling;
using SEForms.Forms;
using GalleNia.Tools;

namespace GalleNia.SEControls
{
    public class SEWaitDialog : SEForms.Forms.SEForm
    {
        public delegate void SEWaitWorkMethod();

        private string _status = "";
        private int _progress;
        private bool _toClose;
        private SEWaitWorkMethod _method;

        private SEForms.Forms.SELabel _statusLabel;
        private SEForms.Forms.SEProgressBar _progressBar;
        private SEForms.Forms.SETimer _timer;

        /// <summary>
        /// WaitCursor is on for the duration of the ShowModalDontWait call and off once it returns.
        /// </summary>
        public void SEShowModal(SEForm owner, SEWaitWorkMethod m)
        {
            WaitCursor = true;
            _method = m;
            ShowModalDontWait(owner);
            WaitCursor = false;
        }

        public void CloseMe()
        {
            // Only raises a flag; the form closes on the next timer tick, up to 250 ms later.
            _toClose = true;
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public int Progress
        {
            set
            {
                // Clamped to 0..100 before the timer copies it to the bar; for example, 120 shows
                // as 100 and -5 as 0.
                _progress = value;
                if (_progress < 0) _progress = 0;
                if (_progress > 100) _progress = 100;
            }
        }

        public void UpdateDisplay(int progress)
        {
            UpdateDisplay(progress, null);
        }
        public void UpdateDisplay(int progress, string status)
        {
            // A null status keeps the previous text, so UpdateDisplay(progress) only moves the
            // bar.
            if (status != null)
            {
                _status = status;
                _statusLabel.Text = status;
            }
            _progress = progress;
            _progressBar.Value = progress;
            SEApplication.DoEvents();
        }

        /// <summary>
        /// ctor for PowerPoint import or export
        /// </summary>
        public SEWaitDialog(bool ppimport) : base(500, 105, false, false, MainForm.Instance())
        {
            _toClose = false;
            _progress = 0;
            _status = "";
            InitializeComponent();
            if (ppimport)
                Text = GalleNia.Properties.Resources.PPTitleImport;
            else
                Text = GalleNia.Properties.Resources.PPTitleExport;
            ForceShow = true;
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="title">dialog title</param>
        public SEWaitDialog(string title) : base(500, 105, false, false, MainForm.Instance())
        {
            Log.WriteInFile("SEWaitDialog::Constructor - Start");
            _toClose = false;
            _progress = 0;
            Log.WriteInFile("SEWaitDialog::Constructor - Set title");
            _status = title;
            Log.WriteInFile("SEWaitDialog::Constructor - About to launch InitializeComponent");
            InitializeComponent();
            Log.WriteInFile("SEWaitDialog::Constructor - InitializeComponent ok");
            Text = title;
            ForceShow = true;
            Log.WriteInFile("SEWaitDialog::Constructor - Leave");
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            _progressBar.Value = _progress;
            _statusLabel.Text = _status;
            if (_toClose)
            {
                // The timer is stopped before closing, so no later tick touches the disposed
                // controls. A close through CloseMe counts as OK.
                _timer.Enabled = false;
                DialogClosedWithOk = true;
                Close();
                Dispose();
            }
        }

        private void SEWaitDialog_Shown(object sender, EventArgs e)
        {
            if (_method != null)
            {
                // Runs the work directly inside the Shown handler; the form closes as soon as it
                // returns.
                _method();
                Close(); Dispose();
                _timer.Enabled = false;
            }
        }

        /// <summary>
        /// Any exception while building the controls is logged with its message and stack trace and
        /// not rethrown, so the constructor still completes.
        /// </summary>
        private void InitializeComponent()
        {
            try
            {
                Log.WriteInFile("SEWaitDialog::Initialize Component - Start");
                _statusLabel = new SEForms.Forms.SELabel();
                Log.WriteInFile("SEWaitDialog::Initialize Component - SELabel created");
                _progressBar = new SEForms.Forms.SEProgressBar();
                Log.WriteInFile("SEWaitDialog::Initialize Component - SEProgressBar created");
                _timer = new SETimer();
                Log.WriteInFile("SEWaitDialog::Initialize Component - SETimer created");
                //
                // statusLabel
                //
                _statusLabel.Location = new Point(12, 19);
                Log.WriteInFile("SEWaitDialog::Initialize Component - status label location");
                _statusLabel.Size = new Size(476, 18);
                Log.WriteInFile("SEWaitDialog::Initialize Component - status label size");
                _statusLabel.Alignment = SELabel.Align.CENTER;
                Log.WriteInFile("SEWaitDialog::Initialize Component - status label alignment");
                //
                // progressBar
                //
                _progressBar.Location = new Point(12, 56);
                Log.WriteInFile("SEWaitDialog::Initialize Component - progress bar location");
                _progressBar.Size = new Size(476, 23);
                Log.WriteInFile("SEWaitDialog::Initialize Component - progress bar size");
                //
                // timer
                //
                _timer.Interval = 250;
                Log.WriteInFile("SEWaitDialog::Initialize Component - timer interval");
                _timer.Tick += new EventHandler(_timer_Tick);
                Log.WriteInFile("SEWaitDialog::Initialize Component - timer tick");
                _timer.Enabled = true;
                Log.WriteInFile("SEWaitDialog::Initialize Component - timer enabled");
                Controls.Add(_progressBar);
                Log.WriteInFile("SEWaitDialog::Initialize Component - progress bar added");
                Controls.Add(_statusLabel);
                Log.WriteInFile("SEWaitDialog::Initialize Component - status label added");
                Shown += new EventHandler(SEWaitDialog_Shown);
                Log.WriteInFile("SEWaitDialog::Initialize Component - shown");
                DialogClosedWithOk = false;
                Log.WriteInFile("SEWaitDialog::Initialize Component - Leaving");
            }
            catch (Exception ex)
            {
                Log.WriteInFile("SEWaitDialog::Initialize Component - Exception:");
                Log.WriteInFile("Message:" + ex.Message);
                Log.WriteInFile(ex.StackTrace);
            }
        }
    }
}
