/*
 * Represents a movie placed on a slide: it holds the movie filename under a temporary folder, the
 * shadow, reflection, loop and outline settings, and the movie size. Most editable setters save an
 * undo state and notify listeners, while the size accessors are plain stores. RecomputeParameters
 * and NewParameters write and read the _parameters string in one fixed order, and
 * TransformParameters converts an older layout. The media list adds a companion "_5.png" file for
 * .wmv and .avi movies. Whether the movie has audio is worked out once from the file and cached in
 * _hasSound.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GalleNia.Properties;
using GalleNia.SEControls.SEPropertyGrid;
using GalleNia.tabs.main.SlideDisplayCtrl;
using System.Drawing.Design;
using System.ComponentModel;

namespace GalleNia.DataHandling.Objects
{
    [DefaultProperty("Filename")]
    [TypeConverter(typeof(OrderedPropertyGrid.PropertySorter))]
    class SEMovieObject : SEObject
    {
        const int SHADOW_SIZE = 10;

        /// <summary>
        /// Holds either "" or the name built by the Filename setter, which keeps only the last path
        /// segment and adds the "\tmp\" prefix.
        /// </summary>
        private string _filename;
        private int _outlineMode;
        private Color _outlineColor;
        /// <summary>
        /// Both sizes start at -1 in the id constructor, and only plain accessors or NewParameters
        /// change them.
        /// </summary>
        private int _movieWidth;
        private int _movieHeight;
        private bool _shadow;
        private bool _loop;
        private bool _reflexion;

        /// <summary>
        /// Copies fields through the copy constructor and asks the document for no new ID, unlike
        /// clone().
        /// </summary>
        public override SEObject cloneKeepID()
        {
            return new SEMovieObject(this);
        }

        public SEMovieObject(SEMovieObject b)
            : base(b)
        {
            _filename = b._filename;
            _reflexion = b._reflexion;
            _shadow = b._shadow;

            _outlineMode = b._outlineMode;
            _outlineColor = b._outlineColor;
            _movieHeight = b._movieHeight;
            _movieWidth = b._movieWidth;
            _loop = b._loop;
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

        [Description("Choose the movie filename you want to play")]
        [Editor(typeof(GalleNia.tabs.main.SlideDisplayCtrl.MovieFileNameEditor), typeof(UITypeEditor))]
        [Category("General")]
        [ReadOnly(false)]
        [Browsable(true)]
        [OrderedPropertyGrid.PropertyOrder(100)]
        [DisplayName("Movie")]
        [TypeConverter(typeof(PathnameConverter))]
        public string Filename
        {
            // A non-empty name is joined to GetTmpPath() with a backslash. An empty name is
            // returned unchanged, so callers can test for "".
            get
            {
                if (_filename != "")
                {
                    return GeneralTool.GetTmpPath() + "\\" + _filename;
                }
                else
                {
                    return _filename;
                }
            }
            set
            {
                SEFile.SaveUndoState();
                string n = value;
                // The last '/' is tried first, and the last '\' is used only when no '/' exists.
                // For example, "a\b/c\d.avi" cuts at '/' and gives "c\d.avi", while
                // "C:\clips\x.wmv" gives "x.wmv".
                int pos = n.LastIndexOf('/');
                int pos2 = n.LastIndexOf('\\');
                if (pos == -1) pos = pos2;
                if (pos != -1)
                {
                    n = n.Substring(pos + 1);
                    // Only names that had a separator get the prefix. A bare "x.wmv" is stored as
                    // it is.
                    n = @"\tmp\" + n;
                }
                _filename = n;
                CallListeners();
            }
        }

        [ReadOnly(false)]
        [DisplayName("Shadow")]
        [OrderedPropertyGrid.PropertyOrder(100)]
        [Description("Enable or disable shadow for this object")]
        [Category("Effects")]
        [Browsable(true)]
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

        [OrderedPropertyGrid.PropertyOrder(100)]
        [DisplayName("Loop Movie")]
        [Category("Effects")]
        [ReadOnly(false)]
        [Description("Loop Movie")]
        [Browsable(true)]
        public bool Loop
        {
            get
            {
                return _loop;
            }
            // This setter records undo state but, unlike the other effect setters, calls no
            // listeners.
            set
            {
                SEFile.SaveUndoState();
                _loop = value;
            }
        }
        [Browsable(true)]
        [DisplayName("Reflection")]
        [Category("Effects")]
        [OrderedPropertyGrid.PropertyOrder(101)]
        [Description("Enable or disable reflection for this object")]
        [ReadOnly(false)]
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

        public int MovieWidth
        {
            get
            {
                return _movieWidth;
            }
            // A plain store with no undo and no listener call. The value reaches the player only
            // through RecomputeParameters.
            set
            {
                _movieWidth = value;
            }
        }

        public int MovieHeight
        {
            get
            {
                return _movieHeight;
            }
            set
            {
                _movieHeight = value;
            }
        }

        /// <summary>
        /// Sets the defaults (no file, no shadow or reflection, outline 0, sizes -1) and registers
        /// the grid items. Unlike the image object, it registers no Opacity, outline color or
        /// width, or click target.
        /// </summary>
        public SEMovieObject(int id): base(id)
        {
            TypeID = (int)SEObject.SE_OBJECT_TYPE.MOVIE;

            _filename = "";
            _shadow = false;
            _reflexion = false;
            _outlineMode = 0;
            _movieHeight = -1; _movieWidth = -1;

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
            // Registers Loop, which the image object does not have.
            registerItem("Loop", "Loop Movies", Resources.EffectsSection, Resources.LoopMovie);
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

            registerItem("Outline", "Choose an outline effect in the list for this object.", Resources.EffectsSection, Resources.BorderOutline, (int)SEPropertyItem.TYPE_ID.LIST, c);
            registerItem("Shadow", "Enable or disable shadow for this object", Resources.EffectsSection, Resources.Shadow);
            registerItem("Reflexion", "Enable or disable reflection for this object", Resources.EffectsSection, Resources.Reflection);
            registerItem("StartOffset", "Display delay of the object (in seconds)", Resources.TimeSettingsSection, Resources.Delay, (int)SEPropertyItem.TYPE_ID.STARTOFFSET);
            registerItem("Duration", "Display duration of the object (in seconds).", Resources.TimeSettingsSection, Resources.Duration, (int)SEPropertyItem.TYPE_ID.DURATION);

            // A value of -1 marks the audio check as not done yet, so ComputeHasSoundFlag analyzes
            // the file on first use.
            _hasSound = -1;
        }

        public override Image GetIcon()
        {
            return Resources.videoicon;
        }

        /// <summary>
        /// Field order is filename, shadow size, reflection, loop, outline mode, R, G, B, width,
        /// height. NewParameters reads it back in the same order.
        /// </summary>
        protected override void RecomputeParameters()
        {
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
            if (_reflexion) pp.SetInt(1);
            else pp.SetInt(0);
            if (_loop) pp.SetInt(1);
            else pp.SetInt(0);
            pp.SetInt(_outlineMode);
            pp.SetInt(_outlineColor.R);
            pp.SetInt(_outlineColor.G);
            pp.SetInt(_outlineColor.B);
            pp.SetInt(_movieWidth);
            pp.SetInt(_movieHeight);
            _parameters = pp.Buffer;
        }

        /// <summary>
        /// Reads the older layout (path, shadow, three ints) and writes the path, the shadow, the
        /// first two ints and a reflection value of 0.
        /// </summary>
        public static string TransformParameters(string p)
        {
            // convert 2.0 to v4
            ParameterParser pp = new ParameterParser(p);
            string fn = pp.GetPath();
            int shadow = pp.GetInt();
            int r = pp.GetInt();
            int h = pp.GetInt();
            // The third int of the older layout is read only to move past it, and it is dropped.
            pp.GetInt();

            ParameterParser nparam = new ParameterParser();
            nparam.SetString(fn);
            nparam.SetInt(shadow);
            nparam.SetInt(r);
            nparam.SetInt(h);

            nparam.SetInt(0);// Reflection

            return nparam.Buffer;
        }

        protected override void NewParameters()
        {
            // Parses in RecomputeParameters order. A positive shadow turns Shadow on, and only an
            // exact 1 turns reflection or loop on.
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
            _reflexion = (pp.GetInt() == 1);
            _loop = (pp.GetInt() == 1);
            _outlineMode = pp.GetInt();
            int r = pp.GetInt();
            int g = pp.GetInt();
            int b = pp.GetInt();
            // Only RGB is stored, so the rebuilt color is opaque.
            _outlineColor = Color.FromArgb(r, g, b);
            _movieWidth = pp.GetInt();
            _movieHeight = pp.GetInt();
            base.NewParameters();
        }

        public override List<string> GetMediaList() //determines which images/videos need to be written as files
        {
            List<string> result = new List<string>();
            result.Add(_filename);
            // The extension check ignores case. Only .wmv and .avi add the second entry.
            if (_filename.ToLower().EndsWith(".wmv") || _filename.ToLower().EndsWith(".avi"))
            {
                // Drops the four-character extension and appends "_5.png". For example,
                // "\tmp\clip.WMV" gives "\tmp\clip_5.png".
                result.Add(_filename.Substring(0, _filename.Length - 4) + "_5.png");
            }
            return result;
        }

        public override SEObject clone()
        {
            // Takes a fresh ID from the current document, and brackets the setter calls in
            // internalClone, which save undo states, with FreezeUndoState and UnfreezeUndoState.
            SEFile.FreezeUndoState();
            SEMovieObject clone = new SEMovieObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
            internalClone(clone);
            SEFile.UnfreezeUndoState();

            return clone;
        }

        protected void internalClone(SEMovieObject o)
        {
            o.Filename = _filename;
            o.Shadow = _shadow;
            o.Reflexion = _reflexion;
            o.Loop = _loop;
            o.Outline = _outlineMode;
            // Copies the color straight into the field, since this class has no OutlineColor
            // property to call.
            o._outlineColor = _outlineColor;
            o.MovieHeight = _movieHeight;
            o.MovieWidth = _movieWidth;
            base.internalClone(o);
        }

        protected override void ComputeHasSoundFlag()
        {
            // The result is cached, so a file is analyzed at most once while _hasSound is not -1.
            // An empty filename gives 0 without any analysis.
            if (_hasSound == -1)
            {
                if (_filename == "")
                {
                    _hasSound = 0;
                    return;
                }
                string preferedDir = GeneralTool.GetTmpPath();
                GalleNia.Exportation.MovieToPictures cvf = new GalleNia.Exportation.MovieToPictures();
                // Joins the temporary path and the stored name directly, with no separator added,
                // unlike the Filename getter.
                cvf.InFilename = preferedDir + _filename;
                cvf.Analyze();
                if (cvf.HasAudio)
                    _hasSound = 1;
                else
                    _hasSound = 0;
            }
        }

        public override string Dump()
        {
            // Adds the movie fields after the base dump text. Width, height and outline color are
            // not included.
            string r = base.Dump();
            r += "SEMovieObject dump\n";
            r += "Filename: " + _filename + "\n";
            r += "Outline: " + _outlineMode + "\n";
            if (_shadow) r += "Shadow: TRUE\n";
            else r += "Shadow: FALSE\n";
            if (_reflexion) r += "Reflexion: TRUE\n";
            else r += "Reflexion: FALSE\n";
            if (_loop) r += "Loop: TRUE\n";
            else r += "Loop: FALSE\n";
            return r;
        }
    }
}
