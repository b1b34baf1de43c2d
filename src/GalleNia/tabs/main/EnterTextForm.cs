/*
 * Dialog for entering multi-line text, with OK and Cancel buttons. OK copies the text into _text,
 * sets DialogClosedWithOk true and closes; Cancel and Escape set it false and close. Callers
 * preset and read the text through EditText, which goes straight to the text area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using SEForms.Forms;
using GalleNia;

namespace GalleNia.tabs.main
{
	public class EnterTextForm : SEForm
	{
		private SETextArea _textBox;
		private SEButton _cancelButton;
		private SEButton _okButton;
		private string _text;

		public string EditText
		{
			get { return this._textBox.Text; }
			set { this._textBox.Text = value; }
		}


		public EnterTextForm() : base(284, 133, false, true, MainForm.Instance())
		{
			this.InitializeComponent();
			
			Text = Properties.Resources.EnterTextTitle;
			this._okButton.Text = Properties.Resources.okLabel;
			this._cancelButton.Text = Properties.Resources.cancelButton;
		}
		
		protected override void OnKeyDown(TKeys k)
		{
			if (k == TKeys.ESCAPE)
			{
				this.DialogClosedWithOk = false;
				this.Close();
			}
		}

		


		private void InitializeComponent()
		{
			this._textBox = new SETextArea();
			this._cancelButton = new SEButton();
			this._okButton = new SEButton();

			// 
			// _textBox
			// 
			this._textBox.Location = new System.Drawing.Point(12, 12);
			this._textBox.Size = new System.Drawing.Size(260, 80);
			
			// 
			// _cancelButton
			// 
			this._cancelButton.Location = new System.Drawing.Point(197, 98);
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.Clicked += delegate (object a, EventArgs b) {this.DialogClosedWithOk = false; this.Close();};
			// 
			// _okButton
			// 
			this._okButton.Location = new System.Drawing.Point(116, 98);
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.Clicked += delegate (object a, EventArgs b) {this._text = this._textBox.Text; DialogClosedWithOk = true; this.Close();};
			// 
			// EnterTextForm
			// 
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._textBox);

		}
	}
}
