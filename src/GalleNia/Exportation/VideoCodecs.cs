/*
 * Keeps a static list of the video codecs offered for export, each with an ffmpeg name, a
 * description and two flags. GetCodecs fills the list on first use and returns the same list each
 * time. An entry's position is the index MoviePresets.VCodec reports and PicturesToMovie uses to
 * look the codec up.
 */
using System.Collections.Generic;


namespace GalleNia.Exportation
{
    class VideoCodecs
    {
        private string _name;
        private string _description;
        /// <summary>
        /// LossLess makes PicturesToMovie read PNG frames instead of JPEG; Quality makes it add
        /// yuv420p and x264 tuning options.
        /// </summary>
        private bool _lossless;
        private bool _quality;
        static private List<VideoCodecs> _formats = new List<VideoCodecs>();

        public bool LossLess
        {
            get  
            {
                return _lossless;
            }
        }

        public bool Quality
        {
            get
            {
                return _quality;
            }
        }
        public string Name
        {
            get 
            {
                return _name;
            }
        }
        
        public string Description
        {
            get 
            { 
                return _description ;
            }
        }
        
        /// <summary>
        /// The shorter constructors leave both flags false.
        /// </summary>
        public VideoCodecs(string name, string desc)
        {
            _name = name;
            _description = desc;
            _lossless = false;
            _quality = false;
        }
        public VideoCodecs(string name, string desc, bool lossless)
        {
            _name = name;
            _description = desc;
            _lossless = lossless;
            _quality = false;
        }
        public VideoCodecs(string name, string desc, bool lossless, bool quality)
        {
            _name = name;
            _description = desc;
            _lossless = lossless;
            _quality = quality;
        }

        /// <summary>
        /// Adds twenty entries in a fixed order when the list is empty; inserting or reordering
        /// entries shifts every later index. Only libx264 has Quality, and only the rawvideo and
        /// v210 entries are LossLess.
        /// </summary>
        static public List<VideoCodecs> GetCodecs()
        {
            if (_formats.Count == 0)
            {
                _formats.Add(new VideoCodecs("flv","Flash Video (FLV)"));
                _formats.Add(new VideoCodecs("h261","H.261"));
                _formats.Add(new VideoCodecs("h263","H.263 / H.263-1996"));
                _formats.Add(new VideoCodecs("h263p","H.263+ / H.263-1998 / H.263 version 2"));
                _formats.Add(new VideoCodecs("huffyuv","Huffyuv / HuffYUV"));
                _formats.Add(new VideoCodecs("jpegls","JPEG-LS"));
                _formats.Add(new VideoCodecs("libx264", "H.264", false, true));
                _formats.Add(new VideoCodecs("libxvid", "XviD"));
                _formats.Add(new VideoCodecs("ljpeg", "Lossless JPEG"));
                _formats.Add(new VideoCodecs("mjpeg", "MJPEG (Motion JPEG)"));
                _formats.Add(new VideoCodecs("mpeg1video", "MPEG-1 video"));
                _formats.Add(new VideoCodecs("mpeg2video", "MPEG-2 video"));
                _formats.Add(new VideoCodecs("mpeg4", "MPEG-4 part 2"));
                _formats.Add(new VideoCodecs("msmpeg4", "MPEG-4 part 2 Microsoft variant version 3"));
                _formats.Add(new VideoCodecs("msmpeg4v1", "MPEG-4 part 2 Microsoft variant version 1"));
                _formats.Add(new VideoCodecs("msmpeg4v2", "MPEG-4 part 2 Microsoft variant version 2"));
                // The name carries an extra option: pasted after -vcodec by PicturesToMovie, it
                // yields "-vcodec rawvideo -pix_fmt bgr24".
                _formats.Add(new VideoCodecs("rawvideo  -pix_fmt bgr24", "raw video", true));
                _formats.Add(new VideoCodecs("v210", "Uncompressed 4:2:2 10-bit", true));
                _formats.Add(new VideoCodecs("wmv1", "Windows Media Video 7"));
                _formats.Add(new VideoCodecs("wmv2", "Windows Media Video 8"));
            }
            return _formats;
        }
    }
}
