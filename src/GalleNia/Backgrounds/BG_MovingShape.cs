/*
 * Provides the settings panel for a moving-shape background, which has a background color, an
 * optional background image, a shape style, color, alpha and speed, and a foreground image set in
 * a separate dialog. Values are read from a ParameterParser in getValues, shown in the controls by
 * updateGUI, and written back in the same field order by setValues. setValues also pushes the
 * colors and images to MainForm. Each control handler copies its control into a field and then
 * calls ValuesToParameter. The static SetMediaList walks the same parameter sequence without
 * creating a panel, and lists the background and foreground images that are switched on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalleNia.DataHandling;

using SEForms.Forms;

namespace GalleNia.Backgrounds
{
	/// <summary>
	/// The fields mirror the parameter sequence: background RGB, image flag, image path, image
	/// mode, inner width and height, shape mode, shape RGB, alpha, speed, then the five foreground
	/// fields.
	/// </summary>
	public class BG_MovingShape : BaseBackground
	{
		private string _image;
		private System.Drawing.Color _backColor;
		private System.Drawing.Color _shapeColor;
		private float _shapeAlpha;
		private int _mode;
		private int _speed;

		private int _imageMode;
		private bool _imageEnabled;
		private int _imageInnerWidth, _imageInnerHeight;

		private string _fgImage;
		private int _fgImageMode;
		private int _fgImageWidth;
		private int _fgImageHeight;
		private bool _fgImageEnabled;

		private SEForms.Forms.SELabel _backColorLabel;
		private SEForms.Forms.SEColorControl _backColorPictureBox;
		private SEForms.Forms.SEGroupBox _imageGroupBox;
		private SEForms.Forms.SECheckBox _imageCheckBox;
		private SEForms.Forms.SEComboBox _imageModeComboBox;
		private SEForms.Forms.SELabel _modeLabel;
		private SEForms.Forms.SEButton _imageBrowseButton;
		private SEForms.Forms.SETextBox _imageTextBox;
		private SEForms.Forms.SELabel _imageLabel;
		private SEForms.Forms.SEColorControl _shapeColorPictureBox;
		private SEForms.Forms.SELabel _shapeColorLabel;
		private SEForms.Forms.SELabel _shapeAlphaLabel;
		private SEForms.Forms.SEComboBox _shapeAlphaCombo;
		private SEForms.Forms.SEComboBox _shapeModeCombo;
		private SEForms.Forms.SELabel _shapeModeLabel;
		private SEForms.Forms.SEComboBox _shapeSpeedCombo;
		private SEForms.Forms.SELabel _shapeSpeedLabel;
		private SEForms.Forms.SEButton _advancedButton;

		public BG_MovingShape()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			SetText();
		}
		
		/// <summary>
		/// InitializeComponent and SetText run before BaseBackgroundInit, so the controls exist and
		/// the combo boxes hold their items by then.
		/// </summary>
		public BG_MovingShape(SEBackground b) : base(b)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			SetText();
			BaseBackgroundInit();
		}
		
		/// <summary>
		/// Replaces the designer's placeholder texts with resource strings and fills the combo
		/// boxes. Item order matters: shape mode and speed are stored as combo indices, so
		/// reordering these AddItem calls changes the meaning of saved values.
		/// </summary>
		private void SetText()
		{
			_backColorLabel.Text = Properties.Resources.BackgroundColorLabel;
			_imageBrowseButton.Text = Properties.Resources.browseLabel;
			_imageGroupBox.Text = Properties.Resources.ImageGBLabel;
			_imageCheckBox.Text = Properties.Resources.ImageCheckBoxLabel;
			_imageLabel.Text = Properties.Resources.ImageLabel;
			_modeLabel.Text = Properties.Resources.LabelImageMode;
			_imageModeComboBox.AddItem(Properties.Resources.Center);
			_imageModeComboBox.AddItem(Properties.Resources.Tile);
			_imageModeComboBox.AddItem(Properties.Resources.Stretch);

			_shapeColorLabel.Text = Properties.Resources.ShapeColor;
			_shapeModeLabel.Text = Properties.Resources.ModeLabel;
			_shapeSpeedLabel.Text = Properties.Resources.SpeedLabel;
			_shapeAlphaLabel.Text = Properties.Resources.AlphaLabel;
			_shapeModeCombo.AddItem(Properties.Resources.Gears);
			_shapeModeCombo.AddItem(Properties.Resources.MovingShapes);
			_shapeModeCombo.AddItem(Properties.Resources.MovingShapes2);
			_shapeModeCombo.AddItem(Properties.Resources.Sun1);
			_shapeModeCombo.AddItem(Properties.Resources.Sun2);
			
			_shapeAlphaCombo.AddItem(Properties.Resources.Alpha01);
			_shapeAlphaCombo.AddItem(Properties.Resources.Alpha05);
			_shapeAlphaCombo.AddItem(Properties.Resources.Alpha08);
			_shapeAlphaCombo.AddItem(Properties.Resources.Alpha10);

			_shapeSpeedCombo.AddItem(Properties.Resources.Stopped);
			_shapeSpeedCombo.AddItem(Properties.Resources.VerySlow);
			_shapeSpeedCombo.AddItem(Properties.Resources.Slow);
			_shapeSpeedCombo.AddItem(Properties.Resources.Medium);
			_shapeSpeedCombo.AddItem(Properties.Resources.Fast);
			_shapeSpeedCombo.AddItem(Properties.Resources.VeryFast);
			
			_advancedButton.Text = Properties.Resources.advancedSettingsButtonText;
		}
		
		/// <summary>
		/// The defaults map onto combo items: mode 0 is the first shape entry, speed 3 is the
		/// fourth speed entry, and alpha 0.5 selects the second alpha entry.
		/// </summary>
		protected override void initValues()
		{
			_backColor = Color.FromArgb(255, 255, 255);
			_shapeColor = Color.FromArgb(0, 0, 0);
			_shapeAlpha = 0.5f;
			_mode = 0;
			_speed = 3;
		}
		
		protected override void updateGUI()
		{
			_backColorPictureBox.Color = _backColor;
			_shapeColorPictureBox.Color = _shapeColor;

			// The text box is left as it is when no image path has been loaded.
			if (_image != null)
			{
				_imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
			}
			
			// The image mode and alpha are selected by item text through the Convert helpers,
			// while shape mode and speed are selected by index.
			_imageModeComboBox.SelectedItem = ConvertMode(_imageMode);
			_shapeAlphaCombo.SelectedItem = ConvertAlpha(_shapeAlpha);

			_shapeModeCombo.SelectedIndex = _mode;
			_shapeSpeedCombo.SelectedIndex = _speed;

			
			_imageCheckBox.Checked = _imageEnabled;
			_imageLabel.Enabled = _imageEnabled;
			_imageBrowseButton.Enabled = _imageEnabled;
			_imageTextBox.Enabled = _imageEnabled;
			_imageModeComboBox.Enabled = _imageEnabled;
			_modeLabel.Enabled = _imageEnabled;
		}

		/// <summary>
		/// Reads must keep the order setValues writes, because each Get call takes the next value
		/// from the parser.
		/// </summary>
		protected override void getValues(ParameterParser p)
		{
			int r, g, b;

			r = p.GetInt();
			g = p.GetInt();
			b = p.GetInt();

			_imageEnabled = false;
			if (p.GetInt() == 1)
			{
				_imageEnabled = true;
			}
			// The path is read even when the image is disabled, so the parser stays aligned for
			// the fields that follow; the stored path is then blanked.
			_image = p.GetPath();
			if (!_imageEnabled)
			{
				_image = "";
			}

			_imageMode = p.GetInt();
			
			_imageInnerWidth = p.GetInt();
			_imageInnerHeight = p.GetInt();
			
			_backColor = Color.FromArgb(r,g,b);
			
			_mode = p.GetInt();
			
			r = p.GetInt();
			g = p.GetInt();
			b = p.GetInt();
			_shapeColor = Color.FromArgb(r, g, b);
			
			_shapeAlpha = p.GetFloat();
			
			_speed = p.GetInt();
			
			_fgImageEnabled = (p.GetInt() == 1);
			_fgImage = p.GetPath();
			_fgImageMode = p.GetInt();
			_fgImageWidth = p.GetInt();
			_fgImageHeight = p.GetInt();
		}

		/// <summary>
		/// The image mode is taken from the combo box here rather than from a handler, because the
		/// combo's handler only calls ValuesToParameter.
		/// </summary>
		protected override void setValues(ParameterParser p)
		{
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);

			p.SetBool(_imageEnabled);
			p.SetString(_image);

			_imageMode = ConvertMode(_imageModeComboBox.SelectedItem);
			p.SetInt(_imageMode);

			p.SetInt(_imageInnerWidth);
			p.SetInt(_imageInnerHeight);

			p.SetInt(_mode);

			p.SetInt(_shapeColor.R);
			p.SetInt(_shapeColor.G);
			p.SetInt(_shapeColor.B);

			p.SetFloat(_shapeAlpha);

			p.SetInt(_speed);

			if (_fgImageEnabled)
			{
				p.SetInt(1);
			}
			else
			{
				p.SetInt(0);
			}
			p.SetString(_fgImage);
			p.SetInt(_fgImageMode);
			p.SetInt(_fgImageWidth);
			p.SetInt(_fgImageHeight);
			
			// Disabled images reach setBackColor as null, while their stored paths are still
			// written to the parameters above.
			string advFile = null;
			string imgFile = null;
			if (_imageEnabled)
			{
				imgFile = _image;
			}
			if (_fgImageEnabled)
			{
				advFile = _fgImage;
			}
			MainForm.Instance().setBackColor(_backColor, imgFile, _imageInnerWidth, _imageInnerHeight, _imageMode, advFile, _fgImageWidth, _fgImageHeight, _fgImageMode);
		}
		
		/// <summary>
		/// Maps a stored image mode index to its combo text, for example 1 becomes the Tile string;
		/// any other index yields a marker that matches no item.
		/// </summary>
		private string ConvertMode(int r)
		{
			if (r == 0)
				return Properties.Resources.Center;
			if (r == 1)
				return Properties.Resources.Tile;
			if (r == 2)
				return Properties.Resources.Stretch;
			return "<UNKNOWN>";
		}
		
		/// <summary>
		/// Inverse of the index mapping; text that matches none of the three items falls back to 0,
		/// the center mode.
		/// </summary>
		private int ConvertMode(string r)
		{
			if (r == Properties.Resources.Center)
				return 0;
			if (r == Properties.Resources.Tile)
				return 1;
			if (r == Properties.Resources.Stretch)
				return 2;
			return 0;
		}
		
		/// <summary>
		/// Only exact 0.1, 0.5 and 0.8 get their own entries; any other value, such as 0.3, is
		/// shown as the last alpha entry.
		/// </summary>
		private string ConvertAlpha(float r)
		{
			if (r == 0.1f)
				return Properties.Resources.Alpha01;
			if (r == 0.5f)
				return Properties.Resources.Alpha05;
			if (r == 0.8f)
				return Properties.Resources.Alpha08;
			return Properties.Resources.Alpha10;
		}
		
		/// <summary>
		/// Unrecognized text maps to full opacity, 1.
		/// </summary>
		private float ConvertAlpha(string r)
		{
			if (r == Properties.Resources.Alpha01)
				return 0.1f;
			if (r == Properties.Resources.Alpha05)
				return 0.5f;
			if (r == Properties.Resources.Alpha08)
				return 0.8f;
			return 1;
		}

		/// <summary>
		/// Reads through the foreground path in the same order as getValues, because only position
		/// locates each field; the trailing foreground mode and size are not needed.
		/// </summary>
		public static void SetMediaList(SEBackground b)
		{
			ParameterParser p = new ParameterParser(b.Parameters);

			Color c = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());

			bool enableImage = (p.GetInt() == 1);
			string imagePath = p.GetPath();
			int imageMode = p.GetInt();
			int innerImageWidth = p.GetInt();
			int innerImageHeight = p.GetInt();

			int mode = p.GetInt();

			Color shapeColor = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
			float shapeAlpha = p.GetFloat();
			int speed = p.GetInt();
			
			bool advImgEnabled = (p.GetInt() == 1);
			string advImg = p.GetPath();
			
			// The media list is rebuilt from scratch, so it holds only images that are enabled
			// now.
			b.ClearMediaList();
			if (enableImage)
			{
				b.AddToMediaList(imagePath);
			}
			
			if (advImgEnabled)
			{
				b.AddToMediaList(advImg);
			}
		}
		
		private void _backColorPictureBox_ColorChanged(object sender, System.EventArgs e)
		{
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
		}
		
		private void _imageBrowseButton_Click(object sender, System.EventArgs e)
		{
			SEOpenDialog dlg = new SEOpenDialog();
			dlg.SetFilter(Properties.Resources.FilterImages);
			if (dlg.Show())
			{
				string filename = GeneralTool.GetFilename(dlg.Filename);
				// The resized copy's dimensions become the inner image size passed to
				// setBackColor; the text box shows the chosen file's name, while _image points to
				// the temporary copy.
				GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(dlg.Filename, filename, false, 1024);
				string ret = info.filename;
				_imageInnerHeight = info.h;
				_imageInnerWidth = info.w;
				_imageTextBox.Text = filename;
				_image = GeneralTool.GetTmpFilename(ret);
				ValuesToParameter();
			}
		}
		
		/// <summary>
		/// Enables or disables the image controls so that they follow the checkbox, in the same way
		/// updateGUI does.
		/// </summary>
		private void _imageCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			_imageEnabled = _imageCheckBox.Checked;
			
			_imageLabel.Enabled = _imageEnabled;
			_imageBrowseButton.Enabled = _imageEnabled;
			_imageTextBox.Enabled = _imageEnabled;
			_imageModeComboBox.Enabled = _imageEnabled;
			_modeLabel.Enabled = _imageEnabled;
			ValuesToParameter();
		}
		
		private void _imageModeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ValuesToParameter();
		}
		
		private void _shapeColorPictureBox_ColorChanged(object sender, System.EventArgs e)
		{
			_shapeColor = _shapeColorPictureBox.Color;
			ValuesToParameter();
		}
		
		private void _shapeSpeedCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_speed = _shapeSpeedCombo.SelectedIndex;
			ValuesToParameter();
		}
		
		private void _shapeModeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_mode = _shapeModeCombo.SelectedIndex;
			ValuesToParameter();
		}
		
		private void _shapeAlphaCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_shapeAlpha = ConvertAlpha(_shapeAlphaCombo.SelectedItem.ToString());
			ValuesToParameter();
		}
		
		/// <summary>
		/// The dialog is preloaded with the current foreground settings, and they are copied back
		/// only when it returns true.
		/// </summary>
		private void _advancedButton_Click(object sender, System.EventArgs e)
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
		/// The combo boxes' Clicked events are wired to the SelectedIndexChanged handlers. The
		/// label and button texts set here are overwritten later by SetText.
		/// </summary>
		private void InitializeComponent()
		{
			this._backColorLabel = new SEForms.Forms.SELabel();
			this._backColorPictureBox = new SEForms.Forms.SEColorControl();
			this._imageGroupBox = new SEForms.Forms.SEGroupBox();
			this._imageModeComboBox = new SEForms.Forms.SEComboBox();
			this._modeLabel = new SEForms.Forms.SELabel();
			this._imageBrowseButton = new SEForms.Forms.SEButton();
			this._imageTextBox = new SEForms.Forms.SETextBox();
			this._imageLabel = new SEForms.Forms.SELabel();
			this._imageCheckBox = new SEForms.Forms.SECheckBox();
			this._shapeColorPictureBox = new SEForms.Forms.SEColorControl();
			this._shapeColorLabel = new SEForms.Forms.SELabel();
			this._shapeAlphaLabel = new SEForms.Forms.SELabel();
			this._shapeAlphaCombo = new SEForms.Forms.SEComboBox();
			this._shapeModeCombo = new SEForms.Forms.SEComboBox();
			this._shapeModeLabel = new SEForms.Forms.SELabel();
			this._shapeSpeedCombo = new SEForms.Forms.SEComboBox();
			this._shapeSpeedLabel = new SEForms.Forms.SELabel();
			this._advancedButton = new SEForms.Forms.SEButton();

			// _backColorLabel
			this._backColorLabel.AutoSize = true;
			this._backColorLabel.Location = new System.Drawing.Point(13, 11);
			this._backColorLabel.Size = new System.Drawing.Size(95, 13);
			this._backColorLabel.Text = "Background Color:";

			// _backColorPictureBox
			this._backColorPictureBox.Location = new System.Drawing.Point(151, 11);
			this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
			this._backColorPictureBox.ColorChanged += new EventHandler(this._backColorPictureBox_ColorChanged);

			// _imageGroupBox
			this._imageGroupBox.Add(this._imageModeComboBox);
			this._imageGroupBox.Add(this._modeLabel);
			this._imageGroupBox.Add(this._imageBrowseButton);
			this._imageGroupBox.Add(this._imageTextBox);
			this._imageGroupBox.Add(this._imageLabel);
			this._imageGroupBox.Add(this._imageCheckBox);
			this._imageGroupBox.Location = new System.Drawing.Point(294, 6);
			this._imageGroupBox.Size = new System.Drawing.Size(333, 101);
			this._imageGroupBox.Text = "Background Image";

			// _imageModeComboBox
			this._imageModeComboBox.Location = new System.Drawing.Point(83, 69);
			this._imageModeComboBox.Size = new System.Drawing.Size(163, 21);
			this._imageModeComboBox.Clicked += new EventHandler(_imageModeComboBox_SelectedIndexChanged);
			
			// _modeLabel
			this._modeLabel.AutoSize = true;
			this._modeLabel.Location = new System.Drawing.Point(7, 72);
			this._modeLabel.Size = new System.Drawing.Size(37, 13);
			this._modeLabel.Text = "Mode:";

			// _imageBrowseButton
			this._imageBrowseButton.Location = new System.Drawing.Point(252, 39);
			this._imageBrowseButton.Size = new System.Drawing.Size(75, 23);
			this._imageBrowseButton.Text = "Browse...";
			this._imageBrowseButton.Clicked += new EventHandler(this._imageBrowseButton_Click);

			// _imageTextBox
			this._imageTextBox.Location = new System.Drawing.Point(83, 41);
			this._imageTextBox.ReadOnly = true;
			this._imageTextBox.Size = new System.Drawing.Size(163, 20);

			// _imageLabel
			this._imageLabel.AutoSize = true;
			this._imageLabel.Location = new System.Drawing.Point(7, 44);
			this._imageLabel.Size = new System.Drawing.Size(39, 13);
			this._imageLabel.Text = "Image:";

			// _imageCheckBox
			this._imageCheckBox.AutoSize = true;
			this._imageCheckBox.Location = new System.Drawing.Point(7, 20);
			this._imageCheckBox.Size = new System.Drawing.Size(89, 17);
			this._imageCheckBox.Text = "Use a picture";
			this._imageCheckBox.Clicked += new EventHandler(this._imageCheckBox_CheckedChanged);

			// _shapeColorPictureBox
			this._shapeColorPictureBox.Location = new System.Drawing.Point(151, 40);
			this._shapeColorPictureBox.Size = new System.Drawing.Size(109, 21);
			this._shapeColorPictureBox.ColorChanged += new EventHandler(this._shapeColorPictureBox_ColorChanged);

			// _shapeColorLabel
			this._shapeColorLabel.AutoSize = true;
			this._shapeColorLabel.Location = new System.Drawing.Point(13, 40);
			this._shapeColorLabel.Size = new System.Drawing.Size(95, 13);
			this._shapeColorLabel.Text = "Background Color:";

			// _shapeAlphaLabel
			this._shapeAlphaLabel.AutoSize = true;
			this._shapeAlphaLabel.Location = new System.Drawing.Point(13, 67);
			this._shapeAlphaLabel.Size = new System.Drawing.Size(95, 13);
			this._shapeAlphaLabel.Text = "Background Color:";

			// _shapeAlphaCombo
			this._shapeAlphaCombo.Location = new System.Drawing.Point(151, 64);
			this._shapeAlphaCombo.Size = new System.Drawing.Size(120, 21);
			this._shapeAlphaCombo.Clicked += new EventHandler(this._shapeAlphaCombo_SelectedIndexChanged);

			// _shapeModeCombo
			this._shapeModeCombo.Location = new System.Drawing.Point(151, 91);
			this._shapeModeCombo.Size = new System.Drawing.Size(120, 21);
			this._shapeModeCombo.Clicked += new EventHandler(this._shapeModeCombo_SelectedIndexChanged);

			// _shapeModeLabel
			this._shapeModeLabel.AutoSize = true;
			this._shapeModeLabel.Location = new System.Drawing.Point(13, 94);
			this._shapeModeLabel.Size = new System.Drawing.Size(95, 13);
			this._shapeModeLabel.Text = "Background Color:";

			// _shapeSpeedCombo
			this._shapeSpeedCombo.Location = new System.Drawing.Point(151, 118);
			this._shapeSpeedCombo.Size = new System.Drawing.Size(120, 21);
			this._shapeSpeedCombo.Clicked += new EventHandler(this._shapeSpeedCombo_SelectedIndexChanged);

			// _shapeSpeedLabel
			this._shapeSpeedLabel.AutoSize = true;
			this._shapeSpeedLabel.Location = new System.Drawing.Point(13, 121);
			this._shapeSpeedLabel.Size = new System.Drawing.Size(95, 13);
			this._shapeSpeedLabel.Text = "Background Color:";

			// _advancedButton
			this._advancedButton.Location = new System.Drawing.Point(420, 116);
			this._advancedButton.Size = new System.Drawing.Size(207, 23);
			this._advancedButton.Text = "button1";
			this._advancedButton.Clicked += new EventHandler(this._advancedButton_Click);

			Add(this._advancedButton);
			Add(this._shapeSpeedCombo);
			Add(this._shapeSpeedLabel);
			Add(this._shapeModeCombo);
			Add(this._shapeModeLabel);
			Add(this._shapeAlphaCombo);
			Add(this._shapeAlphaLabel);
			Add(this._shapeColorPictureBox);
			Add(this._shapeColorLabel);
			Add(this._imageGroupBox);
			Add(this._backColorPictureBox);
			Add(this._backColorLabel);
			this.Size = new System.Drawing.Size(658, 227);
		}
		
		public static int BASE_BACKGROUND_ID = 80;
	}
}
