/*
 * Lets the user pick a banner quality preset or set text, image, JPEG, GIF-color and transparency
 * values by hand. Choosing a preset writes its values into the controls, which stay locked unless
 * Custom is selected. The AdWords preset instead opens BannerSettingsAdWordComputing and copies
 * the values it arrives at. _recomputeSizeAuto keeps the value-change handler from refreshing the
 * size while a preset writes several values, and one UpdateSize call follows. Cancel hides and
 * disposes the dialog, and so does Create once the save dialog is confirmed.
 */
using System;
using System.Drawing;

namespace GalleNia.SelraFen
{
    class BannerSettingsDlg : SEForms.Forms.SEForm
    {
        SEForms.Forms.SELabel _presetLabel;
        SEForms.Forms.SEComboBox _presetCombo;
        SEForms.Forms.SEButton _cancelButton;
        SEForms.Forms.SEButton _createButton;
        SEForms.Forms.SELabel _sizeLabel;
        SEForms.Forms.SEGroupBox _textGroup;
        SEForms.Forms.SENumericUpDown _textQualityValue;
        SEForms.Forms.SELabel _textQualityLabel;
        SEForms.Forms.SEPictureBox pictureBox1;
        SEForms.Forms.SEGroupBox _imageGroup;
        SEForms.Forms.SEComboBox _transparencyCombo;
        SEForms.Forms.SELabel _transparencyLabel;
        SEForms.Forms.SENumericUpDown _gifColorValue;
        SEForms.Forms.SELabel _gifColorLabel;
        SEForms.Forms.SENumericUpDown _jpegQualityValue;
        SEForms.Forms.SELabel _jpgCompressionLabel;
        SEForms.Forms.SENumericUpDown _imageQualityValue;
        SEForms.Forms.SELabel _imageQualityLabel;
        SEForms.Forms.SELabel _sizeValueLabel;
        SEForms.Forms.SEPictureBox pictureBox2;
        SEForms.Forms.SEButton _previewButton;
        SEForms.Forms.SEButton _browserPreviewButton;

        /// <summary>
        /// While true, any change to a quality control triggers UpdateSize; the preset handler
        /// clears it around its bulk updates.
        /// </summary>
        bool _recomputeSizeAuto = true;

        public BannerSettingsDlg()
            : base(640, 411, false, true, MainForm.Instance())
        {
            InitializeComponent();
            SetText();
            setCombo();
            // Called directly so the values and enabled state match the preset combo from the
            // start; the handler ignores sender and e.
            _presetCombo_SelectedIndexChanged(this, null);
        }

        /// <summary>
        /// Limits set here: text and image quality at least 10, GIF colors 2 to 255. The AdWords
        /// ladder stops at 10 for text and image and at 3 for GIF colors, which stays inside these
        /// limits.
        /// </summary>
        private void InitializeComponent()
        {
            _presetLabel = new SEForms.Forms.SELabel();
            _presetCombo = new SEForms.Forms.SEComboBox();
            _cancelButton = new SEForms.Forms.SEButton();
            _createButton = new SEForms.Forms.SEButton();
            _sizeLabel = new SEForms.Forms.SELabel();
            _textGroup = new SEForms.Forms.SEGroupBox();
            _textQualityValue = new SEForms.Forms.SENumericUpDown();
            _textQualityLabel = new SEForms.Forms.SELabel();
            pictureBox1 = new SEForms.Forms.SEPictureBox();
            _imageGroup = new SEForms.Forms.SEGroupBox();
            _transparencyCombo = new SEForms.Forms.SEComboBox();
            _transparencyLabel = new SEForms.Forms.SELabel();
            _gifColorValue = new SEForms.Forms.SENumericUpDown();
            _gifColorLabel = new SEForms.Forms.SELabel();
            _jpegQualityValue = new SEForms.Forms.SENumericUpDown();
            _jpgCompressionLabel = new SEForms.Forms.SELabel();
            _imageQualityValue = new SEForms.Forms.SENumericUpDown();
            _imageQualityLabel = new SEForms.Forms.SELabel();
            pictureBox2 = new SEForms.Forms.SEPictureBox();
            _sizeValueLabel = new SEForms.Forms.SELabel();
            _previewButton = new SEForms.Forms.SEButton();
            _browserPreviewButton = new SEForms.Forms.SEButton();
            // 
            // _presetLabel
            // 
            _presetLabel.AutoSize = true;
            _presetLabel.Location = new System.Drawing.Point(23, 22);
            _presetLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _presetCombo
            // 
            _presetCombo.Location = new System.Drawing.Point(139, 19);
            _presetCombo.Size = new System.Drawing.Size(489, 21);
            _presetCombo.Clicked += new EventHandler(_presetCombo_SelectedIndexChanged);
            // 
            // _cancelButton
            // 
            _cancelButton.Location = new System.Drawing.Point(553, 376);
            _cancelButton.Size = new System.Drawing.Size(75, 23);
            _cancelButton.Clicked += new EventHandler(_cancelButton_Click);
            // 
            // _createButton
            // 
            _createButton.Location = new System.Drawing.Point(403, 376);
            _createButton.Size = new System.Drawing.Size(144, 23);
            _createButton.Clicked += new EventHandler(_createButton_Click);
            // 
            // _sizeLabel
            // 
            _sizeLabel.AutoSize = true;
            _sizeLabel.Location = new System.Drawing.Point(13, 343);
            _sizeLabel.Size = new System.Drawing.Size(41, 13);
            // 
            // _textGroup
            // 
            _textGroup.Location = new System.Drawing.Point(12, 46);
            _textGroup.Size = new System.Drawing.Size(616, 98);
            // 
            // _textQualityValue
            // 
            _textQualityValue.Location = new System.Drawing.Point(447, 34);
            _textQualityValue.Min = 10;
            _textQualityValue.Size = new System.Drawing.Size(120, 20);
            _textQualityValue.Value = 10;
            _textQualityValue.Changed += new System.EventHandler(OnValueChange);
            // 
            // _textQualityLabel
            // 
            _textQualityLabel.AutoSize = true;
            _textQualityLabel.Location = new System.Drawing.Point(124, 36);
            _textQualityLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.texticon;
            pictureBox1.Location = new System.Drawing.Point(6, 19);
            pictureBox1.Size = new System.Drawing.Size(48, 48);
            // 
            // _imageGroup
            // 
            _imageGroup.Location = new System.Drawing.Point(12, 150);
            _imageGroup.Size = new System.Drawing.Size(616, 171);
            // 
            // _transparencyCombo
            // 
            _transparencyCombo.Location = new System.Drawing.Point(447, 113);
            _transparencyCombo.Size = new System.Drawing.Size(121, 21);
            _transparencyCombo.Clicked += new EventHandler(OnValueChange);
            // 
            // _transparencyLabel
            // 
            _transparencyLabel.AutoSize = true;
            _transparencyLabel.Location = new System.Drawing.Point(124, 116);
            _transparencyLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _gifColorValue
            // 
            _gifColorValue.Location = new System.Drawing.Point(447, 86);
            _gifColorValue.Max = 255;
            _gifColorValue.Min = 2;
            _gifColorValue.Size = new System.Drawing.Size(120, 20);
            _gifColorValue.Value = 2;
            _gifColorValue.Changed += new System.EventHandler(OnValueChange);
            // 
            // _gifColorLabel
            // 
            _gifColorLabel.AutoSize = true;
            _gifColorLabel.Location = new System.Drawing.Point(124, 88);
            _gifColorLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _jpegQualityValue
            // 
            _jpegQualityValue.Location = new System.Drawing.Point(447, 60);
            _jpegQualityValue.Size = new System.Drawing.Size(120, 20);
            _jpegQualityValue.Changed += new System.EventHandler(OnValueChange);
            // 
            // _jpgCompressionLabel
            // 
            _jpgCompressionLabel.AutoSize = true;
            _jpgCompressionLabel.Location = new System.Drawing.Point(124, 62);
            _jpgCompressionLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _imageQualityValue
            // 
            _imageQualityValue.Location = new System.Drawing.Point(447, 34);
            _imageQualityValue.Min = 10;
            _imageQualityValue.Size = new System.Drawing.Size(120, 20);
            _imageQualityValue.Value = 10;
            _imageQualityValue.Changed += new System.EventHandler(OnValueChange);
            // 
            // _imageQualityLabel
            // 
            _imageQualityLabel.AutoSize = true;
            _imageQualityLabel.Location = new System.Drawing.Point(124, 36);
            _imageQualityLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Properties.Resources.imageicon;
            pictureBox2.Location = new System.Drawing.Point(6, 19);
            pictureBox2.Size = new System.Drawing.Size(48, 48);
            // 
            // _sizeValueLabel
            // 
            _sizeValueLabel.AutoSize = true;
            _sizeValueLabel.Location = new System.Drawing.Point(175, 343);
            _sizeValueLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _previewButton
            // 
            _previewButton.Location = new System.Drawing.Point(293, 376);
            _previewButton.Size = new System.Drawing.Size(104, 23);
            _previewButton.Clicked += new EventHandler(_previewButton_Click);
            // 
            // _browserPreviewButton
            // 
            _browserPreviewButton.Location = new System.Drawing.Point(103, 376);
            _browserPreviewButton.Size = new System.Drawing.Size(184, 23);
            _browserPreviewButton.Clicked += new EventHandler(_browserPreviewButton_Click);
            // 
            // _imageGroup
            // 
            _imageGroup.Add(_transparencyCombo);
            _imageGroup.Add(_transparencyLabel);
            _imageGroup.Add(_gifColorValue);
            _imageGroup.Add(_gifColorLabel);
            _imageGroup.Add(_jpegQualityValue);
            _imageGroup.Add(_jpgCompressionLabel);
            _imageGroup.Add(_imageQualityValue);
            _imageGroup.Add(_imageQualityLabel);
            _imageGroup.Add(pictureBox2);
            // 
            // _textGroup
            // 
            _textGroup.Add(_textQualityValue);
            _textGroup.Add(_textQualityLabel);
            _textGroup.Add(pictureBox1);

            Controls.Add(_browserPreviewButton);
            Controls.Add(_previewButton);
            Controls.Add(_sizeValueLabel);
            Controls.Add(_imageGroup);
            Controls.Add(_textGroup);
            Controls.Add(_sizeLabel);
            Controls.Add(_createButton);
            Controls.Add(_cancelButton);
            Controls.Add(_presetCombo);
            Controls.Add(_presetLabel);
        }

        void SetText()
        {
            Text = Properties.Resources.BannerSettingsTitle;
            _presetLabel.Text = Properties.Resources.BannerSettingsPreset;
            _presetCombo.AddItem(Properties.Resources.BannerSettingsPresetHigh);
            _presetCombo.AddItem(Properties.Resources.BannerSettingsPresetMedium);
            _presetCombo.AddItem(Properties.Resources.BannerSettingsPresetLow);
            // Item order fixes the indexes the preset handler tests: 0 High, 1 Medium, 2 Low, 3
            // AdWords, 4 Custom.
            _presetCombo.AddItem(Properties.Resources.BannerSettingsPresetAdWords);
            _presetCombo.AddItem(Properties.Resources.BannerSettingsPresetCustom);

            _textGroup.Text = Properties.Resources.BannerSettingsTextTitle;
            _imageGroup.Text = Properties.Resources.BannerSettingsImageTitle;
            _sizeLabel.Text = Properties.Resources.BannerSettingsSize;
            _createButton.Text = Properties.Resources.BannerSettingsButtonCreate;
            _cancelButton.Text = Properties.Resources.cancelButton;

            _textQualityLabel.Text = Properties.Resources.BannerSettingsTextQuality;
            _imageQualityLabel.Text = Properties.Resources.BannerSettingsImageQuality;
            _jpgCompressionLabel.Text = Properties.Resources.BannerSettingsJpegQuality;
            _gifColorLabel.Text = Properties.Resources.BannerSettingsGifColors;
            _transparencyLabel.Text = Properties.Resources.BannerSettingsTransparencyQuality;
            _previewButton.Text = Properties.Resources.previewLabel;
            _browserPreviewButton.Text = Properties.Resources.previewBrowserLabel;

            // Transparency indexes are 0 High, 1 Low, 2 None, matching the levels 0 to 2 that
            // BannerSettingsAdWordComputing produces.
            _transparencyCombo.AddItem(Properties.Resources.BannerSettingsTransparencyHigh);
            _transparencyCombo.AddItem(Properties.Resources.BannerSettingsTransparencyLow);
            _transparencyCombo.AddItem(Properties.Resources.BannerSettingsTransparencyNone);
        }

        void updateEnable()
        {
            // Index 4 is the Custom entry; every other preset supplies its own values, so the
            // fields are locked.
            bool customMode = _presetCombo.SelectedIndex == 4;
            _textQualityValue.Enabled = customMode;
            _imageQualityValue.Enabled = customMode;
            _jpegQualityValue.Enabled = customMode;
            _gifColorValue.Enabled = customMode;
            _transparencyCombo.Enabled = customMode;
        }

        void _presetCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateEnable();
            // Suspends automatic size updates so the value writes below don't each run UpdateSize
            // through OnValueChange.
            _recomputeSizeAuto = false;
            if (_presetCombo.SelectedIndex == 3)
            {
                // Google AdWords
                BannerSettingsAdWordComputing asac = new BannerSettingsAdWordComputing();
                // The values below are copied after ShowModal returns, once the computing form has
                // run its loop and closed.
                asac.ShowModal();

                _textQualityValue.Value = asac.TextQuality;
                _imageQualityValue.Value = asac.ImageQuality;
                _jpegQualityValue.Value = asac.JpegQuality;
                _gifColorValue.Value = asac.GifQuality;
                // TransparencyQuality is used directly as a combo index, 0, 1 or 2.
                _transparencyCombo.SelectedIndex = asac.TransparencyQuality;
            }

            else if (_presetCombo.SelectedIndex == 0)
            {
                // High
                _textQualityValue.Value = 100;
                _imageQualityValue.Value = 100;
                _jpegQualityValue.Value = 100;
                _gifColorValue.Value = 255;
                _transparencyCombo.SelectedIndex = 0;
            }
            else if (_presetCombo.SelectedIndex == 1)
            {
                // Medium
                _textQualityValue.Value = 100;
                _imageQualityValue.Value = 100;
                _jpegQualityValue.Value = 30;
                _gifColorValue.Value = 128;
                _transparencyCombo.SelectedIndex = 0;
            }
            else if (_presetCombo.SelectedIndex == 2)
            {
                // Low
                _textQualityValue.Value = 50;
                _imageQualityValue.Value = 50;
                _jpegQualityValue.Value = 10;
                _gifColorValue.Value = 64;
                _transparencyCombo.SelectedIndex = 1;
            }
            else if (_presetCombo.SelectedIndex == 4)
            {
                // custom
            }

            // Re-enabled before one explicit UpdateSize, so the size reflects all the values set
            // above together.
            _recomputeSizeAuto = true;
            UpdateSize();
        }

        void setCombo()
        {
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            Visible = false;
            // Hidden and then disposed, so each opening of the dialog needs a new instance.
            Dispose();
        }

        void _createButton_Click(object sender, EventArgs e)
        {
            SEForms.Forms.SESaveDialog ssd = new SEForms.Forms.SESaveDialog();
            ssd.SetFilter(Properties.Resources.FilterSwfDocuments);
            // Nothing happens unless the save dialog returns true; in that case the settings
            // dialog stays open.
            if (ssd.Show())
            {
                GeneralTool.CleanGC();
                WaitCursor = true;
                _recomputeSizeAuto = false;
                _recomputeSizeAuto = true;                
                WaitCursor = false;
                Visible = false;
                Dispose();
            }
        }

        void OnValueChange(object sender, EventArgs e)
        {
            // Skips the size refresh while a preset is being applied.
            if (_recomputeSizeAuto)
                UpdateSize();
        }

        void UpdateSize()
        {

        }

        void _previewButton_Click(object sender, EventArgs e)
        {
        }

        void _browserPreviewButton_Click(object sender, EventArgs e)
        {
        }
    }
}
