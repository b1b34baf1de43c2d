/*
 * Edits the settings of a cloud background: the back color, the cloud count, white or gray clouds,
 * an optional logo, and foreground and background images set through an advanced dialog. getValues
 * fills the fields from a parameter list, or initValues sets defaults, and updateGUI shows them.
 * Each control handler copies its value into a field and calls ValuesToParameter. setValues writes
 * the fields in the same order getValues reads them, then passes the color and the enabled images
 * to MainForm. The static SetMediaList parses the same layout on its own to list the files the
 * background needs.
 */
using System;
using System.Drawing;
using System.IO;
using GalleNia.DataHandling;
using GalleNia.Properties;
using SEForms.Forms;

namespace GalleNia.Backgrounds
{
	public class BG_Clouds : BaseBackground
	{
		public const bool FULL_ONLY = true;

		/// <summary>
		/// Color of the background.
		/// </summary>
		Color _backColor;
		/// <summary>
		/// True selects gray clouds, which is combo index 1; false selects white, index 0.
		/// </summary>
		bool _gray;
		/// <summary>
		/// Amount of the clouds to render.
		/// </summary>
		int _cloudNumber;

		/// <summary>
		/// Use a custom logo or not.
		/// </summary>
		bool _logoEnabled;
		/// <summary>
		/// Path to a logo that should be used by the background.<br>
		/// Can be null! Check logoEnabled to be sure.
		/// </summary>
		string _logo;
		string _fgImage;
		int _fgImageMode;
				int _fgImageWidth;
				int _fgImageHeight;
				bool _fgImageEnabled;
				string _bgImage;
				int _bgImageMode;
				int _bgImageWidth;
				int _bgImageHeight;
				bool _bgImageEnabled;

        private SEColorControl _backColorPictureBox;
        private SELabel _cloudNumberLabel;
        private SELabel _backColorLabel;
        private SEComboBox _comboCloudColor;
        private SELabel _labelCloudColor;
        private SEGroupBox _logoGroupBox;
        private SEButton _logoButton;
        private SEPictureBox _logoPictureBox;
        private SECheckBox _logoEnableCheckBox;
        private SEButton _advancedButton;
        private SEComboBox _cloudNumberComboBox;



		public BG_Clouds() : base()
		{
			InitializeComponent();
			SetText();
		}

		public BG_Clouds(SEBackground back) : base(back)
		{
			InitializeComponent();
			SetText();

			BaseBackgroundInit();
		}

		private void SetText()
		{
			_backColorLabel.Text = Resources.BackgroundColorLabel;
			_cloudNumberLabel.Text = Resources.CloudNumberLabel;
			_labelCloudColor.Text = Resources.CloudColorLabel;
			
			// Item order defines the stored cloud number (0 low, 1 medium, 2 high), so reordering
			// these items changes the meaning of saved values.
			_cloudNumberComboBox.AddItem(Resources.CloudNumberLow);
			_cloudNumberComboBox.AddItem(Resources.CloudNumberMedium);
			_cloudNumberComboBox.AddItem(Resources.CloudNumberHigh);
			
			_comboCloudColor.AddItem(Resources.CloudColorWhite);
			_comboCloudColor.AddItem(Resources.CloudColorGray);

			_logoGroupBox.Text = Resources.LogoGroupBox;
			_logoButton.Text = Resources.ChooseLabel;
			_logoEnableCheckBox.Text = Resources.BackgroundImageCheck;
            _advancedButton.Text = Resources.advancedSettingsButtonText;
		}

		private void _chooseBackButton_Click(object sender, EventArgs e)
		{
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
		}

		private void _viewComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The selected index is stored as is; for example, picking the third item stores 2.
			_cloudNumber = _cloudNumberComboBox.SelectedIndex;
			ValuesToParameter();
		}

		protected override void initValues()
		{
			_backColor = Color.FromArgb(35, 105, 185);
			_gray = false;
			// 1 selects the medium item.
			_cloudNumber = 1;

			_logoEnabled = false;
			_logo = "";
		}

		protected override void updateGUI()
		{
			_backColorPictureBox.Color = _backColor;
			_cloudNumberComboBox.SelectedIndex = _cloudNumber;

			if (_gray) _comboCloudColor.SelectedIndex = 1;
			else _comboCloudColor.SelectedIndex = 0;

			_logoEnableCheckBox.Checked = _logoEnabled;
			_logoButton.Enabled = _logoEnabled;

			// A logo is loaded only when its path is non-empty and the logo is enabled, and
			// AddFullPath turns the path into a full path first.
			if (_logo != null && _logo != "" && _logoEnabled)
			{
				string file = GeneralTool.AddFullPath(_logo);
				_logoPictureBox.Image = GeneralTool.LoadImageFromFile(file);
			}
			else
			{
				_logoPictureBox.Image = null;
			}
		}

		/// <summary>
		/// Read order must match setValues exactly: RGB, cloud number, gray flag, logo flag and
		/// path, then enabled flag, path, mode, width and height for the foreground and then the
		/// background image. A flag of 1 means true, and any other value reads as false.
		/// </summary>
		protected override void getValues(ParameterParser p)
		{
			int r = p.GetInt();
			int g = p.GetInt();
			int b = p.GetInt();
			_backColor = Color.FromArgb(r, g, b);

			_cloudNumber = p.GetInt();

			_gray = (p.GetInt() == 1);

			_logoEnabled = (p.GetInt() == 1);
			_logo = p.GetPath();

			_fgImageEnabled = (p.GetInt() == 1);
			_fgImage = p.GetPath();
			_fgImageMode = p.GetInt();
			_fgImageWidth = p.GetInt();
			_fgImageHeight = p.GetInt();

			_bgImageEnabled = (p.GetInt() == 1);
			_bgImage = p.GetPath();
			_bgImageMode = p.GetInt();
			_bgImageWidth = p.GetInt();
			_bgImageHeight = p.GetInt();
		}

		protected override void setValues(ParameterParser p)
		{
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);

			p.SetInt(_cloudNumber);

			if (_gray) p.SetInt(1);
			else p.SetInt(0);

			if (_logoEnabled) p.SetInt(1);
			else p.SetInt(0);

			p.SetString(_logo);

			if (_fgImageEnabled) p.SetInt(1);
			else p.SetInt(0);
			p.SetString(_fgImage);
			p.SetInt(_fgImageMode);
			p.SetInt(_fgImageWidth);
			p.SetInt(_fgImageHeight);

			if (_bgImageEnabled) p.SetInt(1);
			else p.SetInt(0);
			p.SetString(_bgImage);
			p.SetInt(_bgImageMode);
			p.SetInt(_bgImageWidth);
			p.SetInt(_bgImageHeight);

			// The settings of disabled images are still written above, but MainForm receives null
			// for them.
			string fg = null;
			if (_fgImageEnabled) 
			{
				fg = this._fgImage;
			}

			string bg = null;
			if (_bgImageEnabled)
			{
				bg = this._bgImage;
			}

			MainForm.Instance().setBackColor(_backColor, bg, _bgImageWidth, _bgImageHeight, _bgImageMode, fg, _fgImageWidth, _fgImageHeight, _fgImageMode);
		}

		/// <summary>
		/// Works without an instance and follows the getValues layout. It rebuilds the background's
		/// media list from the logo, foreground and background files that are enabled.
		/// </summary>
		public static void SetMediaList(SEBackground b)
		{
			ParameterParser p = new ParameterParser(b.Parameters);

			int r = p.GetInt();
			int g = p.GetInt();
			int _b = p.GetInt();
			int cloudNumber = p.GetInt(); 
			// Skips the gray flag.
			p.GetInt();

			bool logoEnabled = p.GetInt() == 1;
			string logo = p.GetPath();
			bool fgEnabled = p.GetInt() == 1;
			string fg = p.GetPath();
			// Skips the foreground mode, width and height; reading stops after the background
			// path.
			p.GetInt();
			p.GetInt();
			p.GetInt();
			bool bgEnabled = p.GetInt() == 1;
			string bg = p.GetPath();
			
			b.ClearMediaList();

			// The logo is added only when its path is non-empty, while the foreground and
			// background images are added whenever they are enabled.
			if (logoEnabled && logo != null && logo != "")
			{
				b.AddToMediaList(logo);
			}

			if (fgEnabled)
			{
				b.AddToMediaList(fg);
			}

			if (bgEnabled)
			{
				b.AddToMediaList(bg);
			}
		}

		private void _comboCloudColor_SelectedIndexChanged(object sender, EventArgs e)
		{
			_gray = (_comboCloudColor.SelectedIndex == 1);
			ValuesToParameter();
		}

		private void _logoButton_Click(object sender, EventArgs e)
		{
			SEOpenDialog dlg = new SEOpenDialog();
			dlg.SetFilter(Resources.FilterImages);
			
			if (dlg.Show())
			{
				// ResizeImageEx resizes the chosen file, and _logo keeps the name that
				// GetTmpFilename returns for the result, not the original path; updateGUI then
				// reloads the preview from it.
				string origName = GeneralTool.GetFilename(dlg.Filename);
				GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(dlg.Filename, origName);

				string tmpFile = info.filename;
				_logo = GeneralTool.GetTmpFilename(tmpFile);

				ValuesToParameter();
				updateGUI();
			}
		}

		private void _logoEnableCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// updateGUI follows so that the choose button is enabled or disabled and the preview
			// appears or clears together with the checkbox.
			_logoEnabled = _logoEnableCheckBox.Checked;
			ValuesToParameter();
			updateGUI();
		}

		private void _advancedButton_Click(object sender, EventArgs e)
		{
			// The dialog gets copies of all ten image settings; the fields change only when
			// ShowModal returns true, so cancelling keeps them.
			StdAdvancedDlg2 dlg = new StdAdvancedDlg2();
			dlg.ForegroundImage = _fgImage;
			dlg.ForegroundImageHeight = _fgImageHeight;
			dlg.ForegroundImageWidth = _fgImageWidth;
			dlg.ForegroundImageEnabled = _fgImageEnabled;
			dlg.ForegroundImageMode = _fgImageMode;
			dlg.Background_Image = _bgImage;
			dlg.BackgroundImageHeight = _bgImageHeight;
			dlg.BackgroundImageWidth = _bgImageWidth;
			dlg.BackgroundImageEnabled = _bgImageEnabled;
			dlg.BackgroundImageMode = _bgImageMode;
			if (dlg.ShowModal())
			{
				this._fgImage = dlg.ForegroundImage;
				this._fgImageEnabled = dlg.ForegroundImageEnabled;
				this._fgImageHeight = dlg.ForegroundImageHeight;
				this._fgImageWidth = dlg.ForegroundImageWidth;
				this._fgImageMode = dlg.ForegroundImageMode;
				this._bgImage = dlg.Background_Image;
				this._bgImageEnabled = dlg.BackgroundImageEnabled;
				this._bgImageHeight = dlg.BackgroundImageHeight;
				this._bgImageWidth = dlg.BackgroundImageWidth;
				this._bgImageMode = dlg.BackgroundImageMode;

				ValuesToParameter();
			}
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// The logo picture box shares the choose button's click handler, and the combo boxes
        /// report selection changes through Clicked.
        /// </summary>
        private void InitializeComponent()
        {

            this._backColorPictureBox = new SEForms.Forms.SEColorControl();
            this._cloudNumberComboBox = new SEForms.Forms.SEComboBox();
            this._cloudNumberLabel = new SEForms.Forms.SELabel();
            this._backColorLabel = new SEForms.Forms.SELabel();
            this._comboCloudColor = new SEForms.Forms.SEComboBox();
            this._labelCloudColor = new SEForms.Forms.SELabel();
            this._logoGroupBox = new SEForms.Forms.SEGroupBox();
            this._logoEnableCheckBox = new SEForms.Forms.SECheckBox();
            this._logoPictureBox = new SEForms.Forms.SEPictureBox();
            this._logoButton = new SEForms.Forms.SEButton();
            this._advancedButton = new SEForms.Forms.SEButton();

            this._backColorPictureBox.Location = new System.Drawing.Point(149, 8);
            this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
            this._backColorPictureBox.ColorChanged += new System.EventHandler(this._chooseBackButton_Click);

            this._cloudNumberComboBox.Location = new System.Drawing.Point(149, 32);
            this._cloudNumberComboBox.Size = new System.Drawing.Size(109, 21);
            this._cloudNumberComboBox.Clicked += new System.EventHandler(this._viewComboBox_SelectedIndexChanged);

            this._cloudNumberLabel.AutoSize = true;
            this._cloudNumberLabel.Location = new System.Drawing.Point(6, 35);
            this._cloudNumberLabel.Size = new System.Drawing.Size(41, 13);

            this._backColorLabel.AutoSize = true;
            this._backColorLabel.Location = new System.Drawing.Point(6, 8);
            this._backColorLabel.Size = new System.Drawing.Size(56, 13);

            this._comboCloudColor.Location = new System.Drawing.Point(149, 59);
            this._comboCloudColor.Size = new System.Drawing.Size(109, 21);
            this._comboCloudColor.Clicked += new System.EventHandler(this._comboCloudColor_SelectedIndexChanged);

            this._labelCloudColor.AutoSize = true;
            this._labelCloudColor.Location = new System.Drawing.Point(6, 62);
            this._labelCloudColor.Size = new System.Drawing.Size(41, 13);

            this._logoGroupBox.Add(this._logoButton);
            this._logoGroupBox.Add(this._logoPictureBox);
            this._logoGroupBox.Add(this._logoEnableCheckBox);
            this._logoGroupBox.Location = new System.Drawing.Point(278, 8);
            this._logoGroupBox.Size = new System.Drawing.Size(164, 103);

            this._logoButton.Location = new System.Drawing.Point(83, 70);
            this._logoButton.Size = new System.Drawing.Size(75, 23);
            this._logoButton.Clicked += new System.EventHandler(this._logoButton_Click);

            this._logoPictureBox.Border = true;
            this._logoPictureBox.Location = new System.Drawing.Point(7, 43);
            this._logoPictureBox.Size = new System.Drawing.Size(50, 50);
            this._logoPictureBox.Stretched = true;
            this._logoPictureBox.Clicked += new System.EventHandler(this._logoButton_Click);

            this._logoEnableCheckBox.AutoSize = true;
            this._logoEnableCheckBox.Location = new System.Drawing.Point(7, 20);
            this._logoEnableCheckBox.Size = new System.Drawing.Size(80, 17);
            this._logoEnableCheckBox.Clicked += new System.EventHandler(this._logoEnableCheckBox_CheckedChanged);

            this._advancedButton.Location = new System.Drawing.Point(9, 101);
            this._advancedButton.Size = new System.Drawing.Size(249, 23);
            this._advancedButton.Clicked += new System.EventHandler(this._advancedButton_Click);

            // add components to form
            Add(this._advancedButton);
            Add(this._logoGroupBox);
            Add(this._comboCloudColor);
            Add(this._labelCloudColor);
            Add(this._backColorPictureBox);
            Add(this._cloudNumberComboBox);
            Add(this._cloudNumberLabel);
            Add(this._backColorLabel);

            // initialize Form
            this.Size = new System.Drawing.Size(504, 161);

        }
        #endregion

		public static int BASE_BACKGROUND_ID = 60;

    }
}
