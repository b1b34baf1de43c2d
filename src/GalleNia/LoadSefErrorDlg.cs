/*
 * Modal prompt for a file that failed to load, offering up to three backups stored beside it.
 * Display derives the three backup paths into static fields and shows only the rows whose file
 * exists, filling the %DATE% and %TIME% tokens with each file's last-write time. It returns what
 * the buttons stored in the static result once ShowModal returns. Because these fields are static,
 * every instance shares them, and Display resets the result before showing.
 */
using System;
using System.IO;
using SEForms.Forms;

namespace GalleNia
{
    class LoadSefErrorDlg : SEForm
    {
        private SEGroupBox _backupGroupBox;
        private SEButton _backup3Button;
        private SEButton _backup2Button;
        private SEButton _backup1Button;
        private SELabel _backup3Label;
        private SELabel _backup2Label;
        private SELabel _Backup1Label;
        private SEButton _okButton;
        private SEPictureBox pictureBox1;
        private SELabel _errorLabel;

        /// <summary>
        /// The three backup paths and the chosen result, shared between Display and the button
        /// handlers.
        /// </summary>
        private static string _filename_b1;
        private static string _filename_b2;
        private static string _filename_b3;
        private static string _outFilename;
        
        public LoadSefErrorDlg()
            : base(588, 243, false, false, MainForm.Instance())
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets text on the controls created there.
            // It also reloads the label templates, so each new dialog starts with unfilled tokens.
            SetText();
        }

        public static string Display(string filename)
        {
            // Stays empty unless a backup button is pressed, so cancelling returns "". For
            // example, "x.sef" yields "x.sef.bak", "x.sef.bak2" and "x.sef.bak3".
            _outFilename = "";
            _filename_b1 = filename + ".bak";
            _filename_b2 = filename + ".bak2";
            _filename_b3 = filename + ".bak3";
            LoadSefErrorDlg errorDlg = new LoadSefErrorDlg();

            if (File.Exists(_filename_b1))
            {
                string date1 = File.GetLastWriteTime(_filename_b1).ToShortDateString();
                string time1 = File.GetLastWriteTime(_filename_b1).ToShortTimeString();

                // Only the first label uses the "Last" template; the second and third labels share
                // the other template.
                errorDlg._Backup1Label.Text = errorDlg._Backup1Label.Text.Replace("%DATE%", date1);
                errorDlg._Backup1Label.Text = errorDlg._Backup1Label.Text.Replace("%TIME%", time1);
                errorDlg._Backup1Label.Visible = true;
                errorDlg._backup1Button.Visible = true;
            }
            else
            {
                errorDlg._Backup1Label.Visible = false;
                errorDlg._backup1Button.Visible = false;
            }

            if (File.Exists(_filename_b2))
            {
                string date2 = File.GetLastWriteTime(_filename_b2).ToShortDateString();
                string time2 = File.GetLastWriteTime(_filename_b2).ToShortTimeString();

                errorDlg._backup2Label.Text = errorDlg._backup2Label.Text.Replace("%DATE%", date2);
                errorDlg._backup2Label.Text = errorDlg._backup2Label.Text.Replace("%TIME%", time2);
                errorDlg._backup2Label.Visible = true;
                errorDlg._backup2Button.Visible = true;
            }
            else
            {
                errorDlg._backup2Label.Visible = false;
                errorDlg._backup2Button.Visible = false;
            }

            if (File.Exists(_filename_b3))
            {
                string date3 = File.GetLastWriteTime(_filename_b3).ToShortDateString();
                string time3 = File.GetLastWriteTime(_filename_b3).ToShortTimeString();

                errorDlg._backup3Label.Text = errorDlg._backup3Label.Text.Replace("%DATE%", date3);
                errorDlg._backup3Label.Text = errorDlg._backup3Label.Text.Replace("%TIME%", time3);
                errorDlg._backup3Label.Visible = true;
                errorDlg._backup3Button.Visible = true;
            }
            else
            {
                errorDlg._backup3Label.Visible = false;
                errorDlg._backup3Button.Visible = false;
            }

            errorDlg.ShowModal();

            return _outFilename;
        }

        private void SetText()
        {
            _errorLabel.Text = Properties.Resources.CorruptedSefFile;
            _okButton.Text = Properties.Resources.cancelButton;
            Text = Properties.Resources.CorruptedSefFileTitle;
            _Backup1Label.Text = Properties.Resources.CorruptedSefFileBackupTextLast;
            _backup2Label.Text = Properties.Resources.CorruptedSefFileBackupText;
            _backup3Label.Text = Properties.Resources.CorruptedSefFileBackupText;
            _backup1Button.Text = Properties.Resources.CorruptedSefFileBackupButton;
            _backup2Button.Text = Properties.Resources.CorruptedSefFileBackupButton;
            _backup3Button.Text = Properties.Resources.CorruptedSefFileBackupButton;
            _backupGroupBox.Text = Properties.Resources.CorruptedSefFileBackupTitle;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Backup rows sit 29 px apart inside the group box, at y = 17, 46 and 75 for the buttons,
        /// with each label aligned beside its button.
        /// </summary>
        private void InitializeComponent()
        {
            this._errorLabel = new SEForms.Forms.SELabel();
            this._backupGroupBox = new SEForms.Forms.SEGroupBox();
            this._backup3Button = new SEForms.Forms.SEButton();
            this._backup2Button = new SEForms.Forms.SEButton();
            this._backup1Button = new SEForms.Forms.SEButton();
            this._backup3Label = new SEForms.Forms.SELabel();
            this._backup2Label = new SEForms.Forms.SELabel();
            this._Backup1Label = new SEForms.Forms.SELabel();
            this._okButton = new SEForms.Forms.SEButton();
            this.pictureBox1 = new SEForms.Forms.SEPictureBox();

            // 
            // _errorLabel
            // 
            this._errorLabel.AutoSize = true;
            this._errorLabel.Location = new System.Drawing.Point(94, 25);
            this._errorLabel.Size = new System.Drawing.Size(35, 13);
            //
            // _backupGroupBox
            //
            this._backupGroupBox.Add(this._backup3Button);
            this._backupGroupBox.Add(this._backup2Button);
            this._backupGroupBox.Add(this._backup1Button);
            this._backupGroupBox.Add(this._backup3Label);
            this._backupGroupBox.Add(this._backup2Label);
            this._backupGroupBox.Add(this._Backup1Label);
            this._backupGroupBox.Location = new System.Drawing.Point(12, 92);
            this._backupGroupBox.Size = new System.Drawing.Size(556, 113);
            // 
            // _backup3Button
            // 
            this._backup3Button.Location = new System.Drawing.Point(329, 75);
            this._backup3Button.Size = new System.Drawing.Size(221, 23);
            this._backup3Button.Clicked += new System.EventHandler(this._backup3Button_Click);
            // 
            // _backup2Button
            // 
            this._backup2Button.Location = new System.Drawing.Point(329, 46);
            this._backup2Button.Size = new System.Drawing.Size(221, 23);
            this._backup2Button.Clicked += new System.EventHandler(this._backup2Button_Click);
            // 
            // _backup1Button
            // 
            this._backup1Button.Location = new System.Drawing.Point(329, 17);
            this._backup1Button.Size = new System.Drawing.Size(221, 23);
            this._backup1Button.Clicked += new System.EventHandler(this._backup1Button_Click);
            // 
            // _backup3Label
            // 
            this._backup3Label.AutoSize = true;
            this._backup3Label.Location = new System.Drawing.Point(19, 80);
            this._backup3Label.Size = new System.Drawing.Size(35, 13);
            // 
            // _backup2Label
            // 
            this._backup2Label.AutoSize = true;
            this._backup2Label.Location = new System.Drawing.Point(19, 51);
            this._backup2Label.Size = new System.Drawing.Size(35, 13);
            // 
            // _Backup1Label
            // 
            this._Backup1Label.AutoSize = true;
            this._Backup1Label.Big = true;
            this._Backup1Label.Location = new System.Drawing.Point(19, 22);
            this._Backup1Label.Size = new System.Drawing.Size(41, 13);
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(493, 211);
            this._okButton.Size = new System.Drawing.Size(75, 23);
            this._okButton.Clicked += new System.EventHandler(this._okButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::GalleNia.Properties.Resources.alert;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);

            // Window
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._backupGroupBox);
            this.Controls.Add(this._errorLabel);
        }
        #endregion

        /// <summary>
        /// Closes without setting a result, which leaves the "" that Display stored; the button
        /// carries the cancel caption.
        /// </summary>
        private void _okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void _backup1Button_Click(object sender, EventArgs e)
        {
            // The handlers set the path before Close so that Display can read it after the modal
            // call ends.
            _outFilename = _filename_b1;
            Close();
        }

        private void _backup2Button_Click(object sender, EventArgs e)
        {
            _outFilename = _filename_b2;
            Close();
        }

        private void _backup3Button_Click(object sender, EventArgs e)
        {
            _outFilename = _filename_b3;
            Close();
        }
    }
}
