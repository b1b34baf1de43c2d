/*
 * Provides an editing panel for a banner background made of a plain or two-colour gradient fill,
 * an optional placed image, a particle effect and an optional border, and renders a preview of it.
 * Settings live in private fields that are read from a ParameterParser in getValues, written back
 * in the same order in setValues, and mirrored onto the controls by updateGUI. Each control's
 * handler stores its new value in a field, calls ValuesToParameter on the base class and then
 * updateGUI, so fields stay the single source for the controls. setValues also renders a PNG
 * preview into the temp folder and passes it to the main form. The static SetMediaList reads the
 * stored parameters directly to register the background image as media.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using SEForms.Forms;

using GalleNia.DataHandling;
using GalleNia.Backgrounds;

namespace GalleNia.SelraFen
{
	public class BG_BannerBasic : BaseBackground {

		

		public static int BASE_BACKGROUND_ID;

		// values
		Color			_backColor;
		Color			_backColor2;
		bool			_gradient;
		/// <summary>
		/// 0 to 3, matching the four gradient buttons and the four cases in
		/// CreateBackgroundPreview.
		/// </summary>
		int				_gradientMode;
		bool			_imageEnabled;
		/// <summary>
		/// Relative path of the image copied into the temp folder by the browse handler; cleared by
		/// getValues whenever the image is disabled.
		/// </summary>
		string			_image;
		/// <summary>
		/// 0 to 9, one per image mode button: 0 stretches the image, 1 to 9 place it unscaled at a
		/// position on the banner.
		/// </summary>
		int				_imageMode;
		/// <summary>
		/// Index into _particleModeCombo, where 0 is the "None" entry that hides the other particle
		/// controls.
		/// </summary>
		int				_particleMode;
		Color			_particleColor;
		/// <summary>
		/// Index into _particleSizeCombo (small, medium, big); the default 1 selects the medium
		/// entry.
		/// </summary>
		int				_particleSize;
		int				_particleImage;
		bool			_border;
		int				_borderWidth;
		Color			_borderColor;

		// controls
		SELabel						_labelColor;
		SEColorControl				_backColorPictureBox;
		SELabel						_labelColor2;
		SEColorControl				_backColor2PictureBox;
		SELabel						_labelGradientMode;

		SEPushButton				_gradientMode0;
		SEPushButton				_gradientMode1;
		SEPushButton				_gradientMode2;
		SEPushButton				_gradientMode3;

		SERadioButton				_radioPlainColor;
		SERadioButton				_radioGradientColor;

		SECheckBox					_imageCheckbox;
		SEButton					_imageBrowseButton;
		SETextBox					_imageTextBox;
		SEPushButton				_imageModeButton0;
		SEPushButton				_imageModeButton1;
		SEPushButton				_imageModeButton2;
		SEPushButton				_imageModeButton3;
		SEPushButton				_imageModeButton4;
		SEPushButton				_imageModeButton5;
		SEPushButton				_imageModeButton6;
		SEPushButton				_imageModeButton7;
		SEPushButton				_imageModeButton8;
		SEPushButton				_imageModeButton9;

		SELabel						_particleModeLabel;
		SELabel						_particleColorLabel;
		SELabel						_particleImageLabel;
		SELabel						_particleSizeLabel;

		SEComboBox					_particleModeCombo;
		SEColorControl				_particleColorControl;
		SEPushButton				_particleImageButton0;
		SEPushButton				_particleImageButton1;
		SEPushButton				_particleImageButton2;
		SEPushButton				_particleImageButton3;
		SEComboBox					_particleSizeCombo;

		SELabel						_titleColor;
		SELabel						_titleImage;
		SELabel						_titleEffect;
		SELabel						_titleBorder;

		SEPictureBox				_iconColor;
		SEPictureBox				_iconImage;
		SEPictureBox				_iconEffect;
		SEPictureBox				_iconBorder;

		SECheckBox					_borderCheckBox;
		SELabel						_borderWidthLabel;
		SENumericUpDown				_borderWidthNumeric;
		SELabel						_borderColorLabel;
		SEColorControl				_borderColorControl;

		public BG_BannerBasic()
		{
			InitializeComponent();
			SetText();
		}

		/// <summary>
		/// Unlike the parameterless constructor, this one also runs BaseBackgroundInit for the
		/// given background, after the controls exist and their texts are set.
		/// </summary>
		public BG_BannerBasic(SEBackground b) : base(b) {

			InitializeComponent();
			SetText();
			BaseBackgroundInit();
		}

		public static void OnLoad() {

		}

		/// <summary>
		/// The combo entries added here fix the index meaning of _particleMode and _particleSize,
		/// so their order must match the stored values.
		/// </summary>
		private void SetText()
		{
			_titleColor.Text = GalleNia.Properties.Resources.BackgroundColorTitle;
			_titleImage.Text = GalleNia.Properties.Resources.BackgroundImageTitle;
			_titleEffect.Text = GalleNia.Properties.Resources.BackgroundEffectTitle;
			_titleBorder.Text = GalleNia.Properties.Resources.BackgroundBorderTitle;

			_labelColor.Text = GalleNia.Properties.Resources.ColorLabel;
			_labelColor2.Text = GalleNia.Properties.Resources.SecondColorLabel;
			_labelGradientMode.Text = GalleNia.Properties.Resources.Mode;
			_radioPlainColor.Text = GalleNia.Properties.Resources.BackgroundPlainColor;
			_radioGradientColor.Text = GalleNia.Properties.Resources.GradientBackground;

			_imageCheckbox.Text = GalleNia.Properties.Resources.ImageGBLabel;
			_imageBrowseButton.Text = GalleNia.Properties.Resources.browseLabel;

			_particleColorLabel.Text = GalleNia.Properties.Resources.ColorLabel;
			_particleModeLabel.Text = GalleNia.Properties.Resources.Mode;
			_particleImageLabel.Text = GalleNia.Properties.Resources.ImageLabel;
			_particleSizeLabel.Text = GalleNia.Properties.Resources.SizeLabel;
			_particleSizeCombo.AddItem(GalleNia.Properties.Resources.SmallSize);
			_particleSizeCombo.AddItem(GalleNia.Properties.Resources.MediumSize);
			_particleSizeCombo.AddItem(GalleNia.Properties.Resources.BigSize);
			_particleModeCombo.AddItem(GalleNia.Properties.Resources.None);
			_particleModeCombo.AddItem(GalleNia.Properties.Resources.BE_background_particlemode1);
			_particleModeCombo.AddItem(GalleNia.Properties.Resources.BE_background_particlemode2);
			_particleModeCombo.AddItem(GalleNia.Properties.Resources.BE_background_particlemode3);
			_particleModeCombo.AddItem(GalleNia.Properties.Resources.BE_background_particlemode4);
			_particleModeCombo.AddItem(GalleNia.Properties.Resources.BE_background_particlemode5);
			_particleModeCombo.AddItem(GalleNia.Properties.Resources.BE_background_particlemode6);
			_particleModeCombo.AddItem(GalleNia.Properties.Resources.BE_background_particlemode7);

			_borderCheckBox.Text = GalleNia.Properties.Resources.BorderOutline;
			_borderWidthLabel.Text = GalleNia.Properties.Resources.BorderWidth;
			_borderColorLabel.Text = GalleNia.Properties.Resources.ColorLabel;
		}

		#region BaseBackground overrides

		/// <summary>
		/// Defaults: white background, black second colour, no gradient, image or border, medium
		/// particles, border width 5 for when the border is switched on.
		/// </summary>
		protected override void initValues() {
			_backColor = Color.FromArgb(255, 255, 255);
			_backColor2 = Color.FromArgb(0, 0, 0);
			_gradient = false;
			_gradientMode = 0;
			_image = "";
			_imageEnabled = false;
			_imageMode = 0;
			_particleMode = 0;
			_particleColor = Color.White;
			_particleSize = 1;
			_particleImage = 0;
			_border = false;
			_borderWidth = 5;
			_borderColor = Color.Black;
		}

		/// <summary>
		/// Each button group is reset and then only the button whose index equals the field is
		/// pushed; a stored value outside its range leaves no button pushed. Controls that only
		/// matter in one mode (second colour, gradient modes, image controls, particle details,
		/// border details) are hidden when that mode is off.
		/// </summary>
		protected override void updateGUI() {
			_backColorPictureBox.Color = _backColor;
			_backColor2PictureBox.Color = _backColor2;
			_radioGradientColor.Checked = _gradient;
			_radioPlainColor.Checked = !_gradient;
			_gradientMode0.Pushed = false;
			_gradientMode1.Pushed = false;
			_gradientMode2.Pushed = false;
			_gradientMode3.Pushed = false;
			if(_gradientMode == 0) _gradientMode0.Pushed = true;
			if(_gradientMode == 1) _gradientMode1.Pushed = true;
			if(_gradientMode == 2) _gradientMode2.Pushed = true;
			if(_gradientMode == 3) _gradientMode3.Pushed = true;
			_backColor2PictureBox.Visible = _gradient;
			_labelColor2.Visible = _gradient;
			_labelGradientMode.Visible = _gradient;
			_gradientMode0.Visible = _gradient;
			_gradientMode1.Visible = _gradient;
			_gradientMode2.Visible = _gradient;
			_gradientMode3.Visible = _gradient;
			_imageCheckbox.Checked = _imageEnabled;
			if(_image == null) _imageTextBox.Text = "";
			else _imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
			_imageModeButton0.Pushed = false;
			_imageModeButton1.Pushed = false;
			_imageModeButton2.Pushed = false;
			_imageModeButton3.Pushed = false;
			_imageModeButton4.Pushed = false;
			_imageModeButton5.Pushed = false;
			_imageModeButton6.Pushed = false;
			_imageModeButton7.Pushed = false;
			_imageModeButton8.Pushed = false;
			_imageModeButton9.Pushed = false;
			if(_imageMode == 0) _imageModeButton0.Pushed = true;
			if(_imageMode == 1) _imageModeButton1.Pushed = true;
			if(_imageMode == 2) _imageModeButton2.Pushed = true;
			if(_imageMode == 3) _imageModeButton3.Pushed = true;
			if(_imageMode == 4) _imageModeButton4.Pushed = true;
			if(_imageMode == 5) _imageModeButton5.Pushed = true;
			if(_imageMode == 6) _imageModeButton6.Pushed = true;
			if(_imageMode == 7) _imageModeButton7.Pushed = true;
			if(_imageMode == 8) _imageModeButton8.Pushed = true;
			if(_imageMode == 9) _imageModeButton9.Pushed = true;
			_imageTextBox.Visible = _imageEnabled;
			_imageBrowseButton.Visible = _imageEnabled;
			_imageModeButton0.Visible = _imageEnabled;
			_imageModeButton1.Visible = _imageEnabled;
			_imageModeButton2.Visible = _imageEnabled;
			_imageModeButton3.Visible = _imageEnabled;
			_imageModeButton4.Visible = _imageEnabled;
			_imageModeButton5.Visible = _imageEnabled;
			_imageModeButton6.Visible = _imageEnabled;
			_imageModeButton7.Visible = _imageEnabled;
			_imageModeButton8.Visible = _imageEnabled;
			_imageModeButton9.Visible = _imageEnabled;
			// Particle visibility below is tested against the combo's SelectedIndex, so the index
			// has to be set from _particleMode first.
			_particleModeCombo.SelectedIndex = _particleMode;
			_particleColorControl.Color = _particleColor;
			_particleSizeCombo.SelectedIndex = _particleSize;
			_particleImageButton0.Pushed = false;
			_particleImageButton1.Pushed = false;
			_particleImageButton2.Pushed = false;
			_particleImageButton3.Pushed = false;
			if(_particleImage == 0) _particleImageButton0.Pushed = true;
			if(_particleImage == 1) _particleImageButton1.Pushed = true;
			if(_particleImage == 2) _particleImageButton2.Pushed = true;
			if(_particleImage == 3) _particleImageButton3.Pushed = true;
			_particleColorLabel.Visible = (_particleModeCombo.SelectedIndex != 0);
			_particleColorControl.Visible = (_particleModeCombo.SelectedIndex != 0);
			_particleSizeLabel.Visible = (_particleModeCombo.SelectedIndex != 0);
			_particleSizeCombo.Visible = (_particleModeCombo.SelectedIndex != 0);
			_particleImageLabel.Visible = (_particleModeCombo.SelectedIndex != 0);
			_particleImageButton0.Visible = (_particleModeCombo.SelectedIndex != 0);
			_particleImageButton1.Visible = (_particleModeCombo.SelectedIndex != 0);
			_particleImageButton2.Visible = (_particleModeCombo.SelectedIndex != 0);
			_particleImageButton3.Visible = (_particleModeCombo.SelectedIndex != 0);
			
			_borderColorControl.Color = _borderColor;
			_borderCheckBox.Checked = _border;
			_borderWidthNumeric.Value = _borderWidth;
			_borderColorControl.Visible = _border;
			_borderColorLabel.Visible = _border;
			_borderWidthLabel.Visible = _border;
			_borderWidthNumeric.Visible = _border;
		}

		/// <summary>
		/// Fields are read in a fixed order: background RGB, image flag, image path, gradient flag,
		/// second RGB, gradient mode, image mode, particle mode, particle RGB, particle size,
		/// particle image, border flag, border width, border RGB. setValues writes the same
		/// sequence, so both must change together.
		/// </summary>
		protected override void getValues(ParameterParser p) {
			int r = p.GetInt();
			int g = p.GetInt();
			int b = p.GetInt();
			_imageEnabled = p.GetBool();
			_image = p.GetPath();
			// A disabled image keeps no path, so a stale file name is not shown or rendered.
			if(!_imageEnabled) _image = "";
			_backColor = Color.FromArgb(r, g, b);
			_gradient = p.GetBool();
			r = p.GetInt();
			g = p.GetInt();
			b = p.GetInt();
			_backColor2 = Color.FromArgb(r, g, b);
			_gradientMode = p.GetInt();
			_imageMode = p.GetInt();
			_particleMode = p.GetInt();
			r = p.GetInt();
			g = p.GetInt();
			b = p.GetInt();
			_particleColor = Color.FromArgb(r, g, b);
			_particleSize = p.GetInt();
			_particleImage = p.GetInt();
			_border = p.GetBool();
			// A stored width of 0 is replaced by the default 5 from initValues.
			_borderWidth = p.GetInt(); if(_borderWidth == 0) _borderWidth = 5;
			// C# evaluates arguments left to right, so the three reads arrive as red, green and
			// blue in that order.
			_borderColor = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
		}

		/// <summary>
		/// Paints the fill, then the image, then the border onto a bitmap the size of the current
		/// document, so each layer draws over the previous one, saves it as PNG and returns its
		/// path relative to the temp folder.
		/// </summary>
		private string CreateBackgroundPreview() {
			int w = MainForm.Instance().getCurrentDoc().Width;
			int h = MainForm.Instance().getCurrentDoc().Height;
			Bitmap BmpPreview = new Bitmap(w, h, PixelFormat.Format32bppArgb);
			Graphics g = Graphics.FromImage(BmpPreview);
						
			// Draw gradient
			if(_gradient){
				switch(_gradientMode) {
					case 0:
						LinearGradientBrush GBrush = new LinearGradientBrush(new Rectangle(0, 0, w, h), _backColor, _backColor2, LinearGradientMode.Vertical);
						g.FillRectangle(GBrush, 0, 0, w, h);
						GBrush.Dispose();
						break;
					case 1:
						GBrush = new LinearGradientBrush(new Rectangle(0, 0, w, h), _backColor, _backColor2, LinearGradientMode.Horizontal);
						g.FillRectangle(GBrush, 0, 0, w, h);
						GBrush.Dispose();
						break;
					// Mirrored vertical gradient: the top half runs colour 1 to colour 2, the
					// bottom half back to colour 1. The bottom band starts one row early and is
					// two rows taller; with h = 101 the top covers rows 0 to 49 and the bottom 49
					// to 100, so the odd last row is still filled.
					case 2:
						GBrush = new LinearGradientBrush(new Rectangle(0, 0, w, h / 2), _backColor, _backColor2, LinearGradientMode.Vertical);
						g.FillRectangle(GBrush, 0, 0, w, h / 2);
						GBrush.Dispose();
						GBrush = new LinearGradientBrush(new Rectangle(0, h / 2 - 1, w, h / 2 + 2), _backColor2, _backColor, LinearGradientMode.Vertical);
						g.FillRectangle(GBrush, 0, h / 2 - 1, w, h / 2 + 2);
						GBrush.Dispose();
						break;
					// Same mirroring as case 2, across the width instead of the height.
					case 3:
						GBrush = new LinearGradientBrush(new Rectangle(0, 0, w / 2, h), _backColor, _backColor2, LinearGradientMode.Horizontal);
						g.FillRectangle(GBrush, 0, 0, w / 2, h);
						GBrush.Dispose();
						GBrush = new LinearGradientBrush(new Rectangle(w / 2 - 1, 0, w / 2 + 2, h), _backColor2, _backColor, LinearGradientMode.Horizontal);
						g.FillRectangle(GBrush, w / 2 - 1, 0, w / 2 + 2, h);
						GBrush.Dispose();
						break;
				}
			}
			else {
				Brush BGBrush = new SolidBrush(_backColor);
				g.FillRectangle(BGBrush, 0, 0, w, h);
				BGBrush.Dispose();
			}

			// Image
			if(_imageEnabled && (_image != null) && (_image != "")){
				Image img = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
				// Offsets that centre the image; for w = 800 and a 200-pixel-wide image x is 300.
				// They are negative when the image is larger than the banner.
				int x = (w - img.Width) / 2;
				int y = (h - img.Height) / 2;
				switch(_imageMode){
				case 0:
					// A 1-pixel-wide image is copied into three adjacent columns and only the
					// first column is stretched over the banner, so interpolation at the source
					// edge samples a copy of the same column instead of pixels outside the image.
					if(img.Width == 1){
						Bitmap bTile = new Bitmap(3, img.Height, PixelFormat.Format32bppArgb);
						Graphics gTile = Graphics.FromImage(bTile);
						gTile.DrawImageUnscaled(img, 0, 0);
						gTile.DrawImageUnscaled(img, 1, 0);
						gTile.DrawImageUnscaled(img, 2, 0);
						gTile.Dispose();
						Rectangle rDest = new Rectangle(0, 0, w, h);
						Rectangle rSrc = new Rectangle(0, 0, 1, img.Height);
						g.DrawImage(bTile, rDest, rSrc, GraphicsUnit.Pixel);
						bTile.Dispose();
					}
					else if(img.Height == 1){
						Bitmap bTile = new Bitmap(img.Width, 3, PixelFormat.Format32bppArgb);
						Graphics gTile = Graphics.FromImage(bTile);
						gTile.DrawImageUnscaled(img, 0, 0);
						gTile.DrawImageUnscaled(img, 0, 1);
						gTile.DrawImageUnscaled(img, 0, 2);
						gTile.Dispose();
						Rectangle rDest = new Rectangle(0, 0, w, h);
						Rectangle rSrc = new Rectangle(0, 0, img.Width, 1);
						g.DrawImage(bTile, rDest, rSrc, GraphicsUnit.Pixel);
						bTile.Dispose();
					}
					else {
						g.DrawImage(img, 0, 0, w, h);
					}
					break;
				// Cases 1 to 9 draw unscaled: 1 centre, 2 top-left, 3 top-centre, 4 top-right, 5
				// right-centre, 6 bottom-right, 7 bottom-centre, 8 bottom-left, 9 left-centre.
				case 1: g.DrawImage(img, x, y, img.Width, img.Height); break;
				case 2: g.DrawImage(img, 0, 0, img.Width, img.Height); break;
				case 3: g.DrawImage(img, x, 0, img.Width, img.Height); break;
				case 4: g.DrawImage(img, w - img.Width, 0, img.Width, img.Height); break;
				case 5: g.DrawImage(img, w - img.Width, y, img.Width, img.Height); break;
				case 6: g.DrawImage(img, w - img.Width, h - img.Height, img.Width, img.Height); break;
				case 7: g.DrawImage(img, x, h - img.Height, img.Width, img.Height); break;
				case 8: g.DrawImage(img, 0, h - img.Height, img.Width, img.Height); break;
				case 9: g.DrawImage(img, 0, y, img.Width, img.Height); break;
				}
				img.Dispose();
			}

			// Border
			if(_border){
				Pen p = new Pen(_borderColor, _borderWidth);
				// A pen stroke is centred on its path, so the rectangle is inset by half the
				// width; with width 5 it starts at 2,2 and is w - 5 by h - 5, keeping the stroke
				// inside the bitmap.
				g.DrawRectangle(p, _borderWidth / 2, _borderWidth / 2, w - _borderWidth, h - _borderWidth);
			}
			g.Dispose();

			string imgname = GeneralTool.GetFilename(_image);
			// The file name joins the background ID with the fill, gradient, border and image
			// settings, so different settings give different files, and the same settings reuse
			// and overwrite one file.
			string sFilename = "tmp" + GeneralTool.Slash + _bg.ID + _backColor.R + _backColor.G + _backColor.B + _backColor2.R + _backColor2.G + _backColor2.B + _gradient + _gradientMode + _border + _borderColor.R + _borderColor.G + _borderColor.B + _borderWidth + _imageEnabled + _imageMode + imgname + ".png";

			BmpPreview.Save(GeneralTool.GetTmpPath() + sFilename);
			BmpPreview.Dispose();
			return sFilename;
		}

		/// <summary>
		/// Besides writing the parameters, this renders a new preview on every call and passes it
		/// with the document size to the main form. The preview is made after the image fields are
		/// written but uses all current fields, so its position between the writes does not change
		/// the result.
		/// </summary>
		protected override void setValues(ParameterParser p) {
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);
			p.SetBool(_imageEnabled);
			p.SetString(_image);
			int w = MainForm.Instance().getCurrentDoc().Width;
			int h = MainForm.Instance().getCurrentDoc().Height;
			string fn = CreateBackgroundPreview();
			MainForm.Instance().setBackColor(_backColor, fn, w, h, 0);
			
			p.SetBool(_gradient);
			p.SetInt(_backColor2.R);
			p.SetInt(_backColor2.G);
			p.SetInt(_backColor2.B);
			p.SetInt(_gradientMode);
			p.SetInt(_imageMode);
			p.SetInt(_particleMode);
			p.SetInt(_particleColor.R);
			p.SetInt(_particleColor.G);
			p.SetInt(_particleColor.B);
			p.SetInt(_particleSize);
			p.SetInt(_particleImage);
			p.SetBool(_border);
			p.SetInt(_borderWidth);
			p.SetInt(_borderColor.R);
			p.SetInt(_borderColor.G);
			p.SetInt(_borderColor.B);
		}
		#endregion

		/// <summary>
		/// Reads the stored parameters without an instance, following the field order of getValues
		/// up to the effect value, and rebuilds the background's media list so that it holds the
		/// image path only when the image flag reads as 1.
		/// </summary>
		public static void SetMediaList(SEBackground b) {
			ParameterParser p = new ParameterParser(b.Parameters);
			Color c = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
			bool imgc = (p.GetInt() == 1);
			string img = p.GetPath();
			bool grad = p.GetBool();
			c = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
			int gradstyle = p.GetInt();
			int effstyle = p.GetInt();
			b.ClearMediaList();
			if(imgc) b.AddToMediaList(img);
		}

		




		#region Control stuff
		/// <summary>
		/// Creates the controls, wires each one to its handler and lays them out in four sections.
		/// Title widths follow the panel's current width and are updated again by the Resize
		/// handler. The border section's top offset (310) lies between the image (175) and effect
		/// (430) sections, so on screen it sits between them.
		/// </summary>
		private void InitializeComponent() {

			this.Resize += new EventHandler(BG_BannerBasic_Resize);

			this._backColorPictureBox = new SEForms.Forms.SEColorControl();
			this._labelColor = new SEForms.Forms.SELabel();
			this._labelColor2 = new SEForms.Forms.SELabel();
			this._backColor2PictureBox = new SEForms.Forms.SEColorControl();
			this._labelGradientMode = new SEForms.Forms.SELabel();
			this._gradientMode0 = new SEForms.Forms.SEPushButton();
			this._gradientMode1 = new SEForms.Forms.SEPushButton();
			this._gradientMode2 = new SEForms.Forms.SEPushButton();
			this._gradientMode3 = new SEForms.Forms.SEPushButton();
			this._gradientMode0.SquareButton = true;
			this._gradientMode1.SquareButton = true;
			this._gradientMode2.SquareButton = true;
			this._gradientMode3.SquareButton = true;
			this._radioPlainColor = new SEForms.Forms.SERadioButton();
			this._radioGradientColor = new SEForms.Forms.SERadioButton();

			this._imageCheckbox = new SECheckBox();
			this._imageBrowseButton = new SEButton();
			this._imageTextBox = new SETextBox();
			this._imageModeButton0 = new SEForms.Forms.SEPushButton();
			this._imageModeButton1 = new SEForms.Forms.SEPushButton();
			this._imageModeButton2 = new SEForms.Forms.SEPushButton();
			this._imageModeButton3 = new SEForms.Forms.SEPushButton();
			this._imageModeButton4 = new SEForms.Forms.SEPushButton();
			this._imageModeButton5 = new SEForms.Forms.SEPushButton();
			this._imageModeButton6 = new SEForms.Forms.SEPushButton();
			this._imageModeButton7 = new SEForms.Forms.SEPushButton();
			this._imageModeButton8 = new SEForms.Forms.SEPushButton();
			this._imageModeButton9 = new SEForms.Forms.SEPushButton();
			this._imageModeButton0.SquareButton = true;
			this._imageModeButton1.SquareButton = true;
			this._imageModeButton2.SquareButton = true;
			this._imageModeButton3.SquareButton = true;
			this._imageModeButton4.SquareButton = true;
			this._imageModeButton5.SquareButton = true;
			this._imageModeButton6.SquareButton = true;
			this._imageModeButton7.SquareButton = true;
			this._imageModeButton8.SquareButton = true;
			this._imageModeButton9.SquareButton = true;

			this._particleColorLabel = new SELabel();
			this._particleColorControl = new SEColorControl();
			this._particleImageLabel = new SELabel();
			this._particleImageButton0 = new SEPushButton();
			this._particleImageButton1 = new SEPushButton();
			this._particleImageButton2 = new SEPushButton();
			this._particleImageButton3 = new SEPushButton();
			this._particleImageButton0.SquareButton = true;
			this._particleImageButton1.SquareButton = true;
			this._particleImageButton2.SquareButton = true;
			this._particleImageButton3.SquareButton = true;

			this._particleModeLabel = new SELabel();
			this._particleModeCombo = new SEComboBox();
			this._particleSizeLabel = new SELabel();
			this._particleSizeCombo = new SEComboBox();

			this._borderCheckBox = new SECheckBox();
			this._borderWidthLabel = new SELabel();
			this._borderWidthNumeric = new SENumericUpDown();
			this._borderWidthNumeric.Min = 1.0f;
			this._borderWidthNumeric.Max = 100.0f;
			this._borderColorLabel = new SELabel();
			this._borderColorControl = new SEColorControl();

			this._titleColor = new SELabel(SELabel.LabelType.GRADIENT);
			this._titleImage = new SELabel(SELabel.LabelType.GRADIENT);
			this._titleEffect = new SELabel(SELabel.LabelType.GRADIENT);
			this._titleBorder = new SELabel(SELabel.LabelType.GRADIENT);

			this._iconColor = new SEPictureBox();
			this._iconImage = new SEPictureBox();
			this._iconEffect = new SEPictureBox();
			this._iconBorder = new SEPictureBox();

			this._radioGradientColor.Clicked += new EventHandler(_radioGradientColor_Clicked);
			this._radioPlainColor.Clicked += new EventHandler(_radioPlainColor_Clicked);
			this._backColorPictureBox.ColorChanged += new EventHandler(_backColorPictureBox_ColorChanged);
			this._backColor2PictureBox.ColorChanged += new EventHandler(_backColor2PictureBox_ColorChanged);
			this._gradientMode0.Clicked += new EventHandler(_gradientMode0_Clicked);
			this._gradientMode1.Clicked += new EventHandler(_gradientMode1_Clicked);
			this._gradientMode2.Clicked += new EventHandler(_gradientMode2_Clicked);
			this._gradientMode3.Clicked += new EventHandler(_gradientMode3_Clicked);

			this._imageCheckbox.Clicked += new EventHandler(_imageCheckbox_Clicked);
			this._imageBrowseButton.Clicked += new EventHandler(_imageBrowseButton_Clicked);
			this._imageModeButton0.Clicked += new EventHandler(_imageModeButton0_Clicked);
			this._imageModeButton1.Clicked += new EventHandler(_imageModeButton1_Clicked);
			this._imageModeButton2.Clicked += new EventHandler(_imageModeButton2_Clicked);
			this._imageModeButton3.Clicked += new EventHandler(_imageModeButton3_Clicked);
			this._imageModeButton4.Clicked += new EventHandler(_imageModeButton4_Clicked);
			this._imageModeButton5.Clicked += new EventHandler(_imageModeButton5_Clicked);
			this._imageModeButton6.Clicked += new EventHandler(_imageModeButton6_Clicked);
			this._imageModeButton7.Clicked += new EventHandler(_imageModeButton7_Clicked);
			this._imageModeButton8.Clicked += new EventHandler(_imageModeButton8_Clicked);
			this._imageModeButton9.Clicked += new EventHandler(_imageModeButton9_Clicked);

			this._particleModeCombo.Clicked += new EventHandler(_particleModeCombo_Clicked);
			this._particleColorControl.ColorChanged += new EventHandler(_particleColorControl_ColorChanged);
			this._particleSizeCombo.Clicked += new EventHandler(_particleSizeCombo_Clicked);
			this._particleImageButton0.Clicked += new EventHandler(_particleImageButton0_Clicked);
			this._particleImageButton1.Clicked += new EventHandler(_particleImageButton1_Clicked);
			this._particleImageButton2.Clicked += new EventHandler(_particleImageButton2_Clicked);
			this._particleImageButton3.Clicked += new EventHandler(_particleImageButton3_Clicked);

			this._borderCheckBox.Clicked += new EventHandler(_borderCheckBox_Clicked);
			this._borderColorControl.ColorChanged += new EventHandler(_borderColorControl_ColorChanged);
			this._borderWidthNumeric.Changed += new EventHandler(_borderWidthNumeric_Changed);

			int top1 = 0;
			int top2 = 175;
			int top3 = 430;
			int top4 = 310;
			int toptxt = 50;
						
			#region Plain color/ gradient ----------------------------
			this._titleColor.AutoSize = false;
			this._titleColor.Location = new Point(5, top1);
			this._titleColor.Size = new Size(this.Size.Width - 10, 30);
			this._titleColor.Big = true;
			this._iconColor.Image = GalleNia.Properties.Resources.colors;
			this._iconColor.Location = new Point(10, top1 + 35);
			this._iconColor.Size = new Size(64, 64);
			this._radioPlainColor.AutoSize = true;
			this._radioPlainColor.GroupedWith(this._radioGradientColor);
			this._radioPlainColor.Location = new Point(150, top1 + toptxt);
			this._radioGradientColor.AutoSize = true;
			this._radioGradientColor.GroupedWith(this._radioPlainColor);
			this._radioGradientColor.Location = new Point(150, top1 + toptxt + 30);
			this._labelColor.AutoSize = true;
			this._labelColor.Location = new Point(300, top1 + toptxt + 3);
			this._labelColor2.AutoSize = true;
			this._labelColor2.Location = new Point(300, top1 + toptxt + 33);
			this._labelGradientMode.AutoSize = true;
			this._labelGradientMode.Location = new Point(300, top1 + toptxt + 73);
			this._backColorPictureBox.Size = new Size(247, 23);
			this._backColor2PictureBox.Size = new Size(247, 23);
			this._backColorPictureBox.Location = new Point(450, top1 + toptxt);
			this._backColor2PictureBox.Location = new Point(450, top1 + toptxt + 30);
			this._gradientMode0.Location = new Point(450, top1 + toptxt + 60);
			this._gradientMode1.Location = new Point(490, top1 + toptxt + 60);
			this._gradientMode2.Location = new Point(530, top1 + toptxt + 60);
			this._gradientMode3.Location = new Point(570, top1 + toptxt + 60);
			this._gradientMode0.Size = new Size(40, 40);
			this._gradientMode1.Size = new Size(40, 40);
			this._gradientMode2.Size = new Size(40, 40);
			this._gradientMode3.Size = new Size(40, 40);
			this._gradientMode0.Image = GalleNia.Properties.Resources.gradient0;
			this._gradientMode1.Image = GalleNia.Properties.Resources.gradient1;
			this._gradientMode2.Image = GalleNia.Properties.Resources.gradient2;
			this._gradientMode3.Image = GalleNia.Properties.Resources.gradient3;
			#endregion

			#region Image --------------------------------------------
			this._titleImage.AutoSize = false;
			this._titleImage.Location = new Point(5, top2);
			this._titleImage.Size = new Size(this.Size.Width - 10, 30);
			this._titleImage.Big = true;
			this._iconImage.Image = GalleNia.Properties.Resources.thumbnail;
			this._iconImage.Location = new Point(10, top2 + 35);
			this._iconImage.Size = new Size(64, 64);
			this._imageCheckbox.AutoSize = true;
			this._imageCheckbox.Location = new Point(150, top2 + toptxt + 3);
			this._imageTextBox.ReadOnly = true;
			this._imageTextBox.Size = new Size(247, 23);
			this._imageTextBox.Location = new Point(300, top2 + toptxt);
			this._imageBrowseButton.Size = new Size(147, 23);
			this._imageBrowseButton.Location = new Point(550, top2 + toptxt);
			this._imageModeButton0.Size = new Size(40, 40);
			this._imageModeButton1.Size = new Size(40, 40);
			this._imageModeButton2.Size = new Size(40, 40);
			this._imageModeButton3.Size = new Size(40, 40);
			this._imageModeButton4.Size = new Size(40, 40);
			this._imageModeButton5.Size = new Size(40, 40);
			this._imageModeButton6.Size = new Size(40, 40);
			this._imageModeButton7.Size = new Size(40, 40);
			this._imageModeButton8.Size = new Size(40, 40);
			this._imageModeButton9.Size = new Size(40, 40);
			this._imageModeButton0.Location = new Point(300, top2 + toptxt + 30);
			this._imageModeButton1.Location = new Point(340, top2 + toptxt + 30);
			this._imageModeButton2.Location = new Point(380, top2 + toptxt + 30);
			this._imageModeButton3.Location = new Point(420, top2 + toptxt + 30);
			this._imageModeButton4.Location = new Point(460, top2 + toptxt + 30);
			this._imageModeButton5.Location = new Point(500, top2 + toptxt + 30);
			this._imageModeButton6.Location = new Point(540, top2 + toptxt + 30);
			this._imageModeButton7.Location = new Point(580, top2 + toptxt + 30);
			this._imageModeButton8.Location = new Point(620, top2 + toptxt + 30);
			this._imageModeButton9.Location = new Point(660, top2 + toptxt + 30);
			this._imageModeButton0.Image = GalleNia.Properties.Resources.imageMode01;
			this._imageModeButton1.Image = GalleNia.Properties.Resources.imageMode11;
			this._imageModeButton2.Image = GalleNia.Properties.Resources.imageMode21;
			this._imageModeButton3.Image = GalleNia.Properties.Resources.imageMode31;
			this._imageModeButton4.Image = GalleNia.Properties.Resources.imageMode41;
			this._imageModeButton5.Image = GalleNia.Properties.Resources.imageMode51;
			this._imageModeButton6.Image = GalleNia.Properties.Resources.imageMode61;
			this._imageModeButton7.Image = GalleNia.Properties.Resources.imageMode71;
			this._imageModeButton8.Image = GalleNia.Properties.Resources.imageMode81;
			this._imageModeButton9.Image = GalleNia.Properties.Resources.imageMode91;
			#endregion

			#region Effect ----------------------------------------------
			this._titleEffect.AutoSize = false;
			this._titleEffect.Location = new Point(5, top3);
			this._titleEffect.Size = new Size(this.Size.Width - 10, 30);
			this._titleEffect.Big = true;
			this._iconEffect.Image = GalleNia.Properties.Resources.cache;
			this._iconEffect.Location = new Point(10, top3 + 40);
			this._iconEffect.Size = new Size(64, 64);
			this._particleModeLabel.AutoSize = true;
			this._particleModeLabel.Location = new Point(150, top3 + toptxt + 3);
			this._particleColorLabel.AutoSize = true;
			this._particleColorLabel.Location = new Point(150, top3 + toptxt + 33);
			this._particleImageLabel.AutoSize = true;
			this._particleImageLabel.Location = new Point(150, top3 + toptxt + 93);
			this._particleSizeLabel.AutoSize = true;
			this._particleSizeLabel.Location = new Point(150, top3 + toptxt + 63);
			this._particleModeCombo.Size = new Size(247, 23);
			this._particleModeCombo.Location = new Point(300, top3 + toptxt);
			this._particleColorControl.Size = new Size(247, 23);
			this._particleColorControl.Location = new Point(300, top3 + toptxt + 30);
			this._particleSizeCombo.Size = new Size(247, 23);
			this._particleSizeCombo.Location = new Point(300, top3 + toptxt + 60);
			this._particleImageButton0.Size = new Size(38, 38);
			this._particleImageButton1.Size = new Size(38, 38);
			this._particleImageButton2.Size = new Size(38, 38);
			this._particleImageButton3.Size = new Size(38, 38);
			this._particleImageButton0.Location = new Point(300, top3 + toptxt + 90);
			this._particleImageButton1.Location = new Point(340, top3 + toptxt + 90);
			this._particleImageButton2.Location = new Point(380, top3 + toptxt + 90);
			this._particleImageButton3.Location = new Point(420, top3 + toptxt + 90);
			this._particleImageButton0.Image = GalleNia.Properties.Resources.be_part0;
			this._particleImageButton1.Image = GalleNia.Properties.Resources.be_part1;
			this._particleImageButton2.Image = GalleNia.Properties.Resources.be_part2;
			this._particleImageButton3.Image = GalleNia.Properties.Resources.be_part3;
			#endregion

			#region Border ----------------------------------------------
			this._titleBorder.AutoSize = false;
			this._titleBorder.Location = new Point(5, top4);
			this._titleBorder.Size = new Size(this.Size.Width - 10, 30);
			this._titleBorder.Big = true;
			this._iconBorder.Image = GalleNia.Properties.Resources.borders;
			this._iconBorder.Location = new Point(10, top4 + 35);
			this._iconBorder.Size = new Size(64, 64);
			this._borderCheckBox.AutoSize = true;
			this._borderCheckBox.Location = new Point(150, top4 + toptxt + 3);
			this._borderWidthLabel.AutoSize = true;
			this._borderWidthLabel.Location = new Point(300, top4 + toptxt);
			this._borderColorLabel.AutoSize = true;
			this._borderColorLabel.Location = new Point(300, top4 + toptxt + 30);
			this._borderWidthNumeric.Size = new Size(247, 23);
			this._borderWidthNumeric.Location = new Point(450, top4 + toptxt);
			this._borderColorControl.Size = new Size(247, 23);
			this._borderColorControl.Location = new Point(450, top4 + toptxt + 30);
			#endregion

			this.Add(this._titleColor);
			this.Add(this._titleImage);
			this.Add(this._titleEffect);
			this.Add(this._titleBorder);
			this.Add(this._iconColor);
			this.Add(this._iconImage);
			this.Add(this._iconEffect);
			this.Add(this._iconBorder);
			this.Add(this._radioPlainColor);
			this.Add(this._radioGradientColor);
			this.Add(this._labelColor);
			this.Add(this._labelColor2);
			this.Add(this._labelGradientMode);
			this.Add(this._backColorPictureBox);
			this.Add(this._backColor2PictureBox);
			this.Add(this._gradientMode0);
			this.Add(this._gradientMode1);
			this.Add(this._gradientMode2);
			this.Add(this._gradientMode3);
			this.Add(this._imageCheckbox);
			this.Add(this._imageBrowseButton);
			this.Add(this._imageTextBox);
			this.Add(this._imageModeButton0);
			this.Add(this._imageModeButton1);
			this.Add(this._imageModeButton2);
			this.Add(this._imageModeButton3);
			this.Add(this._imageModeButton4);
			this.Add(this._imageModeButton5);
			this.Add(this._imageModeButton6);
			this.Add(this._imageModeButton7);
			this.Add(this._imageModeButton8);
			this.Add(this._imageModeButton9);

			this.Add(_particleColorLabel);
			this.Add(_particleColorControl);
			this.Add(_particleImageLabel);
			this.Add(_particleImageButton0);
			this.Add(_particleImageButton1);
			this.Add(_particleImageButton2);
			this.Add(_particleImageButton3);
			this.Add(_particleModeLabel);
			this.Add(_particleModeCombo);
			this.Add(_particleSizeLabel);
			this.Add(_particleSizeCombo);

			this.Add(_borderCheckBox);
			this.Add(_borderColorControl);
			this.Add(_borderColorLabel);
			this.Add(_borderWidthLabel);
			this.Add(_borderWidthNumeric);
		}

		#region EventHandler
		/// <summary>
		/// The numeric control is limited to 1 to 100, so a width from here is never 0; the cast
		/// drops any fraction.
		/// </summary>
		private void _borderWidthNumeric_Changed(object sender, EventArgs e) {
			_borderWidth = (int)_borderWidthNumeric.Value;
			ValuesToParameter();
			updateGUI();
		}

		private void _borderColorControl_ColorChanged(object sender, EventArgs e) {
			_borderColor = _borderColorControl.Color;
			ValuesToParameter();
			updateGUI();
		}

		private void _borderCheckBox_Clicked(object sender, EventArgs e) {
			_border = _borderCheckBox.Checked;
			ValuesToParameter();
			updateGUI();
		}

		private void _backColorPictureBox_ColorChanged(object sender, EventArgs e) {
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
			updateGUI();
		}

		private void _backColor2PictureBox_ColorChanged(object sender, EventArgs e) {
			_backColor2 = _backColor2PictureBox.Color;
			ValuesToParameter();
			updateGUI();
		}

		/// <summary>
		/// The chosen file is copied under a temp file name and only that relative name is stored,
		/// so the background no longer depends on the original location. Cancelling the dialog
		/// changes nothing, and the image flag is left as it is.
		/// </summary>
		private void _imageBrowseButton_Clicked(object sender, EventArgs e) {
			SEOpenDialog od = new SEOpenDialog();
			od.SetFilter(GalleNia.Properties.Resources.FilterImages);
			if(od.Show()){
				string fn = GeneralTool.GetTmpFilename(GeneralTool.GetFilename(od.Filename));
				GeneralTool.CopyFileOverwrite(od.Filename, GeneralTool.AddFullPath(fn));
				_image = fn;
				ValuesToParameter();
				updateGUI();
			}
		}

		/// <summary>
		/// Particle image, gradient mode and image mode buttons store their fixed index, which
		/// updateGUI uses to push that button and release the others.
		/// </summary>
		private void _particleImageButton0_Clicked(object sender, EventArgs e) {
			_particleImage = 0;
			ValuesToParameter();
			updateGUI();
		}
		private void _particleImageButton1_Clicked(object sender, EventArgs e) {
			_particleImage = 1;
			ValuesToParameter();
			updateGUI();
		}
		private void _particleImageButton2_Clicked(object sender, EventArgs e) {
			_particleImage = 2;
			ValuesToParameter();
			updateGUI();
		}
		private void _particleImageButton3_Clicked(object sender, EventArgs e) {
			_particleImage = 3;
			ValuesToParameter();
			updateGUI();
		}

		/// <summary>
		/// Stores the combo position directly, so it depends on the entry order added in SetText.
		/// </summary>
		private void _particleSizeCombo_Clicked(object sender, EventArgs e) {
			_particleSize = _particleSizeCombo.SelectedIndex;
			ValuesToParameter();
			updateGUI();
		}

		private void _particleColorControl_ColorChanged(object sender, EventArgs e) {
			_particleColor = _particleColorControl.Color;
			ValuesToParameter();
			updateGUI();
		}

		/// <summary>
		/// Choosing index 0 ("None") makes updateGUI hide the particle colour, size and image
		/// controls.
		/// </summary>
		private void _particleModeCombo_Clicked(object sender, EventArgs e) {
			_particleMode = _particleModeCombo.SelectedIndex;
			ValuesToParameter();
			updateGUI();
		}

		/// <summary>
		/// Unchecking only hides the image controls here; the stored path is cleared the next time
		/// getValues runs.
		/// </summary>
		private void _imageCheckbox_Clicked(object sender, EventArgs e) {
			_imageEnabled = _imageCheckbox.Checked;
			ValuesToParameter();
			updateGUI();
		}

		private void _gradientMode0_Clicked(object sender, EventArgs e) {
			_gradientMode = 0;
			ValuesToParameter();
			updateGUI();
		}
		private void _gradientMode1_Clicked(object sender, EventArgs e) {
			_gradientMode = 1;
			ValuesToParameter();
			updateGUI();
		}
		private void _gradientMode2_Clicked(object sender, EventArgs e) {
			_gradientMode = 2;
			ValuesToParameter();
			updateGUI();
		}
		private void _gradientMode3_Clicked(object sender, EventArgs e) {
			_gradientMode = 3;
			ValuesToParameter();
			updateGUI();
		}

		private void _imageModeButton0_Clicked(object sender, EventArgs e) {
			_imageMode = 0;
			ValuesToParameter();
			updateGUI();
		}
		private void _imageModeButton1_Clicked(object sender, EventArgs e) {
			_imageMode = 1;
			ValuesToParameter();
			updateGUI();
		}
		private void _imageModeButton2_Clicked(object sender, EventArgs e) {
			_imageMode = 2;
			ValuesToParameter();
			updateGUI();
		}
		private void _imageModeButton3_Clicked(object sender, EventArgs e) {
			_imageMode = 3;
			ValuesToParameter();
			updateGUI();
		}
		private void _imageModeButton4_Clicked(object sender, EventArgs e) {
			_imageMode = 4;
			ValuesToParameter();
			updateGUI();
		}
		private void _imageModeButton5_Clicked(object sender, EventArgs e) {
			_imageMode = 5;
			ValuesToParameter();
			updateGUI();
		}
		private void _imageModeButton6_Clicked(object sender, EventArgs e) {
			_imageMode = 6;
			ValuesToParameter();
			updateGUI();
		}
		private void _imageModeButton7_Clicked(object sender, EventArgs e) {
			_imageMode = 7;
			ValuesToParameter();
			updateGUI();
		}
		private void _imageModeButton8_Clicked(object sender, EventArgs e) {
			_imageMode = 8;
			ValuesToParameter();
			updateGUI();
		}
		private void _imageModeButton9_Clicked(object sender, EventArgs e) {
			_imageMode = 9;
			ValuesToParameter();
			updateGUI();
		}

		/// <summary>
		/// The two radio buttons are grouped with each other, so each handler only needs to set the
		/// flag; updateGUI then fixes both Checked states and shows or hides the gradient controls.
		/// </summary>
		private void _radioPlainColor_Clicked(object sender, EventArgs e) {
			_gradient = false;
			ValuesToParameter();
			updateGUI();
		}
		private void _radioGradientColor_Clicked(object sender, EventArgs e) {
			_gradient = true;
			ValuesToParameter();
			updateGUI();
		}
		#endregion

		/// <summary>
		/// Keeps the four section titles as wide as the panel minus a 5-pixel margin on each side,
		/// matching their size at creation.
		/// </summary>
		private void BG_BannerBasic_Resize(object sender, EventArgs e) {
			_titleColor.Size = new Size(this.Size.Width - 10, 30);
			_titleImage.Size = new Size(this.Size.Width - 10, 30);
			_titleEffect.Size = new Size(this.Size.Width - 10, 30);
			_titleBorder.Size = new Size(this.Size.Width - 10, 30);
		}
		#endregion

	}
}
