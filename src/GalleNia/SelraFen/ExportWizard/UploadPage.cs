/*
 * Uploads the files of a banner export, as the upload step of the export wizard, either over FTP
 * or as HTTP form posts, depending on the BEServer flag. On forward entry, OnShow runs the whole
 * upload on the UI thread and enables Next only when CopyFTP or CopyBE returns true. Before each
 * upload, every file is rewritten on disk: placeholders in .html and .js files are replaced with
 * the target URL, data path, banner name and a prefix from the wizard. Both copy loops call
 * DoEvents, so OnHide can run between files; it sets _mustKill, and the loop then skips all
 * remaining files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Tools = GalleNia.Tools;
using GalleNia.Tools;
using System.IO;
using System.Collections.Specialized;

namespace GalleNia.SelraFen.ExportWizard
{
    /// <summary>
    /// Wizard page holding a status label, a progress bar, a note shown only in BEServer mode and a
    /// red error label, which sits in the same area as the note.
    /// </summary>
    class UploadPage : GalleNia.SEControls.SEWizardPage
    {
        /// <summary>
        /// Set by OnHide and cleared at the start of each copy loop; while it is true, the
        /// remaining files are skipped.
        /// </summary>
        bool _mustKill = false;
        /// <summary>
        /// Picks the upload path in OnShow: true runs CopyBE, false runs CopyFTP.
        /// </summary>
        bool _beServer = false;
        
        SEForms.Forms.SELabel _uploadLabel = new SEForms.Forms.SELabel();
        SEForms.Forms.SEProgressBar _progress = new SEForms.Forms.SEProgressBar();
        SEForms.Forms.SELabel _noteLabel = new SEForms.Forms.SELabel();
        SEForms.Forms.SELabel _errorLabel = new SEForms.Forms.SELabel();

        /// <summary>
        /// Write-only: it also shows or hides the note, so the note stays hidden until this is
        /// first set to true.
        /// </summary>
        public bool BEServer
        {
            set
            {
                _beServer = value;
                _noteLabel.Visible = value;
            }
        }

        public UploadPage()
            : base()
        {
            Title = Properties.Resources.BannerWizardUpload_Title;
            SubTitle = Properties.Resources.BannerWizardUpload_Title;

            _noteLabel.Text = Properties.Resources.BannerWizardUpload_Note;

            _uploadLabel.AutoSize = true;
            _uploadLabel.Location = new System.Drawing.Point(40, 100);

            _progress.Size = new System.Drawing.Size(520, 25);
            _progress.Location = new System.Drawing.Point(40, 130);

            _noteLabel.AutoSize = false;
            _noteLabel.Size = new System.Drawing.Size(520, 100);
            _noteLabel.Location = new System.Drawing.Point(40, 180);

            _errorLabel.TextColor = System.Drawing.Color.Red;
            _errorLabel.AutoSize = false;
            _errorLabel.Location = new System.Drawing.Point(40, 180);
            _errorLabel.Size = new System.Drawing.Size(520, 100);

            Add(_uploadLabel);
            Add(_progress);
            Add(_noteLabel);
            Add(_errorLabel);
        }

        /// <summary>
        /// Backward entry leaves Next disabled and uploads nothing.
        /// </summary>
        public override void OnShow(bool backward)
        {
            // Next is off for the whole upload, and it comes back only when the chosen copy method
            // returns true.
            _parent.EnableNext(false);

            if (backward == false)
            {
                bool ok = true;
                if (_beServer)
                {
                    ok = CopyBE();
                }
                else
                {
                    ok = CopyFTP();
                }
                if (ok)
                {
                    _parent.EnableNext(true);
                }
            }
        }

        /// <summary>
        /// Runs on either direction of leaving the page; if it happens during an upload, through
        /// the DoEvents calls, the loop stops taking new files.
        /// </summary>
        public override void OnHide(bool backward)
        {
            _mustKill = true;
        }

        /// <summary>
        /// Reads the FTP settings and banner name from the registry, checks the connection, then
        /// rewrites and uploads each file in FilesToUpload in order. Returns false with the error
        /// label filled on a failed test or a failed file, and true otherwise, including when the
        /// list is empty or the loop was stopped by _mustKill.
        /// </summary>
        private bool CopyFTP()
        {
            string ftpHost = Tools.Registry.GetString("BEWE_Ftp_host", "");
            string ftpDir = Tools.Registry.GetString("BEWE_Ftp_dir", "/");
            string ftpDefaultHost = Tools.Registry.GetString("BEWE_Ftp_defaultHost", "/");
            string ftpUser = Tools.Registry.GetString("BEWE_Ftp_user", "");
            string ftpPass = Tools.Registry.GetString("BEWE_Ftp_pass", "");
            bool ftpAnon = Tools.Registry.GetBool("BEWE_Ftp_anon", true);

            string bannerName = Tools.Registry.GetString("BEWE_Name", "");
            string dataPath = bannerName + ".data";

            FTPHelper ftp = new FTPHelper();
            ftp.Hostname = ftpHost;
            ftp.Directory = ftpDir;
            ftp.Anonymous = ftpAnon;
            ftp.Username = ftpUser;
            ftp.Password = ftpPass;
            ftp.DirectoryFTP = ftpDefaultHost;
            
            // The connection is checked before any file is rewritten or sent, so a bad setting
            // changes nothing on disk.
            if (ftp.Test() == false)
            {
                _errorLabel.Text = Properties.Resources.BannerWizardFtp_TestError + "\n" + ftp.LastError;
                return false;
            }

            // The cast expects the wizard to be a BannerExportWizard; the list order is the upload
            // order.
            List<string> files = (_parent as BannerExportWizard).FilesToUpload;
            int fileNb = 1;
            bool firstFile = true;
            // Flips on each file that is not .js, .swf or .html, and selects the third StartUpload
            // argument together with firstFile.
            bool imageCopyNeedSubdir = false;

            // reset the bar
            _progress.Value = 0;

            // get the base url
            string baseUrl = ftpHost + "/" + ftpDir + "/";
            baseUrl = baseUrl.Replace("//", "/");
            baseUrl = baseUrl.Replace("http:/", "http://");
            baseUrl = baseUrl.Replace("https:/", "https://");

            _mustKill = false;
            foreach (string file in files)
            {
                if (_mustKill == false)
                {
                    // test if we ned to update the paths
                    string filename = GeneralTool.GetFilename(file);

                    // Rewrites the local file in place, so a later run finds no placeholders left
                    // to replace.
                    if (filename.EndsWith(".html"))
                    {
                        string data = File.ReadAllText(file);
                        data = data.Replace("%URL%", baseUrl);
                        File.WriteAllText(file, data);
                    }
                    if (filename.EndsWith(".js"))
                    {
                        string data = File.ReadAllText(file);
                        data = data.Replace("@@@DATAPATH@@@", dataPath);
                        data = data.Replace("@@@BANNERNAME@@@", bannerName);
                        // GenerateUniquePrefix is called once for each .js file.
                        data = data.Replace("@@@PREFIX@@@", (_parent as BannerExportWizard).GenerateUniquePrefix());

                        File.WriteAllText(file, data);
                    }

                    _uploadLabel.Text = Properties.Resources.BannerWizardUpload_Label + " " + fileNb.ToString() + " / " + files.Count.ToString() + " (" + filename + ")";

                    // upload the file to the server
                    string filepath = "";
                    // Script, Flash and page files go to the remote root; every other file goes
                    // into the "<name>.data/" folder.
                    if (filename.EndsWith(".js") || filename.EndsWith(".swf") || filename.EndsWith(".html"))
                    {
                        if (filename.EndsWith(".html"))
                        {
                            // Only a file called index.html is renamed to the banner name; other
                            // .html files keep their name.
                            filename = filename.Replace("index.html", bannerName + ".html");
                        }
                        filepath += filename;
                    }
                    else
                    {
                        filepath += dataPath + "/";
                        filepath += filename;

                        if (imageCopyNeedSubdir == false)
                        {
                            imageCopyNeedSubdir = true;
                        }
                        else
                        {
                            imageCopyNeedSubdir = false;
                        }
                    }

                    // Example with index.html, a.png, b.png, c.png: the flag is true for
                    // index.html as the first file, true for a.png, false for b.png and true for
                    // c.png.
                    if (imageCopyNeedSubdir || firstFile)
                    {
                        ftp.StartUpload(file, filepath, true);
                    }
                    else
                    {
                        ftp.StartUpload(file, filepath, false);
                    }

                    // Polls the running upload and pumps UI events, so the bar moves and the
                    // window stays responsive.
                    while (!ftp.IsUploadFinished())
                    {
                        // get the progress status
                        int filePercent = ftp.GetUploadProgress();
                        // Each file owns an equal share of the bar, in integer steps. Example: 4
                        // files, file 2 at 50% gives 1*100/4 + 50/4 = 25 + 12 = 37.
                        _progress.Value = ((fileNb - 1) * 100 / files.Count) + (filePercent/files.Count);
                        SEForms.Forms.SEApplication.DoEvents();
                    }

                    // A non-empty LastError after the upload stops the whole run; files already
                    // sent remain on the server.
                    if (ftp.LastError != "")
                    {
                        _errorLabel.Text = Properties.Resources.BannerWizardFtp_TestError + "\n" + ftp.LastError;
                        return false;
                    }

                    fileNb++;

                    firstFile = false;
                }
            }

            // Reached also when _mustKill skipped files, so the bar and label show completion in
            // that case too.
            _progress.Value = 100;
            _uploadLabel.Text = Properties.Resources.BannerWizardUpload_LabelFinish;
            return true;
        }

        /// <summary>
        /// Uploads each file as a form post under an id taken from the user's e-mail hash and the
        /// banner name. Returns false after showing a message box for the first failed file, and
        /// true otherwise.
        /// </summary>
        private bool CopyBE()
        {
            string sFileName = Tools.Registry.GetString("BEWE_Name", "");
            string baseUrl = "http://www.upload-service.example/customer_banners/";
            bool isFull = false;

            string userMail = Tools.Registry.GetString("BEWE_Email", "");
            // The same e-mail always gives the same id, so repeated exports of one banner name go
            // to the same folder.
            string id = Utils.Hashing.Hash(userMail, Utils.Hashing.HashingTypes.MD5);

            // make the id valid for urls
            id = id.Replace("/", "[SLASH]");
            id = id.Replace("+", "[PLUS]");
            id = id.Replace("=", "[EQUAL]");
            
            // The folder is "trial/<id>/<name>/"; isFull stays false in this method.
            baseUrl += "trial/" + id + "/";
                
            // get the base url
            baseUrl += sFileName + "/";
            // As in CopyFTP, doubled slashes are collapsed and the scheme separator is restored;
            // only "http:" is restored here.
            baseUrl = baseUrl.Replace("//", "/");
            baseUrl = baseUrl.Replace("http:/", "http://");

            List<string> files = (_parent as BannerExportWizard).FilesToUpload;
            int fileNb = 1;

            // reset the bar
            _progress.Value = 0;

            _mustKill = false;
            foreach (string file in files)
            {
                if (_mustKill == false)
                {
                    string filename = GeneralTool.GetFilename(file);

                    if (filename.EndsWith(".html"))
                    {
                        string data = File.ReadAllText(file);
                        data = data.Replace("%URL%", baseUrl);
                        File.WriteAllText(file, data);
                    }
                    if (filename.EndsWith(".js"))
                    {
                        string data = File.ReadAllText(file);
                        // Unlike FTP mode, the data path is the fixed name "data", not
                        // "<name>.data".
                        data = data.Replace("@@@DATAPATH@@@", "data");
                        data = data.Replace("@@@BANNERNAME@@@", sFileName);
                        data = data.Replace("@@@PREFIX@@@", (_parent as BannerExportWizard).GenerateUniquePrefix());

                        File.WriteAllText(file, data);
                    }

                    _uploadLabel.Text = Properties.Resources.BannerWizardUpload_Label + " " + fileNb.ToString() + " / " + files.Count.ToString() + " (" + filename + ")";

                    // Form fields sent with each file, which tell the server the id, banner name
                    // and file name.
                    NameValueCollection nvc = new NameValueCollection();
                    nvc.Add("isFull", isFull.ToString());
                    nvc.Add("id", id);
                    nvc.Add("name", sFileName);
                    nvc.Add("filename", filename);

                    SEForms.Forms.SEApplication.DoEvents();
                    string ret = GeneralTool.HttpUploadFile("http://www.upload-service.example/customer_banners/upload_banner.php",
                                                    file, "file", "", nvc);
                    SEForms.Forms.SEApplication.DoEvents();

                    // An empty reply means success; any other text is the error, shown through the
                    // main form and not in _errorLabel.
                    if (ret != "")
                    {
                        MainForm.Instance().DisplayError(Properties.Resources.BannerWizardUpload_Error + "\n" + ret);
                        return false;
                    }
                    // update the ui
                    _progress.Value = fileNb * 100 / files.Count;
                    SEForms.Forms.SEApplication.DoEvents();

                    fileNb++;
                }
            }
            _progress.Value = 100;
            _uploadLabel.Text = Properties.Resources.BannerWizardUpload_LabelFinish;
            return true;
        }
    }
}
