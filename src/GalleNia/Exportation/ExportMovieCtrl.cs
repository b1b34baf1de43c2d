/*
 * Builds the movie-export page of an export wizard and keeps its controls and the wizard's movie
 * settings in step. The constructor fills the combo boxes from the preset, format and codec lists.
 * SetValues then either copies the selected preset into the wizard or keeps the custom values, and
 * pushes the wizard's values back into the controls. Each control's handler writes its new value
 * into the wizard, and the preset, format and dimension handlers also call SetValues. Because
 * InitializeComponent wires the handlers, the assignments SetValues makes can raise those handlers
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalleNia.Properties;


namespace GalleNia.Exportation
{
    /// <summary>
    /// Hosted by an ExportWizardBase, which owns every setting shown here. This control only reads
    /// and writes those settings through _parent.
    /// </summary>
    public class ExportMovieCtrl : UserControl
    {
        private const float PAL_FPS = 25;
        private const float NTSC_FPS = 29.97f;
        
        /// <summary>
        /// Wizard that stores the chosen file name, preset, format, codecs and dimensions, and is
        /// told when the Next step may be enabled.
        /// </summary>
        private ExportWizardBase _parent;
        /// <summary>
        /// Re-entrancy guard: while true, the width, height and ratio handlers skip their
        /// constrained branch, so setting one dimension field from another handler does not start a
        /// loop.
        /// </summary>
        private bool _heightwidthchange;

        private IContainer components = null;
        private TextBox _textBoxFilename;
        private Label _labelFilename;
        private Button _buttonFilename;
        private GroupBox _outputFormatGroupBox;
        private ComboBox _comboTypeExport;
        private Label _labelTypeExport;
        private NumericUpDown _heightField;
        private Label _heightLabel;
        private NumericUpDown _widthField;
        private Label _widthLlabel;
        private ComboBox _outputFormatComboBox;
        private Label _outputFormatLabel;
        private NumericUpDown _musicQualityField;
        private Label _musicQualityLabel;
        private NumericUpDown _fpsField;
        private Label _fpsLabel;
        private NumericUpDown _bitRateField;
        private Label _bitrateLabel;
        private CheckBox _ratioCheck;
        private ComboBox _videoCodecCombo;
        private Label _videoCodecLabel;
        private ComboBox _audioCodecCombo;
        private Label _audioCodecLabel;
        private NumericUpDown _abitrateField;
        private Label _abitrateLabel;
        private GroupBox _videoGroupbox;
        private GroupBox _audioGroupbox;
        private Label _h264QualityLabel;
        private ComboBox _h264QualityCombo;
        private Button _customButton;

        public ExportMovieCtrl(ExportWizardBase parent)
        {
            // _parent must be set before SetValues, which reads and writes the wizard's settings.
            _parent = parent;
            // InitializeComponent must run before SetText and SetValues, because both use the
            // controls it creates.
            InitializeComponent();         
            SetText();
            SetValues();

            this.BackColor = Color.Transparent;
        }

        private void SetText()
        {
            _labelFilename.Text = Resources.ExportNameFilename;
            _buttonFilename.Text = Resources.ExportBrowseFilename;
            _outputFormatGroupBox.Text = Resources.ExportMovieGroupTitle;

            _labelTypeExport.Text = Resources.MovieExportPresetLabel;
            // The presets fill indexes 0 to Count-1 in the preset combo.
            List<MoviePresets> presets = MoviePresets.GetPresets();

            foreach (MoviePresets it in presets)
            {
                _comboTypeExport.Items.Add(it.Name);
            }

            // The custom entry is added last, so its index equals the preset count. SetValues and
            // _customButton_Click both rely on "last item means custom".
            _comboTypeExport.Items.Add(Resources.MovieExportCustom);
            
            _outputFormatLabel.Text = Resources.MovieExportFormat;
            List<MovieFormats> formats = MovieFormats.GetFormats();

            foreach (MovieFormats it in formats)
            {
                _outputFormatComboBox.Items.Add(it.Description);
            }

            List<AudioCodecs> acodecs = AudioCodecs.GetCodecs();

            foreach (AudioCodecs it in acodecs)
            {
                _audioCodecCombo.Items.Add(it.Description);
            }

            List<VideoCodecs> vcodecs = VideoCodecs.GetCodecs();

            foreach (VideoCodecs it in vcodecs)
            {
                _videoCodecCombo.Items.Add(it.Description);
            }


            _widthLlabel.Text = Resources.MovieExportWidth;
            _heightLabel.Text = Resources.MovieExportHeight;
            _fpsLabel.Text = Resources.MovieExportFPS;
            _musicQualityLabel.Text = Resources.MovieExportAudioQualityLabel;
            _bitrateLabel.Text = Resources.MovieExportBitRate;
            _abitrateLabel.Text = Resources.MovieExportBitRate;
            _ratioCheck.Text = Resources.MovieExportConstraint;
            _audioGroupbox.Text = Resources.MovieExportAudioGroup;
            _videoGroupbox.Text = Resources.MovieExportVideoGroup;
            _audioCodecLabel.Text = Resources.MovieExportCodec;
            _videoCodecLabel.Text = Resources.MovieExportCodec;
            _h264QualityLabel.Text = Resources.MovieExportQuality;
            // The order of these four entries is the index stored in _parent.Quality.
            _h264QualityCombo.Items.Add(Resources.MovieExportQuality1);
            _h264QualityCombo.Items.Add(Resources.MovieExportQuality2);
            _h264QualityCombo.Items.Add(Resources.MovieExportQuality3);
            _h264QualityCombo.Items.Add(Resources.MovieExportQuality4);

            _customButton.Text = Resources.Customize;
        }

        private void SetValues()
        {
            if (_parent.ExportFilename != "")
            {
                // Only the file-name part of the stored path is shown; the full path stays in
                // _parent.ExportFilename.
                _textBoxFilename.Text = GeneralTool.GetFilename(_parent.ExportFilename);
            }
            else
            {
                _textBoxFilename.Text = "";
            }

            // MoviePreset must be a valid index into this combo. The custom entry at the end is
            // valid.
            _comboTypeExport.SelectedIndex = _parent.MoviePreset;

            if (_comboTypeExport.SelectedIndex == _comboTypeExport.Items.Count - 1)
            {
                // Custom mode keeps whatever values the wizard already holds. After
                // _customButton_Click these are the values copied from the preset that was
                // selected before.
                enableSettings(true);
            }
            else
            {
                // A real preset overwrites every movie setting in the wizard, so edits made while
                // that preset is selected are replaced on the next SetValues.
                _parent.MovieFps = MoviePresets.GetPresets()[_parent.MoviePreset].Fps;
                _parent.MovieHeight = MoviePresets.GetPresets()[_parent.MoviePreset].Height;
                _parent.MovieWidth = MoviePresets.GetPresets()[_parent.MoviePreset].Width;
                _parent.MovieVideoBitRate = MoviePresets.GetPresets()[_parent.MoviePreset].VideoBitRate;
                _parent.MovieSoundQuality = MoviePresets.GetPresets()[_parent.MoviePreset].SoundQuality;
                _parent.MovieAudioBitRate = MoviePresets.GetPresets()[_parent.MoviePreset].AudioBitRate;
                _parent.MovieACodec = MoviePresets.GetPresets()[_parent.MoviePreset].ACodec;
                _parent.MovieVCodec = MoviePresets.GetPresets()[_parent.MoviePreset].VCodec;
                _parent.MovieRatioConstrain = MoviePresets.GetPresets()[_parent.MoviePreset].RatioConstrain;
                _parent.MovieFormat = MoviePresets.GetPresets()[_parent.MoviePreset].Format;
                _parent.Quality = MoviePresets.GetPresets()[_parent.MoviePreset].MovieQuality;
                _parent.AdditionalCommandLine = MoviePresets.GetPresets()[_parent.MoviePreset].AdditionalCommandLine;
                enableSettings(false);
            }

            // Each assigned value must lie within the field's Minimum..Maximum, or NumericUpDown
            // throws. When the constraint is on and the height actually changes, the height
            // assignment runs _heightField_ValueChanged. That handler derives the width from the
            // document ratio, so the width line below reads the derived width.
            _fpsField.Value = _parent.MovieFps;
            _heightField.Value = _parent.MovieHeight;
            _widthField.Value = _parent.MovieWidth;
            _bitRateField.Value = _parent.MovieVideoBitRate;
            _musicQualityField.Value = _parent.MovieSoundQuality;
            _abitrateField.Value = _parent.MovieAudioBitRate;
            _audioCodecCombo.SelectedIndex = _parent.MovieACodec;
            _videoCodecCombo.SelectedIndex = _parent.MovieVCodec;
            _ratioCheck.Checked = _parent.MovieRatioConstrain;
            _outputFormatComboBox.SelectedIndex = _parent.MovieFormat;
            _h264QualityCombo.SelectedIndex = _parent.Quality;
            // Must come after the video codec index is set, because updateQualityControls indexes
            // the codec list with it.
            updateQualityControls();
        }

        /// <summary>
        /// Enables the editable settings only in custom mode, and enables the Customize button only
        /// when a preset is selected. The format and codec combos are disabled in both modes. Audio
        /// controls are enabled only when the wizard reports sound.
        /// </summary>
        private void enableSettings(bool b)
        {
            _fpsField.Enabled = b;
            _fpsLabel.Enabled = b;
            _heightField.Enabled = b;
            _heightLabel.Enabled = b;
            _widthField.Enabled = b;
            _widthLlabel.Enabled = b;
            _bitRateField.Enabled = b;
            _bitrateLabel.Enabled = b;
            _outputFormatComboBox.Enabled = false;
            _outputFormatLabel.Enabled = b;
            _ratioCheck.Enabled = b;
            _videoCodecCombo.Enabled = false;
            _videoCodecLabel.Enabled = b;            
            _videoGroupbox.Enabled = b;
            _customButton.Enabled = !b;

            if (_parent.HasSound)
            {
                _audioGroupbox.Enabled = b;
                _audioCodecCombo.Enabled = false;
                _audioCodecLabel.Enabled = b;
                _musicQualityField.Enabled = b;
                _musicQualityLabel.Enabled = b;
            }
            else
            {
                _audioGroupbox.Enabled = false;
                _audioCodecCombo.Enabled = false;
                _audioCodecLabel.Enabled = false;
                _musicQualityField.Enabled = false;
                _musicQualityLabel.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the quality selector only when the selected video codec has its Quality flag set.
        /// It needs a valid selection in _videoCodecCombo.
        /// </summary>
        private void updateQualityControls()
        {
            if (VideoCodecs.GetCodecs()[_videoCodecCombo.SelectedIndex].Quality == true)
            {
                _h264QualityCombo.Visible = true;
                _h264QualityLabel.Visible = true;
            }
            else
            {
                _h264QualityCombo.Visible = false;
                _h264QualityLabel.Visible = false;
            }
        }

        private void _buttonFilename_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFile = new SaveFileDialog())
            {
                // Builds a one-entry filter from every format extension. For extensions avi and
                // mp4 it produces "Movies(*.avi, *.mp4)|*.avi;*.mp4". The two Substring calls cut
                // the trailing ", " and ";".
                string s = "Movies(";

                foreach (MovieFormats it in MovieFormats.GetFormats())
                {
                    s += "*." + it.Extension + ", ";
                }
                s = s.Substring(0, s.Length - 2);

                s += ")|";

                foreach (MovieFormats it in MovieFormats.GetFormats())
                {
                    s += "*." + it.Extension + ";";
                }

                s = s.Substring(0, s.Length - 1);

                saveFile.Filter = s;
                saveFile.FileName = _parent.ExportFilename;

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    string filename = GeneralTool.GetFilename(saveFile.FileName);
                    _textBoxFilename.Text = filename;
                    // The full path is stored first, then ChangeExtension replaces its extension
                    // with the selected format's, so the saved name always matches the output
                    // format.
                    _parent.ExportFilename = saveFile.FileName;
                    ChangeExtension();

                    if (saveFile.FileName != "")
                    {
                        // Next is authorized only after a file name has been chosen.
                        _parent.AuthorizeNext();
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the stored file name's extension to match the selected output format and
        /// refreshes the displayed name. When no format is selected (index -1), it does nothing.
        /// </summary>
        private void ChangeExtension()
        {
            int index = _outputFormatComboBox.SelectedIndex;

            if (index != -1)
            {
                string extension = MovieFormats.GetFormats()[_outputFormatComboBox.SelectedIndex].Extension;
                _parent.ExportFilename = GeneralTool.ChangeExtension(_parent.ExportFilename, extension);
                string filename = GeneralTool.GetFilename(_parent.ExportFilename);
                _textBoxFilename.Text = filename;
            }
        }

        private void _comboTypeExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new preset is stored before SetValues runs, so SetValues copies that preset's
            // settings. If the preset's format differs, setting the format combo in SetValues
            // raises _outputFormatComboBox_SelectedIndexChanged. That handler calls
            // ChangeExtension again with the new extension.
            _parent.MoviePreset = _comboTypeExport.SelectedIndex;
            ChangeExtension();
            SetValues();
        }

        private void _outputFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _parent.MovieFormat = _outputFormatComboBox.SelectedIndex;
            ChangeExtension();
            SetValues();
        }

        /// <summary>
        /// With the constraint on, it derives the height from the width and the current document's
        /// RealRatio, caps the height at the field maximum, and rounds both values down to even.
        /// For example, with a ratio of 1.5 and a width of 640, the height is 426.67, which rounds
        /// to 427 and then drops to 426.
        /// </summary>
        private void _widthField_ValueChanged(object sender, EventArgs e)
        {
            if (_parent.MovieRatioConstrain == true)
            {
                if (_heightwidthchange == false)
                {
                    // Setting _heightField.Value below would raise the height handler; the flag
                    // makes that call skip its constrained branch.
                    _heightwidthchange = true;

                    int newWidth = (int)_widthField.Value;
                    _parent.MovieWidth = newWidth;

                    GalleNia.DataHandling.SEFile mum = MainForm.Instance().getCurrentDoc();

                    float ratiosef = mum.RealRatio;
                    int newHeight = (int)Math.Round(newWidth / ratiosef);

                    // If the height would exceed the field maximum, the height is capped and the
                    // width is recomputed. For example, with a ratio of 0.25 and a width of 600,
                    // the height would be 2400, so it becomes 2000 and the width becomes 500.
                    if (newHeight > _heightField.Maximum)
                    {
                        newHeight = (int)_heightField.Maximum;
                        newWidth = (int)Math.Round(newHeight * ratiosef);
                        _widthField.Value = newWidth;
                    }

                    // Integer division rounds down to an even number, for example 427 to 426. The
                    // height is then raised to the field minimum if rounding took it below.
                    newHeight = (newHeight / 2) * 2;
                    newWidth = (newWidth / 2) * 2;
                    newHeight = Math.Max(newHeight, (int)_heightField.Minimum);

                    _widthField.Value = newWidth;
                    _parent.MovieHeight = newHeight;
                    _parent.MovieWidth = newWidth;
                    _heightField.Value = _parent.MovieHeight;
                    _heightwidthchange = false;
                }
            }
            else
            {
                // Without the constraint, the width is stored rounded down to even. SetValues then
                // writes it back into the field, and the handler runs again with the even value.
                int newWidth = (int)_widthField.Value;
                newWidth = (newWidth / 2) * 2;
                _parent.MovieWidth = newWidth;
                SetValues();
            }
        }

        /// <summary>
        /// Mirror of _widthField_ValueChanged: it derives the width as the height times RealRatio,
        /// caps the width at its maximum and recomputes the height, then rounds both down to even
        /// and keeps the width at or above its minimum.
        /// </summary>
        private void _heightField_ValueChanged(object sender, EventArgs e)
        {
            if (_parent.MovieRatioConstrain == true)
            {

                if (_heightwidthchange == false)
                {
                    _heightwidthchange = true;

                    int newHeight = (int)_heightField.Value;

                    GalleNia.DataHandling.SEFile mum = MainForm.Instance().getCurrentDoc();

                    float ratiosef = mum.RealRatio;
                    int newWidth = (int)Math.Round(newHeight * ratiosef);

                    if (newWidth > _widthField.Maximum)
                    {
                        newWidth = (int)_widthField.Maximum;
                        newHeight = (int)Math.Round(newWidth / ratiosef);
                        _heightField.Value = newHeight;
                    }

                    newHeight = (newHeight / 2) * 2;
                    newWidth = (newWidth / 2) * 2;
                    newWidth = Math.Max(newWidth, (int)_widthField.Minimum);
                    _heightField.Value = newHeight;
                    _parent.MovieHeight = newHeight;
                    _parent.MovieWidth = newWidth;

                    _widthField.Value = _parent.MovieWidth;
                    _heightwidthchange = false;
                }
            }
            else
            {
                int newHeight = (int)_heightField.Value;
                newHeight = (newHeight / 2) * 2;
                _parent.MovieHeight = newHeight;
                SetValues();
            }
        }

        private void _fpsField_ValueChanged(object sender, EventArgs e)
        {
            // Casting to int truncates any fractional part. The field shows no decimals, so the
            // value is already whole.
            Int32 newVal = (int)_fpsField.Value;
            _parent.MovieFps = newVal;
        }

        private void _bitRateField_ValueChanged(object sender, EventArgs e)
        {
            int newVal = (int)_bitRateField.Value;
            _parent.MovieVideoBitRate = newVal;
        }

        private void _musicQualityField_ValueChanged(object sender, EventArgs e)
        {
            int newVal = (int)_musicQualityField.Value;
            _parent.MovieSoundQuality = newVal;
        }

        /// <summary>
        /// Turning the constraint on re-applies it at once, using the current width with the same
        /// steps as the width handler. Turning it off stores the width rounded down to even and
        /// reloads the fields.
        /// </summary>
        private void _ratioCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The new state is stored first, because SetValues and the dimension handlers read
            // _parent.MovieRatioConstrain rather than the check box.
            _parent.MovieRatioConstrain = _ratioCheck.Checked;

            if (_parent.MovieRatioConstrain == true)
            {
                if (_heightwidthchange == false)
                {
                    _heightwidthchange = true;

                    int newWidth = (int)_widthField.Value;
                    _parent.MovieWidth = newWidth;

                    GalleNia.DataHandling.SEFile mum = MainForm.Instance().getCurrentDoc();

                    float ratiosef = mum.RealRatio;
                    int newHeight = (int)Math.Round(newWidth / ratiosef);

                    if (newHeight > _heightField.Maximum)
                    {
                        newHeight = (int)_heightField.Maximum;
                        newWidth = (int)Math.Round(newHeight * ratiosef);
                        _widthField.Value = newWidth;
                    }

                    newHeight = (newHeight / 2) * 2;
                    newWidth = (newWidth / 2) * 2;
                    newHeight = Math.Max(newHeight, (int)_heightField.Minimum);

                    _widthField.Value = newWidth;
                    _parent.MovieHeight = newHeight;
                    _parent.MovieWidth = newWidth;
                    _heightField.Value = _parent.MovieHeight;
                    _heightwidthchange = false;
                }
            }
            else
            {
                int newWidth = (int)_widthField.Value;
                newWidth = (newWidth / 2) * 2;
                _parent.MovieWidth = newWidth;
                SetValues();
            }
        }

        private void _videoCodecCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _parent.MovieVCodec = _videoCodecCombo.SelectedIndex;
            // The quality selector's visibility follows the newly selected codec.
            updateQualityControls();
        }

        private void _audioCodecCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _parent.MovieACodec = _audioCodecCombo.SelectedIndex;
        }

        private void _abitrateField_ValueChanged(object sender, EventArgs e)
        {
            Int32 newVal = (int)_abitrateField.Value;
            _parent.MovieAudioBitRate = newVal;
        }

        private void _h264QualityCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _parent.Quality = _h264QualityCombo.SelectedIndex;
        }

        /// <summary>
        /// Switches to the custom entry while keeping the current values. Assigning the combo index
        /// inside SetValues raises _comboTypeExport_SelectedIndexChanged, which goes through the
        /// custom branch again.
        /// </summary>
        private void _customButton_Click(object sender, EventArgs e)
        {
            _parent.MoviePreset = _comboTypeExport.Items.Count - 1;
            ChangeExtension();
            SetValues();
        }

        /// <summary>
        /// Disposes the components container, if one was created, before the base class disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and nests them in the group boxes. It sets the numeric
        /// ranges: width and height 10 to 2000 in steps of 2, video bitrate 10 to 100000, audio
        /// bitrate 10 to 100000, and the sound-quality field 1000 to 48000. It also wires every
        /// handler, which is why later assignments in SetValues raise them.
        /// </summary>
        private void InitializeComponent()
        {
            this._textBoxFilename = new System.Windows.Forms.TextBox();
            this._labelFilename = new System.Windows.Forms.Label();
            this._buttonFilename = new System.Windows.Forms.Button();
            this._outputFormatGroupBox = new System.Windows.Forms.GroupBox();
            this._audioGroupbox = new System.Windows.Forms.GroupBox();
            this._audioCodecLabel = new System.Windows.Forms.Label();
            this._musicQualityLabel = new System.Windows.Forms.Label();
            this._abitrateField = new System.Windows.Forms.NumericUpDown();
            this._musicQualityField = new System.Windows.Forms.NumericUpDown();
            this._abitrateLabel = new System.Windows.Forms.Label();
            this._audioCodecCombo = new System.Windows.Forms.ComboBox();
            this._videoGroupbox = new System.Windows.Forms.GroupBox();
            this._videoCodecCombo = new System.Windows.Forms.ComboBox();
            this._widthLlabel = new System.Windows.Forms.Label();
            this._widthField = new System.Windows.Forms.NumericUpDown();
            this._heightLabel = new System.Windows.Forms.Label();
            this._heightField = new System.Windows.Forms.NumericUpDown();
            this._fpsLabel = new System.Windows.Forms.Label();
            this._fpsField = new System.Windows.Forms.NumericUpDown();
            this._bitrateLabel = new System.Windows.Forms.Label();
            this._h264QualityLabel = new System.Windows.Forms.Label();
            this._h264QualityCombo = new System.Windows.Forms.ComboBox();
            this._videoCodecLabel = new System.Windows.Forms.Label();
            this._bitRateField = new System.Windows.Forms.NumericUpDown();
            this._ratioCheck = new System.Windows.Forms.CheckBox();
            this._outputFormatComboBox = new System.Windows.Forms.ComboBox();
            this._outputFormatLabel = new System.Windows.Forms.Label();
            this._comboTypeExport = new System.Windows.Forms.ComboBox();
            this._labelTypeExport = new System.Windows.Forms.Label();
            this._customButton = new System.Windows.Forms.Button();
            this._outputFormatGroupBox.SuspendLayout();
            this._audioGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._abitrateField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._musicQualityField)).BeginInit();
            this._videoGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._widthField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._heightField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._fpsField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bitRateField)).BeginInit();
            this.SuspendLayout();
            // 
            // _textBoxFilename
            // 
            this._textBoxFilename.Location = new System.Drawing.Point(137, 18);
            this._textBoxFilename.Name = "_textBoxFilename";
            this._textBoxFilename.ReadOnly = true;
            this._textBoxFilename.Size = new System.Drawing.Size(430, 20);
            this._textBoxFilename.TabIndex = 7;
            // 
            // _labelFilename
            // 
            this._labelFilename.AutoSize = true;
            this._labelFilename.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelFilename.Location = new System.Drawing.Point(15, 21);
            this._labelFilename.Name = "_labelFilename";
            this._labelFilename.Size = new System.Drawing.Size(128, 13);
            this._labelFilename.TabIndex = 6;
            this._labelFilename.Text = "_movieFilenameLabel";
            // 
            // _buttonFilename
            // 
            this._buttonFilename.Location = new System.Drawing.Point(573, 15);
            this._buttonFilename.Name = "_buttonFilename";
            this._buttonFilename.Size = new System.Drawing.Size(75, 23);
            this._buttonFilename.TabIndex = 5;
            this._buttonFilename.Text = "button1";
            this._buttonFilename.UseVisualStyleBackColor = true;
            this._buttonFilename.Click += new System.EventHandler(this._buttonFilename_Click);
            // 
            // _outputFormatGroupBox
            // 
            this._outputFormatGroupBox.Controls.Add(this._customButton);
            this._outputFormatGroupBox.Controls.Add(this._audioGroupbox);
            this._outputFormatGroupBox.Controls.Add(this._videoGroupbox);
            this._outputFormatGroupBox.Controls.Add(this._outputFormatComboBox);
            this._outputFormatGroupBox.Controls.Add(this._outputFormatLabel);
            this._outputFormatGroupBox.Controls.Add(this._comboTypeExport);
            this._outputFormatGroupBox.Controls.Add(this._labelTypeExport);
            this._outputFormatGroupBox.Location = new System.Drawing.Point(18, 44);
            this._outputFormatGroupBox.Name = "_outputFormatGroupBox";
            this._outputFormatGroupBox.Size = new System.Drawing.Size(630, 271);
            this._outputFormatGroupBox.TabIndex = 8;
            this._outputFormatGroupBox.TabStop = false;
            this._outputFormatGroupBox.Text = "groupBox1";
            // 
            // _audioGroupbox
            // 
            this._audioGroupbox.Controls.Add(this._audioCodecLabel);
            this._audioGroupbox.Controls.Add(this._musicQualityLabel);
            this._audioGroupbox.Controls.Add(this._abitrateField);
            this._audioGroupbox.Controls.Add(this._musicQualityField);
            this._audioGroupbox.Controls.Add(this._abitrateLabel);
            this._audioGroupbox.Controls.Add(this._audioCodecCombo);
            this._audioGroupbox.Location = new System.Drawing.Point(335, 73);
            this._audioGroupbox.Name = "_audioGroupbox";
            this._audioGroupbox.Size = new System.Drawing.Size(289, 163);
            this._audioGroupbox.TabIndex = 32;
            this._audioGroupbox.TabStop = false;
            this._audioGroupbox.Text = "groupBox2";
            // 
            // _audioCodecLabel
            // 
            this._audioCodecLabel.AutoSize = true;
            this._audioCodecLabel.Location = new System.Drawing.Point(6, 24);
            this._audioCodecLabel.Name = "_audioCodecLabel";
            this._audioCodecLabel.Size = new System.Drawing.Size(35, 13);
            this._audioCodecLabel.TabIndex = 25;
            this._audioCodecLabel.Text = "label2";
            // 
            // _musicQualityLabel
            // 
            this._musicQualityLabel.AutoSize = true;
            this._musicQualityLabel.Location = new System.Drawing.Point(6, 53);
            this._musicQualityLabel.Name = "_musicQualityLabel";
            this._musicQualityLabel.Size = new System.Drawing.Size(35, 13);
            this._musicQualityLabel.TabIndex = 16;
            this._musicQualityLabel.Text = "label1";
            // 
            // _abitrateField
            // 
            this._abitrateField.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._abitrateField.Location = new System.Drawing.Point(124, 77);
            this._abitrateField.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this._abitrateField.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._abitrateField.Name = "_abitrateField";
            this._abitrateField.Size = new System.Drawing.Size(66, 20);
            this._abitrateField.TabIndex = 28;
            this._abitrateField.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._abitrateField.ValueChanged += new System.EventHandler(this._abitrateField_ValueChanged);
            // 
            // _musicQualityField
            // 
            this._musicQualityField.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._musicQualityField.Location = new System.Drawing.Point(124, 51);
            this._musicQualityField.Maximum = new decimal(new int[] {
            48000,
            0,
            0,
            0});
            this._musicQualityField.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._musicQualityField.Name = "_musicQualityField";
            this._musicQualityField.Size = new System.Drawing.Size(66, 20);
            this._musicQualityField.TabIndex = 17;
            this._musicQualityField.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._musicQualityField.ValueChanged += new System.EventHandler(this._musicQualityField_ValueChanged);
            // 
            // _abitrateLabel
            // 
            this._abitrateLabel.AutoSize = true;
            this._abitrateLabel.Location = new System.Drawing.Point(6, 79);
            this._abitrateLabel.Name = "_abitrateLabel";
            this._abitrateLabel.Size = new System.Drawing.Size(35, 13);
            this._abitrateLabel.TabIndex = 27;
            this._abitrateLabel.Text = "label1";
            // 
            // _audioCodecCombo
            // 
            this._audioCodecCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._audioCodecCombo.FormattingEnabled = true;
            this._audioCodecCombo.Location = new System.Drawing.Point(124, 21);
            this._audioCodecCombo.Name = "_audioCodecCombo";
            this._audioCodecCombo.Size = new System.Drawing.Size(145, 21);
            this._audioCodecCombo.TabIndex = 26;
            this._audioCodecCombo.SelectedIndexChanged += new System.EventHandler(this._audioCodecCombo_SelectedIndexChanged);
            // 
            // _videoGroupbox
            // 
            this._videoGroupbox.Controls.Add(this._videoCodecCombo);
            this._videoGroupbox.Controls.Add(this._widthLlabel);
            this._videoGroupbox.Controls.Add(this._widthField);
            this._videoGroupbox.Controls.Add(this._heightLabel);
            this._videoGroupbox.Controls.Add(this._heightField);
            this._videoGroupbox.Controls.Add(this._fpsLabel);
            this._videoGroupbox.Controls.Add(this._fpsField);
            this._videoGroupbox.Controls.Add(this._bitrateLabel);
            this._videoGroupbox.Controls.Add(this._h264QualityLabel);
            this._videoGroupbox.Controls.Add(this._h264QualityCombo);
            this._videoGroupbox.Controls.Add(this._videoCodecLabel);
            this._videoGroupbox.Controls.Add(this._bitRateField);
            this._videoGroupbox.Controls.Add(this._ratioCheck);
            this._videoGroupbox.Location = new System.Drawing.Point(18, 73);
            this._videoGroupbox.Name = "_videoGroupbox";
            this._videoGroupbox.Size = new System.Drawing.Size(311, 192);
            this._videoGroupbox.TabIndex = 31;
            this._videoGroupbox.TabStop = false;
            this._videoGroupbox.Text = "groupBox1";
            // 
            // _videoCodecCombo
            // 
            this._videoCodecCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._videoCodecCombo.FormattingEnabled = true;
            this._videoCodecCombo.Location = new System.Drawing.Point(125, 19);
            this._videoCodecCombo.Name = "_videoCodecCombo";
            this._videoCodecCombo.Size = new System.Drawing.Size(169, 21);
            this._videoCodecCombo.TabIndex = 24;
            this._videoCodecCombo.SelectedIndexChanged += new System.EventHandler(this._videoCodecCombo_SelectedIndexChanged);
            // 
            // _widthLlabel
            // 
            this._widthLlabel.AutoSize = true;
            this._widthLlabel.Location = new System.Drawing.Point(6, 49);
            this._widthLlabel.Name = "_widthLlabel";
            this._widthLlabel.Size = new System.Drawing.Size(35, 13);
            this._widthLlabel.TabIndex = 10;
            this._widthLlabel.Text = "label1";
            // 
            // _widthField
            // 
            this._widthField.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this._widthField.Location = new System.Drawing.Point(125, 46);
            this._widthField.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this._widthField.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._widthField.Name = "_widthField";
            this._widthField.Size = new System.Drawing.Size(68, 20);
            this._widthField.TabIndex = 11;
            this._widthField.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._widthField.ValueChanged += new System.EventHandler(this._widthField_ValueChanged);
            // 
            // _heightLabel
            // 
            this._heightLabel.AutoSize = true;
            this._heightLabel.Location = new System.Drawing.Point(5, 74);
            this._heightLabel.Name = "_heightLabel";
            this._heightLabel.Size = new System.Drawing.Size(35, 13);
            this._heightLabel.TabIndex = 12;
            this._heightLabel.Text = "label1";
            // 
            // _heightField
            // 
            this._heightField.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this._heightField.Location = new System.Drawing.Point(125, 71);
            this._heightField.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this._heightField.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._heightField.Name = "_heightField";
            this._heightField.Size = new System.Drawing.Size(68, 20);
            this._heightField.TabIndex = 13;
            this._heightField.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._heightField.ValueChanged += new System.EventHandler(this._heightField_ValueChanged);
            // 
            // _fpsLabel
            // 
            this._fpsLabel.AutoSize = true;
            this._fpsLabel.Location = new System.Drawing.Point(6, 100);
            this._fpsLabel.Name = "_fpsLabel";
            this._fpsLabel.Size = new System.Drawing.Size(35, 13);
            this._fpsLabel.TabIndex = 14;
            this._fpsLabel.Text = "label1";
            // 
            // _fpsField
            // 
            this._fpsField.Location = new System.Drawing.Point(125, 98);
            this._fpsField.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._fpsField.Name = "_fpsField";
            this._fpsField.Size = new System.Drawing.Size(68, 20);
            this._fpsField.TabIndex = 15;
            this._fpsField.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._fpsField.ValueChanged += new System.EventHandler(this._fpsField_ValueChanged);
            // 
            // _bitrateLabel
            // 
            this._bitrateLabel.AutoSize = true;
            this._bitrateLabel.Location = new System.Drawing.Point(6, 126);
            this._bitrateLabel.Name = "_bitrateLabel";
            this._bitrateLabel.Size = new System.Drawing.Size(35, 13);
            this._bitrateLabel.TabIndex = 18;
            this._bitrateLabel.Text = "label1";
            // 
            // _h264QualityLabel
            // 
            this._h264QualityLabel.AutoSize = true;
            this._h264QualityLabel.Location = new System.Drawing.Point(5, 153);
            this._h264QualityLabel.Name = "_h264QualityLabel";
            this._h264QualityLabel.Size = new System.Drawing.Size(35, 13);
            this._h264QualityLabel.TabIndex = 18;
            this._h264QualityLabel.Text = "label1";
            // 
            // _h264QualityCombo
            // 
            this._h264QualityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._h264QualityCombo.FormattingEnabled = true;
            this._h264QualityCombo.Location = new System.Drawing.Point(125, 150);
            this._h264QualityCombo.Name = "_h264QualityCombo";
            this._h264QualityCombo.Size = new System.Drawing.Size(169, 21);
            this._h264QualityCombo.TabIndex = 7;
            this._h264QualityCombo.SelectedIndexChanged += new System.EventHandler(this._h264QualityCombo_SelectedIndexChanged);
            // 
            // _videoCodecLabel
            // 
            this._videoCodecLabel.AutoSize = true;
            this._videoCodecLabel.Location = new System.Drawing.Point(6, 22);
            this._videoCodecLabel.Name = "_videoCodecLabel";
            this._videoCodecLabel.Size = new System.Drawing.Size(35, 13);
            this._videoCodecLabel.TabIndex = 23;
            this._videoCodecLabel.Text = "label1";
            // 
            // _bitRateField
            // 
            this._bitRateField.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._bitRateField.Location = new System.Drawing.Point(125, 124);
            this._bitRateField.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this._bitRateField.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._bitRateField.Name = "_bitRateField";
            this._bitRateField.Size = new System.Drawing.Size(68, 20);
            this._bitRateField.TabIndex = 19;
            this._bitRateField.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._bitRateField.ValueChanged += new System.EventHandler(this._bitRateField_ValueChanged);
            // 
            // _ratioCheck
            // 
            this._ratioCheck.AutoSize = true;
            this._ratioCheck.Location = new System.Drawing.Point(199, 47);
            this._ratioCheck.Name = "_ratioCheck";
            this._ratioCheck.Size = new System.Drawing.Size(80, 17);
            this._ratioCheck.TabIndex = 22;
            this._ratioCheck.Text = "checkBox1";
            this._ratioCheck.UseVisualStyleBackColor = true;
            this._ratioCheck.CheckedChanged += new System.EventHandler(this._ratioCheck_CheckedChanged);
            // 
            // _outputFormatComboBox
            // 
            this._outputFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._outputFormatComboBox.FormattingEnabled = true;
            this._outputFormatComboBox.Location = new System.Drawing.Point(119, 46);
            this._outputFormatComboBox.Name = "_outputFormatComboBox";
            this._outputFormatComboBox.Size = new System.Drawing.Size(485, 21);
            this._outputFormatComboBox.TabIndex = 7;
            this._outputFormatComboBox.SelectedIndexChanged += new System.EventHandler(this._outputFormatComboBox_SelectedIndexChanged);
            // 
            // _outputFormatLabel
            // 
            this._outputFormatLabel.AutoSize = true;
            this._outputFormatLabel.Location = new System.Drawing.Point(15, 49);
            this._outputFormatLabel.Name = "_outputFormatLabel";
            this._outputFormatLabel.Size = new System.Drawing.Size(35, 13);
            this._outputFormatLabel.TabIndex = 6;
            this._outputFormatLabel.Text = "label1";
            // 
            // _comboTypeExport
            // 
            this._comboTypeExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboTypeExport.FormattingEnabled = true;
            this._comboTypeExport.Location = new System.Drawing.Point(119, 19);
            this._comboTypeExport.Name = "_comboTypeExport";
            this._comboTypeExport.Size = new System.Drawing.Size(485, 21);
            this._comboTypeExport.TabIndex = 5;
            this._comboTypeExport.SelectedIndexChanged += new System.EventHandler(this._comboTypeExport_SelectedIndexChanged);
            // 
            // _labelTypeExport
            // 
            this._labelTypeExport.AutoSize = true;
            this._labelTypeExport.Location = new System.Drawing.Point(15, 22);
            this._labelTypeExport.Name = "_labelTypeExport";
            this._labelTypeExport.Size = new System.Drawing.Size(35, 13);
            this._labelTypeExport.TabIndex = 4;
            this._labelTypeExport.Text = "label1";
            // 
            // _customButton
            // 
            this._customButton.Location = new System.Drawing.Point(335, 242);
            this._customButton.Name = "_customButton";
            this._customButton.Size = new System.Drawing.Size(289, 23);
            this._customButton.TabIndex = 33;
            this._customButton.Text = "button1";
            this._customButton.UseVisualStyleBackColor = true;
            this._customButton.Click += new System.EventHandler(this._customButton_Click);
            // 
            // ExportMovieCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this._outputFormatGroupBox);
            this.Controls.Add(this._textBoxFilename);
            this.Controls.Add(this._labelFilename);
            this.Controls.Add(this._buttonFilename);
            this.Name = "ExportMovieCtrl";
            this.Size = new System.Drawing.Size(653, 326);
            this._outputFormatGroupBox.ResumeLayout(false);
            this._outputFormatGroupBox.PerformLayout();
            this._audioGroupbox.ResumeLayout(false);
            this._audioGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._abitrateField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._musicQualityField)).EndInit();
            this._videoGroupbox.ResumeLayout(false);
            this._videoGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._widthField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._heightField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._fpsField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bitRateField)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
