/*
 * Shows a serial-number dialog. The Register button is enabled only while the text box holds
 * exactly 27 characters. Clicking Register stores that text for getSerial, sets DialogClosedWithOk
 * to true and closes the dialog. Quit sets it to false, closes the dialog and exits the
 * application.
 */
using System;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.Properties;

namespace GalleNia
{
	public class SerialForm : SEForm
	{
		public SerialForm() : base(509, 432, false, false, MainForm.Instance())
		{
			InitializeComponent();
			this.setText();
			// Starts disabled, and OnTextChanged turns it on once the entry reaches the required
			// length.
			this._registerButton.Enabled = false;
		}


		private void setText()
		{
			this.Text = Resources.SerialNumberDialog_Title;
			this._quitButton.Text = Resources.SerialNumberDialog_QuitButton;
			this._registerButton.Text = Resources.SerialNumberDialog_RegisterButton;
			this._labelTitle.Text = Resources.SerialNumberDialog_TitleLabel;
			this._labelSubtitle.Text = Resources.SerialNumberDialog_SubTitleLabel;
			this._labelEnter.Text = Resources.SerialNumberDialog_EnterLabel;
            this._linkLabel.Text = Resources.SerialNumberDialog_LinkLabel;
			this._serialLabel.Text = Resources.SerialNumberDialog_SerialLabel;
		}

		/// <summary>
		/// Returns null until Register has been clicked, because only that button's handler assigns
		/// _serial.
		/// </summary>
		public string getSerial()
		{
			return this._serial;
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
           
            // The check is on length only and accepts any characters, so 26 or 28 characters keep
            // the button disabled.
            if (this._serialTextBox.Text.Length == 27)
			{
				this._registerButton.Enabled = true;
				return;
			}
			this._registerButton.Enabled = false;
		}

		private void InitializeComponent()
		{
			this._pictureLogo = new SEPictureBox();
			this._labelTitle = new SELabel();
			this._labelSubtitle = new SELabel();
			this._labelEnter = new SELabel();
			this._serialLabel = new SELabel();
			this._serialTextBox = new SETextBox();
			this._linkLabel = new SELinkLabel();
			this._quitButton = new SEButton();
			this._registerButton = new SEButton();

            this._pictureLogo.Image = Resources.logo_se;
			this._pictureLogo.Location = new System.Drawing.Point(-2, -2);
			this._pictureLogo.Size = new System.Drawing.Size(512, 191);
			this._labelTitle.Big = true;
			this._labelTitle.Location = new System.Drawing.Point(12, 202);
			this._labelTitle.Size = new System.Drawing.Size(257, 24);
			this._labelSubtitle.AutoSize = false;
			this._labelSubtitle.Location = new System.Drawing.Point(31, 226);
			this._labelSubtitle.Size = new System.Drawing.Size(468, 40);
			this._labelEnter.AutoSize = false;
			this._labelEnter.Location = new System.Drawing.Point(31, 274);
			this._labelEnter.Size = new System.Drawing.Size(468, 40);
			this._serialLabel.Location = new System.Drawing.Point(31, 319);
			this._serialLabel.Size = new System.Drawing.Size(76, 13);
			this._serialTextBox.Location = new System.Drawing.Point(136, 316);
			this._serialTextBox.Size = new System.Drawing.Size(337, 20);
			this._serialTextBox.Changed += new EventHandler(this.OnTextChanged);
			this._linkLabel.Location = new System.Drawing.Point(10, 350);
			this._linkLabel.Size = new System.Drawing.Size(382, 13);
			this._linkLabel.Url = "http://www.shop.example/buy";
			this._quitButton.AutoSize = false;
			this._quitButton.Location = new System.Drawing.Point(320, 397);
			this._quitButton.Size = new System.Drawing.Size(150, 23);
			this._quitButton.Clicked += delegate(object a, EventArgs b)
			{
				this.DialogClosedWithOk = false;
				this.Close();
                SEApplication.Exit();
			};
			this._registerButton.AutoSize = false;
			this._registerButton.Location = new System.Drawing.Point(160, 397);
			this._registerButton.Size = new System.Drawing.Size(150, 23);
			this._registerButton.Clicked += delegate(object a, EventArgs b)
			{
				this.DialogClosedWithOk = true;
				this._serial = this._serialTextBox.Text;
				this.Close();
			};
			base.Controls.Add(this._registerButton);
			base.Controls.Add(this._quitButton);
			base.Controls.Add(this._linkLabel);
			base.Controls.Add(this._serialTextBox);
			base.Controls.Add(this._serialLabel);
			base.Controls.Add(this._labelEnter);
			base.Controls.Add(this._labelSubtitle);
			base.Controls.Add(this._labelTitle);
			base.Controls.Add(this._pictureLogo);
		}

		private string _serial;

		private SEPictureBox _pictureLogo;

		private SELabel _labelTitle;

		private SELabel _labelSubtitle;

		private SELabel _labelEnter;

		private SELabel _serialLabel;

		private SETextBox _serialTextBox;

		private SELinkLabel _linkLabel;

		private SEButton _quitButton;

		private SEButton _registerButton;
	}
}
