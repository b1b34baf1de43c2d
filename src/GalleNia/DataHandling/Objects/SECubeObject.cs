/*
 * Models a cube slide object with six face images, a background color, a transparency level, two
 * rotation angles and six per-face times. Each property setter saves undo state, changes the field
 * and then calls the listeners. Face filenames are stored without a path: the setters strip it and
 * the getters add it back. RecomputeParameters writes every field into a flat parameter buffer in
 * a fixed order, and NewParameters reads it back in the same order, so the two methods must always
 * change together. The id constructor registers the property-grid entries, and clone builds a new
 * object through the same setters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalleNia.Properties;
using GalleNia.SEControls.SEPropertyGrid;
using GalleNia.tabs.main.SlideDisplayCtrl;
using Utils;

namespace GalleNia.DataHandling.Objects
{
    /// <summary>
    /// Filename1 is the property a property grid selects first.
    /// </summary>
    [DefaultProperty("Filename1")]
    [TypeConverter(typeof(OrderedPropertyGrid.PropertySorter))]
    class SECubeObject : SEObject
    {
        /// <summary>
        /// Each face image keeps its filename without a path, plus a width and height that are
        /// serialized alongside it.
        /// </summary>
        private GeneralTool.TImageInfo _filename1;
        private GeneralTool.TImageInfo _filename2;
        private GeneralTool.TImageInfo _filename3;
        private GeneralTool.TImageInfo _filename4;
        private GeneralTool.TImageInfo _filename5;
        private GeneralTool.TImageInfo _filename6;
        /// <summary>
        /// Defaults to gray and opaque. The CubeAlpha setter only assigns 0, 128 or 255, but
        /// NewParameters can load any integer.
        /// </summary>
        private Color _cubeColor = Color.Gray;
        private int _cubeAlpha = 255;

        private int _angleX;
        private int _angleY;

        /// <summary>
        /// One time per face, six in all. Entries default to 1000, and a zero read from the
        /// parameters is also replaced by 1000.
        /// </summary>
        private int[] _timesFace;

        /// <summary>
        /// Copies every field and keeps the source's ID through base(o); cloneKeepID uses it. Each
        /// face is rebuilt with the TImageInfo copy constructor.
        /// </summary>
        public SECubeObject(SECubeObject o)
            : base(o)
        {
            _filename1 = new GeneralTool.TImageInfo(o._filename1);
            _filename2 = new GeneralTool.TImageInfo(o._filename2);
            _filename3 = new GeneralTool.TImageInfo(o._filename3);
            _filename4 = new GeneralTool.TImageInfo(o._filename4);
            _filename5 = new GeneralTool.TImageInfo(o._filename5);
            _filename6 = new GeneralTool.TImageInfo(o._filename6);
            _cubeAlpha = o._cubeAlpha;
            _cubeColor = o._cubeColor;
            _angleX = o._angleX;
            _angleY = o._angleY;

            // A fresh array is allocated so the copy and the source never share face times.
            _timesFace = new int[6];
            for (int i = 0; i < o._timesFace.Length; i++)
            {
                _timesFace[i] = o._timesFace[i];
            }
        }

        [Browsable(true), ReadOnly(false), DisplayName("Cube Color"), Category("General"), OrderedPropertyGrid.PropertyOrder(170), Description("Choose the background color of the cube")]
        [Editor(typeof(GalleNia.tabs.main.SlideDisplayCtrl.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(GalleNia.tabs.main.SlideDisplayCtrl.MyColorConverter))]
        public Color CubeColor
        {
            get { return _cubeColor; }
            set
            {
                // The undo snapshot is taken before the field changes, so undo restores the
                // previous color; listeners are told only after the new value is in place.
                SEFile.SaveUndoState();

                _cubeColor = value;

                CallListeners();
            }
        }

        [Browsable(true), ReadOnly(false), DisplayName("Cube Transparency"), Category("General"), OrderedPropertyGrid.PropertyOrder(160), Description("Choose the transparency level of the cube")]
        [TypeConverter(typeof(GalleNia.tabs.main.SlideDisplayCtrl.AlphaConverter))]
        public string CubeAlpha
        {
            // Maps the stored level to a label: 0 gives Transparent, 128 SemiTransparent and 255
            // Opaque. Any other value, such as 200, also reads as Opaque.
            get
            {
                if (_cubeAlpha == 0)
                {
                    return Resources.AlphaLevelTransparent;
                }
                else
                {
                    if (_cubeAlpha == 128)
                    {
                        return Resources.AlphaLevelSemiTransparent;
                    }
                    else if (_cubeAlpha == 255)
                    {
                        return Resources.AlphaLevelOpaque;
                    }
                    return Resources.AlphaLevelOpaque;
                }
            }

            set
            {
                SEFile.SaveUndoState();

                // A string that matches none of the three labels leaves _cubeAlpha unchanged, but
                // undo state is still saved and listeners are still called.
                if (value == Resources.AlphaLevelOpaque)
                {
                    _cubeAlpha = 255;
                }

                if (value == Resources.AlphaLevelSemiTransparent)
                {
                    _cubeAlpha = 128;
                }

                if (value == Resources.AlphaLevelTransparent)
                {
                    _cubeAlpha = 0;
                }

                CallListeners();
            }
        }


        public GeneralTool.TImageInfo Filename1
        {
            // Returns a new TImageInfo whose filename has the path restored by addPath. Editing
            // the returned value does not change the stored face.
            get { return new GeneralTool.TImageInfo(_filename1) { filename = addPath(_filename1.filename) }; }
            set
            {
                SEFile.SaveUndoState();

                _filename1 = value;
                // The stored filename is kept path-less; the getter adds the path back on each
                // read.
                _filename1.filename = removePath(_filename1.filename);

                CallListeners();
            }
        }

        public GeneralTool.TImageInfo Filename2
        {
            get { return new GeneralTool.TImageInfo(_filename2) { filename = addPath(_filename2.filename) }; }
            set
            {
                SEFile.SaveUndoState();

                _filename2 = value;
                _filename2.filename = removePath(_filename2.filename);

                CallListeners();
            }
        }

        public GeneralTool.TImageInfo Filename3
        {
            get { return new GeneralTool.TImageInfo(_filename3) { filename = addPath(_filename3.filename) }; }
            set
            {
                SEFile.SaveUndoState();

                _filename3 = value;
                _filename3.filename = removePath(_filename3.filename);

                CallListeners();
            }
        }

        public GeneralTool.TImageInfo Filename4
        {
            get { return new GeneralTool.TImageInfo(_filename4) { filename = addPath(_filename4.filename) }; }
            set
            {
                SEFile.SaveUndoState();

                _filename4 = value;
                _filename4.filename = removePath(_filename4.filename);

                CallListeners();
            }
        }

        public GeneralTool.TImageInfo Filename5
        {
            get { return new GeneralTool.TImageInfo(_filename5) { filename = addPath(_filename5.filename) }; }
            set
            {
                SEFile.SaveUndoState();

                _filename5 = value;
                _filename5.filename = removePath(_filename5.filename);

                CallListeners();
            }
        }

        public GeneralTool.TImageInfo Filename6
        {
            get { return new GeneralTool.TImageInfo(_filename6) { filename = addPath(_filename6.filename) }; }
            set
            {
                SEFile.SaveUndoState();

                _filename6 = value;
                _filename6.filename = removePath(_filename6.filename);

                CallListeners();
            }
        }

        /// <summary>
        /// The getter hands out the internal array itself, so callers can change face times
        /// directly. The setter copies element by element into the existing array and skips both
        /// the undo snapshot and the listeners.
        /// </summary>
        public int[] TimeFaces
        {
            get
            {
                return _timesFace;
            }
            set
            {
                for (int i = 0; i < value.Length; i++)
                {
                    _timesFace[i] = value[i];
                }
            }
        }


        /// <summary>
        /// Adds a fixed 8000 to the times of faces 0 to 4; the sixth face is not counted. With the
        /// defaults this gives 8000 + 5 × 1000 = 13000.
        /// </summary>
        public int TimeFaceDurationClick
        {
            get
            {
                int duration = 0;
                duration += 8000;
                for (int i = 0; i < 5; i++)
                {
                    duration += _timesFace[i];
                }
                return duration;
            }
        }


        /// <summary>
        /// Same undo-then-notify pattern as the other setters.
        /// </summary>
        public int AngleX { get { return _angleX; } set { SEFile.SaveUndoState(); _angleX = value; CallListeners(); } }
        public int AngleY { get { return _angleY; } set { SEFile.SaveUndoState(); _angleY = value; CallListeners(); } }

        /// <summary>
        /// Keeps the same ID through the copy constructor, whereas clone asks the document for a
        /// new one.
        /// </summary>
        public override SEObject cloneKeepID()
        {
            return new SECubeObject(this);
        }

        public SECubeObject(int id)
            : base(id)
        {
            TypeID = 4;

            _filename1 = new GeneralTool.TImageInfo();
            _filename2 = new GeneralTool.TImageInfo();
            _filename3 = new GeneralTool.TImageInfo();
            _filename4 = new GeneralTool.TImageInfo();
            _filename5 = new GeneralTool.TImageInfo();
            _filename6 = new GeneralTool.TImageInfo();

            // Every face starts at 1000, the same value NewParameters substitutes for a zero.
            _timesFace = new int[6];
            for (int i = 0; i < _timesFace.Length; i++)
            {
                _timesFace[i] = 1000;
            }

            _angleX = 0;
            _angleY = 0;

            _animEffect._type = 106;

            // Each call passes the property name, description, section and display name, followed
            // by optional editor and choice arguments.
            registerItem("Filename1", "Choose the picture that will be shown first on the cube", Resources.GeneralSection, Resources.FirstPicture, 11);
            registerItem("Filename2", "Choose the picture that will be shown in the second position on the cube", Resources.GeneralSection, Resources.SecondPicture, 11);
            registerItem("Filename3", "Choose the picture that will be shown in the third position on the cube", Resources.GeneralSection, Resources.ThirdPicture, 11);
            registerItem("Filename4", "Choose the picture that will be shown in the 4th position on the cube", Resources.GeneralSection, Resources.FourthPicture, 11);
            registerItem("Filename5", "Choose the picture that will be shown in the 5th position on the cube", Resources.GeneralSection, Resources.FifthPicture, 11);
            registerItem("Filename6", "Choose the picture that will be shown in the 6th position on the cube", Resources.GeneralSection, Resources.SixthPicture, 11);
            registerItem("CubeColor", "Choose the background color of the cube", Resources.GeneralSection, Resources.CubeColor);
            // The three choice names are the exact strings the CubeAlpha setter compares against,
            // listed in the order Transparent, SemiTransparent, Opaque.
            List<SEPropertyItem.ChoiceItem> _alphaChoices = new List<SEPropertyItem.ChoiceItem>();
            SEPropertyItem.ChoiceItem item = new SEPropertyItem.ChoiceItem();
            item.name = Resources.AlphaLevelTransparent;
            _alphaChoices.Add(item);
            item = new SEPropertyItem.ChoiceItem();
            item.name = Resources.AlphaLevelSemiTransparent;
            _alphaChoices.Add(item);
            item = new SEPropertyItem.ChoiceItem();
            item.name = Resources.AlphaLevelOpaque;
            _alphaChoices.Add(item);
            registerItem("CubeAlpha", "Choose the transparency level of the cube", Resources.GeneralSection, Resources.CubeTransparency, 10, _alphaChoices);

            // Position, scale and angle are offered in the grid only when SESerial.isPro() returns
            // true.
            if (SESerial.isPro())
            {
                registerItem("X", "", Resources.GeneralSection, Resources.XProperty);
                registerItem("Y", "", Resources.GeneralSection, Resources.YProperty);
                registerItem("Scale", "", Resources.GeneralSection, Resources.ScaleProperty);
                registerItem("Angle", "", Resources.GeneralSection, Resources.AngleProperty);

            }
            registerItem("AngleX", "", Resources.GeneralSection, Resources.AngleX, 14);
            registerItem("AngleY", "", Resources.GeneralSection, Resources.AngleY, 14);

            registerItem("StartEffect", "Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.", Resources.EffectsSection, Resources.StartEffect, 20, EffectList.GetStart(this));
            registerItem("EndEffect", "Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.", Resources.EffectsSection, Resources.EndEffect, 20, EffectList.GetEnd(this));
            registerItem("AnimEffect", "Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object", Resources.EffectsSection, Resources.Animation, 18, EffectList.GetAnim(this));

            registerItem("StartOffset", "Display delay of the object (in seconds)", Resources.TimeSettingsSection, Resources.Delay, 8);
            registerItem("Duration", "Display duration of the object (in seconds).", Resources.TimeSettingsSection, Resources.Duration, 9);
        }

        public override Image GetIcon()
        {
            return Resources.command_icon_cube_off;
        }

        protected override void RecomputeParameters()
        {
            // Writes six filenames, then R, G and B, alpha, both angles, six width/height pairs
            // and finally six face times: 6 strings and 24 integers in all. The color's own alpha
            // channel is not written; _cubeAlpha is stored separately.
            ParameterParser p = new ParameterParser("");

            p.SetString(_filename1.filename);
            p.SetString(_filename2.filename);
            p.SetString(_filename3.filename);
            p.SetString(_filename4.filename);
            p.SetString(_filename5.filename);
            p.SetString(_filename6.filename);
            p.SetInt(_cubeColor.R);
            p.SetInt(_cubeColor.G);
            p.SetInt(_cubeColor.B);
            p.SetInt(_cubeAlpha);
            p.SetInt(_angleX);
            p.SetInt(_angleY);
            p.SetInt(_filename1.w);
            p.SetInt(_filename1.h);
            p.SetInt(_filename2.w);
            p.SetInt(_filename2.h);
            p.SetInt(_filename3.w);
            p.SetInt(_filename3.h);
            p.SetInt(_filename4.w);
            p.SetInt(_filename4.h);
            p.SetInt(_filename5.w);
            p.SetInt(_filename5.h);
            p.SetInt(_filename6.w);
            p.SetInt(_filename6.h);

            for (int i = 0; i < _timesFace.Length; i++)
            {
                p.SetInt(_timesFace[i]);
            }

            // NewParameters later parses this buffer in the same order.
            _parameters = p.Buffer;
            return;
        }

        protected override void NewParameters()
        {
            // Reads the fields back in exactly the order RecomputeParameters wrote them. Any
            // reordering or added value must be mirrored in both methods.
            ParameterParser p = new ParameterParser(_parameters);

            _filename1.filename = p.GetPath();
            _filename2.filename = p.GetPath();
            _filename3.filename = p.GetPath();
            _filename4.filename = p.GetPath();
            _filename5.filename = p.GetPath();
            _filename6.filename = p.GetPath();

            // C# evaluates arguments left to right, so the three reads yield R, G and B in order.
            // This FromArgb overload produces a fully opaque color.
            _cubeColor = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
            _cubeAlpha = p.GetInt();

            _angleX = p.GetInt();
            _angleY = p.GetInt();

            _filename1.w = p.GetInt();
            _filename1.h = p.GetInt();
            _filename2.w = p.GetInt();
            _filename2.h = p.GetInt();
            _filename3.w = p.GetInt();
            _filename3.h = p.GetInt();
            _filename4.w = p.GetInt();
            _filename4.h = p.GetInt();
            _filename5.w = p.GetInt();
            _filename5.h = p.GetInt();
            _filename6.w = p.GetInt();
            _filename6.h = p.GetInt();

            for (int i = 0; i < _timesFace.Length; i++)
            {
                int time = p.GetInt();
                // A stored zero becomes 1000, matching the constructor default.
                if (time == 0) time = 1000;
                _timesFace[i] = time;
            }

            // The base class parses its own data only after the cube fields have been restored.
            base.NewParameters();
        }

        /// <summary>
        /// Lists the stored path-less filenames in face order, one per face, including any that are
        /// empty.
        /// </summary>
        public override List<string> GetMediaList()
        {
            return new List<string>() {
                                          _filename1.filename,
                                          _filename2.filename,
                                          _filename3.filename,
                                          _filename4.filename,
                                          _filename5.filename,
                                          _filename6.filename
                                      };
        }


        public override SEObject clone()
        {
            // Every setter called inside internalClone calls SEFile.SaveUndoState, so those calls
            // are wrapped between freeze and unfreeze.
            SEFile.FreezeUndoState();
            // The clone gets the next free ID of the current document, which makes it a distinct
            // object.
            SECubeObject o = new SECubeObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());

            internalClone(o);

            SEFile.UnfreezeUndoState();

            return o;
        }

        protected void internalClone(SECubeObject o)
        {
            // Values go through the public setters, so removePath runs on the already path-less
            // names.
            o.Filename1 = _filename1;
            o.Filename2 = _filename2;
            o.Filename3 = _filename3;
            o.Filename4 = _filename4;
            o.Filename5 = _filename5;
            o.Filename6 = _filename6;
            o.CubeColor = _cubeColor;
            // The label string is passed rather than the number, so a stored level such as 200
            // reads as Opaque and arrives in the clone as 255.
            o.CubeAlpha = CubeAlpha;
            o.AngleX = _angleX;
            o.AngleY = _angleY;

            // Face times are copied straight into the clone's array, bypassing TimeFaces.
            for (int i = 0; i < _timesFace.Length; i++)
            {
                o._timesFace[i] = _timesFace[i];
            }

            base.internalClone(o);
        }

        /// <summary>
        /// Appends the cube fields to the base dump, one per line.
        /// </summary>
        public override String Dump()
        {
            String result = base.Dump();

            result += "SECubeObject dump\n";
            result += "Filename1: " + _filename1 + "\n";
            result += "Filename2: " + _filename2 + "\n";
            result += "Filename3: " + _filename3 + "\n";
            result += "Filename4: " + _filename4 + "\n";
            result += "Filename5: " + _filename5 + "\n";
            result += "Filename6: " + _filename6 + "\n";
            result += "Cube Color: " + _cubeColor.ToString() + "\n";
            result += "Cube Alpha: " + _cubeAlpha + "\n";
            result += "Angle X: " + _angleX + "\n";
            result += "Angle Y: " + _angleY + "\n";

            return result;
        }
    }
}
