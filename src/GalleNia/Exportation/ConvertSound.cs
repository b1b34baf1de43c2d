using System;
using System.Diagnostics;

namespace GalleNia.Exportation
{
	/// <summary>
	/// This class is the sound convertor. You need to specify the in filename, the out filename.
	/// Then you begin the conversion by the start. you have a method to get the percent of conversion
	/// and another one to know if the conversion is done or not.
	/// </summary>
	/// <returns></returns>
	internal class ConvertSound
	{
		#region Variables
		
		//	These String variables represent the filename of the in and out.
		#region string _inFilename;
		/// <summary>
		/// This String variable represent the inFilename.
		/// The variable can be write and read.
		/// The variable is necessary in this class, so without assigning a value to filename then
		/// the program .Start(); will return an exception. :)
		/// </summary>
		/// <returns></returns>
		private string _inFilename;
		#endregion
		#region string _outFilename;
		/// <summary>
		/// This String variable represent the outFilename.
		/// The variable can be write and read.
		/// The variable is necessary in this class, so without assigning a value to filename then
		/// the program .Start(); will return an exception. :)
		/// </summary>
		/// <returns></returns>
		private string _outFilename;
		#endregion
		
		//	This String variable holds the temporary path.
		#region string _startupPath;
		/// <summary>
		/// This String variable holds the temporary path.
		/// It's private variable beause we don't have to know what is the value(maybe better to
		/// know)
		/// </summary>
		/// <returns></returns>
		private string _startupPath;
		#endregion

		//	This Integer variable is necessary to save the percent of the conversion to not have
		//	to read it number times.
		#region int _percent;
		/// <summary>
		/// This Integer variable is necessary to save the percent of the conversion to not have
		/// to read it number times.
		/// It's private variable beause we don't have to know what is the value(maybe better to
		/// know)
		/// </summary>
		/// <returns></returns>
		private int _percent;
		#endregion

		//	This Process type variable is the process of the convert, in other words this variable
		//	is the command line ffmpeg.exe. So we can know if the convert is done and other
		//	that we want.
		#region Process _processConvertSound;
		/// <summary>
		/// This Process type variable is the process of the convert, in other words this variable
		/// is the command line ffmpeg.exe. So we can know if the convert is done and other
		/// that we want.
		/// It's private variable beause we don't have to know what is the value(maybe better to
		/// know)
		/// </summary>
		/// <returns></returns>
		private Process _processConvertSound;
		#endregion

		//	This boolean variable is to get the error code because each process has their own
		//	exit error code. Not the same than the others.
		#region bool _error;
		/// <summary>
		/// This boolean variable is to get the error code because each process has their own
		/// exit error code. Not the same than the others.
		/// It's private variable beause we don't have to know what is the value(maybe better to
		/// know)
		/// </summary>
		/// <returns></returns>
		private bool _error;
		#endregion

		/// <summary>
		/// This variable is for having the log on the command line of the convert.
		/// This variable must be not accessed. The log is read once and must not to be readed again.
		/// So that's why I've make a property pretty... :)
		/// </summary>
		private string _log = "";
		/// <summary>
		/// This variable gets the _log variable and close it to prevent the multiple acces of the log.
		/// This can only be read.
		/// </summary>
		public string Log
		{
			get
			{
				// Reading the log clears it, so each piece of output is returned only once.
				string string_ = _log;
				_log = "";
				return string_;
			}
		}

		/// <summary>
		/// This variable gets the _error variable.
		/// This can only be read.
		/// </summary>
		public bool ConvertError
		{
			get
			{
				return _error;
			}
		}

		public string InFilename
		{
			get
			{
				return _inFilename;
			}
			set
			{
				_inFilename = value;
			}
		}

		public string OutFilename
		{
			get
			{
				return _outFilename;
			}
			set
			{
				_outFilename = value;
			}
		}

		private static string FFMPEG = @"\ffmpeg.exe";
		private static string TMPDIR = @"\tmp_exp\";

		

		#endregion

		#region Constructor

		/// <summary>
		/// This is the constructor of the class.
		/// </summary>
		public ConvertSound()
		{
			// Getting the temporary path
			_startupPath = GeneralTool.GetTmpPath();

			// The tmp_exp folder is created under the temporary path if it is missing.
			if(!System.IO.Directory.Exists(_startupPath + TMPDIR))
				System.IO.Directory.CreateDirectory(_startupPath + TMPDIR);

			_processConvertSound = new Process();

			// UseShellExecute must be false for the stream redirection below to work.
			_processConvertSound.StartInfo.UseShellExecute = false;
			_processConvertSound.StartInfo.RedirectStandardOutput = true;
			_processConvertSound.StartInfo.RedirectStandardError = true;
			_processConvertSound.StartInfo.RedirectStandardInput = true;
			_processConvertSound.StartInfo.CreateNoWindow = true;
		}

		#endregion

		/// <summary>
		/// This method is the start of the conversion.
		/// If the filename hasn't specified in the _inFilename.Filename variable then the method
		/// will return an exception.
		/// </summary>
		public void StartConversion()
		{
			_error = false;

			_percent = 0;
			// Output is forced to 44100 Hz, 2 channels, signed 16-bit little-endian PCM, the
			// format Validate accepts. -y overwrites an existing output file, and the paths are
			// quoted so spaces survive. Without metadata and with +bitexact, ffmpeg writes no LIST
			// chunk before "data", so the samples start at byte 44 as clsWaveProcessor reads them.
			// ffmpeg opens the files itself, so the stored '\' paths get the system separator.
			_processConvertSound.StartInfo.Arguments = (" -i \"" + _inFilename + "\" -y -map_metadata -1 -fflags +bitexact -ar 44100 -ac 2 -acodec pcm_s16le -sample_fmt s16  \"" + _outFilename + "\"").Replace('\\', System.IO.Path.DirectorySeparatorChar);
			_processConvertSound.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
			// and start the process
			_processConvertSound.Start();
		}

        /// <summary>
        /// This method stops the convert.
        /// </summary>
        public void StopConversion()
        {
            try
            {
                // Kill throws if the process never started or has already exited; that exception
                // is ignored here.
                _processConvertSound.Kill();
                _processConvertSound.WaitForExit();
            }
            catch (Exception)
            {
            }
		}

		/// <summary>
		/// This method gets the percent of the conversion getting the output by GetOutput with
		/// the size(256 to be precise) and return the percentage.
		/// </summary>
		/// <returns></returns>
		public int GetPercentConversion()
		{
			// _percent is only set to 0 at start and 100 at exit, so this returns 0 until
			// IsConversionDone sees the process end.
			GetOutput(256);

			return _percent;
		}

		/// <summary>
		/// This method gets the log of the conversion. It reads the standard error stream of the
		/// converter process and appends what it reads to the log.
		/// </summary>
		/// <returns></returns>
		public string GetOutput(int size)
		{
			char[] charOut = new Char[size];

			// ReadBlock waits until size characters arrive or the stream ends. Draining stderr
			// also keeps the converter from stalling on a full pipe.
			int read = _processConvertSound.StandardError.ReadBlock(charOut, 0, size);
			string s = new string(charOut, 0, read);

			_log += s;

			return s;
		}

		/// <summary>
		/// This method gets the if the conversion is done. If the conversion is done then the 
		/// percentage is set to 100 then there is a last line of getting the output with size at
		/// 4096.
		/// </summary>
		/// <returns></returns>
		public bool IsConversionDone()
		{
			// After exit, up to 4096 more characters of remaining output are added to the log.
			bool result = _processConvertSound.HasExited;

			if(result)
			{
				_percent = 100;

				GetOutput(4096);
			}

			return result;
		}
	}
}
