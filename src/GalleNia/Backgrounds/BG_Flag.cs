/*
 * Edits and stores the settings of a background with a flag on it: a background colour, an
 * optional background image with a display mode, a flag position and a flag image. getValues reads
 * the fields from a ParameterParser in a fixed order, and setValues writes them back in that same
 * order, so the two must change together. setValues also pushes the colour and the enabled image
 * to MainForm. Each event handler first updates a field from its control and then calls
 * ValuesToParameter. SetMediaList walks the same layout on its own to collect the image files this
 * background uses.
 */
using System;
using System.Drawing;

using Microsoft.Win32;
using System.Windows.Forms;
using SEForms.Forms;

using GalleNia.DataHandling;

namespace GalleNia.Backgrounds
{
	#region BG_Flag
	public class BG_Flag : BaseBackground
	{
		public static int BASE_BACKGROUND_ID = 150;

		#region Class Variables

		private string _image;
		private Color _backColor;
		/// <summary>
		/// Display mode code for the background image: 0 is center, 1 is tile, 2 is stretch, as
		/// mapped by the two ConvertMode overloads.
		/// </summary>
		private int _imageMode;
		private bool _imageEnabled;
		/// <summary>
		/// Inner width and height come from the resize result in _imageBrowseButton_Click and are
		/// only stored and passed on, never computed here.
		/// </summary>
		private int _imageInnerWidth;
		private int _imageInnerHeight;

		/// <summary>
		/// Zero-based index into the 14 entries that SetText adds to _positionComboBox, stored
		/// exactly as the combo reports it.
		/// </summary>
		private int _flagPosition;
		private string _flagImage;

		private SEForms.Forms.SELabel _backColorLabel;
		private SEForms.Forms.SEColorControl _backColorPictureBox;
		private SEForms.Forms.SEGroupBox _imageGroupBox;
		private SEForms.Forms.SECheckBox _imageCheckBox;
		private SEForms.Forms.SEComboBox _imageModeComboBox;
		private SEForms.Forms.SELabel _modeLabel;
		private SEForms.Forms.SEButton _imageBrowseButton;
		private SEForms.Forms.SETextBox _imageTextBox;
		private SEForms.Forms.SELabel _imageLabel;

		private SEForms.Forms.SEComboBox _positionComboBox;
		private SEForms.Forms.SELabel _positionLabel;

		private SEForms.Forms.SEButton _flagImageBrowseButton;
		private SEForms.Forms.SETextBox _flagImageTextBox;
		private SEForms.Forms.SELabel _flagImageLabel;
		#endregion

		#region Constructors...
		//**********************************************************************************************
		public BG_Flag()
		{
			// InitializeComponent has to come first, because SetText writes to the controls it
			// creates.
			InitializeComponent();
			SetText();
		}
		//**********************************************************************************************
		public BG_Flag(SEBackground b) : base(b)
		{
			InitializeComponent();
			SetText();

			BaseBackgroundInit();			
		}
		//**********************************************************************************************
		public static void OnLoad()
		{
		}
		//**********************************************************************************************
		private void SetText()
		{
			_backColorLabel.Text	= Properties.Resources.BackgroundColorLabel;

			_imageBrowseButton.Text = Properties.Resources.browseLabel;
			_imageGroupBox.Text		= Properties.Resources.ImageGBLabel;
			_imageCheckBox.Text		= Properties.Resources.ImageCheckBoxLabel;
			_imageLabel.Text		= Properties.Resources.ImageLabel;
			_modeLabel.Text			= Properties.Resources.LabelImageMode;

			// The order of these items matches the codes of ConvertMode: Center 0, Tile 1, Stretch
			// 2.
			_imageModeComboBox.AddItem(Properties.Resources.Center);
			_imageModeComboBox.AddItem(Properties.Resources.Tile);
			_imageModeComboBox.AddItem(Properties.Resources.Stretch);

			_flagImageLabel.Text	= Properties.Resources.FlagImageLabel;
			_positionLabel.Text		= Properties.Resources.FlagPositionLabel;
			_flagImageBrowseButton.Text = Properties.Resources.browseLabel;

			// The order of these entries defines the meaning of _flagPosition, since its value is
			// the index of the selected entry; reordering them would remap stored backgrounds.
			_positionComboBox.AddItem(Properties.Resources.FlagPosition0);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition1);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition2);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition2a);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition2b);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition3);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition4);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition5);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition6);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition7);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition8);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition9);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition10);
			_positionComboBox.AddItem(Properties.Resources.FlagPosition11);
		}
		//**********************************************************************************************
		#endregion  // Constructors

		#region Backgrounds...

		protected override void initValues()
		{
			// _imageMode and _imageEnabled keep their defaults of 0 and false, so a new background
			// starts with the image off and the mode on center.
			_backColor = Color.FromArgb(255, 255, 255);
			_image = "";
			_flagPosition = 0;
			_flagImage = "";
		}

		protected override void updateGUI()
		{
			_backColorPictureBox.Color = _backColor;
			if (_image != null)
			{
				_imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
			}
			// The stored code is mapped back to its localized text; a code outside 0 to 2 becomes
			// "<UNKNOWN>", which is not one of the items.
			_imageModeComboBox.SelectedItem = ConvertMode(_imageMode);
			_imageCheckBox.Checked  = _imageEnabled;
			_imageLabel.Enabled     = _imageEnabled;
			_imageBrowseButton.Enabled   = _imageEnabled;
			_imageTextBox.Enabled        = _imageEnabled;
			_imageModeComboBox.Enabled   = _imageEnabled;
			_modeLabel.Enabled           = _imageEnabled;

			// Selected by index, so _flagPosition has to lie in 0 to 13 to match an entry.
			_positionComboBox.SelectedIndex = _flagPosition;
			if (_flagImage != null)
			{
				_flagImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_flagImage);
			}
			else
			{
				_flagImageTextBox.Text = "";
			}
		}

		protected override void getValues(ParameterParser p)
		{
			int r = p.GetInt();
			int g = p.GetInt();
			int b = p.GetInt();

			_imageEnabled = false;
			// Only a stored value of exactly 1 enables the image; any other number leaves it off.
			if(p.GetInt() == 1)
				_imageEnabled = true;	
			// The path is read even when the image is off, so that the read position stays aligned
			// with the fields after it; only then is it cleared.
			_image = p.GetPath();
			if (!_imageEnabled)
				_image = "";
			_imageMode        = p.GetInt();
			_imageInnerWidth  = p.GetInt();
			_imageInnerHeight = p.GetInt();
			_backColor = Color.FromArgb(r, g, b);

			_flagPosition     = p.GetInt();
			_flagImage        = p.GetPath();			
		}

		protected override void setValues(ParameterParser p)
		{
// background part
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);
			p.SetBool(_imageEnabled);
			p.SetString(_image);
			// The mode is taken from the combo's current text instead of the field, so a changed
			// selection is saved even if nothing else updated _imageMode.
			_imageMode = ConvertMode(_imageModeComboBox.SelectedItem);
			p.SetInt(_imageMode);
			p.SetInt(_imageInnerWidth);
			p.SetInt(_imageInnerHeight);

// foreground part
			p.SetInt(_flagPosition);
			p.SetString(_flagImage);

			// The background image reaches MainForm only while it is enabled; otherwise null is
			// passed, but the path is still written above.
			string image = null;
			if (_imageEnabled)
				image = _image;
			MainForm.Instance().setBackColor(_backColor, image,
				_imageInnerWidth, _imageInnerHeight,
				_imageMode, null, 0, 0, 0);


		}

		//---------------------------------------------------------------------------
		
		private string ConvertMode(int r)
		{
			if (r == 0) // center
				return Properties.Resources.Center;
			else if (r == 1) // tile
				return Properties.Resources.Tile;
			else if (r == 2) // stretch
				return Properties.Resources.Stretch;
			else
				return "<UNKNOWN>";
		}
		//**********************************************************************************************
		private int ConvertMode(string r)
		{
			// Text that matches none of the three items falls back to 0, so an unknown selection
			// is saved as center.
			if (r == Properties.Resources.Center)
				return 0;
			else if (r == Properties.Resources.Tile)
				return 1;
			else if (r == Properties.Resources.Stretch)
				return 2;
			else
				return 0;

		}
		//**********************************************************************************************
		// Sound Handling
		//**********************************************************************************************
		public static void SetMediaList(SEBackground b)
		{
			// Reads the layout of getValues without building a panel, so it must follow the same
			// field order.
			ParameterParser p = new ParameterParser(b.Parameters);

			int r = p.GetInt();
			int g = p.GetInt();
			int bl = p.GetInt();

			bool imageEnabled = (p.GetInt() == 1);
			string image = p.GetPath();
			// These four reads skip the image mode, the two inner sizes and the flag position,
			// leaving the parser at the flag image path.
			int dummy = p.GetInt();
			int dummy1 = p.GetInt();
			int dummy2 = p.GetInt();
			int dummy3 = p.GetInt();

			string flagImage = p.GetPath();

			b.ClearMediaList();
			if (imageEnabled)
				b.AddToMediaList(image);

			// An empty flag path adds nothing, so a background with no flag lists only its enabled
			// image, or nothing at all.
			if (flagImage != "")
				b.AddToMediaList(flagImage);
		}

		#endregion

		#region Event handlers...
		/// <summary>
		/// Bound to the colour control's ColorChanged event in InitializeComponent, not to a
		/// button.
		/// </summary>
		private void _chooseButton_Click(object sender, System.EventArgs e)
		{
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
		}

		private void _imageBrowseButton_Click(object sender, System.EventArgs e)
		{
			SEOpenDialog od = new SEOpenDialog();
			od.SetFilter(Properties.Resources.FilterImages);
			if(od.Show())
			{
				string name = GeneralTool.GetFilename(od.Filename);
				// Background images go through ResizeImageEx with false and 1024, and the flag
				// image below with true and 512; only this call keeps the returned width and
				// height.
				GeneralTool.TImageInfo ii = GeneralTool.ResizeImageEx(od.Filename, name, 
					false,  1024 );
					
				string tmpName = ii.filename;

				_imageInnerHeight = ii.h;
				_imageInnerWidth  = ii.w;
	
				// The text box shows the picked file's name, while _image holds the temporary name
				// of the resized copy.
				_imageTextBox.Text = name;
				_image = GeneralTool.GetTmpFilename(tmpName);
				ValuesToParameter();
			}

		}
		//---------------------------------------------------------------------------
		private void _flagImageBrowseButton_Click(object sender, System.EventArgs e)
		{
			//---------------------
			SEOpenDialog od = new SEOpenDialog();
			od.SetFilter(Properties.Resources.FilterImages);
			if(od.Show())
			{
				string name = GeneralTool.GetFilename(od.Filename);
				GeneralTool.TImageInfo ii = GeneralTool.ResizeImageEx(od.Filename, name, 
					true,  512 );
					
				string tmpName = ii.filename;
	
				_flagImageTextBox.Text = name;
				_flagImage = GeneralTool.GetTmpFilename(tmpName);
				ValuesToParameter();
			}

		}
		//---------------------------------------------------------------------------
		private void _imageCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Enables or disables the same five controls that updateGUI sets, so the two must stay
			// in step.
			_imageEnabled = _imageCheckBox.Checked;
			_imageLabel.Enabled     = _imageEnabled;
			_imageBrowseButton.Enabled   = _imageEnabled;
			_imageTextBox.Enabled        = _imageEnabled;
			_imageModeComboBox.Enabled   = _imageEnabled;
			_modeLabel.Enabled           = _imageEnabled;

			ValuesToParameter();
		}
		//---------------------------------------------------------------------------
		private void _imageModeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ValuesToParameter();
		}

		//---------------------------------------------------------------------------
		private void _positionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Hooked to the combo's Clicked event; the new index is stored before the parameters
			// are rebuilt.
			_flagPosition = _positionComboBox.SelectedIndex;
			ValuesToParameter();
		}

		//---------------------------------------------------------------------------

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
			this._flagImageLabel = new SEForms.Forms.SELabel();
			this._flagImageTextBox = new SEForms.Forms.SETextBox();
			this._flagImageBrowseButton = new SEForms.Forms.SEButton();
			this._positionLabel = new SEForms.Forms.SELabel();
			this._positionComboBox = new SEForms.Forms.SEComboBox();
			this._backColorLabel.AutoSize = true;
			this._backColorLabel.Location = new System.Drawing.Point(13, 11);
			this._backColorLabel.Size = new System.Drawing.Size(95, 13);
			this._backColorPictureBox.Location = new System.Drawing.Point(114, 11);
			this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
			this._backColorPictureBox.ColorChanged += new System.EventHandler(this._chooseButton_Click);
			this._positionLabel.AutoSize = true;
			this._positionLabel.Location = new System.Drawing.Point(13, 41);
			this._positionComboBox.Location = new System.Drawing.Point(114, 41);
			this._positionComboBox.Size = new System.Drawing.Size(109, 21);
			this._positionComboBox.Clicked += new System.EventHandler(this._positionComboBox_SelectedIndexChanged);
			this._flagImageLabel.AutoSize = true;
			this._flagImageLabel.Location = new System.Drawing.Point(13, 71);
			this._flagImageTextBox.Location = new System.Drawing.Point(114, 71);
			this._flagImageTextBox.Size = new System.Drawing.Size(109, 21);
			this._flagImageTextBox.ReadOnly = true;
			this._flagImageBrowseButton.Location = new System.Drawing.Point(228, 71);
			this._flagImageBrowseButton.Size = new System.Drawing.Size(75, 23);
			this._flagImageBrowseButton.Clicked += new System.EventHandler(this._flagImageBrowseButton_Click);
			this._imageGroupBox.Add(this._imageModeComboBox);
			this._imageGroupBox.Add(this._modeLabel);
			this._imageGroupBox.Add(this._imageBrowseButton);
			this._imageGroupBox.Add(this._imageTextBox);
			this._imageGroupBox.Add(this._imageLabel);
			this._imageGroupBox.Add(this._imageCheckBox);
			this._imageGroupBox.Location = new System.Drawing.Point(400, 5);
			this._imageGroupBox.Size = new System.Drawing.Size(333, 100);
			this._imageModeComboBox.Location = new System.Drawing.Point(98, 69);
			this._imageModeComboBox.Size = new System.Drawing.Size(148, 21);
			this._imageModeComboBox.Clicked += new System.EventHandler(this._imageModeComboBox_SelectedIndexChanged);
			this._modeLabel.AutoSize = true;
			this._modeLabel.Location = new System.Drawing.Point(7, 72);
			this._modeLabel.Size = new System.Drawing.Size(37, 13);
			this._imageBrowseButton.Location = new System.Drawing.Point(252, 39);
			this._imageBrowseButton.Size = new System.Drawing.Size(75, 23);
			this._imageBrowseButton.Clicked += new System.EventHandler(this._imageBrowseButton_Click);
			this._imageTextBox.Location = new System.Drawing.Point(98, 41);
			this._imageTextBox.ReadOnly = true;
			this._imageTextBox.Size = new System.Drawing.Size(148, 20);
			this._imageLabel.AutoSize = true;
			this._imageLabel.Location = new System.Drawing.Point(7, 44);
			this._imageLabel.Size = new System.Drawing.Size(39, 13);
			this._imageCheckBox.AutoSize = true;
			this._imageCheckBox.Location = new System.Drawing.Point(7, 20);
			this._imageCheckBox.Size = new System.Drawing.Size(89, 17);
			this._imageCheckBox.Clicked += new System.EventHandler(this._imageCheckBox_CheckedChanged);
			this.Add(this._imageGroupBox);
			this.Add(this._backColorPictureBox);
			this.Add(this._backColorLabel);
			this.Add(this._flagImageBrowseButton);
			this.Add(this._flagImageLabel);
			this.Add(this._flagImageTextBox);
			this.Add(this._positionComboBox);
			this.Add(this._positionLabel);
			this.Size = new System.Drawing.Size(822, 249);
		}
		#endregion
	}
	#endregion // BG_Flag
}
