/*
 * Dialog that describes the Pro version and lets the user open the buy page or close it.
 * InitializeComponent creates and places the controls and wires the two buttons; the constructor
 * then fills every visible text from resources.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.Properties;

namespace GalleNia
{
    /// <summary>
    /// Shown by the "Upgrade to Pro" menu item: explains the Pro version and offers the buy page,
    /// as BuyReminderForm does. It unlocks nothing; the Pro checks stay as they are.
    /// </summary>
    public class UpgradeProForm : SEForm
    {
        /// <summary>
        /// Used by both the link label and the buy button, so both open the same page.
        /// </summary>
        private const string BUY_URL = "http://www.vendor.example/buy";

        private SEPictureBox _pictureBox;
        private SELabel _labelTitle;
        private SELabel _textBox;
        private SELinkLabel _linkLabel;
        private SEButton _buyButton;
        private SEButton _closeButton;

        public UpgradeProForm(MainForm parent) : base(641, 302, false, false, parent)
        {
            // Must run first: the text assignments below go to controls that InitializeComponent
            // creates.
            InitializeComponent();
            Text = Resources.UpgradeProTitle;
            _labelTitle.Text = Resources.UpgradeProTitle;
            _textBox.Text = Resources.UpgradeProText;
            _linkLabel.Text = Resources.UpgradeProLink;
            _buyButton.Text = Resources.UpgradeProButton;
            _closeButton.Text = Resources.CloseLabel;
        }

        private void InitializeComponent()
        {
            _pictureBox = new SEPictureBox();
            _labelTitle = new SELabel();
            _textBox = new SELabel();
            _linkLabel = new SELinkLabel();
            _buyButton = new SEButton();
            _closeButton = new SEButton();

            _pictureBox.Image = Resources.logo_se_v;
            _pictureBox.Location = new Point(1, 1);
            _pictureBox.Size = new Size(128, 128);

            _labelTitle.AutoSize = true;
            _labelTitle.Big = true;
            _labelTitle.Location = new Point(145, 9);
            _labelTitle.Size = new Size(76, 26);

            _textBox.AutoSize = false;
            _textBox.Location = new Point(164, 63);
            _textBox.Size = new Size(465, 150);

            _linkLabel.AutoSize = true;
            _linkLabel.Url = BUY_URL;
            _linkLabel.Location = new Point(161, 225);
            _linkLabel.Size = new Size(161, 13);

            _buyButton.Location = new Point(434, 267);
            _buyButton.Size = new Size(110, 23);
            _buyButton.Clicked += new EventHandler((object o, EventArgs e) => { GeneralTool.OpenURL(BUY_URL); });

            _closeButton.Location = new Point(554, 267);
            _closeButton.Size = new Size(75, 23);
            _closeButton.Clicked += new EventHandler((object o, EventArgs e) => { Close(); });

            Controls.Add(_pictureBox);
            Controls.Add(_labelTitle);
            Controls.Add(_textBox);
            Controls.Add(_linkLabel);
            Controls.Add(_buyButton);
            Controls.Add(_closeButton);
        }
    }
}
