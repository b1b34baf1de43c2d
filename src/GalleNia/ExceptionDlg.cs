/*
 * Builds an error report from either a message and details pair or an exception, adds the OS
 * version, the app version, a dump of the current document and the log contents, and shows it all
 * in a read-only text area. The user's email is loaded into the form when the dialog opens. Send
 * adds the user's description and email to the details, posts the message and details as
 * URL-encoded form fields, then shows a confirmation or the error. The dialog closes either way.
 * OK only saves the email and closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Net;
using System.Text;
using System.IO;
using Microsoft.Win32;
using SEForms.Forms;
using GalleNia.Properties;
using GalleNia.Tools;

namespace GalleNia
{
	/// <summary>
	/// Shows error details and can post them, with the user's description and email, as a bug
	/// report. The email is kept under HKCU\GalleNia between runs.
	/// </summary>
	public class ExceptionDlg : SEForm
	{
		/// <summary>
		/// Headline of the report: shown first in the text area and posted as the "message" field.
		/// </summary>
		private string _message;

		/// <summary>
		/// Report body built up by the constructors; the send handler appends the user's text, so
		/// what is posted holds more than what was displayed.
		/// </summary>
		private string _details;

		private SELabel _label;

		private SETextArea _errorDetails;

		private SEButton _okButton;

		private SEButton _sendButton;

		private SELabel _label2;

		private SEPictureBox pictureBox1;

		private SELabel label1;

		private SELabel label2;

		private SETextBox _emailTextbox;

		private SELabel label3;

		private SELabel label4;

		private SETextArea _description;

		public ExceptionDlg()
			: base(693, 612, false, false, MainForm.Instance())
		{
			InitializeComponent();
		}

		//-----------------------------------------------------------------------
		public ExceptionDlg(string message, string details)
			: base(693, 612, false, false, MainForm.Instance())
		{
			string version = MainForm.VERSION;

			// Must run before the replacements below, which rewrite the control texts it sets.
			InitializeComponent();
			this.Text           = GeneralTool.ChangeGalleNiaToSelraFen(this.Text);
			this._label.Text    = GeneralTool.ChangeGalleNiaToSelraFen(this._label.Text);
			this._label2.Text   = GeneralTool.ChangeGalleNiaToSelraFen(this._label2.Text);
			this._sendButton.Text = GeneralTool.ChangeGalleNiaToSelraFen(this._sendButton.Text);

			// Runs after InitializeComponent because it fills _emailTextbox.
			this.LoadEmail();

			// Both constructors add the same suffix to the version before it goes into the report.
			version += "t";

			this._message = message;
			this._details = details;
			this._details += "\r\n\r\nWindows Version: " + Environment.OSVersion.VersionString;
			this._details += "\r\n\r\nSlide Effect Version: " + version;
			this._details += "\r\n\r\n" + "SEFile Dump:\r\n" + MainForm.Instance().getCurrentDoc().Dump();
			this._details += "\r\n\r\nAdditional Log:\r\n" + Log.Content;
			

			// The details start with blank lines, so the message is set apart from them in the
			// text area.
			this._errorDetails.Text = this._message + this._details;
		}

		//-----------------------------------------------------------------------
		public ExceptionDlg(Exception e, string version)
			: base(693, 612, false, false, MainForm.Instance())
		{
			InitializeComponent();
			this.Text           = GeneralTool.ChangeGalleNiaToSelraFen(this.Text);
			this._label.Text    = GeneralTool.ChangeGalleNiaToSelraFen(this._label.Text);
			this._label2.Text   = GeneralTool.ChangeGalleNiaToSelraFen(this._label2.Text);
			this._sendButton.Text = GeneralTool.ChangeGalleNiaToSelraFen(this._sendButton.Text);

			this.LoadEmail();

			version += "t";

			string type = e.GetType().FullName;

			// For version "V" and an IOException with message "X", the result is "Vt -
			// System.IO.IOException :: X".
			this._message = type + " :: " + e.Message;
			this._message = version + " - " + this._message;
			this._details = "\r\n\r\nStack Trace:\r\n" + e.StackTrace;

			// Only the first inner exception is reported; deeper nested ones are not walked.
			if (e.InnerException != null)
			{
				this._details += "\r\n\r\nInner Stack Trace:\r\n" + e.InnerException.StackTrace;
				this._details += "\r\n\r\nInner Message:\r\n" + e.InnerException.GetType().FullName
					+ " :: " + e.InnerException.Message;
			}

			this._details += "\r\n\r\nWindows Version: " + Environment.OSVersion.VersionString;
			this._details += "\r\n\r\nSlide Effect Version: " + version;
			this._details += "\r\n\r\n" + "SEFile Dump:\r\n" + MainForm.Instance().getCurrentDoc().Dump();
			this._details += "\r\n\r\nAdditional Log:\r\n" + Log.Content;

			this._errorDetails.Text = this._message + this._details;
		}

		//-----------------------------------------------------------------------
		private void _sendButton_Click(object sender, EventArgs e)
		{
			// Saved before posting, so the email is kept even when the post fails.
			this.SaveEmail();

			try
			{
				this.WaitCursor = true;

				// Added only here, so the text area never shows the user's own text.
				this._details += "\r\n\r\nUser Message:\r\n" + this._description.Text;
				this._details += "\r\n\r\nUser Email:\r\n" + this._emailTextbox.Text;

				this.sendPost(_message, _details);

				this.WaitCursor = false;


				MainForm.Instance().DisplayMessage(Resources.ExceptionDialog_msg1, Resources.ExceptionDialog_msg2);
			}
			catch (Exception ex)
			{
				// Any failure, including a timeout or an HTTP error status, is shown to the user
				// and logged, and the dialog still closes below.
				this.WaitCursor = false;

				MainForm.Instance().DisplayError(ex.Message);
				Log.WriteInFile("ExceptionDlg::sendButton_Click: " + ex.Message);
				Log.WriteInFile("ExceptionDlg::sendButton_Click: " + ex.StackTrace);
			}


			this.Close();
		}
						
		//-----------------------------------------------------------------------
		private void sendPost(string message, string details)
		{
			Log.WriteInFile("ExceptionDlg::sendPost - init");

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://bugreports.example/report_bug_post.php");

			Log.WriteInFile("ExceptionDlg::sendPost - webrequest created");

			// Milliseconds, so the request gives up after 10 seconds.
			request.Timeout		= 10000;
			request.UserAgent	= "GalleNia Bug Reporter";
			request.Method		= "POST";
			request.ContentType = "application/x-www-form-urlencoded" ;

			Log.WriteInFile("ExceptionDlg::sendPost - about to create post data");
			// datas
			string postData = "message=" + ExceptionDlg.MyUrlEncode(message) + "&stack=" + ExceptionDlg.MyUrlEncode(details);

			Log.WriteInFile("ExceptionDlg::sendPost - created");

			// ASCII is enough because MyUrlEncode emits only ASCII characters; ContentLength is
			// then the byte count of the encoded form.
			byte[] postArray = Encoding.ASCII.GetBytes(postData);

			request.ContentLength = postArray.Length;

			Log.WriteInFile("ExceptionDlg::sendPost - before get request stream");
			// post
			using(Stream writer = request.GetRequestStream())
			{
				writer.Write(postArray, 0, postArray.Length) ;
			}

			Log.WriteInFile("ExceptionDlg::sendPost - iretrieve info headers");
			// retrieve info headers
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();

			// retrieve body response
			Encoding ASCII = Encoding.GetEncoding(1252);

			// The body is read with code page 1252 and then discarded; the result is judged only
			// by GetResponse, which throws for a non-success status.
			StreamReader reader = new StreamReader(response.GetResponseStream(), ASCII);

			reader.ReadToEnd();

			response.Close();
			reader.Close();

			Log.WriteInFile("ExceptionDlg::sendPost - end");
		}

		//-----------------------------------------------------------------------
		public static string MyUrlEncode(string s)
		{
			// Non-ASCII characters become bytes of the system's default code page, and each of
			// those bytes is percent-escaped.
			Encoding encoding = Encoding.Default;

			StringBuilder result = new StringBuilder();

			foreach (byte b in encoding.GetBytes(s))
			{
				// Only letters, digits, '-' and '_' pass through, so '.' is escaped too: "v1.0
				// a/b" becomes "v1%2E0+a%2Fb".
				if ((b >= 'A' && b <= 'Z') || (b >= 'a' && b <= 'z') || (b >= '0' && b <= '9')
					 || b == '-' || b == '_')
					result.Append((char)b);

				else if (b == ' ')
					result.Append('+');

				else
				{
					result.Append('%');
					// Two uppercase hex digits, so byte 0x0A is written as "%0A".
					result.Append(b.ToString("X2"));
				}
			}

			return result.ToString();
		}
		//-----------------------------------------------------------------------
		private void _okButton_Click(object sender, EventArgs e)
		{
			SaveEmail();
			this.Close();
		}
		//-----------------------------------------------------------------------
		private void SaveEmail()
		{
			// An empty box leaves the stored email unchanged, so the user cannot clear it from
			// here.
			if (_emailTextbox.Text != "")
			{
				RegistryKey ugoKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("GalleNia");

				ugoKey.SetValue("email", _emailTextbox.Text);
				ugoKey.Close();
			}
		}
		//----------------------------------------------------------------------
		private void LoadEmail()
		{
			// CreateSubKey opens the key or creates it, so the first run works too; a missing
			// value reads as "".
			RegistryKey ugoKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("GalleNia");
			string email = ugoKey.GetValue("email", "").ToString();
			ugoKey.Close();

			_emailTextbox.Text = email;
		}
		//-----------------------------------------------------------------------
		private void InitializeComponent()
		{
            this._label = new SEForms.Forms.SELabel();
            this._errorDetails = new SEForms.Forms.SETextArea();
            this._okButton = new SEForms.Forms.SEButton();
            this._sendButton = new SEForms.Forms.SEButton();
            this._label2 = new SEForms.Forms.SELabel();
            this.pictureBox1 = new SEForms.Forms.SEPictureBox();
            this.label1 = new SEForms.Forms.SELabel();
            this.label2 = new SEForms.Forms.SELabel();
            this._emailTextbox = new SEForms.Forms.SETextBox();
            this.label3 = new SEForms.Forms.SELabel();
            this.label4 = new SEForms.Forms.SELabel();
            this._description = new SEForms.Forms.SETextArea();
            this._label.AutoSize = false;
            this._label.Location = new Point(88, 13);
            this._label.Size = new Size(578, 78);
			this._label.Text = Resources.ExceptionLabel1.Replace("\\n", "\n");

			this.Text = Resources.ExceptionTitle.Replace("\\n", "\n");
			this._errorDetails.Location = new Point(12, 94);
            this._errorDetails.ReadOnly = true;
            this._errorDetails.Scrollable = true;
            this._errorDetails.Size = new Size(669, 133);
            this._okButton.Location = new Point(383, 577);
            this._okButton.Size = new Size(300, 23);
			this._okButton.Text = Resources.ExceptionDialog_OkButton;
			this._okButton.Clicked += new EventHandler(this._okButton_Click);
			this._sendButton.Location = new Point(73, 577);
            this._sendButton.Size = new Size(300, 23);
			this._sendButton.Text = Resources.ExceptionDialog_SendButton;
			this._sendButton.Clicked += new EventHandler(this._sendButton_Click);
			this._label2.AutoSize = false;
            this._label2.Location = new Point(13, 395);
            this._label2.Size = new Size(667, 179);
			this._label2.Text = Resources.ExceptionLabel2.Replace("\\n", "\n");
			this.pictureBox1.Image = GalleNia.Properties.Resources.alert;
            this.pictureBox1.Location = new Point(13, 13);
            this.pictureBox1.Size = new Size(69, 75);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(17, 236);
            this.label1.Size = new Size(70, 13);
			this.label1.Text = Resources.ExceptionDialog_email;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(17, 256);
            this.label2.Size = new Size(184, 13);
			this.label2.Text = Resources.ExceptionDialog_nospam;
			this._emailTextbox.Location = new Point(93, 233);
            this._emailTextbox.Size = new Size(588, 20);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(17, 278);
            this.label3.Size = new Size(75, 13);
			this.label3.Text = Resources.ExceptionDialog_description;
			this.label4.AutoSize = true;
            this.label4.Location = new Point(17, 350);
            this.label4.Size = new Size(218, 13);
			this.label4.Text = Resources.ExceptionDialog_describe;
			this._description.Location = new Point(93, 275);
            this._description.Size = new Size(588, 72);
            this.Controls.Add(this._description);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._emailTextbox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._label2);
            this.Controls.Add(this._sendButton);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._errorDetails);
            this.Controls.Add(this._label);
			this.Text = Resources.ExceptionDialog_Title;
        }
	}
}
