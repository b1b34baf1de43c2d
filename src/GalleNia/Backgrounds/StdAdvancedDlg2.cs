/*
 * Holds state and controls for a two-group version of the dialog, where each group has its own
 * image path, size fields and controls. InitializeComponent gives both groups the same inner
 * layout, with the second group 106 pixels lower (14 versus 120). It makes OK and Cancel set
 * DialogClosedWithOk before closing.
 */
using System;
using SEForms.Forms;
using GalleNia.Properties;
namespace GalleNia.Backgrounds
{
    public partial class StdAdvancedDlg2
    {
        // Private variables
        private string _fgImage;
        private int _fgImageInnerHeight;
        private int _fgImageInnerWidth;

        /// <summary>
        /// Set by GetTmpFilename after a browse, or by Background_Image; an empty or null value
        /// leaves the text box and preview unchanged.
        /// </summary>
        private string _bgImage;
        private int _bgImageInnerHeight;
        private int _bgImageInnerWidth;


        //
        // Components
        //
        private SEButton _cancelButton;
        private SEButton _okButton;

        private SEGroupBox _fgImageGroupBox;
        private SEComboBox _fgImageModeComboBox;
        private SELabel _fgImageModeLabel;
        private SEButton _fgImageButton;
        private SETextBox _fgImageTextBox;
        private SELabel _fgImageLabel;
        private SECheckBox _fgImageEnabledCheckBox;
        private SEPictureBox _fgImagePictureBox;

        private SEGroupBox _bgImageGroupBox;
        private SEComboBox _bgImageModeCombo;
        private SELabel _bgImageModeLabel;
        private SEButton _bgImageButton;
        private SETextBox _bgImageTextBox;
        private SELabel _bgImageLabel;
        private SECheckBox _bgImageEnabledCheckBox;
        private SEPictureBox _bgImagePictureBox;

          private void InitializeComponent()
        {
            this._cancelButton = new SEButton();
            this._okButton = new SEButton();

            this._fgImageGroupBox = new SEGroupBox();
            this._fgImageModeComboBox = new SEComboBox();
            this._fgImageModeLabel = new SELabel();

            this._fgImageButton = new SEButton();
            this._fgImageTextBox = new SETextBox();
            this._fgImageLabel = new SELabel();
            this._fgImageEnabledCheckBox = new SECheckBox();
            this._fgImagePictureBox = new SEPictureBox();

            this._bgImageGroupBox = new SEGroupBox();
            this._bgImageModeCombo = new SEComboBox();
            this._bgImageModeLabel = new SELabel();

            this._bgImageButton = new SEButton();
            this._bgImageTextBox = new SETextBox();
            this._bgImageLabel = new SELabel();
            this._bgImageEnabledCheckBox = new SECheckBox();
            this._bgImagePictureBox = new SEPictureBox();


            //
            // _cancelButton
            //
            
            this._cancelButton.Location = new System.Drawing.Point(306, 279);
            this._cancelButton.Size = new System.Drawing.Size(115, 23);

            this._cancelButton.Clicked += delegate(object sender, EventArgs args)
            {
                this.DialogClosedWithOk = false;
                this.Close();
            };
            //
            // _okButton
            //
            this._okButton.Location = new System.Drawing.Point(185, 279);
            this._okButton.Size = new System.Drawing.Size(115, 23);

            this._okButton.Clicked += delegate(object obj, EventArgs ev)
            {
                this.DialogClosedWithOk = true;
                this.Close();
            };
            //
            // _fgImageGroupBox
            //
            this._fgImageGroupBox.Add(this._fgImageModeComboBox);
            this._fgImageGroupBox.Add(this._fgImageModeLabel);
            this._fgImageGroupBox.Add(this._fgImageButton);
            this._fgImageGroupBox.Add(this._fgImageTextBox);
            this._fgImageGroupBox.Add(this._fgImageLabel);
            this._fgImageGroupBox.Add(this._fgImageEnabledCheckBox);
            this._fgImageGroupBox.Add(this._fgImagePictureBox);
            this._fgImageGroupBox.Location = new System.Drawing.Point(13, 14);
            this._fgImageGroupBox.Size = new System.Drawing.Size(410, 100);

            // 
            // _fgImageModeComboBox
            // 
            this._fgImageModeComboBox.Location = new System.Drawing.Point(129, 68);
            this._fgImageModeComboBox.Size = new System.Drawing.Size(121, 21);
            // 
            // _fgImageModeLabel
            // 
            this._fgImageModeLabel.AutoSize = true;
            this._fgImageModeLabel.Location = new System.Drawing.Point(84, 71);
            this._fgImageModeLabel.Size = new System.Drawing.Size(35, 13);

            // 
            // _fgImageButton
            // 
            this._fgImageButton.Location = new System.Drawing.Point(329, 39);
            this._fgImageButton.Size = new System.Drawing.Size(75, 23);

            this._fgImageButton.Clicked += new EventHandler(this._fgImageButton_Click);
            // 
            // _fgImageTextBox
            // 
            this._fgImageTextBox.Location = new System.Drawing.Point(128, 41);
            this._fgImageTextBox.ReadOnly = true;
            this._fgImageTextBox.Size = new System.Drawing.Size(195, 20);
            // 
            // _fgImageLabel
            // 
            this._fgImageLabel.AutoSize = true;
            this._fgImageLabel.Location = new System.Drawing.Point(84, 44);
            this._fgImageLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _fgImageEnabledCheckBox
            // 
            this._fgImageEnabledCheckBox.AutoSize = true;
            this._fgImageEnabledCheckBox.Location = new System.Drawing.Point(87, 20);
            this._fgImageEnabledCheckBox.Size = new System.Drawing.Size(80, 17);

            this._fgImageEnabledCheckBox.Clicked += new EventHandler(this._fgImageEnabledCheckBox_CheckedChanged);
            // 
            // _fgImagePictureBox
            // 
            this._fgImagePictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this._fgImagePictureBox.Border = true;

            this._fgImagePictureBox.Stretched = true;
            this._fgImagePictureBox.Location = new System.Drawing.Point(7, 20);
            this._fgImagePictureBox.Size = new System.Drawing.Size(73, 74);

            //
            // _bgImageGroupBox
            //
            this._bgImageGroupBox.Add(this._bgImageModeCombo);
            this._bgImageGroupBox.Add(this._bgImageModeLabel);
            this._bgImageGroupBox.Add(this._bgImageButton);
            this._bgImageGroupBox.Add(this._bgImageTextBox);
            this._bgImageGroupBox.Add(this._bgImageLabel);
            this._bgImageGroupBox.Add(this._bgImageEnabledCheckBox);
            this._bgImageGroupBox.Add(this._bgImagePictureBox);
            this._bgImageGroupBox.Location = new System.Drawing.Point(13, 120);
            this._bgImageGroupBox.Size = new System.Drawing.Size(410, 100);
            // 
            // _bgImageModeCombo
            // 
            this._bgImageModeCombo.Location = new System.Drawing.Point(129, 68);
            this._bgImageModeCombo.Size = new System.Drawing.Size(121, 21);
            // 
            // _bgImageModeLabel
            // 
            this._bgImageModeLabel.AutoSize = true;
            this._bgImageModeLabel.Location = new System.Drawing.Point(84, 71);
            this._bgImageModeLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _bgImageButton
            // 
            this._bgImageButton.Location = new System.Drawing.Point(329, 39);
            this._bgImageButton.Size = new System.Drawing.Size(75, 23);
            this._bgImageButton.Clicked += new EventHandler(this._bgImageButton_Click);
            // 
            // _bgImageTextBox
            // 
            this._bgImageTextBox.Location = new System.Drawing.Point(128, 41);
            this._bgImageTextBox.ReadOnly = true;
            this._bgImageTextBox.Size = new System.Drawing.Size(195, 20);
            // 
            // _bgImageLabel
            // 
            this._bgImageLabel.AutoSize = true;
            this._bgImageLabel.Location = new System.Drawing.Point(84, 44);
            this._bgImageLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _bgImageEnabledCheckBox
            // 
            this._bgImageEnabledCheckBox.AutoSize = true;
            this._bgImageEnabledCheckBox.Location = new System.Drawing.Point(87, 20);
            this._bgImageEnabledCheckBox.Size = new System.Drawing.Size(80, 17);
            this._bgImageEnabledCheckBox.Clicked += new EventHandler(this._bgImageEnabledCheckBox_CheckedChanged);
           
	
            // 
            // _bgImagePictureBox
            // 
            this._bgImagePictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
             this._bgImagePictureBox.Location = new System.Drawing.Point(7, 20);
            this._bgImagePictureBox.Size = new System.Drawing.Size(73, 74);
            this._bgImagePictureBox.Stretched = true;

            this.Controls.Add(this._bgImageGroupBox);
            this.Controls.Add(this._fgImageGroupBox);
            this.Controls.Add(this._okButton);

            this.Controls.Add(this._cancelButton);
        }
    }
}
