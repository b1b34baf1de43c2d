/*
 * Shows an about window for SelraFen with a banner picture, name, tagline, version label and link
 * label; the OK button closes it.
 */
using System;
using SEForms.Forms;
using System.Drawing;

namespace GalleNia.SelraFen {

	class AboutSelraFen : SEForm {
		SEButton _okButton;
		SEPictureBox _pictureBox;
		SELabel _label1;
		SELinkLabel _linkLabel;
		SELabel _label2;
		SELabel _label3;

		public AboutSelraFen (MainForm parent) : base (435,202,false,false,MainForm.Instance 
			()) {
			InitializeComponent();
			Text = "SelraFen";
			_label3.Text = "Version @VERSION@";
		}

		void _okButton_Click (object Sender, EventArgs e) {
			Close();
		}


		private void InitializeComponent()
		{
			this._okButton = new SEForms.Forms.SEButton();
			this._pictureBox = new SEForms.Forms.SEPictureBox();
			this._label1 = new SEForms.Forms.SELabel();
			this._linkLabel = new SEForms.Forms.SELinkLabel();
			this._label2 = new SEForms.Forms.SELabel();
			this._label3 = new SEForms.Forms.SELabel();

			this._okButton.Location = new System.Drawing.Point(347, 165);
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.Text = "&OK";
			this._okButton.Clicked += new EventHandler(this._okButton_Click);

			this._pictureBox.Image = GalleNia.Properties.Resources.banner_icon;
			this._pictureBox.Location = new System.Drawing.Point(12, 12);
			this._pictureBox.Size = new System.Drawing.Size(128, 128);

			this._label1.AutoSize = false;
			this._label1.Big = true;
			this._label1.Location = new System.Drawing.Point(160, 12);
			this._label1.Size = new System.Drawing.Size(263, 44);
			this._label1.Text = "SelraFen";

			this._linkLabel.AutoSize = false;
			this._linkLabel.Location = new System.Drawing.Point(160, 127);
			this._linkLabel.Size = new System.Drawing.Size(263, 16);
			this._linkLabel.Text = "www.vendor-site.example";
			this._linkLabel.Url = "http://www.vendor-site.example";
			this._linkLabel.Alignment = SELinkLabel.Align.RIGHT;

			this._label2.AutoSize = false;
			this._label2.Location = new System.Drawing.Point(160, 56);
			this._label2.Size = new System.Drawing.Size(263, 16);
			this._label2.Text = "Banners Made Simple.";
			this._label2.Alignment = SELabel.Align.RIGHT;

			this._label3.AutoSize = false;
			this._label3.Location = new System.Drawing.Point(160, 95);
			this._label3.Size = new System.Drawing.Size(263, 16);
			this._label3.Text = "Version @VERSION@";
			this._label3.Alignment = SELabel.Align.RIGHT;

			//add
			Controls.Add(this._label3);
			Controls.Add(this._label2);
			Controls.Add(this._linkLabel);
			Controls.Add(this._label1);
			Controls.Add(this._pictureBox);
			Controls.Add(this._okButton);
		}

	}

}
