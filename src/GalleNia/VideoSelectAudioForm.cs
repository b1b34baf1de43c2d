/*
 * Asks the user whether an imported video keeps its audio, then converts it through FFMpegWrapper
 * while showing progress. The constructor only stores the input file name. Either choice button
 * sets audio on or off, reads the codec and bit rate from Registry, calls Analyze and
 * StartConversion, and starts the 500 ms timer. Each tick copies the wrapper's percentage into the
 * progress bar. Once conversion is done, the tick sets DialogClosedWithOk from the error state and
 * closes. The public properties read straight from the wrapper, so callers should read them after
 * the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.Tools;
using GalleNia.Properties;
namespace GalleNia
{
    public class VideoSelectAudioForm : SEForm
    {
        public String OutName { get { return _ffmpeg.OutFilename; }}

        public int MovieWidth { get { return _ffmpeg.Width; } }
        public int MovieHeight { get { return _ffmpeg.Height; } }
        public int MovieOutWidth { get { return _ffmpeg.OutWidth; } }
        public int MovieOutHeight { get { return _ffmpeg.OutHeight; } }

        /// <summary>
        /// False until the sound button is clicked, then set by whichever choice button runs.
        /// </summary>
        public bool HasSound { get { return _hasSound; } }

        private FFMpegWrapper _ffmpeg;

 		#region Graphical Elements
 
		private bool _hasSound;
 
		#endregion

        #region Constructors
        public VideoSelectAudioForm(String name)
        : base(284, 338, false, true, MainForm.Instance())
        {
            InitializeComponent();
			// Keeps polling off until a choice button has started the conversion.
			_timer.Stop();
			
			Text = Resources.VideoImportTitle;
			_label.Text = Resources.VideoSoundNoSoundLabel;
			_labelProgress.Text = Resources.VideoProgress;
			_cancelButton.Text = Resources.cancelButton;
			_soundButton.Text = Resources.VideoSoundButton;
			_noSoundButton.Text = Resources.VideoNoSoundButton;
			_progressBar.Enabled = false;
			
			_ffmpeg = new FFMpegWrapper();
			_ffmpeg.InFilename = name;
        }
        #endregion

        #region Event Handling

		private void _cancelButton_Click(Object sender, EventArgs e)
		{
			_ffmpeg.StopConversion();
			
			_timer.Stop();
			
			DialogClosedWithOk = false;
			Close();
		}
		
		private void _noSoundButton_Click(Object sender, EventArgs e)
		{
			_hasSound = false;
			_progressBar.Enabled = true;
			// Both choices are disabled so only one conversion can be started.
			_soundButton.Enabled = false;
			_noSoundButton.Enabled = false;
			
			_ffmpeg.EnableAudio = false;
			// Codec and bit rate come from Registry, with wmv2 and 2000 passed as the fallbacks.
			_ffmpeg.Codec = Registry.GetString("VideoCodec", "wmv2");
			_ffmpeg.BitRate = Registry.GetInt("VideoInputBitRate", 2000);
			_ffmpeg.Analyze();
			_ffmpeg.StartConversion();
			_timer.Start();
		}
		
		private void _soundButton_Click(Object sender, EventArgs e)
		{
			_hasSound = true;
			_progressBar.Enabled = true;
			_soundButton.Enabled = false;
			_noSoundButton.Enabled = false;
			
			_ffmpeg.EnableAudio = true;
			_ffmpeg.Codec = Registry.GetString("VideoCodec", "wmv2");
			_ffmpeg.BitRate = Registry.GetInt("VideoInputBitRate", 2000);
			_ffmpeg.Analyze();
			_ffmpeg.StartConversion();
			_timer.Start();
		}
		
		private void _timer_Tick(Object sender, EventArgs e)
		{
			int val = _ffmpeg.GetPercentConversion();
			// A negative percentage leaves the bar at its last value.
			if (val > -1)
			{
		        _progressBar.Value = val;
		    }

			if (_ffmpeg.IsConversionDone())
			{
				_timer.Stop();
				if (_ffmpeg.ConvertError)
				{
					// A conversion ended by Cancel still counts as failed but shows no error
					// message.
					if(!_ffmpeg.WasStopped)
					{
						_ffmpeg.ShowErrorConversion();
					}
					DialogClosedWithOk = false;
				}
				else { DialogClosedWithOk = true; }
				
				// Blocks the UI thread for one second before closing.
				System.Threading.Thread.Sleep(1000);
				Close();
            }
		}
		#endregion
		
        #region InitializeComponent
        private void InitializeComponent()
        {
        	this._label = new SEForms.Forms.SELabel();
        	this._cancelButton = new SEForms.Forms.SEButton();
        	this._soundButton = new SEForms.Forms.SEButton();
        	this._noSoundButton = new SEForms.Forms.SEButton();
        	this._progressBar = new SEForms.Forms.SEProgressBar();
        	this._labelProgress = new SEForms.Forms.SELabel();
        	this._timer = new System.Windows.Forms.Timer();
 
        	// 
        	// _label
        	// 
        	this._label.AutoSize = true;
        	this._label.Location = new System.Drawing.Point(13, 13);
        	this._label.Size = new System.Drawing.Size(35, 13);
 
        	// 
        	// _cancelButton
        	// 
        	this._cancelButton.Location = new System.Drawing.Point(197, 303);
        	this._cancelButton.Size = new System.Drawing.Size(75, 23);
        	this._cancelButton.Clicked += new System.EventHandler(this._cancelButton_Click);
 
        	// 
        	// _soundButton
        	// 
        	this._soundButton.Image = global::GalleNia.Properties.Resources.sound;
        	this._soundButton.Location = new System.Drawing.Point(16, 40);
        	this._soundButton.Size = new System.Drawing.Size(256, 84);
        	this._soundButton.Clicked += new System.EventHandler(this._soundButton_Click);
        	this._soundButton.SetImageAlternateLayout();
 
        	// 
        	// _noSoundButton
        	// 
        	this._noSoundButton.Image = global::GalleNia.Properties.Resources.nosound;
        	this._noSoundButton.Location = new System.Drawing.Point(16, 130);
        	this._noSoundButton.Size = new System.Drawing.Size(256, 84);
        	this._noSoundButton.Clicked += new System.EventHandler(this._noSoundButton_Click);
        	this._noSoundButton.SetImageAlternateLayout();
 
        	// 
        	// _progressBar
        	// 
        	this._progressBar.Location = new System.Drawing.Point(16, 246);
        	this._progressBar.Size = new System.Drawing.Size(256, 23);
 
        	// 
        	// _labelProgress
        	// 
        	this._labelProgress.AutoSize = true;
        	this._labelProgress.Location = new System.Drawing.Point(16, 227);
        	this._labelProgress.Size = new System.Drawing.Size(35, 13);
 
        	// 
        	// _timer
        	//
            this._timer.Interval = 500;
            this._timer.Tick += new System.EventHandler(this._timer_Tick);

            this.Controls.Add(this._labelProgress);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._noSoundButton);
            this.Controls.Add(this._soundButton);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._label);
        }
		private SEForms.Forms.SELabel _label;
		private SEForms.Forms.SEButton _cancelButton;
		private SEForms.Forms.SEButton _soundButton;
		private SEForms.Forms.SEButton _noSoundButton;
		private SEForms.Forms.SEProgressBar _progressBar;
		private SEForms.Forms.SELabel _labelProgress;
		private System.Windows.Forms.Timer _timer;
        #endregion
    }
}
