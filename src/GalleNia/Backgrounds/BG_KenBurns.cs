/*
 * Edits a background built from one user-chosen image, shown with a selectable mode and an
 * optional foreground image. getValues and setValues share one parameter layout: image path, mode,
 * inner width, inner height, then the foreground enabled flag, path, mode, width and height.
 * SetMediaList reads the start of that layout to list the media files. Handlers update fields and
 * call ValuesToParameter. setValues passes the image and its stored dimensions to MainForm with
 * the zooming render option on a black backdrop.
 */
using System;
using GalleNia.DataHandling;
using SEForms;
using System.Drawing;
using SEForms.Forms;
using GalleNia.Tools;
using GalleNia.Properties;


namespace GalleNia.Backgrounds
{
    public class BG_KenBurns : BaseBackground
    {

        public static int BASE_BACKGROUND_ID = 140;


        private string _image;
        private int _imageMode;
        private int _imageInnerWidth;
        private int _imageInnerHeight;
        private string _fgImage;
        private int _fgImageMode;
        private int _fgImageWidth;
        private int _fgImageHeight;
        private bool _fgImageEnabled;

        SEComboBox _imageModeComboBox;
        SELabel _modeLabel;
        SEButton _imageBrowseButton;
        SETextBox _imageTextBox;
        SELabel _imageLabel;
        SEButton _advancedButton;

        public BG_KenBurns() 
        {

            InitializeComponent();
            SetText();
        }

        /// <summary>
        /// BaseBackgroundInit runs only after the controls exist and the mode items have been
        /// added.
        /// </summary>
        public BG_KenBurns(SEBackground b) :base(b)
        {
            InitializeComponent();
            SetText();
            BaseBackgroundInit();
        }

        public static void OnLoad()
        {
           
        }

        /// <summary>
        /// The order of the combo items sets the mode indices 0 to 3 stored in _imageMode.
        /// </summary>
        private void SetText()
        {
            _imageBrowseButton.Text = Resources.browseLabel;
            _imageLabel.Text = Resources.ImageLabel;
            _modeLabel.Text = Resources.LabelImageMode;
            _imageModeComboBox.AddItem(Resources.KenBurnsMode0);
            _imageModeComboBox.AddItem(Resources.KenBurnsMode1);
            _imageModeComboBox.AddItem(Resources.KenBurnsMode2);
            _imageModeComboBox.AddItem(Resources.KenBurnsMode3);

            _advancedButton.Text = Resources.advancedSettingsButtonText;
        }



        /// <summary>
        /// Only the image path gets a default, and SetMediaList treats an empty path as no image.
        /// All other fields keep their field defaults of 0, false or null.
        /// </summary>
        protected override void initValues()
        {            
            _image = "";
        }


        /// <summary>
        /// The text box shows the stored path through GetFilenameNoTimestamp, and the stored mode
        /// index selects the combo item.
        /// </summary>
        protected override void updateGUI()
        {
            if (_image != null)
                _imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
            _imageModeComboBox.SelectedIndex = _imageMode;
            
        }

        protected override void getValues(ParameterParser p)
        {
            _image = p.GetPath();
            _imageMode = p.GetInt();
            _imageInnerWidth = p.GetInt();
            _imageInnerHeight = p.GetInt();
            

            _fgImageEnabled = p.GetInt() == 1;
            _fgImage = p.GetPath();
            _fgImageMode = p.GetInt();
            _fgImageWidth = p.GetInt();
            _fgImageHeight = p.GetInt();
        }

        protected override void setValues(ParameterParser p)
        {
            p.SetString(_image);
            // The mode is taken from the combo box here rather than from the field. This is how a
            // mode change reaches the parameters, because the combo handler only calls
            // ValuesToParameter.
            _imageMode = _imageModeComboBox.SelectedIndex;
            p.SetInt(_imageMode);
            p.SetInt(_imageInnerWidth);
            p.SetInt(_imageInnerHeight);

            if (_fgImageEnabled)
                p.SetInt(1);
            else
                p.SetInt(0);
            p.SetString(_fgImage);
            p.SetInt(_fgImageMode);
            p.SetInt(_fgImageWidth);
            p.SetInt(_fgImageHeight);

           

             // The main image is always passed, even when empty; only the foreground image is
             // replaced by null when disabled.
             String fg = null;
             String image = null;
             
               image = _image;
            
            if (_fgImageEnabled)
                fg = _fgImage;


            MainForm.Instance().setBackColor(Color.Black, image, (int)_imageInnerWidth, (int)_imageInnerHeight, (int)RenderOption.NETCORE_BGR_3PASS_ZOOMING, fg, (int)_fgImageWidth, (int)_fgImageHeight, (int)_fgImageMode);
        }

        /// <summary>
        /// Skips the mode and inner size and clears the media list. It then lists the main image
        /// unless it is empty, and the foreground image only when its flag is 1.
        /// </summary>
        public static void SetMediaList(SEBackground b)
        {
            ParameterParser p = new ParameterParser(b.Parameters);
            String image = p.GetPath();
            p.GetInt();
            p.GetInt();
            p.GetInt();

            bool fg_enable = p.GetInt() == 1;
            String foreimage = p.GetPath();
            b.ClearMediaList();
            if (image != "")
                b.AddToMediaList(image);
            if (fg_enable)
                b.AddToMediaList(foreimage);

        }

        /// <summary>
        /// Resizes the chosen file through ResizeImageEx with a 1024 argument and stores the
        /// returned dimensions as the inner size sent to MainForm. The temporary path of the
        /// resized file becomes the image, while the text box shows the original name.
        /// </summary>
        private void _imageBrowseButton_Click(object sender, EventArgs e)
        {
           
                
               
                SEOpenDialog _dlg = new SEOpenDialog();
                _dlg.SetFilter(Resources.FilterImages);
                if (_dlg.Show())
                {
                  
                    String orig_filename = GeneralTool.GetFilename(_dlg.Filename);
                    GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(_dlg.Filename, orig_filename, false,1024);
                    String filename = info.filename;
                
                    _imageInnerHeight  = info.h;
                    _imageInnerWidth = info.w;
                    _imageTextBox.Text = orig_filename;

                    _image = GeneralTool.GetTmpFilename(filename);
                  
                    ValuesToParameter();

                }
            
        }

        private void _imageModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValuesToParameter();
        }

        /// <summary>
        /// Follows the browse handler's flow but calls ResizeImageEx with true and no size
        /// argument. It leaves the inner width and height unchanged and shows the name derived from
        /// the temporary path.
        /// </summary>
        private void _imageButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog _dlg = new SEOpenDialog();
            _dlg.SetFilter(Resources.FilterImages);
            if (_dlg.Show())
            {
                String orig_filename = GeneralTool.GetFilename(_dlg.Filename);
                GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(_dlg.Filename, orig_filename, true);
                String filename = info.filename;

              
                _image = GeneralTool.GetTmpFilename(filename);
                _imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
                ValuesToParameter();
            }

        }

        /// <summary>
        /// The foreground settings change only if the dialog returns true.
        /// </summary>
        private void _advancedButton_Click(object sender, EventArgs e)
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
        /// Builds and wires the controls; SetText replaces the texts set here. The text box is
        /// read-only, so the image changes only through a file-dialog handler.
        /// </summary>
        private void InitializeComponent()
        {
            this._imageModeComboBox = new SEForms.Forms.SEComboBox();
            this._modeLabel = new SEForms.Forms.SELabel();
            this._imageBrowseButton = new SEForms.Forms.SEButton();
            this._imageTextBox = new SEForms.Forms.SETextBox();
            this._imageLabel = new SEForms.Forms.SELabel();
            this._advancedButton = new SEForms.Forms.SEButton();
            // _imageModeComboBox
            this._imageModeComboBox.Location = new System.Drawing.Point(110, 46);
            this._imageModeComboBox.Size = new System.Drawing.Size(148, 21);
            this._imageModeComboBox.Clicked += new System.EventHandler(this._imageModeComboBox_SelectedIndexChanged);
            // _modeLabel
            this._modeLabel.AutoSize = true;
            this._modeLabel.Location = new System.Drawing.Point(19, 49);
            this._modeLabel.Size = new System.Drawing.Size(37, 13);
            this._modeLabel.Text = "Mode:";
            // _imageBrowseButton
            this._imageBrowseButton.Location = new System.Drawing.Point(264, 16);
            this._imageBrowseButton.Size = new System.Drawing.Size(75, 23);
            this._imageBrowseButton.Text = "Browse...";
            this._imageBrowseButton.Clicked += new System.EventHandler(this._imageBrowseButton_Click);
            // _imageTextBox
            this._imageTextBox.Location = new System.Drawing.Point(110, 18);
            this._imageTextBox.ReadOnly = true;
            this._imageTextBox.Size = new System.Drawing.Size(148, 20);
            // _imageLabel
            this._imageLabel.AutoSize = true;
            this._imageLabel.Location = new System.Drawing.Point(19, 21);
            this._imageLabel.Size = new System.Drawing.Size(39, 13);
            this._imageLabel.Text = "Image:";
            // _advancedButton
            this._advancedButton.Location = new System.Drawing.Point(205, 105);
            this._advancedButton.Size = new System.Drawing.Size(134, 23);
            this._advancedButton.Text = "button1";
            this._advancedButton.Clicked += new System.EventHandler(this._advancedButton_Click);
            // BG_KenBurns
            this.Add(this._advancedButton);
            this.Add(this._imageModeComboBox);
            this.Add(this._imageLabel);
            this.Add(this._imageTextBox);
            this.Add(this._imageBrowseButton);
            this.Add(this._modeLabel);
            this.Size = new System.Drawing.Size(403, 189);
        }
    }
}
