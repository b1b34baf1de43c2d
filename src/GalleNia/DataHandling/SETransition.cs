/*
 * Holds one transition: a type id, whether it is a start or an end transition, a duration in ms,
 * and its own list of media file names. Through the NewParameters override, updateMediaList finds
 * the TR_ classes in GalleNia.Transitions whose base id matches the type id rounded down to tens,
 * and passes this object to their static SetMediaList. GetMediaList hands out the live list, while
 * ClearMediaList and AddToMediaList change it in place.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GalleNia.Tools;

namespace GalleNia.DataHandling
{
    public class SETransition : SEBase
    {
        private const int CURRENT_VERSION = 0;

        private int _typeID;
        private bool _isStart;
        private int _duration;
        /// <summary>
        /// Owned by this instance and returned by reference from GetMediaList, so any change made
        /// through the returned list alters this transition.
        /// </summary>
        private List<string> _mediaList = new List<string>();

		/// <summary>
		/// Copies the entries one by one into this object's own list, so the copy and the source do
		/// not share a media list.
		/// </summary>
		public SETransition(SETransition b): base(b)
		{
			_typeID = b._typeID;
			_isStart = b._isStart;
			_duration = b._duration;
			foreach (string s in b._mediaList)
			{
				_mediaList.Add(s);
			}
		}
	
        public int TypeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }

        public bool IsStart
        {
            get { return _isStart; }
            set { _isStart = value; }
        }

        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public SETransition(int id, int version) : base(id, version)//used for recreation from XML
        {
            _typeID = 0;
            _isStart = true;//false is end
            _duration = 0; //ms
			
        }

        public SETransition(int id) : base(id, 0)//used for recreation from current presentatation
        {
            _typeID = 0;
            _isStart = true;
            _duration = 0; //ms
			
        }

        public override List<string> GetMediaList()
        {
            return _mediaList;
        }

        public void ClearMediaList()
        {

            _mediaList.Clear();
        }

        public void AddToMediaList(String s)
        {
            _mediaList.Add(s);
        }

        /// <summary>
        /// Finds every TR_ class in GalleNia.Transitions whose static BASE_TRANSITION_ID equals
        /// TypeID rounded down to tens (e.g. TypeID 37 matches 30). Each match gets this transition
        /// passed to its static SetMediaList. Every such class needs a public static int
        /// BASE_TRANSITION_ID field; otherwise GetField returns null and the lookup throws.
        /// </summary>
        private void updateMediaList()
        {
            SEFactory seFactory = new SEFactory();
            seFactory.Path = "GalleNia.Transitions";
            seFactory.ClassStart = "TR_";
            List<string> transitionClasses = seFactory.getClasses();
            for (int i = 0; i < transitionClasses.Count; i++)
            {
                // Builds the full type name from Path, a dot and the class name, and reads the
                // static BASE_TRANSITION_ID through GetValue(null). A name that does not resolve
                // makes GetType return null, and the chain then throws.
                int instanceId = (int)Assembly.GetExecutingAssembly().GetType(seFactory.Path + "." + transitionClasses[i]).GetField("BASE_TRANSITION_ID").GetValue(null);
                // Integer division truncates toward zero, so TypeID 37 gives 30 and TypeID -37
                // gives -30. Every class whose base id matches is invoked, not just the first.
                if (instanceId == TypeID / 10 * 10)
                {
                    object[] param = new object[1];
                    param[0] = this;
                    // Looks the type up again by the same full name and calls its public static
                    // SetMediaList with this transition as the only argument.
                    Assembly.GetExecutingAssembly().GetType(seFactory.Path + "." + transitionClasses[i]).InvokeMember("SetMediaList",
                                                                                           BindingFlags.Static |
                                                                                           BindingFlags.Public |
                                                                                           BindingFlags.InvokeMethod,
                                                                                           null, null, param);
                }
            }
        }

        /// <summary>
        /// Runs the media-list lookup each time SEBase calls this hook. Nothing here clears the
        /// list first, so any reset is left to SetMediaList.
        /// </summary>
        protected override void NewParameters()
        {
            updateMediaList();
        }

        public string Dump()
        {
            string retVal = "";
            retVal += "SETransition dump\n";
            retVal += "ID: " + ID + "\n";
            if (_isStart)
                retVal += "Is start: TRUE\n";
            else
                retVal += "Is start: FALSE\n";
            retVal += "Duration: " + _duration + "\n";
            retVal += "Type: " + _typeID + "\n";
            retVal += "Parameters: " + _parameters + "\n";

            List<string> mediaList = GetMediaList();
            retVal += "Media List:\n";
            foreach (string s in mediaList)
                retVal += s + "\n";

            return retVal;
        }
    }
}
