/*
 * A modal settings dialog whose public properties read and write its controls, so a caller sets
 * the properties, shows the form, then checks DialogClosedWithOk and reads the values back. The
 * constructor must call InitializeComponent first, because it creates every control the later text
 * and combo setup touches. The click URL is copied into _url only when OK is pressed, so
 * BannerClickUrl returns edits made in the dialog only after OK. The click-target combo index is
 * mapped to and from a separate target number, and changing it shows or hides the URL controls
 * through SetBannerClickLayout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SEForms.Forms;

namespace GalleNia
{
    public class SettingsForm : SEForm
    {

        #region properties

        public float BannerFPS
        {
            get { return _fpsField.Value; }
            set { _fpsField.Value = value; }
        }
        public int BannerWidth
        {
            get { return (int) _widthField.Value; }
            set { _widthField.Value = value; }
        }
        public int BannerHeight
        {
            get { return (int) _heightField.Value; }
            set { _heightField.Value = value; }
        }
        /// <summary>
        /// Maps combo positions to target numbers: index 4 reads as 5 and index 5 as 6, while 0 to
        /// 3 pass through unchanged. For example, setting 5 selects index 4, which the getter
        /// reports as 5 again. Without Utils.SESerial.isPro(), any value above 3 becomes 0, since
        /// those combo entries are only added for that case. The setter then refreshes the URL
        /// layout, because a programmatic SelectedIndex change here does not go through
        /// _targetCombo_Clicked.
        /// </summary>
        public int BannerTarget
        {
            get { 
                if (_targetCombo.SelectedIndex == 4) return 5;
                if (_targetCombo.SelectedIndex == 5) return 6;
                return _targetCombo.SelectedIndex; 
            }
            set { 
                if (!Utils.SESerial.isPro() && (value > 3)) value = 0;
                if (value == 5) {
                    _targetCombo.SelectedIndex = 4;
                } else if (value == 6) {
                    _targetCombo.SelectedIndex = 5;
                } else {
                    _targetCombo.SelectedIndex = value; 
                }
                SetBannerClickLayout(); 
            }
        }
        
        public string BannerClickUrl
        {
            get
            {
                if ((_targetCombo.SelectedIndex == 1) || (_targetCombo.SelectedIndex == 2))
                {
                    if ((!_url.StartsWith("http")))
                    {
                        return "http://" + _url;
                    }
                }
                return _url;
            }
            set { _urlTextBox.Text = value; }
        }

        /// <summary>
        /// Transparency is held by the checkbox rather than the colour control: the getter returns
        /// alpha 0 when it is checked and 255 otherwise. The setter checks the box only for alpha
        /// 0, so a colour set with alpha 128 reads back with alpha 255.
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                Color bgColor = _bgColor.Color;
                if (_bgTransparentCheckBox.Checked)
                {
                    return Color.FromArgb(0, bgColor.R, bgColor.G, bgColor.B);
                } else {
                    return Color.FromArgb(255, bgColor.R, bgColor.G, bgColor.B);
                }
            }
            set
            {
                _bgColor.Color = Color.FromArgb(value.R, value.G, value.B);
                if (value.A == 0)
                {
                    _bgTransparentCheckBox.Checked = true;
                } else {
                    _bgTransparentCheckBox.Checked = false;
                }
            }
        }
 
        /// <summary>
        /// Keeps the full value in _musicName for the caller and shows only what
        /// GeneralTool.GetFilename returns in the read-only text box.
        /// </summary>
        public string MusicName
        {
            get { return _musicName; }
            set
            {
                _musicName = value;
                _musicTextBox.Text = GeneralTool.GetFilename(value);
            }
        }

        /// <summary>
        /// Enables the same five music controls as _musicCheckBox_CheckedChanged, because setting
        /// Checked from code here does not run that handler.
        /// </summary>
        public bool MusicEnabled
        {
            get { return _musicCheckBox.Checked; }
            set
            {
                _musicCheckBox.Checked = value;
                this._loopMusicComboBox.Enabled = value;
                this._browseButton.Enabled = value;
                this._musicTextBox.Enabled = value;
                this._labelMusic.Enabled = value;
                this._loopMusicLabel.Enabled = value;
            }
        }

        

        /// <summary>
        /// Only the loopOption1 entry counts as "no loop"; any other selection, including none,
        /// reads as true. The setter picks an item by value, so it depends on the constructor
        /// having added both options.
        /// </summary>
        public bool LoopSlideShow
        {
            get
            {
                if (_loopAnimComboBox.SelectedItem == Properties.Resources.loopOption1) return false;
                return true;
            }
            set
            {
                if (value) this._loopAnimComboBox.SelectedItem = Properties.Resources.loopOption2;
                else this._loopAnimComboBox.SelectedItem = Properties.Resources.loopOption1;
            }
        }

        public bool WaitSpaceStart
        {
            get { return _checkWaitSpaceStart.Checked; }
            set { _checkWaitSpaceStart.Checked = value; }
        }

        public bool LoopMusic
        {
            get
            {
                if (_loopMusicComboBox.SelectedItem == Properties.Resources.loopOption1) return false;
                return true;
            }
            set
            {
                if(value)this._loopMusicComboBox.SelectedItem = Properties.Resources.loopOption2;
                else this._loopMusicComboBox.SelectedItem = Properties.Resources.loopOption1;
            }
        }

        /// <summary>
        /// Serves as the third tab page and as the store behind Ratio, so the ratio the user edits
        /// in that tab is the one Ratio returns.
        /// </summary>
        ScreenFormatTabCtrl _screenTab = new ScreenFormatTabCtrl();
        public float Ratio
        {
            get
            {
                return _screenTab.Ratio;
            }
            set
            {
                _screenTab.Ratio = value;
            }
        }
        #endregion

        #region ctr
        /// <summary>
        /// Labels are set after InitializeComponent, which is what creates them. Combo items are
        /// added in a fixed order, because LoopSlideShow, LoopMusic and BannerTarget rely on those
        /// positions and values.
        /// </summary>
        public SettingsForm(SEForm parent) : base(445, 369, false, false, parent)
        {
            InitializeComponent();
            _browseButton.Text = Properties.Resources.browseLabel;
            _okButton.Text = Properties.Resources.okLabel;
            _labelMusic.Text = Properties.Resources.musicLabel;
            _cancelButton.Text = Properties.Resources.cancelButton;
            _musicCheckBox.Text = Properties.Resources.enableMusic;
            this.Text = Properties.Resources.titleSettingsDlg;
            _loopAnimLabel.Text = Properties.Resources.loopGlobalText;
            _loopMusicLabel.Text = Properties.Resources.loopMusicText;
            // combos: 
            _loopAnimComboBox.AddItem(Properties.Resources.loopOption1);
            _loopAnimComboBox.AddItem(Properties.Resources.loopOption2);

            _loopMusicComboBox.AddItem(Properties.Resources.loopOption1);
            _loopMusicComboBox.AddItem(Properties.Resources.loopOption2);

            _checkWaitSpaceStart.Text = Properties.Resources.checkSpaceStart;

            this._labelFPS.Text = Properties.Resources.SettingsFPS;
            this._labelHeight.Text = Properties.Resources.SettingsHeight;
            this._labelWidth.Text = Properties.Resources.SettingsWidth;


            this._bgColorLabel.Text = Properties.Resources.BackgroundColorLabel;
            this._bgTransparentCheckBox.Text = Properties.Resources.BackgroundColorTransparent;

            this._targetLabel.Text = Properties.Resources.ClickTargetSection;
            this._targetCombo.AddItem(Properties.Resources.ClickTargetNone);
            this._targetCombo.AddItem(Properties.Resources.ClickTargetBlank);
            this._targetCombo.AddItem(Properties.Resources.ClickTargetSelf);
            this._targetCombo.AddItem(Properties.Resources.ClickTargetJavascript);
            // The two extra targets land at indexes 4 and 5, the positions that BannerTarget maps
            // to 5 and 6.
            if (Utils.SESerial.isPro())
            {
                this._targetCombo.AddItem(Properties.Resources.SettingsClickTagRadioClickTag);
                this._targetCombo.AddItem(Properties.Resources.SettingsMSClickTagRadioClickTag);
            }
        }

        /// <summary>
        /// Index 3 swaps the URL labels for JavaScript text. Indexes 0, 4 and 5 hide the URL row
        /// entirely, since those targets take no typed address.
        /// </summary>
        private void SetBannerClickLayout()
        {
            if (_targetCombo.SelectedIndex == 3)
            {
                this._urlLabel.Text = Properties.Resources.ClickEditorJavascript;
                this._exampleUrlLabel.Text = Properties.Resources.ClickEditorJavascriptHelp;
            }
            else
            {
                this._urlLabel.Text = Properties.Resources.SettingsClickTagUrl;
                this._exampleUrlLabel.Text = Properties.Resources.SettingsClickTagUrlExample;
            }
            
            if ((_targetCombo.SelectedIndex == 4) || (_targetCombo.SelectedIndex == 5) || (_targetCombo.SelectedIndex == 0))
            {
                this._urlLabel.Visible = false;
                this._urlTextBox.Visible = false;
                _exampleUrlLabel.Visible = false;
            } else {
                this._urlLabel.Visible = true;
                this._urlTextBox.Visible = true;
                _exampleUrlLabel.Visible = true;
            }

        }
        #endregion

        #region ui components
        private SEButton _cancelButton;
        private SEButton _okButton;
        private SETextBox _musicTextBox;
        private SELabel _labelMusic;
        private SECheckBox _musicCheckBox;
        private SEButton _browseButton;
        private SEComboBox _loopMusicComboBox;
        private SELabel _loopMusicLabel;
        private SEComboBox _loopAnimComboBox;
        private SELabel _loopAnimLabel;
        private SECheckBox _checkWaitSpaceStart;
        private SETabControl _tabControl;
        private SEPanel _tabPageGlobal;
        private SEPanel _tabPageMusic;
        private SELabel _labelFPS;
        private SELabel _labelWidth;
        private SELabel _labelHeight;
        private SENumericUpDown _heightField;
        private SENumericUpDown _widthField;
        private SENumericUpDown _fpsField;
        private SELabel _bgColorLabel;
        private SEColorControl _bgColor;
        private SECheckBox _bgTransparentCheckBox;
        private SELabel _bgTransparentLabel;
        private SEPanel _tabPageClickTag;
        private SELabel _exampleUrlLabel;
        private SEComboBox _targetCombo;
        private SELabel _targetLabel;
        private SELabel _urlLabel;
        private SETextBox _urlTextBox;

        
        
        /// <summary>
        /// Builds the controls, wires their events and places them on four tabs: global, music, the
        /// ratio control and click target. The FPS, width and height fields are created and hidden
        /// but still back BannerFPS, BannerWidth and BannerHeight.
        /// </summary>
        private void InitializeComponent()
        {

            //
            // _cancelButton
            //
            _cancelButton = new SEButton();
            _cancelButton.Location = new Point(358, 334);
            _cancelButton.Size = new Size(75, 23);
            _cancelButton.Clicked += (a, b) =>
            {
                DialogClosedWithOk = false;
                Close();
            };

            //
            // _okButton
            //
            _okButton = new SEButton();
            _okButton.Location = new Point(277, 334);
            _okButton.Size = new Size(75, 23);

            _okButton.Clicked += (a, b) =>
            {
                _url = _urlTextBox.Text;
                DialogClosedWithOk = true;
                Close();
            };

            //
            // _loopMusicComboBox
            //
            _loopMusicComboBox = new SEComboBox();
            _loopMusicComboBox.Location = new Point(204, 75);
            _loopMusicComboBox.Size = new Size(118, 22);

            // 
            // _loopMusicLabel
            // 
            _loopMusicLabel = new SELabel();
            _loopMusicLabel.AutoSize = true;
            _loopMusicLabel.Location = new Point(12, 76);
            _loopMusicLabel.Size = new Size(35, 13);
            // 
            // _musicCheckBox
            // 
            _musicCheckBox = new SECheckBox();
            _musicCheckBox.Location = new Point(14, 17);
            _musicCheckBox.Size = new Size(80, 17);
            _musicCheckBox.Clicked += _musicCheckBox_CheckedChanged;
            // 
            // _browseButton
            // 
            _browseButton = new SEButton();
            _browseButton.Location = new Point(332, 37);
            _browseButton.Size = new Size(75, 23);
            _browseButton.Clicked += _browseButton_Click;
            // 
            // _musicTextBox
            // 
            _musicTextBox = new SETextBox();
            _musicTextBox.Location = new Point(119, 40);
            _musicTextBox.ReadOnly = true;
            _musicTextBox.Size = new Size(203, 20);
            // 
            // _labelMusic
            // 
            _labelMusic = new SELabel();
            _labelMusic.AutoSize = true;
            _labelMusic.Location = new Point(13, 43);
            _labelMusic.Size = new Size(35, 13);
            // 
            // _checkWaitSpaceStart
            // 
            _checkWaitSpaceStart = new SECheckBox();
            _checkWaitSpaceStart.Location = new Point(19, 69);
            _checkWaitSpaceStart.Size = new Size(80, 17);
            _checkWaitSpaceStart.Clicked += _checkWaitSpaceStart_CheckedChanged;
            // 
            // _loopAnimComboBox
            // 
            _loopAnimComboBox = new SEComboBox();
            _loopAnimComboBox.Location = new Point(261, 20);
            _loopAnimComboBox.Size = new Size(118, 22);
            // 
            // _loopAnimLabel
            // 
            _loopAnimLabel = new SELabel();
            _loopAnimLabel.AutoSize = true;
            _loopAnimLabel.Location = new Point(16, 23);
            _loopAnimLabel.Size = new Size(35, 13);

            //
            // _tabPageGlobal
            //
            _tabPageGlobal = new SEPanel();

            //
            // _tabPageMusic
            //
            _tabPageMusic = new SEPanel();


            // _tabControl
            _tabControl = new SETabControl(false);
            _tabControl.AddTab(Properties.Resources.animGroupText, _tabPageGlobal, Properties.Resources.settings_global);
            _tabControl.AddTab(Properties.Resources.musicGroupText, _tabPageMusic, Properties.Resources.settings_music);
            _tabControl.AddTab(Properties.Resources.Ratio_TitleSettings, _screenTab, Properties.Resources.settings_export);
            
            //
            // global tab controls
            //
            _labelFPS = new SELabel();
            _labelWidth = new SELabel();
            _labelHeight = new SELabel();
            _heightField = new SENumericUpDown();
            _widthField = new SENumericUpDown();
            _fpsField = new SENumericUpDown();
            _bgColorLabel = new SELabel();
            _bgColor = new SEColorControl();
            _bgTransparentCheckBox = new SECheckBox();
            _bgTransparentLabel = new SELabel();

            _fpsField.Visible = false;
            _heightField.Visible = false;
            _widthField.Visible = false;
            _labelFPS.Visible = false;
            _labelHeight.Visible = false;
            _labelWidth.Visible = false;
            
            // 
            // _tabControl
            // 
            _tabControl.Location = new Point(12, 12);
            _tabControl.Size = new Size(421, 316);

            // 
            // _tabPageGlobal
            // 
            _tabPageGlobal.Add(this._labelFPS);
            _tabPageGlobal.Add(this._labelWidth);
            _tabPageGlobal.Add(this._labelHeight);
            _tabPageGlobal.Add(this._heightField);
            _tabPageGlobal.Add(this._widthField);
            _tabPageGlobal.Add(this._fpsField);
            
            _tabPageGlobal.Add(this._checkWaitSpaceStart);
            _tabPageGlobal.Add(this._loopAnimLabel);
            _tabPageGlobal.Add(this._loopAnimComboBox);
            _tabPageGlobal.Add(this._bgColorLabel);
            _tabPageGlobal.Add(this._bgColor);
            _tabPageGlobal.Add(this._bgTransparentCheckBox);
            _tabPageGlobal.Location = new Point(4, 22);
            _tabPageGlobal.Size = new Size(413, 290);


            // 
            // _labelFPS
            // 
            this._labelFPS.AutoSize = true;
            this._labelFPS.Location = new Point(16, 70);
            this._labelFPS.Size = new Size(35, 13);
            // 
            // _labelWidth
            // 
            this._labelWidth.AutoSize = true;
            this._labelWidth.Location = new Point(16, 112);
            this._labelWidth.Size = new Size(35, 13);
            // 
            // _labelHeight
            // 
            this._labelHeight.AutoSize = true;
            this._labelHeight.Location = new Point(16, 138);
            this._labelHeight.Size = new Size(35, 13);
            // 
            // _heightField
            // 
            this._heightField.Location = new Point(261, 136);
            this._heightField.Max = 10000f;
            this._heightField.Min = 1f;
            this._heightField.Size = new Size(120, 22);
            this._heightField.Value = 1f;
            // 
            // _widthField
            // 
            this._widthField.Location = new Point(261, 110);
            this._widthField.Max = 10000f;
            this._widthField.Min = 1f;
            this._widthField.Size = new Size(120, 22);
            this._widthField.Value = 1f;
            // 
            // _fpsField
            // 
            this._fpsField.Location = new Point(261, 66);
            this._fpsField.Max = 1000f;
            this._fpsField.Min = 1f;
            this._fpsField.Size = new Size(120, 22);
            this._fpsField.Value = 1f;


            // _tabPageMusic
            // 

            _tabPageMusic.Add(this._loopMusicComboBox);
            _tabPageMusic.Add(this._labelMusic);
            _tabPageMusic.Add(this._loopMusicLabel);
            _tabPageMusic.Add(this._musicTextBox);
            _tabPageMusic.Add(this._browseButton);
            _tabPageMusic.Add(this._musicCheckBox);
            _tabPageMusic.Location = new Point(4, 22);
            _tabPageMusic.Size = new Size(413, 290);

            _tabPageClickTag = new SEPanel();
            _exampleUrlLabel = new SELabel();
            _urlTextBox = new SETextBox();
            _urlLabel = new SELabel();
            _targetLabel = new SELabel();
            _targetCombo = new SEComboBox();;
            _tabPageClickTag.Add(this._targetCombo);
            _tabPageClickTag.Add(this._targetLabel);
            _tabPageClickTag.Add(this._exampleUrlLabel);
            _tabPageClickTag.Add(this._urlTextBox);
            _tabPageClickTag.Add(this._urlLabel);
            _tabPageClickTag.Location = new Point(4, 22);
            _tabPageClickTag.Size = new Size(413, 290); 
            _tabControl.AddTab(Properties.Resources.ClickTargetSection, _tabPageClickTag, Properties.Resources.settings_export);

            // 
            // _exampleUrlLabel
            // 
            this._exampleUrlLabel.AutoSize = false;
            this._exampleUrlLabel.Location = new Point(95, 90);
            this._exampleUrlLabel.Size = new Size(297, 60);
            // 
            // _urlTextBox
            // 
            this._urlTextBox.Location = new Point(98, 60);
            this._urlTextBox.Size = new Size(297, 20);
            // 
            // _urlLabel
            // 
            this._urlLabel.AutoSize = true;
            this._urlLabel.Location = new Point(14, 60);
            this._urlLabel.Size = new Size(35, 13);
            // 
            // _targetLabel
            // 
            this._targetLabel.AutoSize = true;
            this._targetLabel.Location = new Point(14, 30);
            this._targetLabel.Size = new Size(35, 13);

            // 
            // _targetCombo
            // 
            this._targetCombo.Location = new Point(98, 30);
            this._targetCombo.Size = new Size(297, 22);
            this._targetCombo.Clicked += _targetCombo_Clicked;
            // 
            // _bgColorLabel
            // 
            this._bgColorLabel.AutoSize = true;
            this._bgColorLabel.Location = new Point(16, 162);
            this._bgColorLabel.Size = new Size(35, 13);

            this._bgTransparentCheckBox.AutoSize = false;
            this._bgTransparentCheckBox.Location = new Point(16, 192);
            this._bgTransparentCheckBox.Size = new Size(410, 45); 
            // 
            // _bgColor
            // 
            this._bgColor.Location = new Point(261, 162);
            this._bgColor.Size = new Size(120, 20);
            
            // SettingsForm
            //
            Controls.Add(_tabControl);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
        }

        private void _targetCombo_Clicked(object sender, EventArgs e)
        {
            SetBannerClickLayout();
        }
        /// <summary>
        /// MusicName changes only when the open dialog's Show returns true, so cancelling keeps the
        /// previous file.
        /// </summary>
        private void _browseButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog od = new SEOpenDialog();
            od.SetFilter(Properties.Resources.FilterMusic);

            if (od.Show())
                MusicName = od.Filename;
        }
        private void _musicCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            _loopMusicComboBox.Enabled = _musicCheckBox.Checked;
            _browseButton.Enabled = _musicCheckBox.Checked;
            _musicTextBox.Enabled = _musicCheckBox.Checked;
            _labelMusic.Enabled = _musicCheckBox.Checked;
            _loopMusicLabel.Enabled = _musicCheckBox.Checked;
        }
       
        private void _checkWaitSpaceStart_CheckedChanged(object sender, System.EventArgs e)
        {
        }
        #endregion
             
        /// <summary>
        /// Full music path as assigned; only the file name part is displayed.
        /// </summary>
        private string _musicName;
        /// <summary>
        /// Starts empty so BannerClickUrl can call StartsWith before OK has ever been pressed.
        /// </summary>
        private string _url = "";
    }
}
