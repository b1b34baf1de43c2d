/*
 * Holds the list of property-grid items an object exposes, each pointing back at the object that
 * owns it. Subclasses add items with registerItem, then attach choices or a listener by item name.
 * The copy constructor duplicates every item and points each copy at the new object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GalleNia.SEControls.SEPropertyGrid
{
	/// <summary>
	/// Base definition of an object you can have in the PropertyGrid.
	/// </summary>
	public class SEBasePropertyComponent
	{
		/// <value>
		/// PropertyItem in the grid element.
		/// </value>
		public List<SEPropertyItem> PropertyItems
		{
			get { return _items; }
		}

		private List<SEPropertyItem> _items = new List<SEPropertyItem>();

		public SEBasePropertyComponent()
		{

		}

		/// <summary>
		/// clone constructor
		/// </summary>
		/// <param name="b">
		/// A <see cref="SEBasePropertyComponent"/>
		/// </param>
		public SEBasePropertyComponent(SEBasePropertyComponent b)
		{
			foreach (SEPropertyItem i in b._items)
			{
				SEPropertyItem newi = new SEPropertyItem(i);
				// Without this the copied item would still refer to the source object.
				newi.Object = this;
				
				_items.Add(newi);
			}
		}

		/// <summary>
		/// Only the first item with a matching name is changed; an unknown name does nothing.
		/// </summary>
		protected void updateItem(string name, List<SEPropertyItem.ChoiceItem> choices)
		{
			foreach (SEPropertyItem i in _items)
			{
				if (i.Name == name)
				{
					i.Choices = choices;
					return;
				}
			}

		}


		/// <summary>
		/// Follows the same first-match rule as updateItem and replaces any earlier listener.
		/// </summary>
		protected void listenItem(string name, PropertyListener listener)
		{
			foreach (SEPropertyItem i in _items)
			{
				if (i.Name == name)
				{
					i.Listener = listener;
					return;
				}
			}
		}

		protected void registerItem(string name, string description, string section, string displayName, int editor, List<SEPropertyItem.ChoiceItem> choices)
		{
			// Items registered without a range get -100000 to 100000.
			registerItem(name, description, section, displayName, editor, choices, -100000, 100000);
		}

		protected void registerItem(string name, string description, string section, string displayName, int editor, List<SEPropertyItem.ChoiceItem> choices, int min, int max)
		{
			SEPropertyItem item = new SEPropertyItem();
			item.Name = name;
			item.DisplayName = displayName;
			item.Description = description;
			item.Section = section;
			item.Editor = editor;
			item.Object = this;
			item.Choices = choices;
			item.Min = min;
			item.Max = max;

			_items.Add(item);
		}

		protected void registerItem(string name, string description, string section, string displayName, int editor)
		{
			registerItem(name, description, section, displayName, editor, null);
		}

		protected void registerItem(string name, string description, string section, string displayName)
		{
			registerItem(name, description, section, displayName, 0, null);
		}

		/// <summary>
		/// The name is also used as the display name, with editor 0 and no choices.
		/// </summary>
		protected void registerItem(string name, string description, string section)
		{
			registerItem(name, description, section, name, 0, null);
		}
	}
}
