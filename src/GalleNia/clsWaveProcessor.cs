using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace GalleNia
{
    /// <summary>
    /// Summary description for clsWaveProcessor.
    /// </summary>
    public class clsWaveProcessor
    {
        // stereo wav file
        private const short CHNL = 2;
        // Sample rate 44100 Hz
        private const int SMPL_RATE = 44100;
        // Bit per sample
        private const int BIT_PER_SMPL = 16;
        private const short FILTER_FREQ_LOW = -10000;
        private const short FILTER_FREQ_HIGH = 10000;
        // size of the work buffer
        private const int SIZE_WORK_BUFFER = 10485760; // 1024 * 1024 * 10

        // file size
        public int Length;
        // no of channels
        public short Channels;
        // Sample Rate
        public int SampleRate;
        // size of the data that follows
        public int DataLength;
        // number of bits per sample
        public short BitsPerSample;
        // maximum audio level!
        public ushort MaxAudioLevel;

        // for GetWAVEDataStepByStep function and WriteWAVEDataStepByStep function
        private System.IO.FileStream _fsWriteWAVEData;
        private System.IO.BinaryWriter _bwWriteWAVEData;

		/// <summary>
		/// Parse the Wav Header
		/// </summary>
		/// <param name="strPath"></param>
		/// <returns></returns>
        private bool WaveHeaderIN(string strPath)
        {
            // Reads only the fields of a canonical 44-byte header, at fixed offsets: channels at
            // 22, sample rate at 24 and bits per sample at 34. Any extra chunk before the data
            // would shift these values and DataLength.
            if (strPath == null) strPath = "";
            if (strPath == "")
                return false;

            // The stream is opened outside the try, so a missing or locked file throws to the
            // caller instead of returning false.
            System.IO.FileStream fs = new System.IO.FileStream(strPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader br = new System.IO.BinaryReader(fs);

            try
            {
                Tools.Log.WriteInFile("whi1");
                // This is the RIFF size convention: the file length minus the 8 bytes of "RIFF"
                // and the size field itself.
                Length = (((int)fs.Length) - 8);
                Tools.Log.WriteInFile("whi2");

                fs.Position = 22;
                Tools.Log.WriteInFile("whi3");
                Channels = br.ReadInt16();
                Tools.Log.WriteInFile("whi4");

                fs.Position = 24;
                Tools.Log.WriteInFile("whi5");
                SampleRate = br.ReadInt32();
                Tools.Log.WriteInFile("whi6");

                fs.Position = 34;
                Tools.Log.WriteInFile("whi7");
                BitsPerSample = br.ReadInt16();
                Tools.Log.WriteInFile("whi8");

                // Everything after the 44-byte header is taken as sample data, so a 1000044-byte
                // file gives 1000000.
                DataLength = (int)fs.Length - 44;
                Tools.Log.WriteInFile("whi9");

            }
            catch (Exception ex)
            {
                Tools.Log.WriteInFile("Exception in WaveHeaderIn");
                Tools.Log.WriteInFile("path:" + strPath);
                Tools.Log.WriteInFile("msg:" + ex.Message);
                Tools.Log.WriteInFile("src:" + ex.Source);
                Tools.Log.WriteInFile("stack trace" + ex.StackTrace);
                return false;
            }
            finally
            {
                br.Close();
                fs.Close();
            }
            return true;

        }
        /// <summary>
        /// Output a WAV header to a System.IO.FileStream
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        private bool WaveHeaderOUT(string strPath)
        {

            if (strPath == null) strPath = "";
            if (strPath == "")
                return false;

            // FileMode.Create truncates an existing file, so the header must be written before any
            // data. Callers then reopen the file with Append so the samples follow byte 44.
            System.IO.FileStream fs = new System.IO.FileStream(strPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);

            // The fields written below add up to exactly 44 bytes. For 44100 Hz, 16 bits and 2
            // channels, the byte rate is 176400 and the block align is 4.
            try
            {
                // Positionne le pointeur au début du fichier
                fs.Position = 0;

                // "RIFF"
                bw.Write(new char[4] { 'R', 'I', 'F', 'F' });
                // File size - 8
                bw.Write(Length);
                // "WAVEfmt "
                bw.Write(new char[8] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                // 16 = PCM
                bw.Write((int)BIT_PER_SMPL);
                // 1 = No compression
                bw.Write((short)1);
                // 1 = one audio Channel   2 = Stereo
                bw.Write(this.Channels);
                // sample rate in Hz
                bw.Write(this.SampleRate);
                // Byte per seconds :  (SampleRate * BitsPerSample * Channels) / 8.
                bw.Write((int)(SampleRate * ((BitsPerSample * Channels) / 8)));
                // Block align :   accurate audio position = data size / BlockAlign
                // BlockAlign = (BitsPerSample * Channels) / 8
                bw.Write((short)((BitsPerSample * Channels) / 8));
                // Bits per sample
                bw.Write((short)BitsPerSample);
                // "Data"
                bw.Write(new char[4] { 'd', 'a', 't', 'a' });
                // Data size
                bw.Write(DataLength);
            }
            catch
            {
                // Problème
                return false;
            }
            finally
            {
                bw.Close();
                fs.Close();
            }
            return true;

        }
        /// <summary>
        /// Validate a Wav file 16 bit stereo 44.1 Khz
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public bool Validate(string strPath)
        {
            if (strPath == null) strPath = "";
            if (strPath == "")
                return false;

            // A fresh instance is used so this object's fields stay untouched. The result of
            // WaveHeaderIN is not checked: after a failed read, the unread fields stay 0 and fail
            // the checks below.
            clsWaveProcessor clsWav = new clsWaveProcessor();
            clsWav.WaveHeaderIN(strPath);

            if (clsWav.BitsPerSample != BIT_PER_SMPL) return false;
            if (clsWav.Channels != CHNL)  return false;
            if (clsWav.SampleRate != SMPL_RATE) return false;

            return true;

        }
        /// <summary>
        /// Are both wav files the same sample size, channels etc?
        /// Only check really the important ones. samples per second
        /// and channels
        /// </summary>
        /// <param name="Wave1"></param>
        /// <param name="Wave2"></param>
        /// <returns></returns>
        private bool Compare(ref clsWaveProcessor Wave1, ref clsWaveProcessor Wave2)
        {
            // Only the format is compared; the lengths may differ.
            if (Wave1.Channels != Wave2.Channels)
                return false;
            if (Wave1.BitsPerSample != Wave2.BitsPerSample)
                return false;
            if (Wave1.SampleRate != Wave2.SampleRate)
                return false;
            return true;
        }

        /// <summary>
        /// Change Volume for specific WAV file
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="booIncrease"></param>
        /// <param name="shtPcnt"></param>
        public static bool ChangeVolume(string strPath, bool booIncrease, short shtPcnt)
        {
            // The work runs on a fresh instance because the step-by-step writer is kept in
            // instance fields.
            clsWaveProcessor cls = new clsWaveProcessor();
            return cls.InternChangeVolume(strPath, booIncrease, shtPcnt);
        }

        /// <summary>
        ///  Change Volume for specific WAV file
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="booIncrease"></param>
        /// <param name="shtPcnt"></param>
        private bool InternChangeVolume(string strPath, bool booIncrease, short shtPcnt)
        {
            if (strPath == null) strPath = "";
            if (strPath == "")
                return false;
            // Percentages above 100 are refused.
            if (shtPcnt > 100)
                return false;

            clsWaveProcessor clsWAVIn = new clsWaveProcessor();
            clsWaveProcessor clsWAVOut = new clsWaveProcessor();

            clsWAVOut.DataLength = clsWAVOut.Length = 0;

            // Get Header from wave file
            if (clsWAVIn.WaveHeaderIN(strPath) == false)
                return false;

            clsWAVOut.DataLength = clsWAVIn.DataLength;
            clsWAVOut.Length = clsWAVIn.Length;
            clsWAVOut.BitsPerSample = clsWAVIn.BitsPerSample;
            clsWAVOut.Channels = clsWAVIn.Channels;
            clsWAVOut.SampleRate = clsWAVIn.SampleRate;

            // The work buffer is 10485760 bytes, a multiple of 4, so each full read ends on a
            // whole 16-bit stereo frame.
            byte[] arrBuffer = new byte[SIZE_WORK_BUFFER];

            // Lecture du fichier Wavefichier WAV PCM 16 bits stéréo 44.1 Khz
            // Méthode comme MIX min frame par frame.
            FileStream fs = InitGetWAVEData(strPath);
            // The data size is measured from the file rather than taken from the header, and the
            // output header uses this measured size.
            long nbLus = GetWAVEDataLength(fs); // le nb de bytes restaurant à lire.
            clsWAVOut.DataLength = (int)nbLus; // le Data Length est le même mais on le calcul realité.
            // The header goes first, because WaveHeaderOUT truncates the file and would drop any
            // data appended before it.
            clsWAVOut.WaveHeaderOUT(strPath + ".volume.tmp");

            // en écriture
            InitWriteWAVEData(strPath + ".volume.tmp");
            long boucle = 0;
            while (boucle < nbLus)
            {
                int i;
                int bufferLu;
                // le nb de byte lu est une multiple de 2 sinon problème !!!!!!!!
                bufferLu = GetWAVEDataStepByStep(fs, ref arrBuffer, boucle);
                boucle += bufferLu;

                // The loop steps by 2 bytes, one 16-bit sample at a time. The buffer is changed in
                // place and then written out.
                for (i = 0; i < bufferLu; i += 2)
                {
                    // convertir en 2 complement les 2 bytes
                    short shBF;
                    shBF = ComplementToSigned(ref arrBuffer, i);

                    // Faire la manip de volume
                    try
                    {
                        // For example, sample 1000 with shtPcnt 25 gives 250, so an increase
                        // yields 1250 and a decrease yields 750.
                        short shtVar = System.Convert.ToInt16((int)shBF * shtPcnt / 100);

                        if (booIncrease)
                        {
                            // A louder sample that leaves the 16-bit range is clipped to its limit.
                            shBF = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, shBF + shtVar));
                        }
                        else
                        {
                            shBF -= shtVar;
                        }

                    }
                    catch
                    {
                        // If the scaled amount does not fit a short, Convert throws and the sample
                        // is restored unchanged.
                        shBF = ComplementToSigned(ref arrBuffer, i);
                    }

                    // Poser sur le buffer out...
                    byte[] outBuf = SignedToComplement(shBF);
                    arrBuffer[i] = outBuf[0];
                    arrBuffer[i + 1] = outBuf[1];
                } // fin loop for
                WriteWAVEDataStepByStep(ref arrBuffer, bufferLu);
            }

            // Both streams must be closed before the delete and move below, because the files are
            // still open.
            CleanGetWAVEData(fs);
            CleanWriteWAVEData();

            // Detruire le fichier input WAV ici faut copier le tmp sur le fichier input
            System.IO.File.Delete(strPath);
            // The original is deleted first because File.Move does not overwrite an existing file.
            System.IO.File.Move(strPath + ".volume.tmp", strPath);

            // fin de travail => Garbage collection.
            arrBuffer = null;

            return true;
        }

        //added fadeIn and fadeOut to use in effects
        public bool WaveMixEx(string strPath, string strMixPath, int start, int duration, bool loop, bool fadeIn, bool fadeOut)
        {
            if (strPath == null) strPath = "";
            if (strPath == "")
                return false;

            if (strMixPath == null) strMixPath = "";
            if (strMixPath == "")
                return false;
            // Mixes strMixPath into strPath in place, from start for duration milliseconds. The
            // output keeps strPath's header and data size; only the samples inside the window
            // change.
            clsWaveProcessor wave1 = new clsWaveProcessor();
            clsWaveProcessor wave2 = new clsWaveProcessor();
            clsWaveProcessor wavefinal = new clsWaveProcessor();

            wave1.DataLength = wave2.Length = 0;
            // Get Header from wave file
            if (wave1.WaveHeaderIN(strPath) == false)
                return false;
            if (wave2.WaveHeaderIN(strMixPath) == false)
                return false;
			
            int max = wave1.GetSoundLength();
            // The window is clipped to the end of the main sound. With a 60000 ms file and start
            // 50000, a duration of 20000 becomes 10000; a start past the end mixes nothing.
            if (start > max)
                start = max;
            if (start + duration > max)
                duration = max - start;

            // With fade out, the window grows by 5000 ms, so the fade over the last 5000 ms of the
            // window falls after the requested end.
            if (fadeOut)
                duration = duration + 5000;

            wavefinal.DataLength = wave1.DataLength;
            wavefinal.Length = wave1.Length;
            wavefinal.BitsPerSample = wave1.BitsPerSample;
            wavefinal.Channels = wave1.Channels;
            wavefinal.SampleRate = wave1.SampleRate;
            byte[] bufWave1 = new byte[SIZE_WORK_BUFFER]; // 1048576*10 = 10 Mb en cache
            byte[] bufWave2 = new byte[SIZE_WORK_BUFFER];
            // Lecture du fichier Wave
            // fichier WAV PCM 16 bits stereo 44.1 Khz
            // Méthode comme MIX frame par frame.

            FileStream fs1 = InitGetWAVEData(strPath);
            FileStream fs2 = InitGetWAVEData(strMixPath);

            // en écriture
            wavefinal.WaveHeaderOUT(strPath + ".tmp");
            InitWriteWAVEData(strPath + ".tmp");

            // calcul des offsets en nb de bytes
            long nbLus1 = GetWAVEDataLength(fs1); // le nb de bytes restaurant à lire.
            long nbLus2 = GetWAVEDataLength(fs2); // le nb de bytes restaurant à lire.
            // Millisecond positions become byte offsets in the data. At 44100 Hz, 16 bits and
            // stereo, 1000 ms is 176400 bytes.
            int buf1Pos = wavefinal.GetBufferPos(start);
            int buf1Len = wavefinal.GetBufferPos(duration);

            Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - copy beginning");
            long boucle1 = 0;
            // Copies the main sound unchanged up to the window start. The last chunk is cut so
            // that exactly buf1Pos bytes are written; with start 0, nothing is copied.
            while (boucle1 < buf1Pos)
            {
                int buf1Lus = GetWAVEDataStepByStep(fs1, ref bufWave1, boucle1);
                boucle1 += buf1Lus;
                if (boucle1 >= buf1Pos)
                    buf1Lus = (int)(buf1Pos + buf1Lus - boucle1);
                WriteWAVEDataStepByStep(ref bufWave1, buf1Lus);
                Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - copy beginning - " + boucle1 + " - " + buf1Pos + " - " + buf1Lus);
            }

            Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - copy end");

            // boucle2 walks the main data from the window start; boucle3 walks the mixed-in data
            // from its beginning.
            long boucle2 = buf1Pos;
            long boucle3 = 0;
            bool lastLoop = false;

            while (boucle2 < buf1Pos + buf1Len && !lastLoop)
            {
                int buf1Lus = GetWAVEDataStepByStep(fs1, ref bufWave1, boucle2);
                int buf2Lus = GetWAVEDataStepByStep(fs2, ref bufWave2, boucle3);
                Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - copy middle " + buf1Lus + " - " + buf2Lus);
                Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - copy middle KK " + boucle2 + " - " + (buf1Pos + buf1Len) + " - " + lastLoop);
                // Only as many bytes as both reads returned are processed, so index i stays inside
                // valid data in both buffers.
                if (buf2Lus < buf1Lus)
                {
                    buf1Lus = buf2Lus;
                }
                // A zero count means one of the files has ended. The loop stops, and the tail loop
                // copies what remains of the main sound.
                if (buf1Lus == 0)
                    lastLoop = true;
                for (int i = 0; i < buf1Lus; i += 2) // on progress and on 16 bits
                {
                    // convertir en 2 complement les 16 bytes
                    short one = ComplementToSigned(ref bufWave1, i);
                    short two = ComplementToSigned(ref bufWave2, i);

                    // This is the time in ms of this sample, measured from the window start.
                    int cur = wavefinal.GetTimeFromData((int)(i + boucle2));
                    cur = cur - start;

                    if (fadeIn)
                    {
                        // Linear fade in over the first 5000 ms: at cur 2500 the mixed-in sample
                        // is halved.
                        if (cur < 5000)
                            two = (short)((float)two * cur / 5000.0);
                    }
                    if (fadeOut)
                    {
                        // Linear fade out over the last 5000 ms of the window: at duration - 1000
                        // the mixed-in sample keeps a fifth of its level.
                        if (cur > duration - 5000)
                            two = (short)(two * ((float)duration - (float)cur) / 5000.0);
                    }

                    // A sum outside the 16-bit range is clipped to the nearest limit.
                    short sh = (one + two) < 0 ? short.MinValue : short.MaxValue;
                    if ((one + two) >= short.MinValue && (one + two) <= short.MaxValue)
                        sh = System.Convert.ToInt16(one + two);
                    // A chunk can run past the window end. Those samples keep the main sound
                    // alone, so the mix ends exactly at buf1Pos + buf1Len.
                    if (boucle2 + i >= buf1Pos + buf1Len)
                        sh = one;

                    byte[] outBufWav1 = SignedToComplement(sh);
                    bufWave1[i] = outBufWav1[0];
                    bufWave1[i + 1] = outBufWav1[1];

                }// fin loop for
                // Both offsets advance by the same count, so the two sounds stay aligned sample by
                // sample.
                boucle2 += buf1Lus;
                boucle3 += buf1Lus;
                // With loop, the mixed-in sound restarts from its beginning once its end is
                // reached. Without loop, the next read returns 0 and ends the loop.
                if (loop && boucle3 >= nbLus2)
                    boucle3 = 0;
                WriteWAVEDataStepByStep(ref bufWave1, buf1Lus);
                Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - copy middle OO " + boucle2 + " - " + boucle3 + " - " + nbLus2 + " - " + nbLus1);
            } // fin loop while
			
			// The tail copy resumes where the mix loop stopped. This can be past the window end,
			// because the last chunk was written whole.
			boucle1 = boucle2;
			Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - copy end "+boucle1+" - "+nbLus1);
            while (boucle1 < nbLus1)
            {
                int buf1Lus = GetWAVEDataStepByStep(fs1, ref bufWave1, boucle1);
                boucle1 += buf1Lus;
                WriteWAVEDataStepByStep(ref bufWave1, buf1Lus);
                Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - copy end loop "+boucle1+" - "+buf1Lus);
            }

            Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - clean " );
            // The streams are closed before the file swap below.
            CleanGetWAVEData(fs1);
            CleanGetWAVEData(fs2);
            CleanWriteWAVEData();
            Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - delete and move " );

            // Detruire le fichier input WAV ici faut copier le tmp sur le fichier input
            System.IO.File.Delete(strPath);
            System.IO.File.Move(strPath + ".tmp", strPath);
            Tools.Log.WriteInFile("clsWaveProcessor::WaveMixEx - leaving " );
            return true;
        }

        public bool WaveMix(string strPath, string strMixPath, int start, int duration)
        {
            return WaveMixEx(strPath, strMixPath, start, duration, false, false, false);
        } 
        
        //get actual sound length
        private int GetSoundLength()
        {
            // Converts bytes to ms: 176400 bytes at 44100 Hz, 16 bits, stereo gives 176400 * 8000
            // / 1411200 = 1000. The long factors keep DataLength * 8000 from overflowing int. A
            // header with a zero field makes the divisor 0.
            return ((int)(DataLength * 8L * 1000L / (BitsPerSample * SampleRate * Channels)));
        }

        //set sound length
        private void SetSoundLength(int ms)
        {
            // This is the inverse of GetSoundLength: 1000 ms gives 176400 bytes.
            int newSize = GetBufferPos(ms);
            DataLength = newSize;
            Length = DataLength + 44;
        }
        //get buffer position in the sound data
        private int GetBufferPos(int ms)
        {
            // Whole sample frames only, so an offset never falls inside a frame: 3 ms at 44100 Hz
            // is 132 frames, 528 bytes.
            return (int)((long)SampleRate * ms / 1000L) * (BitsPerSample / 8) * Channels;
        }

        //get time in ms where in given index in buffer
        private int GetTimeFromData(int index)
        {
            // index * 8000L is computed as long, so large offsets do not overflow before the
            // division.
            return (int)(index * 8000L / ((long)BitsPerSample * (long)SampleRate * Channels));
        }

        //crop sound file to specified size
        public static void Crop(string strFile, int ms, bool loop, bool onlyloop)
        {
            // Crops or loops strFile in place to ms milliseconds. onlyloop skips plain cropping
            // even when the sound is long enough.
            clsWaveProcessor cls1 = new clsWaveProcessor();
            clsWaveProcessor cls2 = new clsWaveProcessor();

            cls2.DataLength = 0;
            cls2.Length = 0;
            // Get Header from wave file
            if (cls1.WaveHeaderIN(strFile) == false)
                return;

            cls2.BitsPerSample = cls1.BitsPerSample;
            cls2.Channels = cls1.Channels;
            cls2.SampleRate = cls1.SampleRate;
            cls2.SetSoundLength(ms); // set on header the size in ms

            // Get data
            FileStream fs = new FileStream(strFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            // The whole data is read into memory first, because WaveHeaderOUT below truncates this
            // same file.
            byte[] data = new byte[fs.Length - 44];
            fs.Position = 44;
            fs.Read(data, 0, data.Length);
            fs.Close();

            // save the wav output file first
            cls2.WaveHeaderOUT(strFile);

            // Append places the samples after the 44-byte header just written.
            System.IO.FileStream fso = new System.IO.FileStream(strFile, System.IO.FileMode.Append, System.IO.FileAccess.Write);
            System.IO.BinaryWriter w = new System.IO.BinaryWriter(fso);

            int max = cls1.GetSoundLength();
            int size = (int)ms;
            // If the sound is at least ms long, only its first ms worth of bytes is written,
            // capped at the data size.
            if (max >= size && onlyloop == false)
            {
                int buffer = cls2.GetBufferPos(ms);
                if (buffer > data.Length)
                    buffer = data.Length;
                w.Write(data, 0, buffer);
            }
            else if (loop)
            {
                int start = 0;
                int size1 = data.Length;
                int size2 = cls2.GetBufferPos(ms);
                // Whole copies are written while another one fits, then a partial copy fills up to
                // size2. For example, 3 s of data looped to 7 s writes two full copies and 1 s of
                // a third.
                while (start + size1 < size2)
                {
                    w.Write(data, 0, size1);
                    start += size1;
                }
                w.Write(data, 0, size2 - start);
            }
            else
            {
                // The shorter sound is followed by silence up to the ms the header states.
                w.Write(data, 0, cls1.GetBufferPos(max));
                w.Write(new byte[Math.Max(0, cls2.DataLength - cls1.GetBufferPos(max))]);
            }
            w.Close();
            fso.Close();
        }

		//create empty wav file 
		public static void CreateEmptyWav(string strOutFile, int ms)
		{
			// Writes ms milliseconds of silence as zero-valued 16-bit samples.
			clsWaveProcessor cls2 = new clsWaveProcessor();

			cls2.BitsPerSample = BIT_PER_SMPL;
			cls2.Channels = CHNL;
			cls2.SampleRate = SMPL_RATE;
			// save the wav output file first
			cls2.WaveHeaderOUT(strOutFile);
			cls2.SetSoundLength(ms); // set on header the size in ms
			// The first header call ran with zero lengths. This second call rewrites the file with
			// the real sizes, since WaveHeaderOUT truncates.
			cls2.WaveHeaderOUT(strOutFile);

			long elapsed = 0; //postion with the data to which we are 
			System.IO.FileStream fsOut = new System.IO.FileStream(strOutFile, System.IO.FileMode.Append, System.IO.FileAccess.Write);
			System.IO.BinaryWriter w = new System.IO.BinaryWriter(fsOut);
			byte[] buf = new byte[SIZE_WORK_BUFFER];
			System.Array.Clear(buf, 0, buf.Length);

			int rest = SIZE_WORK_BUFFER;
			// Whole buffers are written, then only the remainder. For 1000 ms, DataLength is
			// 176400: elapsed jumps to 10485760, and rest = 176400 - 10485760 + 10485760 = 176400.
			// With ms 0, nothing is written.
			while (elapsed < cls2.DataLength)
			{
				elapsed = elapsed + SIZE_WORK_BUFFER;
				if (elapsed > cls2.DataLength)
					rest = (int)(cls2.DataLength - elapsed + SIZE_WORK_BUFFER);
				w.Write(buf, 0, rest);
			}
			buf = null;
			w.Close();
			fsOut.Close();
		}
		
        // Méthodes Perso
        private short ComplementToSigned(ref byte[] bytArr, int intPos)
        {
            try
            {
                // BitConverter uses the machine byte order, which is little-endian like WAV
                // samples on the platforms .NET Framework runs on.
                short shtVal = System.BitConverter.ToInt16(bytArr, intPos);
                if (shtVal != 0)
                    shtVal = System.Convert.ToInt16(~shtVal | 1);

                return shtVal;

            }
            catch (Exception)
            {
                // Reading past the buffer end yields 0 instead of throwing.
                return 0;
            }
        } // fin méthode.

        private byte[] SignedToComplement(short shtVal)
        {
            byte[] bytBuffer = new byte[2];
            shtVal = System.Convert.ToInt16(~shtVal | 1);
            bytBuffer = System.BitConverter.GetBytes(shtVal);
            return bytBuffer;
        }

        private byte[] OLD_GetWAVEData(string strWAVEPath)
        {
   
            try
            {
                System.IO.FileStream fsWAVERead = new System.IO.FileStream(strWAVEPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                // Positionner le BinaryReader a la position 44
                // après le header du fichier WAV.
                byte[] bytBufferRead = new byte[fsWAVERead.Length - 44];

                fsWAVERead.Position = 44;

                fsWAVERead.Read(bytBufferRead, 0, bytBufferRead.Length);

                fsWAVERead.Close();

                return bytBufferRead;
            }
            catch (System.IO.IOException e)
            {
                throw e;
            }
        }

        private System.IO.FileStream InitGetWAVEData(string strWAVEPath)
        {

            try
            {
                System.IO.FileStream fsWAVERead = new System.IO.FileStream(strWAVEPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                return fsWAVERead;
            }
            catch (System.IO.IOException e)
            {
                throw e;
            }
        }

        private long GetWAVEDataLength(System.IO.FileStream fs)
        {
            // The data size assumes a 44-byte header, matching WaveHeaderIN.
            return (fs.Length - 44);
        }
        private void CleanGetWAVEData(System.IO.FileStream fs)
        {
            fs.Close();
            fs = null;
        }
        private int GetWAVEDataStepByStep(System.IO.FileStream fs, ref byte[] buffer, long offset)
        {
            try
            {
                
                // The offset counts from the start of the data, past the 44-byte header. The read
                // always fills the buffer from index 0, up to its full length, and returns 0 at
                // end of file.
                fs.Position = 44 + offset;

                int state = fs.Read(buffer, 0, buffer.Length);

                return state;
            }
            catch (System.IO.IOException e)
            {
                throw e;
            }
        }
        
        private bool OLD_WriteWAVEData(string strWAVEPath, ref byte[] arrData)
        {
            try
            {
                System.IO.FileStream fsWAVEWrite = new System.IO.FileStream(strWAVEPath, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                System.IO.BinaryWriter bwWAVEWrite = new System.IO.BinaryWriter(fsWAVEWrite);

                // Positionner le BinaryWriter à la fin du fichier
                // pour écrire les données à sa suite
                bwWAVEWrite.Write(arrData);

                bwWAVEWrite.Close();
                fsWAVEWrite.Close();

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        private void InitWriteWAVEData(string strWAVEPath)
        {
            try
            {
                // Each instance holds only one output stream. It must be closed with
                // CleanWriteWAVEData before another is opened or the file is moved. Append keeps
                // the header written beforehand.
                _fsWriteWAVEData = new System.IO.FileStream(strWAVEPath, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                _bwWriteWAVEData = new System.IO.BinaryWriter(_fsWriteWAVEData);
            }
            catch (System.IO.IOException e)
            {
                throw e;
            }
        }
        private void CleanWriteWAVEData()
        {
            _bwWriteWAVEData.Close();
            _bwWriteWAVEData = null;
            _fsWriteWAVEData.Close();
            _fsWriteWAVEData = null;
        }
        private void WriteWAVEDataStepByStep(ref byte[] buffer, int size)
        {
            try
            {
                _bwWriteWAVEData.Write(buffer, 0, size);
            }
            catch (System.IO.IOException e)
            {
                throw e;
            }
        }
    } // fin classe
}
