/*
 * Extracts a movie's frames as numbered PNG images in the tmp_exp folder under the temporary path,
 * by running ffmpeg.exe from the application folder. The caller sets InFilename, which fixes the
 * output pattern, then calls Analyze, a short ffmpeg run whose stderr report gives duration, audio
 * presence and frame size. StartConversion then launches the long run, scaling frames so the
 * longer side is at most 512 pixels when the size is known. While it runs, GetPercentConversion
 * and IsConversionDone read the redirected stderr, and StopConversion kills the process.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using GalleNia.Tools;

namespace GalleNia.Exportation
{
    class MovieToPictures
    {
        #region attributs
        private string _inFilename;
        private string _outFilenameImage;
        private string _startupPath;
        /// <summary>
        /// _duration is in whole seconds and _w/_h are the source frame size, all set by Analyze; 0
        /// means unknown.
        /// </summary>
        private int _duration;
        private int _percent;
        private float _fps=60;
        /// <summary>
        /// One Process object, configured in the constructor and started by StartConversion; its
        /// stderr is what the progress methods read.
        /// </summary>
        private Process _processImages;
        private bool _audio;
        private int _w;
        private int _h;
        private bool _error;
        #endregion

        #region constante
        private static String FFMPEG = @"\ffmpeg.exe";
        private static String TMPDIR = @"\tmp_exp\";
        #endregion


        public bool ConvertError
        {
            get
            {
                return _error;
            }
        }

        public bool HasAudio 
        {
            get
            {
                return _audio;
            }
 
        }

        public int TotalLength
        {
            get
            {
                return _duration;
            }
        }
        public float Fps
        {
            get
            {
                return _fps;
            }
            set
            {
                _fps = value;
            }
        }
        

        public string InFilename
        {
            set
            {
                _inFilename = value;
                // Recomputed on every set, so the output pattern always follows the current input
                // name.
                ComputeOutName();
            }
            get
            {
                return _inFilename;
            }
            
        }

        /// <summary>
        /// Creates tmp_exp under the temporary path if needed and prepares the reusable process
        /// with all three streams redirected and no window; nothing runs yet.
        /// </summary>
        public MovieToPictures()
        {
            _duration = 0;
            _startupPath = GeneralTool.GetTmpPath();
            if (!Directory.Exists(_startupPath+TMPDIR))
                Directory.CreateDirectory(_startupPath+TMPDIR);
            _processImages = new Process();
            _processImages.StartInfo.UseShellExecute = false;
            _processImages.StartInfo.RedirectStandardOutput = true;
            _processImages.StartInfo.RedirectStandardError = true;
            _processImages.StartInfo.RedirectStandardInput = true;
            _processImages.StartInfo.CreateNoWindow = true;
        }

        /// <summary>
        /// Example: C:\clips\beach.avi loses ".avi", then everything up to the last backslash,
        /// giving &lt;tmp&gt;\tmp_exp\beach_%d.png, where ffmpeg replaces %d with 1, 2, 3 and so
        /// on.
        /// </summary>
        private void ComputeOutName()
        {
            string filename = _inFilename;

            int dot = _inFilename.LastIndexOf('.');
            if (dot > 0)
                filename = filename.Substring(0, dot);
            int slash = filename.LastIndexOf('\\');
            int slash2 = filename.LastIndexOf('/');
            // A forward slash is used only when the name contains no backslash.
            if (slash < 0)
                slash = slash2;
            if (slash > 0)
                filename = filename.Substring(slash + 1);
            _outFilenameImage = _startupPath +TMPDIR+ filename + "_%d.png";

        }

        /// <summary>
        /// Must run after InFilename is set and before StartConversion, which reads the size found
        /// here. It uses its own Process, not _processImages, and waits for ffmpeg to exit, so it
        /// blocks the caller.
        /// </summary>
        public void Analyze()
        {
            _error = false;
            Process processImages = new Process();

            processImages.StartInfo.UseShellExecute = false;
            processImages.StartInfo.RedirectStandardOutput = true;
            processImages.StartInfo.RedirectStandardError = true;

            // ffmpeg opens the files itself, so the stored '\' paths get the system separator.
            processImages.StartInfo.Arguments = (" -i \"" + _inFilename + "\"").Replace('\\', Path.DirectorySeparatorChar);
            processImages.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
            processImages.StartInfo.CreateNoWindow = true;
            processImages.Start();
            // stderr is read first: the report can be larger than the pipe holds, while stdout
            // stays empty.
            String error = processImages.StandardError.ReadToEnd();
            string output = processImages.StandardOutput.ReadToEnd();

            // The report is parsed three times; each parser searches the whole text, so their
            // order does not matter.
            processImages.WaitForExit();
            processImages.Close();
            GetAudio(error);
            GetDuration(error);
            GetVideoSize(error);

        }

        /// <summary>
        /// Any "Audio:" anywhere in the report counts.
        /// </summary>
        private void GetAudio(String error)
        {
            int logical = error.IndexOf("Audio:");
            if (logical < 0)
            {
                _audio = false;
                return;
            }
            _audio = true;
        }
        /// <summary>
        /// Takes the third comma-separated field after "Video:". For "Video: h264, yuv420p,
        /// 1280x720 [SAR 1:1 DAR 16:9], 25 fps" the field is "1280x720 [SAR 1:1 DAR 16:9]", giving
        /// 1280 and 720, cut at '['. Width and height are 0 when a step finds nothing. Int32.Parse
        /// throws FormatException when the field is not a plain number. Bracketed notes such as
        /// "yuvj444p(pc, bt470bg/unknown/unknown)" are dropped first, since ffmpeg 5.1 puts commas
        /// in them.
        /// </summary>
        private void GetVideoSize(String error)
        {
            int logical = error.IndexOf("Video:");
            if (logical < 0)
            {
                _w = _h = 0;
                return;
            }
            error = System.Text.RegularExpressions.Regex.Replace(error.Substring(logical), @"\([^()\n]*\)", "");

            int comma = error.IndexOf(',');

            if (comma < 0)
            {
                _w = _h = 0;
                return;
            }

            error = error.Substring(comma + 1);
            comma = error.IndexOf(',');

            if (comma < 0)
            {
                _w = _h = 0;
                return;
            }

            error = error.Substring(comma + 1);

            comma = error.IndexOf(',');

            if (comma < 0)
            {
                _w = _h = 0;
                return;
            }
            error = error.Substring(0, comma).Trim();

            logical = error.IndexOf('x');
            if (logical < 0)
            {
                _w = _h = 0;
                return;
            }
            _w = Int32.Parse(error.Substring(0, logical).Trim());
            int end = error.Length;

            if (end < 0)
            {
                _w = _h = 0;
                return;
            }

            int com = error.IndexOf('[');

            if (com != -1)
            {
                _h = Int32.Parse(error.Substring(logical + 1, com - (logical + 1)).Trim());
            }
            else
            {
                _h = Int32.Parse(error.Substring(logical + 1, end - (logical + 1)).Trim());
            }

        }

        /// <summary>
        /// Example: "Duration: 00:01:23.45, start: ..." gives 0*3600 + 1*60 + 23 = 83 seconds,
        /// dropping the fraction. A missing label, comma, colon or dot gives 0; a part that is not
        /// a plain number makes Int32.Parse throw.
        /// </summary>
        private void GetDuration(String error)
        {

            int logical = error.IndexOf("Duration:");
            if (logical < 0)
            {

                _duration = 0;
                return;
            }

            String temp = error.Substring(logical + 9);
            logical = temp.IndexOf(',');
            if (logical < 0)
            {

                _duration = 0;
                return;
            }
            temp = temp.Substring(0, logical).Trim();
            logical = temp.IndexOf(':');
            if (logical < 0)
            {

                _duration = 0;
                return;
            }
            int hour = Int32.Parse(temp.Substring(0, logical));
            temp = temp.Substring(logical + 1);
            logical = temp.IndexOf(':');
            if (logical < 0)
            {

                _duration = 0;
                return;
            }
            int min = Int32.Parse(temp.Substring(0, logical));
            temp = temp.Substring(logical + 1);
            logical = temp.IndexOf('.');
            if (logical < 0)
            {

                _duration = 0;
                return;
            }

            int sec = Int32.Parse(temp.Substring(0, logical));
            _duration = hour * 3600 + min * 60 + sec;
        }
        /// <summary>
        /// Returns once ffmpeg has started; progress is then read through GetPercentConversion and
        /// IsConversionDone.
        /// </summary>
        public void StartConversion()
        {
            _error = false;
            _percent = 0;
            // With an unknown size no -s option is passed, so frames keep the source size. -y lets
            // ffmpeg overwrite frames left by an earlier run, and the invariant culture writes
            // 29.97, not 29,97.
            if (_w == 0 || _h == 0)
                _processImages.StartInfo.Arguments = " -i \"" + _inFilename + "\" -y -r " + _fps.ToString(CultureInfo.InvariantCulture) + " \"" + _outFilenameImage + "\"";
            else
            {
                int w = _w;
                int h = _h;
                // Scales the longer side to 512, keeping the shape. Example: 1280x720 gives ratio
                // 0.5625, so 512x288; portrait 480x640 gives (int)(512/1.333) = 384, so 384x512. A
                // square frame takes the else branch and stays square.
                if (_w > 512 || _h > 512)
                {
                    float ratio = ((float)_h) / ((float)_w);

                    if (w > h)
                    {
                        w = 512;
                        h = (int)(512 * ratio);
                    }
                    else
                    {
                        h = 512;
                        w = (int)(512 / ratio);
                    }
                }
                _processImages.StartInfo.Arguments = " -i \"" + _inFilename + "\" -y -s " + w + "x" + h + " -r " + _fps.ToString(CultureInfo.InvariantCulture) + " \"" + _outFilenameImage + "\"";
            }

            _processImages.StartInfo.Arguments = _processImages.StartInfo.Arguments.Replace('\\', Path.DirectorySeparatorChar);
            _processImages.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
            Log.Write("MovieToPictures Arguments: " + _processImages.StartInfo.Arguments);
            Log.Write("MovieToPictures Filename: " + _processImages.StartInfo.FileName);
            Log.Write("MovieToPictures Conversion has started! ");
            _processImages.Start();

        }
        /// <summary>
        /// Kills ffmpeg and waits for it; any exception, such as when no process is running, is
        /// swallowed.
        /// </summary>
        public void StopConversion()
        {
            try
            {
                _processImages.Kill();
                _processImages.WaitForExit();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads up to 256 characters of stderr, blocking until they arrive, and takes the whole
        /// seconds before the '.' after "time=". Example: time=00:00:41.20 with a duration of 83 gives
        /// 41*100/83 = 49. It is -1 when the duration is unknown. If a chunk holds no readable
        /// "time=" (ffmpeg 5.1 also writes time=N/A), the previous value is returned.
        /// </summary>
        public int GetPercentConversion()
        {
            int temp;
            string res = GetOutput(256);


            int logical = res.IndexOf("time=") ;

            if (logical > 0)
            {

                // The search for '.' starts after "time=", so the fraction of a second is cut off
                // before parsing.
                int point = res.IndexOf('.', logical + 5);
                TimeSpan time;
                if (point > 0 && TimeSpan.TryParseExact(res.Substring(logical + 5, point - (logical + 5)), @"hh\:mm\:ss", CultureInfo.InvariantCulture, out time))
                {
                    temp = (int)time.TotalSeconds;
                    if (_duration == 0)
                        _percent = -1;
                    else
                        _percent = temp * 100 / _duration;
                }
            }


            return _percent;
        }
        /// <summary>
        /// Blocks until size characters arrive or stderr ends, so near the end it may return fewer
        /// or none. The unsupported-input message sets ConvertError and shows a message box from
        /// inside this call.
        /// </summary>
        public String GetOutput(int size)
        {

            char[] read = new char[size];
            int count = _processImages.StandardError.ReadBlock(read, 0, size);
            String res = new String(read, 0, count);
            if (res.Contains("Unknown format is not supported as input format"))
            {
                _error = true;
                MessageBox.Show("Unsupported format.\n\nPlease convert your video", "Conversion error");

            }

            return res;
        }

        /// <summary>
        /// Non-blocking check. Once ffmpeg has exited it forces 100 percent and drains up to 4096
        /// more characters; the exit code is not read, so ConvertError reflects only the
        /// unsupported-format text.
        /// </summary>
        public bool IsConversionDone()
        {


            bool fin = _processImages.HasExited;
            if (fin)
            { 
                _percent = 100;
                this.GetOutput(4096);
            }

       

            return fin;
        }
    }

}
