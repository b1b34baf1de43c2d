/*
 * Holds one background-music entry: an audio file name, a play mode, a start time in ms, a slide
 * id, an enabled flag and fade-in/fade-out flags. The file name goes through removePath when set
 * and addPath when read, so the field keeps the stored form while Filename hands out the expanded
 * one. Both id constructors fill the same defaults, the copy constructor duplicates every field,
 * and Dump writes everything out as text.
 */
using System;
using System.Collections.Generic;

namespace GalleNia.DataHandling
{
	public class SEMusic : SEBase
    {
        private const int CURRENT_VERSION = 0;

        /// <summary>
        /// Values of Mode. NoAudio is a music cut: it stops the music playing.
        /// </summary>
        public const int NoLoop = 0;
        public const int Loop = 1;
        public const int NoAudio = 2;

        private string _filename; //Absolute or relative to, .pptx file
        /// <summary>
        /// Meant to hold NoLoop, Loop or NoAudio, but the setter accepts any int without checking
        /// it.
        /// </summary>
        private int _mode;
        private bool _enabled;
		private int _startTime; //ms
		private int _slideId;
		private bool _fadein;
		private bool _fadeout;

		/// <summary>
		/// Lets SEBase copy its own part first, then copies each field from b.
		/// </summary>
		public SEMusic(SEMusic b): base(b)
		{
			_filename = b._filename;
			_mode = b._mode;
			_enabled = b._enabled;
			_startTime = b._startTime;
			_slideId = b._slideId;
			_fadein = b._fadein;
			_fadeout = b._fadeout;
		}

        /// <summary>
        /// The getter returns addPath of the stored name and the setter stores removePath of the
        /// value. getFilenameWithoutPath skips addPath and returns the stored form as is.
        /// </summary>
        public String Filename
        {
            get { return addPath(_filename); }
            set { _filename = removePath(value); }
        }

        public string getFilenameWithoutPath()
        {
            return _filename;
        }

        public int Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

		public int StartTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
		
		public bool FadeIn
		{
			get { return _fadein; }
			set { _fadein = value; }
		}

		public bool FadeOut
		{
			get { return _fadeout; }
			set { _fadeout = value; }
		}

		public int SlideId
		{
			get { return _slideId; }
			set { _slideId = value; }
		}

        /// <summary>
        /// Both id constructors set the same defaults: empty file name, mode 0 (NoLoop), enabled,
        /// start at 0 ms, slide -1 and no fades. This one keeps the given version, while the other
        /// passes 0.
        /// </summary>
        public SEMusic(int id, int version) : base(id, version)//used for recreation from XML
        {
            _filename = "";
            _mode = 0;
            _enabled = true;
            _startTime = 0;
			_slideId = -1;
			_fadeout = false;
			_fadein = false;
        }

        public SEMusic(int id) : base(id, 0)//used for recreation of new slides in a presentation
        {
            _filename = "";
            _mode = 0;
            _enabled = true;
            _startTime = 0;
			_slideId = -1;
			_fadeout = false;
			_fadein = false;
        }
		
        /// <summary>
        /// Returns a new one-item list holding the stored file name. The item is present even when
        /// no file is set, as an empty string.
        /// </summary>
        public override List<string> GetMediaList()
        {
            List<string> retVal = new List<string>();
            retVal.Add(_filename);
            return retVal;
        }

        /// <summary>
        /// Flags are printed as TRUE or FALSE, and the text ends with the media list, one entry per
        /// line.
        /// </summary>
        public string Dump()
        {
            string retVal = "";
            retVal += "SEMusic dump\n";
            retVal += "ID: " + ID + "\n";
            if (_enabled)
                retVal += "Enabled: TRUE\n";
            else
                retVal += "Enabled: FALSE\n";

			if (_fadein)
				retVal += "Fade in: TRUE\n";
			else
				retVal += "Fade in: FALSE\n";

			if (_fadeout)
				retVal += "Fade out: TRUE\n";
			else
				retVal += "Fade out: FALSE\n";

            retVal += "Filename: " + _filename + "\n";
            retVal += "Mode: " + _mode + "\n";
			retVal += "Slide ID: " + _slideId + "\n";
			retVal += "Start time: " + _startTime + "\n";
            retVal += "Parameters: " + _parameters + "\n";
            
            List<string> mediaList = GetMediaList();
            retVal += "Media List:\n";
            foreach (string s in mediaList)
                retVal += s + "\n";

            return retVal;
        }
    }
}
