/*
 * Packs media files into one .sef archive and unpacks them into an export directory. Saving runs
 * InitForSave, then Add for each file, then Save. Entries go to a .tmp file as a tag, a name, a
 * 64-bit size and the raw bytes, and Save appends a 12-byte trailer holding the offset of the
 * first entry and the entry count. Save then rotates up to three backups and moves the .tmp into
 * place. Load reads the trailer, seeks to the first entry and writes each entry into the export
 * directory. It returns 1 on success, 0 when the name lacks .sef or a file or directory is not
 * found, and 2 when the contents are damaged.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using GalleNia.SEControls;

namespace GalleNia.DataHandling
{
    class SECompressedFile
    {
        private static int BUFFER_SIZE = 1024;

        private static string TAG_SE_COMPRESSED_FILE = "{SE_COMPRESSED_FILE}";

        /// <summary>
        /// Creates the export directory up front so Load can write into it.
        /// </summary>
        public SECompressedFile(string baseFile, string exportDir)
        {
            _baseFile = baseFile;
            _baseFileTmp = baseFile + ".tmp";
            _exportDir = exportDir;

            if (Directory.Exists(_exportDir) == false)
            {
                Directory.CreateDirectory(_exportDir);
            }
        }

        /// <summary>
        /// Must run before Add or Save. It opens the .tmp for writing, replacing any earlier one,
        /// and resets the first-entry offset, the count and the list of names.
        /// </summary>
        public void InitForSave()
        {
            StreamWriter sw = new StreamWriter(_baseFileTmp, false);

            _bw = new BinaryWriter(sw.BaseStream);
            // -1 means no entry has been written yet; Load seeks to 0 when it reads a negative
            // offset.
            _sp = -1;

            _nObj = 0;

            _alreadyAdded.Clear();
        }

        public void Add(String filename)
        {
            int slashPos = filename.LastIndexOf('/');
            int antiPos = filename.LastIndexOf('\\');

            // The last separator of either kind: under mono, media paths mix '/' and '\'.
            if (slashPos < antiPos)
                slashPos = antiPos;

            string name = filename.Substring(slashPos + 1);

            Add(filename, name);
        }


        /// <summary>
        /// Names are compared as bare file names, so a second file with the same name from another
        /// directory is skipped and only the first is stored.
        /// </summary>
        public void Add(String filename, string name)
		{
			foreach(string fName in _alreadyAdded)
			{
				if(fName == name)
				{
					// already exists
					return;
				}
			}

			_alreadyAdded.Add(name);   


            // The source is read twice: once to count its bytes and once to copy them after the
            // size has been written. For a 2500-byte file the count loop reads 1024, 1024 and 452,
            // giving 2500, and the copy writes two full buffers and then 452 bytes.
            using (StreamReader sr = new StreamReader(filename))
            {
                using (BinaryReader br = new BinaryReader(sr.BaseStream))
                {
                    byte[] buffer = new byte[BUFFER_SIZE];
                    int len = BUFFER_SIZE;

                    long size = 0;

                    // The offset of the first entry is recorded once, before that entry's tag is
                    // written.
                    if (_sp == -1)
                    {
                        _sp = _bw.BaseStream.Position;
                    }

                    // BinaryWriter writes each string with a length prefix, which Load's
                    // ReadString expects.
                    _bw.Write(TAG_SE_COMPRESSED_FILE);
                    _bw.Write(name);

                    while ((len = br.Read(buffer, 0, BUFFER_SIZE)) == BUFFER_SIZE)
                    {
                        size += len;
                    }

                    size += len;

                    _bw.Write(size);

                    br.BaseStream.Seek(0, SeekOrigin.Begin);

                    while ((len = br.Read(buffer, 0, BUFFER_SIZE)) == BUFFER_SIZE)
                    {
                        _bw.Write(buffer);
                    }

                    _bw.Write(buffer, 0, len);

                    br.Close();
				}
			}

            _nObj++;
        }

        /// <summary>
        /// Writes the trailer as 8 bytes of offset followed by 4 bytes of count; Load reads it from
        /// 12 bytes before the end.
        /// </summary>
        public void Save()
        {
            _bw.Write(_sp);
            _bw.Write(_nObj);

            _bw.Close();

			// Backups rotate oldest first (.bak2 to .bak3, .bak to .bak2, the current file to
			// .bak), so each move has a free target. Only then does the .tmp take the file's name.
			if (File.Exists(_baseFile + ".bak2"))
			{
				if (File.Exists(_baseFile + ".bak3"))
				{
					GeneralTool.DeleteFile(_baseFile + ".bak3");
				}

				File.Move(_baseFile + ".bak2", _baseFile + ".bak3");
			}

			if (File.Exists(_baseFile + ".bak"))
			{
				if (File.Exists(_baseFile + ".bak2"))
				{
					GeneralTool.DeleteFile(_baseFile + ".bak2");
				}

				File.Move(_baseFile + ".bak", _baseFile + ".bak2");
			}
			
			if (File.Exists(_baseFile))
			{
				if (File.Exists(_baseFile+".bak"))
				{
					GeneralTool.DeleteFile(_baseFile + ".bak");
				}

				File.Move(_baseFile, _baseFile + ".bak");
			}
			
			File.Move(_baseFileTmp, _baseFile);
        }

        public int Load()
        {
            return Load(null, 0);
        }

        /// <summary>
        /// dlg and max drive an optional progress display; with dlg null, no progress is shown.
        /// </summary>
        public int Load(SEWaitDialog dlg, int max)
        {
            try
            {
				if (_baseFile.ToLower().EndsWith(".sef") == false)
				{
					MainForm.Instance().DisplayError(Properties.Resources.NotASefFile);
					return 0;
				}

			    GeneralTool.CleanGC();
                using (StreamReader sr = new StreamReader(_baseFile))
                {
                    using (BinaryReader br = new BinaryReader(sr.BaseStream))
                    {
                        // A file shorter than 12 bytes makes this seek throw, which falls into the
                        // general catch and returns 2.
                        br.BaseStream.Seek(-12, SeekOrigin.End);

                        long spCompressedFile = br.ReadInt64();
                        int nObj = br.ReadInt32();

                        if (spCompressedFile < 0)
                        {
                            br.BaseStream.Seek(0, SeekOrigin.Begin);
                        }
                        else
                        {
                            br.BaseStream.Seek(spCompressedFile, SeekOrigin.Begin);
                        }

                        for (int i = 0; i < nObj; i++)
                        {
                            string tag = br.ReadString();

                            if (tag == TAG_SE_COMPRESSED_FILE)
                            {
                                string name = br.ReadString();

                                // Each entry name, resolved against the export directory, must
                                // stay inside it. A name such as ../x.png resolves outside, and
                                // the load stops with 2.
                                string exportRoot = Path.GetFullPath(_exportDir).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                                if (Path.GetFullPath(Path.Combine(_exportDir, name)).StartsWith(exportRoot, StringComparison.OrdinalIgnoreCase) == false)
                                {
                                    return 2;
                                }

                                // An existing file is made writable and deleted first. Any failure
                                // here is ignored, and the StreamWriter below then opens the path
                                // with overwrite.
                                try
                                {
                                    if (System.IO.File.Exists(_exportDir + "/" + name))
                                    {
										System.IO.File.SetAttributes(_exportDir + "/" + name, System.IO.FileAttributes.Normal);
										System.IO.File.Delete(_exportDir + "/" + name);
                                    }
                                }
                                catch (Exception)
                                {
                                    // Do nothing
                                }

                                using (StreamWriter sw = new StreamWriter(_exportDir + "/" + name, false))
                                {
                                    // The stream is left to sw, whose Dispose flushes it before closing it.
                                    using (BinaryWriter bw = new BinaryWriter(sw.BaseStream, System.Text.Encoding.UTF8, true))
                                    {

                                        Int64 size = br.ReadInt64();

                                        bw.Write(br.ReadBytes((int)size), 0, (int)size);
                                    }         
                                }
                            }
                            else
                            {
                                br.Close();
                                sr.Close();
                                sr.Dispose();

                                return 2;
                            }

                            if (dlg != null)
                            {
                                // Progress is i*max/nObj in integer math; for example, i=5,
                                // max=100 and nObj=20 give 25. nObj is at least 1 inside the loop,
                                // so the division never sees zero.
                                int p = (int)(i * max) / nObj;
                                dlg.UpdateDisplay(p);
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }

                        // A truncated file can still end in 12 bytes that read as a trailer: the
                        // entries of a whole file end where its trailer starts.
                        if (br.BaseStream.Position != br.BaseStream.Length - 12)
                        {
                            return 2;
                        }

                        br.Close();
                        sr.Close();
                        sr.Dispose();
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            catch (IOException e) when (e is FileNotFoundException || e is DirectoryNotFoundException)
            {
                MainForm.Instance().DisplayError(e.Message);
                return 0;
            }
            catch (Exception)
            {
                // A truncated or damaged file fails in many ways while it is read (end of stream,
                // a seek out of range, an entry shorter than its size).
                return 2;
            }

            return 1;
        }

        private string _baseFile;
        private string _baseFileTmp;
        private string _exportDir;

        private List<string> _alreadyAdded = new List<string>();

        private BinaryWriter _bw;

        private int _nObj;
        private Int64 _sp = -1;
    }
}
