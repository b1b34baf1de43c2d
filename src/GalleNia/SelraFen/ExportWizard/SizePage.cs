/*
 * Lets the user trade output size against quality with two 1–10 sliders, one for text and one for
 * pictures, and shows an estimated size. Slider clicks copy both values into static fields. A
 * one-second timer started in OnShow compares them with the last computed pair and, when they
 * differ, calls BannerExporter.ComputeSize and shows the result in kilobytes. The preview button
 * computes once more and starts an external Flash player on tmp_banner.swf in the temp folder.
 * OnHide saves both sliders and stops the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.Tools;
using GalleNia.Properties;
using GalleNia.SEControls;

namespace GalleNia.SelraFen.ExportWizard
{
    class SizePage : SEWizardPage
    {
        private SELabel _smallLabel = new SELabel();
        private SELabel _bestLabel = new SELabel();
        private SELabel _textLabel = new SELabel();
        private SELabel _sizeLabel = new SELabel();
        private SELabel _pictureLabel = new SELabel();
        private SEButton _previewButton = new SEButton();
        private SETrackbar _textTrackBar = new SETrackbar();
        private SETrackbar _pictureTrackBar = new SETrackbar();

        /// <summary>
        /// Static fields, shared by every SizePage instance and kept for the life of the process.
        /// </summary>
        static int _compressionText = 100;
        static int _compressionImage = 100;
        /// <summary>
        /// Starting at 100, outside the 1–10 slider range, makes the first tick in a fresh process
        /// see a change and compute a size.
        /// </summary>
        static int _lastCompressionText = 100;
        static int _lastCompressionImage = 100;
        /// <summary>
        /// Set while ComputeSize runs, so a tick arriving meanwhile returns at once instead of
        /// starting a second computation.
        /// </summary>
        static bool _processing = false;

        /// <summary>
        /// Player started by the last preview, kept so the next preview can close it first.
        /// </summary>
        private SEForms.SEProcess _processPlayOne = null;
        private SETimer _timer;

        //--------------------------------------------------------------------------
        public SizePage()
        {
            _smallLabel.Text = Resources.BannerWizardSize_small;
            _bestLabel.Text = Resources.BannerWizardSize_best;
            _textLabel.Text = Resources.BannerWizardSize_text;
            _sizeLabel.Text = Resources.BannerWizardSize_size;
            _pictureLabel.Text = Resources.BannerWizardSize_picture;
            _previewButton.Text = Resources.previewLabel;

            Title = Resources.BannerWizardSize_title;
            SubTitle = Resources.BannerWizardSize_title;

            _textTrackBar.Minimum = 1;
            _textTrackBar.Maximum = 10;
            _pictureTrackBar.Minimum = 1;
            _pictureTrackBar.Maximum = 10;

            _smallLabel.AutoSize = true;
            _smallLabel.Location = new Point(190, 80);

            _bestLabel.AutoSize = true;
            _bestLabel.Location = new Point(480, 80);

            _textLabel.AutoSize = true;
            _textLabel.Location = new Point(20, 110);

            _pictureLabel.AutoSize = true;
            _pictureLabel.Location = new Point(20, 190);

            _textTrackBar.Size = new Size(350, 20);
            _textTrackBar.Location = new Point(200, 100);
            _pictureTrackBar.Size = new Size(350, 20);
            _pictureTrackBar.Location = new Point(200, 180);

            _sizeLabel.AutoSize = true;
            _sizeLabel.Location = new Point(20, 280);

            _previewButton.Size = new Size(150, 25);
            _previewButton.Location = new Point(430, 280);

            Add(_smallLabel);
            Add(_bestLabel);
            Add(_textLabel);
            Add(_textTrackBar);
            Add(_pictureLabel);
            Add(_pictureTrackBar);
            Add(_sizeLabel);
            Add(_previewButton);

            _pictureTrackBar.Clicked += new EventHandler(_pictureTrackBar_Clicked);
            // Both sliders share one handler, which copies both values no matter which slider
            // moved.
            _textTrackBar.Clicked += new EventHandler(_pictureTrackBar_Clicked);
            _previewButton.Clicked += new EventHandler(_previewButton_Clicked);
        }

        void _previewButton_Clicked(object sender, EventArgs e)
        {
            // Computes with the current slider values before the player is launched on the file at
            // the temp path built below.
            BannerExporter.ComputeSize(_pictureTrackBar.Value, _textTrackBar.Value);
            string path = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "tmp_banner.swf";

            // Kills the previous player if it is still running and disposes it, so at most one
            // preview started from this page runs at a time.
            if (_processPlayOne != null)
            {
                if (!_processPlayOne.HasExited)
                {
                    _processPlayOne.Kill();
                }
                _processPlayOne.Dispose();
                _processPlayOne = null;
            }
            _processPlayOne = new SEForms.SEProcess();
            _processPlayOne.StartInfo(Application.StartupPath + "\\flashplayer_10_sa.exe", path);
            _processPlayOne.WorkingDirectory = Application.StartupPath;
            _processPlayOne.OpenFile();
        }

        void _pictureTrackBar_Clicked(object sender, EventArgs e)
        {
            _compressionImage = _pictureTrackBar.Value;
            _compressionText = _textTrackBar.Value;
        }
        //--------------------------------------------------------
        public override void OnShow(bool backward)
        {
            int pic = GalleNia.Tools.Registry.GetInt("BEWE_QualityPicture", 10);
            int text = GalleNia.Tools.Registry.GetInt("BEWE_QualityText", 10);
            _pictureTrackBar.Value = pic;
            _textTrackBar.Value = text;
            SEApplication.DoEvents();
            // Calling the handler syncs the static values with the loaded sliders, so the next
            // tick compares them against the last computed pair.
            _pictureTrackBar_Clicked(null, null); // start processing one
            // A new timer is created on each show, and OnHide disables and drops it.
            _timer = new SETimer();
            _timer.Interval = 1000; // every second
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Enabled = true;
        }
        //--------------------------------------------------------
        void _timer_Tick(object sender, EventArgs e)
        {
            if (_processing)
                return;
            if (_lastCompressionImage != _compressionImage || _lastCompressionText != _compressionText)
            {
                _processing = true;
                int size = BannerExporter.ComputeSize(_compressionImage, _compressionText);
                // Integer division truncates: 150000 → 146 kb.
                size /= 1024;
                _sizeLabel.Text = Resources.BannerWizardSize_size + " " + size + " [kb]";
                // Records the pair just computed, so later ticks skip it until a slider changes.
                _lastCompressionText = _compressionText;
                _lastCompressionImage = _compressionImage;
                _processing = false;
            }
        }
        //-----------------------------------------------------------------------
        public override void OnHide(bool backward)
        {
            GalleNia.Tools.Registry.SetInt("BEWE_QualityPicture", _pictureTrackBar.Value);
            GalleNia.Tools.Registry.SetInt("BEWE_QualityText", _textTrackBar.Value);
            // Stopping the timer ends size estimates while the page is hidden; the static fields
            // keep the last computed pair for the next show.
            _timer.Enabled = false;
            _timer = null;
        }
    }
}
