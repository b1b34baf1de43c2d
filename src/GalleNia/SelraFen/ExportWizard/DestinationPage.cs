using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.Tools;
using GalleNia.Properties;
using GalleNia.SEControls;

namespace GalleNia.SelraFen.ExportWizard
{
    /// <summary>
    /// Page choosing where the banner goes: BEWE_Destination 0 = a local folder, 1 = the hosted
    /// server, 2 = the user's FTP server. The hosted server files the banner under the user's
    /// e-mail (BEWE_Email), so Next waits for one while that choice is checked. Both values are
    /// read from the registry on show and written back on hide, where the wizard then enables the
    /// pages the destination uses.
    /// </summary>
    class DestinationPage : SEWizardPage
    {
        private SERadioButton _localRadio = new SERadioButton();
        private SERadioButton _bannerRadio = new SERadioButton();
        private SERadioButton _ftpRadio = new SERadioButton();
        private SELabel _emailLabel = new SELabel();
        private SETextBox _emailTextBox = new SETextBox();
        private SELabel _emailInfoLabel = new SELabel();

        //--------------------------------------------------------------------------
        public DestinationPage()
        {
            Title = Resources.BannerWizardDest_Title;
            SubTitle = Resources.BannerWizardDest_Subtitle;
            _localRadio.Text = Resources.BannerWizardDest_Locally;
            _bannerRadio.Text = Resources.BannerWizardDest_Banner;
            _ftpRadio.Text = Resources.BannerWizardDest_Ftp;
            _emailLabel.Text = Resources.BannerWizardDest_EmailLabel;
            _emailInfoLabel.Text = Resources.BannerWizardDest_EmailInfo;

            _localRadio.AutoSize = true;
            _bannerRadio.AutoSize = true;
            _ftpRadio.AutoSize = true;
            _localRadio.GroupedWith(_bannerRadio);
            _localRadio.GroupedWith(_ftpRadio);
            _bannerRadio.GroupedWith(_localRadio);
            _bannerRadio.GroupedWith(_ftpRadio);
            _ftpRadio.GroupedWith(_localRadio);
            _ftpRadio.GroupedWith(_bannerRadio);

            _localRadio.Location = new Point(40, 90);
            _bannerRadio.Location = new Point(40, 130);
            _ftpRadio.Location = new Point(40, 250);

            // The e-mail fields sit under the hosted choice they belong to.
            _emailLabel.AutoSize = true;
            _emailLabel.Location = new Point(60, 165);
            _emailTextBox.Location = new Point(200, 162);
            _emailTextBox.Size = new Size(300, 25);
            _emailInfoLabel.AutoSize = false;
            _emailInfoLabel.Size = new Size(440, 50);
            _emailInfoLabel.Location = new Point(60, 195);
            _emailInfoLabel.TextColor = Color.Gray;

            _localRadio.Clicked += new EventHandler(_radio_Clicked);
            _bannerRadio.Clicked += new EventHandler(_radio_Clicked);
            _ftpRadio.Clicked += new EventHandler(_radio_Clicked);
            _emailTextBox.Changed += new EventHandler(_emailTextBox_Changed);

            //---------------------------
            Add(_localRadio);
            Add(_bannerRadio);
            Add(_ftpRadio);
            Add(_emailLabel);
            Add(_emailTextBox);
            Add(_emailInfoLabel);
        }

        void _radio_Clicked(object sender, EventArgs e)
        {
            UpdateGUI();
        }

        void _emailTextBox_Changed(object sender, EventArgs e)
        {
            UpdateGUI();
        }

        //--------------------------------------------------------
        private int Destination
        {
            get
            {
                if (_bannerRadio.Checked)
                    return 1;
                if (_ftpRadio.Checked)
                    return 2;
                return 0;
            }
        }

        //--------------------------------------------------------
        /// <summary>
        /// The e-mail fields are enabled only for the hosted server, and Next only once an
        /// address is typed there.
        /// </summary>
        private void UpdateGUI()
        {
            bool hosted = (Destination == 1);
            _emailLabel.Enabled = hosted;
            _emailTextBox.Enabled = hosted;
            _emailInfoLabel.Enabled = hosted;
            _parent.EnableNext(!hosted || _emailTextBox.Text.Trim() != "");
        }

        //--------------------------------------------------------
        public override void OnShow(bool backward)
        {
            int dest = GalleNia.Tools.Registry.GetInt("BEWE_Destination", 0);
            _localRadio.Checked = (dest != 1 && dest != 2);
            _bannerRadio.Checked = (dest == 1);
            _ftpRadio.Checked = (dest == 2);
            _emailTextBox.Text = GalleNia.Tools.Registry.GetString("BEWE_Email", "");
            UpdateGUI();
        }

        //-----------------------------------------------------------------------
        public override void OnHide(bool backward)
        {
            GalleNia.Tools.Registry.SetInt("BEWE_Destination", Destination);
            GalleNia.Tools.Registry.SetString("BEWE_Email", _emailTextBox.Text.Trim());
            // Enables or disables the FTP and upload pages before the wizard steps past them.
            (_parent as BannerExportWizard).UpdatePages();
        }
    }
}
