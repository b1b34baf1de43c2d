/*
 * Lets the user choose Flash and/or HTML5 output with two checkboxes, each with a gray explanatory
 * line under it, plus a note at the bottom. OnShow loads both choices from the registry, checked
 * by default, and OnHide writes them back in either direction, so BEWE_Flash and BEWE_Html5 always
 * hold the last values this page showed.
 */
using System.Drawing;
using SEForms.Forms;
using GalleNia.Tools;
using GalleNia.Properties;
using GalleNia.SEControls;

namespace GalleNia.SelraFen.ExportWizard
{
    class FormatPage : SEWizardPage
    {
        //--------------------------------------------------------------------------
        private SELabel _note = new SELabel();
        private SECheckBox _flash = new SECheckBox();
        private SECheckBox _html5 = new SECheckBox();
        private SELabel _html5Label2 = new SELabel();
        private SELabel _flashLabel2 = new SELabel();

        //--------------------------------------------------------------------------
        public FormatPage()
        {
            SubTitle = Resources.BannerWizardFormat_title;
            _note.Text = Resources.BannerWizardFormat_note;
            _flash.Text = Resources.BannerWizardFormat_flash1;
            _html5.Text = Resources.BannerWizardFormat_html51;
            _html5Label2.Text = Resources.BannerWizardFormat_html52;
            _flashLabel2.Text = Resources.BannerWizardFormat_flash2;

            _flash.AutoSize = true;
            _flash.Location = new Point(40, 100);

            _html5.AutoSize = true;
            _html5.Location = new Point(40, 150);

            _flashLabel2.AutoSize = true;
            // Each gray line sits 10 px right of and 20 px below its checkbox, for example
            // (40,100) → (50,120) for Flash.
            _flashLabel2.Location = new Point(50, 120);
            _flashLabel2.TextColor = Color.Gray;

            _html5Label2.AutoSize = true;
            _html5Label2.Location = new Point(50, 170);
            _html5Label2.TextColor = Color.Gray;

            _note.AutoSize = false;
            _note.Size = new Size(550, 60);
            // The note is fixed at 550x60 near the bottom of the page rather than sized to its
            // text.
            _note.Location = new Point(10, 300);

            Title = Resources.BannerWizardFormat_title2;
            Add(_note);
            Add(_flash);
            Add(_html5);
            Add(_html5Label2);
            Add(_flashLabel2);
        }

        //--------------------------------------------------------
        public override void OnShow(bool backward)
        {
            bool flash = GalleNia.Tools.Registry.GetBool("BEWE_Flash", true);
            bool html5 = GalleNia.Tools.Registry.GetBool("BEWE_Html5", true);
            _flash.Checked = flash;
            _html5.Checked = html5;
        }
        //-----------------------------------------------------------------------
        public override void OnHide(bool backward)
        {
            // Saved on back navigation as well as forward, so stepping back still keeps the user's
            // choice for the next show.
            GalleNia.Tools.Registry.SetBool("BEWE_Flash", _flash.Checked);
            GalleNia.Tools.Registry.SetBool("BEWE_Html5", _html5.Checked);
        }
    }
}
