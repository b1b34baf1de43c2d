/*
 * Edits a plane background made of a texture image, a background colour, a mode and optional
 * foreground image settings. Preset textures are scanned once from the texture folder into a
 * static dictionary. That dictionary is keyed by TexturePath plus file name and is shared by every
 * instance and by the static SetMediaList. Each preset gets a running index that is also its
 * position in the list view. Picking a preset, loading a custom image, or changing colour, mode or
 * advanced settings updates the fields and then calls ValuesToParameter. getValues and setValues
 * read and write one fixed field order, and updateGUI maps the stored path back to a preset index,
 * or to -1 for a custom image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GalleNia.DataHandling;
using GalleNia.tabs.common;
using SEForms.Forms;
using System.IO;

namespace GalleNia.Backgrounds
{
    public class BG_Plane : BaseBackground
    {
        #region members

        public static int BASE_BACKGROUND_ID = 160;
        public const bool FULL_ONLY = true;

        private string _image;
        private Color _color;
        private int _mode;

        private string _fgImage;
        private int _fgImageMode;
        private int _fgImageWidth;
        private int _fgImageHeight;
        private bool _fgImageEnabled;

        private SEPictureBox _imagePictureBox;
        private SEButton _imageButton;
        private SEComboBox _modeComboBox;
        private SELabel _modeLabel;
        private SEColorControl _colorPictureBox;
        private SELabel _colorLabel;
        private SEGroupBox _imageGroupBox;
        private SEGroupBox _generalGroupBox;
        private SEListView _seListView;
        private SEButton _advancedButton;

        /// <summary>
        /// Each value holds a preset's loaded image and its list-view index. SetPresetValues fills
        /// it only while it is empty.
        /// </summary>
        private static Dictionary<string, TTextureList> _presetValues = new Dictionary<string, TTextureList>();
        private static string DEFAULT_TEXTURE = "alien_eggfarm.jpg";
        #endregion members

        #region constructor

        /// <summary>
        /// This constructor only builds controls and texts. It attaches no selection handler and
        /// loads no preset images.
        /// </summary>
        public BG_Plane()
        {
            InitializeComponent();
            SetText();
        }

        public BG_Plane(SEBackground back): base(back)
        {
            InitializeComponent();
            _seListView.SelectionChanged += OnSelection;
            SetText();
            SetImages();
            BaseBackgroundInit();
        }
        #endregion constructor

        #region events

        private void OnSelection(object sender, EventArgs e)
        {
            // The loop scans every preset for the one whose index equals the selection. When
            // nothing matches, for example at -1, _image keeps its previous path and that path is
            // reloaded.
            int t = _seListView.Selected;

            foreach (KeyValuePair<string, TTextureList> tt in _presetValues)
            {
                if (t == tt.Value.index)
                    _image = tt.Key;
            }
            _imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.GetAppDir() + _image);
            ValuesToParameter();
        }

        private void SetText()
        {
            _colorLabel.Text = Properties.Resources.ParticleStartColorLabel;
            _modeLabel.Text = Properties.Resources.TunnelMode;
            // Items are added in the order Rectilinear then Curved, matching the 0 and 1 used by
            // both ConvertMode overloads.
            _modeComboBox.AddItem(Properties.Resources.TunnelModeItemRectilinear);
            _modeComboBox.AddItem(Properties.Resources.TunnelModeItemCurved);

            _colorLabel.Text = Properties.Resources.BackgroundColorLabel;
            _modeLabel.Text = Properties.Resources.ModeLabel;
            _imageGroupBox.Text = Properties.Resources.TunnelImageGroup;
            _generalGroupBox.Text = Properties.Resources.TunnelGeneralGroup;

            _imageButton.Text = Properties.Resources.TunnelCustomImageLabel;
            _advancedButton.Text = Properties.Resources.advancedSettingsButtonText;
        }

        /// <summary>
        /// Unknown mode numbers map to "&lt;UNKNOWN&gt;", which matches no combo item.
        /// </summary>
        private string ConvertMode(int r)
        {
            if (r == 0)
                return Properties.Resources.TunnelModeItemRectilinear;
            if (r == 1)
                return Properties.Resources.TunnelModeItemCurved;
            return "<UNKNOWN>";
        }

        /// <summary>
        /// Any unmatched text falls back to 0. A stored mode of 5 therefore goes 5 →
        /// "&lt;UNKNOWN&gt;" → 0 on the next change.
        /// </summary>
        private int ConvertMode(string r)
        {
            if (r == Properties.Resources.TunnelModeItemRectilinear)
                return 0;
            if (r == Properties.Resources.TunnelModeItemCurved)
                return 1;
            return 0;
        }

        /// <summary>
        /// The chosen file goes through ResizeImageEx, and _image holds the temp-file name of its
        /// output. The list selection is set to -1 so that no preset stays highlighted.
        /// </summary>
        private void _imageButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog f = new SEOpenDialog();

            f.SetFilter(Properties.Resources.FilterImages);

            if (f.Show())
            {
                string fileOnly = GeneralTool.GetFilename(f.Filename);
                GeneralTool.TImageInfo ii = GeneralTool.ResizeImageEx(f.Filename, fileOnly, true);
                string outFile = ii.filename;
                _image = GeneralTool.GetTmpFilename(outFile);
                _imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
                _seListView.Selected = -1; // Custom Image selected
                ValuesToParameter();
            }
        }
        #endregion events

        #region initialisation

        protected override void initValues()
        {
            // The default path uses the same TexturePath-plus-name form as the preset keys.
            // updateGUI can therefore match it to a preset when that file is in the texture
            // folder.
            _image = MainForm.Instance().TexturePath + DEFAULT_TEXTURE;
            _color = Color.Black;
            _mode = 0;
        }

        /// <summary>
        /// The read order is image path, R, G, B, mode, foreground flag, foreground path,
        /// foreground mode, width and height. It must stay mirrored in setValues and in
        /// SetMediaList.
        /// </summary>
        protected override void getValues(ParameterParser p)
        {
            _image = p.GetPath();
            // C# evaluates arguments left to right, so the three GetInt calls read R, G and B in
            // stored order.
            _color = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
            _mode = p.GetInt();

            _fgImageEnabled = p.GetInt() == 1;
            _fgImage = p.GetPath();
            _fgImageMode = p.GetInt();
            _fgImageWidth = p.GetInt();
            _fgImageHeight = p.GetInt();
        }

        protected override void setValues(ParameterParser p)
        {
            p.SetString(_image);
            p.SetInt(_color.R);
            p.SetInt(_color.G);
            p.SetInt(_color.B);
            p.SetInt(_mode);
            // The flag is written as 1 or 0 because getValues treats only 1 as enabled.
            if (_fgImageEnabled)
                p.SetInt(1);
            else
                p.SetInt(0);
            p.SetString(_fgImage);
            p.SetInt(_fgImageMode);
            p.SetInt(_fgImageWidth);
            p.SetInt(_fgImageHeight);

            // When the foreground image is disabled, a null file is passed, while its size and
            // mode are still passed on.
            string fgFile = null;

            if (_fgImageEnabled)
                fgFile = _fgImage;

            // Every save also pushes the colour and foreground settings to the main form.
            MainForm.Instance().setBackColor(_color, null, 0, 0, 0, fgFile, _fgImageWidth, _fgImageHeight, _fgImageMode);
        }

        protected override void updateGUI()
        {
            // A null or empty path leaves the picture and the list selection as they were.
            if ((_image != null) && (_image != ""))
            { /* Load given image */
                TTextureList tl = null;
                // A preset path reuses the cached image and list index. Any other path is loaded
                // through AddFullPath and shown as custom with selection -1.
                if (_presetValues.TryGetValue(_image, out tl))
                {
                    _imagePictureBox.Image = tl.img;
                    _seListView.Selected = tl.index;
                }
                else
                {
                    _imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
                    _seListView.Selected = -1;
                }
            }
            _colorPictureBox.Color = _color;
            _modeComboBox.SelectedItem = ConvertMode(_mode);
        }

        /// <summary>
        /// Reads the parameter string without an instance. It adds the texture only when it is not
        /// a preset, and the foreground image only when enabled. A preset texture with the
        /// foreground off leaves the media list empty.
        /// </summary>
        public static void SetMediaList(SEBackground b)
        {
            SetPresetValues();
            
            b.ClearMediaList();
            ParameterParser p = new ParameterParser(b.Parameters);
            string texture = p.GetPath();
            Color c = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
            // The mode is read and discarded only to keep the parser aligned with the stored
            // layout.
            p.GetInt();
            bool enabled = p.GetInt() == 1;
            string image = p.GetPath();

            TTextureList tl;
            if (!_presetValues.TryGetValue(texture, out tl))
                b.AddToMediaList(texture);
            if (enabled)
                b.AddToMediaList(image);
        }
        #endregion initialisation

        #region update from GUI

        private void _colorPictureBox_ColorChanged(object sender, EventArgs e)
        {
            _color = _colorPictureBox.Color;
            ValuesToParameter();
        }

        private void _modeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _mode = ConvertMode(_modeComboBox.SelectedItem.ToString());
            ValuesToParameter();
        }
        #endregion update from GUI

        #region private methods

        private static void SetPresetValues()
        {
            // The early return means the folder is scanned once per process, so files added later
            // do not appear.
            if (_presetValues.Count > 0)
                return;

            _presetValues.Clear();

            FileInfo[] P = GetDirFiles(MainForm.Instance().TextureFullPath, "*.*");
            int nr = 0;
            foreach (FileInfo f in P)
            {
                string name = f.Name;
            
                // The extension test ignores case. nr counts only accepted files, so a.jpg,
                // notes.txt, b.png become indices 0 and 1 with no gap.
                if ((name.ToLower().EndsWith(".png")) ||
                    (name.ToLower().EndsWith(".jpg")) ||
                    (name.ToLower().EndsWith(".bmp")) ||
                    (name.ToLower().EndsWith(".gif")))
                {
                    Image t = GeneralTool.LoadImageFromFile(f.FullName);
                    TTextureList tl = new TTextureList();
                    tl.img = t;
                    tl.index = nr;
                    _presetValues.Add(MainForm.Instance().TexturePath + name, tl);
                    nr++;

                }
            }
        }

        private void SetImages()
        {
            SetPresetValues();
            foreach (TTextureList tl in _presetValues.Values)
            {
                // Each preset is placed at its own index with an empty caption, so list positions
                // equal the dictionary indices that OnSelection and updateGUI rely on.
                _seListView.Add(tl.index, "", tl.img);
            }
        }

        /// <summary>
        /// Holds a preset's loaded image and its list-view index.
        /// </summary>
        class TTextureList
        {
            public TTextureList()
            {
            }
            public Image img;
            public int index;
        }

        protected static FileInfo[] GetDirFiles(string path, string pattern)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            // GetFiles searches only the top directory, not subfolders.
            FileInfo[] f = dir.GetFiles(pattern);
            return f;
        }

        #endregion private methods

        #region advanced settings

        /// <summary>
        /// The dialog gets a copy of the foreground settings, and they are copied back only when
        /// ShowModal returns true. Cancelling leaves the fields and parameters untouched.
        /// </summary>
        private void _advancedButton_Click(object sender, EventArgs e)
        {
            StdAdvancedDlg f = new StdAdvancedDlg();
            f.ForegroundImage = _fgImage;
            f.ForegroundImageHeight = _fgImageHeight;
            f.ForegroundImageWidth = _fgImageWidth;
            f.ForegroundImageEnabled = _fgImageEnabled;
            f.ForegroundImageMode = _fgImageMode;

            if (f.ShowModal())
            {
                _fgImage = f.ForegroundImage;
                _fgImageEnabled = f.ForegroundImageEnabled;
                _fgImageHeight = f.ForegroundImageHeight;
                _fgImageWidth = f.ForegroundImageWidth;
                _fgImageMode = f.ForegroundImageMode;
                ValuesToParameter();
            }
        }
        #endregion advanced settings

        #region designer

        /// <summary>
        /// The placeholder texts set here are replaced by SetText. The list view starts with
        /// Selected -1, and the mode combo's Clicked event drives the mode handler.
        /// </summary>
        private void InitializeComponent()
        {
            this._imagePictureBox = new SEPictureBox();
            this._imageButton = new SEButton();
            this._modeComboBox = new SEComboBox();
            this._modeLabel = new SELabel();
            this._colorPictureBox = new SEColorControl();
            this._colorLabel = new SELabel();
            this._imageGroupBox = new SEGroupBox();
            this._seListView = new SEListView();
            this._generalGroupBox = new SEGroupBox();
            this._advancedButton = new SEButton();
            //
            // _imagePictureBox
            //
            this._imagePictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this._imagePictureBox.Border = true;
            this._imagePictureBox.Location = new System.Drawing.Point(7, 19);
            this._imagePictureBox.Size = new System.Drawing.Size(85, 85);
            this._imagePictureBox.Stretched = true;
            //
            // _imageButton
            //
            this._imageButton.Location = new System.Drawing.Point(98, 201);
            this._imageButton.Size = new System.Drawing.Size(348, 23);
            this._imageButton.Text = "button1";
            this._imageButton.Clicked += new System.EventHandler(this._imageButton_Click);
            //
            // _modeComboBox
            //
            this._modeComboBox.Location = new System.Drawing.Point(112, 49);
            this._modeComboBox.Size = new System.Drawing.Size(109, 21);
            this._modeComboBox.Clicked += new System.EventHandler(this._modeComboBox_SelectedIndexChanged);
            //
            // _modeLabel
            //
            this._modeLabel.AutoSize = true;
            this._modeLabel.Location = new System.Drawing.Point(11, 52);
            this._modeLabel.Size = new System.Drawing.Size(40, 13);
            this._modeLabel.Text = "Ripple:";
            //
            // _colorPictureBox
            //
            this._colorPictureBox.Color = System.Drawing.Color.Red;
            this._colorPictureBox.Location = new System.Drawing.Point(112, 25);
            this._colorPictureBox.Size = new System.Drawing.Size(109, 21);
            this._colorPictureBox.ColorChanged += new System.EventHandler(this._colorPictureBox_ColorChanged);
            //
            // _colorLabel
            //
            this._colorLabel.AutoSize = true;
            this._colorLabel.Location = new System.Drawing.Point(11, 25);
            this._colorLabel.Size = new System.Drawing.Size(95, 13);
            this._colorLabel.Text = "Background Color:";
            //
            // _imageGroupBox
            //
            this._imageGroupBox.Add(this._seListView);
            this._imageGroupBox.Add(this._imagePictureBox);
            this._imageGroupBox.Add(this._imageButton);
            this._imageGroupBox.Location = new System.Drawing.Point(257, 12);
            this._imageGroupBox.Size = new System.Drawing.Size(452, 230);
            this._imageGroupBox.Text = "groupBox1";
            //
            // _seListView
            //
            this._seListView.Selected = -1;
            this._seListView.Location = new System.Drawing.Point(98, 19);
            this._seListView.Size = new System.Drawing.Size(348, 176);
            this._seListView.ImageSize = new System.Drawing.Size(48, 48);
            //
            // _generalGroupBox
            //
            this._generalGroupBox.Add(this._advancedButton);
            this._generalGroupBox.Add(this._modeComboBox);
            this._generalGroupBox.Add(this._colorLabel);
            this._generalGroupBox.Add(this._colorPictureBox);
            this._generalGroupBox.Add(this._modeLabel);
            this._generalGroupBox.Location = new System.Drawing.Point(14, 12);
            this._generalGroupBox.Size = new System.Drawing.Size(237, 230);
            this._generalGroupBox.Text = "groupBox2";
            //
            // _advancedButton
            //
            this._advancedButton.Location = new System.Drawing.Point(14, 201);
            this._advancedButton.Size = new System.Drawing.Size(207, 23);
            this._advancedButton.Text = "button1";
            this._advancedButton.Clicked += new System.EventHandler(this._advancedButton_Click);
            //
            // BG_Plane
            //
            Add(this._generalGroupBox);
            Add(this._imageGroupBox);
            Size = new System.Drawing.Size(725, 249);
        }
        #endregion designer
    }
}
