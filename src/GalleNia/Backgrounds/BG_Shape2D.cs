/*
 * Edits the settings of a shape-based background and turns them into the parameter string of an
 * SEBackground. getValues parses the stored parameters into fields, and updateGUI shows those
 * fields in the controls. setValues writes the fields back in the same order, taking shape,
 * rotation and scale from the combo boxes and the effect mode from the background's type id.
 * Control events and the advanced dialog update the fields and then call ValuesToParameter. The
 * static SetMediaList reads the same layout and lists the foreground image as the only media entry
 * when it is enabled.
 */
#region user namespaces

using System;
using System.Windows.Forms;
using System.Drawing;

using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Properties;

#endregion

namespace GalleNia.Backgrounds
{
    /// <summary>
    /// Settings panel of the 2D shape background.
    /// </summary>
    public class BG_Shape2D : BaseBackground
    {
        #region Enums and constants

        /// <summary>Base id of background.</summary>
        public static int BASE_BACKGROUND_ID = 30;
        #endregion

        #region member variables
        private Color _color1;
        private Color _color2;
        /// <summary>
        /// Effect mode. It is not chosen in the UI: setValues derives it as the type id minus
        /// BASE_BACKGROUND_ID.
        /// </summary>
        private int _effectMode;
        /// <summary>
        /// Signed rotation speed. 0 is off, negative values (-20, -50, -100, -200) turn left and
        /// positive ones turn right; see ConvertRotate.
        /// </summary>
        private int _rotateSpeed;
        /// <summary>
        /// Scale speed where a smaller non-zero number is faster: 10 is slow, 5 medium, 1 fast and
        /// 0 off.
        /// </summary>
        private int _scaleSpeed;
        /// <summary>
        /// Shape index from 0 to 4, in the same order as the items added to _shapeComboBox.
        /// </summary>
        private int _shape;
        /// <summary>
        /// Foreground image settings. They are edited only through the advanced dialog and are
        /// stored after the shape fields.
        /// </summary>
        private string _fgImage;
        private int _fgImageMode;
        private int _fgImageWidth;
        private int _fgImageHeight;
        private bool _fgImageEnabled;
        #endregion

        #region construction/destruction

        public BG_Shape2D()
        {
            InitializeComponent ();
            SetText ();
        }

        public BG_Shape2D(SEBackground b) : base (b)
        {
            InitializeComponent ();
            SetText ();

            // Runs last, once the controls exist and the combo boxes hold their items.
            BaseBackgroundInit ();
        }

        /// <summary>
        /// Fills the labels and the three combo boxes. The item texts are the same resource strings
        /// the Convert methods compare against, so a value only round-trips if its text is listed
        /// here.
        /// </summary>
        private void SetText()
        {
            _firstColorLabel.Text = Resources.FirstColorLabel;
            _secondColorLabel.Text = Resources.SecondColorLabel;
            _shapeLabel.Text = Resources.ShapeLabel;
            _effectSpeedLabel.Text = Resources.EffectSpeedLabel;
            _rotateSpeedLabel.Text = Resources.RotateSpeedLabel;

            _shapeComboBox.AddItem(Resources.Star);
            _shapeComboBox.AddItem(Resources.Star2);
            _shapeComboBox.AddItem(Resources.Rectangle);
            _shapeComboBox.AddItem(Resources.DotRing);
            _shapeComboBox.AddItem(Resources.Circle);

            _rotateSpeedComboBox.AddItem(Resources.Off);
            _rotateSpeedComboBox.AddItem(Resources.LeftVerySlow);
            _rotateSpeedComboBox.AddItem(Resources.LeftSlow);
            _rotateSpeedComboBox.AddItem(Resources.LeftFast);
            _rotateSpeedComboBox.AddItem(Resources.LeftVeryFast);
            _rotateSpeedComboBox.AddItem(Resources.RightVerySlow);
            _rotateSpeedComboBox.AddItem(Resources.RightSlow);
            _rotateSpeedComboBox.AddItem(Resources.RightFast);
            _rotateSpeedComboBox.AddItem(Resources.RightVeryFast);

            // For a type id equal to BASE_BACKGROUND_ID (effect mode 0) the list has no Off entry,
            // so it offers only Slow, Medium and Fast.
            if(_bg.TypeID != (BASE_BACKGROUND_ID + 0))
                _effectSpeedComboBox.AddItem(Resources.Off);
            _effectSpeedComboBox.AddItem(Resources.Slow);
            _effectSpeedComboBox.AddItem(Resources.Medium);
            _effectSpeedComboBox.AddItem(Resources.Fast);

            _advancedButton.Text = Resources.advancedSettingsButtonText;
        }
        #endregion

        #region SEBackground interface
        /// <summary>
        /// Defaults for a new background are two blues, the first shape, no rotation and medium
        /// scale speed (5). The foreground image fields are not set here.
        /// </summary>
        protected override void initValues ()
        {
            _color1 = Color.FromArgb (0, 64, 128);
            _color2 = Color.FromArgb (0, 128, 255);
            _shape = 0;
            _rotateSpeed = 0;
            _scaleSpeed = 5;
            _effectMode = 0;
        }

        /// <see cref="BaseBackground.getValues"/>
        protected override void getValues (ParameterParser p)
        {
            // Parameter layout read here: first color r, g, b, second color r, g, b, shape,
            // rotate, scale, effect mode, foreground flag (1 means on), foreground path, mode,
            // width and height. setValues and SetMediaList depend on this exact order.
            int r = p.GetInt ();
            int g = p.GetInt ();
            int b = p.GetInt ();
            _color1 = Color.FromArgb (r, g, b);

            r = p.GetInt ();
            g = p.GetInt ();
            b = p.GetInt ();
            _color2 = Color.FromArgb (r, g, b);

            _shape = p.GetInt ();
            _rotateSpeed = p.GetInt ();
            _scaleSpeed = p.GetInt ();
            _effectMode = p.GetInt ();

            _fgImageEnabled = (p.GetInt () == 1);

            _fgImage = p.GetPath ();
            _fgImageMode = p.GetInt ();
            _fgImageWidth = p.GetInt ();
            _fgImageHeight = p.GetInt ();
        }

        /// <see cref="BaseBackground.setValues"/>
        protected override void setValues (ParameterParser p)
        {
            // Colors come from the fields, which the color controls' change events keep current.
            p.SetInt (_color1.R);
            p.SetInt (_color1.G);
            p.SetInt (_color1.B);
            p.SetInt (_color2.R);
            p.SetInt (_color2.G);
            p.SetInt (_color2.B);

            // Shape, rotation and scale are read back from the combo boxes rather than from the
            // fields, so the fields are refreshed here before being written.
            _shape = ConvertShape (_shapeComboBox.SelectedItem);
            // For example, a type id of 32 gives effect mode 2.
            _effectMode = _bg.TypeID - BASE_BACKGROUND_ID;
            _rotateSpeed = ConvertRotate (_rotateSpeedComboBox.SelectedItem);
            _scaleSpeed = ConvertScale (_effectSpeedComboBox.SelectedItem);

            p.SetInt (_shape);
            p.SetInt (_rotateSpeed);
            p.SetInt (_scaleSpeed);
            p.SetInt (_effectMode);

            // Written as 1 or 0 to match the == 1 test in getValues.
            if(_fgImageEnabled)
                p.SetInt (1);
            else
                p.SetInt (0);

            p.SetString (_fgImage);
            p.SetInt (_fgImageMode);
            p.SetInt (_fgImageWidth);
            p.SetInt (_fgImageHeight);

            // Only the first color goes to the main form. The foreground path is passed as null
            // while the image is disabled, but width, height and mode are passed either way.
            string fgImg = null;
            if(_fgImageEnabled)
                fgImg = _fgImage;

            MainForm.Instance().setBackColor(_color1, null, 0,
                0,
                0,
                fgImg,
                _fgImageWidth,
                _fgImageHeight,
                _fgImageMode);
        }

        /// <see cref="BaseBackground.updateGUI"/>
        protected override void updateGUI ()
        {
            _firstColorPictureBox.Color = _color1;
            _secondColorPictureBox.Color = _color2;
            _rotateSpeedComboBox.SelectedItem = ConvertRotate (_rotateSpeed);
            _effectSpeedComboBox.SelectedItem = ConvertScale (_scaleSpeed);
            _shapeComboBox.SelectedItem = ConvertShape (_shape);
        }
        #endregion

        #region work methods
        /// <summary>
        /// Maps a stored rotation value to its combo box text. Any value outside the nine listed,
        /// such as 30, yields "&lt;UNKNOWN&gt;".
        /// </summary>
        private string ConvertRotate (int r)
        {
            if(r == 0)
                return Resources.Off;
            else if(r == -20)
                return Resources.LeftVerySlow;
            else if(r == -50)
                return Resources.LeftSlow;
            else if(r == -100)
                return Resources.LeftFast;
            else if(r == -200)
                return Resources.LeftVeryFast;
            else if(r == 20)
                return Resources.RightVerySlow;
            else if(r == 50)
                return Resources.RightSlow;
            else if(r == 100)
                return Resources.RightFast;
            else if(r == 200)
                return Resources.RightVeryFast;
            return "<UNKNOWN>";
        }

        /// <summary>
        /// Inverse of the int overload: for example LeftSlow gives -50 and RightVeryFast gives 200.
        /// Any unlisted text gives 0 (off).
        /// </summary>
        private int ConvertRotate (string r)
        {
            if(r == Resources.Off)
                return 0;
            else if(r == Resources.LeftVerySlow)
                return -20;
            else if(r == Resources.LeftSlow)
                return -50;
            else if(r == Resources.LeftFast)
                return -100;
            else if(r == Resources.LeftVeryFast)
                return -200;
            else if(r == Resources.RightVerySlow)
                return 20;
            else if(r == Resources.RightSlow)
                return 50;
            else if(r == Resources.RightFast)
                return 100;
            else if(r == Resources.RightVeryFast)
                return 200;
            return 0;
        }

        /// <summary>
        /// Turns a shape index into its combo text. Indices outside 0 to 4 yield "&lt;UNKNOWN&gt;".
        /// </summary>
        private string ConvertShape (int r)
        {
            if(r == 0)
                return Resources.Star;
            else if(r == 1)
                return Resources.Star2;
            else if(r == 2)
                return Resources.Rectangle;
            else if(r == 3)
                return Resources.DotRing;
            else if(r == 4)
                return Resources.Circle;

            return "<UNKNOWN>";
        }

        /// <summary>
        /// Turns combo text into a shape index, falling back to 0 (the first shape) for unknown
        /// text.
        /// </summary>
        private int ConvertShape (string r)
        {
            if(r == Resources.Star)
                return 0;
            else if(r == Resources.Star2)
                return 1;
            else if(r == Resources.Rectangle)
                return 2;
            else if(r == Resources.DotRing)
                return 3;
            else if(r == Resources.Circle)
                return 4;

            return 0;
        }

        /// <summary>
        /// Turns a scale value into its text: 10 is Slow, 5 Medium, 1 Fast and 0 Off. Anything else
        /// yields "&lt;UNKNOWN&gt;".
        /// </summary>
        private string ConvertScale (int r)
        {
            if(r == 0)
                return Resources.Off;
            else if(r == 10)
                return Resources.Slow;
            else if(r == 5)
                return Resources.Medium;
            else if(r == 1)
                return Resources.Fast;
            return "<UNKNOWN>";
        }

        /// <summary>
        /// Turns text into a scale value, falling back to 0 for text that matches none of the four
        /// items.
        /// </summary>
        private int ConvertScale (string r)
        {
            if(r == Resources.Off)
                return 0;
            else if(r == Resources.Slow)
                return 10;
            else if(r == Resources.Medium)
                return 5;
            else if(r == Resources.Fast)
                return 1;
            return 0;
        }

        /// <summary>
        /// Rebuilds the background's media list from its parameters without needing a panel
        /// instance.
        /// </summary>
        public static void SetMediaList (SEBackground b)
        {
            ParameterParser p = new ParameterParser(b.Parameters);

            // The colors, shape and speed values are read only to move the parser forward to the
            // foreground flag and path.
            int nr_r1 = p.GetInt();
            int nr_g1 = p.GetInt();
            int nr_b1 = p.GetInt();

            int nr_r2 = p.GetInt();
            int nr_g2 = p.GetInt();
            int nr_b2 = p.GetInt();

            int nr_shape = p.GetInt();
            int nr_rotate = p.GetInt();
            int nr_scale = p.GetInt();
            int nr_mode = p.GetInt();

            bool b_fgImageEnabled  = (p.GetInt() == 1);
            string fgImage = p.GetPath();
            
            // The list is cleared first, so it ends up holding the foreground image when that is
            // enabled and is empty otherwise.
            b.ClearMediaList();
            if(b_fgImageEnabled)
                b.AddToMediaList(fgImage);
        }
        #endregion

        #region event handling
        /// <summary>
        /// Raised by the first color control's ColorChanged event. It copies the new color and
        /// passes all values on.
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

        /// <summary>
        /// Shared by all three combo boxes. setValues reads their current selections itself, so
        /// nothing is copied here.
        /// </summary>
        private void OnCombo(object sender, EventArgs e)
        {
            ValuesToParameter();
        }

        private void _firstColorPictureBox_Click(object sender, EventArgs e)
        {

        }

        private void _firstColorLabel_Click(object sender, EventArgs e)
        {

        }

        private void _secondColorPictureBox_Click(object sender, EventArgs e)
        {

        }

        private void _secondColorLabel_Click(object sender, EventArgs e)
        {

        }

        private void _shapeLabel_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the advanced dialog preloaded with the foreground settings. The fields change and
        /// ValuesToParameter runs only when ShowModal returns true, so a cancelled dialog leaves
        /// everything as it was.
        /// </summary>
        private void _advancedButton_Click(object sender, EventArgs e)
        {
            StdAdvancedDlg dlg = new StdAdvancedDlg();
            dlg.ForegroundImage = _fgImage;
            dlg.ForegroundImageHeight = _fgImageHeight;
            dlg.ForegroundImageWidth = _fgImageWidth;
            dlg.ForegroundImageEnabled = _fgImageEnabled;
            dlg.ForegroundImageMode = _fgImageMode;

            if(dlg.ShowModal())
            {
                _fgImage = dlg.ForegroundImage;
                _fgImageEnabled = dlg.ForegroundImageEnabled;
                _fgImageHeight = dlg.ForegroundImageHeight;
                _fgImageWidth = dlg.ForegroundImageWidth;
                _fgImageMode = dlg.ForegroundImageMode;

                ValuesToParameter();
            }
        }
        #endregion

        #region implementation of SEControl
        /// <summary>
        /// Creates and positions the controls. It wires ColorChanged of both color controls to
        /// their handlers, and Clicked of the three combo boxes and the advanced button to the
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {

            this._firstColorLabel = new SEForms.Forms.SELabel();
            this._firstColorPictureBox = new SEForms.Forms.SEColorControl();
            this._shapeComboBox = new SEForms.Forms.SEComboBox();
            this._shapeLabel = new SEForms.Forms.SELabel();
            this._secondColorPictureBox = new SEForms.Forms.SEColorControl();
            this._secondColorLabel = new SEForms.Forms.SELabel();
            this._effectSpeedComboBox = new SEForms.Forms.SEComboBox();
            this._effectSpeedLabel = new SEForms.Forms.SELabel();
            this._rotateSpeedComboBox = new SEForms.Forms.SEComboBox();
            this._rotateSpeedLabel = new SEForms.Forms.SELabel();
            this._advancedButton = new SEForms.Forms.SEButton();
            // 
            // _firstColorLabel
            // 
            this._firstColorLabel.AutoSize = true;
            this._firstColorLabel.Location = new System.Drawing.Point(13, 11);
            this._firstColorLabel.Size = new System.Drawing.Size(56, 13);
            // 
            // _firstColorPictureBox
            // 
            this._firstColorPictureBox.Location = new System.Drawing.Point(158, 11);
            this._firstColorPictureBox.Size = new System.Drawing.Size(109, 21);
            this._firstColorPictureBox.ColorChanged += new EventHandler(_chooseButton_Click);
            // 
            // _shapeComboBox
            // 
            this._shapeComboBox.Location = new System.Drawing.Point(158, 64);
            this._shapeComboBox.Size = new System.Drawing.Size(109, 21);
            this._shapeComboBox.Clicked += new EventHandler(OnCombo);
            // 
            // _shapeLabel
            // 
            this._shapeLabel.AutoSize = true;
            this._shapeLabel.Location = new System.Drawing.Point(13, 67);
            this._shapeLabel.Size = new System.Drawing.Size(41, 13);
            // 
            // _secondColorPictureBox
            // 
            this._secondColorPictureBox.Location = new System.Drawing.Point(158, 40);
            this._secondColorPictureBox.Size = new System.Drawing.Size(109, 21);
            this._secondColorPictureBox.ColorChanged += new EventHandler(_chooseSecondButton_Click);
            // 
            // _secondColorLabel
            // 
            this._secondColorLabel.AutoSize = true;
            this._secondColorLabel.Location = new System.Drawing.Point(13, 40);
            this._secondColorLabel.Size = new System.Drawing.Size(56, 13);
            // 
            // _effectSpeedComboBox
            // 
            this._effectSpeedComboBox.Location = new System.Drawing.Point(158, 91);
            this._effectSpeedComboBox.Size = new System.Drawing.Size(109, 21);
            this._effectSpeedComboBox.Clicked += new EventHandler(OnCombo);
            // 
            // _effectSpeedLabel
            // 
            this._effectSpeedLabel.AutoSize = true;
            this._effectSpeedLabel.Location = new System.Drawing.Point(13, 94);
            this._effectSpeedLabel.Size = new System.Drawing.Size(72, 13);
            // 
            // _rotateSpeedComboBox
            // 
            this._rotateSpeedComboBox.Location = new System.Drawing.Point(158, 118);
            this._rotateSpeedComboBox.Size = new System.Drawing.Size(109, 21);
            this._rotateSpeedComboBox.Clicked += new EventHandler(OnCombo);
            // 
            // _rotateSpeedLabel
            // 
            this._rotateSpeedLabel.AutoSize = true;
            this._rotateSpeedLabel.Location = new System.Drawing.Point(13, 121);
            this._rotateSpeedLabel.Size = new System.Drawing.Size(84, 13);
            // 
            // _advancedButton
            // 
            this._advancedButton.Location = new System.Drawing.Point(16, 180);
            this._advancedButton.Size = new System.Drawing.Size(251, 23);
            this._advancedButton.Clicked += new EventHandler(_advancedButton_Click);
            // 
            // BG_Shape2D
            // 
            this.Add(_advancedButton);
            this.Add(_rotateSpeedComboBox);
            this.Add(_rotateSpeedLabel);
            this.Add(_effectSpeedComboBox);
            this.Add(_effectSpeedLabel);
            this.Add(_secondColorPictureBox);
            this.Add(_secondColorLabel);
            this.Add(_firstColorPictureBox);
            this.Add(_shapeComboBox);
            this.Add(_shapeLabel);
            this.Add(_firstColorLabel);
            this.Size = new System.Drawing.Size(361, 227);

        }
        private SEForms.Forms.SELabel _firstColorLabel;
        private SEForms.Forms.SEColorControl _firstColorPictureBox;
        private SEForms.Forms.SEComboBox _shapeComboBox;
        private SEForms.Forms.SELabel _shapeLabel;
        private SEForms.Forms.SEColorControl _secondColorPictureBox;
        private SEForms.Forms.SELabel _secondColorLabel;
        private SEForms.Forms.SEComboBox _effectSpeedComboBox;
        private SEForms.Forms.SELabel _effectSpeedLabel;
        private SEForms.Forms.SEComboBox _rotateSpeedComboBox;
        private SEForms.Forms.SELabel _rotateSpeedLabel;
        private SEForms.Forms.SEButton _advancedButton;
        #endregion
    }
}
