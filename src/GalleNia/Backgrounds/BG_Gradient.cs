/*
 * Edits a two-colour gradient background and draws a 128×128 preview of it. getValues reads the
 * settings from a ParameterParser and setValues writes them, both in one fixed order: first colour
 * RGB, second colour RGB, shape, invert flag, then the foreground-image enabled flag, path, mode,
 * width and height. Each control handler copies the new value into a field and calls
 * ValuesToParameter. setValues also rebuilds the preview and hands it to MainForm. SetMediaList
 * reads the same layout without an instance to list the foreground image as media.
 */
using System;
using GalleNia.DataHandling;
using SEForms;
using System.Drawing;
using SEForms.Forms;
using GalleNia.Tools;
using System.Drawing.Imaging;
using GalleNia.Properties;

namespace GalleNia.Backgrounds
{
    public class BG_Gradient : BaseBackground
    {

        public const bool FULL_ONLY = true;
        public static int BASE_BACKGROUND_ID = 100;

        private Color _color1;
        private Color _color2;
        private bool _invert;
        private int _shape;

        private string _fgImage;
        private int _fgImageMode;
        private int _fgImageWidth;
        private int _fgImageHeight;
        private bool _fgImageEnabled;

         /// <summary>
         /// Rebuilt by updateGradientPreview on each setValues call; null until the first call.
         /// </summary>
         Bitmap _preview;

         SELabel _firstColorLabel;
         SEColorControl _firstColorPictureBox;
         SEComboBox _shapeComboBox;
         SELabel _shapeLabel;
         SEColorControl _secondColorPictureBox;
         SELabel _secondColorLabel;
         SELabel _invertLabel;
         SECheckBox _invertCheckBox;
         SEButton _advancedButton;

        public BG_Gradient() 
        {
          
            InitializeComponent();
            SetText();
        }

        /// <summary>
        /// BaseBackgroundInit runs only after InitializeComponent and SetText, so the controls and
        /// combo items already exist when it runs; the parameterless constructor does not call it.
        /// </summary>
        public BG_Gradient(SEBackground b) :base(b)
        {
            InitializeComponent();
            SetText();
    
            BaseBackgroundInit();      
        }

        /// <summary>
        /// Replaces the placeholder texts from InitializeComponent with resource strings. The order
        /// of the combo items fixes the shape indices 0 to 4 (Vertical, Horizontal,
        /// MirroredVertical, MirroredHorizontal, Diamond), which match the switch cases in
        /// updateGradientPreview.
        /// </summary>
        private void SetText()
        {
            _firstColorLabel.Text = Resources.FirstColorLabel;
            _secondColorLabel.Text = Resources.SecondColorLabel;
            _shapeLabel.Text = Resources.ShapeLabel;
            _invertLabel.Text = Resources.InvertLabel;
            _shapeComboBox.AddItem(Resources.Vertical);
            _shapeComboBox.AddItem(Resources.Horizontal);
            _shapeComboBox.AddItem(Resources.MirroredVertical);
            _shapeComboBox.AddItem(Resources.MirroredHorizontal);
            _shapeComboBox.AddItem(Resources.Diamond);

            _advancedButton.Text = Resources.advancedSettingsButtonText;
        }

        /// <summary>
        /// Defaults are light grey (160,160,160) to dark grey (80,80,80), shape 0, not inverted.
        /// The foreground-image fields are not set here and keep their field defaults of null, 0
        /// and false.
        /// </summary>
        protected override void initValues()
        {    
            _color1 = Color.FromArgb(160,160,160);
            _color2 = Color.FromArgb(80,80,80);
            _shape = 0;
            _invert = false;
        }

        /// <summary>
        /// Reads in exactly the order setValues writes. Each colour is three ints, and
        /// Color.FromArgb(r,g,b) gives it alpha 255. Any flag value other than 1 reads as false.
        /// </summary>
        protected override void getValues(ParameterParser p)
        {
            int r = p.GetInt();
            int g = p.GetInt();
            int b = p.GetInt();
            _color1 = Color.FromArgb(r,g,b);
            r = p.GetInt();
            g = p.GetInt();
            b = p.GetInt();
            _color2 = Color.FromArgb(r,g,b);
            _shape = p.GetInt();
            _invert = p.GetInt() == 1;

            _fgImageEnabled = p.GetInt() == 1;
            _fgImage = p.GetPath();
            _fgImageMode = p.GetInt(); 
            _fgImageWidth = p.GetInt();
            _fgImageHeight = p.GetInt();
        }

        protected override void setValues(ParameterParser p)
        {
            p.SetInt((int)(_color1.R));
            p.SetInt((int)(_color1.G));
            p.SetInt((int)(_color1.B));
            p.SetInt((int)(_color2.R));
            p.SetInt((int)(_color2.G));
            p.SetInt((int)(_color2.B));
            p.SetInt(_shape);
            // Booleans are stored as 1 or 0, so getValues and SetMediaList can read them back with
            // GetInt() == 1.
            if (_invert)
                p.SetInt(1);
            else
                p.SetInt(0);
                

            if (_fgImageEnabled)
                p.SetInt(1);
            else
                p.SetInt(0);
            p.SetString(_fgImage);
            p.SetInt(_fgImageMode); 
            p.SetInt(_fgImageWidth);
            p.SetInt(_fgImageHeight);
         
            // The foreground path goes to MainForm only when enabled; otherwise null is passed
            // even if a path is stored.
            String fg = null;
            if (_fgImageEnabled)
                fg = _fgImage;


            // The preview is rebuilt before setBackColor so the bitmap passed matches the colours,
            // shape and invert flag just written.
            updateGradientPreview();

            MainForm.Instance().setBackColor(_color1, _preview, (int)RenderOption.NETCORE_BGR_SINGLE, fg, _fgImageWidth, _fgImageHeight, _fgImageMode);

        }

        /// <summary>
        /// Fills a fresh 128×128 ARGB bitmap through direct pointer writes, blending two colours by
        /// a per-pixel factor t. A t of 0 gives the start colour and a t of 1 the end colour;
        /// invert swaps which colour is the start.
        /// </summary>
        unsafe private void updateGradientPreview()
        {
            // The previous preview is disposed before a new one replaces it.
            if (_preview != null)
                _preview.Dispose();
            _preview = new Bitmap(128, 128, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            BitmapData data =
              _preview.LockBits(new Rectangle(0, 0, _preview.Width, _preview.Height),
              System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            UInt32 r = _color1.R;
            UInt32 g = _color1.G;
            UInt32 b = _color1.B;
            UInt32 r2 = _color2.R;
            UInt32 g2 = _color2.G;
            UInt32 b2 = _color2.B;

            if (_invert)
            {
                r2 = _color1.R;
                g2 = _color1.G;
                b2 = _color1.B;
                r = _color2.R;
                g = _color2.G;
                b = _color2.B;

            }


            // At 32 bits per pixel and width 128, each row is 512 bytes, so x + y * Width indexes
            // the pixel as a UInt32.
            UInt32* pixel = (UInt32*)(void*)data.Scan0;
            for (int y = 0; y < _preview.Height; y++)
            {
                for (int x = 0; x < _preview.Width; x++)
                {
                    float t = 0;
                    switch (_shape)
                    {
                        case 0:
                            // Top to bottom: row 0 gives t = 0, row 64 gives 0.5 and row 127 about
                            // 0.99.
                            t = (float)y / (float)(_preview.Height);
                            break;
                        case 1:
                            // Right to left: column 0 gives t = 1 and column 127 gives 1/128.
                            t =  1f  -  (float)x / (float)(_preview.Width);
                            break;
                        case 2:
                            // Rises to the middle row and falls back: y = 0 gives 0, y = 63 gives
                            // 63/64, y = 64 gives 1 and y = 127 gives 1/64.
                            if (y * 2 < _preview.Height)
                                t = y / ((float)_preview.Height / 2f);
                            else
                            {
                                t = (y - ((float)_preview.Height / 2f)) / ((float)_preview.Height / 2f);
                                t = 1 - t;
                            }
                            break;
                        case 3:
                              
                            if (x * 2 < _preview.Width)
                                t = x / ((float)_preview.Width / 2f);
                            else
                            {
                                t = (x - ((float)_preview.Width / 2f)) / ((float)_preview.Width / 2f);
                                t = 1 - t;
                            }
                            // The same rise and fall applied to x, then flipped, so the edge
                            // columns get t near 1 and the middle column 64 gets 0.
                            t = 1-t;
                            break;
                        case 4:
                              
                            float ty;
                            float tx;

                            if (y * 2 < _preview.Height)
                                ty = y / ((float)_preview.Height / 2f);
                            else
                            {
                                ty = (y - ((float)_preview.Height / 2f)) / ((float)_preview.Height / 2f);
                                ty = 1 - ty;
                            }

                            if (x * 2 < _preview.Width)
                                tx = x / ((float)_preview.Width / 2f);
                            else
                            {
                                tx = (x - ((float)_preview.Width / 2f)) / ((float)_preview.Width / 2f);
                                tx = 1 - tx;
                            }

                            // Combines both rise-and-fall values as a distance. Dividing by 1.41
                            // scales the largest case, tx = ty = 1 at pixel (64,64), to about 1,
                            // while the corner (0,0) gives 0.
                            t = (float)(Math.Sqrt((double)(tx*tx+ty*ty))/1.41);

                            break;
                    }
                    // Linear blend per channel: with a start of 160, an end of 80 and t = 0.5, the
                    // result is 160*0.5 + 80*0.5 = 120.
                    uint mr = (uint)(byte)(r * (1 - t) + r2 * t);
                    uint mg = (uint)(byte)(g * (1 - t) + g2 * t);
                    uint mb = (uint)(byte)(b * (1 - t) + b2 * t);

                    uint pix = (mr << 16) + (mg << 8) + mb;

                    // Alpha is forced to 0xFF. Stored as a little-endian UInt32, the bytes lie as
                    // blue, green, red, alpha, which is the layout Format32bppArgb uses.
                    pixel[x + y * _preview.Width] = (uint)0xff000000 + pix;
                }
            }
            _preview.UnlockBits(data);

        }

        protected override void updateGUI()
        {
            _firstColorPictureBox.Color = _color1;
            _secondColorPictureBox.Color = _color2;
            _shapeComboBox.SelectedIndex = _shape;
            _invertCheckBox.Checked = _invert;
         }

        /// <summary>
        /// Works from a background's stored parameters without an instance. It skips the eight ints
        /// for the colours, shape and invert flag, clears the media list, then adds the foreground
        /// image only if its enabled flag is 1.
        /// </summary>
        public static void SetMediaList(SEBackground b)
        {
            ParameterParser p = new ParameterParser(b.Parameters);
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();
            p.GetInt();

            bool fg_enable = p.GetInt() == 1;
            String foreimage = p.GetPath();
            b.ClearMediaList();
            if (fg_enable)
                b.AddToMediaList(foreimage);

        }

        /// <summary>
        /// Wired to the first colour control's ColorChanged event rather than to a button.
        /// </summary>
        private void _chooseButton_Click(object sender, EventArgs e)
        {
            _color1 = _firstColorPictureBox.Color;
            ValuesToParameter();
        }

        private void _chooseSecondButton_Click(object sender, EventArgs e)
        {
            _color2 = _secondColorPictureBox.Color; 
            ValuesToParameter();
        }
  
        private void OnCombo(object sender, EventArgs e)
        {
            _shape = _shapeComboBox.SelectedIndex;
            ValuesToParameter();
        }

        private void _invertCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _invert = _invertCheckBox.Checked;
            ValuesToParameter();
        }

        /// <summary>
        /// Opens the advanced dialog preloaded with the foreground settings. The fields change, and
        /// the parameters are rewritten, only when ShowModal returns true.
        /// </summary>
        private void _advancedButton_Click(object sender, EventArgs e)
        {
            StdAdvancedDlg dlg = new StdAdvancedDlg();
            dlg.ForegroundImage = _fgImage;
            dlg.ForegroundImageHeight = _fgImageHeight;
            dlg.ForegroundImageWidth = _fgImageWidth;
            dlg.ForegroundImageEnabled = _fgImageEnabled;
            dlg.ForegroundImageMode = _fgImageMode;
            if (dlg.ShowModal())
            {
                _fgImage = dlg.ForegroundImage;
                _fgImageEnabled = dlg.ForegroundImageEnabled;
                _fgImageHeight = dlg.ForegroundImageHeight;
                _fgImageWidth = dlg.ForegroundImageWidth;
                _fgImageMode = dlg.ForegroundImageMode;
                ValuesToParameter();
            }
        }

        /// <summary>
        /// Creates, positions and adds the controls and wires their events to the handlers above;
        /// SetText later replaces the label and button texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this._firstColorLabel = new SEForms.Forms.SELabel();
            this._firstColorPictureBox = new SEForms.Forms.SEColorControl();
            this._shapeComboBox = new SEForms.Forms.SEComboBox();
            this._shapeLabel = new SEForms.Forms.SELabel();
            this._secondColorPictureBox = new SEForms.Forms.SEColorControl();
            this._secondColorLabel = new SEForms.Forms.SELabel();
            this._invertLabel = new SEForms.Forms.SELabel();
            this._invertCheckBox = new SEForms.Forms.SECheckBox();
            this._advancedButton = new SEForms.Forms.SEButton();
            // _firstColorLabel
            this._firstColorLabel.AutoSize = true;
            this._firstColorLabel.Location = new System.Drawing.Point(13, 11);
            this._firstColorLabel.Size = new System.Drawing.Size(56, 13);
            this._firstColorLabel.Text = "First Color:";
            // _firstColorPictureBox
            this._firstColorPictureBox.Location = new System.Drawing.Point(142, 11);
            this._firstColorPictureBox.Size = new System.Drawing.Size(109, 21);
            this._firstColorPictureBox.ColorChanged += new System.EventHandler(this._chooseButton_Click);
            // _shapeComboBox
            this._shapeComboBox.Location = new System.Drawing.Point(142, 64);
            this._shapeComboBox.Size = new System.Drawing.Size(109, 21);
            this._shapeComboBox.Clicked += new System.EventHandler(this.OnCombo);
            // _shapeLabel
            this._shapeLabel.AutoSize = true;
            this._shapeLabel.Location = new System.Drawing.Point(13, 67);
            this._shapeLabel.Size = new System.Drawing.Size(41, 13);
            this._shapeLabel.Text = "Shape:";
            // _secondColorPictureBox
            this._secondColorPictureBox.Location = new System.Drawing.Point(142, 40);
            this._secondColorPictureBox.Size = new System.Drawing.Size(109, 21);
            this._secondColorPictureBox.ColorChanged += new System.EventHandler(this._chooseSecondButton_Click);
            // _secondColorLabel
            this._secondColorLabel.AutoSize = true;
            this._secondColorLabel.Location = new System.Drawing.Point(13, 40);
            this._secondColorLabel.Size = new System.Drawing.Size(56, 13);
            this._secondColorLabel.Text = "First Color:";
            // _invertLabel
            this._invertLabel.AutoSize = true;
            this._invertLabel.Location = new System.Drawing.Point(13, 94);
            this._invertLabel.Size = new System.Drawing.Size(72, 13);
            this._invertLabel.Text = "Effect Speed:";
            // _invertCheckBox
            this._invertCheckBox.AutoSize = true;
            this._invertCheckBox.Location = new System.Drawing.Point(142, 94);
            this._invertCheckBox.Size = new System.Drawing.Size(15, 14);
            this._invertCheckBox.Clicked += new System.EventHandler(this._invertCheckBox_CheckedChanged);
            // _advancedButton
            this._advancedButton.Location = new System.Drawing.Point(16, 132);
            this._advancedButton.Size = new System.Drawing.Size(235, 23);
            this._advancedButton.Text = "button1";
            this._advancedButton.Clicked += new System.EventHandler(this._advancedButton_Click);
            // BG_Gradient
            this.Add(this._advancedButton);
            this.Add(this._invertCheckBox);
            this.Add(this._invertLabel);
            this.Add(this._secondColorPictureBox);
            this.Add(this._secondColorLabel);
            this.Add(this._firstColorPictureBox);
            this.Add(this._shapeComboBox);
            this.Add(this._shapeLabel);
            this.Add(this._firstColorLabel);
            this.Size = new System.Drawing.Size(361, 227);

        }
        
    }
}
