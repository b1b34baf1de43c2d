/*
 * Shows a dialog for editing the advanced options of a particle background: additive blending,
 * random moves, how far and how fast the emitter moves on each axis, and an optional background
 * and foreground image, each with a layout mode. The caller sets the public properties, shows the
 * dialog, and reads the properties back; the OK and Cancel buttons set DialogClosedWithOk before
 * closing. Each combo box holds localized resource strings, and the properties translate between
 * those strings and fixed numbers. The constructor creates the controls first and then fills in
 * texts and combo items, so property setters that select an item only work once construction has
 * finished.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SEForms.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using GalleNia.Backgrounds;

namespace GalleNia.Backgrounds
{
    /// <summary>
    /// Advanced settings dialog for the particle background.
    /// </summary>
    public class ParticleAdvancedDlg : SEForm
    {
        /// <summary>
        /// File name of the background image, either as given to BackImage or as produced by the
        /// browse handler; it is passed through GeneralTool.AddFullPath before loading. The two
        /// sizes beside it come only from ResizeImageEx or from the width and height properties.
        /// </summary>
        string _image;
        int _imageInnerHeight = 0;
        int _imageInnerWidth = 0;

        /// <summary>
        /// Foreground counterpart of _image and its sizes, filled the same way by ForegroundImage
        /// and _fgImageButton_Click.
        /// </summary>
        string _fgImage;
        int _fgImageInnerHeight = 0;
        int _fgImageInnerWidth = 0;

        private SEButton _cancelButton;
        private SEButton _okButton;
        private SECheckBox _blendCheckBox;
        private SECheckBox _randomCheckBox;
        private SEGroupBox _emitterMoveGroupBox;
        private SEComboBox _amplitudeXComboBox;
        private SELabel _speedXLabel;
        private SELabel _amplitudeXLabel;
        private SEGroupBox _imageGroupBox;
        private SEButton _imageButton;
        private SETextBox _imageTextBox;
        private SELabel _imageLabel;
		private SECheckBox _imageEnabledCheckBox;
		private SEPictureBox _imagePictureBox;
		private SEComboBox _speedXComboBox;
		private SEComboBox _speedYComboBox;
		private SEComboBox _amplitudeYComboBox;
		private SELabel _speedYLabel;
		private SELabel _amplitudeYLabel;
		private SEComboBox _imageModeComboBox;
		private SELabel _imageModeLabel;
		private SEGroupBox _fgImageGroupBox;
		private SEComboBox _fgImageModeComboBox;
		private SELabel _fgImageModeLabel;
		private SEButton _fgImageButton;
		private SETextBox _fgImageTextBox;
		private SELabel _fgImageLabel;
		private SECheckBox _fgImageEnabledCheckBox;
		private SEPictureBox _fgImagePictureBox;

        public bool BlendMode
        {
            get { return _blendCheckBox.Checked; }
            set { _blendCheckBox.Checked = value; }
        }

        public bool RandomMove
        {
            get { return _randomCheckBox.Checked; }
            set { _randomCheckBox.Checked = value; }
        }

        public bool BackgroundImageEnabled
        {
            get { return _imageEnabledCheckBox.Checked; }
            // The checkbox handler is attached to the Clicked event, so this setter enables or
            // disables the dependent controls itself, in the same way as
            // _imageEnabledCheckBox_CheckedChanged.
            set {
                _imageEnabledCheckBox.Checked = value;
                _imageButton.Enabled = value;
                _imageLabel.Enabled = value;
                _imageTextBox.Enabled = value;
                _imagePictureBox.Enabled = value;
                _imageModeComboBox.Enabled = value;
            }
        }
        public bool ForegroundImageEnabled
        {
            get { return _fgImageEnabledCheckBox.Checked; }
            // Sets the checkbox and the enabled state of every foreground-image control, because
            // the Clicked handler is not run by setting Checked here.
            set
            {
                _fgImageEnabledCheckBox.Checked = value;
                _fgImageButton.Enabled = value;
                _fgImageLabel.Enabled = value;
                _fgImageTextBox.Enabled = value;
                _fgImagePictureBox.Enabled = value;
                _fgImageModeComboBox.Enabled = value;
            }
        }

        public float EmitterMoveX
        {
            get
            {
                // Compares the selected item's text with the same resource strings that SetText
                // added. Off gives 0, small 3, medium 5 and big 8, and any other text falls back
                // to 0.
                string selected = _amplitudeXComboBox.SelectedItem.ToString();
                if (selected == Properties.Resources.Off)
                    return 0f;
                if (selected == Properties.Resources.SmallSize)
                    return 3f;
                if (selected == Properties.Resources.MediumSize)
                    return 5f;
                if (selected == Properties.Resources.BigSize)
                    return 8f;
                return 0f;
            }
            // Each value is tested with exact float equality, and a value with no match leaves the
            // current selection unchanged. For example, setting 4f keeps whatever was selected
            // before.
            set {
                if (value == 0f)
                    _amplitudeXComboBox.SelectedItem = Properties.Resources.Off;
                if (value == 3f)
                    _amplitudeXComboBox.SelectedItem = Properties.Resources.SmallSize;
                if (value == 5f)
                    _amplitudeXComboBox.SelectedItem = Properties.Resources.MediumSize;
                if (value == 8f)
                    _amplitudeXComboBox.SelectedItem = Properties.Resources.BigSize;
            }
        }

        public float EmitterMoveY
        {
            get
            {
                // Same mapping as EmitterMoveX, applied to the vertical amplitude box: 0, 3, 5 or
                // 8.
                string selected = _amplitudeYComboBox.SelectedItem.ToString();
                if (selected == Properties.Resources.Off)
                    return 0f;
                if (selected == Properties.Resources.SmallSize)
                    return 3f;
                if (selected == Properties.Resources.MediumSize)
                    return 5f;
                if (selected == Properties.Resources.BigSize)
                    return 8f;
                return 0f;
            }
            set
            {
                if (value == 0f)
                    _amplitudeYComboBox.SelectedItem = Properties.Resources.Off;
                if (value == 3f)
                    _amplitudeYComboBox.SelectedItem = Properties.Resources.SmallSize;
                if (value == 5f)
                    _amplitudeYComboBox.SelectedItem = Properties.Resources.MediumSize;
                if (value == 8f)
                    _amplitudeYComboBox.SelectedItem = Properties.Resources.BigSize;
            }
        }

        public float EmitterSpeedX
        {
            get
            {
                // Off gives 0, slow 0.1, medium 0.3 and fast 0.5, and unknown text gives 0.
                string selected = _speedXComboBox.SelectedItem.ToString();
                if (selected == Properties.Resources.Off)
                    return 0f;
                if (selected == Properties.Resources.Slow)
                    return 0.1f;
                if (selected == Properties.Resources.Medium)
                    return 0.3f;
                if (selected == Properties.Resources.Fast)
                    return 0.5f;
                return 0f;
            }
            set {
                // Matching uses float ==, so only the exact float values 0.1f, 0.3f and 0.5f
                // select an item. A speed computed some other way that is merely close, such as
                // 0.1 produced by double arithmetic, leaves the selection as it was.
                if (value == 0f)
                    _speedXComboBox.SelectedItem = Properties.Resources.Off;
                if (value == 0.1f)
                    _speedXComboBox.SelectedItem = Properties.Resources.Slow;
                if (value == 0.3f)
                    _speedXComboBox.SelectedItem = Properties.Resources.Medium;
                if (value == 0.5f)
                    _speedXComboBox.SelectedItem = Properties.Resources.Fast;
            }
        }
        public float EmitterSpeedY
        {
            get
            {
                // Vertical counterpart of EmitterSpeedX, using the same four values.
                string selected = _speedYComboBox.SelectedItem.ToString();
                if (selected == Properties.Resources.Off)
                    return 0f;
                if (selected == Properties.Resources.Slow)
                    return 0.1f;
                if (selected == Properties.Resources.Medium)
                    return 0.3f;
                if (selected == Properties.Resources.Fast)
                    return 0.5f;
                return 0f;
            }
            set
            {
                if (value == 0f)
                    _speedYComboBox.SelectedItem = Properties.Resources.Off;
                if (value == 0.1f)
                    _speedYComboBox.SelectedItem = Properties.Resources.Slow;
                if (value == 0.3f)
                    _speedYComboBox.SelectedItem = Properties.Resources.Medium;
                if (value == 0.5f)
                    _speedYComboBox.SelectedItem = Properties.Resources.Fast;
            }
        }

        public string BackImage
        {
            get { return _image; }
            // The field is always stored. The text box and preview change only for a non-empty
            // name, so assigning null or "" clears the stored name but leaves the old name and
            // picture on screen. The width and height are not updated here.
            set
            {
                _image = value;
                if ((_image != null) && (_image != ""))
                {
                    _imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
					_imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
                }
            }
        }

        /// <summary>
        /// Plain storage, written by the browse handler or by the caller, and not derived from the
        /// image.
        /// </summary>
        public int BackImageWidth
        {
            get { return _imageInnerWidth; }
            set { _imageInnerWidth = value; }
        }

        public int BackImageHeight
        {
            get { return _imageInnerHeight; }
            set { _imageInnerHeight = value; }
        }

        public int BackImageMode
        {
            // The mode numbers do not follow the item order: the items are Center, Stretch, Tile,
            // but the codes are Center 0, Tile 1, Stretch 2. A combo index therefore cannot stand
            // in for the code.
            get { 
                string s = _imageModeComboBox.SelectedItem.ToString();
                if (s == Properties.Resources.Center)
                    return 0;
                if (s == Properties.Resources.Stretch)
                    return 2;
                if (s == Properties.Resources.Tile)
                    return 1;
				return 0; 
            }
            // An unmatched code, for example 3, leaves the selection unchanged.
            set {
                if (value == 0)
                    _imageModeComboBox.SelectedItem = Properties.Resources.Center;
                if (value == 2)
                    _imageModeComboBox.SelectedItem = Properties.Resources.Stretch;
                if (value == 1)
                    _imageModeComboBox.SelectedItem = Properties.Resources.Tile;
            }
        }


        public string ForegroundImage
        {
            get { return _fgImage; }
            set
            {
                // Behaves like BackImage: a null or empty name is stored but the display is not
                // refreshed.
                _fgImage = value;
                if ((_fgImage != null) && (_fgImage != ""))
                {
                    _fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_fgImage);
                    _fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_fgImage));
                }
            }
        }

        /// <summary>
        /// Written by _fgImageButton_Click after a resize, or directly by the caller.
        /// </summary>
        public int ForegroundImageWidth
        {
            get { return _fgImageInnerWidth; }
            set { _fgImageInnerWidth = value; }
        }

        public int ForegroundImageHeight
        {
            get { return _fgImageInnerHeight; }
            set { _fgImageInnerHeight = value; }
        }

        public int ForegroundImageMode
        {
            get
            {
                // Uses the same codes as BackImageMode: Center 0, Tile 1, Stretch 2, with anything
                // else giving 0.
                string s = _fgImageModeComboBox.SelectedItem.ToString();
                if (s == Properties.Resources.Center)
                    return 0;
                if (s == Properties.Resources.Stretch)
                    return 2;
                if (s == Properties.Resources.Tile)
                    return 1;
                return 0;
            }
            set
            {
                if (value == 0)
                    _fgImageModeComboBox.SelectedItem = Properties.Resources.Center;
                if (value == 2)
                    _fgImageModeComboBox.SelectedItem = Properties.Resources.Stretch;
                if (value == 1)
                    _fgImageModeComboBox.SelectedItem = Properties.Resources.Tile;
            }
        }


        /// <summary>
        /// InitializeComponent must run before SetText, because SetText writes texts to the
        /// controls and adds items to the combo boxes that InitializeComponent creates.
        /// </summary>
        public ParticleAdvancedDlg() : base(435, 462, false, true, MainForm.Instance())
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            SetText();
        }

        private void SetText()
        {
            // The combo items added below are exactly the strings the property getters and setters
            // compare with, so a change to these resources must stay consistent with both places.
            _amplitudeXLabel.Text = Properties.Resources.EmitterMoveAmplitudeX;
            _speedXLabel.Text = Properties.Resources.EmitterMoveSpeedX;
            _amplitudeYLabel.Text = Properties.Resources.EmitterMoveAmplitudeY;
            _speedYLabel.Text = Properties.Resources.EmitterMoveSpeedY;

            _emitterMoveGroupBox.Text = Properties.Resources.EmitterMoveGroupBox;
            // Two resource strings are joined with CRLF so the checkbox text spans two lines; the
            // layout gives these boxes a height of 30.
            _blendCheckBox.Text = Properties.Resources.AdditiveBlendCheck1 + "\r\n" + Properties.Resources.AdditiveBlendCheck2;
            _randomCheckBox.Text = Properties.Resources.RandomMovesCheck1 + "\r\n" + Properties.Resources.RandomMovesCheck2;
            _imageGroupBox.Text = Properties.Resources.BackgroundImageGroupBox;
            _imageEnabledCheckBox.Text = Properties.Resources.BackgroundImageCheck;
            _imageLabel.Text = Properties.Resources.BackgroundImageFile;
            _imageButton.Text = Properties.Resources.BackgroundImageBrowse;

            // The foreground group reuses the background texts for its checkbox, label and button,
            // and only the group caption differs.
            _fgImageGroupBox.Text = Properties.Resources.MaskBackgroundImageGroupBox;
            _fgImageEnabledCheckBox.Text = Properties.Resources.BackgroundImageCheck;
            _fgImageLabel.Text = Properties.Resources.BackgroundImageFile;
            _fgImageButton.Text = Properties.Resources.BackgroundImageBrowse;

            _okButton.Text = Properties.Resources.AdvancedButtonOK;
            _cancelButton.Text = Properties.Resources.AdvancedButtonCancel;

            Text = Properties.Resources.AdvancedParticleTitle;

            _amplitudeXComboBox.AddItem(Properties.Resources.Off);
            _amplitudeXComboBox.AddItem(Properties.Resources.SmallSize);
            _amplitudeXComboBox.AddItem(Properties.Resources.MediumSize);
            _amplitudeXComboBox.AddItem(Properties.Resources.BigSize);

            _speedXComboBox.AddItem(Properties.Resources.Off);
            _speedXComboBox.AddItem(Properties.Resources.Slow);
            _speedXComboBox.AddItem(Properties.Resources.Medium);
            _speedXComboBox.AddItem(Properties.Resources.Fast);

            _amplitudeYComboBox.AddItem(Properties.Resources.Off);
            _amplitudeYComboBox.AddItem(Properties.Resources.SmallSize);
            _amplitudeYComboBox.AddItem(Properties.Resources.MediumSize);
            _amplitudeYComboBox.AddItem(Properties.Resources.BigSize);

            _speedYComboBox.AddItem(Properties.Resources.Off);
            _speedYComboBox.AddItem(Properties.Resources.Slow);
            _speedYComboBox.AddItem(Properties.Resources.Medium);
            _speedYComboBox.AddItem(Properties.Resources.Fast);

            _imageModeLabel.Text = Properties.Resources.LabelImageMode;
            _imageModeComboBox.AddItem(Properties.Resources.Center);
            _imageModeComboBox.AddItem(Properties.Resources.Stretch);
            _imageModeComboBox.AddItem(Properties.Resources.Tile);

            _fgImageModeLabel.Text = Properties.Resources.LabelImageMode;
            _fgImageModeComboBox.AddItem(Properties.Resources.Center);
            _fgImageModeComboBox.AddItem(Properties.Resources.Stretch);
            _fgImageModeComboBox.AddItem(Properties.Resources.Tile);

        }

		private void _imageButton_Click(object sender, System.EventArgs e)
		{
			// If the user cancels the file dialog, nothing changes. Otherwise the chosen file goes
			// through ResizeImageEx, and the dialog keeps the returned name and dimensions.
			SEOpenDialog od = new SEOpenDialog();
			od.SetFilter(Properties.Resources.FilterImages);
			if (od.Show())
			{
				
				string source = GeneralTool.GetFilename(od.Filename);
				GeneralTool.TImageInfo imageInfo;
				string dest = source;
				
				// The destination starts as the bare file name of the source. ResizeImageEx
				// reports the name it actually wrote, which replaces dest on the next line.
				imageInfo = GeneralTool.ResizeImageEx(od.Filename,dest,false, 1024);
				dest = imageInfo.filename;
				this._imageInnerHeight = imageInfo.h;
				this._imageInnerWidth = imageInfo.w;
				// Sets the field directly instead of going through BackImage, but then updates the
				// text box and preview in the same way that setter does.
				_image = GeneralTool.GetTmpFilename(dest);
				_imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
				_imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
			}
		}

		private void _fgImageButton_Click(object sender, System.EventArgs e)
		{
            // Same sequence as _imageButton_Click, writing the foreground fields and controls
            // instead.
            SEOpenDialog od = new SEOpenDialog();
            od.SetFilter(Properties.Resources.FilterImages);
            if (od.Show())
            {

                string source = GeneralTool.GetFilename(od.Filename);
                GeneralTool.TImageInfo imageInfo;
                string dest = source;

                imageInfo = GeneralTool.ResizeImageEx(od.Filename, dest, false, 1024);
                dest = imageInfo.filename;
                this._fgImageInnerHeight = imageInfo.h;
                this._fgImageInnerWidth = imageInfo.w;
                _fgImage = GeneralTool.GetTmpFilename(dest);
                _fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_fgImage);
                _fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_fgImage));
            }
		}

		private void _imageEnabledCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs on Clicked and reads the new Checked state, so the file, label, preview and
			// mode controls follow the checkbox.
			bool enabled = _imageEnabledCheckBox.Checked;
			_imageButton.Enabled = enabled;
			_imageLabel.Enabled = enabled;
			_imageTextBox.Enabled = enabled;
			_imagePictureBox.Enabled = enabled;
            _imageModeComboBox.Enabled = enabled;
		}
        private void _fgImageEnabledCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Foreground counterpart of the background toggle.
            bool enabled = _fgImageEnabledCheckBox.Checked;
            _fgImageButton.Enabled = enabled;
            _fgImageLabel.Enabled = enabled;
            _fgImageTextBox.Enabled = enabled;
            _fgImagePictureBox.Enabled = enabled;
            _fgImageModeComboBox.Enabled = enabled;
        }

        /// <summary>
        /// Creates and positions the controls and wires their events. OK and Cancel each set
        /// DialogClosedWithOk before closing, and the file text boxes are read-only, so the shown
        /// name changes only through the browse handlers or the image properties.
        /// </summary>
        private void InitializeComponent()
        {
    		this._cancelButton = new SEForms.Forms.SEButton();
    		this._okButton = new SEForms.Forms.SEButton();
    		this._blendCheckBox = new SEForms.Forms.SECheckBox();
    		this._randomCheckBox = new SEForms.Forms.SECheckBox();
    		this._emitterMoveGroupBox = new SEForms.Forms.SEGroupBox();
    		this._speedYComboBox = new SEForms.Forms.SEComboBox();
    		this._amplitudeYComboBox = new SEForms.Forms.SEComboBox();
    		this._speedYLabel = new SEForms.Forms.SELabel();
    		this._amplitudeYLabel = new SEForms.Forms.SELabel();
    		this._speedXComboBox = new SEForms.Forms.SEComboBox();
    		this._amplitudeXComboBox = new SEForms.Forms.SEComboBox();
    		this._speedXLabel = new SEForms.Forms.SELabel();
    		this._amplitudeXLabel = new SEForms.Forms.SELabel();
    		this._imageGroupBox = new SEForms.Forms.SEGroupBox();
    		this._imageModeComboBox = new SEForms.Forms.SEComboBox();
    		this._imageModeLabel = new SEForms.Forms.SELabel();
    		this._imageButton = new SEForms.Forms.SEButton();
    		this._imageTextBox = new SEForms.Forms.SETextBox();
    		this._imageLabel = new SEForms.Forms.SELabel();
    		this._imageEnabledCheckBox = new SEForms.Forms.SECheckBox();
    		this._imagePictureBox = new SEForms.Forms.SEPictureBox();
    		this._fgImageGroupBox = new SEForms.Forms.SEGroupBox();
    		this._fgImageModeComboBox = new SEForms.Forms.SEComboBox();
    		this._fgImageModeLabel = new SEForms.Forms.SELabel();
    		this._fgImageButton = new SEForms.Forms.SEButton();
    		this._fgImageTextBox = new SEForms.Forms.SETextBox();
    		this._fgImageLabel = new SEForms.Forms.SELabel();
    		this._fgImageEnabledCheckBox = new SEForms.Forms.SECheckBox();
    		this._fgImagePictureBox = new SEForms.Forms.SEPictureBox();
    		
    		// 
    		// _cancelButton
    		// 
    		this._cancelButton.Clicked += new EventHandler((a, b) => {
    				DialogClosedWithOk = false;
                    Close();
    		});
    		this._cancelButton.Location = new System.Drawing.Point(349, 427);
    		this._cancelButton.Size = new System.Drawing.Size(75, 23);
    		// 
    		// _okButton
    		// 
    		this._okButton.Clicked += new EventHandler((a, b) => {
    				DialogClosedWithOk = true;
                    Close();
    		});
    		this._okButton.Location = new System.Drawing.Point(268, 427);
    		this._okButton.Size = new System.Drawing.Size(75, 23);
    		// 
    		// _blendCheckBox
    		// 
    		this._blendCheckBox.AutoSize = true;
    		this._blendCheckBox.Location = new System.Drawing.Point(13, 13);
    		this._blendCheckBox.Size = new System.Drawing.Size(128, 30);
    		// 
    		// _randomCheckBox
    		// 
    		this._randomCheckBox.AutoSize = true;
    		this._randomCheckBox.Location = new System.Drawing.Point(13, 49);
    		this._randomCheckBox.Size = new System.Drawing.Size(80, 30);
    		// 
    		// _emitterMoveGroupBox
    		// 
    		this._emitterMoveGroupBox.Add(this._speedYComboBox);
    		this._emitterMoveGroupBox.Add(this._amplitudeYComboBox);
    		this._emitterMoveGroupBox.Add(this._speedYLabel);
    		this._emitterMoveGroupBox.Add(this._amplitudeYLabel);
    		this._emitterMoveGroupBox.Add(this._speedXComboBox);
    		this._emitterMoveGroupBox.Add(this._amplitudeXComboBox);
    		this._emitterMoveGroupBox.Add(this._speedXLabel);
    		this._emitterMoveGroupBox.Add(this._amplitudeXLabel);
    		this._emitterMoveGroupBox.Location = new System.Drawing.Point(14, 103);
    		this._emitterMoveGroupBox.Size = new System.Drawing.Size(410, 100);
    		// 
    		// _speedYComboBox
    		// 
    		this._speedYComboBox.Location = new System.Drawing.Point(289, 44);
    		this._speedYComboBox.Size = new System.Drawing.Size(104, 21);
    		// 
    		// _amplitudeYComboBox
    		// 
    		this._amplitudeYComboBox.Location = new System.Drawing.Point(289, 17);
    		this._amplitudeYComboBox.Size = new System.Drawing.Size(104, 21);
    		// 
    		// _speedYLabel
    		// 
    		this._speedYLabel.AutoSize = true;
    		this._speedYLabel.Location = new System.Drawing.Point(209, 48);
    		this._speedYLabel.Size = new System.Drawing.Size(35, 13);
    		// 
    		// _amplitudeYLabel
    		// 
    		this._amplitudeYLabel.AutoSize = true;
    		this._amplitudeYLabel.Location = new System.Drawing.Point(209, 20);
    		this._amplitudeYLabel.Size = new System.Drawing.Size(35, 13);
    		// 
    		// _speedXComboBox
    		// 
    		this._speedXComboBox.Location = new System.Drawing.Point(87, 44);
    		this._speedXComboBox.Size = new System.Drawing.Size(104, 21);
    		// 
    		// _amplitudeXComboBox
    		// 
    		this._amplitudeXComboBox.Location = new System.Drawing.Point(87, 17);
    		this._amplitudeXComboBox.Size = new System.Drawing.Size(104, 21);
    		// 
    		// _speedXLabel
    		// 
    		this._speedXLabel.AutoSize = true;
    		this._speedXLabel.Location = new System.Drawing.Point(7, 48);
    		this._speedXLabel.Size = new System.Drawing.Size(35, 13);
    		// 
    		// _amplitudeXLabel
    		// 
    		this._amplitudeXLabel.AutoSize = true;
    		this._amplitudeXLabel.Location = new System.Drawing.Point(7, 20);
    		this._amplitudeXLabel.Size = new System.Drawing.Size(35, 13);
    		// 
    		// _imageGroupBox
    		// 
    		this._imageGroupBox.Add(this._imageModeComboBox);
    		this._imageGroupBox.Add(this._imageModeLabel);
    		this._imageGroupBox.Add(this._imageButton);
    		this._imageGroupBox.Add(this._imageTextBox);
    		this._imageGroupBox.Add(this._imageLabel);
    		this._imageGroupBox.Add(this._imageEnabledCheckBox);
    		this._imageGroupBox.Add(this._imagePictureBox);
    		this._imageGroupBox.Location = new System.Drawing.Point(14, 210);
    		this._imageGroupBox.Size = new System.Drawing.Size(410, 100);
    		// 
    		// _imageModeComboBox
    		// 
    		this._imageModeComboBox.Location = new System.Drawing.Point(129, 68);
    		this._imageModeComboBox.Size = new System.Drawing.Size(121, 21);
    		// 
    		// _imageModeLabel
    		// 
    		this._imageModeLabel.AutoSize = true;
    		this._imageModeLabel.Location = new System.Drawing.Point(84, 71);
    		this._imageModeLabel.Size = new System.Drawing.Size(35, 13);
    		// 
    		// _imageButton
    		// 
    		this._imageButton.Clicked += new EventHandler(this._imageButton_Click);
    		this._imageButton.Location = new System.Drawing.Point(329, 39);
    		this._imageButton.Size = new System.Drawing.Size(75, 23);
    		// 
    		// _imageTextBox
    		// 
    		this._imageTextBox.Location = new System.Drawing.Point(128, 41);
    		this._imageTextBox.ReadOnly = true;
    		this._imageTextBox.Size = new System.Drawing.Size(195, 20);
    		// 
    		// _imageLabel
    		// 
    		this._imageLabel.AutoSize = true;
    		this._imageLabel.Location = new System.Drawing.Point(84, 44);
    		this._imageLabel.Size = new System.Drawing.Size(35, 13);
    		// 
    		// _imageEnabledCheckBox
    		// 
    		this._imageEnabledCheckBox.AutoSize = true;
    		this._imageEnabledCheckBox.Clicked += new EventHandler(this._imageEnabledCheckBox_CheckedChanged);
    		this._imageEnabledCheckBox.Location = new System.Drawing.Point(87, 20);
    		this._imageEnabledCheckBox.Size = new System.Drawing.Size(80, 17);
    		// 
    		// _imagePictureBox
    		// 
    		this._imagePictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
    		this._imagePictureBox.Border = true;
    		this._imagePictureBox.Location = new System.Drawing.Point(7, 20);
    		this._imagePictureBox.Size = new System.Drawing.Size(73, 74);
    		this._imagePictureBox.Stretched = true;
    		// 
    		// _fgImageGroupBox
    		// 
    		this._fgImageGroupBox.Add(this._fgImageModeComboBox);
    		this._fgImageGroupBox.Add(this._fgImageModeLabel);
    		this._fgImageGroupBox.Add(this._fgImageButton);
    		this._fgImageGroupBox.Add(this._fgImageTextBox);
    		this._fgImageGroupBox.Add(this._fgImageLabel);
    		this._fgImageGroupBox.Add(this._fgImageEnabledCheckBox);
    		this._fgImageGroupBox.Add(this._fgImagePictureBox);
    		this._fgImageGroupBox.Location = new System.Drawing.Point(14, 316);
    		this._fgImageGroupBox.Size = new System.Drawing.Size(410, 100);
    		// 
    		// _fgImageModeComboBox
    		// 
    		this._fgImageModeComboBox.Location = new System.Drawing.Point(129, 68);
    		this._fgImageModeComboBox.Size = new System.Drawing.Size(121, 21);
    		// 
    		// _fgImageModeLabel
    		// 
    		this._fgImageModeLabel.AutoSize = true;
    		this._fgImageModeLabel.Location = new System.Drawing.Point(84, 71);
    		this._fgImageModeLabel.Size = new System.Drawing.Size(35, 13);
    		// 
    		// _fgImageButton
    		// 
    		this._fgImageButton.Clicked += new EventHandler(this._fgImageButton_Click);
    		this._fgImageButton.Location = new System.Drawing.Point(329, 39);
    		this._fgImageButton.Size = new System.Drawing.Size(75, 23);
    		// 
    		// _fgImageTextBox
    		// 
    		this._fgImageTextBox.Location = new System.Drawing.Point(128, 41);
    		this._fgImageTextBox.ReadOnly = true;
    		this._fgImageTextBox.Size = new System.Drawing.Size(195, 20);
    		// 
    		// _fgImageLabel
    		// 
    		this._fgImageLabel.AutoSize = true;
    		this._fgImageLabel.Location = new System.Drawing.Point(84, 44);
    		this._fgImageLabel.Size = new System.Drawing.Size(35, 13);
    		// 
    		// _fgImageEnabledCheckBox
    		// 
    		this._fgImageEnabledCheckBox.AutoSize = true;
    		this._fgImageEnabledCheckBox.Clicked += new EventHandler(this._fgImageEnabledCheckBox_CheckedChanged);
    		this._fgImageEnabledCheckBox.Location = new System.Drawing.Point(87, 20);
    		this._fgImageEnabledCheckBox.Size = new System.Drawing.Size(80, 17);
    		// 
    		// _fgImagePictureBox
    		// 
    		this._fgImagePictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
    		this._fgImagePictureBox.Border = true;
    		this._fgImagePictureBox.Location = new System.Drawing.Point(7, 20);
    		this._fgImagePictureBox.Size = new System.Drawing.Size(73, 74);
    		this._fgImagePictureBox.Stretched = true;
    		// 
    		// ParticleAdvancedDlg
    		// 
    		this.Controls.Add(this._fgImageGroupBox);
    		this.Controls.Add(this._imageGroupBox);
    		this.Controls.Add(this._emitterMoveGroupBox);
    		this.Controls.Add(this._randomCheckBox);
    		this.Controls.Add(this._blendCheckBox);
    		this.Controls.Add(this._okButton);
    		this.Controls.Add(this._cancelButton);
            }
    }
}
