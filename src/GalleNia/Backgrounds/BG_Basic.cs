/*
 * Provides the settings panel for a basic background: a background color, an optional image with
 * mode, ripple, rotate and scale choices, and a foreground image edited in an advanced dialog.
 * getValues reads a fixed sequence of values from a ParameterParser into fields, and updateGUI
 * copies those fields onto the controls. setValues writes the same fields back in the same order,
 * then sends them to MainForm for a preview. Every control handler updates a field and then calls
 * the inherited ValuesToParameter. The static SetMediaList walks the same sequence to collect the
 * image paths in use, so all three readers and writers must keep one layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalleNia.DataHandling;
using SEForms.Forms;
using f = GalleNia.Properties.Resources;


namespace GalleNia.Backgrounds
{
	public class BG_Basic : BaseBackground
	{
		public static int BASE_BACKGROUND_ID = 0;

		/// <summary>
		/// Image path as loaded or picked; getValues sets it to empty whenever the image flag is
		/// not 1.
		/// </summary>
		private string _image;
		private Color _backColor;
		/// <summary>
		/// 0, 1 or 2 for Center, Tile and Stretch, as mapped by the ConvertMode pair.
		/// </summary>
		private int _imageMode;
		/// <summary>
		/// Ripple level 0, 10, 50 or 100 when written from the combo box; loaded values can be
		/// anything and are bucketed on display.
		/// </summary>
		private int _doRipple;
		/// <summary>
		/// Signed rotation value; negatives match the Left entries and positives the Right entries,
		/// e.g. -50 is LeftSlow and 200 is RightVeryFast.
		/// </summary>
		private int _rotateSpeed;
		/// <summary>
		/// Scale value where a larger number maps to a slower label: 4000 Slow, 1500 Medium, 500
		/// Fast, 0 Off.
		/// </summary>
		private int _scaleSpeed;
		private bool _imageEnabled;
		/// <summary>
		/// Width and height returned by the resize step when an image is browsed; no control edits
		/// them.
		/// </summary>
		private int _imageInnerWidth;
		private int _imageInnerHeight;
		/// <summary>
		/// Foreground image settings change only through the advanced dialog, yet they are saved
		/// and previewed together with the background values.
		/// </summary>
		private string _fgImage;
		private int _fgImageMode;
		private int _fgImageWidth;
		private int _fgImageHeight;
		private bool _fgImageEnabled;

		private SELabel _backColorLabel;
		private SEColorControl _backColorPictureBox;
		private SEGroupBox _imageGroupBox;
		private SECheckBox _imageCheckBox;
		private SEComboBox _imageModeComboBox;
		private SELabel _modeLabel;
		private SEButton _imageBrowseButton;
		private SETextBox _imageTextBox;
		private SELabel _imageLabel;
		private SEComboBox _rotateComboBox;
		private SELabel _rotateLabel;
		private SEComboBox _rippleComboBox;
		private SELabel _rippleLabel;
		private SEComboBox _scaleComboBox;
		private SELabel _scaleLabel;
		private SEButton _advancedButton;


		public BG_Basic ()
		{
			InitializeComponent();
			SetText();
		}

		/// <summary>
		/// SetText fills the combo boxes before BaseBackgroundInit runs, so their items already
		/// exist when values are selected by text.
		/// </summary>
		public BG_Basic (SEBackground b) : base(b)
		{
			InitializeComponent();
			SetText();
			BaseBackgroundInit();
		}

		public static void OnLoad()
		{
		}

		/// <summary>
		/// The Convert methods match combo entries by their text, not their index, so the order of
		/// AddItem calls sets only the display order.
		/// </summary>
		private void SetText()
		{
			_backColorLabel.Text = f.BackgroundColorLabel;
			_imageBrowseButton.Text = f.browseLabel;
			_imageGroupBox.Text = f.ImageGBLabel;
			_imageCheckBox.Text = f.ImageCheckBoxLabel;
			_imageLabel.Text = f.ImageLabel;
			_rotateLabel.Text = f.RotateLabel;
			_scaleLabel.Text = f.ScaleLabel;
			_modeLabel.Text = f.LabelImageMode;
			_rippleLabel.Text = f.RippleLabel;

			_imageModeComboBox.AddItem(f.Center);
			_imageModeComboBox.AddItem(f.Tile);
			_imageModeComboBox.AddItem(f.Stretch);
			
			_rippleComboBox.AddItem(f.Off);
			_rippleComboBox.AddItem(f.Slow);
			_rippleComboBox.AddItem(f.Medium);
			_rippleComboBox.AddItem(f.Fast);
			
			_rotateComboBox.AddItem(f.Off);
			_rotateComboBox.AddItem(f.LeftVerySlow);
			_rotateComboBox.AddItem(f.LeftSlow);
			_rotateComboBox.AddItem(f.LeftFast);
			_rotateComboBox.AddItem(f.LeftVeryFast);
			_rotateComboBox.AddItem(f.RightVerySlow);
			_rotateComboBox.AddItem(f.RightSlow);
			_rotateComboBox.AddItem(f.RightFast);
			_rotateComboBox.AddItem(f.RightVeryFast);

			_scaleComboBox.AddItem(f.Off);
			_scaleComboBox.AddItem(f.Slow);
			_scaleComboBox.AddItem(f.Medium);
			_scaleComboBox.AddItem(f.Fast);

			_advancedButton.Text = f.advancedSettingsButtonText;
		}

		/// <summary>
		/// Default state is opaque white with an empty image path; the numeric fields keep their
		/// zero defaults, which map to Center and Off.
		/// </summary>
		protected override void initValues()
		{
			_backColor = Color.FromArgb(255, 255, 255);
			_image = "";
		}

		protected override void updateGUI()
		{
			_backColorPictureBox.Color = _backColor;

			// The text box shows the path without its timestamp part and is left unchanged when
			// the path is null.
			if (_image != null)
			{
				_imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
			}

			// A stored value that has no matching label gives "<UNKNOWN>", which matches no combo
			// item.
			_rippleComboBox.SelectedItem = ConvertRipple(_doRipple);
			_rotateComboBox.SelectedItem = ConvertRotate(_rotateSpeed);
			_scaleComboBox.SelectedItem = ConvertScale(_scaleSpeed);
			_imageModeComboBox.SelectedItem = ConvertMode(_imageMode);

			// This enable set must stay the same as the one in _imageCheckBox_CheckedChanged.
			_imageCheckBox.Checked = _imageEnabled;
			_rippleLabel.Enabled = _imageEnabled;
			_rippleComboBox.Enabled = _imageEnabled;
			_scaleLabel.Enabled = _imageEnabled;
			_scaleComboBox.Enabled = _imageEnabled;
			_rotateLabel.Enabled = _imageEnabled;
			_rotateComboBox.Enabled = _imageEnabled;
			_imageLabel.Enabled = _imageEnabled;
			_imageBrowseButton.Enabled = _imageEnabled;
			_imageTextBox.Enabled = _imageEnabled;
			_imageModeComboBox.Enabled = _imageEnabled;
			_modeLabel.Enabled = _imageEnabled;
		}
		
		/// <summary>
		/// Read order is R, G, B, image flag, image path, mode, ripple, rotate, scale, inner width,
		/// inner height, then the foreground flag, path, mode, width and height.
		/// </summary>
		protected override void getValues(ParameterParser p)
		{
			int r = p.GetInt();
			int g = p.GetInt();
			int b = p.GetInt();

			_imageEnabled = false;

			int req = p.GetInt();
			// Only exactly 1 enables the image; 0, 2 or -1 all leave it disabled.
			if (req == 1)
			{
				_imageEnabled = true;
			}

			_image = p.GetPath();
			if (!_imageEnabled)
			{
				_image = "";
			}

			_imageMode = p.GetInt();
			_doRipple = p.GetInt();
			_rotateSpeed = p.GetInt();
			_scaleSpeed = p.GetInt();
			_imageInnerWidth = p.GetInt();
			_imageInnerHeight = p.GetInt();

			_backColor = Color.FromArgb(r, g, b);

			req = p.GetInt();
			_fgImageEnabled = (req == 1);
			_fgImage = p.GetPath();
			_fgImageMode = p.GetInt();
			_fgImageWidth = p.GetInt();
			_fgImageHeight = p.GetInt();
		}

		/// <summary>
		/// Writes in the same order that getValues and SetMediaList read.
		/// </summary>
		protected override void setValues(ParameterParser p)
		{
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);

			p.SetBool(_imageEnabled);

			p.SetString(_image);

			// The combo boxes are the source for these four values, so whatever is selected
			// overrides what getValues loaded.
			_imageMode = ConvertMode(_imageModeComboBox.SelectedItem);
			_doRipple = ConvertRipple(_rippleComboBox.SelectedItem);
			_rotateSpeed = ConvertRotate(_rotateComboBox.SelectedItem);
			_scaleSpeed = ConvertScale(_scaleComboBox.SelectedItem);

			p.SetInt(_imageMode);
			p.SetInt(_doRipple);
			p.SetInt(_rotateSpeed);
			p.SetInt(_scaleSpeed);
			p.SetInt(_imageInnerWidth);
			p.SetInt(_imageInnerHeight);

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

			//for preview
			string image = null;
			string fgImage = null;
			// Disabled images go to the preview as null instead of their stored path.
			if (_imageEnabled)
			{
				image = _image;
			}

			if (_fgImageEnabled)
			{
				fgImage = _fgImage;
			}
			MainForm.Instance().setBackColor(_backColor, image, _imageInnerWidth, _imageInnerHeight, _imageMode, fgImage, _fgImageWidth, _fgImageHeight, _fgImageMode);
		}

		/// <summary>
		/// Matches exact values only, e.g. 30 gives "&lt;UNKNOWN&gt;" rather than a nearby speed.
		/// </summary>
		private string ConvertRotate (int r)
		{
			if (r == 0)
			{
				return f.Off;
			}
			else if (r == -20)
			{
				return f.LeftVerySlow;
			}
			else if (r == -50)
			{
				return f.LeftSlow;
			}
			else if (r == -100)
			{
				return f.LeftFast;
			}
			else if (r == -200)
			{
				return f.LeftVeryFast;
			}
			else if (r == 20)
			{
				return f.RightVerySlow;
			}
			else if (r == 50)
			{
				return f.RightSlow;
			}
			else if (r == 100)
			{
				return f.RightFast;
			}
			else if (r == 200)
			{
				return f.RightVeryFast;
			}
			
			return "<UNKNOWN>";
		}

		/// <summary>
		/// Any text not in the list, including a null selection, maps to 0 (Off).
		/// </summary>
		private int ConvertRotate (string r)
		{
			if (r == f.Off)
			{
				return 0;
			}
			else if (r == f.LeftVerySlow)
			{
				return -20;
			}
			else if (r == f.LeftSlow)
			{
				return -50;
			}
			else if (r == f.LeftFast)
			{
				return -100;
			}
			else if (r == f.LeftVeryFast)
			{
				return -200;
			}
			else if (r == f.RightVerySlow)
			{
				return 20;
			}
			else if (r == f.RightSlow)
			{
				return 50;
			}
			else if (r == f.RightFast)
			{
				return 100;
			}
			else if (r == f.RightVeryFast)
			{
				return 200;
			}
			
			return 0;
		}

		/// <summary>
		/// Buckets by upper bound rather than exact value: 30 gives Medium, 5 or any negative value
		/// gives Slow, and anything above 100 gives "&lt;UNKNOWN&gt;".
		/// </summary>
		private string ConvertRipple(int r)
		{
			if (r == 0)
			{
				return f.Off;
			}
			else if (r <= 10)
			{
				return f.Slow;
			}
			else if (r <= 50)
			{
				return f.Medium;
			}
			else if (r <= 100)
			{
				return f.Fast;
			}

			return "<UNKNOWN>";
		}

		/// <summary>
		/// Unmatched text maps to 0, so a missing selection saves ripple as Off.
		/// </summary>
		private int ConvertRipple(string r)
		{
			if (r == f.Off)
			{
				return 0;
			}
			else if (r == f.Slow)
			{
				return 10;
			}
			else if (r == f.Medium)
			{
				return 50;
			}
			else if (r == f.Fast)
			{
				return 100;
			}

			return 0;
		}

		/// <summary>
		/// Exact match only; larger numbers correspond to the slower labels.
		/// </summary>
		private string ConvertScale(int r)
		{
			if (r == 0)
			{
				return f.Off;
			}
			else if (r == 4000)
			{
				return f.Slow;
			}
			else if (r == 1500)
			{
				return f.Medium;
			}
			else if (r == 500)
			{
				return f.Fast;
			}

			return "<UNKNOWN>";
		}

		private int ConvertScale(string r)
		{
			if (r == f.Off)
			{
				return 0;
			}
			else if (r == f.Slow)
			{
				return 4000;
			}
			else if (r == f.Medium)
			{
				return 1500;
			}
			else if (r == f.Fast)
			{
				return 500;
			}

			return 0;
		}

		private string ConvertMode(int r)
		{
			if (r == 0)
			{
				return f.Center;
			}
			else if (r == 1)
			{
				return f.Tile;
			}
			else if (r == 2)
			{
				return f.Stretch;
			}

			return "<UNKNOWN>";
		}

		/// <summary>
		/// Unmatched text falls back to 0, which is Center.
		/// </summary>
		private int ConvertMode(string r)
		{
			if (r == f.Center)
			{
				return 0;
			}
			else if (r == f.Tile)
			{
				return 1;
			}
			else if (r == f.Stretch)
			{
				return 2;
			}

			return 0;
		}

		
		/// <summary>
		/// Re-parses the stored parameters without an instance, so it must skip fields in the same
		/// order that getValues reads them.
		/// </summary>
		public static void SetMediaList(SEBackground b)
		{
			ParameterParser p = new ParameterParser(b.Parameters);
			Color color = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
			bool imageOn = (p.GetInt() == 1);
			string image = p.GetPath();
			// These six reads pass over mode, ripple, rotate, scale, inner width and inner height.
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			bool fgImageOn = (p.GetInt() == 1);
			string fgImage = p.GetPath();

			// The list is rebuilt from scratch, holding zero, one or two paths depending on the
			// two flags.
			b.ClearMediaList();
			if (imageOn)
			{
				b.AddToMediaList(image);
			}

			if (fgImageOn)
			{
				b.AddToMediaList(fgImage);
			}
		}

		/// <summary>
		/// Connected to the color control's ColorChanged event, not to a button.
		/// </summary>
		private void _chooseButton_Click(object sender, EventArgs e)
		{
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
		}

		/// <summary>
		/// Only a confirmed dialog changes anything. The chosen file is resized with a limit
		/// argument of 1024, the resulting size becomes the inner width and height, and the path
		/// stored is the temporary name of the resized file.
		/// </summary>
		private void _imageBrowseButton_Click(object sender, EventArgs e)
		{
			SEOpenDialog o = new SEOpenDialog();
			o.SetFilter(f.FilterImages);

			if (o.Show())
			{
				string image = GeneralTool.GetFilename(o.Filename);
				GeneralTool.TImageInfo im = GeneralTool.ResizeImageEx(o.Filename, image, false, 1024);
				string x = im.filename;
				_imageInnerHeight = im.h;
				_imageInnerWidth = im.w;
				_imageTextBox.Text = image;
				_image = GeneralTool.GetTmpFilename(x);
				ValuesToParameter();
			}
		}

		/// <summary>
		/// Toggles the same controls as updateGUI and then records the new state at once.
		/// </summary>
		private void _imageCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			_imageEnabled = _imageCheckBox.Checked;
			_rippleLabel.Enabled = _imageEnabled;
			_rippleComboBox.Enabled = _imageEnabled;
			_scaleLabel.Enabled = _imageEnabled;
			_scaleComboBox.Enabled = _imageEnabled;
			_rotateLabel.Enabled = _imageEnabled;
			_rotateComboBox.Enabled = _imageEnabled;
			_imageLabel.Enabled = _imageEnabled;
			_imageBrowseButton.Enabled = _imageEnabled;
			_imageTextBox.Enabled = _imageEnabled;
			_imageModeComboBox.Enabled = _imageEnabled;
			_modeLabel.Enabled = _imageEnabled;

			ValuesToParameter();
		}
		
		private void _imageModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ValuesToParameter();
		}

		private void _rippleComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ValuesToParameter();
		}

		private void _rotateComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ValuesToParameter();
		}

		private void _scaleComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ValuesToParameter();
		}

		private void _imageButton_Click(object sender, EventArgs e)
		{
			SEOpenDialog d = new SEOpenDialog();
			d.SetFilter(f.FilterImages);
			if (d.Show())
			{
				string image = GeneralTool.GetFilename(d.Filename);
				GeneralTool.TImageInfo x = GeneralTool.ResizeImageEx(d.Filename, image, true);
				string y = x.filename;
				_image = GeneralTool.GetTmpFilename(y);
				_imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
				ValuesToParameter();
			}
		}

		/// <summary>
		/// The dialog works on copies; the fields change only when ShowModal returns true, so
		/// cancelling keeps the previous foreground settings.
		/// </summary>
		private void _advancedButton_Click(object sender, EventArgs e)
		{
			StdAdvancedDlg d = new StdAdvancedDlg();
			d.ForegroundImage = _fgImage;
			d.ForegroundImageHeight = _fgImageHeight;
			d.ForegroundImageWidth = _fgImageWidth;
			d.ForegroundImageEnabled = _fgImageEnabled;
			d.ForegroundImageMode = _fgImageMode;

			if (d.ShowModal())
			{
				_fgImage = d.ForegroundImage;
				_fgImageEnabled = d.ForegroundImageEnabled;
				_fgImageHeight = d.ForegroundImageHeight;
				_fgImageWidth = d.ForegroundImageWidth;
				_fgImageMode = d.ForegroundImageMode;
				ValuesToParameter();
			}
		}

		/// <summary>
		/// Combo boxes signal through Clicked, routed to the SelectedIndexChanged handlers, while
		/// the color control signals through ColorChanged.
		/// </summary>
		private void InitializeComponent()
		{
			this._backColorLabel = new SELabel();
			this._backColorPictureBox = new SEColorControl();
			this._imageGroupBox = new SEGroupBox();
			this._scaleComboBox = new SEComboBox();
			this._scaleLabel = new SELabel();
			this._rotateComboBox = new SEComboBox();
			this._rotateLabel = new SELabel();
			this._rippleComboBox = new SEComboBox();
			this._rippleLabel = new SELabel();
			this._imageModeComboBox = new SEComboBox();
			this._modeLabel = new SELabel();
			this._imageBrowseButton = new SEButton();
			this._imageTextBox = new SETextBox();
			this._imageLabel = new SELabel();
			this._imageCheckBox = new SECheckBox();
			this._advancedButton = new SEButton();

			this._backColorLabel.AutoSize = true;
			this._backColorLabel.Location = new Point(13, 11);
			this._backColorLabel.Size = new Size(95, 13);

			this._backColorPictureBox.Location = new Point(114, 11);
			this._backColorPictureBox.Size = new Size(109, 21);
			this._backColorPictureBox.ColorChanged += new EventHandler(this._chooseButton_Click);

			this._imageGroupBox.Add(this._scaleComboBox);
			this._imageGroupBox.Add(this._scaleLabel);
			this._imageGroupBox.Add(this._rotateComboBox);
			this._imageGroupBox.Add(this._rotateLabel);
			this._imageGroupBox.Add(this._rippleComboBox);
			this._imageGroupBox.Add(this._rippleLabel);
			this._imageGroupBox.Add(this._imageModeComboBox);
			this._imageGroupBox.Add(this._modeLabel);
			this._imageGroupBox.Add(this._imageBrowseButton);
			this._imageGroupBox.Add(this._imageTextBox);
			this._imageGroupBox.Add(this._imageLabel);
			this._imageGroupBox.Add(this._imageCheckBox);
			this._imageGroupBox.Location = new Point(16, 35);
			this._imageGroupBox.Size = new Size(333, 179);

			this._scaleComboBox.Location = new Point(98, 152);
			this._scaleComboBox.Size = new Size(148, 21);
			this._scaleComboBox.Clicked += new EventHandler(this._scaleComboBox_SelectedIndexChanged);

			this._scaleLabel.AutoSize = true;
			this._scaleLabel.Location = new Point(7, 155);
			this._scaleLabel.Size = new Size(37, 13);

			this._rotateComboBox.Location = new Point(98, 123);
			this._rotateComboBox.Size = new Size(148, 21);
			this._rotateComboBox.Clicked += new EventHandler(this._rotateComboBox_SelectedIndexChanged);

			this._rotateLabel.AutoSize = true;
			this._rotateLabel.Location = new Point(7, 126);
			this._rotateLabel.Size = new Size(42, 13);

			this._rippleComboBox.Location = new Point(98, 96);
			this._rippleComboBox.Size = new Size(148, 21);
			this._rippleComboBox.Clicked += new EventHandler(this._rippleComboBox_SelectedIndexChanged);

			this._rippleLabel.AutoSize = true;
			this._rippleLabel.Location = new Point(7, 99);
			this._rippleLabel.Size = new Size(40, 13);

			this._imageModeComboBox.Location = new Point(98, 69);
			this._imageModeComboBox.Size = new Size(148, 21);
			this._imageModeComboBox.Clicked += new EventHandler(this._imageModeComboBox_SelectedIndexChanged);

			this._modeLabel.AutoSize = true;
			this._modeLabel.Location = new Point(7, 72);
			this._modeLabel.Size = new Size(37, 13);

			this._imageBrowseButton.Location = new Point(252, 39);
			this._imageBrowseButton.Size = new Size(75, 23);
			this._imageBrowseButton.Clicked += new EventHandler(this._imageBrowseButton_Click);

			this._imageTextBox.Location = new Point(98, 41);
			this._imageTextBox.ReadOnly = true;
			this._imageTextBox.Size = new Size(148, 20);

			this._imageLabel.AutoSize = true;
			this._imageLabel.Location = new Point(7, 44);
			this._imageLabel.Size = new Size(39, 13);

			this._imageCheckBox.AutoSize = true;
			this._imageCheckBox.Location = new Point(7, 20);
			this._imageCheckBox.Size = new Size(89, 17);
			this._imageCheckBox.Clicked += new EventHandler(this._imageCheckBox_CheckedChanged);

			this._advancedButton.Location = new Point(355, 191);
			this._advancedButton.Size = new Size(134, 23);
			this._advancedButton.Clicked += new EventHandler(this._advancedButton_Click);

			Add(this._advancedButton);
			Add(this._imageGroupBox);
			Add(this._backColorPictureBox);
			Add(this._backColorLabel);
			this.Size = new Size(822, 249);
		}
	}
}
