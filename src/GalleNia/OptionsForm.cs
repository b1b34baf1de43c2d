/*
 * Shows a settings dialog that reads saved values through the Registry helper into its controls
 * and writes them back when OK is clicked. The constructor builds the controls, fills texts and
 * combo items, and only then applies the saved values, because the combo indices need their items
 * to exist. OK stores every setting and closes, while Cancel closes without storing anything.
 * Checking hardware fullscreen disables the second-screen option, both at load time and whenever
 * it is clicked.
 */
using System;
using SEForms.Forms;
using GalleNia.Tools;
using GalleNia.Properties;


namespace GalleNia
{
	/// <summary>
	/// Summary description for OptionsForm.
	/// </summary>
	public class OptionsForm : SEForm
	{
	    #region Fields

	    private SETabControl _tabControl;
		private SEPanel _tabCtrlMovie;
		
		private SEButton _okButton;
		private SEButton _cancelButton;

		private SELabel _labelMovieCodec;
		private SELabel _labelCaution;

		private ScreenFormatTabCtrl _screenTab = new ScreenFormatTabCtrl();

		private SELabel _label1;
		private SENumericUpDown _bitrate;

		private SEPanel _tabCtrlLanguage;
		private SEComboBox _comboLanguage;
		private SELabel _labelLanguage;
		private SELabel _labelLanguageInfo;
		private SEComboBox _comboSkin;
		
		private SELabel _labelSkin;
		

		private SEPanel _tabCtrlPlayer;
		private SECheckBox _secondScreenCheck;
		private SECheckBox _hardwareCheck;
		#endregion

		/// <summary>
		/// Fallbacks when nothing is saved: bitrate 2000, ratio -1, language index 0, skin index 1.
		/// </summary>
		public OptionsForm(SEForm parent) : base(474, 315, false, false, parent)
		{	
			InitializeComponent();

			SetText();

			int bitrate = Registry.GetInt("VideoInputBitRate", 2000);
			
			// The default of 2000 lies inside the 500–10000 range that InitializeComponent sets on
			// this control.
			_bitrate.Value = bitrate;
			float ratio = Registry.GetFloat("ScreenRatio", -1f);
			_screenTab.Ratio = ratio;


			
			int lang = Registry.GetInt("Language", 0);						
			// This indexes the seven entries that SetText adds, and index 0 is the
			// default-language entry.
			_comboLanguage.SelectedIndex = lang;

			int skin = Registry.GetInt("Skin",1);
			_comboSkin.SelectedIndex = skin;

			int hardware = Registry.GetInt("HardwareFullscreen", 0);
			int second = Registry.GetInt("SecondScreen", 0);

			// The flags are stored as ints, so only 1 reads as checked and any other value reads
			// as unchecked.
			_secondScreenCheck.Checked	=  (second==1);		

			_hardwareCheck.Checked		= (hardware==1);
			// This applies the same rule as _hardwareCheck_CheckedChanged, since loading a saved
			// value does not go through the click handler.
			_secondScreenCheck.Enabled	=  !_hardwareCheck.Checked;

		}


		/// <summary>
		/// The order of the AddItem calls sets which index is stored for Language and Skin, so
		/// reordering them changes what saved values mean.
		/// </summary>
		private void SetText()
		{
			_okButton.Text		=	Properties.Resources.okLabel;
			_cancelButton.Text	=	Properties.Resources.cancelButton;

			this.Text			= Properties.Resources.OptionsTitle;
			_labelMovieCodec.Text	= Properties.Resources.OptionsMovieCodecLabel;

			_labelCaution.Text	= Properties.Resources.OptionMovieCodecCaution1 + "\r\n" + Properties.Resources.OptionMovieCodecCaution2;

			_labelLanguage.Text = Properties.Resources.OptionLanguage;

			_labelLanguageInfo.Text = Properties.Resources.OptionLanguageDescription;
			
			_comboLanguage.AddItem(Properties.Resources.OptionLanguageDefault);
			_comboLanguage.AddItem(Properties.Resources.OptionLanguage_en);
			_comboLanguage.AddItem(Properties.Resources.OptionLanguage_fr);
			_comboLanguage.AddItem(Properties.Resources.OptionLanguage_it);
			_comboLanguage.AddItem(Properties.Resources.OptionLanguage_es);

			_comboLanguage.AddItem(Properties.Resources.OptionLanguage_nl);
			_comboLanguage.AddItem(Properties.Resources.OptionLanguage_de);
	
			_labelSkin.Text = Properties.Resources.OptionsSkinLabel;
			_comboSkin.AddItem(Properties.Resources.OptionsSkin0);
			_comboSkin.AddItem(Properties.Resources.OptionsSkin1);
			_comboSkin.AddItem(Properties.Resources.OptionsSkin2);
			_comboSkin.AddItem(Properties.Resources.OptionsSkin3);

			_hardwareCheck.Text = Properties.Resources.OptionHardware;
			_secondScreenCheck.Text = Properties.Resources.OptionSecondScreen;
		}



		/// <summary>
		/// The check boxes are stored as 1 or 0, matching what the constructor compares against.
		/// </summary>
		private void _okButton_Click(object sender, System.EventArgs e)
		{
			Registry.SetInt("VideoInputBitRate", (int) _bitrate.Value);
			
			float ratio = _screenTab.Ratio;
			Registry.SetFloat("ScreenRatio", ratio);

			Registry.SetInt("Language", _comboLanguage.SelectedIndex);

			Registry.SetInt("Skin", _comboSkin.SelectedIndex);

			if(_hardwareCheck.Checked) Registry.SetInt("HardwareFullscreen",1);
			else  Registry.SetInt("HardwareFullscreen",0);
			
			if(_secondScreenCheck.Checked) Registry.SetInt("SecondScreen",1);
			else Registry.SetInt("SecondScreen",0);
			
			Close();
		}

		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void _hardwareCheck_CheckedChanged(object sender, EventArgs e)
		{
			_secondScreenCheck.Enabled =  !_hardwareCheck.Checked;			
		}

		#region Windows Code

		/// <summary>
		/// The screen-ratio tab is a separate control whose state is read and written only through
		/// its Ratio property.
		/// </summary>
		private void InitializeComponent()
		{
			this._tabControl = new SEForms.Forms.SETabControl(false);
			
			this._tabCtrlMovie = new SEForms.Forms.SEPanel();
			this._label1 = new SEForms.Forms.SELabel();
			this._bitrate = new SEForms.Forms.SENumericUpDown();
			this._labelCaution = new SEForms.Forms.SELabel();
			this._labelMovieCodec = new SEForms.Forms.SELabel();

			this._tabCtrlLanguage = new SEForms.Forms.SEPanel();
			this._comboSkin = new SEForms.Forms.SEComboBox();
			this._labelSkin = new SEForms.Forms.SELabel();
			this._labelLanguageInfo = new SEForms.Forms.SELabel();
			this._comboLanguage = new SEForms.Forms.SEComboBox();
			this._labelLanguage = new SEForms.Forms.SELabel();

			this._tabCtrlPlayer = new SEForms.Forms.SEPanel();
			this._secondScreenCheck = new SEForms.Forms.SECheckBox();
			this._hardwareCheck = new SEForms.Forms.SECheckBox();
			

			this._tabControl.AddTab(Resources.movieGroupText, _tabCtrlMovie, Resources.settings_movie);
			this._tabControl.AddTab(Resources.OptionLanguageTitle, _tabCtrlLanguage, Resources.Globe);	
			this._tabControl.AddTab(Resources.OptionPlayer, _tabCtrlPlayer, Resources._1rightarrow);
			this._tabControl.AddTab(Resources.Ratio_TitleOptions, _screenTab, Resources.settings_export);	
			
			
			this._tabControl.Location = new System.Drawing.Point(12, 12);			
			this._tabControl.Size = new System.Drawing.Size(450,259);
		
			
			this._tabCtrlMovie.Add(this._label1);
			this._tabCtrlMovie.Add(this._bitrate);
			this._tabCtrlMovie.Add(this._labelCaution);
			this._tabCtrlMovie.Add(this._labelMovieCodec);

			this._label1.AutoSize = true;
			this._label1.Location = new System.Drawing.Point(368, 41);
			this._label1.Size = new System.Drawing.Size(57, 13);
			this._label1.Text = "[kbits/sec]";

			this._bitrate.Increment = 100F;
			this._bitrate.Location = new System.Drawing.Point(303, 39);
			this._bitrate.Max = 10000F;
			this._bitrate.Min = 500F;
			this._bitrate.Size = new System.Drawing.Size(62, 22);
			this._bitrate.Value = 500F;

			this._labelCaution.AutoSize = true;
			this._labelCaution.Location = new System.Drawing.Point(20, 110);
			this._labelCaution.Size = new System.Drawing.Size(35, 52);
		
			this._labelMovieCodec.AutoSize = true;
			this._labelMovieCodec.Location = new System.Drawing.Point(20, 41);
			this._labelMovieCodec.Size = new System.Drawing.Size(35, 13);
		
			//LANGUAGE
			this._tabCtrlLanguage.Add(this._comboSkin);
			this._tabCtrlLanguage.Add(this._labelSkin);
			this._tabCtrlLanguage.Add(this._labelLanguageInfo);
			this._tabCtrlLanguage.Add(this._comboLanguage);
			this._tabCtrlLanguage.Add(this._labelLanguage);
			
		
			this._comboSkin.Location = new System.Drawing.Point(168, 58);
			this._comboSkin.Size = new System.Drawing.Size(169, 22);
			
			
			this._labelSkin.AutoSize = true;
			this._labelSkin.Location = new System.Drawing.Point(22, 61);
			this._labelSkin.Size = new System.Drawing.Size(35, 13);
			
			this._labelLanguageInfo.AutoSize = false;
			this._labelLanguageInfo.Location = new System.Drawing.Point(22, 116);
			this._labelLanguageInfo.Size = new System.Drawing.Size(400, 50);
		

			this._comboLanguage.Location = new System.Drawing.Point(168, 31);
			this._comboLanguage.Size = new System.Drawing.Size(169, 22);
			this._labelLanguage.AutoSize = true;
			this._labelLanguage.Location = new System.Drawing.Point(22, 34);
			this._labelLanguage.Size = new System.Drawing.Size(35, 13);
			

			//PLAYER
			this._tabCtrlPlayer.Add(this._secondScreenCheck);
			this._tabCtrlPlayer.Add(this._hardwareCheck);

			this._secondScreenCheck.Location = new System.Drawing.Point(24, 47);
			this._secondScreenCheck.Size = new System.Drawing.Size(80, 17);
			

			this._hardwareCheck.Location = new System.Drawing.Point(24, 24);
			this._hardwareCheck.Size = new System.Drawing.Size(80, 17);
			this._hardwareCheck.Clicked += new System.EventHandler(this._hardwareCheck_CheckedChanged);
			
			//CONTROL
			this._okButton = new SEButton();
			this._cancelButton = new SEButton();

			this._okButton.Location = new System.Drawing.Point(306, 280);

			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.Clicked+=new EventHandler(this._okButton_Click);

			this._cancelButton.Location = new System.Drawing.Point(387, 280);
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.Clicked+=new EventHandler(this._cancelButton_Click);

			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);

			this.Controls.Add(this._tabControl);
		}
		#endregion

	}
}
