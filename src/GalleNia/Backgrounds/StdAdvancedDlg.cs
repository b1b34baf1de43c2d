/*
 * Holds the dialog's image state and child controls. InitializeComponent creates and places each
 * control, nests the image controls in one group box, and makes OK and Cancel set
 * DialogClosedWithOk before closing; it must run before SetText.
 */
using System;
using SEForms.Forms;
using GalleNia.Properties;
namespace GalleNia.Backgrounds
{
    public partial class StdAdvancedDlg
    {
        // Private variables
        private string _fgImage;
        /// <summary>
        /// Height and width come from ResizeImageEx when the user browses.
        /// </summary>
        private int _fgImageInnerHeight;
        private int _fgImageInnerWidth;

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

             //
             // _cancelButton
             //

            this._cancelButton.Location = new System.Drawing.Point(308, 125);
             this._cancelButton.Size = new System.Drawing.Size(115, 23);
            this._cancelButton.Clicked += delegate(object sender, EventArgs args)
            {
                this.DialogClosedWithOk = false;
                this.Close();
            };
            //
            // _okButton
            //
           
             this._okButton.Location = new System.Drawing.Point(187, 125);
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
             this._fgImageModeLabel.Text = "label1";
            // 
            // _fgImageButton
            // 
             this._fgImageButton.Location = new System.Drawing.Point(329, 39);
             this._fgImageButton.Size = new System.Drawing.Size(75, 23);
             this._fgImageButton.Text = "button1";
          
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
            this._fgImageLabel.Text = "label1";
            // 
            // _fgImageEnabledCheckBox
            // 
            this._fgImageEnabledCheckBox.AutoSize = true;
            this._fgImageEnabledCheckBox.Location = new System.Drawing.Point(87, 20);
            this._fgImageEnabledCheckBox.Size = new System.Drawing.Size(80, 17);
            this._fgImageEnabledCheckBox.Text = "checkBox3";
            
            this._fgImageEnabledCheckBox.Clicked += new EventHandler(this._fgImageEnabledCheckBox_CheckedChanged);
            // 
            // _fgImagePictureBox
            // 
            this._fgImagePictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
              this._fgImagePictureBox.Border = true;
              this._fgImagePictureBox.Location = new System.Drawing.Point(7, 20);
              this._fgImagePictureBox.Size = new System.Drawing.Size(73, 74);
              this._fgImagePictureBox.Stretched = true;
            // 
            // StdAdvancedDlg
            // 
            this.Controls.Add(this._fgImageGroupBox);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._cancelButton);
        }
    }
}
