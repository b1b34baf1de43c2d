/*
 * Collects FTP connection settings (host, directory, default host directory, anonymous flag, user
 * and password) and lets the user test them. OnShow fills the boxes from the BEWE_Ftp_* registry
 * values and syncs which fields are enabled. OnHide writes every box back and, only when moving
 * forward, asks the owning wizard to regenerate the banner and HTML. The test button builds an
 * FTPHelper from the current boxes, runs its Test on the UI thread and shows a green or red result
 * line.
 */
using System;
using System.Text;
using System.Drawing;
using SEForms.Forms;
using GalleNia.Tools;
using GalleNia.Properties;
using GalleNia.SEControls;

namespace GalleNia.SelraFen.ExportWizard
{
    class FtpPage : SEWizardPage
    {
        private SELabel _hostLabel = new SELabel();
        private SELabel _dirLabel = new SELabel();
        private SELabel _userLabel = new SELabel();
        private SELabel _passLabel = new SELabel();
        private SELabel _testResultLabel = new SELabel();
        private SECheckBox _anonCheck = new SECheckBox();
        private SETextBox _hostTextBox = new SETextBox();
        private SETextBox _dirTextBox = new SETextBox();
        private SETextBox _userTextBox = new SETextBox();
        private SETextBox _passTextBox = new SETextBox(true);
        private SEButton _testButton = new SEButton();
        /// <summary>
        /// Default host directory row: its text goes to the helper as DirectoryFTP, and the gray
        /// label under it holds its explanation.
        /// </summary>
        private SELabel _defaultHostDirLabel = new SELabel();
        private SELabel _defaultHostDirInfoLabel = new SELabel();
        private SETextBox _defaultHostDirTextBox = new SETextBox();
        private SELabel _infoLabel = new SELabel();

        //--------------------------------------------------------------------------
        public FtpPage()
        {
            Title = Resources.BannerWizardFtp_Title;
            SubTitle = Resources.BannerWizardFtp_Title;
            _hostLabel.Text = Resources.BannerWizardFtp_Host;
            _dirLabel.Text = Resources.BannerWizardFtp_Dir;
            _userLabel.Text = Resources.BannerWizardFtp_User;
            _passLabel.Text = Resources.BannerWizardFtp_Pass;
            _anonCheck.Text = Resources.BannerWizardFtp_Anon;
            _testButton.Text = Resources.BannerWizardFtp_Test;
            _infoLabel.Text = Resources.BannerWizardFtp_info;
            _defaultHostDirLabel.Text = Resources.BannerWizardFTP_defaultHostLabel;
            _defaultHostDirInfoLabel.Text = Resources.BannerWizardFTP_defaultHostInfoLabel;
            _testResultLabel.Text = "";

            _hostLabel.AutoSize = true;
            _dirLabel.AutoSize = true;
            _userLabel.AutoSize = true;
            _passLabel.AutoSize = true;
            _anonCheck.AutoSize = true;
            _infoLabel.AutoSize = true;
            _defaultHostDirLabel.AutoSize = true;
            // Unlike the other labels, this one keeps the fixed 300x55 size set below instead of
            // sizing to its text.
            _defaultHostDirInfoLabel.AutoSize = false;
            _defaultHostDirInfoLabel.TextColor = Color.Gray;
            _infoLabel.Location = new Point(60, 50);
            _hostLabel.Location = new Point(40, 80);
            _hostTextBox.Location = new Point(200, 80);
            _hostTextBox.Size = new Size(300, 25);
            _dirLabel.Location = new Point(40, 110);
            _dirTextBox.Location = new Point(200, 110);
            _dirTextBox.Size = new Size(300, 25);
            _defaultHostDirLabel.Location = new Point(40, 140);
            _defaultHostDirTextBox.Location = new Point(200, 140);
            _defaultHostDirTextBox.Size = new Size(300, 25);
            _defaultHostDirInfoLabel.Location = new Point(200, 170);
            _defaultHostDirInfoLabel.Size = new Size(300, 55);
            _anonCheck.Location = new Point(40, 200);
            _userLabel.Location = new Point(60, 230);
            _userTextBox.Location = new Point(200, 230);
            _userTextBox.Size = new Size(300, 25);
            _passLabel.Location = new Point(60, 260);
            _passTextBox.Location = new Point(200, 260);
            _passTextBox.Size = new Size(300, 25);
            _testButton.Size = new Size(160, 25);
            _testButton.Location = new Point(420, 300);

            _testResultLabel.AutoSize = true;
            // Shares the y=300 row with the test button, at the left edge, and stays empty until a
            // test runs.
            _testResultLabel.Location = new Point(10, 300);

            _testButton.Clicked += new EventHandler(_testButton_Clicked);
            // Toggling anonymous only changes which fields are enabled; the typed values are kept.
            _anonCheck.Clicked += new EventHandler(_anonCheck_Clicked);

            //---------------------------
            Add(_hostLabel);
            Add(_dirLabel);
            Add(_anonCheck);
            Add(_userLabel);
            Add(_passLabel);
            Add(_hostTextBox);
            Add(_dirTextBox);
            Add(_userTextBox);
            Add(_passTextBox);
            Add(_testButton);
            Add(_infoLabel);
            Add(_testResultLabel);
            Add(_defaultHostDirInfoLabel);
            Add(_defaultHostDirLabel);
            Add(_defaultHostDirTextBox);
        }

        void _anonCheck_Clicked(object sender, EventArgs e)
        {
            UpdateGUI();
        }
        void _testButton_Clicked(object sender, EventArgs e)
        {
            // Clears the old result and disables the button; DoEvents then lets the cleared label
            // and wait cursor paint before Test blocks the UI thread.
            _testResultLabel.Text = "";
            _testButton.Enabled = false;
            _parent.WaitCursor = true;
            SEApplication.DoEvents();
            FTPHelper helper = new FTPHelper();
            helper.Anonymous = _anonCheck.Checked;
            helper.Hostname = _hostTextBox.Text;
            // User name and password are set whatever the state of the anonymous box.
            helper.Password = _passTextBox.Text;
            helper.Username = _userTextBox.Text;
            // DirectoryFTP takes the default-host-directory box; the directory box (BEWE_Ftp_dir)
            // is not passed to the test.
            helper.DirectoryFTP = _defaultHostDirTextBox.Text;
            if (helper.Test())
            {
                _testResultLabel.TextColor = Color.Green;
                _testResultLabel.Text = Resources.BannerWizardFtp_TestOk;
            }
            else
            {
                _testResultLabel.TextColor = Color.Red;
                // LastError is appended right after the resource text, with no separator added
                // here.
                _testResultLabel.Text = Resources.BannerWizardFtp_TestError + helper.LastError;
            }
            // The button and normal cursor come back after either result.
            _testButton.Enabled = true;
            _parent.WaitCursor = false;
        }
        //--------------------------------------------------------
        private void UpdateGUI()
        {
            // Anonymous login needs no credentials, so the user and password rows are greyed out;
            // their text stays and is still saved on hide.
            if (_anonCheck.Checked)
            {
                _userLabel.Enabled = false;
                _userTextBox.Enabled = false;
                _passLabel.Enabled = false;
                _passTextBox.Enabled = false;
            }
            else
            {
                _userLabel.Enabled = true;
                _userTextBox.Enabled = true;
                _passLabel.Enabled = true;
                _passTextBox.Enabled = true;
            }

        }
        //--------------------------------------------------------
        public override void OnShow(bool backward)
        {
            _hostTextBox.Text = GalleNia.Tools.Registry.GetString("BEWE_Ftp_host", "");
            // On a first run the directory defaults to "/" and anonymous to checked; UpdateGUI is
            // called after loading so the enabled state matches the loaded box.
            _dirTextBox.Text = GalleNia.Tools.Registry.GetString("BEWE_Ftp_dir", "/");
            _userTextBox.Text = GalleNia.Tools.Registry.GetString("BEWE_Ftp_user", "");
            _passTextBox.Text = GalleNia.Tools.Registry.GetString("BEWE_Ftp_pass", "");
            _anonCheck.Checked = GalleNia.Tools.Registry.GetBool("BEWE_Ftp_anon", true);
            _defaultHostDirTextBox.Text = GalleNia.Tools.Registry.GetString("BEWE_Ftp_defaultHost", "");
            UpdateGUI();
        }
        //-----------------------------------------------------------------------
        public override void OnHide(bool backward)
        {
            // Every field is saved in both directions, so going back keeps edits.
            GalleNia.Tools.Registry.SetString("BEWE_Ftp_host", _hostTextBox.Text);
            GalleNia.Tools.Registry.SetString("BEWE_Ftp_dir", _dirTextBox.Text);
            GalleNia.Tools.Registry.SetString("BEWE_Ftp_user", _userTextBox.Text);
            GalleNia.Tools.Registry.SetString("BEWE_Ftp_pass", _passTextBox.Text);
            GalleNia.Tools.Registry.SetBool("BEWE_Ftp_anon", _anonCheck.Checked);
            GalleNia.Tools.Registry.SetString("BEWE_Ftp_defaultHost", _defaultHostDirTextBox.Text);

            // Regeneration only runs on forward navigation, after all settings have been written.
            if(!backward)
            {
                (_parent as BannerExportWizard).RegenerateBannerAndHtml();
            }
        }

        //--------------------------------------------------------

    }
}
