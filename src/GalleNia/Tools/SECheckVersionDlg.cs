/*
 * Dialog that shows the fetched version, its description and a download button. The button opens
 * the special URL when one was fetched, or a fixed installer URL otherwise. All texts are set when
 * the dialog is built, so SECheckVersion must be filled first.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using System.Windows.Forms;
using GalleNia.Properties;

namespace GalleNia.Tools
{
    class SECheckVersionDlg : SEForms.Forms.SEForm
    {
        private SELabel _titleLabel;
        private SELabel _descriptionLabel;
        private SECheckBox _dontDisplayCheck;
        private SEButton _closeButton;
        private SEButton _downloadButton;
        private SEPictureBox _pictureBox;

        public SECheckVersionDlg() : base(580, 300, false, false, MainForm.Instance())
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            _pictureBox = new SEPictureBox();
            _titleLabel = new SELabel();
            _descriptionLabel = new SELabel();
            _dontDisplayCheck = new SECheckBox();
            _closeButton = new SEButton();
            _downloadButton = new SEButton();

            _pictureBox.Image = Resources.new_version;
            _pictureBox.Location = new Point(12, 12);
            _pictureBox.Size = new Size(135, 135);

            _titleLabel.Location = new Point(173, 25);
            _titleLabel.Size = new Size(57, 20);
            _titleLabel.Big = true;

            _descriptionLabel.Location = new Point(173, 60);
            _descriptionLabel.Size = new Size(37, 39);

            _dontDisplayCheck.Location = new Point(13, 271);
            _dontDisplayCheck.Size = new Size(80, 17);

            _closeButton.Location = new Point(451, 265);
            _closeButton.Size = new Size(117, 23);
            _closeButton.Clicked += new EventHandler(_closeButton_Click);

            _downloadButton.Location = new Point(176, 153);
            _downloadButton.Size = new Size(392, 53);
            _downloadButton.Clicked += new EventHandler(_downloadButton_Click);


            Controls.Add(_downloadButton);
            Controls.Add(_closeButton);
            Controls.Add(_dontDisplayCheck);
            Controls.Add(_descriptionLabel);
            Controls.Add(_titleLabel);
            Controls.Add(_pictureBox);

            _closeButton.Text = Resources.CloseLabel;
            _dontDisplayCheck.Text = Resources.CheckVersionDoNotDisplay;
            Text = Resources.CheckVersionTitle;
            _titleLabel.Text = Resources.CheckVersionTitle;

            _descriptionLabel.Text = "Version: " + SECheckVersion.Version;
            if (SECheckVersion.Description != "")
            {
                _descriptionLabel.Text = _descriptionLabel.Text + "\n\r" + SECheckVersion.Description;
            }
            if (SECheckVersion.SpecialDescription != "")
            {
                _downloadButton.Text = SECheckVersion.SpecialDescription;
            }
            else
            {
                _downloadButton.Text = Resources.CheckVersionDownloadButton;
            }
        }

        void _downloadButton_Click(object sender, EventArgs e)
        {
            string url = "";
            if (SECheckVersion.SpecialUrl != "")
            {
                url = SECheckVersion.SpecialUrl;
            }
            else
            {
                url = "https://updates.vendor.example/trial/Setup.exe";
            }
            GeneralTool.OpenURL(url);
        }

        void _closeButton_Click(object sender, EventArgs e)
        {
            // The checkbox is read only here, so the skip is stored only when the dialog is closed
            // with the Close button.
            if (_dontDisplayCheck.Checked)
            {
                SECheckVersion.CheckDoNotDisplay();
            }
            Close();
        }
    }
}
