/*
 * Holds a fixed catalogue of export settings (container, codecs, frame rate and size, bit rates,
 * sample rate, extra ffmpeg options) and hands it out as one shared list. GetPresets fills the
 * static list on first use through Populate, so every caller receives the same objects and sees
 * changes any other caller makes to them. Container and codec names are stored as strings. The
 * Format, VCodec and ACodec properties turn them into positions in the MovieFormats, VideoCodecs
 * and AudioCodecs lists, and back, which is how a preset is matched to choices made by index.
 */
using System.Collections.Generic;

namespace GalleNia.Exportation
{
    /// <summary>
    /// One named bundle of export settings: plain get/set properties, except that container and
    /// codec names can be set as strings but read back only as list positions.
    /// </summary>
    class MoviePresets
    {

        #region attributs
        private int _fps;
        private int _width;
        private int _height;
        /// <summary>
        /// Bit rates are in kilobits per second; PicturesToMovie appends "k" to the values its
        /// VBitRate and ABitRate setters take, so 2000 becomes "-b 2000k".
        /// </summary>
        private int _vbitRate;
        private int _abitRate;
        private int _soundQuality;
        /// <summary>
        /// _movieQuality stays 0 unless set, and only the three HD presets set it.
        /// </summary>
        private int _movieQuality;
        /// <summary>
        /// While _videoCodec is null it matches no VideoCodecs name, so VCodec returns -1.
        /// </summary>
        private string _audioCodec;
        private string _videoCodec;
        private string _movieFormat;
        private bool _ratioConstrain;
        private string _name;
        /// <summary>
        /// Only the two XViD presets set this, so it stays null on all others.
        /// </summary>
        private string _additionalCommandLine;

        #endregion

        /// <summary>
        /// Shared by every caller of GetPresets; empty until the first call fills it.
        /// </summary>
        static private List<MoviePresets> _list = new List<MoviePresets>();

        /// <summary>
        /// Appends thirteen presets in a fixed order, and that order is the index a caller sees. It
        /// does not clear the list first, so it relies on GetPresets calling it only when the list
        /// is empty.
        /// </summary>
        private static void Populate()
        {
            MoviePresets MoviePreset;

            MoviePreset = new MoviePresets();
            MoviePreset.Name = "XViD Standard";
            MoviePreset.FormatName = "avi";
            MoviePreset.VCodecName = "libxvid";
            MoviePreset.Fps = 30;
            MoviePreset.Width = 640;
            MoviePreset.Height = 480;
            MoviePreset.VideoBitRate = 2000;
            MoviePreset.ACodecName = "libmp3lame";
            MoviePreset.SoundQuality = 44100;
            MoviePreset.AudioBitRate = 128;
            MoviePreset.RatioConstrain = false;
            // Extra ffmpeg options, padded with spaces so they can be concatenated between other
            // options: -vtag XVID sets the AVI codec tag, -aspect 4:3 matches 640/480, and
            // -qmin/-qmax hold the quantiser between 3 and 5.
            MoviePreset.AdditionalCommandLine = " -vtag XVID -aspect 4:3 -qmin 3 -qmax 5 ";

            _list.Add(MoviePreset);

            MoviePreset = new MoviePresets();
            MoviePreset.Name = "XViD Widescreen";
            MoviePreset.FormatName = "avi";
            MoviePreset.VCodecName = "libxvid";
            MoviePreset.Fps = 30;
            MoviePreset.Width = 704;
            MoviePreset.Height = 384;
            MoviePreset.VideoBitRate = 2000;
            MoviePreset.ACodecName = "libmp3lame";
            MoviePreset.SoundQuality = 44100;
            MoviePreset.AudioBitRate = 128;
            MoviePreset.RatioConstrain = false;
            // Here -aspect records a 16:9 (1.78) display shape, separate from the 704/384 (about
            // 1.83) pixel shape.
            MoviePreset.AdditionalCommandLine = " -vtag XVID -aspect 16:9 -qmin 3 -qmax 5 ";

            _list.Add(MoviePreset);

            // The WMV presets share asf, wmv2 and wmav2 and differ only in frame rate, size and
            // bit rates.
            MoviePreset = new MoviePresets();
            MoviePreset.Name = "WMV High Quality";
            MoviePreset.FormatName = "asf";
            MoviePreset.VCodecName = "wmv2";
            MoviePreset.Fps = 30;
            MoviePreset.Width = 1280;
            MoviePreset.Height = 960;
            MoviePreset.VideoBitRate = 10000;
            MoviePreset.ACodecName = "wmav2";
            MoviePreset.SoundQuality = 44100;
            MoviePreset.AudioBitRate = 256;
            // RatioConstrain is only stored by this class; the WMV, lossless and Flash presets set
            // it true, the rest false.
            MoviePreset.RatioConstrain = true;

            _list.Add(MoviePreset);

            MoviePreset = new MoviePresets();
            MoviePreset.Name = "WMV Medium Quality";
            MoviePreset.FormatName = "asf";
            MoviePreset.VCodecName = "wmv2";
            MoviePreset.Fps = 25;
            MoviePreset.Width = 720;
            MoviePreset.Height = 540;
            MoviePreset.VideoBitRate = 3000;
            MoviePreset.ACodecName = "wmav2";
            MoviePreset.SoundQuality = 44100;
            MoviePreset.AudioBitRate = 128;
            MoviePreset.RatioConstrain = true;

            _list.Add(MoviePreset);

            MoviePreset = new MoviePresets();
            MoviePreset.Name = "WMV Low Quality";
            MoviePreset.FormatName = "asf";
            MoviePreset.VCodecName = "wmv2";
            MoviePreset.Fps = 15;
            MoviePreset.Width = 360;
            MoviePreset.Height = 270;
            MoviePreset.VideoBitRate = 500;
            MoviePreset.ACodecName = "wmav2";
            MoviePreset.SoundQuality = 44100;
            MoviePreset.AudioBitRate = 64;
            MoviePreset.RatioConstrain = true;

            _list.Add(MoviePreset);

            MoviePreset = new MoviePresets();
            MoviePreset.Name = "Standard NTSC";
            MoviePreset.FormatName = "asf";
            MoviePreset.VCodecName = "wmv2";
            MoviePreset.Fps = 30;
            MoviePreset.Width = 720;
            MoviePreset.Height = 480;
            MoviePreset.VideoBitRate = 6000;
            MoviePreset.ACodecName = "wmav2";
            MoviePreset.SoundQuality = 44100;
            MoviePreset.AudioBitRate = 256;
            MoviePreset.RatioConstrain = false;

            _list.Add(MoviePreset);

            MoviePreset = new MoviePresets();
            MoviePreset.Name = "Standard PAL";
            MoviePreset.FormatName = "asf";
            MoviePreset.VCodecName = "wmv2";
            MoviePreset.Fps = 25;
            MoviePreset.Width = 720;
            MoviePreset.Height = 576;
            MoviePreset.VideoBitRate = 6000;
            MoviePreset.ACodecName = "wmav2";
            MoviePreset.SoundQuality = 44100;
            MoviePreset.AudioBitRate = 256;
            MoviePreset.RatioConstrain = false;

            _list.Add(MoviePreset);

            // The HD presets pair libx264 in mov with ac3 at 48000 Hz and 448 kbit/s, and scale
            // only frame size and video bit rate (4000, 6000, 10000).
            MoviePreset = new MoviePresets();
            MoviePreset.Name = "HD 480p";
            MoviePreset.FormatName = "mov";
            MoviePreset.VCodecName = "libx264";
            MoviePreset.Fps = 25; // PAL PPS value
            MoviePreset.Width = 852;
            MoviePreset.Height = 480;
            MoviePreset.VideoBitRate = 4000;
            // Passed to PicturesToMovie.Quality, 1 selects its second x264 tuning set; that
            // applies because libx264 is the only VideoCodecs entry with Quality true.
            MoviePreset.MovieQuality = 1;
            MoviePreset.ACodecName = "ac3";
            MoviePreset.SoundQuality = 48000;
            MoviePreset.AudioBitRate = 448;
            MoviePreset.RatioConstrain = false;

            _list.Add(MoviePreset);

            MoviePreset = new MoviePresets();
            MoviePreset.Name = "HD 720p";
            MoviePreset.FormatName = "mov";
            MoviePreset.VCodecName = "libx264";
            MoviePreset.Fps = 25; // PAL PPS value
            MoviePreset.Width = 1280;
            MoviePreset.Height = 720;
            MoviePreset.VideoBitRate = 6000;
            MoviePreset.MovieQuality = 1;
            MoviePreset.ACodecName = "ac3";
            MoviePreset.SoundQuality = 48000;
            MoviePreset.AudioBitRate = 448;
            MoviePreset.RatioConstrain = false;

            _list.Add(MoviePreset);

            MoviePreset = new MoviePresets();
            MoviePreset.Name = "HD 1080p";
            MoviePreset.FormatName = "mov";
            MoviePreset.VCodecName = "libx264";
            MoviePreset.Fps = 25; // PAL PPS value
            MoviePreset.Width = 1920;
            MoviePreset.Height = 1080;
            MoviePreset.VideoBitRate = 10000;
            MoviePreset.MovieQuality = 1;
            MoviePreset.ACodecName = "ac3";
            MoviePreset.SoundQuality = 48000;
            MoviePreset.AudioBitRate = 448;
            MoviePreset.RatioConstrain = false;

            _list.Add(MoviePreset);

            // v210 is flagged LossLess in VideoCodecs, so PicturesToMovie reads PNG frames rather
            // than JPEG for it; the audio is 16-bit little-endian PCM.
            MoviePreset = new MoviePresets();
            MoviePreset.Name = "Lossless Movie";
            MoviePreset.FormatName = "avi";
            MoviePreset.VCodecName = "v210";
            MoviePreset.Fps = 30;
            MoviePreset.Width = 720;
            MoviePreset.Height = 540;
            MoviePreset.VideoBitRate = 100000; // min=v210:3600;harffyuv:46000
            MoviePreset.ACodecName = "pcm_s16le";
            MoviePreset.SoundQuality = 48000;
            MoviePreset.AudioBitRate = 512; // pcm_s16le
            MoviePreset.RatioConstrain = true;

            _list.Add(MoviePreset);

            MoviePreset = new MoviePresets();
            MoviePreset.Name = "Flash Movie High Quality";
            MoviePreset.FormatName = "flv";
            MoviePreset.VCodecName = "flv";
            MoviePreset.Fps = 20;
            MoviePreset.Width = 640;
            MoviePreset.Height = 480;
            MoviePreset.VideoBitRate = 1200;
            MoviePreset.ACodecName = "libmp3lame";
            MoviePreset.SoundQuality = 44100;
            MoviePreset.AudioBitRate = 128;
            MoviePreset.RatioConstrain = true;

            _list.Add(MoviePreset);

            MoviePreset = new MoviePresets();
            MoviePreset.Name = "Flash Movie Low Quality";
            MoviePreset.FormatName = "flv";
            MoviePreset.VCodecName = "flv";
            MoviePreset.Fps = 15;
            MoviePreset.Width = 400;
            MoviePreset.Height = 300;
            MoviePreset.VideoBitRate = 500;
            MoviePreset.ACodecName = "libmp3lame";
            MoviePreset.SoundQuality = 44100;
            MoviePreset.AudioBitRate = 64;
            MoviePreset.RatioConstrain = true;

            _list.Add(MoviePreset);


        }

        /// <summary>
        /// Returns the shared list itself, not a copy; if a caller empties it, the next call fills
        /// it again.
        /// </summary>
        static public List<MoviePresets> GetPresets()
        {
            if (_list.Count == 0)
                Populate();

            return _list;
        }

        #region property


        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool RatioConstrain
        {
            get { return _ratioConstrain; }
            set { _ratioConstrain = value; }
        }

        public int Fps
        {
            get { return _fps; }
            set { _fps = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public int VideoBitRate
        {
            get { return _vbitRate; }
            set { _vbitRate = value; }
        }

        public int AudioBitRate
        {
            get { return _abitRate; }
            set { _abitRate = value; }
        }
        public int SoundQuality
        {
            get { return _soundQuality; }
            set { _soundQuality = value; }
        }

        public int MovieQuality
        {
            get { return _movieQuality; }
            set { _movieQuality = value; }
        }

        /// <summary>
        /// Write-only; the name is read back only through Format, as a position in
        /// MovieFormats.GetFormats().
        /// </summary>
        public string FormatName
        {
            set { _movieFormat = value; }
        }
        public string AdditionalCommandLine
        {
            get { return _additionalCommandLine; }
            set { _additionalCommandLine = value; }
        }

        /// <summary>
        /// Write-only; read back through VCodec. Example: "libx264" reads as 6, the seventh entry
        /// VideoCodecs.GetCodecs adds.
        /// </summary>
        public string VCodecName
        {
            set { _videoCodec = value; }
        }

        public string ACodecName
        {
            set { _audioCodec = value; }
        }

        /// <summary>
        /// Linear search with case-sensitive equality, returning the first matching position or -1.
        /// The setter does the reverse and throws ArgumentOutOfRangeException for an index outside
        /// the list, -1 included.
        /// </summary>
        public int Format
        {
            get  
            {
                List<MovieFormats> list = MovieFormats.GetFormats();
                int count = 0;
                foreach ( MovieFormats mf in list )
                {
                    if (_movieFormat == mf.Name)
                        return count;
                    count++;
                }
                return -1;
            }
            set { _movieFormat = MovieFormats.GetFormats()[value].Name; }
        }

        /// <summary>
        /// Same lookup over VideoCodecs.GetCodecs(): "wmv2", last of twenty entries, reads as 19,
        /// "libxvid" as 7, and an unlisted name as -1.
        /// </summary>
        public int VCodec
        {
            get
            {
                List<VideoCodecs> list = VideoCodecs.GetCodecs();
                int count = 0;
                foreach (VideoCodecs mf in list)
                {
                    if (_videoCodec == mf.Name)
                        return count;
                    count++;
                }
                return -1;
            }
            // Stores the Name at that index, so the value must lie within 0..Count-1.
            set { _videoCodec = VideoCodecs.GetCodecs()[value].Name; }
        }

        /// <summary>
        /// Same lookup over AudioCodecs.GetCodecs(); -1 when the stored name is not found.
        /// </summary>
        public int ACodec
        {
            get
            {
                List<AudioCodecs> list = AudioCodecs.GetCodecs();
                int count = 0;
                foreach (AudioCodecs mf in list)
                {
                    if (_audioCodec == mf.Name)
                        return count;
                    count++;
                }
                return -1;
            }
            set { _audioCodec = AudioCodecs.GetCodecs()[value].Name; }
        }
        #endregion
    }
}
