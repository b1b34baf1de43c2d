/*
 * Holds a slide background's type number, sound flag and list of media names on top of the id and
 * version kept by SEBase. The copy constructor gives the copy its own list holding the same
 * entries. When NewParameters runs, the media list is refreshed by reflection: each BG_ class in
 * GalleNia.Backgrounds other than BG_Interface is checked, and any class whose static
 * BASE_BACKGROUND_ID equals the type rounded down to a multiple of ten gets its static
 * SetMediaList called with this background.
 */
using System;
using System.Collections.Generic;

namespace GalleNia.DataHandling
{
    /// <summary>
    /// Represents a slide background and all of its properties.
    /// </summary>
    public class SEBackground : SEBase
    {
        private const int CURRENT_VERSION = 0;

        private int _typeID;
        private bool _hasSound;

        public int TypeID { get { return _typeID; } set { _typeID = value; } }
        public bool HasSound { get { return _hasSound; } set { _hasSound = value; } }
        List<string> _mediaList = new List<string>();

        public SEBackground(SEBackground b)
            : base(b)
        {
            _typeID = b._typeID;
            _hasSound = b._hasSound;
            // Entries are copied into this object's own list, so later edits to either
            // background's list do not affect the other.
            foreach (string m in b._mediaList)
            {
                _mediaList.Add(m);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Unique identifier</param>
        /// <param name="version">Version of object</param>
        public SEBackground(int id, int version)
            : base(id, version)
        {
            _typeID = 0;
            _hasSound = false;
        }

        /// <summary>
        /// Constructor that sets version automatically.
        /// </summary>
        /// <param name="id">Unique identifier</param>
        public SEBackground(int id)
            : base(id, CURRENT_VERSION)
        {
            _typeID = 0;
            _hasSound = false;
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes a caller makes show up in this background
        /// and in Dump.
        /// </summary>
        public override List<string> GetMediaList() {
            return _mediaList;
        }

        public void ClearMediaList() { 
            _mediaList.Clear();
        }

        public void AddToMediaList(string s)
        {
            _mediaList.Add(s);
        }

        private void updateMediaList()
        {
            Tools.SEFactory factBack = new Tools.SEFactory();
            factBack.Path = "GalleNia.Backgrounds";
            factBack.ClassStart = "BG_";

            List<string> ref_backgrounds = factBack.getClasses();
            for (int i = 0; i < ref_backgrounds.Count; i++)
            {
                if (ref_backgrounds[i] != "BG_Interface")
                {
                    // GetValue(null) reads the static field, and the cast requires it to hold an
                    // int.
                    int BG_Type_ID = (int)System.Reflection.Assembly.GetExecutingAssembly().GetType(factBack.Path + "." + ref_backgrounds[i]).GetField("BASE_BACKGROUND_ID").GetValue(null);

                    // Drops the last digit: TypeID 23 gives 23 - 3 = 20, so it matches the class
                    // whose id is 20.
                    if (BG_Type_ID == (TypeID - TypeID % 10))
                    {
                        object[] param = new object[1];
                        param[0] = this;
                        // The static member is invoked with no target instance, and this
                        // background is the single argument.
                        System.Reflection.Assembly.GetExecutingAssembly().GetType(factBack.Path + "." + ref_backgrounds[i]).InvokeMember("SetMediaList",
                            System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod,
                            null, null, param);
                    }
                }
            }
        }

        protected override void NewParameters()
        {
            updateMediaList();
        }

        public string Dump()
		{
			string dump = "";
			dump += "SEBackground dump\n";
            dump += "ID: " + ID + "\n";
			dump += "Type: " + _typeID + "\n";
			dump += "Parameters: " + _parameters + "\n";
            List<string> media = GetMediaList();
            dump += "Media List:\n";
            foreach (string s in media)
                dump += s + "\n";

            return dump;
		}
    }
}
