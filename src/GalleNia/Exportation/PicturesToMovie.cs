/*
 * Encodes the numbered frames output_1, output_2, ... in tmp_exp under the temporary path into one
 * movie with ffmpeg.exe, optionally adding a music track. The caller sets the write-only options
 * (codec indexes, size, bit rates, frame rate, quality, music, output name, extra options).
 * StartConversion then builds the command line and starts ffmpeg without waiting. The codec's
 * LossLess flag chooses PNG or JPEG frames, and its Quality flag adds a pixel format and one of
 * four x264 tuning sets. GetPercentConversion and IsConversionDone read stderr and collect it, so
 * a failing exit can be shown in full.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using GalleNia.Tools;

namespace GalleNia.Exportation
{
    class PicturesToMovie
    {
        #region attributs
        private string _outFilename;
        private string _musicFilename;
        private string _startupPath;
        /// <summary>
        /// _duration is compared with elapsed seconds times 1000, so it is expected in
        /// milliseconds; 0 means unknown.
        /// </summary>
        private int _duration;
        private int _vbitrate;
        private int _abitrate;
        private int _width;
        private int _height;
        /// <summary>
        /// Positions in VideoCodecs.GetCodecs() and AudioCodecs.GetCodecs(). StartConversion
        /// indexes with them, so a value outside the list throws there; the audio index is used
        /// only when music is set.
        /// </summary>
        private int _vcodec;
        private int _acodec;
        /// <summary>
        /// Tuning set 0..3, used only for codecs with the Quality flag; any other value adds no
        /// tuning.
        /// </summary>
        private int _quality;
        private int _percent;
        /// <summary>
        /// Defaults: 60 frames per second, 44100 Hz audio and no extra options unless the setters
        /// change them.
        /// </summary>
        private float _fps=60;
        private int _audioQuality = 44100;
        private string _additionalCommandLine = "";
        private Process _processImages;
        private bool _error;
        #endregion

        #region constante
        private static String FFMPEG = @"\ffmpeg.exe";
        #endregion


        #region champ d'application

        public int AudioCodec
        {

            set { _acodec = value; }
        }
        public int Quality
        {

            set { _quality = value; }
        }
        public int VideoCodec
        {

            set { _vcodec = value; }
        }
        public int MovieFormat
        {
            set { }
        }

        /// <summary>
        /// Null, the default, means no audio input and no audio options are added.
        /// </summary>
        public string Music
        {
            set
            {
                _musicFilename = value;
            }
        }

        public bool ConvertError
        {
            get
            {
                return _error;
            }
        }

        public int TotalLength
        {
            set
            {
                _duration = value;
            }
        }
        public int VBitRate
        {
            set
            {
                _vbitrate = value;

            }
        }
        public int ABitRate
        {
            set
            {
                _abitrate = value;
            }
        }
        public int Height
        {
            set
            {
                _height = value;
            }
        }

        public int Width
        {
            set
            {
                _width = value;
            }
        }

        public int AudioQuality
        {
            set
            {
                _audioQuality = value;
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
        #endregion

        /// <summary>
        /// StartConversion deletes any file already at this path before starting.
        /// </summary>
        public string OutFilename
        {
            get
            {
                return _outFilename;
            }
            set
            {   
                   
                _outFilename  = value;

            }
        }

        /// <summary>
        /// Inserted between the -s size and the output name, with spaces added on both sides.
        /// </summary>
        public string AdditionalCommandLine
        {
            get
            {
                return _additionalCommandLine;
            }
            set
            {
                _additionalCommandLine = value;
            }
        }

        /// <summary>
        /// Prepares one reusable ffmpeg process with all standard streams redirected and no window;
        /// nothing starts until StartConversion.
        /// </summary>
        public PicturesToMovie()
        {
            _startupPath = GeneralTool.GetTmpPath();
            _processImages = new Process();
            _processImages.StartInfo.UseShellExecute = false;
            _processImages.StartInfo.RedirectStandardOutput = true;
            _processImages.StartInfo.RedirectStandardError = true;
            _processImages.StartInfo.RedirectStandardInput = true;
            _processImages.StartInfo.CreateNoWindow = true;
        }


        /// <summary>
        /// Resets error, progress and collected output, builds the command and starts ffmpeg,
        /// returning at once. Example with fps 25, libx264, 1280x720, 6000 kbit/s and no music: -r
        /// 25 -i "&lt;tmp&gt;/tmp_exp/output_%d.jpg" -y -b 6000k -pix_fmt yuv420p &lt;tuning&gt; -r
        /// 25 -vcodec libx264 -s 1280x720 "&lt;out&gt;".
        /// </summary>
        public void StartConversion()
        {
            _error = false;
            _percent = 0;
            _output = "";
            String convMusic = "", convLine = "";



            if (_musicFilename != null)
            {

                // The music becomes the second input; -map 0:0 takes the first stream of the
                // frames and -map 1:0 the first stream of the music, so only those two reach the
                // output.
                convMusic = " -i \"" + _musicFilename + "\" ";
                // -ar sets the sample rate and -ab the audio bit rate; the "k" suffix makes 128
                // mean 128 kbit/s.
                convLine = "  -map 0:0 -map 1:0 -acodec " + AudioCodecs.GetCodecs()[_acodec].Name + " -ar " + _audioQuality + " -ab " + _abitrate + "k ";
            }

            // The codec Name is pasted in unchanged, which lets an entry such as rawvideo carry
            // its own -pix_fmt option.
            String codec = " -vcodec " + VideoCodecs.GetCodecs()[_vcodec].Name + " -s " + _width + "x" + _height + " " + _additionalCommandLine + " ";
            String conv1 = " -b " + _vbitrate + "k ";
            // In VideoCodecs only libx264 has the Quality flag, so these options go to x264.
            if (VideoCodecs.GetCodecs()[_vcodec].Quality)
            {
                // The JPEG frames decode as full-range yuvj; libx264 would keep that format.
                conv1 += " -pix_fmt yuv420p ";
                switch (_quality)
                {
                    // Lightest set: hex motion search, subq 5, and no B-frame or reference-frame
                    // options of its own.
                    case 0:
                        {

                            conv1 += " -coder 1 ";
                            conv1 += " -flags +loop ";
                            conv1 += " -cmp +chroma ";
                            conv1 += " -partitions +parti8x8+parti4x4+partp8x8+partb8x8 ";
                            conv1 += " -me_method hex ";
                            conv1 += " -subq 5 ";
                            conv1 += " -me_range 16 ";
                            conv1 += " -g 250 ";
                            conv1 += " -keyint_min 25 ";
                            conv1 += " -sc_threshold 40 ";
                            conv1 += " -i_qfactor 0.71 ";
                            conv1 += " -b_strategy 1 ";
                            conv1 += " -qcomp 0.6 ";
                            conv1 += " -qmin 10 ";
                            conv1 += " -qmax 51 ";
                            conv1 += " -qdiff 4 ";
                            conv1 += " -direct-pred 1 ";
                            conv1 += " -fast-pskip 1 ";
                            conv1 += " -threads 0 ";
                        }
                        break;
                    // Adds 16 B-frames, 2 reference frames, subq 6 and B-pyramid over the first
                    // set.
                    case 1:
                        {
                            //medium
                            conv1 += " -coder 1 ";
                            conv1 += " -flags +loop ";
                            conv1 += " -cmp +chroma ";
                            conv1 += " -partitions +parti8x8+parti4x4+partp8x8+partb8x8 ";
                            conv1 += " -me_method hex ";
                            conv1 += " -subq 6 ";
                            conv1 += " -me_range 16 ";
                            conv1 += " -g 250 ";
                            conv1 += " -keyint_min 25 ";
                            conv1 += " -sc_threshold 40 ";
                            conv1 += " -i_qfactor 0.71 ";
                            conv1 += " -b_strategy 1 ";
                            conv1 += " -qcomp 0.6 ";
                            conv1 += " -qmin 10 ";
                            conv1 += " -qmax 51 ";
                            conv1 += " -qdiff 4 ";
                            conv1 += " -bf 16 ";
                            conv1 += " -refs 2 ";
                            conv1 += " -direct-pred 3 ";
                            conv1 += " -bidir_refine 1 ";
                            conv1 += " -trellis 0 ";
                            conv1 += " -b-pyramid normal -weightb 1 -8x8dct 1 -fast-pskip 1 ";
                            conv1 += " -threads 0 ";
                        }
                        break;
                    // Moves to umh search, subq 7, 4 reference frames, trellis 1 and mixed
                    // references.
                    case 2:
                        {
                            //slow
                            conv1 += " -coder 1 ";
                            conv1 += " -flags +loop ";
                            conv1 += " -cmp +chroma ";
                            conv1 += " -partitions +parti8x8+parti4x4+partp8x8+partb8x8 ";
                            conv1 += " -me_method umh ";
                            conv1 += " -subq 7 ";
                            conv1 += " -me_range 16 ";
                            conv1 += " -g 250 ";
                            conv1 += " -keyint_min 25 ";
                            conv1 += " -sc_threshold 40 ";
                            conv1 += " -i_qfactor 0.71 ";
                            conv1 += " -b_strategy 1 ";
                            conv1 += " -qcomp 0.6 ";
                            conv1 += " -qmin 10 ";
                            conv1 += " -qmax 51 ";
                            conv1 += " -qdiff 4 ";
                            conv1 += " -bf 16 ";
                            conv1 += " -refs 4 ";
                            conv1 += " -direct-pred 3 ";
                            conv1 += " -bidir_refine 1 ";
                            conv1 += " -trellis 1 ";
                            conv1 += " -b-pyramid normal -weightb 1 -mixed-refs 1 -8x8dct 1 -fast-pskip 1 ";
                            conv1 += " -threads 0 ";
                        }
                        break;
                    // Heaviest set: tesa search over a range of 32, 16 reference frames, trellis
                    // 2, 4x4 P partitions, and fast P-skip turned off.
                    case 3:
                        {
                            conv1 += " -coder 1 ";
                            conv1 += " -flags +loop ";
                            conv1 += " -cmp +chroma ";
                            conv1 += " -partitions +parti8x8+parti4x4+partp8x8+partp4x4+partb8x8 ";
                            conv1 += " -me_method tesa ";
                            conv1 += " -subq 7 ";
                            conv1 += " -me_range 32 ";
                            conv1 += " -g 250 ";
                            conv1 += " -keyint_min 25 ";
                            conv1 += " -sc_threshold 40 ";
                            conv1 += " -i_qfactor 0.71 ";
                            conv1 += " -b_strategy 1 ";
                            conv1 += " -qcomp 0.6 ";
                            conv1 += " -qmin 10 ";
                            conv1 += " -qmax 51 ";
                            conv1 += " -qdiff 4 ";
                            conv1 += " -bf 16 ";
                            conv1 += " -refs 16 ";
                            conv1 += " -direct-pred 3 ";
                            conv1 += " -bidir_refine 1 ";
                            conv1 += " -trellis 2 ";
                            conv1 += " -b-pyramid normal -weightb 1 -mixed-refs 1 -8x8dct 1 -fast-pskip 0 ";
                            conv1 += " -threads 0 ";

                        }
                        break;

                }


            }
            // Removes any earlier file at the output path before ffmpeg runs.
            GeneralTool.DeleteFile(_outFilename);

            // Lossless codecs read output_%d.png and the rest output_%d.jpg. The first -r, before
            // -i, sets the rate at which frames are read; the second sets the output rate. The
            // invariant culture keeps a dot in values such as 29.97.
            if (VideoCodecs.GetCodecs()[_vcodec].LossLess)
                _processImages.StartInfo.Arguments = " -r " + _fps.ToString(CultureInfo.InvariantCulture) + " -i \"" + _startupPath + "/tmp_exp/output_%d.png\"" + convMusic + " -y " + conv1 + " -r " + _fps.ToString(CultureInfo.InvariantCulture) + convLine + codec + " \"" + _outFilename + "\"";
            else
                _processImages.StartInfo.Arguments = " -r " + _fps.ToString(CultureInfo.InvariantCulture) + " -i \"" + _startupPath + "/tmp_exp/output_%d.jpg\"" + convMusic + " -y " + conv1 + " -r " + _fps.ToString(CultureInfo.InvariantCulture) + convLine + codec + " \"" + _outFilename + "\"";
            // ffmpeg opens the files itself, so the stored '\' paths (music, output) get the system
            // separator.
            _processImages.StartInfo.Arguments = _processImages.StartInfo.Arguments.Replace('\\', System.IO.Path.DirectorySeparatorChar);
            _processImages.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
            Log.Write("PictureToMovie Arguments: " + _processImages.StartInfo.Arguments);
            Log.Write("PictureToMovie Filename: " + _processImages.StartInfo.FileName);
            Log.Write("PictureToMovie Conversion has started! ");
            Log.WriteInFile("PictureToMovie Arguments: " + _processImages.StartInfo.Arguments);
            Log.WriteInFile("PictureToMovie Filename: " + _processImages.StartInfo.FileName);
            Log.WriteInFile("PictureToMovie Conversion has started! ");
            // Start returns at once; stderr is redirected and only GetOutput drains it, so the
            // caller must keep polling.
            _processImages.Start();

        }

        /// <summary>
        /// Kills ffmpeg and waits for it; any exception, such as when nothing is running, is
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
        /// Example: time=00:00:30.00 with a TotalLength of 60000 gives 30*1000*100/60000 = 50. The result
        /// is clamped to 0–100, so an unknown duration (-1) reports 0. A parse failure keeps the
        /// previous value.
        /// </summary>
        public int GetPercentConversion()
        {
            string res = GetOutput(256);
            int temp;

            int logical = res.IndexOf("time=");

            if (logical > 0)
            {

                // The fraction of a second is cut off before parsing.
                int point = res.IndexOf('.', logical + 5);
                if (point > 0)
                {

                    try
                    {
                        temp = (int)TimeSpan.ParseExact(res.Substring(logical + 5, point - (logical + 5)), @"hh\:mm\:ss", CultureInfo.InvariantCulture).TotalSeconds;
                        if (_duration == 0)
                            _percent = -1;
                        else
                            _percent = (temp*1000) * 100 / _duration;
                    }
                    catch (Exception)
                    {
                    }
                }


            }

            if (_percent < 0)
                _percent = 0;
            if (_percent > 100)
                _percent = 100;


            return _percent;
        }
        /// <summary>
        /// All stderr read since the last StartConversion, kept for the error dialog.
        /// </summary>
        private String _output = "";
        /// <summary>
        /// Blocks until size characters arrive or stderr ends. Each chunk is appended to _output
        /// and written to the log file; the unsupported-input message sets ConvertError and shows a
        /// message box.
        /// </summary>
        public String GetOutput(int size)
        {

            char[] read = new char[size];
            int count = _processImages.StandardError.ReadBlock(read, 0, size);
            String res = new String(read, 0, count);
            _output += res;

            if (res.Contains("Unknown format is not supported as input format"))
            {
                _error = true;
                MessageBox.Show("Unsupported format.\n\nPlease convert your video", "Conversion error");

            }
            Log.WriteInFile(res);

            return res;
        }
        /// <summary>
        /// Non-blocking check. After exit it forces 100 percent and drains up to 4096 more
        /// characters. On a non-zero exit code it sets ConvertError and passes all collected stderr
        /// to ExceptionDlg.ShowModal.
        /// </summary>
        public bool IsConversionDone()
        {
            bool fin = _processImages.HasExited;
            if (fin)
            {
                _percent = 100;
                this.GetOutput(4096);
                if (_processImages.ExitCode != 0 )
                {
                    _error = true;
                    ExceptionDlg dlg = new ExceptionDlg("Movie Conversion Error", _output);
                    dlg.ShowModal();
                }
            }


            return fin;
        }
    }
}
