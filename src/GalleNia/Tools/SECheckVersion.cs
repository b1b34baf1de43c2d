/*
 * Compares the running version with a version string fetched from an update URL, and remembers a
 * version the user chose to skip. retrieveData downloads the text and fills the static fields from
 * its first five lines; it runs only while _version is empty, so an empty or failed fetch is tried
 * again on the next call. IsLatestVersion performs the fetch. IsDoNotDisplayAnymoreChecked,
 * CheckDoNotDisplay and SECheckVersionDlg only read the fields, so they are meaningful only after
 * IsLatestVersion has run.
 */
using System;
using System.Text;
using System.Net;

namespace GalleNia.Tools
{
    class SECheckVersion
    {
        #region Attributes

        static private string _version = "";
        static private string _description = "";
        static private string _filename = "";
        static private string _special_url = "";
        static private string _special_desc = "";

        #endregion

        #region Properties

        static public string Version { get { return _version; }}
        static public string Description{ get { return _description; } }
        static public string Filename{ get { return _filename; } }

        static public string SpecialUrl { get { return _special_url; } }
        static public string SpecialDescription { get { return _special_desc; } }

        #endregion

        public static bool IsLatestVersion()
        {
            string current_version = MainForm.VERSION;
            retrieveData();

            if (_version != null && _version != "")
            {
                // This is an exact string match: "1.2" and "1.2.0" differ, and any mismatch, older
                // or newer, returns false.
                if (_version == current_version)
                {
                    return true;
                }
                return false;
            }
            // Also reached when the download failed or the VERS line was absent.
            return true; // Can't check, we think it's ok
        }

        public static void DisplayMessage()
        {
            SECheckVersionDlg dlg = new SECheckVersionDlg();
            dlg.ShowModal();
        }

        public static bool IsDoNotDisplayAnymoreChecked()
        {
            string version_to_skip = Registry.GetString("CheckVersionDisabled", "");
            // The skip applies only to the exact version that was stored, so a newer fetched
            // version shows the message again.
            if (version_to_skip != "" && version_to_skip == _version)
            {
                return true;
            }
            return false;
        }

        public static void CheckDoNotDisplay()
        {
            // Nothing is stored when no version was fetched.
            if (_version != null && _version != "")
            {
                Registry.SetString("CheckVersionDisabled", _version);
            }
        }

        #region Internal methods

        static void retrieveData()
        {
            if (_version == "")
            {
                // Any exception from the download or parsing is swallowed and leaves the fields as
                // they were.
                try
                {
                    WebClient webSession = new WebClient();
                    byte[] buffer = webSession.DownloadData("https://updates.vendor.example/latest.php");

                    string data = Encoding.ASCII.GetString(buffer);
                    // Parse data
                    // VERS: version
                    // FNAM: filename
                    // DESC: description
                    // SPEC: special download description
                    // SURL: special download url
                    string[] params2 = data.Split(new char[] { '\n' });

                    // With fewer than five lines nothing is set. Each prefix is checked only at
                    // its fixed position, and Trim removes a trailing "\r" from CRLF data, so
                    // "VERS: 2.1\r" becomes "2.1".
                    if (params2.Length >= 5)
                    {
                        string p = params2[0];
                        if (p.StartsWith("VERS:"))
                        {
                            _version = p.Substring(5).Trim();
                        }
                        p = params2[1];
                        if (p.StartsWith("FNAM:"))
                        {
                            _filename = p.Substring(5).Trim();
                        }
                        p = params2[2];
                        if (p.StartsWith("DESC:"))
                        {
                            _description = p.Substring(5).Trim();
                        }
                        p = params2[3];
                        if (p.StartsWith("SPEC:"))
                        {
                            _special_desc = p.Substring(5).Trim();
                        }
                        p = params2[4];
                        if (p.StartsWith("SURL:"))
                        {
                            _special_url = p.Substring(5).Trim();
                        }
                    }
                }
                catch (Exception)
                {
                    // Can't check.. bad luck
                }
            }
        }
        #endregion
    }
}
