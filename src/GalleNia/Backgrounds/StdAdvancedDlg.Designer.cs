using System;
using SEForms.Forms;
using GalleNia.Properties;
namespace GalleNia.Backgrounds
{
    public partial class StdAdvancedDlg : SEForm
    {
        // Properties
        public bool ForegroundImageEnabled
        {
            get
            {
               return this._fgImageEnabledCheckBox.Checked;
            }
            set
            {
                this._fgImageEnabledCheckBox.Checked = value;
                this._fgImageButton.Enabled = value;
                this._fgImageLabel.Enabled = value;
                this._fgImageTextBox.Enabled = value;
                this._fgImagePictureBox.Enabled = value;
                this._fgImageModeComboBox.Enabled = value;
              
            }
        }
        public string ForegroundImage
        {
            get
            {
               return this._fgImage;
            }
            set
            {
                this._fgImage = value;
                if (this._fgImage != null && this._fgImage != "")
                {
                    this._fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(this._fgImage);
                    this._fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(this._fgImage));
                }
            }
        }
        public int ForegroundImageWidth
        {
            get
            {
               return this._fgImageInnerWidth;
               
            }
            set
            {
                this._fgImageInnerWidth = value;
               
            }
        }
        public int ForegroundImageHeight
        {
            get
            {
               return this._fgImageInnerHeight;
                
            }
            set
            {
                this._fgImageInnerHeight = value;
                
            }
        }
        public int ForegroundImageMode
        {
            get
            {
            string text = this._fgImageModeComboBox.SelectedItem.ToString();

            if (text == Resources.Center)
            {
                return 0;
            }
            if (text == Resources.Stretch)
            {
                return 2;
            }
            if (text == Resources.Tile)
            {
                return 1;
            }
            return 0;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        this._fgImageModeComboBox.SelectedItem = Resources.Center;
                        break;
                    case 1:
                        this._fgImageModeComboBox.SelectedItem = Resources.Tile;
                        break;
                    case 2:
                        this._fgImageModeComboBox.SelectedItem = Resources.Stretch;
                        break;
                }
            }
        }

        // Constructor
        public StdAdvancedDlg()
            : base (435, 162, false, true, MainForm.Instance())
        {
            this.InitializeComponent();
            this.SetText();
        }
    
        private void SetText()
        {
            this._fgImageGroupBox.Text = Resources.MaskBackgroundImageGroupBox;
            this._fgImageEnabledCheckBox.Text = Resources.BackgroundImageCheck;
            this._fgImageLabel.Text = Resources.BackgroundImageFile;
            this._fgImageButton.Text = Resources.BackgroundImageBrowse;
           
            this._okButton.Text         = Resources.AdvancedButtonOK;
            this._cancelButton.Text     = Resources.AdvancedButtonCancel;
            this.Text                   = Resources.AdvancedSettingsTitle;

            this._fgImageModeLabel.Text = Resources.LabelImageMode;
            this._fgImageModeComboBox.AddItem(Resources.Center);
            this._fgImageModeComboBox.AddItem(Resources.Stretch);
            this._fgImageModeComboBox.AddItem(Resources.Tile);
              
        }

        // Event handlers
        private void _fgImageButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog openDialog = new SEOpenDialog();
            openDialog.SetFilter(Resources.FilterImages);
            if (openDialog.Show())
            {
                string filename = GeneralTool.GetFilename(openDialog.Filename);
                GeneralTool.TImageInfo resizedImage = GeneralTool.ResizeImageEx(openDialog.Filename, filename, false, 1024);

                string file = resizedImage.filename;
                this._fgImageInnerHeight = resizedImage.h;
                this._fgImageInnerWidth = resizedImage.w;
                this._fgImage = GeneralTool.GetTmpFilename(file);

                this._fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(this._fgImage);
                this._fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(this._fgImage));
            }
        }


        private void _fgImageEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool chk = this._fgImageEnabledCheckBox.Checked;
            this._fgImageButton.Enabled = chk;
            this._fgImageLabel.Enabled = chk;
            this._fgImageTextBox.Enabled = chk;
            this._fgImagePictureBox.Enabled = chk;
            this._fgImageModeComboBox.Enabled = chk;
           
        }
    }
}
