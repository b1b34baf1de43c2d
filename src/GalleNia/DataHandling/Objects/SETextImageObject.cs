/*
 * Holds the editable settings of a text object (font, text, colors, gradients, outline, shadow,
 * reflection, justification, size, style and opacity) and moves them between property setters, a
 * stored parameter string and a player parameter string. The Text and styling setters call
 * SEFile.SaveUndoState before the change and CallListeners after it. The styling setters also
 * store the new value in a static default, which the id constructor copies into the next new
 * object. RecomputeParameters writes the fields in a fixed order, NewParameters reads them back in
 * that same order, and ConvertText2DToTextImageParameters builds the same layout from a shorter
 * one. A shared, sorted font cache that InitFonts fills on first use is used to replace any
 * unknown font name with Arial.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using GalleNia.Tools;
using GalleNia.Tools.SETextImage;
using GalleNia.SEControls.SEPropertyGrid;
using System.Windows.Forms;
using System.IO;
using SEForms.Forms;
using GalleNia.Properties;
using Utils;

namespace GalleNia.DataHandling.Objects
{

    /// <summary>
    /// Instance fields start from the static defaults in the id constructor. Because those defaults
    /// are static, changing a styling property on one object changes what the next newly created
    /// object starts with, but leaves existing objects as they are.
    /// </summary>
    internal class SETextImageObject : SEObject
    {
        #region TGradient class
        /// <summary>
        /// Mutable pair of a second color and an on/off flag, starting as black and disabled. The
        /// copy constructor, the id constructor and the Gradient and OutlineGradient setters copy
        /// its two fields into the object's own instance rather than keeping the caller's
        /// reference.
        /// </summary>
        public class TGradient
        {
            public Color _color;
            public bool _enabled;

            public TGradient()
            {
                _color = Color.Black;
                _enabled = false;
            }
        }
        #endregion

        #region FontStruct class
        /// <summary>
        /// Pairs a font name with its available-style value as copied from
        /// SEApplication.AvailableFonts. FontEx reuses the same shape to carry the object's current
        /// font together with its style.
        /// </summary>
        public class FontStruct
        {
            public string _font;
            public int _availableStyle;

            public FontStruct()
            {
            }
        }
        #endregion

        #region data
        /// <summary>
        /// Written into both parameter strings when shadow is on, and 0 when it is off. Readers
        /// treat any value above 0 as on, so the exact number does not survive a round trip as
        /// anything but "on".
        /// </summary>
        const int SHADOW_SIZE = 5;
        private string _font;
        private string _text;
        private Color _color;
        private TGradient _gradient = new TGradient();
        private Color _outlineColor;
        private TGradient _outlineGradient = new TGradient();
        private int _outlineWidth;

        /// <summary>
        /// Style is kept as an int. Its default is FontStyle.Regular cast to int, and FontEx fills
        /// it from a font's available-style value.
        /// </summary>
        private int _size;
        private int _style;
        private int _justify;

        /// <summary>
        /// DumpPlayerParameters writes this name as the first field of the player string. Only the
        /// TmpImageName accessors set it, and they neither save undo state nor call listeners.
        /// </summary>
        private string _tmpImagename;
        private string _tmpImagenameShadow;
        /// <summary>
        /// Only read here, by DumpPlayerParameters, which appends its _heights entries when it is
        /// not null.
        /// </summary>
        private SETextImageInfo _imageInfo;

        private bool _shadow;
        private bool _reflexion;
        private int _opacity;
        #endregion

        #region data default settings
        /// <summary>
        /// Static defaults are shared by every instance. The styling setters overwrite them so the
        /// id constructor starts new objects from the most recently chosen values.
        /// </summary>
        private static TGradient _defaultGradient = new TGradient();
        private static TGradient _defaultOutlineGradient = new TGradient();

        /// <summary>
        /// DEFAULTFONT is the fixed fallback used whenever a name is not in the font cache, while
        /// _defaultFont follows the font last applied through a setter.
        /// </summary>
        private static string DEFAULTFONT = "Arial";
        private static string _defaultFont = "Arial";
        private static Color _defaultColor = Color.Gray;
        private static Color _defaultOutlineColor = Color.Gray;
        private static int _defaultJustify = 0;
        private static bool _defaultReflexion = false;
        private static bool _defaultShadow = false;
        private static int _defaultSize = 24;
        private static int _defaultStyle = (int)FontStyle.Regular;
        private static int _defaultOpacity = 100;
        private static int _defaultOutlineWidth = 0;
        /// <summary>
        /// updateScale refreshes this value, and the id constructor assigns it to the inherited
        /// _scale.
        /// </summary>
        private static float _defaultScale = 1.0f;       
        /// <summary>
        /// Sorted cache of installed fonts, filled by RefreshFonts. InitFonts refills it only while
        /// it is empty, so an empty result from SEApplication.AvailableFonts makes each later
        /// InitFonts call query again. Until it is filled, every font check here fails and falls
        /// back to Arial.
        /// </summary>
        private static List<FontStruct> _fonts = new List<FontStruct>();
        #endregion

        #region properties
        public static string DefaultFont
        {
            get { return _defaultFont; }
        }
        public static Color DefaultColor
        {
            get { return _defaultColor; }
        }
        public static int DefaultJustify
        {
            get { return _defaultJustify; }
        }
        public static bool DefaultReflexion
        {
            get { return _defaultReflexion; }
        }
        public static bool DefaultShadow
        {
            get { return _defaultShadow; }
        }
        public static float DefaultScale
        {
            get { return _defaultScale; }
        }
        /// <summary>
        /// Plain accessor: unlike the styling properties it saves no undo state, fires no listeners
        /// and updates no default.
        /// </summary>
        public string TmpImageName
        {
            get {return _tmpImagename; }
            set { _tmpImagename = value; }
        }
        public string TmpImageNameShadow
        {
            get { return _tmpImagenameShadow; }
            set { _tmpImagenameShadow = value; }
        }
        public SETextImageInfo ImageInfo
        {
            get { return _imageInfo; }
        }

        // overriden from SEObject
        public override SEObject cloneKeepID()
        {
			// Copies through the copy constructor, which hands the source to the base copy
			// constructor, instead of drawing a new ID from the current document as clone does.
			SETextImageObject obj = new SETextImageObject(this);
			return obj;
        }

        // copy constructor
        public SETextImageObject(SETextImageObject b):base((SEObject)b)
        {
            // Copies field by field and bypasses the setters, so no undo state is saved, no
            // listeners run and the static defaults stay unchanged.
            _font = b._font;
            _text = b._text;
            _color = b._color;
            _justify = b._justify;
            _reflexion = b._reflexion;
            _shadow = b._shadow;
            _outlineColor = b._outlineColor;
            _outlineWidth = b._outlineWidth;
            // Gradient colors and flags are copied into this object's own TGradient instances, so
            // later edits to b's gradients do not reach the copy.
            _outlineGradient._color = b._outlineGradient._color;
            _outlineGradient._enabled = b._outlineGradient._enabled;
            _gradient._color = b._gradient._color;
            _gradient._enabled = b._gradient._enabled;
            _style = b._style;
            _size = b._size;
            _opacity = b._opacity;
        }

        /// <summary>
        /// Exposes font and style together for the FontEx choice registered in the constructor,
        /// whose choice list carries each font's available style.
        /// </summary>
        public FontStruct FontEx
        {
            get 
            {
                // A new FontStruct is built on every read, so changing the returned object has no
                // effect until it is assigned back through the setter.
                FontStruct font = new FontStruct();
                font._font = _font;
                font._availableStyle = _style;
                return font;
            }
            set
            {
                // The undo call comes before any field changes and CallListeners comes last, after
                // both style and font have been updated.
                SEFile.SaveUndoState();

				// The style is applied and made the default before the font is checked, so the
				// requested style is kept even when the font falls back to Arial.
				_style = value._availableStyle;
				_defaultStyle = _style;

                bool setFont = false;

				// Exact, case-sensitive comparison against the cached names. The loop keeps
				// scanning after a hit, and every hit assigns the same name.
				foreach (FontStruct s in _fonts)
				{
					if (s._font == value._font)
					{
						_font = value._font;
						setFont = true;
					}
				}
				// An unknown name becomes Arial and the error is displayed, but the object is
				// still updated and listeners still run.
				if (!setFont)
				{
					_font = DEFAULTFONT;
					MainForm.DisplayError(Resources.FontNotAvailableInFull1, Resources.FontNotAvailableInFull2);
				}

				// The default records the font actually applied, which is Arial after a fallback
				// rather than the requested name.
				_defaultFont = _font;
				CallListeners();
            }
        }
        /// <summary>
        /// Applies the same validation and fallback as the FontEx setter, but leaves the style
        /// untouched.
        /// </summary>
        public string Font
        {
            get { return _font; }
            set 
            {
                SEFile.SaveUndoState();

                bool setFont = false;

                foreach (FontStruct s in _fonts)
                {
                    if (s._font == value)
                    {
                        _font = value;
                        setFont = true;
                    }
                }
                if (!setFont)
                {
                    _font = DEFAULTFONT;
                    MainForm.DisplayError(Resources.FontNotAvailableInFull1, Resources.FontNotAvailableInFull2);
                }

                _defaultFont = _font;
                CallListeners();
            }
        }
        /// <summary>
        /// Picks a loosely matching installed font, where a cached name matches when either string
        /// contains the other. Because the cache is sorted by name and the loop does not stop, the
        /// last match in that order wins. For example, with "Arial" and "Arial Black" installed,
        /// passing "Arial" matches both and yields "Arial Black". With no match the result is
        /// Arial.
        /// </summary>
        public void SetBestFont(string font)
        {
            string bestFont = DEFAULTFONT;

            if (font != "")
            {
                foreach (FontStruct s in _fonts)
                {
                    if (s._font.Contains(font) || font.Contains(s._font))
                    {
                        bestFont = s._font;
                    }
                }
            }
            else if (_defaultFont != "")
            {
                Font = _defaultFont;
            }
            
            // Goes through the Font setter, so the chosen name is checked again for an exact
            // match, an undo state is saved, the default font is updated and listeners are called.
            Font = bestFont;
        }
        /// <summary>
        /// Changes only this instance and updates no static default, so new objects still start
        /// with Resources.ChangeMeText.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                SEFile.SaveUndoState();
                _text = value;
                CallListeners();
            }
        }
        /// <summary>
        /// Only the R, G and B of the color reach the parameter string, so any alpha set here is
        /// lost after a save and reload.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                SEFile.SaveUndoState();
                _color = value;
                _defaultColor = _color;
                CallListeners();
            }
        }
        /// <summary>
        /// The incoming color and flag are copied into the existing _gradient instance, so the
        /// caller's TGradient is not kept.
        /// </summary>
        public TGradient Gradient
        {
            get { return _gradient; }
            set
            {
                SEFile.SaveUndoState();
                _gradient._color = value._color;
                _gradient._enabled = value._enabled;
                _defaultGradient = _gradient;
                CallListeners();
            }
        }
        public Color OutlineColor
        {
            get { return _outlineColor; }
            set
            {
                SEFile.SaveUndoState();
                _outlineColor = value;
                _defaultOutlineColor = _outlineColor;
                CallListeners();
            }
        }
        /// <summary>
        /// Copies the incoming values into _outlineGradient the same way the Gradient setter does.
        /// </summary>
        public TGradient OutlineGradient
        {
            get { return _outlineGradient; }
            set
            {
                SEFile.SaveUndoState();
                _outlineGradient._color = value._color;
                _outlineGradient._enabled = value._enabled;
                _defaultOutlineGradient = _outlineGradient;
                CallListeners();
            }
        }        
        /// <summary>
        /// The constructor registers this property with 0 and 50, but the setter itself stores any
        /// int it is given.
        /// </summary>
        public int OutlineWidth
        {
            get { return _outlineWidth; }
            set
            {
                SEFile.SaveUndoState();
                _outlineWidth = value;
                _defaultOutlineWidth = _outlineWidth;
                CallListeners();
            }
        }
        public bool Shadow
        {
            get { return _shadow; }
            set
            {
                SEFile.SaveUndoState();
                _shadow = value;
                _defaultShadow = _shadow;
                CallListeners();
            }
        }
        public bool Reflexion
        {
            get { return _reflexion; }
            set
            {
                SEFile.SaveUndoState();
                _reflexion = value;
                _defaultReflexion = _reflexion;
                CallListeners();
            }
        }
        /// <summary>
        /// No range check here. RecomputeParameters writes whatever int is stored, and
        /// ConvertText2DToTextImageParameters always writes 100.
        /// </summary>
        public int Opacity
        {
            get { return _opacity; }
            set
            {
                SEFile.SaveUndoState();
                _opacity = value;
                _defaultOpacity = _opacity;
                CallListeners();
            }
        }
        /// <summary>
        /// Stored as an int code that is written unchanged to the parameter string. Its default is
        /// 0.
        /// </summary>
        public int Justify
        {
            get { return _justify; }
            set
            {
                SEFile.SaveUndoState();
                _justify = value;
                _defaultJustify = _justify;
                CallListeners();
            }
        }
        public int Style
        {
            get { return _style; }
            set
            {
                SEFile.SaveUndoState();
                _style = value;
                _defaultStyle = _style;
                CallListeners();
            }
        }
        /// <summary>
        /// Registered with 1 and 1000 in the constructor, but the setter does not clamp.
        /// ConvertText2DToTextImageParameters derives this value from a scale.
        /// </summary>
        public int Size
        {
            get { return _size; }
            set
            {
                SEFile.SaveUndoState();
                _size = value;
                _defaultSize = _size;
                CallListeners();
            }
        }

        /// <summary>
        /// Builds the choice list for the start and end effect properties. A start value of true
        /// gives the "From" names and false gives the "To" names. In the directional entries the
        /// end version also takes the opposite icon, so "to left" shows the from-right icon. Each
        /// call creates new ChoiceItem objects, 35 in all, with IDs 0 to 2, 10 to 23, 400 to 402,
        /// 500 to 502, 510 to 519, 530 and 531.
        /// </summary>
        public static List<SEPropertyItem.ChoiceItem> GetStartEndEffect(bool start)
        {
            List<SEPropertyItem.ChoiceItem> list = new List<SEPropertyItem.ChoiceItem>();

            SEPropertyItem.ChoiceItem c0 = new SEPropertyItem.ChoiceItem();
            c0.name = Resources.objEffectNone;
            c0.icon = Resources.icon_trans_none;
            c0.ID = 0;
            c0.defaultDuration = 0;
            // The "none" entry is the only one with a zero default duration and hidden properties.
            c0.showProperties = false;
            list.Add(c0);

            SEPropertyItem.ChoiceItem c1 = new SEPropertyItem.ChoiceItem();
            c1.name = Resources.objEffectFade;
            c1.icon = Resources.icon_trans_fade;
            c1.useColor = false;
            c1.useAmplitude = false;
            c1.ID = 1;
            c1.defaultDuration = 2000;
            c1.showAsSpeed = false;
            list.Add(c1); 
            
            SEPropertyItem.ChoiceItem c2 = new SEPropertyItem.ChoiceItem();
            c2.name = Resources.objEffectBoing;
            c2.icon = Resources.icon_trans_boing;
            c2.useColor = false;
            c2.useAmplitude = true;
            c2.ID = 2;
            c2.defaultDuration = 2000;
            c2.showAsSpeed = false;
            list.Add(c2);

            // IDs 10 to 23 repeat the same four directions in three sets, each with a 3000
            // default. Only the name, icon and ID differ between the sets.
            SEPropertyItem.ChoiceItem c10 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c10.name = Resources.ObjEffectFromLeft;
                c10.icon = Resources.icon_trans_fromleft;
            }
            else
            {
                c10.name = Resources.ObjEffectToLeft;
                c10.icon = Resources.icon_trans_fromright;
            }
            c10.useColor = false;
            c10.useAmplitude = false;
            c10.ID = 10;
            c10.defaultDuration = 3000;
            c10.showAsSpeed = false;
            list.Add(c10);
            
            SEPropertyItem.ChoiceItem c11 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c11.name = Resources.ObjEffectFromRight;
                c11.icon = Resources.icon_trans_fromright;
            }
            else
            {
                c11.name = Resources.ObjEffectToRight;
                c11.icon = Resources.icon_trans_fromleft;
            }
            c11.useColor = false;
            c11.useAmplitude = false;
            c11.ID = 11;
            c11.defaultDuration = 3000;
            c11.showAsSpeed = false;
            list.Add(c11);

            SEPropertyItem.ChoiceItem c12 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c12.name = Resources.ObjEffectFromTop;
                c12.icon = Resources.icon_trans_fromtop;
            }
            else
            {
                c12.name = Resources.ObjEffectToTop;
                c12.icon = Resources.icon_trans_frombottom;
            }
            c12.useColor = false;
            c12.useAmplitude = false;
            c12.ID = 12;
            c12.defaultDuration = 3000;
            c12.showAsSpeed = false;
            list.Add(c12);

            SEPropertyItem.ChoiceItem c13 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c13.name = Resources.ObjEffectFromBottom;
                c13.icon = Resources.icon_trans_frombottom;
            }
            else
            {
                c13.name = Resources.ObjEffectToBottom;
                c13.icon = Resources.icon_trans_fromtop;
            }
            c13.useColor = false;
            c13.useAmplitude = false;
            c13.ID = 13;
            c13.defaultDuration = 3000;
            c13.showAsSpeed = false;
            list.Add(c13);

            SEPropertyItem.ChoiceItem c14 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c14.name = Resources.ObjEffectFromLeft2;
                c14.icon = Resources.icon_trans_fromleft;
            }
            else
            {
                c14.name = Resources.ObjEffectToLeft2;
                c14.icon = Resources.icon_trans_fromright;
            }
            c14.useColor = false;
            c14.useAmplitude = false;
            c14.ID = 14;
            c14.defaultDuration = 3000;
            c14.showAsSpeed = false;
            list.Add(c14);

            SEPropertyItem.ChoiceItem c15 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c15.name = Resources.ObjEffectFromRight2;
                c15.icon = Resources.icon_trans_fromright;
            }
            else
            {
                c15.name = Resources.ObjEffectToRight2;
                c15.icon = Resources.icon_trans_fromleft;
            }
            c15.useColor = false;
            c15.useAmplitude = false;
            c15.ID = 15;
            c15.defaultDuration = 3000;
            c15.showAsSpeed = false;
            list.Add(c15);

            SEPropertyItem.ChoiceItem c16 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c16.name = Resources.ObjEffectFromTop2;
                c16.icon = Resources.icon_trans_fromtop;
            }
            else
            {
                c16.name = Resources.ObjEffectToTop2;
                c16.icon = Resources.icon_trans_frombottom;
            }
            c16.useColor = false;
            c16.useAmplitude = false;
            c16.ID = 16;
            c16.defaultDuration = 3000;
            c16.showAsSpeed = false;
            list.Add(c16);

            SEPropertyItem.ChoiceItem c17 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c17.name = Resources.ObjEffectFromBottom2;
                c17.icon = Resources.icon_trans_frombottom;
            }
            else
            {
                c17.name = Resources.ObjEffectToBottom2;
                c17.icon = Resources.icon_trans_fromtop;
            }
            c17.useColor = false;
            c17.useAmplitude = false;
            c17.ID = 17;
            c17.defaultDuration = 3000;
            c17.showAsSpeed = false;
            list.Add(c17);

            // Entries 18 and 19 both use the rotate icon and enable amplitude, and differ only in
            // name and ID.
            SEPropertyItem.ChoiceItem c18 = new SEPropertyItem.ChoiceItem();
            c18.name = Resources.ObjEffectRotation2;
            c18.icon = Resources.icon_trans_rotate;
            c18.useColor = false;
            c18.useAmplitude = true;
            c18.ID = 18;
            c18.defaultDuration = 2000;
            c18.showAsSpeed = false;
            list.Add(c18);

            SEPropertyItem.ChoiceItem c19 = new SEPropertyItem.ChoiceItem();
            c19.name = Resources.ObjEffectRotation;
            c19.icon = Resources.icon_trans_rotate;
            c19.useColor = false;
            c19.useAmplitude = true;
            c19.ID = 19;
            c19.defaultDuration = 2000;
            c19.showAsSpeed = false;
            list.Add(c19);

            SEPropertyItem.ChoiceItem c20 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c20.name = Resources.ObjEffectFromLeft3;
                c20.icon = Resources.icon_trans_fromleft;
            }
            else
            {
                c20.name = Resources.ObjEffectToLeft3;
                c20.icon = Resources.icon_trans_fromright;
            }
            c20.useColor = false;
            c20.useAmplitude = false;
            c20.ID = 20;
            c20.defaultDuration = 3000;
            c20.showAsSpeed = false;
            list.Add(c20);

            SEPropertyItem.ChoiceItem c21 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c21.name = Resources.ObjEffectFromRight3;
                c21.icon = Resources.icon_trans_fromright;
            }
            else
            {
                c21.name = Resources.ObjEffectToRight3;
                c21.icon = Resources.icon_trans_fromleft;
            }
            c21.useColor = false;
            c21.useAmplitude = false;
            c21.ID = 21;
            c21.defaultDuration = 3000;
            c21.showAsSpeed = false;
            list.Add(c21);

            SEPropertyItem.ChoiceItem c22 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c22.name = Resources.ObjEffectFromTop3;
                c22.icon = Resources.icon_trans_fromtop;
            }
            else
            {
                c22.name = Resources.ObjEffectToTop3;
                c22.icon = Resources.icon_trans_frombottom;
            }
            c22.useColor = false;
            c22.useAmplitude = false;
            c22.ID = 22;
            c22.defaultDuration = 3000;
            c22.showAsSpeed = false;
            list.Add(c22);

            SEPropertyItem.ChoiceItem c23 = new SEPropertyItem.ChoiceItem();
            if (start)
            {
                c23.name = Resources.ObjEffectFromBottom3;
                c23.icon = Resources.icon_trans_frombottom;
            }
            else
            {
                c23.name = Resources.ObjEffectToBottom3;
                c23.icon = Resources.icon_trans_fromtop;
            }
            c23.useColor = false;
            c23.useAmplitude = false;
            c23.ID = 23;
            c23.defaultDuration = 3000;
            c23.showAsSpeed = false;
            list.Add(c23);

            // Entries 400 to 402 share one resource name and are told apart only by the number
            // appended here, each with a 4000 default.
            SEPropertyItem.ChoiceItem c400 = new SEPropertyItem.ChoiceItem();
            c400.name = Resources.AnimFX400b + " (1)";
            c400.icon = Resources.icon_trans_boing;
            c400.useColor = false;
            c400.useAmplitude = false;
            c400.ID = 400;
            c400.defaultDuration = 4000;
            c400.showAsSpeed = false;
            list.Add(c400);

            SEPropertyItem.ChoiceItem c401 = new SEPropertyItem.ChoiceItem();
            c401.name = Resources.AnimFX400b + " (2)";
            c401.icon = Resources.icon_trans_boing;
            c401.useColor = false;
            c401.useAmplitude = false;
            c401.ID = 401;
            c401.defaultDuration = 4000;
            c401.showAsSpeed = false;
            list.Add(c401);

            SEPropertyItem.ChoiceItem c402 = new SEPropertyItem.ChoiceItem();
            c402.name = Resources.AnimFX400b + " (3)";
            c402.icon = Resources.icon_trans_boing;
            c402.useColor = false;
            c402.useAmplitude = false;
            c402.ID = 402;
            c402.defaultDuration = 4000;
            c402.showAsSpeed = false;
            list.Add(c402);

            // Blur and zoom entries enable amplitude and use a 2000 default.
            SEPropertyItem.ChoiceItem c500 = new SEPropertyItem.ChoiceItem();
            c500.name = Resources.Blur + " (1)";
            c500.icon = Resources.icon_trans_none;
            c500.useColor = false;
            c500.useAmplitude = true;
            c500.ID = 500;
            c500.defaultDuration = 2000;
            c500.showAsSpeed = false;
            list.Add(c500);

            SEPropertyItem.ChoiceItem c501 = new SEPropertyItem.ChoiceItem();
            c501.name = Resources.Blur + " (2)";
            c501.icon = Resources.icon_trans_none;
            c501.useColor = false;
            c501.useAmplitude = true;
            c501.ID = 501;
            c501.defaultDuration = 2000;
            c501.showAsSpeed = false;
            list.Add(c501);

            SEPropertyItem.ChoiceItem c502 = new SEPropertyItem.ChoiceItem();
            c502.name = Resources.Blur + " (3)";
            c502.icon = Resources.icon_trans_none;
            c502.useColor = false;
            c502.useAmplitude = true;
            c502.ID = 502;
            c502.defaultDuration = 2000;
            c502.showAsSpeed = false;
            list.Add(c502);

            // Entries 510 to 519 use a default of 100 with showAsSpeed set, unlike the 2000 to
            // 4000 defaults of the other entries.
            SEPropertyItem.ChoiceItem c510 = new SEPropertyItem.ChoiceItem();
            c510.name = Resources.LeftToRight;
            c510.icon = Resources.icon_trans_none;
            c510.useColor = false;
            c510.useAmplitude = false;
            c510.ID = 510;
            c510.defaultDuration = 100;
            c510.showAsSpeed = true;
            list.Add(c510);

            // The particle entries (511 to 514 and 516 to 519) are the only ones in this list with
            // useColor set.
            SEPropertyItem.ChoiceItem c511 = new SEPropertyItem.ChoiceItem();
            c511.name = Resources.ParticlesH + " (1)";
            c511.icon = Resources.icon_trans_stars;
            c511.useColor = true;
            c511.useAmplitude = false;
            c511.ID = 511;
            c511.defaultDuration = 100;
            c511.showAsSpeed = true;
            list.Add(c511);

            SEPropertyItem.ChoiceItem c512 = new SEPropertyItem.ChoiceItem();
            c512.name = Resources.ParticlesH + " (2)";
            c512.icon = Resources.icon_trans_stars;
            c512.useColor = true;
            c512.useAmplitude = false;
            c512.ID = 512;
            c512.defaultDuration = 100;
            c512.showAsSpeed = true;
            list.Add(c512);

            SEPropertyItem.ChoiceItem c513 = new SEPropertyItem.ChoiceItem();
            c513.name = Resources.ParticlesH + " (3)";
            c513.icon = Resources.icon_trans_stars;
            c513.useColor = true;
            c513.useAmplitude = false;
            c513.ID = 513;
            c513.defaultDuration = 100;
            c513.showAsSpeed = true;
            list.Add(c513);

            SEPropertyItem.ChoiceItem c514 = new SEPropertyItem.ChoiceItem();
            c514.name = Resources.ParticlesH + " (4)";
            c514.icon = Resources.icon_trans_stars;
            c514.useColor = true;
            c514.useAmplitude = false;
            c514.ID = 514;
            c514.defaultDuration = 100;
            c514.showAsSpeed = true;
            list.Add(c514);

            SEPropertyItem.ChoiceItem c515 = new SEPropertyItem.ChoiceItem();
            c515.name = Resources.TopToBottom;
            c515.icon = Resources.icon_trans_none;
            c515.useColor = false;
            c515.useAmplitude = false;
            c515.ID = 515;
            c515.defaultDuration = 100;
            c515.showAsSpeed = true;
            list.Add(c515);

            SEPropertyItem.ChoiceItem c516 = new SEPropertyItem.ChoiceItem();
            c516.name = Resources.ParticlesV + " (1)";
            c516.icon = Resources.icon_trans_stars;
            c516.useColor = true;
            c516.useAmplitude = false;
            c516.ID = 516;
            c516.defaultDuration = 100;
            c516.showAsSpeed = true;
            list.Add(c516);

            SEPropertyItem.ChoiceItem c517 = new SEPropertyItem.ChoiceItem();
            c517.name = Resources.ParticlesV + " (2)";
            c517.icon = Resources.icon_trans_stars;
            c517.useColor = true;
            c517.useAmplitude = false;
            c517.ID = 517;
            c517.defaultDuration = 100;
            c517.showAsSpeed = true;
            list.Add(c517);

            SEPropertyItem.ChoiceItem c518 = new SEPropertyItem.ChoiceItem();
            c518.name = Resources.ParticlesV + " (3)";
            c518.icon = Resources.icon_trans_stars;
            c518.useColor = true;
            c518.useAmplitude = false;
            c518.ID = 518;
            c518.defaultDuration = 100;
            c518.showAsSpeed = true;
            list.Add(c518);

            SEPropertyItem.ChoiceItem c519 = new SEPropertyItem.ChoiceItem();
            c519.name = Resources.ParticlesV + " (4)";
            c519.icon = Resources.icon_trans_stars;
            c519.useColor = true;
            c519.useAmplitude = false;
            c519.ID = 519;
            c519.defaultDuration = 100;
            c519.showAsSpeed = true;
            list.Add(c519);

            SEPropertyItem.ChoiceItem c530 = new SEPropertyItem.ChoiceItem();
            c530.name = Resources.Zoom + " (1)";
            c530.icon = Resources.icon_trans_fade;
            c530.useColor = false;
            c530.useAmplitude = true;
            c530.ID = 530;
            c530.defaultDuration = 2000;
            c530.showAsSpeed = false;
            list.Add(c530);

            SEPropertyItem.ChoiceItem c531 = new SEPropertyItem.ChoiceItem();
            c531.name = Resources.Zoom + " (2)";
            c531.icon = Resources.icon_trans_fade;
            c531.useColor = false;
            c531.useAmplitude = true;
            c531.ID = 531;
            c531.defaultDuration = 2000;
            c531.showAsSpeed = false;
            list.Add(c531);

            // Sorting with EffectList.EffectListSorter happens after all entries are added, so the
            // insertion order above does not decide the final order.
            list.Sort(new EffectList.EffectListSorter());

            return list;
        }

        /// <summary>
        /// Builds the choice list for the animation property. Every entry, including "none", has a
        /// default of 100, and every entry other than "none" sets showAsSpeed. useColor is set only
        /// for IDs 30 to 32. The scale entries 22 and 24 turn amplitude off, while 20, 21 and 23
        /// keep it on.
        /// </summary>
        public static List<SEPropertyItem.ChoiceItem> GetAnimEffect()
        {
            List<SEPropertyItem.ChoiceItem> list = new List<SEPropertyItem.ChoiceItem>();

            SEPropertyItem.ChoiceItem c0 = new SEPropertyItem.ChoiceItem();
            c0.name = Resources.objEffectNone;
            c0.icon = Resources.icon_trans_none;
            c0.ID = 0;
            c0.useColor = false;
            c0.useAmplitude = false;
            c0.defaultDuration = 100;
            c0.showProperties = false;
            list.Add(c0);

            SEPropertyItem.ChoiceItem c9 = new SEPropertyItem.ChoiceItem();
            c9.name = Resources.ObjEffectRotation;
            c9.icon = Resources.icon_trans_rotate;
            c9.ID = 9;
            c9.useColor = false;
            c9.useAmplitude = true;
            c9.defaultDuration = 100;
            c9.showAsSpeed = true;
            list.Add(c9);

            SEPropertyItem.ChoiceItem c10 = new SEPropertyItem.ChoiceItem();
            c10.name = Resources.AnimEffectItemBlink;
            c10.icon = Resources.icon_trans_fade;
            c10.ID = 10;
            c10.useColor = false;
            c10.useAmplitude = false;
            c10.defaultDuration = 100;
            c10.showAsSpeed = true;
            list.Add(c10);            

            SEPropertyItem.ChoiceItem c20 = new SEPropertyItem.ChoiceItem();
            c20.name = Resources.BannerAnimScaleEffect;
            c20.icon = Resources.icon_trans_boing;
            c20.ID = 20;
            c20.useColor = false;
            c20.useAmplitude = true;
            c20.defaultDuration = 100;
            c20.showAsSpeed = true;
            list.Add(c20);

            SEPropertyItem.ChoiceItem c21 = new SEPropertyItem.ChoiceItem();
            c21.name = Resources.BannerAnimScaleEffect + " X (1)";
            c21.icon = Resources.icon_trans_boing;
            c21.ID = 21;
            c21.useColor = false;
            c21.useAmplitude = true;
            c21.defaultDuration = 100;
            c21.showAsSpeed = true;
            list.Add(c21);

            SEPropertyItem.ChoiceItem c22 = new SEPropertyItem.ChoiceItem();
            c22.name = Resources.BannerAnimScaleEffect + " X (2)";
            c22.icon = Resources.icon_trans_boing;
            c22.ID = 22;
            c22.useColor = false;
            c22.useAmplitude = false;
            c22.defaultDuration = 100;
            c22.showAsSpeed = true;
            list.Add(c22);

            SEPropertyItem.ChoiceItem c23 = new SEPropertyItem.ChoiceItem();
            c23.name = Resources.BannerAnimScaleEffect + " Y (1)";
            c23.icon = Resources.icon_trans_boing;
            c23.ID = 23;
            c23.useColor = false;
            c23.useAmplitude = true;
            c23.defaultDuration = 100;
            c23.showAsSpeed = true;
            list.Add(c23);

            SEPropertyItem.ChoiceItem c24 = new SEPropertyItem.ChoiceItem();
            c24.name = Resources.BannerAnimScaleEffect + " Y (2)";
            c24.icon = Resources.icon_trans_boing;
            c24.ID = 24;
            c24.useColor = false;
            c24.useAmplitude = false;
            c24.defaultDuration = 100;
            c24.showAsSpeed = true;
            list.Add(c24);                  
            
            SEPropertyItem.ChoiceItem c30 = new SEPropertyItem.ChoiceItem();
            c30.name = Resources.AnimImgFX108 + " (1)";
            c30.icon = Resources.icon_trans_stars;
            c30.ID = 30;
            c30.useColor = true;
            c30.useAmplitude = false;
            c30.defaultDuration = 100;
            c30.showAsSpeed = true;
            list.Add(c30);

            SEPropertyItem.ChoiceItem c31 = new SEPropertyItem.ChoiceItem();
            c31.name = Resources.AnimImgFX108 + " (2)";
            c31.icon = Resources.icon_trans_stars;
            c31.ID = 31;
            c31.useColor = true;
            c31.useAmplitude = false;
            c31.defaultDuration = 100;
            c31.showAsSpeed = true;
            list.Add(c31);

            SEPropertyItem.ChoiceItem c32 = new SEPropertyItem.ChoiceItem();
            c32.name = Resources.AnimImgFX108 + " (3)";
            c32.icon = Resources.icon_trans_stars;
            c32.ID = 32;
            c32.useColor = true;
            c32.useAmplitude = false;
            c32.defaultDuration = 100;
            c32.showAsSpeed = true;
            list.Add(c32);
            
            SEPropertyItem.ChoiceItem c40 = new SEPropertyItem.ChoiceItem();
            c40.name = Resources.AnimEffectItemShake;
            c40.icon = Resources.icon_trans_none;
            c40.ID = 40;
            c40.useColor = false;
            c40.useAmplitude = true;
            c40.defaultDuration = 100;
            c40.showAsSpeed = true;
            list.Add(c40);
            
            list.Sort(new EffectList.EffectListSorter());

            return list;
        }
        #endregion

        #region constructors
        /// <summary>
        /// Creates a new text object from the static defaults, so settings chosen on earlier
        /// objects carry over, and then registers the properties offered in the property grid.
        /// </summary>
        public SETextImageObject(int id)
            : base(id)
        {
            _text = Resources.ChangeMeText;
            TypeID = 5;
            
            _font = _defaultFont;            
            _color = _defaultColor;
            _justify = _defaultJustify;
            _shadow = _defaultShadow;
            _reflexion = _defaultReflexion;
            // _scale belongs to the base class, and its default is refreshed by updateScale
            // whenever an object's scale changes.
            _scale = _defaultScale;
            // The default gradients are copied field by field, so this object gets its own
            // TGradient values rather than the default instance.
            _gradient._color = _defaultGradient._color;
            _gradient._enabled = _defaultGradient._enabled;
            _outlineColor = _defaultOutlineColor;
            _outlineWidth = _defaultOutlineWidth;
            _outlineGradient._color = _defaultOutlineGradient._color;
            _outlineGradient._enabled = _defaultOutlineGradient._enabled;
            _style = _defaultStyle;
            _size = _defaultSize;
            _opacity = _defaultOpacity;


            registerItem("Text", "Type the text you want to be displayed", Resources.GeneralSection, 
                Resources.Text, (int)SEPropertyItem.Item.DataType.Text);
            registerItem("Justify", "Set the justification of your text", Resources.GeneralSection, 
                Resources.Align, (int)SEPropertyItem.Item.DataType.Justify);

			// The shared font cache is filled before the font choices are built from it. Later
			// constructions reuse the cache without querying again.
			InitFonts();
			List<SEPropertyItem.ChoiceItem> list = new List<SEPropertyItem.ChoiceItem>();
			// Each cached font becomes one choice. Its name is the font, and the defaultDuration
			// field carries the font's available-style value.
			for (int i = 0; i < _fonts.Count; i++)
			{
				SEPropertyItem.ChoiceItem item = new SEPropertyItem.ChoiceItem();
				item.name = _fonts[i]._font;
				item.defaultDuration = _fonts[i]._availableStyle;
				list.Add(item);
			}

			// The choice list built above backs FontEx, so selecting an entry goes through the
			// FontEx setter with its font and style.
			registerItem("FontEx", "Choose the font used for this text", Resources.GeneralSection, 
                Resources.Font, (int)SEPropertyItem.Item.DataType.ChoiceItem, list);
			registerItem("Size", "", Resources.GeneralSection, Resources.SizeProperty, 
                (int)SEPropertyItem.Item.DataType.Int, null, 1, 1000);
			// X, Y and Angle are registered only when SESerial.isPro() returns true. Angle is
			// passed -360 and 360.
			if (SESerial.isPro())
			{
				registerItem("X", "", Resources.GeneralSection, Resources.XProperty);
				registerItem("Y", "", Resources.GeneralSection, Resources.YProperty);
				registerItem("Angle", "", Resources.GeneralSection, Resources.AngleProperty, 
                    (int)SEPropertyItem.Item.DataType.Int, null, -360, 360);
			}
			registerItem("Opacity", "", Resources.GeneralSection, Resources.Opacity, 
                (int)SEPropertyItem.Item.DataType.Opacity);

			// Appearence
			registerItem("Color", "Choose the color of your text", Resources.TextColor, Resources.TextColor);
			// Gradient and OutlineGradient are registered with the Gradient data type and map to
			// the TGradient-valued properties above.
			registerItem("Gradient", "Choose the gradient of your text", Resources.TextColor, Resources.TextGradient, 
                (int)SEPropertyItem.Item.DataType.Gradient);

			// Appearence border
			registerItem("OutlineWidth", "", Resources.BorderOutlineColor, Resources.BorderOutlineWidth, 
                (int)SEPropertyItem.Item.DataType.Int, null, 0, 50);
			registerItem("OutlineColor", "", Resources.BorderOutlineColor, Resources.BorderOutlineColor);
			registerItem("OutlineGradient", "", Resources.BorderOutlineColor, Resources.TextGradient, 
                (int)SEPropertyItem.Item.DataType.Gradient);

			// Each effect property receives its own freshly built list. The start and end lists
			// differ only in the directional names and icons.
			registerItem("StartEffect", "Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.", 
                Resources.EffectsSection, Resources.StartEffect, (int)SEPropertyItem.Item.DataType.Effect, GetStartEndEffect(true));
			registerItem("EndEffect", "Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.", 
                Resources.EffectsSection, Resources.EndEffect, (int)SEPropertyItem.Item.DataType.Effect, GetStartEndEffect(false));
			registerItem("AnimEffect", "Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object", 
                Resources.EffectsSection, Resources.Animation, (int)SEPropertyItem.Item.DataType.Effect, GetAnimEffect());
            registerItem("Shadow", "Enable or disable shadow for this object",
                Resources.EffectsSection, Resources.Shadow);
            registerItem("Reflexion", "Enable or disable reflection for this object",
                Resources.EffectsSection, Resources.Reflection);

			// StartOffset and Duration are not defined in this class, so they are registered by
			// name for the inherited members.
			registerItem("StartOffset", "Display delay of the object (in seconds)", Resources.TimeSettingsSection, Resources.Delay, 
                (int)SEPropertyItem.Item.DataType.Delay);
			registerItem("Duration", "Display duration of the object (in seconds).", Resources.TimeSettingsSection, Resources.Duration, 
                (int)SEPropertyItem.Item.DataType.Duration);

			registerItem("ClickTarget", "", Resources.ClickTargetSection, Resources.ClickTargetSection, 
                (int)SEPropertyItem.Item.DataType.ClickTarget);
        }
        #endregion

        #region other methods
        /// <summary>
        /// Logs around the work and refreshes only when the cache is empty, so fonts installed
        /// later are picked up only through an explicit RefreshFonts call.
        /// </summary>
        public static void InitFonts()
        {
            Log.WriteInFile("Start Init fonts");
            if (_fonts.Count == 0)
            {
                RefreshFonts();
            }
            
            Log.WriteInFile("End Init fonts");
        }
        
        /// <summary>
        /// Orders fonts by name with string.CompareTo, which compares culture-sensitively.
        /// SetBestFont depends on this order when it keeps the last match.
        /// </summary>
        static int CompareFonts(FontStruct x, FontStruct y)
        {
            return x._font.CompareTo(y._font);
        }
       
        /// <summary>
        /// Rebuilds the cache from SEApplication.AvailableFonts, copying each entry into this
        /// class's own FontStruct, then sorts by name. Clearing first keeps entries from piling up
        /// across repeated calls.
        /// </summary>
        public static void RefreshFonts()
        {
            Log.WriteInFile("Start Refresh Fonts");
            _fonts.Clear();

            List<SEApplication.FontStruct> list = SEApplication.AvailableFonts();
            foreach (SEApplication.FontStruct f in list)
            {
                FontStruct font = new FontStruct();
                font._availableStyle = f._availableStyle;
                font._font = f._font;
                _fonts.Add(font);
            }

            _fonts.Sort(CompareFonts);
        }

        /// <summary>
        /// Returns the cached list itself, not a copy, so a caller that changes it changes the list
        /// every font check in this class uses.
        /// </summary>
        public static List<FontStruct> GetInstalledFonts()
        {
            InitFonts();
            return _fonts;
        }

        /// <summary>
        /// Lists only the top-level files in path whose names fit pattern. DirectoryInfo.GetFiles
        /// throws if the directory does not exist.
        /// </summary>
        protected static FileInfo[] GetDirFiles(string path, string pattern)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            FileInfo[] fileInfos = dirInfo.GetFiles(pattern);
            return fileInfos;
        }

        #endregion

        #region overriden methods
        public override Image GetIcon()
        {
            return Resources.texticon;
        }

        /// <summary>
        /// Serializes the settings into _parameters in a fixed order: font, text, color RGB, shadow
        /// size, reflexion flag, justify, gradient flag and RGB, opacity, size, style, outline
        /// width, outline RGB, and outline gradient flag and RGB. NewParameters reads the same
        /// order and ConvertText2DToTextImageParameters writes it, so adding or moving a field
        /// means changing all three.
        /// </summary>
        protected override void RecomputeParameters()
        {
            ParameterParser par = new ParameterParser("");

            par.SetString(_font);
            par.SetString(_text);
            // Only R, G and B are written. NewParameters rebuilds each color with
            // Color.FromArgb(r, g, b), which gives alpha 255.
            par.SetInt(_color.R);
            par.SetInt(_color.G);
            par.SetInt(_color.B);
            // Shadow is written as SHADOW_SIZE (5) when on and 0 when off, and reflexion as 1 or
            // 0.
            if (_shadow)
            {
                par.SetInt(SHADOW_SIZE);
            }
            else
            {
                par.SetInt(0);
            }
            if (_reflexion)
            {
                par.SetInt(1);
            }
            else
            {
                par.SetInt(0);
            }
            par.SetInt(_justify);
            par.SetBool(_gradient._enabled);
            par.SetInt(_gradient._color.R);
            par.SetInt(_gradient._color.G);
            par.SetInt(_gradient._color.B);
            par.SetInt(_opacity);            
            par.SetInt(_size);
            par.SetInt(_style);
            par.SetInt(_outlineWidth);
            par.SetInt(_outlineColor.R);
            par.SetInt(_outlineColor.G);
            par.SetInt(_outlineColor.B);
            par.SetBool(_outlineGradient._enabled);
            par.SetInt(_outlineGradient._color.R);
            par.SetInt(_outlineGradient._color.G);
            par.SetInt(_outlineGradient._color.B);
            _parameters = par.Buffer;
        }

        /// <summary>
        /// Builds the player string from the temporary image name, the shadow size and the
        /// reflexion flag. When _imageInfo exists, it adds the number of _heights entries followed
        /// by each entry. For heights 30 and 28 it appends 2, 30, 28. Without image info, the
        /// string ends after the reflexion flag.
        /// </summary>
        protected override String DumpPlayerParameters()
        {
            ParameterParser par = new ParameterParser("");
            string path = _tmpImagename;
            par.SetString(path);
            if (_shadow)
            {
                par.SetInt(SHADOW_SIZE);
            }
            else
            {
                par.SetInt(0);
            }
	        if (_reflexion)
            {
                par.SetInt(1);
            }
            else
            {
                par.SetInt(0);
            }
            if (_imageInfo != null)
            {
                par.SetInt(_imageInfo._heights.Count);
                for (int i = 0; i < _imageInfo._heights.Count; i++)
                {
                    par.SetInt(_imageInfo._heights[i]);
                }
            }
            return par.Buffer;
        }        
        
        /// <summary>
        /// Parses _parameters in exactly the order RecomputeParameters writes, then hands control
        /// to base.NewParameters once every text field is set.
        /// </summary>
        protected override void NewParameters()
        {
            ParameterParser par = new ParameterParser(_parameters);
            _font = par.GetString();

            // An unknown stored font is silently replaced with Arial. Unlike the setters, this
            // path shows no error, saves no undo state and leaves _defaultFont alone.
            bool bFind = false;
            List<FontStruct> list = GetInstalledFonts();                     
            foreach (FontStruct f in list)
            {
                if (f._font == _font)
                {
                    bFind = true;
                }
            }
            if (!bFind)
            {
                _font = DEFAULTFONT;
            }

            _text = par.GetString();
            // C# evaluates arguments left to right, so the three GetInt calls read R, G and B in
            // the order they were written.
            _color = Color.FromArgb(par.GetInt(), par.GetInt(), par.GetInt());

            int val;
            val = par.GetInt();
            // Any positive value turns shadow on, so a stored 5 reads back as true. Reflexion, in
            // contrast, counts only an exact 1 as on.
            if (val > 0)
            {
                _shadow = true;
            }
            else
            {
                _shadow = false;
            }
            _reflexion = (par.GetInt() == 1);
            _justify = par.GetInt();
            _gradient._enabled = par.GetBool();
            _gradient._color = Color.FromArgb(par.GetInt(), par.GetInt(), par.GetInt());
            _opacity = par.GetInt();
            _size = par.GetInt();
            _style = par.GetInt();
            _outlineWidth = par.GetInt();
            _outlineColor = Color.FromArgb(par.GetInt(), par.GetInt(), par.GetInt());
            _outlineGradient._enabled = par.GetBool();
            _outlineGradient._color = Color.FromArgb(par.GetInt(), par.GetInt(), par.GetInt());
            base.NewParameters();
        }
        
        /// <summary>
        /// Creates a copy with a new ID taken from the current document. internalClone assigns
        /// through setters that each call SEFile.SaveUndoState, so the freeze and unfreeze calls
        /// bracket that whole sequence.
        /// </summary>
        public override SEObject clone()
        {
	        SEFile.FreezeUndoState();
            // The constructor first fills the copy from the current static defaults and registers
            // its properties, and internalClone then overwrites those values.
            SETextImageObject o = new SETextImageObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
            internalClone(o);
            SEFile.UnfreezeUndoState();
            return o;
        }
        
        /// <summary>
        /// Most values go through the public setters, which check the font, fire listeners and
        /// overwrite the static defaults with the copied values. Outline color and outline gradient
        /// are assigned to fields directly, which skips those steps for them.
        /// </summary>
        protected void internalClone(SETextImageObject o)
        {
            o.Font =_font;
            o.Text = _text;
            o.Color = _color;
            o.Shadow = _shadow;
            o.Reflexion = _reflexion;
            o.Justify = _justify;
            // The Gradient setter copies the color and flag into o's own instance, so the clone
            // does not share this object's TGradient.
            o.Gradient = _gradient;
            o.Opacity = _opacity;
            o.Size = _size;
            o.Style = _style;
            o.OutlineWidth = _outlineWidth;
            o._outlineColor = _outlineColor;	        
            o._outlineGradient._enabled = _outlineGradient._enabled;
            o._outlineGradient._color = _outlineGradient._color;
            base.internalClone(o);
        }

        /// <summary>
        /// Records the current Scale as the default that the id constructor assigns to _scale on
        /// the next new object.
        /// </summary>
        protected override void updateScale()
        {
            _defaultScale = Scale;
        }
        
        /// <summary>
        /// Appends a readable block after the base dump. Outline, gradient, size, style and opacity
        /// are not included.
        /// </summary>
        public override string Dump()
        {
            string info = base.Dump();
            info += "SETextImageObject dump\n";
            info += "Font: " + _font + "\n";
            info += "Text: " + _text + "\n";
            info += "Color: " + _color.ToString() + "\n";
            info += "Justify: " + _justify + "\n";
            if (_shadow)
            {
                info += "Shadow: TRUE\n";
            }
            else
            {
                info += "Shadow: FALSE\n";
            }
            if (_reflexion)
            {
                info += "Reflexion: TRUE\n";
            }
            else
            {
                info += "Reflexion: FALSE\n";
            }
            return info;
        }
        #endregion
        
        /// <summary>
        /// Reads a shorter layout holding font, text, color, shadow, reflexion, justify and
        /// gradient, checks the font against the installed list, and writes the full layout
        /// NewParameters expects. The missing fields get fixed values: opacity 100, style 0,
        /// outline width 0, outline color 255,255,255, and outline gradient off with color
        /// 255,255,255. Anything in the input after the gradient color is ignored.
        /// </summary>
        public static string ConvertText2DToTextImageParameters(string param, float scale)
        {
            ParameterParser par = new ParameterParser(param);

            string realFont;
            string realText;
            Color realColor;
            bool realShadow;
            bool realReflexion; 
            int realJustify;
            bool realGradient;
            Color realGradientColor;

            string font = par.GetString();
            string text = par.GetString();
            // Arguments are evaluated left to right, so R, G and B are taken in the order they
            // appear in the input.
            Color color = Color.FromArgb(par.GetInt(), par.GetInt(), par.GetInt());

            int val;
            val = par.GetInt();
            bool shadow;
            // The input shadow value is reduced to on or off, so any positive input, for example
            // 3, is written back as SHADOW_SIZE (5).
            if (val > 0)
            {
                shadow = true;
            }
            else
            {
                shadow = false;
            }
            bool reflexion = (par.GetInt() == 1);
            int justify = par.GetInt();
            bool gradient = par.GetBool();
            Color gradientColor = Color.FromArgb(par.GetInt(), par.GetInt(), par.GetInt());

            // Unknown fonts fall back to Arial without any error message.
            bool bFind = false;
            List<FontStruct> list = GetInstalledFonts();
            foreach (FontStruct f in list)
            {
                if (f._font == font)
                {
                    bFind = true;
                }
            }
            if (!bFind)
            {
                font = DEFAULTFONT;
            }
            realFont = font;
            realText = text;
            realColor = color;
            realShadow = shadow;
            realReflexion = reflexion;
            realJustify = justify;
            realGradient = gradient;
            realGradientColor = gradientColor;

            ParameterParser par1 = new ParameterParser("");
            par1.SetString(realFont);
            par1.SetString(realText);
            par1.SetInt(realColor.R);
            par1.SetInt(realColor.G);
            par1.SetInt(realColor.B);
            if (realShadow)
            {
                par1.SetInt(SHADOW_SIZE);
            }
            else
            {
                par1.SetInt(0);
            }
            if (realReflexion)
            {
                par1.SetInt(1);
            }
            else
            {
                par1.SetInt(0);
            }
            par1.SetInt(realJustify);
            par1.SetBool(realGradient);
            par1.SetInt(realGradientColor.R);
            par1.SetInt(realGradientColor.G);
            par1.SetInt(realGradientColor.B);
            par1.SetInt(100);  // opacity
            // Size is the scale times 75, truncated toward zero by the int cast. A scale of 1.0
            // gives 75, 0.5 gives 37 (from 37.5), and 2.0 gives 150.
            par1.SetInt((int)(scale * 75));
            par1.SetInt(0);    // Style
            par1.SetInt(0); //OutlineWidth
            par1.SetInt(255);   // Outline color
            par1.SetInt(255);
            par1.SetInt(255);
            par1.SetBool(false); //Is outline gradient ?
            par1.SetInt(255);   // Outline gradient color
            par1.SetInt(255);
            par1.SetInt(255);
            return par1.Buffer;
        }
    }
}
