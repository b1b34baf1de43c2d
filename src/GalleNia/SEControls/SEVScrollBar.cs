/*
 * Draws and drives a vertical scroll bar made of an up arrow button, a track and a down arrow
 * button, with a thumb whose top offset within the track is kept in moThumbTop. Setting Value
 * turns the value into that pixel offset. Wheel, track clicks, arrow clicks and thumb drags move
 * the offset in pixels, turn it back into moValue, then raise ValueChanged and Scroll. Both
 * directions share one mapping: the track minus the thumb height spans Maximum - Minimum -
 * LargeChange value units. A drag starts with OnMouseDown on the thumb, continues through
 * OnMouseMove and ends at OnMouseUp.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using SEForms;
using GalleNia.SEControls;
using GalleNia.Tools;
using SEForms.Forms;

namespace GalleNia.SEControls
{
	public class SEVScrollBar : SECustomView 
	{
		protected int moMinimum;
		protected int moValue;		
		protected int moLargeChange=10;
		protected int moSmallChange=1;
		protected int moMaximum=100;
		/// <summary>
		/// Thumb top in pixels, measured from the top of the track just below the up arrow; input
		/// keeps it between 0 and the track height minus the thumb height.
		/// </summary>
		protected int moThumbTop;
		protected bool moAutoSize;
		/// <summary>
		/// Height of each arrow button; the track is Size.Height minus twice this.
		/// </summary>
		protected int _arrowHeight=16;
		/// <summary>
		/// Distance from the thumb's top to where it was pressed, so a drag keeps that grab point
		/// under the cursor.
		/// </summary>
		private int nClickPoint;
		/// <summary>
		/// Set when a press lands on the thumb; OnMouseMove turns it into dragging, and OnMouseUp
		/// clears both flags.
		/// </summary>
		private bool moThumbDown;
		private bool moThumbDragging;
		protected Color moChannelColor=Color.Empty;
		public event System.EventHandler Scroll;
		public event System.EventHandler ValueChanged;

		/// <summary>
		/// Thumb height is LargeChange/Maximum of the track, capped at the track height and then
		/// raised to at least 56 pixels. Example: Height 200 gives a 168-pixel track; LargeChange
		/// 10 and Maximum 100 give 16.8, truncated to 16 and raised to 56. The same steps are
		/// repeated inline in Value, OnPaint, OnMouseDown and MoveThumb, so a change here must be
		/// made there too.
		/// </summary>
		private int GetThumbHeight()
		{
			int newHeight = Size.Height - (_arrowHeight + _arrowHeight);
			float pct = Convert.ToSingle(LargeChange) / Convert.ToSingle(Maximum) * newHeight;
			int ThumbHeight = (int)pct;
			if (ThumbHeight > newHeight) {
				ThumbHeight = newHeight;
				pct = newHeight;
			}
			if (ThumbHeight < 56) {
				ThumbHeight = 56;
				pct = 56;
			}
			return ThumbHeight;
		}
		
		public SEVScrollBar() : base()
		{
			
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			moChannelColor = Color.FromArgb(51, 166, 3);
		}
		
		#region Public Property
		[Browsable(true), EditorBrowsableAttribute(EditorBrowsableState.Always), DefaultValue(false), System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("LargeChange")]
		public int LargeChange {
			get { return moLargeChange; }
			set
			{
				// Only repaints; moThumbTop is not recomputed, so the thumb keeps its pixel offset
				// until Value is set again.
				moLargeChange = value;
				Invalidate();
			}
		}
		
		[Browsable(true), EditorBrowsableAttribute(EditorBrowsableState.Always), DefaultValue(false), System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("SmallChange")]
		public int SmallChange {
			get { return moSmallChange; }
			set
			{
				moSmallChange = value;
				Invalidate();
			}
		}
		
		[Browsable(true), EditorBrowsableAttribute(EditorBrowsableState.Always), DefaultValue(false), System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Minimum")]
		public int Minimum {
			get { return moMinimum; }
			set
			{
				moMinimum = value;
				Invalidate();
			}
		}
		
		[Browsable(true), EditorBrowsableAttribute(EditorBrowsableState.Always), DefaultValue(false), System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Maximum")]
		public int Maximum {
			get { return moMaximum; }
			set
			{
				moMaximum = value;
				Invalidate();
			}
		}
		
		[Browsable(true), EditorBrowsableAttribute(EditorBrowsableState.Always), DefaultValue(false), System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Value")]
		public int Value {
			get { return moValue; }
			set
			{
				// Stores the value without clamping it to Minimum..Maximum and raises no events;
				// only user input raises ValueChanged and Scroll.
				moValue = value;
				Int32 newHeight = this.Size.Height - (_arrowHeight + _arrowHeight);
				Single pct = Convert.ToSingle(LargeChange) / Convert.ToSingle(Maximum) * newHeight;
				Int32 ThumbHeight = (Int32)pct;
				if (ThumbHeight > newHeight) {
					ThumbHeight = newHeight;
					pct = newHeight;
				}
				if (ThumbHeight < 56) {
					ThumbHeight = 56;
					pct = 56;
				}
				Int32 remainingHeight = newHeight - ThumbHeight;
				// Values from Minimum to Maximum - LargeChange span the free track; when rangeSize
				// is 0 the thumb stays at the top.
				Int32 rangeSize = Maximum - Minimum - LargeChange;
				Single pos = new Single();
				pos = 0;
				if (rangeSize != 0) {
					pos = (Single)(moValue - Minimum) / (Single)rangeSize;
				}
				// Example: a 168-pixel track and a 56-pixel thumb leave 112 free pixels; Minimum
				// 0, Maximum 100 and LargeChange 10 give rangeSize 90, so Value 45 gives pos 0.5
				// and a thumb top of 56.
				Single posT = (pos * remainingHeight);
				moThumbTop = (Int32)posT;
				Invalidate();
			}
		}
		
		[Browsable(true), EditorBrowsableAttribute(EditorBrowsableState.Always), DefaultValue(false), System.ComponentModel.Category("Skin"), System.ComponentModel.Description("Channel Color")]
		public Color ChannelColor
		{
			get { return moChannelColor; }
			set
			{
				// Does not repaint; the colour shows at the next OnPaint.
				moChannelColor = value;
			}
		}
		
		#endregion

		protected override  void OnPaint(Graphics g)
		{
		    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			
			int	red = moChannelColor.R ;
			int green = moChannelColor.G ;
			int	blue = moChannelColor.B ;
			
			// The lighter gradient colour is the channel colour plus 50 per component, capped at
			// 255.
			red = red+50;
			green = green+50;
			blue = blue+50;
			if(red>255)
				red=255;
			if(green>255)
				green=255;
			if(blue>255)
				blue =255;
			Color lighterChannelColor = Color.FromArgb(red,green,blue);
			Color darkerChannelColor = moChannelColor;
			
			Brush brushbackground = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Size.Width, Size.Height),
			                                                                         lighterChannelColor, darkerChannelColor,
			                                                                         System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
			
			Brush thumbBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Size.Width, Size.Height),
			                                                                         Color.FromArgb(128, 255, 255, 255), Color.FromArgb(60, 255, 255, 255),
			                                                                         System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
			
			// The outline colour is the lighter colour minus 100 per component, floored at 0; for
			// the default (51,166,3) the lighter colour is (101,216,53) and the outline is
			// (1,116,0).
			red = red-100;
			green = green-100;
			blue = blue-100;
			if(red<0)
				red =0;
			if(green<0)
				green =0;
			if(blue<0)
				blue =0;
			Pen penBox = new Pen(Color.FromArgb(red,green,blue));
			
			Pen penThumb = new Pen( moChannelColor);
			
			Brush arraowButtonBrush = new SolidBrush(Color.FromArgb(88, 0, 0, 0));
			Brush arraowButtonBrushF = new SolidBrush(Color.FromArgb(88, 255, 255, 255));
		
			g.FillRectangle(brushbackground, 0, 0, Size.Width - 1, Size.Height - 1);

			int arrowHeight=_arrowHeight;
			g.FillRectangle( arraowButtonBrushF, new Rectangle(0 ,0 ,Size.Width - 1 ,arrowHeight) );
			g.FillRectangle( arraowButtonBrushF, new Rectangle( 0, Size.Height-arrowHeight-1, Size.Width-1, arrowHeight) );
			
			g.DrawRectangle(penBox,	new Rectangle(0,0,Size.Width - 1 ,arrowHeight) );
			g.DrawRectangle(penBox, new Rectangle(0, arrowHeight, Size.Width - 1, Size.Height - arrowHeight-arrowHeight - 1));
			
			g.DrawRectangle(penBox, new Rectangle( 0 ,Size.Height-arrowHeight-1 ,Size.Width-1, arrowHeight) );
			
			//draw the thumb:
			int newHeight = Size.Height - (arrowHeight + arrowHeight);
			float pct = Convert.ToSingle(LargeChange) / Convert.ToSingle(Maximum) * newHeight;
			int ThumbHeight = (int)pct;
			if (ThumbHeight > newHeight) {
				ThumbHeight = newHeight;
				pct = newHeight;
			}
			if (ThumbHeight < 56) {
				ThumbHeight = 56;
				pct = 56;
			}
			int top = moThumbTop + arrowHeight;
			g.FillRectangle(thumbBrush, new Rectangle(1, top, Size.Width - 3, ThumbHeight));
			
			g.DrawRectangle(penThumb, new Rectangle(1, top, Size.Width - 3, ThumbHeight));
			
			g.DrawLine(penBox, 3, top+ThumbHeight/2-4, this.Size.Width - 4, top+ThumbHeight/2-4);
			g.DrawLine(penBox, 3, top+ThumbHeight/2, this.Size.Width - 4, top+ThumbHeight/2);
			g.DrawLine(penBox, 3, top+ThumbHeight/2+4, this.Size.Width - 4, top+ThumbHeight/2+4);
			
			//draw the arrows
			Point[] triPoint = new Point[7];
			
			// down arrow
			int sx =  Size.Width/5;
			// Each arrow is a seven-point outline on a grid of fifths of the width: a stem from
			// 2sx to 4sx and a head from sx to 5sx meeting at 3sx, with rows w pixels apart. For
			// width 20, sx is 4, so the down arrow's head spans x 3 to 19, with its tip at x 11,
			// 12 pixels below the top of the bottom button.
			int w = 3;
			int sr = -1;
			int tp = Size.Height - arrowHeight;
			triPoint[0].X = sr+sx*2;
			triPoint[0].Y = tp+w*1;			
			triPoint[1].X = sr+sx*4;
			triPoint[1].Y = tp+w*1;
			triPoint[2].X = sr+sx*4;
			triPoint[2].Y = tp+w*2;
			triPoint[3].X = sr+sx*5;
			triPoint[3].Y = tp+w*2;						
			triPoint[4].X = sr+sx*3;
			triPoint[4].Y = tp+w*4;						
			triPoint[5].X = sr+sx*1;
			triPoint[5].Y = tp+w*2;						
			triPoint[6].X = sr+sx*2;
			triPoint[6].Y = tp+w*2;						
			g.FillPolygon(arraowButtonBrush,triPoint);		
			g.DrawPolygon(penBox,triPoint);
				
			// up arrow
			tp = arrowHeight-1;
			// The up arrow uses the same x coordinates, mirrored upward from one pixel above the
			// track's top edge.
			triPoint[0].X = sr+sx*2;
			triPoint[0].Y = tp-w*1;			
			triPoint[1].X = sr+sx*4;
			triPoint[1].Y = tp-w*1;
			triPoint[2].X = sr+sx*4;
			triPoint[2].Y = tp-w*2;
			triPoint[3].X = sr+sx*5;
			triPoint[3].Y = tp-w*2;						
			triPoint[4].X = sr+sx*3;
			triPoint[4].Y = tp-w*4;						
			triPoint[5].X = sr+sx*1;
			triPoint[5].Y = tp-w*2;						
			triPoint[6].X = sr+sx*2;
			triPoint[6].Y = tp-w*2;						
			g.FillPolygon(arraowButtonBrush,triPoint);		
			g.DrawPolygon(penBox,triPoint);
		}
			
		void InitializeComponent()
		{
		}

		/// <summary>
		/// Moves the thumb SmallChange pixels per 120 units of wheel delta, upward for a positive
		/// delta, clamped to the free track, then converts the offset back to a value. Example:
		/// with a 112-pixel free track and rangeSize 90, dt 120 and SmallChange 1 move a thumb top
		/// of 56 to 55, and the value becomes 55/112 × 90 = 44.19, truncated to 44. Integer
		/// division drops partial notches, so dt 60 with SmallChange 1 moves nothing.
		/// </summary>
		protected override void OnMouseWheel(int dt)
		{
			int newHeight = Size.Height - (_arrowHeight + _arrowHeight);
			int thumbHeight = GetThumbHeight();
			
			int rangeSize = Maximum - Minimum - LargeChange;
			int remainingHeight = newHeight - thumbHeight;
			
			// Nothing moves and no event fires when there is no value range or no free track.
			if (rangeSize > 0 && remainingHeight > 0)
			{
				int relativeChange = - SmallChange * dt / 120;
				if (relativeChange + moThumbTop < 0)
					moThumbTop = 0;
				else if (relativeChange + moThumbTop > remainingHeight)
					moThumbTop = remainingHeight;
				else
					moThumbTop += relativeChange;
				
				Single pos = Convert.ToSingle(moThumbTop) / Convert.ToSingle(remainingHeight);
				Single val = Minimum + pos * rangeSize;
				moValue = (int)val;
				
				if (ValueChanged != null)
					ValueChanged(this, new EventArgs());
				if (Scroll != null)
					Scroll(this, new System.EventArgs());
				this.Invalidate();
			}
		}

		/// <summary>
		/// Hit-tests the press against the thumb, the track above and below it, and the two arrow
		/// buttons. A thumb hit only arms dragging; a track hit moves the thumb three times
		/// SmallChange pixels toward the click; an arrow hit moves it SmallChange pixels. The arrow
		/// tests run after the thumb and track tests, not in place of them, and lmb is not checked.
		/// </summary>
		protected override void OnMouseDown(bool lmb,int x,int y)
		{
			Point point = new Point(x,y);
			
			Int32 newHeight = Size.Height - (_arrowHeight + _arrowHeight);
			Single pct = Convert.ToSingle(LargeChange) / Convert.ToSingle(Maximum) * newHeight;

			Int32 thumbHeight = (Int32)pct;
			if (thumbHeight > newHeight) {
				thumbHeight = newHeight;
				pct = newHeight;
			}
			if (thumbHeight < 56) {
				thumbHeight = 56;
				pct = 56;
			}
			
			int top = moThumbTop + _arrowHeight;
			Rectangle rect = new Rectangle(new Point(1 ,top),new Size(Size.Width ,thumbHeight));

			
			if(rect.Contains(point))
			{
				nClickPoint = point.Y - top;
				moThumbDown = true;
			}
			else
			{
				rect = new Rectangle(new Point(1,_arrowHeight),new Size(Size.Width ,top));
				int direction = 0;
				
				if(rect.Contains(point))
				{
					direction = -1; // area above thumb
				}
				else
				{
					rect = new Rectangle(new Point(1,top + thumbHeight),new Size(Size.Width ,newHeight - (top + thumbHeight)));
					
					if (rect.Contains(point))
						direction = 1; // area below thumb
				}
				if (direction != 0) {
					Int32 rangeSize = Maximum - Minimum - LargeChange;
					Int32 remainingHeight = newHeight - thumbHeight;
	
					if (rangeSize > 0 && remainingHeight > 0)
					{
						// Track clicks step in pixels, not value units: with SmallChange 1, a
						// 112-pixel free track and rangeSize 90, the thumb moves 3 pixels, about
						// 2.4 value units.
						Int32 relativeChange = SmallChange * 3 * direction;
						
						if (moThumbTop + relativeChange < 0)
							moThumbTop = 0;
						else if (moThumbTop + relativeChange> remainingHeight)
							moThumbTop = remainingHeight;
						else
							moThumbTop += relativeChange;
						
						Single pos = Convert.ToSingle(moThumbTop) / Convert.ToSingle(remainingHeight);
						Single val = Minimum + pos * rangeSize;
						moValue = (int)val;
					
						if (ValueChanged != null)
							ValueChanged(this, new EventArgs());
						if (Scroll != null)
							Scroll(this, new EventArgs());
				
						Invalidate();
					}
				}
			}
			
			// Up arrow button: moves the thumb up SmallChange pixels, stopping at 0.
			rect = new Rectangle(new Point(1 ,0),new Size(Size.Width ,_arrowHeight));
			
			if(rect.Contains(point))
			{
				Int32 rangeSize = Maximum - Minimum - LargeChange;
				Int32	remainingHeight = newHeight - thumbHeight;
	
				if (rangeSize > 0 && remainingHeight > 0)
				{
					Int32 relativeChange = SmallChange ;
					
					if (moThumbTop - relativeChange < 0)
						moThumbTop = 0;
					else 
						moThumbTop -= SmallChange;

					
					Single pos = Convert.ToSingle(moThumbTop) / Convert.ToSingle(remainingHeight);
					Single val = Minimum + pos * rangeSize;
					moValue = (int)val;
				
					if (ValueChanged != null)
						ValueChanged(this, new EventArgs());
					if (Scroll != null)
						Scroll(this, new EventArgs());
			
					Invalidate();
				}
			}
			
			// The down arrow button starts below the track, at _arrowHeight plus the track height,
			// and moves the thumb down SmallChange pixels, stopping at the end of the free track.
			rect = new Rectangle(new Point(1 ,_arrowHeight+newHeight),new Size(Size.Width ,_arrowHeight));
			
			if(rect.Contains(point))
			{
				Int32 rangeSize = Maximum - Minimum - LargeChange;
				Int32 remainingHeight = newHeight - thumbHeight;
	
				if (rangeSize > 0 && remainingHeight > 0)
				{
					Int32 relativeChange = SmallChange ;
					
					if (moThumbTop + relativeChange > remainingHeight)
						moThumbTop = remainingHeight;
					else 
						moThumbTop += SmallChange;

					
					Single pos = Convert.ToSingle(moThumbTop) / Convert.ToSingle(remainingHeight);
					Single val = Minimum + pos * rangeSize;
					moValue = (int)val;
				
					if (ValueChanged != null)
						ValueChanged(this, new EventArgs());
					if (Scroll != null)
						Scroll(this, new EventArgs());
			
					Invalidate();
				}
			}
		}

		protected override void OnMouseUp(bool lmb,int x,int y)
		{
			moThumbDown = false;
			moThumbDragging = false;
		}

		/// <summary>
		/// Places the thumb so that the grab point recorded at the press stays under cursor y,
		/// clamped to the free track, then derives the value over the shared Maximum - Minimum -
		/// LargeChange span. Example: a press 10 pixels into the thumb and y 100 give a top of 100
		/// - (16 + 10) = 74; with 112 free pixels and a span of 90 the value is 74/112 × 90 =
		/// 59.46, truncated to 59. Raises no events itself.
		/// </summary>
		private void MoveThumb(int y)
		{
			int rangeSize = Maximum - Minimum ;
			int newHeight = Size.Height - (_arrowHeight + _arrowHeight);
			
			Single pct =Convert.ToSingle(LargeChange) / Convert.ToSingle(Maximum) * newHeight;
			int thumbHeight = (int)pct;

			if (thumbHeight > newHeight) {
				thumbHeight = newHeight;
				pct = newHeight;
			}
			if (thumbHeight < 56) {
				thumbHeight = 56;
				pct = 56;
			}
			
			int clickPoint = nClickPoint;
			int remainingHeight = newHeight - thumbHeight;
			int fy = 0;

			if (moThumbDown && rangeSize > 0 && remainingHeight > 0)
			{
				fy = (int)(y - (_arrowHeight + clickPoint));
				if (fy<0)
				{
					moThumbTop = 0;
					fy = 0;
				}
				else if (fy>remainingHeight)
				{
					moThumbTop = remainingHeight;
					fy = remainingHeight;
				}
				else
				{
					moThumbTop = y - (_arrowHeight + clickPoint);
				}
				
				Single pos = (Single)moThumbTop / (Single)remainingHeight;
				Single val = Minimum + pos * (Maximum - Minimum - LargeChange);
				moValue = (int)val;
				SEApplication.DoEvents();
				Invalidate();
			}
			
		}

		/// <summary>
		/// The first move after a thumb press starts dragging. ValueChanged and Scroll are raised
		/// on every move, dragging or not, after MoveThumb has updated the value.
		/// </summary>
		protected override void OnMouseMove(bool lmb, int x, int y)
		{
			if (moThumbDown)
				moThumbDragging = true;
			if(moThumbDragging)
				this.MoveThumb(y);
			
			if (ValueChanged != null) 
				ValueChanged(this, new EventArgs());
			
			if (Scroll != null) 
				Scroll(this, new EventArgs());
		}

	}
}
