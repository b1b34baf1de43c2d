/*
 * Single-line variant of the text entry dialog, with a text box and OK and Cancel buttons. OK and
 * Return set DialogClosedWithOk true and copy the text into _text; Cancel and Escape set it false.
 * EditText reads and writes the text box directly, so callers can use it whichever way the dialog
 * closed.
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
	public class EnterTextFormSingleLine : SEForm
	{
		private SETextBox _textBox;
		private SEButton _cancelButton;
		private SEButton _okButton;
		private string _text;

		public string EditText
		{
			get { return this._textBox.Text; }
			set { this._textBox.Text = value; }
		}


		public EnterTextFormSingleLine() : base(284, 84, false, true, MainForm.Instance())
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
			}

			//valider si on appuie sur entree
			if (k == TKeys.RETURN)
			{
				DialogClosedWithOk = true;
				this._text = this._textBox.Text;
			}

			this.Close();
		}

		


		private void InitializeComponent()
		{
			this._textBox = new SETextBox();
			this._cancelButton = new SEButton();
			this._okButton = new SEButton();

			// 
			// _textBox
			// 
			this._textBox.Location = new System.Drawing.Point(12, 12);
			this._textBox.Size = new System.Drawing.Size(260, 20);
			
			// 
			// _cancelButton
			// 
			this._cancelButton.Location = new System.Drawing.Point(197, 50);
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.Clicked += delegate (object a, EventArgs b) {this.DialogClosedWithOk = false; this.Close();};
			// 
			// _okButton
			// 
			this._okButton.Location = new System.Drawing.Point(116, 50);
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.Clicked += delegate (object a, EventArgs b) {DialogClosedWithOk = true; this._text = this._textBox.Text; this.Close();};
			// 
			// EnterTextFormSingleLine
			// 
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._textBox);

		}
	}
}
