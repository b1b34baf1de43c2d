/*
 * Converts a start-effect id to and from its localized name for property editing, and gives the
 * icon for an id. A static list of 20 entries, ids 0 to 19 each with a name and icon, is filled by
 * the first instance created; later instances find the list non-empty and return at once.
 * Conversions resolve the incoming value to a list entry by id, by name or as the entry itself,
 * then read the requested field from it. GetItemImage reads the same list, so it returns null
 * until a converter has been constructed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using GalleNia.Properties;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	public class StartEffectConverter : TypeConverter
	{
		/// <summary>
		/// One effect: its stored id, its display name from resources and the icon shown with it.
		/// </summary>
		protected class TEffectItem
		{
			public int id;
			public string name;
			public Image icon;
		}

		/// <summary>
		/// Shared by every converter instance and by GetItemImage; entries are added in id order 0
		/// to 19.
		/// </summary>
		private static List<StartEffectConverter.TEffectItem> _list = new List<StartEffectConverter.TEffectItem>();

		public StartEffectConverter()
		{
			// Names are read from resources only once, so they stay in the UI culture active when
			// the first converter was built.
			if (_list.Count > 0) return;

			StartEffectConverter.TEffectItem item;

			item = new StartEffectConverter.TEffectItem();
			item.id = 0;
			item.name = Resources.objEffectNone;
			item.icon = Resources.icon_trans_none;
			_list.Add(item);

			item = new StartEffectConverter.TEffectItem();
			item.id = 1;
			item.name = Resources.objEffectFade;
			item.icon = Resources.icon_trans_fade;
			_list.Add(item);

			item = new StartEffectConverter.TEffectItem();
			item.id = 2;
			item.name = Resources.objEffectBoing;
			item.icon = Resources.icon_trans_boing;
			_list.Add(item);
			
			item = new StartEffectConverter.TEffectItem();
			item.id = 3;
			// Several effects share an icon, as ids 3 and 4 do here, so an icon cannot identify an
			// effect.
			item.name = Resources.objEffect3DLetterFade;
			item.icon = Resources.icon_trans_charfade;
			_list.Add(item);

			item = new StartEffectConverter.TEffectItem();
			item.id = 4;
			item.name = Resources.objEffect3DLetterShow;
			item.icon = Resources.icon_trans_charfade;
			_list.Add(item);

			item = new StartEffectConverter.TEffectItem();
			item.id = 5;
			item.name = Resources.objEffect3DSparks;
			item.icon = Resources.icon_trans_sparks;
			_list.Add(item);

			item = new StartEffectConverter.TEffectItem();
			item.id = 6;
			item.name = Resources.objEffect3DTorch;
			item.icon = Resources.icon_trans_fire;
			_list.Add(item);

			item = new StartEffectConverter.TEffectItem();
			item.id = 7;
			item.name = Resources.objEffect3DParticle;
			item.icon = Resources.icon_trans_stars;
			_list.Add(item);

			item = new StartEffectConverter.TEffectItem();
			item.id = 8;
			item.name = Resources.objEffect3DTurnAndZoom;
			item.icon = Resources.icon_trans_charcol;
			_list.Add(item);

			item = new StartEffectConverter.TEffectItem();
			item.id = 9;
			item.name = Resources.ObjEffectCharSpacingBoing;
			item.icon = Resources.icon_trans_charcol;
			_list.Add(item);

			item = new StartEffectConverter.TEffectItem();
			item.id = 10;
			item.name = Resources.ObjEffectFromLeft;
			item.icon = Resources.icon_trans_fromleft;
			_list.Add(item);
			
			item = new StartEffectConverter.TEffectItem();
			item.id = 11;
			item.name = Resources.ObjEffectFromRight;
			item.icon = Resources.icon_trans_fromright;
			_list.Add(item);
			
			item = new StartEffectConverter.TEffectItem();
			item.id = 12;
			item.name = Resources.ObjEffectFromTop;
			item.icon = Resources.icon_trans_fromtop;
			_list.Add(item);
		
			item = new StartEffectConverter.TEffectItem();
			item.id = 13;
			item.name = Resources.ObjEffectFromBottom;
			item.icon = Resources.icon_trans_frombottom;
			_list.Add(item);
		
			item = new StartEffectConverter.TEffectItem();
			item.id = 14;
			item.name = Resources.ObjEffectFromLeft2;
			item.icon = Resources.icon_trans_fromleft;
			_list.Add(item);
			
			item = new StartEffectConverter.TEffectItem();
			item.id = 15;
			item.name = Resources.ObjEffectFromRight2;
			item.icon = Resources.icon_trans_fromright;
			_list.Add(item);
			
			item = new StartEffectConverter.TEffectItem();
			item.id = 16;
			item.name = Resources.ObjEffectFromTop2;
			item.icon = Resources.icon_trans_fromtop;
			_list.Add(item);
		
			item = new StartEffectConverter.TEffectItem();
			item.id = 17;
			item.name = Resources.ObjEffectFromBottom2;
			item.icon = Resources.icon_trans_frombottom;
			_list.Add(item);

			item = new StartEffectConverter.TEffectItem();
			item.id = 18;
			item.name = Resources.ObjEffectRotation2;
			item.icon = Resources.icon_trans_rotate;
			_list.Add(item);
		
			item = new StartEffectConverter.TEffectItem();
			item.id = 19;
			item.name = Resources.ObjEffectRotation;
			item.icon = Resources.icon_trans_rotate;
			_list.Add(item);

		}

		/// <summary>
		/// Linear search by id; an id outside 0 to 19 returns null.
		/// </summary>
		public static Image GetItemImage(int id)
		{
			foreach (StartEffectConverter.TEffectItem item in _list)
			{
				if (item.id == id) return item.icon;
			}

			return null;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return null;
		}

		/// <summary>
		/// Resolves the value first, then picks the field for destType: ConvertTo(5,
		/// typeof(string)) returns the objEffect3DSparks resource string, and converting that
		/// string to int gives 5. The loops keep the last matching entry, which matters only if two
		/// names are equal. A destType other than int, string or TEffectItem returns null.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			StartEffectConverter.TEffectItem item = null;

			if (value.GetType() == typeof(int))
			{
				int id = (int)value;
				foreach (StartEffectConverter.TEffectItem i in _list)
				{
					if (i.id == id) item = i;
				}
			}

			if (value.GetType() == typeof(string))
			{
				string name = (string)value;
				foreach (StartEffectConverter.TEffectItem i in _list)
				{
					if (i.name == name) item = i;
				}
			}

			if (value.GetType() == typeof(StartEffectConverter.TEffectItem))
			{
				item = (StartEffectConverter.TEffectItem)value;
			}

			if (destType == typeof(StartEffectConverter.TEffectItem)) return item;
			if (destType == typeof(int)) return item.id;
			if (destType == typeof(string)) return item.name;

			return null;

		}


		/// <summary>
		/// Resolves the value the same way as ConvertTo and returns the entry's int id: the
		/// objEffectFade string gives 1, and an id in the list passes through unchanged.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			StartEffectConverter.TEffectItem item = null;

			if (value.GetType() == typeof(int))
			{
				int id = (int)value;
				foreach (StartEffectConverter.TEffectItem i in _list)
				{
					if (i.id == id) item = i;
				}
			}

			if (value.GetType() == typeof(string))
			{
				string name = (string)value;
				foreach (StartEffectConverter.TEffectItem i in _list)
				{
					if (i.name == name) item = i;
				}
			}

			if (value.GetType() == typeof(StartEffectConverter.TEffectItem))
			{
				item = (StartEffectConverter.TEffectItem)value;
			}

			return item.id;
		}

		/// <summary>
		/// Only int, string and TEffectItem are accepted here as targets, and CanConvertFrom
		/// accepts the same three as sources.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(int) || destType == typeof(StartEffectConverter.TEffectItem) || destType == typeof(string))
				return true;
			return false;
		}
		
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
		{
			if (srcType == typeof(int) || srcType == typeof(StartEffectConverter.TEffectItem) || srcType == typeof(string))
				return true;
			return false;
		}
	}




}
