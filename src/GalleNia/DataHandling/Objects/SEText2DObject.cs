/*
 * Models an editable 2D text item on a slide, with font, text, color, justification, shadow,
 * reflection and an optional gradient. Each of these is a property whose setter calls
 * SEFile.SaveUndoState before the change and CallListeners after it. Every setter except Text's
 * also writes the value into a static default, and the int constructor seeds a new object from
 * those defaults, so a new text takes the last values set on any text. RecomputeParameters
 * flattens the state into the base _parameters string through ParameterParser, and NewParameters
 * rebuilds it by reading the fields in the same order. Font names come from .png files in the user
 * font directory and in the program's font directory, and are cached in a static list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using GalleNia.SEControls.SEPropertyGrid;

using OrderedPropertyGrid;

using GalleNia.tabs.main.SlideDisplayCtrl;

namespace GalleNia.DataHandling.Objects
{
	[TypeConverter(typeof(PropertySorter))]
	[DefaultProperty("Text")]
	class SEText2DObject : SEObject, PropertyListener
	{
	   /// <summary>
	   /// Written as the shadow field when shadow is on. NewParameters only tests the stored value
	   /// for being above zero, so any positive size reads back as shadow on.
	   /// </summary>
	   private const int SHADOW_SIZE = 5;

	    /// <summary>
	    /// A mutable pair of gradient settings. The copy constructor, the int constructor and the
	    /// Gradient setter each copy its two fields one by one rather than sharing an instance.
	    /// </summary>
	    public class TGradient
	    {
	        public Color    _color;
	        public bool     _enabled;
	        public TGradient()
	        {
	            _color    = Color.Black;
	            _enabled  = false;
	        }
	    };

		/// <summary>
		/// One entry of the font list: _font is the file name without its .png extension, and _user
		/// is true when the file came from the user font directory.
		/// </summary>
		public class FontStruct
		{
			public string _font;
			public bool _user;

			public FontStruct()
			{
			}
		};

		/// <summary>
		/// Source for a new object's gradient; it starts disabled and black.
		/// </summary>
		private static TGradient _defaultGradient = new TGradient();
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

		public override SEObject cloneKeepID()
		{
			return new SEText2DObject(this);
		}

		/// <summary>
		/// Used by cloneKeepID. It copies the fields directly, without the setters, so no undo
		/// state is saved and the static defaults are left unchanged. Like the int constructor, it
		/// registers the new object as listener on the Font item.
		/// </summary>
		public SEText2DObject( SEText2DObject b) : base(b)
		{
			_font           = b._font;
			_text			= b._text;
			_color			= b._color;
			_justify		= b._justify;
			_reflexion		= b._reflexion;
			_shadow			= b._shadow;
			_gradient._color	= b._gradient._color;
			_gradient._enabled	= b._gradient._enabled;

			listenItem("Font", this);
		}

		string	_font;
		private static string _defaultFont = "Arial Narrow";

		string	_text;
		Color	_color;
		private static Color _defaultColor = Color.Gray; // Current default color

		TGradient _gradient = new TGradient();

		int		_justify;
		private static int _defaultJustify = 0; // Current default justify mode

		bool	_reflexion;
		private static bool _defaultReflexion = false; // Default reflexion repartition

		bool	_shadow;
		private static bool     _defaultShadow = false; // Default shadow repartition

		private static float _defaultScale = 1f;

		[ReadOnly(false)]
		[DisplayName("Font")]
		[TypeConverter(typeof(GalleNia.tabs.main.SlideDisplayCtrl.Fonts2DConverter))]
			[Browsable(true)]
			[Description("Choose the font used for this text")]
			[Category("General")]
			[PropertyOrder(110)]
		public string Font
		{
			// Accepts a name only when name+.png exists in the program's font path or in the user
			// font directory. Otherwise it falls back to Arial Narrow and calls
			// MainForm.DisplayMessageBuy. The default font is updated either way, so a rejected
			// name makes Arial Narrow the default for later objects.
			set
			{
				// Save undoFirst!
				SEFile.SaveUndoState();

				if(
					File.Exists(MainForm.Instance().Font2DPath+value+".png") ||
					File.Exists(GeneralTool.GetUserFontDir()+value+".png")
				) 
				{
					_font = value; // Set the user defined font only if it exists in the system
				}
				else
				{
					_font = "Arial Narrow";
					MainForm.DisplayMessageBuy();
				}

				_defaultFont = _font;
				CallListeners();
			}

			get
			{
				return _font;
			}
		}

		/// <summary>
		/// Maps a requested name onto an installed font by a substring match in either direction,
		/// keeping the last match in _fonts order. For example, "Arial" against a list holding
		/// "Arial Narrow" then "Arial Black" gives "Arial Black". An empty request takes the
		/// current default font, and anything unmatched ends as Arial Narrow. The result goes
		/// through the Font setter, so it saves undo state, is checked against the font files and
		/// becomes the default.
		/// </summary>
		public void SetBestFont(string font)
		{
			string maxName = "Arial Narrow";
			if(font!="")
			{
				foreach(FontStruct fontS in _fonts)
				{
					if(
						fontS._font.Contains(font) ||
						font.Contains(fontS._font)
					)
						maxName = fontS._font;
				}
			}
			else if(_defaultFont!="")
			{
				maxName = _defaultFont;
			}

		    Font = maxName;
		}

		[ReadOnly(false)]
		[DisplayName("Text")]
			[Browsable(true)]
			[Description("Type the text you want to be displayed")]
			[Category("General")]
			[PropertyOrder(100)]
		public string Text
		{
			// The value is stored as returned by GeneralTool.ConvertFromTurk, and the getter
			// returns GeneralTool.ConvertToTurk of the stored form. So _text, the parameter string
			// and Dump all hold the converted form rather than what the getter returns.
			set
			{
				// Save undo first!
				SEFile.SaveUndoState();

				_text = GeneralTool.ConvertFromTurk(value);

				CallListeners();
			}

			get
			{
			    return (GeneralTool.ConvertToTurk(_text));
			}
		}

		[ReadOnly(false)]
		[DisplayName("Text Color")]
			[Browsable(true)]
			[Description("Choose the color of your text")]
			[Category("General")]
			[PropertyOrder(120)]
			[TypeConverter(typeof(GalleNia.tabs.main.SlideDisplayCtrl.MyColorConverter))]
			[Editor(typeof(GalleNia.tabs.main.SlideDisplayCtrl.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Color Color
		{
			set
			{
				// Save undo first!
				SEFile.SaveUndoState();

				_color = value;
				_defaultColor = _color;
				CallListeners();
			}

			get { return _color; }
		}

		/// <summary>
		/// Has no property grid attributes; it reaches the panel through its registerItem entry, as
		/// Justify does.
		/// </summary>
		public TGradient Gradient
		{
			set
			{
				// Save undo first!
				SEFile.SaveUndoState();

				// Copies the two fields into this object's own instance rather than keeping the
				// one passed in, so internalClone's o.Gradient = _gradient leaves the two objects
				// with separate gradients.
				_gradient._color = value._color;
				_gradient._enabled = value._enabled;
				_defaultGradient = _gradient;
				CallListeners();
			}

			get { return _gradient; }
		}

		[ReadOnly(false)]
		[DisplayName("Shadow")]
			[Browsable(true)]
			[Description("Enable or disable shadow for this object")]
			[Category("Effects")]
			[PropertyOrder(100)]
		public bool Shadow
		{
			set
			{
				// Save undo first!
				SEFile.SaveUndoState();

				_shadow = value;
				_defaultShadow = _shadow;
				CallListeners();
			}

			get{ return _shadow;}
		}

		[ReadOnly(false)]
		[DisplayName("Reflection")]
			[Browsable(true)]
			[Description("Enable or disable reflection for this object")]
			[Category("Effects")]
			[PropertyOrder(101)]
		public bool Reflexion
		{
			set
			{
				// Save undo first!
				SEFile.SaveUndoState();

				_reflexion = value;
				_defaultReflexion = _reflexion;
				CallListeners();
			}

			get{ return _reflexion;}
		}


		public int Justify
		{
			set
			{
				// Save undo first!
				SEFile.SaveUndoState();
				_justify = value;
				_defaultJustify = _justify;
				CallListeners();
			}

			get{ return _justify; }
		}

		/// <summary>
		/// Starts from the resource placeholder text and the current static defaults, then
		/// registers the items of the custom property panel. X, Y, Scale and Angle are registered
		/// only when Utils.SESerial.isPro() is true.
		/// </summary>
		public SEText2DObject(int id) : base(id)
		{
			_text = Properties.Resources.ChangeMeText;
			TypeID = 0;

			_font			= _defaultFont;
			_color			= _defaultColor;
			_justify		= _defaultJustify;
			_shadow			= _defaultShadow;
			_reflexion		= _defaultReflexion;
			_scale          = _defaultScale;
			_gradient._color	= _defaultGradient._color;
			_gradient._enabled	= _defaultGradient._enabled;

			registerItem("Text",
							"Type the text you want to be displayed",
							Properties.Resources.GeneralSection,
							Properties.Resources.Text,
							12);

			registerItem("Justify",
							"Set the justification of your text",
							Properties.Resources.GeneralSection,
							Properties.Resources.Align,
							13);

			registerItem("Color",
							"Choose the color of your text",
							Properties.Resources.GeneralSection,
							Properties.Resources.TextColor);

			registerItem("Gradient",
							"Choose the gradient of your text",
							Properties.Resources.GeneralSection,
							Properties.Resources.TextGradient,
							15);

            // The font list is filled before the Font item is registered. The item itself gets a
            // null choice list, and OnDisplay supplies the names later.
            initFonts();
			registerItem("Font",
							"Choose the font used for this text",
							Properties.Resources.GeneralSection,
							Properties.Resources.Font,
							10,
							(List<SEPropertyItem.ChoiceItem>)null);

			listenItem("Font", this);

			if(Utils.SESerial.isPro())
			{
				registerItem("X", "", Properties.Resources.GeneralSection,Properties.Resources.XProperty);
				registerItem("Y", "", Properties.Resources.GeneralSection,Properties.Resources.YProperty);
				registerItem("Scale", "", Properties.Resources.GeneralSection,Properties.Resources.ScaleProperty);
				registerItem("Angle", "", Properties.Resources.GeneralSection,Properties.Resources.AngleProperty);
			}

			registerItem("StartEffect",
							"Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.",
							Properties.Resources.EffectsSection,
							Properties.Resources.StartEffect,
							20,
							EffectList.GetStart(this));

			registerItem("EndEffect",
							"Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.",
							Properties.Resources.EffectsSection,
							Properties.Resources.EndEffect,
							20,
							EffectList.GetEnd(this));

			registerItem("AnimEffect",
							"Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object",
							Properties.Resources.EffectsSection,
							Properties.Resources.Animation,
							20,
							EffectList.GetAnim(this));

			registerItem("Shadow",
							"Enable or disable shadow for this object",
							Properties.Resources.EffectsSection,
							Properties.Resources.Shadow);

			registerItem("Reflexion",
							"Enable or disable reflection for this object",
							Properties.Resources.EffectsSection,
							Properties.Resources.Reflection);

			registerItem("StartOffset",
							"Display delay of the object (in seconds)",
							Properties.Resources.TimeSettingsSection,
							Properties.Resources.Delay,
							8);

			registerItem("Duration",
							"Display duration of the object (in seconds).",
							Properties.Resources.TimeSettingsSection,
							Properties.Resources.Duration,
							9);
		}

		/// <summary>
		/// Shared by all text objects. initFonts fills it once, and only RefreshFonts rebuilds it
		/// afterwards.
		/// </summary>
		static List<FontStruct> _fonts = new List<FontStruct>();

		static void initFonts()
		{
			if(_fonts.Count == 0) RefreshFonts();
		}

		public static void RefreshFonts()
		{
			// Rebuilt from scratch, with user fonts first and then the program's fonts. This order
			// matters to SetBestFont, where a later match wins.
			_fonts.Clear();

			if(Directory.Exists(GeneralTool.GetUserFontDir()))
			{
				FileInfo[] files = GetDirFiles(GeneralTool.GetUserFontDir(), "*.png");

				foreach(FileInfo file in files)
				{
					FontStruct font = new FontStruct();
					// Drops the four-character .png extension, so Comic.png gives Comic.
					font._font = file.Name.Substring(0,file.Name.Length-4);
					font._user = true; // User font
					_fonts.Add(font);
				}
			}
			
			{
				FileInfo[] files = GetDirFiles(MainForm.Instance().Font2DPath, "*.png");

				foreach(FileInfo file in files)
				{
					FontStruct font = new FontStruct();
					font._font = file.Name.Substring(0,file.Name.Length-4);
					font._user = false; // SE font
					_fonts.Add(font);
				}
			}
		}

		public static List<FontStruct> GetInstalledFonts()
		{
			initFonts();
			return _fonts;
		}

		protected static FileInfo[] GetDirFiles(string path, string pattern)
		{
			DirectoryInfo Dir = new DirectoryInfo(path);
			FileInfo[] Files = Dir.GetFiles(pattern);

			return Files;
		}

		/// <summary>
		/// Builds the Font choice list from _fonts in order, marking user fonts with the bookmark
		/// icon, and hands it to updateItem. A RefreshFonts call therefore shows up the next time
		/// this runs.
		/// </summary>
		public void OnDisplay()
		{
			List<SEPropertyItem.ChoiceItem> choices = new List<SEPropertyItem.ChoiceItem>();

			for(int i = 0; i < _fonts.Count; i++)
			{
				SEPropertyItem.ChoiceItem choice = new SEPropertyItem.ChoiceItem();

				choice.name = _fonts[i]._font;
				if(_fonts[i]._user == true)
				{
					choice.icon = Properties.Resources.bookmark16;
				}
				choices.Add(choice);
			}

			updateItem("Font", choices);
		}


		public override Image GetIcon()
		{
			return Properties.Resources.texticon;
		}

		/// <summary>
		/// Field order is font, text, color R, G, B, shadow size (SHADOW_SIZE or 0), reflexion 1 or
		/// 0, justify, gradient enabled, then gradient R, G, B. For Arial Narrow, text Hi, gray
		/// 128,128,128, shadow on and everything else off, this gives Arial
		/// Narrow&lt;][&gt;Hi&lt;][&gt;128&lt;][&gt;128&lt;][&gt;128&lt;][&gt;5&lt;][&gt;0&lt;][&gt;0&lt;][&gt;0&lt;][&gt;0&lt;][&gt;0&lt;][&gt;0&lt;][&gt;.
		/// NewParameters reads in the same order, so the two must change together.
		/// </summary>
		protected override void RecomputeParameters()
		{
			ParameterParser parser = new ParameterParser("");
			parser.SetString(_font);
			parser.SetString(_text);
			parser.SetInt(_color.R);
			parser.SetInt(_color.G);
			parser.SetInt(_color.B);
			if(_shadow == true)
				parser.SetInt(SHADOW_SIZE); // shadow size
			else
				parser.SetInt(0); // shadow size

			if(_reflexion == true)
				parser.SetInt(1); // reflexion yes
			else
				parser.SetInt(0); // reflexion no

			parser.SetInt(_justify);

			parser.SetBool(_gradient._enabled);
			parser.SetInt(_gradient._color.R);
			parser.SetInt(_gradient._color.G);
			parser.SetInt(_gradient._color.B);

			_parameters = parser.Buffer;
		}

		static bool _displayErrorOnce = false;
		static bool _errorAlreadyDisplayed = false;

		/// <summary>
		/// Both branches clear _errorAlreadyDisplayed. With true, NewParameters reports a missing
		/// font only for the first such object after this call; with false, it reports every one.
		/// </summary>
		public static void DisplayErrorOnce(bool b)
		{
			if(b)
			{
				_displayErrorOnce = true;
				_errorAlreadyDisplayed = false;
			}
			else
			{
				_displayErrorOnce = false;
				_errorAlreadyDisplayed = false;

			}
		}

		protected override void NewParameters()
		{
			ParameterParser parser = new ParameterParser(_parameters);

			_font = parser.GetString();

			// A font missing from both directories is replaced by Arial Narrow, so the object
			// still ends with a font that exists.
			bool newFileExists = false;

			if(File.Exists(GeneralTool.GetUserFontDir()+_font+".png"))
				newFileExists = true;
			else if(File.Exists(MainForm.Instance().Font2DPath+_font+".png"))
				newFileExists = true;

			if(newFileExists == false)
			{
				_font = "Arial Narrow"; // Default font

				// The user tries to load a project that uses fonts that it doesn't have
				if(	_displayErrorOnce == false ||
					(_displayErrorOnce == true && _errorAlreadyDisplayed == false))
				{
					MainForm.DisplayMessageBuy();
					_errorAlreadyDisplayed = true;
				}
			}

			_text = parser.GetString();
			// C# evaluates arguments left to right, so the three GetInt calls read R, G and B in
			// the order they were stored.
			_color = Color.FromArgb( parser.GetInt(), parser.GetInt(), parser.GetInt());
			int shadowSize = parser.GetInt();
			// Any positive size means shadow on, while reflexion below is on only when the stored
			// value is exactly 1.
			if(shadowSize > 0)
				_shadow = true;
			else
				_shadow = false;

			_reflexion =  parser.GetInt() == 1;
			_justify = parser.GetInt();

			// A buffer that ends before the gradient fields reads them as empty, so GetBool gives
			// false and the color becomes black (0,0,0).
			_gradient._enabled = parser.GetBool();
			_gradient._color = Color.FromArgb( parser.GetInt(), parser.GetInt(), parser.GetInt());

			base.NewParameters();
		}

		/// <summary>
		/// Unlike cloneKeepID, this builds a fresh object with the document's next free ID and
		/// copies the values through the public setters. Each setter calls SaveUndoState, and those
		/// calls sit between the freeze and unfreeze. Going through the setters also re-checks the
		/// font file and rewrites the static defaults.
		/// </summary>
		public override SEObject clone()
		{
			// Freeze undo !
			SEFile.FreezeUndoState();

			SEText2DObject clone	= new SEText2DObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());

			internalClone(clone);

			// Resume undo
			SEFile.UnfreezeUndoState();

			return clone;
		}

		protected void internalClone(SEText2DObject o)
		{
            o.Font			= _font;
			o.Text			= _text;
			o.Color			= _color;
			o.Shadow		= _shadow;
			o.Reflexion		= _reflexion;
			o.Justify		= _justify;
			o.Gradient		= _gradient;
			base.internalClone(o);
		}

		/// <summary>
		/// Keeps the last scale as the default that the int constructor assigns to _scale.
		/// </summary>
		protected override void updateScale()
		{
			_defaultScale = Scale;
		}

        public override string Dump()
        {
            string ret = base.Dump();
            ret += "SEText2DObject dump\n";

            ret += "Font: "+_font+"\n";
			ret += "Text: "+_text+"\n";
			ret += "Color: "+_color.ToString()+"\n";
			ret += "Justify: "+_justify+"\n";

			if(_shadow == true)
				ret += "Shadow: TRUE\n";
			else
				ret += "Shadow: FALSE\n";

			if(_reflexion == true)
				ret += "Reflexion: TRUE\n";
			else
				ret += "Reflexion: FALSE\n";

            return ret;
        }
	}
}
