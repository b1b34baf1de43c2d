/*
 * Keeps an in-memory log string that Write appends timestamped lines to and Reset empties.
 * WriteInFile appends timestamped lines to a report file on the desktop, but only once
 * EnableLogFile has been called.
 */
using System;

namespace GalleNia.Tools
{
	class Log
	{
		static string _log = "";
		static bool _logFile = false;

		public static string Content { get { return _log; } }

		public static void Write(string s)
		{
			_log += DateTime.UtcNow.ToString() + " " + s + "\r\n";
		}

		public static void Reset()
		{
			_log = "";
		}

		public static void EnableLogFile()
		{
			_logFile = true;
		}

		public static void WriteInFile(string line)
		{
			if (!_logFile)
			{
				return;
			}

			line = DateTime.UtcNow.ToString() + " " + line + "\r\n";

			string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            string path = desktop + GeneralTool.Slash + "Launch_Report.txt";

			System.IO.File.AppendAllText(@path, line);
		}
	}
}
