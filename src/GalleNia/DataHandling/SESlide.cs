/*
 * Holds one slide's settings: the ids of its background and of its start and end transitions, a
 * duration in ms, a name, an icon string, and whether it advances on a key press, after a time, or
 * both. Both id constructors give a new slide a name built from the current clock ticks and its
 * id, with key transition on and time transition off. The copy constructor duplicates every field,
 * and Dump lists them as text, ending with the media list from SEBase, because SESlide does not
 * override GetMediaList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalleNia.DataHandling
{
    public class SESlide : SEBase
    {
        private const int CURRENT_VERSION = 0;

        private int _backgroundID;
        private int _startTransitionID;
        private int _endTransitionID;
        private int _duration; //used only when time transition (or both) set
        private string _name; //ascii only
        private string _icon;
        private bool _timeTransition;
        private bool _keyTransition;

		/// <summary>
		/// Lets SEBase copy its own part, then copies each field. The name is copied too, so a copy
		/// keeps the source's name instead of getting a new tick-based one.
		/// </summary>
		public SESlide(SESlide b): base(b)
		{
			_backgroundID = b._backgroundID;
			_startTransitionID = b._startTransitionID;
			_endTransitionID = b._endTransitionID;
			_duration = b._duration;
			_name = b._name;
			_icon = b._icon;
			_timeTransition = b._timeTransition;
			_keyTransition = b._keyTransition;
		}

        public int BackgroundID
        {
            get { return _backgroundID; }
            set { _backgroundID = value; }
        }
        public int StartTransitionID
        {
            get { return _startTransitionID; }
            set { _startTransitionID = value; }
        }
        public int EndTransitionID
        {
            get { return _endTransitionID; }
            set { _endTransitionID = value; }
        }

        public bool KeyTransition
        {
            get { return _keyTransition; }
            set { _keyTransition = value; }
        }

        public bool TimeTransition
        {
            get { return _timeTransition; }
            set { _timeTransition = value; }
        }

        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// With id 5 the default name is the current DateTime.Now.Ticks value, an underscore and 5,
        /// so slides created within the same tick still differ when their ids differ.
        /// </summary>
        public SESlide(int id, int version) : base(id, version)//used for recreation from XML
        {
            _backgroundID = 0;
            _startTransitionID = 0;
            _endTransitionID = 0;
            _duration = 0; //duration in ms
            _name = (DateTime.Now.Ticks).ToString() + "_" + id.ToString();
            _icon = "";
            _keyTransition = true;
            _timeTransition = false;
        }

        /// <summary>
        /// Sets the same defaults as the XML constructor but passes version 0 to SEBase.
        /// </summary>
        public SESlide(int id) : base(id, 0)//used for recreation of new slides in a presentation
        {
            _backgroundID = 0;
            _startTransitionID = 0;
            _endTransitionID = 0;
            _duration = 0; //duration in ms
            _name = (DateTime.Now.Ticks).ToString() + "_" + id.ToString();
            _icon = "";
            _keyTransition = true;
            _timeTransition = false;
        }
        
        /// <summary>
        /// Flags are printed as TRUE or FALSE and numbers as plain ints. The media list comes from
        /// SEBase's GetMediaList, one entry per line.
        /// </summary>
        public string Dump()
        {
            string retVal = "";
            retVal += "SESlide dump\n";
            retVal += "ID: " + ID + "\n";
            if (_keyTransition)
                retVal += "Key Transition: TRUE\n";
            else
                retVal += "Key Transition: FALSE\n";
            if(_timeTransition)
                retVal += "Time Transition: TRUE\n";
            else
                retVal += "Time Transition: FALSE\n";
            retVal += "Name: " + _name + "\n";
            retVal += "Icon: " + _icon + "\n";
            retVal += "Duration: " + _duration + "\n";
            retVal += "Background ID: " + _backgroundID + "\n";
            retVal += "Start Transition ID: " + _startTransitionID + "\n";
            retVal += "End Transition ID: " + _endTransitionID + "\n";
            retVal += "Parameters: " + _parameters + "\n";
            
            List<string> mediaList = GetMediaList();
            retVal += "Media List:\n";
            foreach (string s in mediaList)
                retVal += s + "\n";

            return retVal;
        }
    }
}
