/*
 * Drives the external ffmpeg executable to probe a video and convert it into a size-capped ASF
 * file in a temporary folder, while also saving its first frames as PNG images. Analyze runs
 * ffmpeg once and parses its standard error text for frame size and duration, which later set the
 * output size and the progress percent. StartConversion launches two ffmpeg processes at once, one
 * for the movie and one for the preview frames. The caller then polls GetPercentConversion and
 * IsConversionDone, which read the converter's standard error, or calls StopConversion. InFilename
 * must be set first; skipping Analyze leaves size and duration at 0, giving a 512x512 output and a
 * progress of 0 until exit.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using GalleNia.Properties;
using GalleNia.Tools;

namespace GalleNia
{
	class FFMpegWrapper
	{
		/// <summary>
		/// Largest side, in pixels, of the converted video; ComputeOutSize scales larger sources
		/// down to it and uses it for any side that comes out as 0.
		/// </summary>
		static int  TEXTURESIZE = 512;

		// ffmpeg vars
		private static String FFMPEG	   = "\\ffmpeg.exe";
		/// <summary>
		/// Working folder under GetTmpPath, created by the constructor. Converted videos and
		/// preview frames go here. ffmpeg gets these paths as they are, so they use the system
		/// separator.
		/// </summary>
		private static String TMPDIR	   = Path.DirectorySeparatorChar + "tmp" + Path.DirectorySeparatorChar;
		
		/// <summary>
		/// Path ffmpeg actually reads: either the caller's path or the temp copy made by the
		/// InFilename setter.
		/// </summary>
		private   String _inFilename;
		private   String _outFilename;
		/// <summary>
		/// Output pattern for the preview frames; ffmpeg replaces its %d with the frame number,
		/// giving one PNG per extracted frame.
		/// </summary>
		private   String _outFilenameImage;
		private   String _startupPath;
		private   String _tmpPath;
		private   int    _bitrate;
		/// <summary>
		/// Source frame size parsed by Analyze; 0 when it could not be read.
		/// </summary>
		private   int    _w;
		private   int    _h;		// source video size
		/// <summary>
		/// Even output dimensions set by ComputeOutSize when a conversion starts.
		/// </summary>
		private   int    _wOut;
		private   int    _hOut;		// in video size
		/// <summary>
		/// Movie length in whole seconds from Analyze; 0 when it could not be parsed.
		/// </summary>
		private   int    _duration;
		/// <summary>
		/// Last computed progress; a poll that finds no time stamp leaves it as is.
		/// </summary>
		private   int    _percent;
		/// <summary>
		/// Runs the conversion itself; GetOutput reads its standard error synchronously for
		/// progress and error text.
		/// </summary>
		private   Process  _process;
		/// <summary>
		/// Runs the preview-frame extraction; its standard error is drained asynchronously once it
		/// has started.
		/// </summary>
		private   Process  _processImages;
		private   bool     _error;

		bool	 			_stopped;
        /// <summary>
        /// Collects every chunk GetOutput reads, so ShowErrorConversion can show the converter's
        /// whole log so far.
        /// </summary>
        String              _errorMsg;
        
		public bool WasStopped
		{ 
			get {return _stopped;}
		}

		// indique whether there is a conversion error
		public bool ConvertError
		{
			get { return _error; }
		}

		public bool EnableAudio
		{
			get { return _audio;}
			set { _audio = value; }
		}
		public int TotalLength
		{
			get {return _duration;}
		}
		public int Width
		{
			get {return _w;}
		}
		public int Height
		{
			get {return _h;}
		}
		public int OutWidth
		{
			get {return _wOut;}
		}
		public int OutHeight
		{
			get {return _hOut;}
		}
		public int Fps
		{
			get {return _fps;}
			set {_fps=value;}
		}
		public String Codec
		{
			get { return _codec; }
			set { _codec=value; }
		}
		public int BitRate
		{
			get { return _bitrate; }
			set { _bitrate=value; }
		}
		public String InFilename
		{
			get { return _inFilename; }
			set 
			{
				// When the file name holds extended Unicode characters, the file is copied into
				// the temp folder under a stripped name. That copy becomes the input, and the
				// getter returns the copy's path.
				if (GeneralTool.IsUnicodeExtended(GeneralTool.GetFilename(value)))
				{
					String strippedForUnicode = GeneralTool.StripUnicodeChar(GeneralTool.GetFilename(value));
					_inFilename = GeneralTool.GetTmpDir() + strippedForUnicode;
					GeneralTool.CopyFileOverwrite(value, _inFilename);
				}
				else
				{
					_inFilename = value;
				}
			}
		}
		public String OutFilename
		{
			get { return _outFilename; }
		}

		String _codec = "wmv2";
		int    _fps = 30;
		bool   _audio = true;

		public FFMpegWrapper()
		{
			_duration = 0;
			_w = 0;
			_h = 0;

			// Analyze looks for ffmpeg under this startup folder, while StartConversion uses
			// GeneralTool.GetAppDir.
			_startupPath = Application.StartupPath;
			_tmpPath = GeneralTool.GetTmpPath();

			// create the directory where we will work
			if (!Directory.Exists(_tmpPath + TMPDIR))
			{
				Directory.CreateDirectory(_tmpPath + TMPDIR);
			}

			// Only StartInfo is set here; StartConversion fills in the command lines. Standard
			// error is redirected so progress can be parsed, and no console window appears.
			_process = new Process();
			_process.StartInfo.UseShellExecute = false;
			_process.StartInfo.RedirectStandardOutput = true;
			_process.StartInfo.RedirectStandardError = true;
			_process.StartInfo.RedirectStandardInput = true;
			_process.StartInfo.CreateNoWindow = true;

			_processImages = new Process();
			_processImages.StartInfo.UseShellExecute = false;
			_processImages.StartInfo.RedirectStandardOutput = true;
			_processImages.StartInfo.RedirectStandardError = true;
			_processImages.StartInfo.RedirectStandardInput = true;
			_processImages.StartInfo.CreateNoWindow = true;
		}
		/// <summary>
		/// Builds both output paths from the input's bare name, prefixed with the current tick
		/// count so repeated conversions of one file get distinct names. Example: C:\v\clip.avi
		/// gives &lt;tmp&gt;\tmp\&lt;ticks&gt;_clip.wmv and
		/// &lt;tmp&gt;\tmp\&lt;ticks&gt;_clip_%d.png.
		/// </summary>
		void ComputeOutName()
		{
			String a = _inFilename;

			int n = _inFilename.LastIndexOf('.');
			if (n > 0)
				a = a.Substring(0, n);

			// remove path component
			int n1 = a.LastIndexOf('\\');
			int n2 = a.LastIndexOf('/');
			// A backslash takes precedence; the forward slash is used only when the name has no
			// backslash.
			if (n1 < 0)
				n1 = n2;
			if (n1 > 0)
				a = a.Substring(n1 + 1);
			a = GeneralTool.StripUnicodeChar(a);
            DateTime dt = System.DateTime.Now;
			_outFilename = _tmpPath + TMPDIR + dt.Ticks.ToString() + "_" + a + ".wmv";
			_outFilenameImage = _tmpPath + TMPDIR + dt.Ticks.ToString() + "_" + a + "_%d" + ".png";
			 
		}
		// analyze the movie file. Will indicate the size and the length in second
		public void Analyze()
		{
			_error = false;
			_errorMsg = "";
			// With only -i and no output, ffmpeg prints the stream description to standard error
			// and exits; the parsers below read that text.
			Process processAnalyze = new System.Diagnostics.Process();
			processAnalyze.StartInfo.UseShellExecute = false;
			processAnalyze.StartInfo.RedirectStandardOutput = true;
			processAnalyze.StartInfo.RedirectStandardError = true;
			processAnalyze.StartInfo.Arguments =  " -i \"" + _inFilename +  "\"" ;
			processAnalyze.StartInfo.FileName = _startupPath + FFMPEG;
			processAnalyze.StartInfo.CreateNoWindow = true;
			processAnalyze.Start();
			// Standard error is read to the end before WaitForExit, so a full pipe cannot stall
			// ffmpeg while this thread waits.
			String error = processAnalyze.StandardError.ReadToEnd();
            processAnalyze.WaitForExit();
            
            // An empty description means nothing usable was printed. A dialog then shows the
            // command line, exit code and any standard output, and the size and duration below
            // fall back to 0.
            if(error == "")
            {
                char[] chrCtn = new char[1024];
                int size = processAnalyze.StandardError.ReadBlock(chrCtn, 0, 1024);
                String res = new String(chrCtn, 0, size);
                error = res;
                String msg = "Error: " + error + "\n";
                msg = msg + "Output: " + processAnalyze.StandardOutput.ReadToEnd() + "\n" +
                "Command Line: " + processAnalyze.StartInfo.Arguments + "\n" +
                "Exit Code: " + processAnalyze.ExitCode + "\n";
                if(processAnalyze.HasExited)
                {
                    msg += "Has Exited: YES\n";
                }else
                {
                    msg += "Has Exited: NO\n";
                }
                ExceptionDlg errMsg = new ExceptionDlg("Unable to retrieve information for the movie", msg);
                errMsg.ShowModal();
            }
			processAnalyze.Close();

			// Both parsers read the same captured text, and each one resets only its own fields to
			// 0 when its marker is missing.
			GetVideoSize (error);
			GetDuration  (error);
		}
		void GetVideoSize(String error)
		{
            Log.WriteInFile("FFMpegWrapper::GetVideoSize");
            Log.WriteInFile("error"+error);
			// Expects a line such as "Video: h264, yuv420p, 640x480 [SAR 1:1 DAR 4:3], 25 fps". It
			// skips two comma fields after "Video:" and splits the third at 'x', giving 640 and
			// 480. Any missing marker sets the size to 0x0. Bracketed notes such as
			// "(High)" or "yuv420p(tv, bt709, progressive)" are dropped first, since they may hold
			// commas.
			int  n = error.IndexOf("Video:");
            Log.WriteInFile("n value:" + n.ToString());
			if (n < 0)
			{
				_w = 0;
				_h = 0;
				return;
			}

			error = System.Text.RegularExpressions.Regex.Replace(error.Substring(n), @"\([^()\n]*\)", "");
			n = error.IndexOf(',');
            Log.WriteInFile("_n value:" + n.ToString());
			if (n < 0)
			{
				_w = 0;
				_h = 0;
				return;
			}
			error = error.Substring(n+1);

			n = error.IndexOf(',');
            Log.WriteInFile("__n value:" + n.ToString());
			if (n < 0)
			{
				_w = 0;
				_h = 0;
				return;
			}
			error = error.Substring(n+1);

			n = error.IndexOf(',');
            Log.WriteInFile("___n value:" + n.ToString());
			if (n < 0)
			{
				_w = 0;
				_h = 0;
				return;
			}
			error = error.Substring(0, n).Trim();

			n = error.IndexOf('x');
            Log.WriteInFile("____n value:" + n.ToString());
			if (n < 0)
			{
				_w = 0;
				_h = 0;
				return;
			}
			_w = int.Parse(error.Substring(0, n).Trim());
            Log.WriteInFile("width:" + _w.ToString());
            int n2 = error.Length;
            Log.WriteInFile("n2 value:" + n.ToString());
            if (n2 < 0)
            {
                _w = 0;
                _h = 0;
                return;
            }

            // The height ends at '[' when an aspect note follows it, and otherwise runs to the end
            // of the field.
            int nc = error.IndexOf('[');
            Log.WriteInFile("nc value:" + n.ToString());
            if(nc!=-1)
            {
                _h = int.Parse(error.Substring(n + 1, nc - (n + 1)).Trim());
            }else
            {
                _h = int.Parse(error.Substring(n+1, n2-(n+1)).Trim());
            }
            Log.WriteInFile("height:" + _h.ToString());
		}

		/// <summary>
		/// Turns "Duration: HH:MM:SS.ff," into whole seconds and drops the fraction. Example:
		/// "Duration: 00:01:23.45, start: 0.000000" gives 0*3600+1*60+23 = 83. Any missing
		/// separator sets the duration to 0.
		/// </summary>
		void GetDuration(String error)
		{
			int  n = error.IndexOf("Duration:");
			if (n < 0)
			{
				_duration = 0;
				return;
			}

			String sub = error.Substring(n + 9);
			n = sub.IndexOf(',');
			if (n < 0)
			{
				_duration = 0;
				return;
			}
			sub = sub.Substring(0, n).Trim();
			n = sub.IndexOf(':');
			if (n < 0)
			{
				_duration = 0;
				return;
			}
			int  h = int.Parse(sub.Substring(0, n));

			sub = sub.Substring(n+1);
			n = sub.IndexOf(':');
			if (n < 0)
			{
				_duration = 0;
				return;
			}
			int  m = int.Parse(sub.Substring(0, n));

			sub = sub.Substring(n+1);
			n = sub.IndexOf('.');
			if (n < 0)
			{
				_duration = 0;
				return;
			}
			int  s = int.Parse(sub.Substring(0, n));

			_duration = h*3600+m*60+s;
		}

		/// <summary>
		/// Fits the source into a TEXTURESIZE square by scaling only the longer side, which keeps
		/// the aspect ratio, then makes both sides even. Example: 700x500 gives 512 and 512*500/700
		/// = 365, bumped to 366. A 0x0 size from a failed Analyze becomes 512x512.
		/// </summary>
		void ComputeOutSize()
		{
			int wout = _w;
			int hout = _h;

			if (wout > hout)
			{
				if (wout > TEXTURESIZE)
				{
					wout = TEXTURESIZE;
					hout = TEXTURESIZE * _h / _w;
				}
			}
			else
			{
				if (hout > TEXTURESIZE)
				{
					hout = TEXTURESIZE;
					wout = TEXTURESIZE * _w / _h;
				}
			}
			// ffmpeg is pretty annoying with this restriction...
			if (wout == 0)
				wout = TEXTURESIZE;
			if (hout == 0)
				hout = TEXTURESIZE;
					
			// (v/2)*2 equals v only when v is even, so an odd side is rounded up by one.
			if (wout != (wout/2)*2)
				wout += 1;
			if (hout != (hout/2)*2)
				hout += 1;
			_wOut = wout;
			_hOut = hout;
		}

		// start converting the movie file
		public void StartConversion()
		{
			ComputeOutName();
			_error = false;
			_stopped = false;
			_errorMsg = "";
			_percent = 0;
			ComputeOutSize();
			int  w = _wOut;
			int  h = _hOut;

			// do we use the audio track?
			String audioOptions = "";
			// -an drops the audio track; otherwise the audio is encoded with the wmav1 codec.
			if (!_audio)
				audioOptions = " -an ";
			else
				audioOptions = " -acodec wmav1 ";
            // -y overwrites the output and -s sets the size from ComputeOutSize. -b takes _bitrate
            // in kbit/s, -r sets the frame rate, and -f asf writes the ASF container whatever the
            // .wmv extension says.
            _process.StartInfo.Arguments =  " -i \"" + _inFilename +  "\"" +
											audioOptions +
											" -y" +
											" -s " + w.ToString() + "x" + h.ToString() +    
											" -b " + _bitrate.ToString() + "k" +  
											" -r " + _fps.ToString() +
											" -vcodec " + _codec +  
											" -f asf \"" + _outFilename + "\"";
			_process.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
            _process.Start();

			// The second process reads the same input at the same size and keeps only the first 5
			// frames, written through the %d pattern.
			_processImages.StartInfo.Arguments =  " -i \"" + _inFilename +  "\"" +
												" -y" +
												" -s " + w.ToString() + "x" + h.ToString() +    
												" -vframes 5" +       
												" \"" + _outFilenameImage + "\"";
			// grap the firt frames
			_processImages.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
			_processImages.Start();
			// Its standard error is consumed asynchronously so the redirected pipe cannot fill up
			// and block it; no handler reads those lines.
			_processImages.BeginErrorReadLine();
		}
		/// <summary>
		/// Kills both processes and waits for them. Any exception, such as one from a process that
		/// already exited, is ignored so the partial movie file is still deleted; the preview PNGs
		/// stay in place.
		/// </summary>
		public void StopConversion()
		{
			try
			{
				_stopped = true;
				_process.Kill();
				_processImages.Kill();
				_processImages.WaitForExit();
				_process.WaitForExit();
			}
			catch (Exception)
			{
			}
			if (_outFilename != null)
			{
				try
				{
					File.Delete(_outFilename);
				}
				catch (Exception)
				{
				}
			}
		}

		// returns the percent of conversion completed
		public int GetPercentConversion()
		{
			String s = GetOutput();
			// Reads the time after "time=" up to the dot, in seconds. Example: "time=00:00:41.20"
			// (ffmpeg 5.1; older builds print "time=41.20") with an 83 s duration gives
			// 41*100/83 = 49.
			int   n = s.IndexOf("time=");
			if (n > 0)
			{
				// The dot after the seconds ends the time stamp, and each ':'-separated part is
				// folded in base 60, so "00:00:41" gives 41.
				int n1 = s.IndexOf('.',n+5);
				if (n1 > 0)
				{
					int time = 0;
					foreach (String part in s.Substring(n+5, n1-(n+5)).Split(':'))
						time = time*60 + int.Parse(part);
					// When the duration is 0, the -1 is clamped to 0 below, so callers see 0.
					if (_duration == 0)					// movie length unavailable, return special value
						_percent = -1;
					else
						_percent = time*100/_duration;
				}
			}
			// prevent out of bounds values
			if (_percent < 0)
				_percent = 0;
			if (_percent > 100)
				_percent = 100;
			return _percent;
		}
		
		public String GetOutput()
		{
			// Reads from the current position of the converter's standard error, wherever earlier
			// calls stopped.
			return GetOutput(256);	// extract last 256 chars
		}
		public String GetOutput(int size)
		{
			// Declaring a character array ctn and passing size of the StdError Stream.
			char[] chrCtn = new char[size];

			// Declaring size and reading bolock from Start of the StdError Stream.
			int count = _process.StandardError.ReadBlock(chrCtn, 0, size);

			// res is used to contains the all data of StdError Stream.
			String res = new String(chrCtn, 0, count);
			
            _errorMsg = _errorMsg + res;
			// This message marks the conversion as failed and shows the error box at once, on
			// whichever thread is polling.
			if (res.Contains("Unknown format is not supported as input format"))
			{
				_error = true;
				ShowErrorConversion();
			}
			return res;
		}
		/// <summary>
		/// Once ffmpeg has exited, progress is forced to 100 and up to 4096 more characters are
		/// read so the collected log holds the final lines. A non-zero exit code then flags an
		/// error.
		/// </summary>
		public bool IsConversionDone()
		{
			bool  result = _process.HasExited;
			if (result == true)
			{
				_percent = 100;
				GetOutput(4096);
				if (_process.ExitCode != 0)
				{
					_error = true;
				}
			}
			return result;
		}
        
        /// <summary>
        /// Shows the three resource lines followed by everything GetOutput has collected so far.
        /// </summary>
        public void ShowErrorConversion()
        {
            String errorMsg = _errorMsg;
            MessageBox.Show
            (
                GalleNia.Properties.Resources.ConversionErrorConversion1 + "\n" + 
                GalleNia.Properties.Resources.ConversionErrorConversion2 + "\n\n" + 
                GalleNia.Properties.Resources.ConversionErrorConversion3 + "\n" + errorMsg,
                GalleNia.Properties.Resources.ConversionErrorTitle
            );
        }
	}
}
