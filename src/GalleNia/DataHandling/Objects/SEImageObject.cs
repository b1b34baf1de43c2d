/*
 * Represents an image placed on a slide: it holds the stored filename, the size fields and the
 * outline, shadow, reflection and opacity settings, and lists them in the property grid. Every
 * user-facing setter records an undo state before it writes and then notifies listeners.
 * RecomputeParameters packs the fields into the _parameters string, and NewParameters reads them
 * back in the same order, so the two must always change together. TransformParameters rewrites an
 * older parameter layout into the one NewParameters expects. The media-list methods name the files
 * an export needs, and when a shadow is on they also render a shadow PNG into the temporary
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GalleNia.Properties;
using GalleNia.SEControls.SEPropertyGrid;
using System.ComponentModel;

namespace GalleNia.DataHandling.Objects
{
    /// <summary>
    /// Image Object to encapsulate image data
    /// </summary>
    [TypeConverter(typeof(OrderedPropertyGrid.PropertySorter))]
    [DefaultProperty("Filename")]
    class SEImageObject : SEObject
    {
        /// <summary>
        /// Shadow size written to the parameter strings when Shadow is on. The constructor also
        /// uses this value, 10, as the ID of the eleventh outline choice.
        /// </summary>
        const int SHADOW_SIZE = 10;

        /// <summary>
        /// Holds the name as returned by removePath in the Filename setter. The getter passes it
        /// back through addPath, but serialization, media lists and shadow creation all use this
        /// stored form directly.
        /// </summary>
        private string _filename;
        /// <summary>
        /// The width, height and total fields change only through the plain accessors, the copy
        /// constructor or NewParameters, so changing them records no undo state and fires no
        /// listeners.
        /// </summary>
        private int _w;
        private int _h;
        private int _wt;
        private int _ht;
        /// <summary>
        /// Holds the ID picked from the outline choice list built in the constructor, from 0
        /// ("None") to 13.
        /// </summary>
        private int _outlineMode;
        private Color _outlineColor;
        private int _outlineWidth;
        private int _opacity;
        private bool _shadow;
        private bool _reflexion;

        /// <summary>
        /// Uses the copy constructor, so it asks the document for no new object ID, unlike clone().
        /// </summary>
        public override SEObject cloneKeepID()
        {
            return new SEImageObject(this);    
        }

        /// <summary>
        /// Copies every field one by one and does not go through the setters, so no undo state is
        /// saved and no listener is called.
        /// </summary>
        public SEImageObject(SEImageObject b):base(b)
        {
            // clone
            _filename = b._filename;
            _w = b._w;
            _h = b._h;
            _wt = b._wt;
            _ht = b._ht;
            _reflexion = b._reflexion;
            _shadow = b._shadow;

            _outlineMode = b._outlineMode;
            _outlineColor = b._outlineColor;
            _outlineWidth = b._outlineWidth;
            _opacity = b._opacity;
        }

        public Color OutlineColor
        {
            get
            {
                return _outlineColor;
            }
            set
            {
                // The undo snapshot is taken before the field changes, so undoing restores the old
                // color. CallListeners runs only after the new value is stored. Every other
                // editable property below follows the same three steps.
                SEFile.SaveUndoState();
                _outlineColor = value;
                CallListeners();
            }
        }

        public int Outline
        {
            get
            {
                return _outlineMode;
            }
            set
            {
                SEFile.SaveUndoState();
                _outlineMode = value;
                CallListeners();
            }
        }

        public int OutlineWidth
        {
            get
            {
                return _outlineWidth;
            }
            set
            {
                SEFile.SaveUndoState();
                _outlineWidth = value;
                CallListeners();
            }
        }

        public int Opacity
        {
            get
            {
                return _opacity;
            }
            set
            {
                SEFile.SaveUndoState();
                _opacity = value;
                CallListeners();
            }
        }

        public string Filename
        {
            get
            {
                // Returns the path form built by addPath. Code inside this class reads _filename
                // instead.
                return addPath(_filename);
            }
            set
            {
                SEFile.SaveUndoState();
                _filename = removePath(value);
                CallListeners();
            }
        }

        public bool Shadow
        {
            get
            {
                return _shadow;
            }
            set
            {
                SEFile.SaveUndoState();
                _shadow = value;
                CallListeners();
            }
        }

        public bool Reflexion
        {
            get
            {
                return _reflexion;
            }
            set
            {
                SEFile.SaveUndoState();
                _reflexion = value;
                CallListeners();
            }
        }

        public int RealWidth
        {
            // Plain store with no undo and no listener call. The value only reaches the player
            // through RecomputeParameters.
            set
            {
                _w = value;
            }

            get
            {
                return _w;
            }
        }

        public int RealHeight
        {
            set
            {
                _h = value;
            }
            get
            {
                return _h;
            }
        }

        public int TotalWidth
        {
            set
            {
                _wt = value;
            }
            get
            {
                return _wt;
            }
        }

        public int TotalHeight
        {
            set
            {
                _ht = value;
            }
            get
            {
                return _ht;
            }
        }


        /// <summary>
        /// Sets the defaults (no file, no shadow or reflection, outline 0 in black, opacity 100)
        /// and registers the property grid entries. _wt, _ht and _outlineWidth keep the int default
        /// of 0.
        /// </summary>
        public SEImageObject(int id): base(id)
        {
            TypeID = (int)SEObject.SE_OBJECT_TYPE.IMAGE;

            _filename = "";
            _shadow = false;
            _reflexion = false;
            _w = 0;
            _h = 0;
            _outlineMode = 0;
            _outlineColor = Color.Black;
            _opacity = 100;

            registerItem("Opacity", "", Resources.GeneralSection, Resources.Opacity, (int)SEPropertyItem.TYPE_ID.OPACITY);
            // Position, scale and angle become editable in the grid only when SESerial reports a
            // pro license.
            if (Utils.SESerial.isPro())
            {
                registerItem("X", "", Resources.GeneralSection, Resources.XProperty);
                registerItem("Y", "", Resources.GeneralSection, Resources.YProperty);
                registerItem("Scale", "", Resources.GeneralSection, Resources.ScaleProperty);
                registerItem("Angle", "", Resources.GeneralSection, Resources.AngleProperty);
            }
            registerItem("StartEffect", "Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.", Resources.EffectsSection, Resources.StartEffect, (int)SEPropertyItem.TYPE_ID.EFFECTLIST, EffectList.GetStart(this));
            registerItem("EndEffect", "Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.", Resources.EffectsSection, Resources.EndEffect, (int)SEPropertyItem.TYPE_ID.EFFECTLIST, EffectList.GetEnd(this));
            registerItem("AnimEffect", "Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object", Resources.EffectsSection, Resources.Animation, (int)SEPropertyItem.TYPE_ID.EFFECTLIST, EffectList.GetAnim(this));
            // Builds the outline choices with IDs 0 to 13. The ID the user picks becomes the
            // Outline value, and ID 0 is shown as "-None-".
            List<SEPropertyItem.ChoiceItem> c = new List<SEPropertyItem.ChoiceItem>();
            SEPropertyItem.ChoiceItem i;
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 0;
            i.name = "-" + Resources.None + "-";
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 1;
            i.name = Resources.BorderEffect1;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 2;
            i.name = Resources.BorderEffect2;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 3;
            i.name = Resources.BorderEffect3;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 4;
            i.name = Resources.BorderEffect4;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 5;
            i.name = Resources.BorderEffect5;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 6;
            i.name = Resources.BorderEffect6;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 7;
            i.name = Resources.BorderEffect7;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 8;
            i.name = Resources.BorderEffect8;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 9;
            i.name = Resources.BorderEffect9;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = SHADOW_SIZE;
            i.name = Resources.BorderEffect10;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 11;
            i.name = Resources.BorderEffect11;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 12;
            i.name = Resources.BorderEffect12;
            c.Add(i);
            i = new SEPropertyItem.ChoiceItem();
            i.ID = 13;
            i.name = Resources.BorderEffect13;
            c.Add(i);
            // The item names passed to registerItem match the property names of this class, such
            // as "Outline" and "OutlineColor".
            registerItem("Outline", "Choose an outline effect in the list for this object.", Resources.EffectsSection, Resources.BorderOutline, (int)SEPropertyItem.TYPE_ID.LIST, c);
            registerItem("OutlineColor", "Choose an outline color.", Resources.EffectsSection, Resources.BorderOutlineColor, (int)SEPropertyItem.TYPE_ID.COLOR);
            registerItem("OutlineWidth", "Choose an outline width.", Resources.EffectsSection, Resources.BorderOutlineWidth, (int)SEPropertyItem.TYPE_ID.BORDERWIDTH);
            registerItem("Shadow", "Enable or disable shadow for this object", Resources.EffectsSection, Resources.Shadow);
            registerItem("Reflexion", "Enable or disable reflection for this object", Resources.EffectsSection, Resources.Reflection);
            registerItem("StartOffset", "Display delay of the object (in seconds)", Resources.TimeSettingsSection, Resources.Delay, (int)SEPropertyItem.TYPE_ID.STARTOFFSET);
            registerItem("Duration", "Display duration of the object (in seconds).", Resources.TimeSettingsSection, Resources.Duration, (int)SEPropertyItem.TYPE_ID.DURATION);
            registerItem("ClickTarget", "", Resources.ClickTargetSection, Resources.ClickTargetSection, (int)SEPropertyItem.TYPE_ID.CLICKTARGET);
        }

        public override Image GetIcon()
        {
            return Resources.imageicon;
        }

        /// <summary>
        /// Builds a shorter player string than RecomputeParameters: the filename, the shadow size,
        /// the reflection flag and opacity, in that order.
        /// </summary>
        protected override string DumpPlayerParameters()
        {
            ParameterParser pp = new ParameterParser("");
            pp.SetString(_filename);
            // Shadow is encoded as a size rather than a flag, so the value is 10 when it is on and
            // 0 when it is off.
            if (_shadow)
            {
                // Shadow size
                pp.SetInt(SHADOW_SIZE);
            }
            else
            {
                pp.SetInt(0);
            }
            if (_reflexion) pp.SetInt(1);
            else pp.SetInt(0);

            pp.SetInt(_opacity);


            return pp.Buffer;
        }

        // initialize _parameters
        protected override void RecomputeParameters()
        {
            // Field order here is filename, shadow size, w, h, wt, ht, reflection, outline mode,
            // R, G, B, outline width, opacity. NewParameters reads in exactly this order, so a
            // field added here must be added there at the same position.
            ParameterParser pp = new ParameterParser("");
            pp.SetString(_filename);
            if (_shadow)
            {
                // Shadow size
                pp.SetInt(SHADOW_SIZE);
            }
            else
            {
                pp.SetInt(0);
            }
            pp.SetInt(_w);
            pp.SetInt(_h);
            pp.SetInt(_wt);
            pp.SetInt(_ht);
            if (_reflexion) pp.SetInt(1);
            else pp.SetInt(0);
            pp.SetInt(_outlineMode);
            // Only the RGB channels are stored. The alpha channel is rebuilt as opaque when the
            // string is read back.
            pp.SetInt(_outlineColor.R);
            pp.SetInt(_outlineColor.G);
            pp.SetInt(_outlineColor.B);
            pp.SetInt(_outlineWidth);
            pp.SetInt(_opacity);

            _parameters = pp.Buffer;
        }

        /// <summary>
        /// Reads the older layout (path, shadow, four sizes, reflection, one outline code) and
        /// writes it in the current field order, so NewParameters can parse it.
        /// </summary>
        public static string TransformParameters(string p)
        {
            // convert 2.0 to v4
            ParameterParser pp = new ParameterParser(p);
            string fn = pp.GetPath();
            int shadow = pp.GetInt();
            int r = pp.GetInt();
            int h = pp.GetInt();
            int wt = pp.GetInt();
            int ht = pp.GetInt();
            int reflection = pp.GetInt();
            int outline = pp.GetInt();
            ParameterParser nparam = new ParameterParser();
            nparam.SetString(fn);
            nparam.SetInt(shadow);
            nparam.SetInt(r);
            nparam.SetInt(h);
            nparam.SetInt(wt);
            nparam.SetInt(ht);

            nparam.SetInt(reflection);// Reflection

            // Legacy outline code 1 becomes mode 0 with color 255,255,255 and width 5, and code 2
            // becomes mode 0 with color 0,0,0 and width 5. Code 0 writes only the mode, and any
            // other code writes no outline fields.
            if (outline == 0)
            {
                nparam.SetInt(0);
            }
            else if (outline == 1)
            {
                nparam.SetInt(0); nparam.SetInt(255); nparam.SetInt(255); nparam.SetInt(255); nparam.SetInt(5);
            }
            else if (outline == 2)
            {
                nparam.SetInt(0); nparam.SetInt(0); nparam.SetInt(0); nparam.SetInt(0); nparam.SetInt(5);
            }

            // The older layout has no opacity, so converted objects start fully opaque at 100.
            nparam.SetInt(100); // Opacity

            return nparam.Buffer;
        }

        protected override void NewParameters()
        {
            // Parses _parameters in the order RecomputeParameters writes them. A shadow value of
            // 10 and any other positive value both turn Shadow on.
            ParameterParser pp = new ParameterParser(_parameters);
            _filename = pp.GetPath();
            int shadow = pp.GetInt();
            if (shadow > 0)
            {
                _shadow = true;
            }
            else
            {
                _shadow = false;
            }
            _w = pp.GetInt();
            _h = pp.GetInt();
            _wt = pp.GetInt();
            _ht = pp.GetInt();
            // Only an exact 1 counts as reflection on. A value of 2, for example, reads as false.
            _reflexion = (pp.GetInt() == 1);
            _outlineMode = pp.GetInt();
            int r = pp.GetInt();
            int g = pp.GetInt();
            int b = pp.GetInt();
            // Color.FromArgb with three components sets alpha to 255, whatever the stored color
            // was.
            _outlineColor = Color.FromArgb(r, g, b);
            _outlineWidth = pp.GetInt();
            _opacity = pp.GetInt();
            // The base call runs after the local fields are filled.
            base.NewParameters();
        }

        public override List<string> GetPlayerOptimizedMediaList() //determines which images/videos need to be written as files, optimized for SEPlayer
        {
            // Returns the same list as GetPlayerMediaList, so it also writes the shadow PNG when
            // Shadow is on.
            return GetPlayerMediaList();
        }

        public override List<string> GetMediaList() //determines which images/videos need to be written as files
        {
            // Always returns exactly one entry, the stored filename, even when it is empty.
            List<string> result = new List<string>();
            result.Add(_filename);
            return result;
        }

        // determines which media the Flash file needs (the result is stored in a temporary path)
        public override List<string> GetPlayerMediaList() //determines which images/videos need to be written as files
        {
            // Starts from the base list and appends only a bare file name. The shadow image itself
            // is written to GetTmpPath().
            List<string> list = base.GetPlayerMediaList();
            
            if (Shadow)
            {
                Bitmap normalbmp = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_filename)) as Bitmap;
                Bitmap bmpShadow = GeneralTool.CreateShadow(normalbmp);
                // For an object with ID 7 this gives "[JS]_sh7.png", so each object gets its own
                // shadow file.
                string name = "[JS]_sh" + ID + ".png";
                bmpShadow.Save(GeneralTool.GetTmpPath() + name);
                list.Add(name);
            }
            return list;
        }

        public override SEObject clone()
        {
            // Takes a fresh ID from the current document. The setters inside internalClone each
            // call SaveUndoState, which is why the copy sits between FreezeUndoState and
            // UnfreezeUndoState.
            SEFile.FreezeUndoState();
            SEImageObject clone = new SEImageObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
            internalClone(clone);
            SEFile.UnfreezeUndoState();

            return clone;
        }

        protected void internalClone(SEImageObject o)
        {
            // Passes the stored _filename into the Filename setter, which runs it through
            // removePath again. The base class part is copied last.
            o.Filename = _filename;
            o.Shadow = _shadow;
            o.Reflexion = _reflexion;
            o.RealHeight = RealHeight;
            o.RealWidth = RealWidth;
            o.TotalHeight = TotalHeight;
            o.TotalWidth = TotalWidth;
            o.Outline = Outline;
            o.OutlineColor = OutlineColor;
            o.OutlineWidth = OutlineWidth;
            o.Opacity = Opacity;
            base.internalClone(o);    
        }

        public override string Dump()
        {
            // Adds the image fields after the base dump text, one "Name: value" line each.
            string r = base.Dump();
            r += "SEImageObject dump\n";
            r += "Filename: " + _filename + "\n";
            r += "Real Height: " + RealHeight + "\n";
            r += "Real Width: " + RealWidth + "\n";
            r += "Total Height: " + TotalHeight + "\n";
            r += "Total Width: " + TotalWidth + "\n";
            r += "Outline: " + _outlineMode + "\n";
            if (_shadow) r += "Shadow: TRUE\n";
            else r += "Shadow: FALSE\n";
            if (_reflexion) r += "Reflexion: TRUE\n";
            else r += "Reflexion: FALSE\n";
            return r;
        }
    }
}
