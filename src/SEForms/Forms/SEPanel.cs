/*
 * Wraps a double-buffered Panel as an SEControl, forwards its resize and scroll events, and
 * exposes write-only setters for the background image, layout and color. Child SEControls passed
 * to Add have their inner WinForms controls placed on the panel, and are kept in a list for
 * indexed access.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SEForms.Forms
{
	public class SEPanel : SEControl
	{
		public enum TBackgroundImageLayout { CENTER, NONE, STRETCH, TILE, ZOOM };
		
		private System.Collections.Generic.List<SEControl> _items = new System.Collections.Generic.List<SEControl>();
		
		private class DBPanel:Panel
		{
			/// <summary>
			/// DoubleBuffered is protected on Control, so a subclass is needed to switch it on.
			/// </summary>
			public DBPanel() {
				this.DoubleBuffered = true;
			}
		}
		
		public SEPanel ()
			: this(0)
		{
		}
		
		public SEPanel (int bgMode)
		{
			// _innerControl is the Panel that every other member casts to.
			_innerControl = new DBPanel();
			
			(_innerControl as Panel).Scroll += new ScrollEventHandler (SEPanel_Scroll);
			(_innerControl as Panel).Resize += new EventHandler (SEPanel_Resize);
		}
		
		private void SEPanel_Resize (object sender, EventArgs e)
		{
			// Re-raised with the inner panel as sender, only when a handler is subscribed.
			if (Resize != null) {
				Resize (sender, e);
			}
		}
		
		private void SEPanel_Scroll (object sender, ScrollEventArgs e)
		{
			if (Scroll != null) {
				Scroll (sender, e);
			}
		}
		
		public void Add (SEControl item)
		{
			// Every inner control of the item goes onto the panel while the item itself is kept in
			// _items; GetControl indexes that list in Add order.
			foreach (Control c in item.InnerControls) {
				(_innerControl as Panel).Controls.Add (c);
			}
			_items.Add (item);
		}
		
		public int NumberControls {
			get {
				return _items.Count;
			}
		}

		public SEControl GetControl (int index)
		{
			// An index outside 0 to NumberControls - 1 throws ArgumentOutOfRangeException.
			return _items [index];
		}
		
		public void ClearControls()
		{
			// Empties both the list and the panel so the two stay in step.
			_items.Clear();
			(_innerControl as Panel).Controls.Clear();
		}
		
		public Image BackgroundImage {
			set {
				(_innerControl as Panel).BackgroundImage = value;
			}
		}
		
		public TBackgroundImageLayout BackgroundImageLayout {
			set {
				// Each enum value maps to the ImageLayout of the same name; there are only
				// setters, so the panel is the only place these values are held.
				switch (value) {
				case TBackgroundImageLayout.CENTER:
					(_innerControl as Panel).BackgroundImageLayout = ImageLayout.Center;
					break;
				case TBackgroundImageLayout.NONE:
					(_innerControl as Panel).BackgroundImageLayout = ImageLayout.None;
					break;
				case TBackgroundImageLayout.STRETCH:
					(_innerControl as Panel).BackgroundImageLayout = ImageLayout.Stretch;
					break;
				case TBackgroundImageLayout.TILE:
					(_innerControl as Panel).BackgroundImageLayout = ImageLayout.Tile;
					break;
				case TBackgroundImageLayout.ZOOM:
					(_innerControl as Panel).BackgroundImageLayout = ImageLayout.Zoom;
					break;
				}
			}
		}
		
		public Color BackColor {
			set {
				(_innerControl as Panel).BackColor = value;
			}
		}
		
		public bool Border {
			set {
			}
		}
		
		/* Events */
		public event EventHandler Resize;
		public event EventHandler Scroll;
	}
}
