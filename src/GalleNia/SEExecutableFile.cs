/*
 * Appends files to the end of an existing base file as records, each made of a tag string, a name,
 * a 32-bit length and the raw bytes. A trailer holding the start offset and the record count
 * follows the last record. Calls must come in order: InitForSave, then any number of Add calls,
 * then Save, which writes the trailer and closes the file.
 */
using System.Collections.Generic;

// Using
using System.IO;

namespace GalleNia
{
	internal class SEExecutableFile
	{
		private static int BUFFER_SIZE = 1024;

		private static string TAG_SE_COMPRESSED_FILE = "{SE_EXECUTABLE_FILE}";

		private string _baseFile;

		private BinaryWriter _bw;

		/// <summary>
		/// Offset of the first record, or -1 until the first Add; it goes into the trailer so the
		/// records can be found.
		/// </summary>
		private int _sp = -1;

		private int _nObj;

		private List<string> _alreadyAdded = new List<string>();

		//----------------------------------------------------------------------
		public SEExecutableFile(string baseFile)
		{
			_baseFile = baseFile;
		}

		//----------------------------------------------------------------------
		public void InitForSave()
		{
			// Opened in append mode, so writing starts at the current end of the base file.
			StreamWriter sw = new StreamWriter(_baseFile, true);
			_bw = new BinaryWriter(sw.BaseStream);

			_sp = -1;
			_nObj = 0;
			_alreadyAdded.Clear();
		}

		//----------------------------------------------------------------------
		private void WriteString(string s)
		{
			// The prefix counts chars, not bytes; each char goes through BinaryWriter's encoding,
			// UTF-8 by default.
			_bw.Write(s.Length);
			for (int i = 0; i < s.Length; ++i)
				_bw.Write(s[i]);
		}

		//----------------------------------------------------------------------
		public void Add(string name)
		{
			this.Add(name, name);
		}

		//----------------------------------------------------------------------
		public void Add(string filename, string name)
		{
			// Duplicates are matched on the stored name, not the source path, and are skipped
			// silently.
			foreach (string item in _alreadyAdded)
			{
				if (item == name)
					return;
			}

			_alreadyAdded.Add(name);

			StreamReader sr = new StreamReader(filename);
			BinaryReader br = new BinaryReader(sr.BaseStream);

			byte[] buffer = new byte[BUFFER_SIZE];
			int n = BUFFER_SIZE;
			int size = 0;


			if (_sp == -1)
				_sp = (int)_bw.BaseStream.Position;


			WriteString(TAG_SE_COMPRESSED_FILE);
			WriteString(name);

			// The first pass only counts bytes: for a 2500-byte file the reads return 1024, 1024
			// and 452, so size ends at 2500.
			while ((n = br.Read(buffer, 0, BUFFER_SIZE)) == BUFFER_SIZE)
			{
				size += n;
			}
			size += n;

			_bw.Write(size);

			br.BaseStream.Seek(0, SeekOrigin.Begin);

			while ((n = br.Read(buffer, 0, BUFFER_SIZE)) == BUFFER_SIZE)
			{
				_bw.Write(buffer);
			}

			// Writes the last partial chunk; when the size is a multiple of 1024 this read
			// returned 0 and nothing is written.
			_bw.Write(buffer, 0, n);


			br.Close();

			++_nObj;
		}

		//----------------------------------------------------------------------
		public void Save()
		{
			// The trailer is the last 8 bytes of the file: the start offset, then the record
			// count.
			_bw.Write(_sp);
			_bw.Write(_nObj);

			_bw.Close();
		}

	} // SEExecutableFile
} // GalleNia
