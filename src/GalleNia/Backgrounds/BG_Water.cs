/*
 * Provides the settings panel for a water background with a background color, wave height, image
 * mode, a logo image and a foreground image. getValues, setValues and SetMediaList walk one shared
 * parameter order: RGB, image mode, wave height, four sizes, logo path, then the foreground
 * fields. Handlers copy controls into fields and call ValuesToParameter; setValues also passes the
 * color and images to MainForm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalleNia.DataHandling;

using SEForms.Forms;

namespace GalleNia.Backgrounds
{
	public class BG_Water : BaseBackground
	{
		public const bool FULL_ONLY = true;
		private System.Drawing.Color _backColor;
		private int _imageMode;
		private int _waveHeight;
		private string _logo;
		private int _w;
		private int _h;
		private int _rw;
		private int _rh;
		private string _fgImage;
		private int _fgImageMode;
		private int _fgImageWidth;
		private int _fgImageHeight;
		private bool _fgImageEnabled;
		private SEForms.Forms.SEColorControl _backColorPictureBox;
		private SEForms.Forms.SEComboBox _waveHeightComboBox;
		private SEForms.Forms.SELabel _waveHeightLabel;
		private SEForms.Forms.SELabel _backColorLabel;
		private SEForms.Forms.SEComboBox _imageModeCombo;
		private SEForms.Forms.SELabel _imageModeLabel;
		private SEForms.Forms.SEPictureBox _logoPictureBox;
		private SEForms.Forms.SEButton _logoButton;
		private SEForms.Forms.SEButton _advancedButton;

		public BG_Water()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			SetText();
		}
		
		/// <summary>
		/// Controls and combo items are created before BaseBackgroundInit runs.
		/// </summary>
		public BG_Water(SEBackground back) : base(back)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			SetText();
			
			BaseBackgroundInit();
		}
		
		/// <summary>
		/// Wave height and image mode are stored as combo indices, so the order of these items
		/// fixes the meaning of saved values.
		/// </summary>
		private void SetText()
		{
			_backColorLabel.Text = Properties.Resources.BackgroundColorLabel;
			_waveHeightLabel.Text = Properties.Resources.WaveHeightLabel;
			_imageModeLabel.Text = Properties.Resources.logoModeLabel;
			_waveHeightComboBox.AddItem(Properties.Resources.Low);
			_waveHeightComboBox.AddItem(Properties.Resources.Medium);
			_waveHeightComboBox.AddItem(Properties.Resources.High);
			_imageModeCombo.AddItem(Properties.Resources.Center);
			_imageModeCombo.AddItem(Properties.Resources.Tile);
			_imageModeCombo.AddItem(Properties.Resources.Stretch);
			_logoButton.Text = Properties.Resources.ChooseLabel;
			_advancedButton.Text = Properties.Resources.advancedSettingsButtonText;
		}
		
		/// <summary>
		/// Wired to the color control's ColorChanged event, not to a button.
		/// </summary>
		private void _chooseBackButton_Click(object sender, System.EventArgs e)
		{
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
		}
		
		/// <summary>
		/// The defaults select the second wave height item and the Tile item, with a square 256
		/// size for both size pairs.
		/// </summary>
		protected override void initValues()
		{
			_backColor = Color.FromArgb(0, 0, 0);
			_waveHeight = 1;
			_imageMode = 1;
			_logo = "\\Data\\water.jpg";
			_w = 256;
			_h = 256;
			_rw = 256;
			_rh = 256;
		}
		protected override void updateGUI()
		{
			_backColorPictureBox.Color = _backColor;
			_imageModeCombo.SelectedIndex = _imageMode;
			_waveHeightComboBox.SelectedIndex = _waveHeight;
			
			// Reloads the preview from the logo path after it has been expanded to a full path.
			_logoPictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_logo));
		}
		
		/// <summary>
		/// Reads in exactly the order setValues writes: _rw and _rh come before _w and _h.
		/// </summary>
		protected override void getValues(ParameterParser p)
		{
			int r, g, b;
			
			r = p.GetInt();
			g = p.GetInt();
			b = p.GetInt();
			_backColor = Color.FromArgb(r, g, b);
			
			_imageMode = p.GetInt();
			_waveHeight = p.GetInt();
			_rw = p.GetInt();
			_rh = p.GetInt();
			_w = p.GetInt();
			_h = p.GetInt();
			
			_logo = p.GetPath();
			
			_fgImageEnabled = (p.GetInt() == 1);
			_fgImage = p.GetPath();
			_fgImageMode = p.GetInt();
			_fgImageWidth = p.GetInt();
			_fgImageHeight = p.GetInt();
		}
		
		protected override void setValues(ParameterParser p)
		{
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);
			
			p.SetInt(_imageMode);
			p.SetInt(_waveHeight);
			p.SetInt(_rw);
			p.SetInt(_rh);
			p.SetInt(_w);
			p.SetInt(_h);
			
			p.SetString(_logo);
			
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
			
			// Only the foreground image is passed as null when disabled; the logo is always
			// passed, together with _rw and _rh as its size.
			string advFile = null;
			if(_fgImageEnabled)
			{
				advFile = _fgImage;
			}
			MainForm.Instance().setBackColor(_backColor, _logo, _rw, _rh, _imageMode, advFile, _fgImageWidth, _fgImageHeight, _fgImageMode);
		}
		
		/// <summary>
		/// Reads every value in the stored sequence so that the two paths are taken from the right
		/// positions; the other values are only consumed.
		/// </summary>
		public static void SetMediaList(SEBackground b)
		{
			ParameterParser p = new ParameterParser(b.Parameters);
			int r, g, bl;
			r = p.GetInt();
			g = p.GetInt();
			bl = p.GetInt();

			int mode = p.GetInt();
			int waveHeight = p.GetInt();
			int w = p.GetInt();
			int h = p.GetInt();
			int rw = p.GetInt();
			int rh = p.GetInt();
			
			string logo = p.GetPath();
			
			bool advImgEnabled = (p.GetInt() == 1);
			string advImg = p.GetPath();
			int advMode = p.GetInt();
			int advWidth = p.GetInt();
			int advHeight = p.GetInt();

			b.ClearMediaList();
			// The logo is always listed, unlike the foreground image, which is listed only when
			// enabled.
			b.AddToMediaList(logo);

			if (advImgEnabled)
			{
				b.AddToMediaList(advImg);
			}
		}
		
		/// <summary>
		/// Shared by the logo button and by clicks on the picture box. The resized copy's w and h
		/// fill _rw and _rh, and wt and ht fill _w and _h. updateGUI runs afterward so that the
		/// preview shows the new logo.
		/// </summary>
		private void _logoButton_Click(object sender, System.EventArgs e)
		{	
			SEOpenDialog dlg = new SEOpenDialog();
			dlg.SetFilter(Properties.Resources.FilterImages);
			if (dlg.Show())
			{
				string filename = GeneralTool.GetFilename(dlg.Filename);
				GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(dlg.Filename, filename);
				string ret = info.filename;
				
				_logo = GeneralTool.GetTmpFilename(ret);
				_rw = info.w;
				_rh = info.h;
				_w = info.wt;
				_h = info.ht;
				
				ValuesToParameter();
				updateGUI();
			}
		}
		
		private void _waveHeightCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_waveHeight = _waveHeightComboBox.SelectedIndex;
			ValuesToParameter();
		}
		
		private void _imageModeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_imageMode = _imageModeCombo.SelectedIndex;
			ValuesToParameter();
		}
		
		
		/// <summary>
		/// Foreground settings are replaced only when the dialog returns true.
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
		/// Creates and lays out the controls and wires their events; the label and button texts
		/// come from SetText.
		/// </summary>
		private void InitializeComponent()
		{
			this._backColorPictureBox = new SEForms.Forms.SEColorControl();
			this._waveHeightComboBox = new SEForms.Forms.SEComboBox();
			this._waveHeightLabel = new SEForms.Forms.SELabel();
			this._backColorLabel = new SEForms.Forms.SELabel();
			this._imageModeCombo = new SEForms.Forms.SEComboBox();
			this._imageModeLabel = new SEForms.Forms.SELabel();
			this._logoPictureBox = new SEForms.Forms.SEPictureBox();
			this._logoButton = new SEForms.Forms.SEButton();
			this._advancedButton = new SEForms.Forms.SEButton();

			// _backColorPictureBox
			this._backColorPictureBox.Location = new System.Drawing.Point(107, 8);
			this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
			this._backColorPictureBox.ColorChanged += new EventHandler(this._chooseBackButton_Click);

			// _waveHeightComboBox 
			this._waveHeightComboBox.Location = new System.Drawing.Point(107, 32);
			this._waveHeightComboBox.Size = new System.Drawing.Size(109, 21);
			this._waveHeightComboBox.Clicked += new EventHandler(_waveHeightCombo_SelectedIndexChanged);
			
			// _waveHeightLabel
			this._waveHeightLabel.AutoSize = true;
			this._waveHeightLabel.Location = new System.Drawing.Point(6, 35);
			this._waveHeightLabel.Size = new System.Drawing.Size(41, 13);

			// _backColorLabel
			this._backColorLabel.AutoSize = true;
			this._backColorLabel.Location = new System.Drawing.Point(6, 8);
			this._backColorLabel.Size = new System.Drawing.Size(56, 13);

			//
			// _imageModeCombo
			//
			this._imageModeCombo.Location = new System.Drawing.Point(107, 59);
			this._imageModeCombo.Size = new System.Drawing.Size(109, 21);
			this._imageModeCombo.Clicked += new EventHandler(_imageModeCombo_SelectedIndexChanged);
			
			//
			// _imageModeLabel
			//
			this._imageModeLabel.AutoSize = true;
			this._imageModeLabel.Location = new System.Drawing.Point(6, 62);
			this._imageModeLabel.Size = new System.Drawing.Size(41, 13);

			//
			// _logoPictureBox
			//
			this._logoPictureBox.BackColor = SystemColors.ControlDarkDark;
			this._logoPictureBox.Border = true;
			this._logoPictureBox.Stretched = true;
			this._logoPictureBox.Location = new System.Drawing.Point(9, 87);
			this._logoPictureBox.Size = new System.Drawing.Size(50, 50);
			this._logoPictureBox.Clicked += new EventHandler(this._logoButton_Click);
			
			//
			// _logoButton
			//
			this._logoButton.Location = new System.Drawing.Point(107, 114);
			this._logoButton.Size = new System.Drawing.Size(109, 23);
			this._logoButton.Clicked += new EventHandler(this._logoButton_Click);
			
			//
			// _advancedButton
			//
			this._advancedButton.Location = new System.Drawing.Point(9, 153);
			this._advancedButton.Size = new System.Drawing.Size(207, 23);
			this._advancedButton.Clicked += new EventHandler(this._advancedButton_Click);
			
			Add(this._advancedButton);
			Add(this._logoButton);
			Add(this._logoPictureBox);
			Add(this._imageModeCombo);
			Add(this._imageModeLabel);
			Add(this._backColorPictureBox);
			Add(this._waveHeightComboBox);
			Add(this._waveHeightLabel);
			Add(this._backColorLabel);
			Size = new System.Drawing.Size(244, 179);
		}
		
		public static int BASE_BACKGROUND_ID = 70;
	}
}
