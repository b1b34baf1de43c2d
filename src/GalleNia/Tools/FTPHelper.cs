/*
 * Uploads one local file to an FTP server on a background thread, and checks server paths with
 * FtpWebRequest. The connection properties must be set first. Test can then verify the login and
 * the configured base directory. StartUpload begins the transfer, and other threads poll
 * IsUploadFinished and GetUploadProgress. Each request URL is the stored host followed by a path
 * joined from the base directory, the working directory and the destination name, and each request
 * sends either anonymous or stored user credentials. Failures are never thrown to the caller: they
 * end as a false return or a finished upload, with the message kept in LastError.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using GalleNia.tabs.main.SlideDisplayCtrl;


namespace GalleNia.Tools
{
    internal class FTPHelper
    {
        private string _hostname;
        /// <summary>
        /// Kept with one leading slash and no trailing slash, e.g. "photos/" becomes "/photos", so
        /// it joins cleanly after the base directory.
        /// </summary>
        private string _dir;
        private string _user;
        private string _pass;
        private bool _anon;
        /// <summary>
        /// Same shape as _dir but the empty string for the root; Test compares it against "" to
        /// decide whether the folder must be checked.
        /// </summary>
        private string _defaultFTPDir;

        private string _filename;
        /// <summary>
        /// Remote file name, always slash-led after StartUpload.
        /// </summary>
        private string _destname;

        /// <summary>
        /// _finished and _progress are written by the upload thread and read by the polling methods
        /// at the end of the class.
        /// </summary>
        private bool _finished;
        private int _progress;
        private bool _createDir;
        /// <summary>
        /// Overwritten by every failing request, including the folder checks made inside Test and
        /// CreateDirs.
        /// </summary>
        private string _lastError = "";

        private Thread _thread;

        public string Hostname
        {
            set
            {
                if (value.StartsWith("ftp://"))
                {
                    _hostname = value;
                }
                else
                {
                    _hostname = "ftp://" + value;
                }
            }
        }

        public string LastError
        {
            get { return _lastError; }
        }
        public string Directory
        {
            set
            {
                if (value.StartsWith("/"))
                {
                    _dir = value;
                }
                else
                {
                    _dir = "/" + value;
                }

                // Only one trailing slash is removed, so "a/b/" gives "/a/b", and both "" and "/"
                // end up as the empty string.
                if (_dir.EndsWith("/"))
                {
                    _dir = _dir.Substring(0, _dir.Length - 1);
                }
                
            }
        }

        public string DirectoryFTP
        {
            set
            {
                // Root values map to the empty string so path joins add nothing; other values are
                // normalized the same way as Directory.
                if ((value == "") || value == "/")
                {
                    _defaultFTPDir = "";
                    return;
                }

                if (value.StartsWith("/"))
                {
                    _defaultFTPDir = value;
                }
                else
                {
                    _defaultFTPDir = "/" + value;
                }

                if (_defaultFTPDir.EndsWith("/"))
                {
                    _defaultFTPDir = _defaultFTPDir.Substring(0, _defaultFTPDir.Length - 1);
                }
            }
        }
        public string Username
        {
            set
            {
                _user = value;
            }
        }

        public string Password
        {
            set
            {
                _pass = value;
            }
        }

        public bool Anonymous
        {
            set
            {
                _anon = value;
            }
        }

        /// <summary>
        /// Checks connectivity and login by listing the host root, then confirms the base directory
        /// through DirExists when one is set. Returns true on success; on any failure returns false
        /// with the reason in LastError.
        /// </summary>
        public bool Test()
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(_hostname);

                // The detailed listing only proves that the server accepts the connection and
                // credentials; its text goes to the console and is otherwise ignored.
                request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                // KeepAlive off makes each request close its control connection when it completes.
                request.KeepAlive = false;

                if (_anon)
                {
                    request.Credentials = new NetworkCredential("anonymous", "ftp@uploader.example");
                }
                else
                {
                    request.Credentials = new NetworkCredential(_user, _pass);
                }
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                Stream responseStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(responseStream);
                Console.WriteLine(reader.ReadToEnd());
                Console.WriteLine("Directory List Complete, status {0}", response.StatusDescription);

                reader.Close();
                response.Close();

                if (_defaultFTPDir!="")
                {
                    if (!DirExists(_defaultFTPDir))
                    {
                        // The message joins two resource strings: the quoted base-directory label
                        // with its colons turned into spaces, then the error text.
                        _lastError = "\""+Properties.Resources.BannerWizardFTP_defaultHostLabel.Replace(':',' ');
                        _lastError += "\" " + Properties.Resources.BannerWizardFTP_defaultHostError;

                       
                        return false;
                    }
                }

                return true;
            }
            catch (WebException e)
            {
                // For FTP failures, the server's status text is appended on a new line when the
                // exception carries an FtpWebResponse.
                FtpWebResponse errorResponse = e.Response as FtpWebResponse;
                _lastError = e.Message + (errorResponse != null ? "\n" + errorResponse.StatusDescription : "");
                return false;
            }
            catch (Exception e)
            {
                _lastError = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Stores the upload parameters, resets the state and starts UploadThread on a new thread,
        /// returning at once. The destination is made slash-led, e.g. "img/a.jpg" becomes
        /// "/img/a.jpg".
        /// </summary>
        public void StartUpload(string filename, string destname, bool createDir)
        {
            _filename = filename;
            if (destname.StartsWith("/"))
            {
                _destname = destname;
            }
            else
            {
                _destname = "/" + destname;
            }

            // The reset comes before Thread.Start so that a poll made right after this call cannot
            // see the finished flag of a previous upload.
            _finished = false;
            _progress = 0;

            _createDir = createDir;

            _thread = new Thread(new ThreadStart(UploadThread));
            _thread.Start();

        }

        /// <summary>
        /// Collapses repeated slashes left by joining the three path parts, e.g. "/up//a.jpg"
        /// becomes "/up/a.jpg".
        /// </summary>
        private string RemoveDoubleSlash(string f)
        {
            f = f.Replace("//", "/");
            f = f.Replace("///", "/");
            return f;
        }
        /// <summary>
        /// Runs on the thread started by StartUpload. It optionally creates the remote folder
        /// chain, then streams the local file to the joined remote path in 100 KB blocks, updating
        /// _progress after each block. Every exit path sets _finished; LastError is cleared on
        /// success and holds the message on failure.
        /// </summary>
        public void UploadThread()
        {
            try
            {
                if (_createDir)
                {
                    // When a folder cannot be created the upload stops here; the failing CreateDir
                    // has already put its message in _lastError.
                    if (!CreateDirs(RemoveDoubleSlash(_defaultFTPDir + _dir + _destname)))
                    {
                        _finished = true;
                        return;
                    }
                }

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(_hostname + RemoveDoubleSlash(_defaultFTPDir + _dir + _destname));

                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.KeepAlive = false;

                if (_anon)
                {
                    request.Credentials = new NetworkCredential("anonymous", "ftp@uploader.example");
                }
                else
                {
                    request.Credentials = new NetworkCredential(_user, _pass);
                }

                using (FileStream fs = File.OpenRead(_filename))
                {
                    using (Stream ftpStream = request.GetRequestStream())
                    {
                        byte[] b = new byte[102400];

                        int size = 0;
                        int i;
                        while ((i = fs.Read(b, 0, b.Length)) > 0)
                        {

                            ftpStream.Write(b, 0, i);
                            size += i;
                            // Percentage of bytes sent, computed in double so size * 100 cannot
                            // overflow int; e.g. 51200 of 204800 bytes gives 25. An empty file
                            // never enters the loop, so progress stays 0 and no division by zero
                            // occurs.
                            _progress = (int)((size * 100.0) / fs.Length);
                        }

                        ftpStream.Close();
                    }
                }

                // The response is requested only after the request stream is closed, and it
                // carries the server's final status for the transfer.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                Console.WriteLine("Upload File Complete, status {0}", response.StatusDescription);
                response.Close();
                _lastError = "";
                _finished = true;

               
            }
            catch (WebException e)
            {
                _lastError = e.Message;
            
                _finished = true;
            }
            catch (Exception e)
            {
                _lastError = e.Message;

                _finished = true;
                
            }
        }

        /// <summary>
        /// Creates each folder along destFilename from the root down, skipping the last segment as
        /// the file name. Example: "/up/photos/a.jpg" splits into "", "up", "photos", "a.jpg", so
        /// CreateDir runs for "/up" and then "/up/photos". Returns false at the first folder that
        /// fails.
        /// </summary>
        private bool CreateDirs(string destFilename)
        {
            string destName = destFilename;
            string[] folders = destName.Split(new char[] { '/' });

            int cnt = 0;
            string curName = "";
            foreach(string s in folders)
            {
                // Empty segments, from the leading slash or doubled slashes, are skipped, and cnt
                // keeps the final element out.
                if((s!="")&&(cnt<folders.Length-1))
                {
                    curName = curName +"/"+ s;
                    if (!CreateDir(curName))
                    {
                        return false;
                    }
                }
                
                cnt++;
            }
            return true;
        }
        /// <summary>
        /// Creates one remote folder unless DirExists already finds it; returns false with
        /// LastError set when the MakeDirectory request throws.
        /// </summary>
        private bool CreateDir(string dir)
        {
            try
            {

                if (DirExists(dir))
                {
                    return true;
                }


                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(_hostname + dir);

                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.KeepAlive = false;

                if (_anon)
                {
                    request.Credentials = new NetworkCredential("anonymous", "ftp@uploader.example");
                }
                else
                {
                    request.Credentials = new NetworkCredential(_user, _pass);
                }
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                Stream responseStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(responseStream);
                Console.WriteLine(reader.ReadToEnd());

                reader.Close();
                response.Close();

                return true;
            }
            catch (WebException e)
            {
                _lastError = e.Message;
                return false;
            }
            catch (Exception e)
            {
                _lastError = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Lists the folder returned by GeneralTool.GetPath for dir and reports whether any listed
        /// name, joined back to that folder with a slash, equals dir exactly. Request errors also
        /// yield false, with LastError set.
        /// </summary>
        public bool DirExists(string dir)
        {
            try
            {
                string parent = GeneralTool.GetPath(dir);
                string request_dir = parent;
                // The listed folder is always requested with a trailing slash.
                if (!request_dir.EndsWith("/"))
                {
                    request_dir += "/";
                }



                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(_hostname + request_dir);

                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.KeepAlive = false;

                if (_anon)
                {
                    request.Credentials = new NetworkCredential("anonymous", "ftp@uploader.example");
                }
                else
                {
                    request.Credentials = new NetworkCredential(_user, _pass);
                }
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                Stream responseStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(responseStream);

                string s = reader.ReadToEnd();
                string[] dirs = s.Split(new char[] { '\n' });

                bool found = false;
                foreach (string d in dirs )
                {
                    // Carriage returns are stripped, and text up to the first slash is dropped so
                    // that an entry such as "up/photos" reduces to "photos".
                    string tmp = d.Replace("\r", "");
                    int pos = tmp.IndexOf("/");
                    if (pos != -1)
                    {
                        tmp = tmp.Substring(pos + 1);
                    }

                    // The comparison is exact and case-sensitive: "/up/photos" matches when the
                    // folder is "/up" and an entry is "photos".
                    if (dir == parent+"/"+tmp)
                    {
                        found = true;
                    }
                }

                Console.WriteLine("Directory List Complete, status {0}", response.StatusDescription);

                reader.Close();
                response.Close();

                return found;
            }
            catch (WebException e)
            {
                _lastError = e.Message;
                return false;
            }
            catch (Exception e)
            {
                _lastError = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Becomes true once UploadThread has exited by any path, success or failure.
        /// </summary>
        public bool IsUploadFinished()
        {
            return _finished;
        }

        /// <summary>
        /// Last computed percentage from 0 to 100; it stays 0 until the first block is written.
        /// </summary>
        public int GetUploadProgress()
        {
            return _progress;
        }

    }

}
