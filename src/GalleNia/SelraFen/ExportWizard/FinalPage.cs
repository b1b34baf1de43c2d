/*
 * Last export-wizard page: when shown, it reads the destination from the registry and, for
 * destination 0, creates the folder outDir/name, fills in the placeholder tokens in each .js file,
 * and copies every file the wizard lists for upload into that folder. It then fills a read-only
 * box with the wizard's HTML code, which the copy button puts on the clipboard. The preview button
 * opens the wizard's HTML index, renamed to name.html for destinations 0 and 2, and the open
 * button shows the output folder. Folder, name and destination come from BEWE_OutDir, BEWE_Name
 * and BEWE_Destination; NamePage stores the first two when it is hidden.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using SEForms;
using SEForms.Forms;
using GalleNia.Properties;
using GalleNia;
using GalleNia.Tools;
using GalleNia.SEControls;
using System.IO;

namespace GalleNia.SelraFen.ExportWizard
{
    class FinalPage : SEWizardPage
    {
        private SELabel _codeLabel = new SELabel();
        private SETextArea _codeArea = new SETextArea();
        private SEButton _openButton = new SEButton();
        private SEButton _copyButton = new SEButton();
        private SEButton _previewButton = new SEButton();

        //--------------------------------------------------------------------------
        //--------------------------------------------------------------------------
        public FinalPage()
        {
            Title = Resources.BannerWizardFinal_Title;
            _codeLabel.Text = Resources.BannerWizardFinal_codeLabel;
            _openButton.Text = Resources.BannerWizardFinal_openButton;
            _copyButton.Text = Resources.BannerWizardFinal_copyButton;
            _previewButton.Text = Resources.BannerWizardFinal_previewButton;

            _codeLabel.AutoSize = true;
            _codeLabel.Location = new Point(40, 80);

            _codeArea.Location = new Point(40, 110);
            _codeArea.Size = new Size(520, 200);
            _codeArea.ReadOnly = true;
            _codeArea.Scrollable = true;

            _previewButton.Size = new Size(180, 25);
            _openButton.Size = new Size(180, 25);
            _copyButton.Size = new Size(180, 25);

            _previewButton.Location = new Point(390, 320);
            _copyButton.Location = new Point(200, 320);
            _openButton.Location = new Point(10, 320);

            Add(_codeLabel);
            Add(_codeArea);
            Add(_previewButton);
            Add(_openButton);
            Add(_copyButton);

            _previewButton.Clicked += new EventHandler(_previewButton_Clicked);
            _openButton.Clicked += new EventHandler(_openButton_Clicked);
            _copyButton.Clicked += new EventHandler(_copyButton_Clicked);
        }
        void _copyButton_Clicked(object sender, EventArgs e)
        {
            // Copies the whole text of the code box, so it copies whatever OnShow last put there.
            SEForms.Clipboard.SEClipboard.AddText(_codeArea.Text);
        }
        void _openButton_Clicked(object sender, EventArgs e)
        {
            // Builds the same outDir + Slash + name path that OnShow creates for destination 0;
            // outDir falls back to the desktop when no folder was saved.
            string outDir = GalleNia.Tools.Registry.GetString("BEWE_OutDir", System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop));
            string name = GalleNia.Tools.Registry.GetString("BEWE_Name", "");
            SEApplication.OpenExplorer(outDir + GeneralTool.Slash + name);
        }
        void _previewButton_Clicked(object sender, EventArgs e)
        {
            // HtmlIndex comes from the owning BannerExportWizard; the cast requires that this page
            // is hosted by one.
            string path = (_parent as BannerExportWizard).HtmlIndex;
            string name = GalleNia.Tools.Registry.GetString("BEWE_Name", "");
            int dest = GalleNia.Tools.Registry.GetInt("BEWE_Destination", 0);

            if (dest == 0 || dest == 2)
            {
                // Matches the rename OnShow applies when copying: with name "promo",
                // ".../index.html" becomes ".../promo.html". Replace changes every occurrence of
                // "index.html" in the path.
                path = path.Replace("index.html", name + ".html");
            }
            GeneralTool.OpenURL(path);
        }
        //--------------------------------------------------------
        public override void OnShow(bool backward)
        {
            // The destination value sets the subtitle and whether the open button shows. Only 0
            // writes files here, and any value other than 0, 1 or 2 leaves both as they were at
            // the last show.
            int dest = GalleNia.Tools.Registry.GetInt("BEWE_Destination", 0);
            if (dest == 0)
            {
                _openButton.Visible = true;
                SubTitle = Resources.BannerWizardFinal_Subtitle0;

                string outDir = GalleNia.Tools.Registry.GetString("BEWE_OutDir", System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop));
                string name = GalleNia.Tools.Registry.GetString("BEWE_Name", "");
                // Files that are not .html, .js or .swf go into a subfolder called name.data, and
                // this same bare folder name replaces @@@DATAPATH@@@ in the scripts.
                string dataFolder = name + ".data";
                string targetDir = outDir + GeneralTool.Slash + name;

                try
                {
                    // CreateDirectory does nothing if the folder exists, so showing the page again
                    // reuses it.
                    Directory.CreateDirectory(targetDir);
                    List<string> filesToUpload = (_parent as BannerExportWizard).FilesToUpload;
                    foreach (string filePath in filesToUpload)
                    {
                        string path = filePath;
                        if (path.EndsWith(".js"))
                        {
                            // The script is rewritten in place at its source path before it is
                            // copied, so the copy carries the substituted values and the source no
                            // longer holds the placeholders afterwards.
                            string content = File.ReadAllText(path);
                            content = content.Replace("@@@DATAPATH@@@", dataFolder);
                            content = content.Replace("@@@BANNERNAME@@@", name);
                            // GenerateUniquePrefix is called once for each .js file.
                            content = content.Replace("@@@PREFIX@@@", (_parent as BannerExportWizard).GenerateUniquePrefix());
                            File.WriteAllText(path, content);
                        }

                        string outFile = "";
                        // Routing example with outDir D and name "ad", with Slash shown as /:
                        // index.html goes to D/ad/ad.html, player.swf to D/ad/player.swf, and
                        // logo.png to D/ad/ad.data/logo.png.
                        if (path.EndsWith(".html") || path.EndsWith(".js") || path.EndsWith(".swf"))
                        {
                            outFile = targetDir + GeneralTool.Slash + GeneralTool.GetFilename(path);
                            if (path.EndsWith(".html"))
                            {
                                outFile = outFile.Replace("index.html", name + ".html");
                            }
                        }
                        else
                        {
                            Directory.CreateDirectory(targetDir + GeneralTool.Slash + dataFolder);
                            outFile = targetDir + GeneralTool.Slash + dataFolder + GeneralTool.Slash + GeneralTool.GetFilename(path);
                        }
                        // Existing files at the destination are overwritten, so exporting again
                        // replaces the earlier output.
                        GeneralTool.CopyFileOverwrite(path, outFile);

                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // Any exception ends the loop, so files after the failing one are not copied;
                    // the error is shown and the page still fills the code box below.
                    MainForm.Instance().DisplayError(Resources.SaveAccessDenied);
                }
                catch (Exception ee)
                {
                    MainForm.Instance().DisplayError(Resources.BannerWizardFinal_error + " " + ee.Message);
                }
            }
            if (dest == 1)
            {
                _openButton.Visible = false;
                SubTitle = Resources.BannerWizardFinal_Subtitle1;
            }
            if (dest == 2)
            {
                _openButton.Visible = false;
                SubTitle = Resources.BannerWizardFinal_Subtitle2;
            }
            // Collapses blank lines: Replace works left to right without overlap, so "\r\n\r\n"
            // becomes "\r\n" and three breaks in a row become two.
            _codeArea.Text = (_parent as BannerExportWizard).HtmlCodePath.Replace("\r\n\r\n", "\r\n");
        }
    }
}
