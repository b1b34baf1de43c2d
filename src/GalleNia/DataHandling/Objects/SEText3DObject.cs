/*
 * Models a 3D text item with text, color, a material index and two tilt angles. These are edited
 * through setters that call SEFile.SaveUndoState first and CallListeners after. Unlike the 2D
 * text, a new object starts from fixed values (LightGray and zeros) rather than from the last
 * values used. RecomputeParameters writes the fields into the base _parameters string with
 * ParameterParser, and NewParameters reads them back in the same order, so the two lists must stay
 * aligned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;
using System.Drawing;
using GalleNia.SEControls.SEPropertyGrid;

using OrderedPropertyGrid;

using GalleNia.tabs.main.SlideDisplayCtrl;

namespace GalleNia.DataHandling.Objects
{
	[DefaultProperty("Text")]
	[TypeConverter(typeof(PropertySorter))]
	class SEText3DObject : SEObject
	{
		string	_text;
		Color	_color;
		int		_material;
		int		_angleX;
		int		_angleY;

		public override SEObject cloneKeepID()
		{
			return new SEText3DObject(this);
		}

		/// <summary>
		/// Used by cloneKeepID. It copies the fields directly, skipping the setters, so no undo
		/// state is saved.
		/// </summary>
		public SEText3DObject( SEText3DObject b) : base(b)
		{
			_text		= b._text;
			_color		= b._color;
			_material	= b._material;
			_angleX		= b._angleX;
			_angleY		= b._angleY;
		}

		[ReadOnly(false)]
		[DisplayName("Text")]
			[Browsable(true)]
			[Description("Type the text you want to be displayed")]
			[Category("General")]
			[PropertyOrder(100)]
		public string Text
		{
			set
			{
				// Save undo first!
				SEFile.SaveUndoState();

				_text = value; CallListeners();
			}

			get { return _text; }
		}

		[ReadOnly(false)]
		[DisplayName("Metal Style")]
			[Browsable(true)]
			[Description("Select this flag to true if you want to give your text a shinny metallic look")]
			[Category("General")]
			[PropertyOrder(120)]
		public int Material
		{
			set
			{
				// Save undo first!
				SEFile.SaveUndoState();

				_material = value; CallListeners();
			}

			get { return _material; }
		}

		public int AngleX
		{
			set
			{
				// Save undo first
				SEFile.SaveUndoState();

				_angleX = value; CallListeners();
			}

			get { return _angleX; }
		}

		public int AngleY
		{
			set
			{
				// Save undo first
				SEFile.SaveUndoState();

				_angleY = value; CallListeners();
			}

			get { return _angleY; }
		}

		[ReadOnly(false)]
		[DisplayName("Text Color")]
			[Browsable(true)]
			[Description("Choose the color of your text")]
			[Category("General")]
			[PropertyOrder(110)]
			[TypeConverter(typeof(GalleNia.tabs.main.SlideDisplayCtrl.MyColorConverter))]
			[Editor(typeof(GalleNia.tabs.main.SlideDisplayCtrl.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Color Color
		{
			set
			{
				// Save undo first!
				SEFile.SaveUndoState();

				_color = value;
				CallListeners();
			}

			get { return _color; }
		}


		/// <summary>
		/// Every new object starts from the placeholder text, LightGray, material 0 and zero
		/// angles. It then registers its panel items, including X, Y, Scale and Angle only when
		/// isPro() is true.
		/// </summary>
		public SEText3DObject(int id) : base(id)
		{
			TypeID = 3;
			_text = Properties.Resources.ChangeMeText;
			_color = Color.LightGray;
			_material	= 0;
			_angleX		= 0;
			_angleY		= 0;

			registerItem("Text",
							"Type the text you want to be displayed",
							Properties.Resources.GeneralSection,
							Properties.Resources.Text);

			registerItem("Color",
							"Choose the color of your text",
							Properties.Resources.GeneralSection,
							Properties.Resources.TextColor);

			if(Utils.SESerial.isPro())
			{
				registerItem("X", "", Properties.Resources.GeneralSection,Properties.Resources.XProperty);
				registerItem("Y", "", Properties.Resources.GeneralSection,Properties.Resources.YProperty);
				registerItem("Scale", "", Properties.Resources.GeneralSection,Properties.Resources.ScaleProperty);
				registerItem("Angle", "", Properties.Resources.GeneralSection,Properties.Resources.AngleProperty);
			}

			registerItem("AngleX",
							"",
							Properties.Resources.GeneralSection,
							Properties.Resources.AngleX,
							14);

			registerItem("AngleY",
							"",
							Properties.Resources.GeneralSection,
							Properties.Resources.AngleY,
							14);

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

			List<SEPropertyItem.ChoiceItem> choices = new List<SEPropertyItem.ChoiceItem>();
			// Choice i gets ID i and, as its name, the resource string TEXT3D_MATERIAL_i; for
			// example, index 3 reads TEXT3D_MATERIAL_3.
			for(int i = 0; i < 20; i++)
			{
				SEPropertyItem.ChoiceItem choice = new SEPropertyItem.ChoiceItem();
				choice.ID = i;
				choice.name = Properties.Resources.ResourceManager.GetString("TEXT3D_MATERIAL_"+i);
				choices.Add(choice);
			}

			registerItem("Material",
							"Select this flag to true if you want to give your text a shinny metallic look",
							Properties.Resources.EffectsSection,Properties.Resources.MetalStyle,
							5,
							choices
							);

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

		public override Image GetIcon()
		{
			return Properties.Resources.tex3dticon;
		}

		/// <summary>
		/// Order is text, color R, G, B, material, angle X, angle Y. For example, text Hi in
		/// LightGray (211,211,211) with all zeros gives
		/// Hi&lt;][&gt;211&lt;][&gt;211&lt;][&gt;211&lt;][&gt;0&lt;][&gt;0&lt;][&gt;0&lt;][&gt;.
		/// </summary>
		protected override void RecomputeParameters()
		{
			ParameterParser parser = new ParameterParser("");
			parser.SetString(_text);
			parser.SetInt(_color.R);
			parser.SetInt(_color.G);
			parser.SetInt(_color.B);

			parser.SetInt(_material);

			parser.SetInt(_angleX);
			parser.SetInt(_angleY);

			_parameters = parser.Buffer;
		}

		protected override void NewParameters()
		{
			ParameterParser parser = new ParameterParser(_parameters);
			_text = parser.GetString();
			// Arguments are evaluated left to right, so R, G and B come back in stored order, and
			// any missing trailing field reads as 0.
			_color = Color.FromArgb( parser.GetInt(), parser.GetInt(), parser.GetInt());
			_material = parser.GetInt();
			_angleX = parser.GetInt();
			_angleY = parser.GetInt();

			base.NewParameters();
		}

		/// <summary>
		/// Gets a new ID from the document's next free object ID and copies through the setters,
		/// whose SaveUndoState calls sit between the freeze and unfreeze.
		/// </summary>
		public override SEObject clone()
		{
			// Freeze undo !
			SEFile.FreezeUndoState();
			
			SEText3DObject clone	= new SEText3DObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());

			internalClone(clone);

			// Resume undo
			SEFile.UnfreezeUndoState();

			return clone;
		}

		protected void internalClone(SEText3DObject o)
		{
			o.Material		= _material;
			o.Text			= _text;
			o.Color			= _color;
			o.AngleX		= _angleX;
			o.AngleY		= _angleY;
			base.internalClone(o);
		}

        public override string Dump()
        {
            string ret = base.Dump();

            ret += "SEText3DObject dump\n";
			ret += "Material: "+_material+"\n";
			ret += "Text: "+_text+"\n";
			ret += "Color: "+_color.ToString()+"\n";
			ret += "Angle X: "+_angleX+"\n";
			ret += "Angle Y: "+_angleY+"\n";
			
            return ret;
        }
	}
}
