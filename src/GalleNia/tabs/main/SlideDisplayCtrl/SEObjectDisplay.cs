/*
 * Represents one object placed on a slide view and handles its on-screen selection marks and mouse
 * hit testing. Position _x,_y is the object's center, and the box is _rw by _rh times _scale in
 * slide units. The parent SESlideView turns these values into screen units with ConvertToXScreen
 * and ConvertToYScreen. Mouse points first go through ConvertPoint, which undoes the object's
 * rotation about its center, so the hit tests can compare them against an unrotated box. The
 * resize and rotate handles that Draw paints lie inside the areas that IsOnResizeNode and
 * IsOnRotateNode test, and attribute changes arrive through OnAttributeChange, which refreshes the
 * object and repaints the parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using GalleNia.DataHandling;
using SEForms.Forms;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    /// <summary>
    /// Receives attribute changes as an SEObjectListener through OnAttributeChange. Subclasses
    /// supply real content through the virtual Draw, DrawGhost, Update, updateScale and cleanup
    /// methods, which here either do nothing or only draw selection marks.
    /// </summary>
    public class SEObjectDisplay : SEObjectListener
    {
        /// <summary>
        /// View this object sits in. Every slide-to-screen conversion, Zoom read and repaint
        /// request goes through it, so it must be set before any drawing or hit test.
        /// </summary>
        protected SESlideView _parent;
        /// <summary>
        /// Center of the object in slide units, not its top-left corner: the box spans from _x
        /// minus half the scaled width to _x plus half of it.
        /// </summary>
        protected int _x, _y;
        private int _id;
        /// <summary>
        /// Multiplier applied to _rw/_rh (and to _w/_h in ConvertPoint) to get the displayed size.
        /// </summary>
        protected float _scale;
        /// <summary>
        /// Size factor for the rotate handle, recomputed by ComputeRotationHandle before each use
        /// in Draw and IsOnRotateNode.
        /// </summary>
        protected float _rotationHandleScale;
        protected string _name;
        protected bool _isSelected;
        /// <summary>
        /// _w/_h feed only ConvertPoint, while _rw/_rh feed drawing, hit tests and SetScale.
        /// </summary>
        protected int _w, _h, _rw, _rh;
        protected int _zOrder = 0;
        protected int _angle;
        /// <summary>
        /// When above zero, Draw shows this number in a small badge at the box's top-left corner.
        /// </summary>
        protected int _clickOrder = 0;
        public bool tmpFlag = false;

        //---------------------------------- properties  ---------------------------------
        public int ID
        {
            get
            {
                return _id;
            }
        }
        public bool Selected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
            }
        }
        public int ZOrder
        {
            get
            {
                return _zOrder;
            }
            set
            {
                _zOrder = value;
            }
        }
        public int ClickOrder
        {
            get
            {
                return _clickOrder;
            }
            set
            {
                _clickOrder = value;
            }
        }
        public int X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }
        public int Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }
        public float Scale
        {

            get
            {
                return _scale;
            }
            set
            {
                bool update = _scale == value;
                _scale = value;
                if (update)
                {
                    updateScale();
                }
            }
        }
        /// <summary>
        /// Hook for subclasses, reached only from the Scale setter; empty here.
        /// </summary>
        protected virtual void updateScale()
        {

        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public int Width
        {
            get
            {
                return _w;
            }
            set
            {
                _w = value;
            }
        }
        public int Height
        {
            get
            {
                return _h;
            }
            set
            {
                _h = value;
            }
        }
        public int RealWidth
        {
            get
            {
                return _rw;
            }
            set
            {
                _rw = value;
            }
        }
        public int RealHeight
        {
            get
            {
                return _rh;
            }
            set
            {
                _rh = value;
            }
        }
        public int Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                _angle = value;
            }
        }
        protected float _format = 1.0f;
        protected bool _canResize = true;
        //---------------------------------- functions ---------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="id"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="scale"></param>
        public SEObjectDisplay(SESlideView parent, int id, int x, int y, float scale)
        {
            this._x = x;
            this._y = y;
            this._id = id;
            this._scale = scale;
            this._isSelected = false;
            this._parent = parent;
            // _font is static, so the first instance creates one 10-point font shared by every
            // instance. It tries Arial, then Tahoma, then the first installed family with a
            // regular style, and stays null if no family in that loop qualifies.
            if (_font == null)
            {
                try
                {
                    _font = new Font("Arial", 10);
                }
                catch (Exception)
                {
                    try
                    {
                        _font = new Font("Tahoma", 10);
                    }
                    catch (Exception)
                    {
                        foreach (FontFamily f in FontFamily.Families)
                        {
                            if (f.IsStyleAvailable(FontStyle.Regular))
                            {
                                _font = new Font(f.Name, 10);
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Check if the current point is  on this object
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public bool IsSelected(int x, int y)
        {
			// Undo the rotation first so the point can be tested against the unrotated box.
			Point point = new Point(x, y);
			point = ConvertPoint(point);
			x = point.X;
			y = point.Y;
			
			// The box below is built from _x and _y without screen conversion, so the point is
			// brought back into those units. Bounds here are inclusive, unlike IsOnObject.
			// Example: _x=100, _rw=40, _scale=0.5 gives xx=90 and ww=20, so any x from 90 to 110
			// hits.
			x = _parent.ConvertToXFinal(x);
            y = _parent.ConvertToYFinal(y);
            int xx = (int)(_x - _rw * _scale / 2);
            int ww = (int)(_rw * _scale);
            int yy = (int)(_y - _rh * _scale / 2);
            int hh = (int)(_rh * _scale);
            if (x >= xx && x <= xx + ww && y >= yy && y <= yy + hh)
                return true;
            return false; 
        }

		/// <summary>
		/// Draw the ghost object
		/// </summary>
		/// <param name="g"></param>
		public virtual void DrawGhost(Graphics g)
		{
				
		}

        /// <summary>
        /// Draw this object 
        /// </summary>
        /// <param name="g"></param>
        public virtual void Draw(Graphics g)
        {
            // Box in slide units from the center and scaled size, converted below to screen units;
            // only its screen size is kept.
            int xx = (int)(_x - _rw * _scale / 2);
            int ww = (int)(_rw * _scale);
            int yy = (int)(_y - _rh * _scale / 2);
            int hh = (int)(_rh * _scale);

            //adapt with the current view-relation of this frame
            xx = _parent.ConvertToXScreen(xx);
            ww = _parent.ConvertToXScreen(ww);
            yy = _parent.ConvertToYScreen(yy);
            hh = _parent.ConvertToYScreen(hh);

            // The position is dropped and the box is drawn centered on the origin of g, so the
            // object's placement and rotation must already be applied to g.
            xx = -ww/2;
            yy = -hh/2;

            // Selection marks all use one red 50% hatch brush: a 2-pixel outline, a 10-pixel dot
            // at the center, and the two handles.
            if (_isSelected)
            {
                HatchBrush brush = new HatchBrush(HatchStyle.Percent50, Color.Red, Color.Transparent);
                g.DrawRectangle(new Pen(brush,2), xx, yy, ww, hh);
                g.FillEllipse(brush, xx + ww / 2 - 5, yy + hh / 2 - 5, 10, 10);
                // Handle legs are 20 pixels but shrink to the box size, so a box 12 pixels wide
                // gets a triangle 12 pixels wide.
                int nw = 20;
                if (ww < 20)
                    nw = ww;
                int nh = 20;
                if (hh < 20)
                    nh = hh;
                
                // Resizing node
                Point[] resizePoints = new Point[3] {new Point(xx+ww-nw, yy+hh), new Point(xx+ww, yy+hh-nh), new Point(xx+ww, yy+hh)};
                // Right triangle in the bottom-right corner, inside the 20-pixel square that
                // IsOnResizeNode tests; it is hidden when _canResize is false.
                if (_canResize)
                    g.FillPolygon(brush, resizePoints);

                // Rotating node
                ComputeRotationHandle();
				float scale = _rotationHandleScale;
				int xx1 =  xx + (int)(5 * scale);
				int yy1 =  yy + hh - (int)(40 * scale);

				// Example with scale 1, xx=-50 and hh=100 (so yy=-50): xx1 is -45, yy1 is 10, and
				// the first point is (-45, 20).
				Point[] rotatePoints = new Point[14] {
					new Point(xx1, yy1 + (int)(10 * scale)),
					new Point(xx1 + (int)(10 * scale), yy1),
					new Point(xx1 + (int)(20 * scale), yy1 + (int)(10 * scale)),
					new Point(xx1 + (int)(15 * scale), yy1 + (int)(10 * scale)),
					new Point(xx1 + (int)(15 * scale), yy1 + (int)(15 * scale)),
					new Point(xx1 + (int)(20 * scale), yy1 + (int)(20 * scale)),
					new Point(xx1 + (int)(25 * scale), yy1 + (int)(20 * scale)),
					new Point(xx1 + (int)(25 * scale), yy1 + (int)(15 * scale)),
					new Point(xx1 + (int)(35 * scale), yy1 + (int)(25 * scale)),
					new Point(xx1 + (int)(25 * scale), yy1 + (int)(35 * scale)),
					new Point(xx1 + (int)(25 * scale), yy1 + (int)(30 * scale)),
					new Point(xx1 + (int)(15 * scale), yy1 + (int)(30 * scale)),
					new Point(xx1 + (int)(5 * scale), yy1 + (int)(20 * scale)),
					new Point(xx1 + (int)(5 * scale), yy1 + (int)(10 * scale))};
				g.FillPolygon(brush, rotatePoints);
			
            }
            // Drawn for selected and unselected objects alike: a 30x15 badge at the box's top-left
            // corner with the number in gray, using the shared _font.
            if (_clickOrder > 0)
            {
                g.FillRectangle(Brushes.White, -ww/2, -hh/2, 30, 15);
                g.DrawRectangle(Pens.Gray, -ww / 2, -hh / 2, 30, 15);
                g.DrawString("" + _clickOrder, _font, Brushes.Gray, new Point(-ww / 2 + 3, -hh / 2));
            }
        }

        /// <summary>
        /// Return the mouse cursor at the postion (x,y)
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public virtual SEForms.Forms.SECustomView.TCursor GetCursor(int x, int y)
        {
			// The mouse position arrives in screen units; rotation is undone before the handle
			// tests.
			Point point = new Point(x, y);
			point = ConvertPoint(point);
			x = point.X;
			y = point.Y;
			
            // The handles lie inside the object's box, so they are checked first; otherwise the
            // move cursor would cover them. On a very small box where the two handles overlap,
            // resize wins over rotate.
            if (IsOnResizeNode(x, y))
                return SEForms.Forms.SECustomView.TCursor.RESIZE;
            if (IsOnRotateNode(x, y))
                return SEForms.Forms.SECustomView.TCursor.HAND;
            if (IsOnObject(x, y))
                return SEForms.Forms.SECustomView.TCursor.MOVE;
            return SEForms.Forms.SECustomView.TCursor.DEFAULT;
        }

        /// <summary>
        /// Check if (x,y) of the ghost object or the real object is on the resizing node 
        /// </summary>
        public bool IsOnResizeNodeDoRotation(int x, int y)
        {
			// Same test as IsOnResizeNode but for a raw mouse point, with the rotation removed
			// first. IsOnResizeNode itself expects a point that has already been converted.
			Point point = new Point(x, y);		
			point = ConvertPoint(point);
			x = point.X;
			y = point.Y;
			
			return IsOnResizeNode(x, y);
        }

        /// <summary>
        /// Check if (x,y) is on the resizing node 
        /// </summary>
        public bool IsOnResizeNode(int x, int y)
        {
            // Works in screen units. The hit area is the 20x20 square ending at the box's
            // bottom-right corner, edges excluded, whatever the box size.
            if (!_canResize)
                return false;
            int xx = (int)(_x - _rw * _scale / 2);
            int ww = (int)(_rw * _scale);
            int yy = (int)(_y - _rh * _scale / 2);
            int hh = (int)(_rh * _scale);

            //adapt with the current view-relation of this frame
            xx = _parent.ConvertToXScreen(xx);
            ww = _parent.ConvertToXScreen(ww);
            yy = _parent.ConvertToYScreen(yy);
            hh = _parent.ConvertToYScreen(hh);

            if (x < xx + ww && x > xx + ww - 20 && y < yy + hh && y > yy + hh - 20)
                return true;
            return false;
        }

        /// <summary>
        /// Check if (x,y) of the ghost object or the real object is on the rotating node 
        /// </summary>
        public bool IsOnRotateNodeDoRotation(int x, int y)
		{
			Point point = new Point(x, y);		
			point = ConvertPoint(point);
			x = point.X;
			y = point.Y;
			
			return IsOnRotateNode(x, y);
			
		}
		
		/// <summary>
        /// Check if (x,y) is on the rotating node 
        /// </summary>
		public bool IsOnRotateNode(int x, int y)
        {
            // Same screen box as IsOnObject; the handle area is a square with sides of 40 *
            // _rotationHandleScale at the bottom-left corner.
            int xx = (int)(_x - _rw * _scale / 2);
            int ww = (int)(_rw * _scale);
            int yy = (int)(_y - _rh * _scale / 2);
            int hh = (int)(_rh * _scale);

            //adapt with the current view-relation of this frame
            xx = _parent.ConvertToXScreen(xx);
            ww = _parent.ConvertToXScreen(ww);
            yy = _parent.ConvertToYScreen(yy);
            hh = _parent.ConvertToYScreen(hh);

            // Must run before the test so that _rotationHandleScale matches what Draw used for the
            // current size and zoom.
            ComputeRotationHandle();

            if (x < xx + 40 * _rotationHandleScale && x > xx && y < yy + hh && y > yy + hh - 40 * _rotationHandleScale)
                return true;
            return false;
        }


        /// <summary>
        /// Check if the current point is  on this object
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public bool IsOnObject(int x, int y)
        {
            // Unlike IsSelected, this works in screen units, excludes the edges, and expects a
            // point that has already passed through ConvertPoint.
            int xx = (int)(_x - _rw * _scale / 2);
            int ww = (int)(_rw * _scale);
            int yy = (int)(_y - _rh * _scale / 2);
            int hh = (int)(_rh * _scale);

            //adapt with the current view-relation of this frame
            xx = _parent.ConvertToXScreen(xx);
            ww = _parent.ConvertToXScreen(ww);
            yy = _parent.ConvertToYScreen(yy);
            hh = _parent.ConvertToYScreen(hh);

            if (x < xx + ww && x > xx && y < yy + hh && y > yy)
                return true;
            return false;
        }

        /// <summary>
        /// Set this object scale following the given mouse movement
        /// </summary>
        /// <param name="dx"></param>
        /// <param name="dy"></param>
        public virtual void SetScale(int dx, int dy)
        {
            // Negative offsets are replaced by 5, so the resulting scale stays positive.
            if (dx < 0)
                dx = 5;
            if (dy < 0)
                dy = 5;

            // The offsets are treated as half the new size. Example: with _rw=100, _rh=50, dx=50
            // and dy=40, the two candidates are 1.0 and 1.6.
            float newScalex = (float)dx / (float)_rw * 2;
            float newScaley = (float)dy / (float)_rh * 2;

            // One scale serves both axes, so the aspect ratio is kept and the larger candidate
            // wins; in the example, Scale becomes 1.6.
            if (newScalex > newScaley)
                Scale = newScalex;
            else
                Scale = newScaley;
        }

        /// <summary>
        /// Compute the handle point, so that the form "enough biggs" for clicking
        /// </summary>
        private void ComputeRotationHandle()
        {
            // Screen size of the box, used to shrink the rotate handle on small objects.
            int ww = (int)(_rw * _scale);
            int hh = (int)(_rh * _scale);

            ww = _parent.ConvertToXScreen(ww);
            hh = _parent.ConvertToYScreen(hh);

            // By default the handle follows the object scale times the zoom.
            _rotationHandleScale = _scale * _parent.Zoom;
            // If half the width is under the handle's 40-unit size, the factor becomes
            // ww/(80*Zoom), since _scale cancels out. The height check runs after this one and
            // wins when both apply. Example with _scale 1, Zoom 1, ww 60 and hh 200: 30 < 40, so
            // the factor is 0.75.
            if (ww / 2 < 40 * _scale * _parent.Zoom)
                _rotationHandleScale = (float)(ww * _scale) / (80 * _parent.Zoom * _scale);
            if (hh / 2 < 40 * _scale * _parent.Zoom)
                _rotationHandleScale = (float)(hh * _scale) / (80 * _parent.Zoom * _scale);
            // A floor of 0.5 keeps the handle clickable on tiny objects; with hh 40 in the example
            // above, the height check would give exactly 0.5.
            if (_rotationHandleScale < 0.5)
                _rotationHandleScale = 0.5f;
        }
	
        /// <summary>
        /// Hook called by OnAttributeChange before the repaint; empty here.
        /// </summary>
        public virtual void Update()
        {
        }
        public virtual void Cleanup()
        {
        }
        public virtual void CleanResources()
        {
        }

        /// <summary>
        /// Listener callback: lets the subclass refresh, then asks the parent view to repaint.
        /// </summary>
        public void OnAttributeChange(SEObject obj)
        {
            this.Update();
            _parent.Invalidate();
        }

        //for font
        private static Font _font;

		//for rotate
		public Point ConvertPoint(Point p)
		{
			
            // Rebuilds the screen box from _w/_h rather than _rw/_rh, then fits a box with aspect
            // ratio _format inside it.
            int xx = (int)(_x - _w * _scale / 2);
            int ww = (int)(_w * _scale);
            int yy = (int)(_y - _h * _scale / 2);
            int hh = (int)(_h * _scale);
			
			xx = _parent.ConvertToXScreen(xx);
            ww = _parent.ConvertToXScreen(ww);
            yy = _parent.ConvertToYScreen(yy);
            hh = _parent.ConvertToYScreen(hh);

            int offsetX = 0, offsetY = 0, tmp;

            // _format is width over height. Above 1 the height is reduced and centered; otherwise
            // the width is. Example: a 200x200 screen box with _format 2 becomes 200x100 with yy
            // moved down by 50; with _format 0.5 it becomes 100x200 with xx moved right by 50.
            if (_format > 1)
            {
                tmp = (int)((ww) / _format);
                offsetY = (hh - tmp) / 2;
                yy += offsetY;
                hh = tmp;
            }
            else
            {
                tmp = (int)((hh) * _format);
                offsetX = (ww - tmp) / 2;
                xx += offsetX;
                ww = tmp;
            }
			
			
			// Makes the point relative to the center of the fitted box.
			int dx = p.X;
			int dy = p.Y;
			
			//move the point to the new center
			dx -= xx + ww/2;
			dy -= yy + hh/2;
			
			//no rotation if angle is 0 or the point lies on an axis through the center
			if (_angle == 0 || dx == 0 || dy == 0)
			{
				p.X = dx;
				p.Y = dy;
			}
			else
			{
				//compute the rotate point
				float theta = (float)(_angle*Math.PI/180.0);
	            // Since dx = r*cos(phi) and dy = r*sin(phi), dividing by cos(phi) and sin(phi)
	            // leaves r*cos(theta+phi) and r*sin(theta+phi), which is the point turned by
	            // _angle degrees. The axis branch above keeps these divisors from being zero.
	            // Example: _angle 90 with dx=dy=10 gives (-10, 10).
	            float phi = (float)Math.Atan2(dy,dx);
	            p.X = (int)(dx*Math.Cos(theta+phi)/Math.Cos(phi));
	            p.Y = (int)(dy*Math.Sin(theta+phi)/Math.Sin(phi));
			}
			
			//move back to the old center
			p.X += xx + ww/2;
			p.Y += yy + hh/2;
			
			return p;
		}

	}
}
