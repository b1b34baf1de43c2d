/*
 * Provides the editor panel for a particle background. It keeps particle colours, speed, size,
 * emitter motion and optional background and foreground image settings in fields. getValues reads
 * them from a ParameterParser, and setValues writes them back in the same order. SetMediaList
 * walks that same order to find the two image paths. The SEBackground constructor builds the
 * controls, fills the particle picker from a sprite sheet, hooks the control events, and then
 * calls BaseBackgroundInit. Each later edit updates the fields and calls ValuesToParameter.
 * setValues also pushes the background colour and images to MainForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.tabs;
using GalleNia.tabs.background;
using GalleNia.Properties;
using GalleNia.tabs.common;
using System.Drawing;

namespace GalleNia.Backgrounds
{
    /// <summary>
    /// Particle background.
    /// </summary>
    public class BG_Particle : BaseBackground
    {
        /// <summary>
        /// Subtracted from the background's TypeID to get _mode. For example, TypeID 42 gives mode
        /// 2, which selects the white-background defaults in SetDefaultSettings.
        /// </summary>
        private const int BACKGROUND_TYPES_OFFSET = 40;
        public static int BASE_BACKGROUND_ID = 40;

        /// <summary>
        /// Colours are rebuilt from three RGB ints in getValues and only R, G and B are written, so
        /// alpha is always 255 after loading.
        /// </summary>
        private Color _backColor;
        private Color _color1;
        private Color _color2;

        /// <summary>
        /// Selects a default set in SetDefaultSettings; only values 0 to 4 have one.
        /// </summary>
        private int _mode;
        /// <summary>
        /// Stored as 2, 8 or 15, which ConvertSpeed maps to Slow, Medium and Fast.
        /// </summary>
        private int _speed;
        /// <summary>
        /// The key of the chosen particle picture in _particlesImagesList (0 to 15), not its
        /// position in the list.
        /// </summary>
        private int _imageNumber;
        /// <summary>
        /// Stored as 0 or 1 and shown as a checkbox (RandomMove) in the advanced dialog; _blend
        /// works the same way through BlendMode.
        /// </summary>
        private int _random;
        /// <summary>
        /// Stored as 0, 1 or 2, which ConvertSize maps to small, medium and big.
        /// </summary>
        private int _size;
        private int _blend;
        /// <summary>
        /// The four emitter speed and amplitude values are edited only through the advanced dialog.
        /// </summary>
        private float _EmSpeedX;	
        private float _EmSpeedY;	
        private float _EmAmpX;
        private float _EmAmpY;

        /// <summary>
        /// The path is kept even while disabled. The enabled flag decides whether it reaches
        /// MainForm and the media list.
        /// </summary>
        private bool _imageEnabled;
        private string _image;
        private int _imageMode;
        private int _imageWidth;
        private int _imageHeight;

        private bool _fgImageEnabled;
        private string _fgImage;
        private int _fgImageMode;
        private int _fgImageWidth;
        private int _fgImageHeight;

        private SEColorControl _secondColorPictureBox;
        private SELabel _particleEndColorLabel;

        private SEColorControl _firstColorPictureBox;
        private SELabel _particleStartColorLabel;

        private SEColorControl _backColorPictureBox;
        private SELabel _backColorLabel;

        private SEListView _particlesImagesList;

        private SEComboBox _speedComboBox;
        private SELabel _speedLabel;

        private SEComboBox _sizeComboBox;
        private SELabel _sizeLabel;

        private SEButton _advancedButton;

        /// <summary>
        /// Constructor to use when creating a new BG_Particle
        /// </summary>
        public BG_Particle()
        {
            // This constructor only builds the controls and texts. It does not fill the particle
            // list, hook events or call BaseBackgroundInit.
            InitializeComponent();
            SetText();
        }

        /// <summary>
        /// Constructor used to create a BG_Particle with the parameters
        /// field set to the value given in the SEBackground.
        /// </summary>
        public BG_Particle(SEBackground b) : base(b)
        {
            // Computed before anything else. For example, TypeID 40 gives mode 0 and TypeID 44
            // gives mode 4.
            _mode = b.TypeID - BACKGROUND_TYPES_OFFSET;
            InitializeComponent();
            SetText();


            // Generate images
            Bitmap images = Resources.particles_ds_preview;
            // The outer loop walks columns and the inner loop walks rows, so listImages is filled
            // column by column. Index 1 is the tile at x 0, y 32. The sheet must be at least 128
            // by 128 pixels or Clone fails.
            List<Bitmap> listImages = new List<Bitmap>();
			for (int xpos = 0; xpos <= 96; xpos += 32)
            {
                for (int ypos = 0; ypos <= 96; ypos += 32)
                {
                    Rectangle rc = new Rectangle(xpos, ypos, 32, 32);
                    listImages.Add(images.Clone(rc, images.PixelFormat));
                }
            }
            // Create the list
            this._particlesImagesList.Add(0, Resources.ParticleType_Line, listImages[0]);
            // Each key is the tile's row-major position on the sheet (row * 4 + column), while the
            // list index is column-major. For example, listImages[1] is column 0, row 1 and gets
            // key 4, and listImages[4] is column 1, row 0 and gets key 1.
            this._particlesImagesList.Add(4, Resources.ParticleType_Smoke1, listImages[1]);
            this._particlesImagesList.Add(8, Resources.ParticleType_Smoke2, listImages[2]);
            this._particlesImagesList.Add(12, Resources.ParticleType_Star, listImages[3]);
            this._particlesImagesList.Add(1, Resources.ParticleType_Snowflake, listImages[4]);
            this._particlesImagesList.Add(5, Resources.ParticleType_Bubble, listImages[5]);
            this._particlesImagesList.Add(9, Resources.ParticleType_Flare, listImages[6]);
            this._particlesImagesList.Add(13, Resources.ParticleType_Flare4, listImages[7]);
            this._particlesImagesList.Add(2, Resources.ParticleType_Ring, listImages[8]);
            this._particlesImagesList.Add(6, Resources.ParticleType_Flare3, listImages[9]);
            this._particlesImagesList.Add(10, Resources.ParticleType_Splash, listImages[10]);
            this._particlesImagesList.Add(14, Resources.ParticleType_Heart, listImages[11]);
            this._particlesImagesList.Add(3, Resources.ParticleType_Line2, listImages[12]);
            this._particlesImagesList.Add(7, Resources.ParticleType_Star, listImages[13]);
            this._particlesImagesList.Add(11, Resources.ParticleType_Flare2, listImages[14]);
            this._particlesImagesList.Add(15, Resources.ParticleType_Snowflake2, listImages[15]);

            // The handlers are hooked only after the list is filled, so adding the entries does
            // not trigger ValuesToParameter.
            _particlesImagesList.SelectionChanged += new EventHandler(OnSelectParticleType);
            _backColorPictureBox.ColorChanged += new EventHandler(OnBackButton);
            _firstColorPictureBox.ColorChanged += new EventHandler(OnColor1Button);
            _secondColorPictureBox.ColorChanged += new EventHandler(OnColor2Button);
            _advancedButton.Clicked += new EventHandler(OnAdvancedSettings);
            _sizeComboBox.Clicked += new EventHandler(OnCombo);
            _speedComboBox.Clicked += new EventHandler(OnCombo);

            // Called last, once every control exists and every handler is in place.
            BaseBackgroundInit();
        }


        /// <summary>
        /// Fills the fields from the mode-specific defaults.
        /// </summary>
        protected override void initValues()
        {
            SetDefaultSettings();
        }

        /// <summary>
        /// Retreives the parameters from the parameterfield.
        /// </summary>
        protected override void getValues(ParameterParser p)
        {
            // The read order must match setValues and SetMediaList exactly: nine colour ints,
            // speed, random, size, blend, four floats, image number, then the background and
            // foreground image groups.
            int r1, g1, b1, r2, g2, b2, rb, gb, bb;

            r1 = p.GetInt();
            g1 = p.GetInt();
            b1 = p.GetInt();
            r2 = p.GetInt();
            g2 = p.GetInt();
            b2 = p.GetInt();
            rb = p.GetInt();
            gb = p.GetInt();
            bb = p.GetInt();
            _speed = p.GetInt();
            _random = p.GetInt();
            _size = p.GetInt();
            _blend = p.GetInt();
            _EmSpeedX = p.GetFloat();
            _EmSpeedY = p.GetFloat();
            _EmAmpX = p.GetFloat();
            _EmAmpY = p.GetFloat();
            _imageNumber = p.GetInt();
            _imageEnabled = (p.GetInt() == 1);
            _image = p.GetPath();
            _imageMode = p.GetInt();
            _imageWidth = p.GetInt();
            _imageHeight = p.GetInt();

            _fgImageEnabled = (p.GetInt() == 1);
            _fgImage = p.GetPath();
            _fgImageMode = p.GetInt();
            _fgImageWidth = p.GetInt();
            _fgImageHeight = p.GetInt();

            // Color.FromArgb throws if any component read is outside 0 to 255.
            _color1 = Color.FromArgb(r1, g1, b1);
            _color2 = Color.FromArgb(r2, g2, b2);
            _backColor = Color.FromArgb(rb, gb, bb);
        }

        /// <summary>
        /// Speed, size and image number are taken from the controls at write time and stored back
        /// into their fields. The other values come straight from the fields.
        /// </summary>
        protected override void setValues(ParameterParser p)
        {            
            p.SetInt(_color1.R);
            p.SetInt(_color1.G);
            p.SetInt(_color1.B);
            p.SetInt(_color2.R);
            p.SetInt(_color2.G);
            p.SetInt(_color2.B);
            p.SetInt(_backColor.R);
            p.SetInt(_backColor.G);
            p.SetInt(_backColor.B);
            // For example, selecting Medium writes 8. An empty or unmatched selection writes 0.
            _speed = ConvertSpeed(_speedComboBox.SelectedItem);
            p.SetInt(_speed);
            p.SetInt(_random);
            _size = ConvertSize(_sizeComboBox.SelectedItem);
            p.SetInt(_size);
            p.SetInt(_blend);
            p.SetFloat(_EmSpeedX);
            p.SetFloat(_EmSpeedY);
            p.SetFloat(_EmAmpX);
            p.SetFloat(_EmAmpY);
            // This is the same key that updateGUI assigns back to Selected.
            _imageNumber = _particlesImagesList.Selected;
            p.SetInt(_imageNumber);
            if (_imageEnabled)
                p.SetInt(1);
            else
                p.SetInt(0);
            // The path is written whether or not the image is enabled, so it survives turning the
            // image off and on.
            p.SetString(_image);
            p.SetInt(_imageMode);
            p.SetInt(_imageWidth);
            p.SetInt(_imageHeight);

            if (_fgImageEnabled)
                p.SetInt(1);
            else
                p.SetInt(0);
            p.SetString(_fgImage);
            p.SetInt(_fgImageMode);
            p.SetInt(_fgImageWidth);
            p.SetInt(_fgImageHeight);

            // MainForm receives null for any image that is disabled.
            string bgImage = null;
            string fgImage = null;
            if (_imageEnabled) bgImage = _image;
            if (_fgImageEnabled) fgImage = _fgImage;

            // Runs on every write, so the main form's background follows each edit.
            MainForm.Instance().setBackColor(_backColor, bgImage, _imageWidth, _imageHeight, _imageMode, fgImage, _fgImageWidth, _fgImageHeight, _fgImageMode);
        }

        /// <summary>
        /// Reverses setValues, turning the stored numbers into combo texts and the list selection.
        /// </summary>
        protected override void updateGUI()
        {
            _firstColorPictureBox.Color = _color1;
            _secondColorPictureBox.Color = _color2;
            _backColorPictureBox.Color = _backColor;
            // A speed other than 2, 8 or 15 shows "<UNKNOWN>", which matches no combo item.
            _speedComboBox.SelectedItem = ConvertSpeed(_speed);
            _sizeComboBox.SelectedItem = ConvertSize(_size);
            this._particlesImagesList.Selected = this._imageNumber;
        }

        /// <summary>
        /// Creates the media list using SEBackground.ClearMediaList() and SEBackground.AddToMediaList(string).
        /// </summary>
        public static void SetMediaList(SEBackground b)
        {
            // Parses b.Parameters on its own, independently of any panel. It skips 13 ints, four
            // floats and the image number so that it lands on the background image flag. It must
            // follow the order used in getValues.
            ParameterParser p = new ParameterParser(b.Parameters);
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetFloat();
            p.GetFloat();
            p.GetFloat();
            p.GetFloat();
            p.GetInt();
            // Image
            bool useImage = (p.GetInt() == 1);
            string image = p.GetPath();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            // FG Image
            bool useFGImage = (p.GetInt() == 1);
            string fgimage = p.GetPath();

            // Clears the list first, then adds the background image before the foreground image.
            // If both are disabled, the list stays empty.
            b.ClearMediaList();
            if (useImage)
                b.AddToMediaList(image);
            if (useFGImage)
                b.AddToMediaList(fgimage);
        }

        /// <summary>
        /// Copies the current fields into the dialog and copies them back only if ShowModal returns
        /// true, so cancelling leaves everything unchanged.
        /// </summary>
        private void OnAdvancedSettings(object sender, EventArgs e)
        {
            ParticleAdvancedDlg ddd = new ParticleAdvancedDlg();
            ddd.BlendMode = (_blend == 1);
            ddd.RandomMove = (_random == 1);
            ddd.EmitterMoveX = _EmAmpX;
            ddd.EmitterMoveY = _EmAmpY;
            ddd.EmitterSpeedX = _EmSpeedX;
            ddd.EmitterSpeedY = _EmSpeedY;
            ddd.BackgroundImageEnabled = _imageEnabled;
            ddd.BackImageHeight = _imageHeight;
            ddd.BackImageWidth = _imageWidth;
            ddd.BackImageMode = _imageMode;
            // Paths are passed in only when enabled, but on OK both paths are read back
            // unconditionally from the dialog.
            if (_imageEnabled)
                ddd.BackImage = _image;

            ddd.ForegroundImageHeight = _fgImageHeight;
            ddd.ForegroundImageWidth = _fgImageWidth;
            ddd.ForegroundImageEnabled = _fgImageEnabled;
            ddd.ForegroundImageMode = _fgImageMode;
            if (_fgImageEnabled)
                ddd.ForegroundImage = _fgImage;

            if (ddd.ShowModal())
            {
                if (ddd.BlendMode) _blend = 1; else _blend = 0;
                if (ddd.RandomMove) _random = 1; else _random = 0;
                _EmAmpX = ddd.EmitterMoveX;
                _EmAmpY = ddd.EmitterMoveY;
                _EmSpeedX = ddd.EmitterSpeedX;
                _EmSpeedY = ddd.EmitterSpeedY;

                _image = ddd.BackImage;
                _imageEnabled = ddd.BackgroundImageEnabled;
                _imageHeight = ddd.BackImageHeight;
                _imageWidth = ddd.BackImageWidth;
                _imageMode = ddd.BackImageMode;

                _fgImage = ddd.ForegroundImage;
                _fgImageEnabled = ddd.ForegroundImageEnabled;
                _fgImageHeight = ddd.ForegroundImageHeight;
                _fgImageWidth = ddd.ForegroundImageWidth;
                _fgImageMode = ddd.ForegroundImageMode;
                // Commits the accepted settings in the same way the other control handlers do.
                ValuesToParameter();
           }
        }

        /// <summary>
        /// The combo texts added here are the same resource strings the Convert methods compare
        /// against. Changing one without the other breaks the mapping.
        /// </summary>
        private void SetText()
        {
            _backColorLabel.Text = Resources.BackgroundColorLabel;
            _particleStartColorLabel.Text = Resources.ParticleStartColorLabel;
            _particleEndColorLabel.Text = Resources.ParticleEndColorLabel;
            
            _speedLabel.Text = Resources.SpeedLabel;
            _speedComboBox.AddItem(Resources.Slow);
            _speedComboBox.AddItem(Resources.Medium);
            _speedComboBox.AddItem(Resources.Fast);

            _sizeLabel.Text = Resources.SizeLabel;
            _sizeComboBox.AddItem(Resources.SmallSize);
            _sizeComboBox.AddItem(Resources.MediumSize);
            _sizeComboBox.AddItem(Resources.BigSize);
            _advancedButton.Text = Resources.advancedSettingsButtonText;

        }

        /// <summary>
        /// Maps a stored speed to its combo text: 2 to Slow, 8 to Medium and 15 to Fast.
        /// </summary>
        private string ConvertSpeed(int r)
        {
            if (r == 2)
                return Resources.Slow;
            if (r == 8)
                return Resources.Medium;
            if (r == 15)
                return Resources.Fast;
            return "<UNKNOWN>";
        }

        /// <summary>
        /// The inverse of the int overload. Any other string, including null, gives 0.
        /// </summary>
        private int ConvertSpeed(string r)
        {
            if (r == Resources.Slow)
                return 2;
            if (r == Resources.Medium)
                return 8;
            if (r == Resources.Fast)
                return 15;
            return 0;
        }

        /// <summary>
        /// Maps 0, 1 and 2 to the small, medium and big texts, and anything else to
        /// "&lt;UNKNOWN&gt;".
        /// </summary>
        private string ConvertSize(int r)
        {
            if (r == 0)
                return Resources.SmallSize;
            if (r == 1)
                return Resources.MediumSize;
            if (r == 2)
                return Resources.BigSize;
            return "<UNKNOWN>";
        }

        /// <summary>
        /// An unmatched string gives 0, the same value as small.
        /// </summary>
        private int ConvertSize(string r)
        {
            if (r == Resources.SmallSize)
                return 0;
            if (r == Resources.MediumSize)
                return 1;
            if (r == Resources.BigSize)
                return 2;
            return 0;
        }

        /// <summary>
        /// The list selection is read inside setValues, so this only needs to trigger the write.
        /// </summary>
        private void OnSelectParticleType(object sender, EventArgs e)
        {
            ValuesToParameter();
        }

        /// <summary>
        /// Shared by both combo boxes, since setValues reads both selections.
        /// </summary>
        private void OnCombo(object sender, EventArgs e)
        {
            ValuesToParameter();
        }

        /// <summary>
        /// Colours are written from the fields, not the controls, so each colour handler copies the
        /// control's colour into its field first.
        /// </summary>
        private void OnBackButton(object sender, EventArgs e)
        {
            _backColor = _backColorPictureBox.Color;
            ValuesToParameter();
        }

        private void OnColor1Button(object sender, EventArgs e)
        {
            _color1 = _firstColorPictureBox.Color;
            ValuesToParameter();
        }

        private void OnColor2Button(object sender, EventArgs e)
        {
            _color2 = _secondColorPictureBox.Color;
            ValuesToParameter();
        }

        /// <summary>
        /// Sets only colours, speed, size and image number. Emitter, blend, random and image fields
        /// keep their current values, and a mode outside 0 to 4 changes nothing.
        /// </summary>
        private void SetDefaultSettings()
        {
            switch (_mode)
            {
                case 0:
                    _color1 = Color.FromArgb(0, 128, 255);          // Blue
                    _color2 = Color.FromArgb(255, 255, 255);        // White
                    _backColor = Color.FromArgb(0, 0, 0);           // Black
                    _speed = 8;
                    _size = 1;
					// Key 7 is the second Star tile, at row 1, column 3 of the sheet.
					_imageNumber = 7;
                    break;
                case 1:
                    _color1 = Color.FromArgb(255, 255, 128);        // Yellow
                    _color2 = Color.FromArgb(255, 255, 0);          // Yellow
                    _backColor = Color.FromArgb(0, 0, 0);           // Black
                    _speed = 2;
                    _size = 1;
					_imageNumber = 7;       
                    break;
                case 2:
                    _color1 = Color.FromArgb(0, 0, 0);              // Black
                    _color2 = Color.FromArgb(0, 128, 192);          // Blue
                    _backColor = Color.FromArgb(255, 255, 255);     // White
                    _speed = 8;
                    _size = 1;
					// Key 5 is the Bubble tile.
					_imageNumber = 5;
                    break;
                case 3:
                    _color1 = Color.FromArgb(255, 255, 255);       // White
                    _color2 = Color.FromArgb(200, 200, 255);       // Lt blue
                    _backColor = Color.FromArgb(0, 128, 192);      // Blue
                    _speed = 8;
                    _size = 1;
					// Key 1 is the Snowflake tile.
					_imageNumber = 1;
                    break;
                case 4:
                    _color1 = Color.FromArgb(255, 255, 255);       // White
                    _color2 = Color.FromArgb(100, 100, 255);       // Lt blue
                    _backColor = Color.FromArgb(0, 0, 0);          // Black
                    _speed = 8;
                    _size = 1;
					// Key 3 is the Line2 tile.
					_imageNumber = 3;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds two columns on the right, with labels at x 349 and controls at x 450 in rows
        /// about 29 pixels apart. The particle picker fills the left side. Selected starts at -1 so
        /// no tile is chosen until updateGUI sets one.
        /// </summary>
        private void InitializeComponent()
        {
            _secondColorPictureBox = new SEColorControl();
            _particleEndColorLabel = new SELabel();
            _firstColorPictureBox = new SEColorControl();
            _particleStartColorLabel = new SELabel();
            _backColorPictureBox = new SEColorControl();
            _backColorLabel = new SELabel();
            _speedComboBox = new SEComboBox();
            _speedLabel = new SELabel();
            _sizeComboBox = new SEComboBox();
            _sizeLabel = new SELabel();
            _advancedButton = new SEButton();
            _particlesImagesList = new SEListView();

            _secondColorPictureBox.Location = new System.Drawing.Point(450, 70);
            _secondColorPictureBox.Size = new System.Drawing.Size(109, 21);

            _particleEndColorLabel.AutoSize = true;
            _particleEndColorLabel.Location = new System.Drawing.Point(349, 70);
            _particleEndColorLabel.Size = new System.Drawing.Size(95, 13);

            _firstColorPictureBox.Location = new System.Drawing.Point(450, 41);
            _firstColorPictureBox.Size = new System.Drawing.Size(109, 21);

            _particleStartColorLabel.AutoSize = true;
            _particleStartColorLabel.Location = new System.Drawing.Point(349, 41);
            _particleStartColorLabel.Size = new System.Drawing.Size(95, 13);

            _backColorPictureBox.Location = new System.Drawing.Point(450, 12);
            _backColorPictureBox.Size = new System.Drawing.Size(109, 21);

            _backColorLabel.AutoSize = true;
            _backColorLabel.Location = new System.Drawing.Point(349, 12);
            _backColorLabel.Size = new System.Drawing.Size(95, 13);

            _speedComboBox.Location = new System.Drawing.Point(450, 94);
            _speedComboBox.Size = new System.Drawing.Size(109, 21);

            _speedLabel.AutoSize = true;
            _speedLabel.Location = new System.Drawing.Point(349, 97);
            _speedLabel.Size = new System.Drawing.Size(40, 13);

            _sizeComboBox.Location = new System.Drawing.Point(450, 121);
            _sizeComboBox.Size = new System.Drawing.Size(109, 21);

            _sizeLabel.AutoSize = true;
            _sizeLabel.Location = new System.Drawing.Point(349, 124);
            _sizeLabel.Size = new System.Drawing.Size(40, 13);

            _advancedButton.Location = new System.Drawing.Point(352, 226);
            _advancedButton.Size = new System.Drawing.Size(207, 23);

			// particle image table
            _particlesImagesList.Selected = -1;
	        _particlesImagesList.Location = new System.Drawing.Point(4, 4);
            _particlesImagesList.Size = new System.Drawing.Size(339, 245);
            _particlesImagesList.ImageSize = new Size(32, 32);

            Add(_advancedButton);
            Add(_sizeComboBox);
            Add(_sizeLabel);
            Add(_speedComboBox);
            Add(_speedLabel);
            Add(_particlesImagesList);
            Add(_secondColorPictureBox);
            Add(_particleEndColorLabel);
            Add(_firstColorPictureBox);
            Add(_particleStartColorLabel);
            Add(_backColorPictureBox);
            Add(_backColorLabel);
            Size = new Size(571, 252);
        }
    }
}
