/*
 * Shows a fixed-size modal notice owned by the main window. Its texts come from the
 * BuyReminderTitle, OpenDemoVersionNoMoreThan3Slides and BuySE resources, and it has a purchase
 * link and an OK button that closes it. ShowForm is the entry point and displays the dialog at
 * most once per process run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.Properties;

namespace GalleNia
{
    /// <summary>
    /// An alert form
    /// It will warn the user about the Addin licence
    /// when we use the demo version
    /// </summary>
    public class BuyReminderForm : SEForm
	{
        private SELinkLabel linkLabel1;
        private SELabel _label1;
        private SELabel _buyLabel;
        private SEButton _okButton;
        private SEPictureBox pictureBox1;
        private SELabel _labelTitle;
        private SELabel _textBox;

        /// <summary>
        /// Static, so every call shares it; after the first ShowForm returns it stays true for the
        /// rest of the process.
        /// </summary>
        private static bool _alreadyShowed = false;

        public static void ShowForm()
        {
            if (!_alreadyShowed)
            {
                BuyReminderForm dlg = new BuyReminderForm();
                dlg.ShowModal();
            }
            _alreadyShowed = true;
        }

		/// <summary>
		/// Texts are assigned after InitializeComponent, because the controls only exist once that
		/// method has created them.
		/// </summary>
		public BuyReminderForm():base(641,302,false,false,MainForm.Instance())
		{
			InitializeComponent();
            Text = Resources.BuyReminderTitle;
            _label1.Text = Resources.OpenDemoVersionNoMoreThan3Slides_1;
            _textBox.Text = Resources.OpenDemoVersionNoMoreThan3Slides_2;
            _labelTitle.Text = Resources.BuyReminderTitle;
            _buyLabel.Text = Resources.BuySE;
            _okButton.Text = Resources.okLabel;
		}
		
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.linkLabel1 = new SEForms.Forms.SELinkLabel();
            this._label1 = new SEForms.Forms.SELabel();
            this._buyLabel = new SEForms.Forms.SELabel();
            this._okButton = new SEForms.Forms.SEButton();
            this.pictureBox1 = new SEForms.Forms.SEPictureBox();
            this._labelTitle = new SEForms.Forms.SELabel();
            this._textBox = new SEForms.Forms.SELabel();
            string s = "http://www.vendor.example/buy";
            this.linkLabel1.Text = s;
            this.linkLabel1.Url = s;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(161, 225);
            this.linkLabel1.Size = new System.Drawing.Size(161, 13);
            // 
            // label1
            // 
            this._label1.AutoSize = true;
            this._label1.Location = new System.Drawing.Point(161, 63);
            this._label1.Size = new System.Drawing.Size(35, 13);
            // 
            // _buyLabel
            // 
            this._buyLabel.AutoSize = true;
            this._buyLabel.Location = new System.Drawing.Point(161, 195);
            this._buyLabel.Size = new System.Drawing.Size(35, 13);
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(554, 267);
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.Clicked += new EventHandler((Object o,System.EventArgs e)=>{this.Close();});
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.logo_se_v;
            this.pictureBox1.Location = new System.Drawing.Point(1, 1);
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            // 
            // _labelTitle
            // 
            this._labelTitle.AutoSize = true;
            this._labelTitle.Big = true;
            this._labelTitle.Location = new System.Drawing.Point(145, 9);
            this._labelTitle.Size = new System.Drawing.Size(76, 26);
            // 
            // _textBox
            // 
            this._textBox.Location = new System.Drawing.Point(164, 110);
            this._textBox.AutoSize = false;
            this._textBox.Size = new System.Drawing.Size(465, 71);

            this.Controls.Add(this._textBox);
            this.Controls.Add(this._labelTitle);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._buyLabel);
            this.Controls.Add(this._label1);
            this.Controls.Add(this.linkLabel1);
		}
		#endregion
	}
}
