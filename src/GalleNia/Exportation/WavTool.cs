using System.IO;

namespace GalleNia.Exportation
{
    //************************************
    // it's can merge the wav files 
    //************************************
    //standard WAV format header
    //Value       Name                Description
    //------------------------------------
    //52494646    ChunkID             "RIFF"
    //xxxxxxxx    ChunkSize           File size
    //57415645    Format              "WAVE"
    //666d7420    Subchunk1ID         "fmt "
    //00000010    Subchunk1Size       Data block length (normal: 0x00000010)
    //0001        AudioFormat         1
    //0001        NumChannels         1
    //0000ac44    SampleRate,44.1kHz  0x0000ac44
    //00016b3e    ByteRate            0x00016b3e
    //0002        BlockAlign          0x0002
    //0010        BitsPerSample       0x0010
    //64617461    Subchunk2ID         "data"
    //xxxxxxxx    SubChunkSize        Number of bytes folowing
    //data...     data...
    ////////
    class WavTool
    {
        /// <summary>
        /// Fields mirror the canonical 44-byte PCM header. _length is the RIFF size (file size
        /// minus 8) and _dataLength is the byte count after the header.
        /// </summary>
        public int _length;
        public short _channels;
        public int _samplerate;
        public long _dataLength;
        public short _bitsPerSample;
        

        /// <summary>
        /// it's used for get the sound length based on the header of wav file
        /// </summary>
        /// <returns></returns>
        private long GetSoundLength()
        {
            // Converts bytes to milliseconds, truncated. Example: 176400 bytes of 16-bit mono at
            // 44100 Hz gives 8000*176400/(16*44100*1) = 2000 ms. Zero bits, rate or channels
            // throws DivideByZeroException.
            long x = 8000 * this._dataLength / ((long)this._bitsPerSample * (long)this._samplerate * (long)this._channels);
            return x;
        }

        /// <summary>
        /// change the sound length
        /// </summary>
        /// <param name="ms"></param>
        private void SetSoundLength(int ms)
        {
            // Converts milliseconds to bytes, the inverse of GetSoundLength. Example: 1000 ms of
            // 16-bit stereo at 44100 Hz gives 16*44100*2*1000/8000 = 176400 bytes. The RIFF size
            // moves by the same difference, so both sizes stay in step.
            long l = ((long)this._bitsPerSample * (long)this._samplerate * (long)this._channels * (long)ms) / 8000;
            long l2 = l - this._dataLength;
            this._length = (int)((long)this._length + l2);
            this._dataLength = l;
        }

        /// <summary>
        /// it's used for the wav imput wav file only
        /// </summary>
        /// <param name="spath">the path of new wav file</param>
        private void WaveHeaderIN(string spath)
        {
            //open file          
            FileStream fs = new FileStream(spath, FileMode.Open, FileAccess.Read);
            BinaryReader r = new BinaryReader(fs);
            //Change file size
            this._length = (int)fs.Length - 8;
            //Read number of channels
            fs.Position = 22;
            this._channels = r.ReadInt16();
            //Read sampling rate
            fs.Position = 24;
            this._samplerate = r.ReadInt32();


            //Read number of bits per sample
            fs.Position = 34;
            this._bitsPerSample = r.ReadInt16();
            // Everything past byte 44 counts as audio, including any chunk that follows the data
            // chunk.
            this._dataLength = (int)fs.Length - 44;
            r.Close();
            fs.Close();
        }

        /// <summary>
        /// it's used for the output wav file only
        /// </summary>
        /// <param name="sPath"></param>
        private void WaveHeaderOUT(string sPath)
        {
            // FileMode.Create truncates an existing file. Only the 44-byte header is written here,
            // and callers append the samples afterwards.
            Stream s = new FileStream(sPath, FileMode.Create, FileAccess.Write);
            BinaryWriter w = new BinaryWriter(s);

            //Header     
            s.Position = 0;
            //RIFF Header
            w.Write(new char[4] { 'R', 'I', 'F', 'F' });//Contains letters "RIFF"
            // BinaryWriter writes ints and shorts little-endian, the byte order WAV uses.
            w.Write(this._length);  //RIFF复选区块大小
            //WAVE Header      
            w.Write(new char[8] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' }); //Contains letters "WAVEfmt " 
            w.Write((int)16);  //A 32位整数指明wave复选区块长度。对于PCM类型，该数据总为16
            w.Write((short)1);  //A 16位整数指明了编码方式。大多数wav文件是PCM脉冲编码调制
            w.Write(this._channels);  //指明音频通道数目，每幅样本所包含的通道数目。单声道为1，双声道则为2
            w.Write((int)this._samplerate);  //采样频率（每秒钟样本数目）
            // Example: 44100 Hz, 16-bit mono gives 44100*(16*1/8) = 88200 bytes per second.
            w.Write((int)(this._samplerate * (this._bitsPerSample * this._channels / 8)));   //平均数据传输速率，每秒的字节数（Sample Rate * BitsPerSample * Channels) / 8
            //接下来的16位整数表明块对齐。用于PCM类型的数据
            w.Write((short)(this._bitsPerSample * this._channels / 8));  //块对齐(BitsPerSample * Channels) / 8
            w.Write(this._bitsPerSample);
            //Data     
            w.Write(new char[4] { 'd', 'a', 't', 'a' }); //Contains letters "data"
            w.Write((int)this._dataLength);
            w.Close();
            s.Close();
        }

        //************************************
        //merge the wav file that imput in the method
        //************************************
        //files: the wav files that need merge
        //outfile: out file
        public void Merge(string[] files, string outfile)
        {
            // s is reused for every input, so the format copied into the header is that of the
            // last file read. All inputs are expected to share one format.
            WavTool s = new WavTool();
            WavTool s2 = new WavTool();
            s2._dataLength = 0;
            s2._length = 0;
            // An empty array writes a header with zero channels, rate and bits and no data.
            foreach (string carpeta in files)
            {

                s.WaveHeaderIN(carpeta);
                s2._dataLength += s._dataLength;
                s2._length += s._length;

            }
            s2._bitsPerSample = s._bitsPerSample;
            s2._channels = s._channels;
            s2._samplerate = s._samplerate;
            s2.WaveHeaderOUT(outfile);

            //write the merge files      
            foreach (string infile in files)
            {
                // Each input is read whole into memory without its 44-byte header and appended in
                // array order after the header.
                FileStream fs = new FileStream(infile, FileMode.Open, FileAccess.Read);
                byte[] imput = new byte[fs.Length - 44];
                fs.Position = 44;
                fs.Read(imput, 0, imput.Length);
                fs.Close();
                FileStream fs2 = new FileStream(outfile, FileMode.Append, FileAccess.Write);
                BinaryWriter w2 = new BinaryWriter(fs2);
                w2.Write(imput);
                w2.Close();
                fs2.Close();
            }
        }

        /// <summary>
        /// adjust a wav file's length
        /// </summary>
        /// <param name="infile">input file path</param>
        /// <param name="outfile">output file path</param>
        /// <param name="loop">when the new wav is longer than the original one, should it loop the original one, or set the remaining part to silance</param>
        /// <param name="ms">the new length of the wav file</param>
        public static void Adjust(string infile, string outfile, bool loop, int ms)
        {
            WavTool s = new WavTool();
            WavTool s2 = new WavTool();

            s2._dataLength = 0;
            s2._length = 0;
            s.WaveHeaderIN(infile);
            // This is measured before SetSoundLength changes s2, and compared with ms to pick the
            // branch below.
            long lengthInms = s.GetSoundLength();

            s2._bitsPerSample = s._bitsPerSample;
            s2._channels = s._channels;
            s2._samplerate = s._samplerate;
            s2._length=s._length;
            s2._dataLength=s._dataLength;
            // Sets the output data size from ms. The header carries this size, so each branch
            // below has to write exactly this many bytes.
            s2.SetSoundLength(ms);
            s2.WaveHeaderOUT(outfile);

            //write the merge files      

            FileStream fs = new FileStream(infile, FileMode.Open, FileAccess.Read);
            FileStream fs2 = new FileStream(outfile, FileMode.Append, FileAccess.Write);
            byte[] imput = new byte[fs.Length - 44];
            fs.Position = 44;
            fs.Read(imput, 0, imput.Length);
              
            BinaryWriter w2 = new BinaryWriter(fs2);
            
            if (lengthInms < ms && loop == true && imput.Length > 0)
            {
                // Writes whole copies of the clip and cuts the last one short. Example: a 100-byte
                // clip with a 250-byte target writes 100, 100, then 50.
                int len = imput.Length;
                long max = s2._dataLength;
                long i=0;
                while (i < max)
                {
                    if (i + len >= max)
                    {
                        w2.Write(imput, 0, (int)(max - i));
                        i+=(max-i);
                    }
                    else
                    {
                        w2.Write(imput);
                        i += len;
                    }
                }
            }
            else if (lengthInms < ms)
            {
                w2.Write(imput);
                // A zero-filled block, reused for padding 256 bytes per write.
                byte[] imput2 = new byte[256];
                for (int j = 0; j < 256; j++)
                {
                    imput2[j] = 0x00;
                }
                int len = imput2.Length;
                // Padding covers only the bytes beyond the original data and is written after it.
                long max = s2._dataLength - imput.Length;
                int i = 0;
                while (i < max)
                {
                    if (i + len >= max)
                    {
                        w2.Write(imput2, 0, (int)(max - i));
                        i+=(int)(max-i);
                    }
                    else
                    {
                        w2.Write(imput2);
                        i += len;
                    }
                }
            }
            else if (lengthInms >= ms)
            {
                // A shorter or equal target keeps the first s2._dataLength bytes and drops the
                // rest.
                w2.Write(imput, 0, (int)s2._dataLength);
            }
            
            w2.Close();
            fs.Close();
            fs2.Close();
        }
    }
}
