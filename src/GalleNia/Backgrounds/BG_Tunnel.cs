/*
 * Edits a texture-based background: the user picks a texture from preset images found in the
 * texture folder or loads a custom image, and sets a background color and a mode. Presets are
 * scanned once into a static dictionary shared by all panels, keyed by texture path plus file
 * name, and each entry holds a preview image and its list position. getValues, updateGUI and
 * setValues move the image path, color, mode and foreground settings between the parameter string,
 * the controls and the main form. SetMediaList lists only image files that are not presets.
 */
#region user namespaces
using System;
using System.Drawing;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;

using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.tabs.common;
#endregion

namespace GalleNia.Backgrounds
{
    /// <summary>
    /// Settings panel of the tunnel background.
    /// </summary>
    public class BG_Tunnel : BaseBackground
    {
        #region Enums and constants

        /// <summary>
        /// A cached preset texture: its loaded preview and its position in _seListView.
        /// </summary>
        private class TTextureList
        {
            public System.Drawing.Image img;
            public int index;
        }

        /// <summary>Base id of background.</summary>
        public static int BASE_BACKGROUND_ID = 20;
        /// <summary>
        /// Shared across instances and filled once by SetPresetValues. Keys have the form
        /// TexturePath + file name.
        /// </summary>
        private static Dictionary<string, TTextureList> _presetValues = new Dictionary<string, TTextureList>();
        /// <summary>Default filename of texture.</summary>
        private static string DEFAULT_TEXTURE = "alien_eggfarm.jpg";
        #endregion

        #region member variables

        /// <summary>
        /// Path of the chosen texture: either a preset key or a temporary name produced for a
        /// custom image.
        /// </summary>
        private string _image;
        private Color _color;
        /// <summary>
        /// 0 means rectilinear and 1 means curved; see ConvertMode.
        /// </summary>
        private int _mode;

        private string _fgImage;
        private int _fgImageMode;
        private int _fgImageWidth;
        private int _fgImageHeight;
        private bool _fgImageEnabled;

        #endregion

        #region construction/destruction

        public BG_Tunnel()
        {
            InitializeComponent ();

            SetText ();
        }

        public BG_Tunnel(SEBackground back) : base (back)
        {
            InitializeComponent ();

            // Selection changes are handled only by panels built around a background.
            this._seListView.SelectionChanged += new EventHandler(OnSelection);

            SetText ();
            // Presets are loaded and listed before BaseBackgroundInit runs.
            SetImages ();

            BaseBackgroundInit ();
        }

        /// <summary>
        /// Finds the preset whose index equals the selected position and takes its key as _image.
        /// When none matches, such as for -1, _image keeps its previous value. The preview is then
        /// reloaded from the application directory joined with _image.
        /// </summary>
        private void OnSelection(object sender, EventArgs e)
        {
            int nr = _seListView.Selected;

            foreach(KeyValuePair<string, TTextureList> entry in _presetValues)
            {
                if(nr == entry.Value.index)
                {
                    _image = entry.Key;

                }
            }
            _imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.GetAppDir () + _image);
            ValuesToParameter();
        }
        #endregion

        private void SetText()
        {
            _colorLabel.Text = Resources.ParticleStartColorLabel;
            _modeLabel.Text = Resources.TunnelMode;
            _modeComboBox.AddItem(Resources.TunnelModeItemRectilinear);
            _modeComboBox.AddItem(Resources.TunnelModeItemCurved);

            // _colorLabel and _modeLabel are assigned again here, so these later resource strings
            // are the texts they show.
            _colorLabel.Text = Resources.BackgroundColorLabel;
            _modeLabel.Text = Resources.ModeLabel;
            _imageGroupBox.Text = Resources.TunnelImageGroup;
            _generalGroupBox.Text = Resources.TunnelGeneralGroup;
            _imageButton.Text = Resources.TunnelCustomImageLabel;

            _advancedButton.Text = Resources.advancedSettingsButtonText;
        }

        /// <summary>
        /// 0 gives the rectilinear text and 1 the curved one; anything else yields
        /// "&lt;UNKNOWN&gt;".
        /// </summary>
        private string ConvertMode(int r)
        {
            if(r == 0)
                return Resources.TunnelModeItemRectilinear;
            else if(r == 1)
                return Resources.TunnelModeItemCurved;

            return "<UNKNOWN>";
        }

        /// <summary>
        /// Unknown text falls back to mode 0.
        /// </summary>
        private int ConvertMode(string r)
        {
            if(r == Resources.TunnelModeItemRectilinear)
                return 0;
            else if(r == Resources.TunnelModeItemCurved)
                return 1;

            return 0;
        }

        /// <summary>
        /// Resizes the chosen file with GeneralTool.ResizeImageEx and stores its temporary name in
        /// _image. It clears the list selection with -1, since a custom image is not a preset.
        /// </summary>
        private void _imageButton_Click(object sender, EventArgs e)
        {
            SEForms.Forms.SEOpenDialog od = new SEForms.Forms.SEOpenDialog();
            od.SetFilter(Resources.FilterImages);

            if(od.Show())
            {
                string fname = GeneralTool.GetFilename(od.Filename);
                GeneralTool.TImageInfo i = GeneralTool.ResizeImageEx (od.Filename, fname, true);
                string fn = i.filename;
                _image = GeneralTool.GetTmpFilename(fn);

                _imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
                _seListView.Selected = -1;
                ValuesToParameter();
            }
        }

        #region SEBackground interface
        protected override void initValues ()
        {
            // Uses the same TexturePath + file name form as the preset keys, so the default
            // texture is found among the presets when that file is in the texture folder.
            _image = MainForm.Instance().TexturePath + DEFAULT_TEXTURE;
            _color = Color.Black;
            _mode = 0;
        }

        /// <see cref="BaseBackground.getValues"/>
        protected override void getValues (ParameterParser p)
        {
            // Layout: image path, color r, g, b, mode, foreground flag (1 means on), foreground
            // path, mode, width and height. setValues writes and SetMediaList reads the same
            // order.
            _image = p.GetPath ();

            int r = p.GetInt ();
            int g = p.GetInt ();
            int b = p.GetInt ();

            _color = Color.FromArgb (r, g, b);

            _mode = p.GetInt ();

            _fgImageEnabled = (p.GetInt () == 1);
            _fgImage = p.GetPath ();
            _fgImageMode = p.GetInt ();
            _fgImageWidth = p.GetInt ();
            _fgImageHeight = p.GetInt ();
        }

        /// <see cref="BaseBackground.setValues"/>
        protected override void setValues (ParameterParser p)
        {
            p.SetString(_image);

            p.SetInt(_color.R);
            p.SetInt(_color.G);
            p.SetInt(_color.B);

            p.SetInt(_mode);

            if(_fgImageEnabled)
                p.SetInt (1);
            else
                p.SetInt (0);
            p.SetString (_fgImage);
            p.SetInt (_fgImageMode);
            p.SetInt (_fgImageWidth);
            p.SetInt (_fgImageHeight);

            string fgImg = null;
            if(_fgImageEnabled)
                fgImg = _fgImage;
            // The background color goes to the main form. The foreground path is passed as null
            // while the image is disabled.
            MainForm.Instance().setBackColor (_color, null, 0, 0, 0,
                fgImg,
                _fgImageWidth,
                _fgImageHeight,
                _fgImageMode);
        }

        /// <see cref="BaseBackground.updateGUI"/>
        protected override void updateGUI ()
        {
            // A null or empty path leaves the preview and the selection untouched. A preset path
            // reuses its cached image and selects its index, while any other path is loaded from
            // disk and the selection is cleared.
            if((_image != null) && (_image != ""))
            {
                TTextureList o = null;
                if(_presetValues.TryGetValue (_image, out o))
                {
                    _imagePictureBox.Image = o.img;
                    _seListView.Selected = o.index;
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
        #endregion

        #region work functions

        public static void SetMediaList (SEBackground b)
        {
            // Loads the presets first, since this static method can run before any panel has been
            // built.
            SetPresetValues ();
            b.ClearMediaList ();

            ParameterParser p = new ParameterParser(b.Parameters);

            string path_image = p.GetPath();
            // C# evaluates arguments left to right, so the three reads come out as r, g, b.
            Color color = Color.FromArgb (p.GetInt (), p.GetInt (), p.GetInt ());
            int nr_mode = p.GetInt ();

            bool b_fgImageEnabled = (p.GetInt () == 1);
            string fgImage = p.GetPath ();

            TTextureList preset;
            // Preset textures are not added. Only a custom image path is listed, followed by the
            // foreground image when that is enabled.
            if(!_presetValues.TryGetValue (path_image, out preset))
                b.AddToMediaList (path_image);

            if(b_fgImageEnabled)
                b.AddToMediaList (fgImage);
        }

        #endregion

        #region event handling

        private void _colorPictureBox_ColorChanged(object sender, EventArgs e)
        {
            _color = _colorPictureBox.Color;
            ValuesToParameter();
        }

        private void _modeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Parses the selected text back to a mode number before passing the values on.
            _mode = ConvertMode(_modeComboBox.SelectedItem.ToString());
            ValuesToParameter();
        }

        /// <summary>
        /// Scans the texture folder once; if the dictionary already has entries it returns at once.
        /// Only .png, .jpg, .bmp and .gif files, in any letter case, are taken, and the index
        /// counts only those, so a.jpg, notes.txt, b.png get indices 0 and 1.
        /// </summary>
        private static void SetPresetValues()
        {
            if(_presetValues.Count > 0)
                return;
            _presetValues.Clear ();

            FileInfo[] files = GetDirFiles(MainForm.Instance().TextureFullPath, "*.*");
            int index = 0;
            foreach(FileInfo f in files)
            {
                String file = f.Name;

                if(file.ToLower ().EndsWith (".png") ||
                    file.ToLower ().EndsWith (".jpg") ||
                    file.ToLower ().EndsWith (".bmp") ||
                    file.ToLower ().EndsWith (".gif"))
                {
                    Image img = GeneralTool.LoadImageFromFile(f.FullName);

                    TTextureList o = new TTextureList();
                    o.img = img;
                    o.index = index;

                    _presetValues.Add (MainForm.Instance().TexturePath + file, o);
                    index++;
                }
            }
        }

        /// <summary>
        /// Adds each cached preset to the list view at its index, with an empty caption.
        /// </summary>
        private void SetImages()
        {
            SetPresetValues ();

            foreach(TTextureList o in _presetValues.Values)
                this._seListView.Add (o.index, "", o.img);
        }

        /// <summary>
        /// DirectoryInfo.GetFiles throws if the folder does not exist.
        /// </summary>
        protected static FileInfo[] GetDirFiles(string path, string pattern)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            FileInfo[] files = di.GetFiles(pattern);

            return files;
        }
        /// <summary>
        /// The foreground settings change and ValuesToParameter runs only when ShowModal returns
        /// true, so cancelling keeps the old values.
        /// </summary>
        private void _advancedButton_Click(object sender, EventArgs e)
        {
            StdAdvancedDlg dlg = new StdAdvancedDlg();
            dlg.ForegroundImage = _fgImage;
            dlg.ForegroundImageHeight = _fgImageHeight;
            dlg.ForegroundImageWidth = _fgImageWidth;
            dlg.ForegroundImageEnabled = _fgImageEnabled;
            dlg.ForegroundImageMode = _fgImageMode;

            if(dlg.ShowModal ())
            {
                _fgImage = dlg.ForegroundImage;
                _fgImageEnabled = dlg.ForegroundImageEnabled;
                _fgImageHeight = dlg.ForegroundImageHeight;
                _fgImageWidth = dlg.ForegroundImageWidth;
                _fgImageMode = dlg.ForegroundImageMode;

                ValuesToParameter ();
            }
        }
        #endregion

        #region implementation of SEControl
        /// <summary>
        /// Builds two group boxes, general settings on the left and texture choice on the right,
        /// and wires the color, mode, custom image and advanced button events. The texts set here
        /// are overwritten by SetText.
        /// </summary>
        private void InitializeComponent()
        {
            this._imagePictureBox = new SEForms.Forms.SEPictureBox();
            this._imageButton = new SEForms.Forms.SEButton();
            this._modeComboBox = new SEForms.Forms.SEComboBox();
            this._modeLabel = new SEForms.Forms.SELabel();
            this._colorPictureBox = new SEForms.Forms.SEColorControl();
            this._colorLabel = new SEForms.Forms.SELabel();
            this._imageGroupBox = new SEForms.Forms.SEGroupBox();
            this._seListView = new GalleNia.tabs.common.SEListView();
            this._generalGroupBox = new SEForms.Forms.SEGroupBox();
            this._advancedButton = new SEForms.Forms.SEButton();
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
            this._imageButton.Clicked += new EventHandler(_imageButton_Click);
            // 
            // _modeComboBox
            // 
            this._modeComboBox.Location = new System.Drawing.Point(112, 49);
            this._modeComboBox.Size = new System.Drawing.Size(109, 21);
            this._modeComboBox.Clicked += new EventHandler(_modeComboBox_SelectedIndexChanged);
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
            this._colorPictureBox.ColorChanged += new EventHandler(_colorPictureBox_ColorChanged);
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
            this._imageGroupBox.Add(_seListView);
            this._imageGroupBox.Add(_imagePictureBox);
            this._imageGroupBox.Add(_imageButton);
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
            this._generalGroupBox.Add(_advancedButton);
            this._generalGroupBox.Add(_modeComboBox);
            this._generalGroupBox.Add(_colorLabel);
            this._generalGroupBox.Add(_colorPictureBox);
            this._generalGroupBox.Add(_modeLabel);
            this._generalGroupBox.Location = new System.Drawing.Point(14, 12);
            this._generalGroupBox.Size = new System.Drawing.Size(237, 230);
            this._generalGroupBox.Text = "groupBox2";
            // 
            // _advancedButton
            // 
            this._advancedButton.Location = new System.Drawing.Point(14, 201);
            this._advancedButton.Size = new System.Drawing.Size(207, 23);
            this._advancedButton.Text = "button1";
            this._advancedButton.Clicked += new EventHandler(_advancedButton_Click);
            // 
            // BG_Tunnel
            // 
            this.Add(_generalGroupBox);
            this.Add(_imageGroupBox);
            this.Size = new System.Drawing.Size(725, 249);

        }
        private SEForms.Forms.SEPictureBox _imagePictureBox;
        private SEForms.Forms.SEButton _imageButton;
        private SEForms.Forms.SEComboBox _modeComboBox;
        private SEForms.Forms.SELabel _modeLabel;
        private SEForms.Forms.SEColorControl _colorPictureBox;
        private SEForms.Forms.SELabel _colorLabel;
        private SEForms.Forms.SEGroupBox _imageGroupBox;
        private SEForms.Forms.SEGroupBox _generalGroupBox;
        private SEListView _seListView;
        private SEForms.Forms.SEButton _advancedButton;
        #endregion
    }
}
