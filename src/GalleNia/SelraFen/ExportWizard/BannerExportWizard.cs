/*
 * Builds the banner export wizard from seven pages in a fixed order and adds export logic the
 * pages can call. UpdatePages enables or disables the FTP and upload pages according to the
 * destination stored in the registry, which decides the pages SEWizard navigation skips.
 * RegenerateBannerAndHtml reads the other export settings from the registry and builds the HTML
 * embed code. It then fills the code's %URL% placeholder for the chosen destination, exports the
 * banner to a temporary path and keeps the returned file list in FilesToUpload.
 */
using System;
using System.Collections.Generic;


namespace GalleNia.SelraFen.ExportWizard
{
    class BannerExportWizard : SEControls.SEWizard
    {
        FormatPage _format = new FormatPage();
        SizePage _size = new SizePage();
        DestinationPage _destination = new DestinationPage();
        NamePage _name = new NamePage();
        FtpPage _ftp = new FtpPage();
        UploadPage _upload = new UploadPage();
        FinalPage _final = new FinalPage();

        string _htmlCode = "";
        string _htmlCodePath = "";
        string _htmlIndex = "";
        /// <summary>
        /// Stays null until RegenerateBannerAndHtml runs.
        /// </summary>
        List<string> _filesToUpload;
        public string HtmlIndex { get { return _htmlIndex; } set { _htmlIndex = value; } }
        public string HtmlCode { get { return _htmlCode; } set { _htmlCode = value; } }
        public string HtmlCodePath { get { return _htmlCodePath; } set { _htmlCodePath = value; } }
        public List<string> FilesToUpload { get { return _filesToUpload; } set { _filesToUpload = value; } }

        public BannerExportWizard(SEForms.Forms.SEForm parent)
            : base(parent)
        {
            _format.Logo = Properties.Resources.banner_export_wizard_format;
            _size.Logo = Properties.Resources.banner_export_wizard_size;
            _destination.Logo = Properties.Resources.banner_export_wizard_destination;
            _name.Logo = Properties.Resources.banner_export_wizard_name;
            _ftp.Logo = Properties.Resources.banner_export_wizard_ftp;
            _upload.Logo = Properties.Resources.banner_export_wizard_upload;
            _final.Logo = Properties.Resources.banner_export_wizard_final;

            // The order here is the navigation order; Init must come after the last AddPage.
            AddPage(_format);
            AddPage(_size);
            AddPage(_destination);
            AddPage(_name);
            AddPage(_ftp);
            AddPage(_upload);
            AddPage(_final);

            Text = Properties.Resources.BannerWizard_title;
            Init();
        }

        public void UpdatePages()
        {
            // Destination codes are 0, 1 and 2; any other value returns without touching page
            // state, so earlier settings remain.
            int destination = Tools.Registry.GetInt("BEWE_Destination", 0);
            if (destination == 0)
            {
                // local directory
                _ftp.Enabled = false;
                _upload.Enabled = false;
                _name.DisplayDir = true;
                return;
            }
            if (destination == 1)
            {
                // BE web server
                _ftp.Enabled = false;
                _upload.Enabled = true;
                _upload.BEServer = true;
                _name.DisplayDir = false;
                return;
            }
            if (destination == 2)
            {
                // custom ftp
                _ftp.Enabled = true;
                _upload.Enabled = true;
                _upload.BEServer = false;
                _name.DisplayDir = false;
                return;
            }
        }

        public string GenerateUniquePrefix()
        {
            // Returns "p" followed by a number from 0 to 999, e.g. "p417", so only 1000 distinct
            // prefixes exist.
            string n = "p";
            Random r = new Random();
            n += r.Next(1000).ToString();
            return n;
        }

        public void RegenerateBannerAndHtml()
        {
            WaitCursor = true;
            bool flash = Tools.Registry.GetBool("BEWE_Flash", true);
            bool html5 = Tools.Registry.GetBool("BEWE_Html5", true);
            int qualityPicture = Tools.Registry.GetInt("BEWE_QualityPicture", 10);
            int qualityText = Tools.Registry.GetInt("BEWE_QualityText", 10);
            string name = Tools.Registry.GetString("BEWE_Name", "");
            // Click target 5 sets the active flag that is passed to CreateHTMLCode.
            bool active = (MainForm.Instance().getCurrentDoc().ClickTarget == 5) ? true : false;

            // Only the file name without ".swf" reaches CreateHTMLCode, and Replace removes every
            // ".swf" in the name, not just the extension. The last argument is true when the
            // document background is fully transparent.
            string filePath = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + name + ".swf";
            // get the html code
            HtmlCode = BannerExporter.CreateHTMLCode(GeneralTool.GetFilename(filePath).Replace(".swf", ""), flash, html5, active, MainForm.Instance().getCurrentDoc().Width, MainForm.Instance().getCurrentDoc().Height, MainForm.Instance().getCurrentDoc().BackgroundColor.A==0);

            // remove path from html code (if any) => HtmlCodePath
            int destination = Tools.Registry.GetInt("BEWE_Destination", 0);
            if (destination == 0)
            {
                string outDir = Tools.Registry.GetString("BEWE_OutDir", "");
                // For a local folder the placeholder is removed, so references stay relative to
                // index.html inside outDir/name.
                HtmlCodePath = HtmlCode.Replace("%URL%", "");
                HtmlIndex = outDir + GeneralTool.Slash + name + GeneralTool.Slash + "index.html";
            }

            if (destination == 1)
            {
                string baseServer = "http://www.hosting.example/customer_banners/";
                string email = Tools.Registry.GetString("BEWE_Email", "");
                // The hash of the stored email becomes one path segment; '/', '+' and '=' are
                // swapped for bracketed tokens so they don't act as path or URL syntax.
                string code = Utils.Hashing.Hash(email, Utils.Hashing.HashingTypes.MD5);
                code = code.Replace("/", "[SLASH]");
                code = code.Replace("+", "[PLUS]");
                code = code.Replace("=", "[EQUAL]");
                baseServer += "trial/" + code + "/";
                baseServer += name + "/";
                // Collapsing "//" also breaks the scheme's double slash, which the next line
                // restores.
                baseServer = baseServer.Replace("//", "/");
                baseServer = baseServer.Replace("http:/", "http://");
                HtmlCodePath = HtmlCode.Replace("%URL%", baseServer);
                HtmlIndex = baseServer + "index.html";

            }

            if (destination == 2)
            {
                string host = Tools.Registry.GetString("BEWE_Ftp_host", "");
                string serverDir = Tools.Registry.GetString("BEWE_Ftp_dir", "/");
                string baseHttp = host + "/" + serverDir + "/";
                baseHttp = baseHttp.Replace("//", "/");
                baseHttp = baseHttp.Replace("ftp:/", "http://");
                // Removes every "ftp.", in the path as well as in the host.
                baseHttp = baseHttp.Replace("ftp.", "");
                if (baseHttp.IndexOf("http://") == -1) baseHttp = "http://" + baseHttp;
                HtmlCodePath = HtmlCode.Replace("%URL%", baseHttp);
                HtmlIndex = baseHttp + "index.html";
            }

            // If destination is not 0, 1 or 2, the HtmlCodePath from an earlier call is passed
            // unchanged.
            System.Collections.Generic.List<string> l = BannerExporter.ExportNew(filePath, MainForm.Instance().getCurrentDoc(), qualityText, qualityPicture, flash, html5, HtmlCodePath, destination, 0, false);
            WaitCursor = false;

            FilesToUpload = l;
        }
    }
}
