using System;
using SEForms.Forms;
using GalleNia.Properties;
namespace GalleNia.Backgrounds
{
    public partial class StdAdvancedDlg2 : SEForm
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
                        return;
                    case 1:
                        this._fgImageModeComboBox.SelectedItem = Resources.Tile;
                        return;
                    case 2:
                        this._fgImageModeComboBox.SelectedItem = Resources.Stretch;
                        return;
                    default:
                        return;
                }
            }
        }

        public bool BackgroundImageEnabled
        {
            get
            {
                return this._bgImageEnabledCheckBox.Checked;
            }
            set
            {
                this._bgImageEnabledCheckBox.Checked = value;
                this._bgImageButton.Enabled = value;
                this._bgImageLabel.Enabled = value;
                this._bgImageTextBox.Enabled = value;
                this._bgImagePictureBox.Enabled = value;
                this._bgImageModeCombo.Enabled = value;
            }
        }
        public string Background_Image
        {
            get
            {
                return this._bgImage;
            }
            set
            {
                this._bgImage = value;
                if (this._bgImage != null && this._bgImage != "")
                {
                    this._bgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(this._bgImage);
                    this._bgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(this._bgImage));
                }
            }
        }
        public int BackgroundImageWidth
        {
            get
            {
                return this._bgImageInnerWidth;
            }
            set
            {
                this._bgImageInnerWidth = value;
            }
        }
        public int BackgroundImageHeight
        {
            get
            {
                return this._bgImageInnerHeight;
            }
            set
            {
                this._bgImageInnerHeight = value;
            }
        }
        public int BackgroundImageMode
        {
            get
            {
                string text = this._bgImageModeCombo.SelectedItem.ToString();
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
                if (value == 0)
                {
                    this._bgImageModeCombo.SelectedItem = Resources.Center;
                    return;
                }
                if (value == 2)
                {
                    this._bgImageModeCombo.SelectedItem = Resources.Stretch;
                    return;
                }
                if (value == 1)
                {
                    this._bgImageModeCombo.SelectedItem = Resources.Tile;
                    return;
                }
            }
        }

        // Constructor
        public StdAdvancedDlg2() : base(435, 314, false, true, MainForm.Instance())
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
            this._bgImageGroupBox.Text = Resources.BackgroundImageGroupBox;
            this._bgImageEnabledCheckBox.Text = Resources.BackgroundImageCheck;
            this._bgImageLabel.Text = Resources.BackgroundImageFile;
            this._bgImageButton.Text = Resources.BackgroundImageBrowse;

            this._okButton.Text = Resources.AdvancedButtonOK;
            this._cancelButton.Text = Resources.AdvancedButtonCancel;
            this.Text = Resources.AdvancedSettingsTitle;

            this._fgImageModeLabel.Text = Resources.LabelImageMode;
            this._fgImageModeComboBox.AddItem(Resources.Center);
            this._fgImageModeComboBox.AddItem(Resources.Stretch);
            this._fgImageModeComboBox.AddItem(Resources.Tile);

            this._bgImageModeLabel.Text = Resources.LabelImageMode;
            this._bgImageModeCombo.AddItem(Resources.Center);
            this._bgImageModeCombo.AddItem(Resources.Stretch);
            this._bgImageModeCombo.AddItem(Resources.Tile);
        }


        // Event handlers
        private void _fgImageButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog seOpenDialog = new SEOpenDialog();
            seOpenDialog.SetFilter(Resources.FilterImages);
            if (seOpenDialog.Show())
            {
                string text = GeneralTool.GetFilename(seOpenDialog.Filename);
                GeneralTool.TImageInfo timageInfo = GeneralTool.ResizeImageEx(seOpenDialog.Filename, text, false, 1024);
                string filename = timageInfo.filename;
                this._fgImageInnerHeight = timageInfo.h;
                this._fgImageInnerWidth = timageInfo.w;
                this._fgImage = GeneralTool.GetTmpFilename(filename);
                this._fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(this._fgImage);
                this._fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(this._fgImage));
            }
        }
        private void _fgImageEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool @checked = this._fgImageEnabledCheckBox.Checked;
            this._fgImageButton.Enabled = @checked;
            this._fgImageLabel.Enabled = @checked;
            this._fgImageTextBox.Enabled = @checked;
            this._fgImagePictureBox.Enabled = @checked;
            this._fgImageModeComboBox.Enabled = @checked;
        }


        private void _bgImageButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog seOpenDialog = new SEOpenDialog();
            seOpenDialog.SetFilter(Resources.FilterImages);
            if (seOpenDialog.Show())
            {
                string text = GeneralTool.GetFilename(seOpenDialog.Filename);
                GeneralTool.TImageInfo timageInfo = GeneralTool.ResizeImageEx(seOpenDialog.Filename, text, false, 1024);
                string filename = timageInfo.filename;
                this._bgImageInnerHeight = timageInfo.h;
                this._bgImageInnerWidth = timageInfo.w;
                this._bgImage = GeneralTool.GetTmpFilename(filename);
                this._bgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(this._bgImage);
                this._bgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(this._bgImage));
            }
        }

        private void _bgImageEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool @checked = this._bgImageEnabledCheckBox.Checked;
            this._bgImageButton.Enabled = @checked;
            this._bgImageLabel.Enabled = @checked;
            this._bgImageTextBox.Enabled = @checked;
            this._bgImagePictureBox.Enabled = @checked;
            this._bgImageModeCombo.Enabled = @checked;
        }

        
    }
}
