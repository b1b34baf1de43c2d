/*
 * Runs a progress window that, once shown, lowers banner quality settings one step at a time and
 * then closes itself. It stops when _currentSize no longer exceeds the 50000-byte _totalSize or
 * when no reduction is left. Each step comes from a fixed ladder in computeAdwordValue, and
 * compute refreshes the labels after each step. The caller reads the resulting values through the
 * quality properties once the window has closed.
 */
using System;
using System.Drawing;



namespace GalleNia.SelraFen
{
    class BannerSettingsAdWordComputing : SEForms.Forms.SEForm
    {
        int _textQuality = 100;
        int _imageQuality = 100;
        int _jpegQuality = 100;
        int _gifQuality = 255;
        int _totalSize = 50000;
        int _transQuality;
        int _currentSize;
        int _number = 1;
        SEForms.Forms.SELabel _currentSizeLabel;
        SEForms.Forms.SELabel _googleSizeLabel;
        SEForms.Forms.SELabel _labelComputing;
        SEForms.Forms.SEProgressBar progressBar1;

        public BannerSettingsAdWordComputing()
            : base(492, 121, false, true, MainForm.Instance())
        {
            InitializeComponent();
            SetText();
        }

        /// <summary>
        /// The Shown handler runs the whole loop on the UI thread and closes the form as soon as
        /// compute returns false.
        /// </summary>
        private void InitializeComponent()
        {
            progressBar1 = new SEForms.Forms.SEProgressBar();
            _currentSizeLabel = new SEForms.Forms.SELabel();
            _googleSizeLabel = new SEForms.Forms.SELabel();
            _labelComputing = new SEForms.Forms.SELabel();
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(12, 44);
            progressBar1.Size = new System.Drawing.Size(468, 23);
            progressBar1.SetUnlimited();
            // 
            // _currentSizeLabel
            // 
            _currentSizeLabel.AutoSize = true;
            _currentSizeLabel.Location = new System.Drawing.Point(12, 90);
            _currentSizeLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _googleSizeLabel
            // 
            _googleSizeLabel.AutoSize = true;
            _googleSizeLabel.Location = new System.Drawing.Point(242, 90);
            _googleSizeLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _labelComputing
            // 
            _labelComputing.AutoSize = true;
            _labelComputing.Location = new System.Drawing.Point(12, 9);
            _labelComputing.Size = new System.Drawing.Size(52, 17);
            Controls.Add(_labelComputing);
            Controls.Add(_googleSizeLabel);
            Controls.Add(_currentSizeLabel);
            Controls.Add(progressBar1);
            ForceShow = true;

            Shown += new EventHandler((a, b) =>
            {
                do
                {
                } while (compute());
                Close();
            });
        }

        void SetText()
        {
            Text = Properties.Resources.BannerSettingsGoogleComputingTitle;
            _googleSizeLabel.Text = Properties.Resources.BannerSettingsGoogleComputingTotal + " " + _totalSize.ToString() + " bytes";
            _currentSizeLabel.Text = "";
            _labelComputing.Text = "";
        }

        bool compute()
        {

            if (!computeAdwordValue()) return false;
            _currentSizeLabel.Text = Properties.Resources.BannerSettingsGoogleComputingCurrent + _currentSize.ToString() + " bytes";
            _labelComputing.Text = Properties.Resources.BannerSettingsGoogleComputingTitle2 + _number;
            // Lets the updated labels repaint while the loop keeps the UI thread busy.
            SEForms.Forms.SEApplication.DoEvents();
            _number++;
            // Stops once the size is within the budget; otherwise the loop takes another step.
            if (_currentSize <= _totalSize) return false;

            return true;
        }

        public int TextQuality { get { return _textQuality; } }
        public int ImageQuality { get { return _imageQuality; } }
        public int JpegQuality { get { return _jpegQuality; } }
        public int GifQuality { get { return _gifQuality; } }
        public int TransparencyQuality { get { return _transQuality; } }

        /// <summary>
        /// Each call applies exactly one change and returns true, trying the rules in this order;
        /// false means every setting has reached its floor. Example: JPEG quality falls 100, 90,
        /// ... 30 in steps of 10, and later 25, 20, ... 5. GIF colors go from 255 down to 63 in
        /// steps of 8, then down to 3 in steps of 4.
        /// </summary>
        bool computeAdwordValue()
        {
            // When the size is over 1.5 times the budget (75000 bytes), transparency drops to
            // level 1 before any JPEG step.
            if (_currentSize > _totalSize * 1.5f && _transQuality == 0) { _transQuality = 1; return true; }
            if (_jpegQuality > 30) { _jpegQuality -= 10; return true; }
            if (_transQuality == 0) { _transQuality = 1; return true; }
            if (_gifQuality > 64) { _gifQuality -= 8; return true; }
            if (_imageQuality > 50) { _imageQuality -= 10; return true; }
            if (_textQuality > 50) { _textQuality -= 10; return true; }
            if (_transQuality < 2) { _transQuality = 2; return true; }
            if (_jpegQuality > 5) { _jpegQuality -= 5; return true; }
            if (_gifQuality > 4) { _gifQuality -= 4; return true; }
            if (_imageQuality > 10) { _imageQuality -= 10; return true; }
            if (_textQuality > 10) { _textQuality -= 10; return true; }
            MainForm.Instance().DisplayMessage(Properties.Resources.BannerSettingsUnableToCompressForAdwords);
            return false;
        }
    }
}
