/*
 * Holds the description of one property-grid entry: its property name, display name, description
 * text, section, editor number, target object, numeric range and optional choice list. The copy
 * constructor duplicates these values, but the choice list it builds still points to the same
 * ChoiceItem objects. Reading Choices first notifies the listener, so the listener runs before the
 * list is handed out. ChoiceItem describes one entry in a choice list, and its ToString returns
 * the entry's name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid
{
    public class SEPropertyItem
    {
        /// <summary>
        /// Set-only; its only use here is the OnDisplay call made when Choices is read.
        /// </summary>
        private PropertyListener _listener;

        public PropertyListener Listener { set { _listener = value; } }

        private string _name;
        private string _description;
        private string _displayName;
        private string _section;
        /// <summary>
        /// Selects the editor for the entry; the enums below name some of these numbers.
        /// </summary>
        private int _editor;
        private object _object;

        private List<ChoiceItem> _choices;

        /// <summary>
        /// Defaults to the range -100000 to 100000.
        /// </summary>
        private int _min = -100000;
        private int _max = 100000;

        public SEPropertyItem()
        {

        }

        /// <summary>
        /// Copies every field except the listener. The choice list is new, but it holds the same
        /// ChoiceItem references.
        /// </summary>
        public SEPropertyItem(SEPropertyItem b)
        {
            _name = b._name;
            _description = b._description;
            _displayName = b._displayName;
            _section = b._section;
            _editor = b._editor;
            _object = b._object;

            _min = b._min;
            _max = b._max;

            _choices = null;
            if (b._choices != null)
            {
                _choices = new List<ChoiceItem>();
                foreach (ChoiceItem item in b._choices)
                {
                    _choices.Add(item);
                }
            }
        }

        public int Min { get { return _min; } set { _min = value; } }

        public int Max { get { return _max; } set { _max = value; } }

        public List<ChoiceItem> Choices
        {
            get
            {
                // OnDisplay runs before the list is returned.
                if (_listener != null) _listener.OnDisplay();
                return _choices;
            }
            set
            {
                _choices = value;
            }
        }

        public object Object
        {
            get { return _object; }
            set { _object = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Section
        {
            get { return _section; }
            set { _section = value; }
        }

        public int Editor
        {
            get { return _editor; }
            set { _editor = value; }
        }

        /// <summary>
        /// Editor numbers of EditorFactory.Create, named for the media object properties.
        /// </summary>
        public enum TYPE_ID
        {
            LIST = 6,
            /// <summary>
            /// These values match the editor numbers the cube object passes to registerItem: 8 for
            /// StartOffset, 9 for Duration and 20 for the start and end effects.
            /// </summary>
            STARTOFFSET = 8,
            DURATION = 9,
            BORDERWIDTH = 16,
            COLOR = 17,
            EFFECTLIST = 20,
            OPACITY = 21,
            CLICKTARGET = 22
        }

        public class Item
        {
            /// <summary>
            /// Editor numbers of EditorFactory.Create, named for the text image properties.
            /// </summary>
            public enum DataType
            {
                Int = 2,
                Delay = 8,
                Duration = 9,
                Text = 12,
                Justify = 13,
                Gradient = 15,
                Effect = 20,
                Opacity = 21,
                ClickTarget = 22,
                ChoiceItem = 23
            }
        }

        public class ChoiceItem
        {
            public int ID;
            public string name;
            public Image icon;
            public bool useColor;
            public bool useAmplitude;
            public bool animEffect;
            public int defaultDuration;
            public bool showAsSpeed;
            public bool useDuration;
            public bool showProperties;

            /// <summary>
            /// A list control that displays items with ToString shows the name.
            /// </summary>
            public override string ToString()
            {
                return name;
            }

            /// <summary>
            /// Only useDuration and showProperties start as true; every other flag is false and
            /// defaultDuration is 0.
            /// </summary>
            public ChoiceItem()
            {
                useColor = false;
                useAmplitude = false;
                animEffect = false;
                defaultDuration = 0;
                showAsSpeed = false;
                useDuration = true;
                showProperties = true;
            }
            public ChoiceItem(ChoiceItem o)
            {
                ID = o.ID;
                name = o.name;
                // The icon Image reference is shared with the source, not copied.
                icon = o.icon;
                useColor = o.useColor;
                useAmplitude = o.useAmplitude;
                animEffect = o.animEffect;
                defaultDuration = o.defaultDuration;
                showAsSpeed = o.showAsSpeed;
                useDuration = o.useDuration;
                showProperties = o.showProperties;
            }
        }
    }
}
