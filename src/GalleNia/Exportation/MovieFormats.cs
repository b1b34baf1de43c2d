using System.Collections.Generic;


namespace GalleNia.Exportation
{
    /// <summary>
    /// One movie container. Name is the container name the presets store (see MoviePresets), and
    /// Extension is the file extension the export file gets; ffmpeg picks the container from that
    /// extension. Positions in this list are used as format identifiers by MoviePresets and the
    /// wizard, so inserting or reordering entries changes what stored positions mean.
    /// </summary>
    class MovieFormats
    {
        private string _name;
        private string _extension;
        private string _description;
        static private List<MovieFormats> _formats = new List<MovieFormats>();

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Extension
        {
            get
            {
                return _extension;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        public MovieFormats(string name, string extension, string desc)
        {
            _name = name;
            _extension = extension;
            _description = desc;
        }

        /// <summary>
        /// Filled on the first call only; every caller gets the same shared list.
        /// </summary>
        static public List<MovieFormats> GetFormats()
        {
            if (_formats.Count == 0)
            {
                _formats.Add(new MovieFormats("avi", "avi", "AVI (Audio Video Interleaved)"));
                // The WMV presets use the ASF container; ffmpeg writes ASF for a .wmv file.
                _formats.Add(new MovieFormats("asf", "wmv", "ASF (Windows Media Video)"));
                _formats.Add(new MovieFormats("mov", "mov", "MOV (QuickTime)"));
                _formats.Add(new MovieFormats("flv", "flv", "FLV (Flash Video)"));
            }
            return _formats;
        }
    }
}
