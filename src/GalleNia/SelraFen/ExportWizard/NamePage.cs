/*
 * Asks for the export's output folder and base name. OnShow fills the folder from BEWE_OutDir (the
 * desktop by default) and proposes a name from the current document's file name, restoring the
 * last typed name when the document matches the one it was saved for. OnHide stores folder and
 * name and, for destinations 0 and 1 on forward navigation, asks the wizard to regenerate the
 * banner and HTML. The folder box is read-only, so only the folder dialog changes it, and
 * DisplayDir hides that whole row.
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
    class NamePage : SEWizardPage
    {
        private SELabel _dirLabel = new SELabel();
        private SELabel _nameLabel = new SELabel();
        private SETextBox _dirTextBox = new SETextBox();
        private SETextBox _nameTextBox = new SETextBox();
        private SEButton _changeButton = new SEButton();

        //--------------------------------------------------------------------------
        public NamePage()
        {
            Title = Resources.BannerWizardName_Title;
            SubTitle = Resources.BannerWizardName_Subtitle;
            _dirLabel.Text = Resources.BannerWizardName_dirLabel;
            _nameLabel.Text = Resources.BannerWizardName_nameLabel;
            _changeButton.Text = Resources.BannerWizardName_change;

            _dirLabel.AutoSize = true;
            _nameLabel.AutoSize = true;
            _dirLabel.Location = new Point(40, 100);
            _nameLabel.Location = new Point(40, 140);

            _dirTextBox.Size = new Size(280, 25);
            _nameTextBox.Size = new Size(280, 25);

            _dirTextBox.Location = new Point(200, 100);
            _nameTextBox.Location = new Point(200, 140);

            _changeButton.Size = new Size(80, 25);
            _changeButton.Location = new Point(500, 100);

            _changeButton.Clicked += new EventHandler(_changeButton_Clicked);
            _dirTextBox.ReadOnly = true;

            //---------------------------
            Add(_dirLabel);
            Add(_dirTextBox);
            Add(_changeButton);
            Add(_nameLabel);
            Add(_nameTextBox);

        }

        void _changeButton_Clicked(object sender, EventArgs e)
        {
            // The dialog opens at the current folder; a cancelled dialog leaves the box unchanged.
            SEForms.Forms.SEFolderDialog dlg = new SEForms.Forms.SEFolderDialog(Resources.BannerWizardName_dirLabel);
            dlg.SelectedPath = _dirTextBox.Text;
            if (dlg.Show())
            {
                _dirTextBox.Text = dlg.SelectedPath;
            }
        }
        //--------------------------------------------------------
        public bool DisplayDir
        {
            // Write-only switch for the folder label, box and change button together; the name row
            // always stays visible.
            set
            {
                if (value == true)
                {
                    _dirTextBox.Visible = true;
                    _dirLabel.Visible = true;
                    _changeButton.Visible = true;
                }
                else
                {
                    _dirTextBox.Visible = false;
                    _dirLabel.Visible = false;
                    _changeButton.Visible = false;
                }
            }
        }
        //--------------------------------------------------------
        public override void OnShow(bool backward)
        {
            string outDir = GalleNia.Tools.Registry.GetString("BEWE_OutDir", Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop));
            _dirTextBox.Text = outDir;

            string defname = GeneralTool.GetFilename(MainForm.Instance().getCurrentDoc().Filename);
            // Drops the last four characters as an extension: "promo.abc" (9 chars) becomes
            // "promo", while a name of 4 or fewer characters is kept whole.
            if (defname.Length > 4)
                defname = defname.Substring(0, defname.Length - 4);
            // BEWE_DefName records which default name the saved BEWE_Name belongs to; when nothing
            // is stored it returns defname, so a first run takes the saved-name branch.
            string defSavedName = GalleNia.Tools.Registry.GetString("BEWE_DefName", defname);
            if (defname == defSavedName)
            {
                // same defaut file as last time
                string savedname = GalleNia.Tools.Registry.GetString("BEWE_Name", defname);
                _nameTextBox.Text = savedname;
            }
            else
            {
                _nameTextBox.Text = defname;
                // For a different document, this proposes its own name and remembers it, so the
                // next show for the same document restores whatever name is saved on hide.
                GalleNia.Tools.Registry.SetString("BEWE_DefName", defname);
            }
        }
        //-----------------------------------------------------------------------
        public override void OnHide(bool backward)
        {
            GalleNia.Tools.Registry.SetString("BEWE_OutDir", _dirTextBox.Text);
            GalleNia.Tools.Registry.SetString("BEWE_Name", _nameTextBox.Text);
            // Destination 2 never regenerates here; for 0 and 1 it happens only on forward
            // navigation, after folder and name are stored.
            int dest = GalleNia.Tools.Registry.GetInt("BEWE_Destination", 0);
            if (dest == 0 || dest == 1)
            {
                if(!backward)
                {
                    (_parent as BannerExportWizard).RegenerateBannerAndHtml();
                }
            }
        }

        //--------------------------------------------------------

    }
}
