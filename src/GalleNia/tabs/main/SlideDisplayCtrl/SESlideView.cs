/*
 * Draws a slide for editing and builds bitmaps from it: a background colour, an optional
 * background and foreground image, a grid, and a list of display objects built from SEObject data.
 * It also turns mouse, keyboard, drag-drop and context-menu input into selection, move, rotate and
 * scale changes on those displays, and reports each change to the registered listeners. Positions
 * are kept in slide units (_width × _height, 1024×768 by default) and converted to screen pixels
 * through _zoom, where zero means stretch to the control. OnPaint, GetPreview and GetBackground
 * all render through CreatePreview with different flags, while GetThumbnail has its own scaled
 * path that swaps _zoom for its duration. Mouse handling depends on OnMouseDown setting _selected
 * and the move/rotate mode before OnMouseMove and OnMouseUp read them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalleNia.DataHandling.Objects;
using GalleNia.DataHandling;
using SEForms.Forms;
using SEForms.Clipboard;
using SEForms;
using GalleNia.Tools;
using System.Drawing.Drawing2D;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    /// <summary>
    /// Description of SESlideView.
    /// </summary>
    public class SESlideView : SECustomView, DragDropListener
    {
        /// <summary>
        /// Fill colour read by CreatePreview and GetThumbnail. It is written only through the
        /// BackColor setter below, which the constructor uses to start it at white.
        /// </summary>
        private Color _backColor;

        /// <summary>
        /// Write-only: storing the colour is followed by Invalidate so the next paint uses it.
        /// </summary>
        public Color BackColor
        {
            set
            {
                _backColor = value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Factor from slide units to screen pixels. At 0 the Convert methods scale by Size/_width
        /// and Size/_height instead. For example, with a control 512 wide and a slide 1024 wide,
        /// slide x 100 maps to 50. GetThumbnail and CreatePreview overwrite it temporarily and
        /// restore it afterwards.
        /// </summary>
        private float _zoom = 0;

        /// <summary>
        /// Slide size in slide units. Both values are divisors in the fit-mode conversions and in
        /// the background mode 3 math, so they must stay nonzero.
        /// </summary>
        private int _width = 1024;
        private int _height = 768;
        /// <summary>
        /// Screen-pixel distance from the grab point to the selected object's screen position,
        /// captured on mouse down. OnMouseMove subtracts it so a dragged object keeps the same
        /// point under the cursor.
        /// </summary>
        private int _dxClick = 0;
        private int _dyClick = 0;
        
        /// <summary>
        /// Mouse-press state: 0 when idle, 1 on the first press, 2 once the hit test in OnMouseDown
        /// has run. OnMouseUp sets it back to 0. The grab offsets are captured only while it is 1.
        /// </summary>
        private int _clickStatus = 0;

        /// <summary>
        /// Display currently selected, or null. It is shared by the mouse, keyboard and
        /// context-menu handlers, and every listener notification passes it.
        /// </summary>
        private SEObjectDisplay _selected;
        /// <summary>
        /// Drag mode chosen in OnMouseDown: move or rotate. When both flags are false, a drag
        /// resizes the object through SetScale.
        /// </summary>
        private bool _isMoving = false;
        private bool _isRotating = false;
        /// <summary>
        /// Set to 2 by OnDoubleClick. Each following OnMouseUp decrements it and returns early, and
        /// OnMouseMove ignores all motion while it is positive, so the releases of a double click
        /// commit no move.
        /// </summary>
        private int _doubleClick = 0;
        /// <summary>
        /// True from OnMouseDown until the matching OnMouseUp. A release with no press is ignored,
        /// drags change objects only while it is true, and the cursor shape is updated only while
        /// it is false.
        /// </summary>
        private bool _mouseDown = false;

        /// <summary>
        /// Centre-cropped background bitmap, owned by this view and disposed in cleanBG.
        /// _bgImageMode selects how it is drawn: 0 centred at native size, 1 tiled, 2 stretched, 3
        /// scaled to cover the slide.
        /// </summary>
        private Image _bgImage = null;
        private int _bgImageMode = 0;

        /// <summary>
        /// Foreground counterpart of the background image. Only modes 0, 1 and 2 have drawing code
        /// for it.
        /// </summary>
        private Image _fgImage = null;
        private int _fgImageMode = 0;
        
        /// <summary>
        /// Source images fetched from SEResourceManager, kept only so CleanResources can hand them
        /// to SEResourceManager.Clean.
        /// </summary>
        private Image _bgImageResource = null;
        private Image _fgImageResource = null;
        
        /// <summary>
        /// Snap switch and grid step in slide units. Nothing here sets the switch to false. The
        /// grid also draws a bold line every 8 steps, which is 64 units.
        /// </summary>
        private bool _stickOnGrid = true;
        private int _gridSize = 8;
        
        /// <summary>
        /// Screen position of the last press. OnMouseUp compares the release position with it to
        /// tell a plain left click from a drag.
        /// </summary>
        private Point _lastLocation;

        /// <summary>
        /// Visible aspect ratio, width over height. It sets the letterbox band in GetPreview,
        /// GetThumbnail and the border. For 16:9, 1024/1.778 gives 576 visible rows out of 768,
        /// leaving a 96-row band above and below.
        /// </summary>
        private	float _ratio = (4.0f / 3.0f); //4x3 ou 16x9

        //Gestion des Listeners
        private List<SESlideViewListener> _listeners = new List<SESlideViewListener>();
        /// <summary>
        /// Display objects kept in ascending ZOrder by refreshFromZOrder. Painting walks the list
        /// forward and GetObject walks it backward, so later entries are drawn over earlier ones
        /// and win hit tests.
        /// </summary>
        private List<SEObjectDisplay> _objects = new List<SEObjectDisplay>();
        

        /// <summary>
        /// Width of the slide coordinate space. Changing it rescales every fit-mode conversion on
        /// the next paint.
        /// </summary>
        public int BannerWidth
        {
            get { return _width; }
            set
            {
                _width = value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Height of the slide coordinate space, the divisor for vertical fit-mode conversions.
        /// </summary>
        public int BannerHeight
        {
            get { return _height; }
            set
            {
                _height = value;
                Invalidate();
            }
        }
        
        /// <summary>
        /// The getter truncates, so a fractional zoom such as the thumbnail's 0.0635 reads back as
        /// 0. The setter accepts only whole numbers, so 0 (fit to control) is the only way to get a
        /// non-integer scale through this property.
        /// </summary>
        public int Zoom
        {
            get { return (int) _zoom; }
            set
            {
                _zoom = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Negative values are presets: -1 uses the screen's aspect, raised to at least 4:3; -2 is
        /// 4:3; -3 is 16:10; -4 is 16:9. Any other negative value leaves _ratio unchanged but still
        /// repaints. Zero or positive values are stored as given.
        /// </summary>
        public float Ratio
		{
			set 
			{
				if    (value<0)
                {
                    
                    //auto calcule
                    if ( value==-1f)
                    {
                     	// The screen shape sets the ratio. For example, 1280×1024 gives 1.25,
                     	// which is raised to 1.333. The floor keeps the visible height 1024/_ratio
                     	// at most 768, so the letterbox bands never go negative.
                     	int h = SEApplication.ScreenHeight;
                        int w = SEApplication.ScreenWidth;
                        _ratio = ((float)w)/((float)h);
                        
                        if ( _ratio<(4.0f / 3.0f) )
                        	_ratio = 4.0f / 3.0f; //4x3 ou 16x9
                    } else 
                    //4/3  
                    if (value==-2f)
                    {
                     	_ratio = 4.0f / 3.0f; //4x3 ou 16x9
                    } else 
                    //16/10  
                    if (value==-3f)
                    {
                     	_ratio = 16.0f / 10.0f;
                    	
                    }else 
                    //16/9  
                    if (value==-4f)
                    {
                     	_ratio = 16.0f / 9.0f; //4x3 ou 16x9
                    }
                } else _ratio = value;
				Invalidate();
			}
		}
        
        /// <summary>
        /// ID of the selected display, or -1 when nothing is selected.
        /// </summary>
        public int Selected
        {
            get
            {
                if (_selected == null)
                    return -1;
                else
                    return _selected.ID;
            }
        }
        
        public SEObjectDisplay SelectedObject { get { return _selected; } }
        
        /// <summary>
        /// Disposes only the cropped copies. The source references in _bgImageResource and
        /// _fgImageResource are left for CleanResources.
        /// </summary>
        private void cleanBG()
        {
            if (_bgImage != null)
            {
                _bgImage.Dispose();
                _bgImage = null;
            }
            if (_fgImage != null)
            {
                _fgImage.Dispose();
                _fgImage = null;
            }
        }

        /// <summary>
        /// A null or empty path leaves that layer cleared, so empty strings remove both images. A
        /// mode is stored only when its image loads. Each image is centre-cropped: a w×h bitmap
        /// receives the middle w×h region of the source. For example, a 1280×960 source with w=1024
        /// and h=768 gives dx=128, dy=96, and copies region (128,96,1024,768).
        /// </summary>
        public void setBGImage(string img,int	w, int h, int mode, string fimg, int fw, int fh, int fmode)
        {
            cleanBG();

            if ((img != null) && (img != ""))
            {
                Image src = SEResourceManager.GetImage(GeneralTool.AddFullPath(img));
                // w and h must be positive, since the Bitmap constructor throws ArgumentException
                // otherwise.
                _bgImage = new Bitmap(w, h);
                Graphics	g = Graphics.FromImage(_bgImage);
                int dx = (src.Width - w) / 2;
                int dy = (src.Height - h) / 2;
                g.DrawImage(src, new Rectangle(0, 0, w, h), new Rectangle(dx, dy, w, h), GraphicsUnit.Pixel);
                g.Dispose();
                // The source is kept for CleanResources and passed to SEResourceManager.Dispose
                // only after the crop has been drawn from it.
                _bgImageResource = src;
                SEResourceManager.Dispose(src);
                _bgImageMode = mode;
            }
            
            // The foreground uses the same centre-crop with its own size fw×fh and mode.
            if ((fimg != null) && (fimg != ""))
            {
                Image src = SEResourceManager.GetImage(GeneralTool.AddFullPath(fimg));
                _fgImage = new Bitmap(fw, fh);
                Graphics	g = Graphics.FromImage(_fgImage);
                int dx = (src.Width - fw) / 2;
                int dy = (src.Height - fh) / 2;
                g.DrawImage(src, new Rectangle(0, 0, fw, fh), new Rectangle(dx, dy, fw, fh), GraphicsUnit.Pixel);
                g.Dispose();
                _fgImageResource = src;
                SEResourceManager.Dispose(src);
                _fgImageMode = fmode;
            }

            Invalidate();
        }

        /// <summary>
        /// The background is taken as a clone of the caller's image, so cleanBG can dispose the
        /// view's copy without affecting the caller's. img must not be null. The clone is used
        /// uncropped at its own size, with the given mode.
        /// </summary>
        public void setBGImage(Image img, int	bmode, string fimg, int fw, int fh, int fmode)
        {
            cleanBG();

            _bgImage = (Image)img.Clone();
            _bgImageMode = bmode;
            
            if (_fgImage != null)
            {
                _fgImage.Dispose();
                _fgImage = null;
            }
            
            if ((fimg != null) && (fimg != ""))
            { 
                Image src = SEResourceManager.GetImage(GeneralTool.AddFullPath(fimg));
                _fgImage = new Bitmap(fw, fh);
                Graphics	g = Graphics.FromImage(_fgImage);
                int dx = (src.Width - fw)/2;
                int dy = (src.Height - fh)/2;
                g.DrawImage(src, new Rectangle(0, 0, fw, fh), new Rectangle(dx, dy, fw, fh), GraphicsUnit.Pixel);
                g.Dispose();
                _fgImageResource = src;
                SEResourceManager.Dispose(src);
                _fgImageMode = fmode;
            }
            
            Invalidate();
        }
        
        /// <summary>
        /// Same as the overload above, except the background mode is fixed at 0: centred at native
        /// size.
        /// </summary>
        public void setBGImage(Image img, string fimg, int fw, int fh, int fmode)
        {
            cleanBG();

            _bgImage = (Image)img.Clone();
            _bgImageMode = 0;

            if (_fgImage != null)
            {
                _fgImage.Dispose();
                _fgImage = null;
            }
            if ((fimg != null) && (fimg != ""))
            { 
                Image	src	= SEResourceManager.GetImage(GeneralTool.AddFullPath(fimg));
                _fgImage = new Bitmap(fw, fh);
                Graphics	g = Graphics.FromImage(_fgImage);
                int	dx	= (src.Width - fw)/2;
                int	dy	= (src.Height - fh)/2;
                g.DrawImage(src, new Rectangle(0, 0, fw, fh), new Rectangle(dx, dy, fw, fh), GraphicsUnit.Pixel);
                g.Dispose();
                _fgImageResource = src;
                SEResourceManager.Dispose(src);
                _fgImageMode = fmode;
            }
            
            Invalidate();
        }
        
        /// <summary>
        /// InitializeComponent runs first, and then the BackColor setter gives _backColor white
        /// before the first paint.
        /// </summary>
        public SESlideView()
        {
            Log.WriteInFile("SESlideView(1)");
            
            InitializeComponent();
            
            // set back color
            BackColor = Color.White;
            
            Log.WriteInFile("SESlideView(2)");
        }

        /// <summary>
        /// Calls Cleanup on every display before emptying the list, then repaints without objects.
        /// </summary>
        public void CleanAll()
        {
            foreach (SEObjectDisplay display in _objects)
            {
                display.Cleanup();
            }
            
            _objects.Clear();
            Invalidate();
        }
        
        /// <summary>
        /// TypeID picks the display class: 0 2D text, 1 movie, 2 image, 3 3D text, 4 cube, 5 text
        /// image. Any other value creates nothing and changes nothing. Each cast throws
        /// InvalidCastException if the runtime type does not match the TypeID.
        /// </summary>
        public void AddObject(SEObject o)
        {
            int typeId = o.TypeID;

            SEObjectDisplay objectDisplay = null;
            switch (typeId)
            {
                case 0:
                {
                    SEText2DObject textObject = (SEText2DObject) o;
                    SEText2DDisplay textDisplay = new SEText2DDisplay(this, textObject.ID, textObject.X, textObject.Y,
                    												  textObject.Scale, textObject.Text, textObject.Font, textObject.Color, textObject.Justify, 
                                                                      textObject.Shadow, textObject.Reflexion,
                    											      textObject.Gradient._enabled,
                    											      textObject.Gradient._color);
                    objectDisplay = textDisplay;
                }
                    break;
                case 1:
                {
                    SEMovieObject movieObject = (SEMovieObject) o;
                    objectDisplay = new SEMovieDisplay(this, o.ID, o.X, o.Y, o.Scale, movieObject.Filename,
                                                       movieObject.Outline, movieObject.Shadow, movieObject.Reflexion, movieObject.MovieWidth, movieObject.MovieHeight);
                }
                    break;
                case 2:
                {
                    SEImageObject imageObject = (SEImageObject) o;
                    objectDisplay = new SEImageDisplay(this, o.ID, o.X, o.Y, o.Scale, imageObject.Filename, imageObject.RealWidth, imageObject.RealHeight,
                                                       imageObject.Shadow, imageObject.Reflexion, imageObject.Outline,
                                                       imageObject.OutlineWidth, imageObject.OutlineColor, imageObject.Opacity);
                }
                    break;
                case 3:
                {
                    SEText3DObject text3DObject = (SEText3DObject) o;
                    objectDisplay = new SEText3DDisplay(this, o.ID, o.X, o.Y, o.Scale, text3DObject.Text);
                }
                    break;
                case 4:
                {
                    objectDisplay = new SECubeDisplay(this, o.ID, o.X, o.Y, o.Scale);
                    
                }
                    break;
                case 5:
                {
                    // When the gradient is disabled, the end colour equals the start colour, so
                    // the constructor always receives a colour pair. The outline pair
                    // color3/color4 follows the same rule.
                    SETextImageObject textObject = (SETextImageObject) o;
                    Color color1 = textObject.Color;
                    Color color2 = color1;
                    if (textObject.Gradient._enabled) 
                        color2 = textObject.Gradient._color;

                    Color color3 = textObject.OutlineColor;
                    Color color4 = color3;
                    if (textObject.OutlineGradient._enabled)
                        color4 = textObject.OutlineGradient._color;

                    SETextImageDisplay textDisplay = new SETextImageDisplay(this, textObject.ID,textObject.X, textObject.Y,
                        textObject.Scale, textObject.Font, textObject.Text, textObject.Style,
                        textObject.Justify, color1, color2, textObject.Shadow, textObject.Reflexion,
                        textObject.OutlineWidth, color3,color4, textObject.Size, textObject.Opacity);
                    objectDisplay = textDisplay;
                }
                    break;
            }
            
            // The settings common to every type are applied after the switch, so each case only
            // builds its type-specific display.
            if (objectDisplay != null)
            {
                objectDisplay.ZOrder = o.ZOrder;
                objectDisplay.Angle = o.Angle;
                // A negative StartOffset encodes a click order: -3 becomes ClickOrder 3. Zero or a
                // positive value gives 0.
                if (o.StartOffset < 0)
                {
                    objectDisplay.ClickOrder = -o.StartOffset;
                }
                else
                {
                    objectDisplay.ClickOrder = 0;
                }
                
                _objects.Add(objectDisplay);
                Invalidate();
                
                // Re-sorting after the add puts the new display into ZOrder position and separates
                // any tie it created.
                refreshFromZOrder();
            }
        }
        
        /// <summary>
        /// A selection sort by ascending ZOrder. tmpFlag marks entries already taken, and a
        /// candidate is replaced only by a strictly smaller value, so equal ZOrders keep their
        /// earlier list order. The result is written back into _objects, and then duplicates are
        /// removed so that ZOrder strictly increases.
        /// </summary>
        private void refreshFromZOrder()
        {
            List<SEObjectDisplay> tmpOrder = new List<SEObjectDisplay>();
            List<SEObjectDisplay> newOrder = new List<SEObjectDisplay>();

            int i;
            
            //Mark all not sorted items
            for (i = 0; i < _objects.Count; i++)
            {
                _objects[i].tmpFlag = true;
                tmpOrder.Add(_objects[i]);
            }

            for (int m = 0; m < tmpOrder.Count; m++)
            {
                int z = 999999998;
                int index = -1;
                for (int j = 0; j < tmpOrder.Count; j++)
                {
                    if ((tmpOrder[j].ZOrder < z) && (tmpOrder[j].tmpFlag))
                    {
                        index = j;
                        z = tmpOrder[j].ZOrder;
                    }
                }
                
                newOrder.Add(tmpOrder[index]);
                tmpOrder[index].tmpFlag = false;
            }
            
            _objects.Clear();
            for (i = 0; i < newOrder.Count; i++)
            {
                _objects.Add(newOrder[i]);
            }

            // Each duplicate shifts itself and every later entry up by one. For example, sorted
            // ZOrders [0,2,2,3]: at k=2 the value equals the previous 2, so indices 2 and 3 become
            // 3 and 4, giving [0,2,3,4].
            int prevZorder = 0;
            for (int k = 0; k < _objects.Count; k++)
            {
                int currZOrder = _objects[k].ZOrder;
                if ((k > 0) && (currZOrder == prevZorder))
                {
                    for (int l = k; l < _objects.Count; l++)
                    {
                        _objects[l].ZOrder = _objects[l].ZOrder + 1;
                    }
                }
                
                prevZorder = _objects[k].ZOrder;
            }
            
            // Listeners receive the view's own list instance, not a copy.
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnUpdateZOrder(_objects);
            }
        }
        
        /// <summary>
        /// Renumbers ZOrder as 0..n-1 by list position. toFront and toBack call it after moving an
        /// entry, so the numbers match the new order.
        /// </summary>
        private void refreshZOrder()
        {
            for (int i = 0; i < _objects.Count; i++)
                _objects[i].ZOrder = i;
        }
        
        /// <summary>
        /// Returns the live list, so any change a caller makes affects drawing and hit testing
        /// directly.
        /// </summary>
        public List<SEObjectDisplay> getObjectList()
        {
            return _objects;
        }
        
        /// <summary>
        /// Copies geometry, ZOrder, angle, click order and type-specific settings to every display
        /// whose ID matches. The list is not re-sorted here, so a changed ZOrder does not move the
        /// display in drawing order. Types 3 and 4 receive only the common fields.
        /// </summary>
        public void RefreshObject(SEObject o)
        {
            foreach (SEObjectDisplay display in _objects)
            {
                if (o.ID == display.ID)
                {
                    display.Scale = o.Scale;
                    display.X = o.X;
                    display.Y = o.Y;
                    
                    display.ZOrder = o.ZOrder;
                    display.Angle = o.Angle;
                    // The click order is decoded the same way as in AddObject, so both paths
                    // agree.
                    if (o.StartOffset < 0)
                    {
                        display.ClickOrder = -o.StartOffset;
                    }
                    else
                    {
                        display.ClickOrder = 0;
                    }

                    int typeId = o.TypeID;
                    switch (typeId)
                    {
                        case 0:
                        {
                            SEText2DDisplay text2DDisplay = (SEText2DDisplay) display;
                            SEText2DObject text2DObject = (SEText2DObject) o;
                            text2DDisplay.Filename = text2DObject.Font;
                            text2DDisplay.TextColor = text2DObject.Color;
                            text2DDisplay.TextGradient = text2DObject.Gradient._color;
                            text2DDisplay.TextGradientEnabled = text2DObject.Gradient._enabled;
                            text2DDisplay.Text = text2DObject.Text;
                            text2DDisplay.Justify = text2DObject.Justify;
                            text2DDisplay.SetDisplaySettings(text2DObject.Shadow, text2DObject.Reflexion);
                        }
                            break;
                        case 1:
                        {
                            SEMovieDisplay movieDisplay = (SEMovieDisplay) display;
                            SEMovieObject movieObject = (SEMovieObject) o;
                            movieDisplay.Filename = movieObject.Filename;
                            movieDisplay.SetDisplaySettings(movieObject.Shadow, movieObject.Reflexion, movieObject.Outline);
                        }
                            break;
                        case 2:
                        {
                            SEImageDisplay imageDisplay = (SEImageDisplay) display;
                            SEImageObject imageObject = (SEImageObject) o;
                            imageDisplay.SetFilename(imageObject.Filename, imageObject.RealWidth, imageObject.RealHeight);
                            imageDisplay.SetDisplaySettings(imageObject.Shadow, imageObject.Reflexion, imageObject.Outline,
                                                            imageObject.OutlineWidth, imageObject.OutlineColor,
                                                            imageObject.Opacity);
                        }
                            break;
                        case 5:
                        {
                            SETextImageDisplay textImageDisplay = (SETextImageDisplay) display;
                            SETextImageObject textImageObject = (SETextImageObject) o;
                            Color color1 = textImageObject.Color;
                            Color color2 = color1;

                            if (textImageObject.Gradient._enabled) 
                                color2 = textImageObject.Gradient._color;

                            Color color3 = textImageObject.OutlineColor;
                            Color color4 = color3;
                            if (textImageObject.OutlineGradient._enabled)
                                color4 = textImageObject.OutlineGradient._color;

                            textImageDisplay.SetDisplaySettings(textImageObject.Font, textImageObject.Text,
                                textImageObject.Style, textImageObject.Justify,
                                color1, color2,
                                textImageObject.Shadow, textImageObject.Reflexion, textImageObject.OutlineWidth, color3,color4,
                                textImageObject.Size, textImageObject.Opacity);
                        }
                            break;
                    }
                }
            }
            
            Invalidate();
        }
        
        public void AddListener(SESlideViewListener listener)
        {
            _listeners.Add(listener);
        }
        
        /// <summary>
        /// Renders at zoom 1 into a 1024×768 bitmap, with objects but without grid, border or
        /// selection marks. It then cuts out the visible band. For 16:9, h=576, and drawing at
        /// y=-96 keeps source rows 96 to 671. For 4:3, h=768 and the copy has the same size.
        /// </summary>
        public Bitmap GetPreview()
        {
            Bitmap preview = new Bitmap(1024, 768 );

            Graphics g = Graphics.FromImage(preview);
            CreatePreview(g, true, false, true, false, false);
            g.Dispose();
            
            int h = (int) (1024/_ratio );
            if (h < 1024)
            {
                Bitmap newPreview = new Bitmap(1024, h);
                Graphics g2 = Graphics.FromImage(newPreview);
                g2.DrawImageUnscaled(preview, 0,  -(768-h)/2 );
                g2.Dispose();
                
                preview.Dispose();
                
                return newPreview;
            }

            return preview;
        }
        
        /// <summary>
        /// Produces a 70×64 image in which the slide is 65 pixels wide at 65/1024 ≈ 0.0635 scale,
        /// 65/_ratio high, at x=1, and centred vertically. The background goes into preview, the
        /// objects into intermediate, and a band of intermediate is then copied over the preview.
        /// </summary>
        public Bitmap GetThumbnail()
        {
            //CHANGEMENT DE RATIO !!!!!
            int width = 70;
            int height = 64;
            
            float r_ratio = _ratio;
            
            int w = 65;
            int h = (int) (w/r_ratio );
            
            int dx = 1;
            int dy = (height-h)/2;

            float	tmp_zoom = (float) w / (float) (1024);
            
            int master_w = w;
            int master_h = height;
            
            //Utilise les bandes noires pour la miso à l'échelle
            int master_x = (int) ( (  ((float) master_w)/(4.0f / 3.0f)   - ((float) master_w)/r_ratio )/2.0f);
            
            Bitmap image = new Bitmap(width, height);
            Bitmap preview = new Bitmap(w , h);
            Bitmap intermediate = new Bitmap(master_w, master_h);

            Graphics	g = Graphics.FromImage(image);
            Graphics	g2 = Graphics.FromImage(preview);
            Graphics	g3 = Graphics.FromImage(intermediate);

            g3.InterpolationMode = InterpolationMode.HighQualityBicubic;
            
            // The Convert methods read _zoom, so the thumbnail scale is swapped in here and
            // restored at the end.
            float saved_zoom = _zoom;
            _zoom = tmp_zoom;
            
            Brush b = null;
            
            // Four rectangles at offsets 4 to 1 with rising alpha from 0x20 to 0x80 overlap into a
            // shadow that is darkest next to the slide edge.
            b = new SolidBrush(Color.FromArgb(0x20, 0x00, 0x00, 0x00));
            g.FillRectangle(b, dx + 4, dy + 4, w, h);
            b.Dispose();
            b = new SolidBrush(Color.FromArgb(0x40, 0x00, 0x00, 0x00));
            g.FillRectangle(b, dx + 3, dy + 3, w, h);
            b.Dispose();
            b = new SolidBrush(Color.FromArgb(0x60, 0x00, 0x00, 0x00));
            g.FillRectangle(b, dx + 2, dy + 2, w, h);
            b.Dispose();
            b = new SolidBrush(Color.FromArgb(0x80, 0x00, 0x00, 0x00));
            g.FillRectangle(b, dx + 1, dy + 1, w, h);
            b.Dispose();
            
            Color bc = _backColor;
            b = new SolidBrush(bc);
            g2.FillRectangle(b, 0, 0, w, h);

            if (_bgImage != null)
            {
                switch(_bgImageMode)
                {
                    // Centred at thumbnail scale. Truncating be2 and af2 can lose up to a pixel,
                    // so the image is drawn one pixel larger to leave no uncovered edge.
                    case 0:
                    {
                        int x = (int)( (float) (w - _bgImage.Width*tmp_zoom)/2.0f );
                        int y = (int)( (float) (h - _bgImage.Height*tmp_zoom)/2.0f );
                        int be2 = (int) (  ((float) _bgImage.Width)*tmp_zoom);
                        int	af2 = (int) (  ((float) _bgImage.Height)*tmp_zoom);
                        g2.DrawImage(_bgImage, x, y, be2+1, af2+1);
                    }
                        break;
                    case 1:
                    {
                        // The scaled tile must be at least one pixel. At the thumbnail scale of
                        // about 0.0635, an image under 16 pixels wide or high would truncate to 0,
                        // so the size is raised to 1 for the modulo below.
                        int be1 = Math.Max(1, (int)                ( ((float) _bgImage.Width ) *tmp_zoom ));
                        int af1 = Math.Max(1, (int)                ( ((float) _bgImage.Height )*tmp_zoom ));
                        // The tiling starts at minus (w/2 mod tile) and steps until the start
                        // passes w, so the first tile hangs partly off the left edge and the whole
                        // width is covered. For example, w=65 and be1=10 give ch1=2 and columns at
                        // -2, 8, ..., 58.
                        int ch1 = w/2 - (w/2) / be1 * be1;
                        int	cs1 = h/2 - (h/2) / af1 * af1;
                        
                        for (int e1 = -ch1; e1 < w; e1 += be1 )
                        {
                            for (int g1 = -cs1; g1 < h; g1 += af1)
                            {
                                g2.DrawImage(_bgImage, e1, g1, be1+1, af1+1);
                            }
                        }
                    }
                        break;
                    case 2:
                    {
                        // Mode 2 stretches the image to the whole thumbnail slide area.
                        g2.DrawImage(_bgImage, 0, 0, (int) (w), (int) (h));
                    }
                        break;
                    case 3:
                    {
                        // Uses the cover scale from CreatePreview mode 3, multiplied by the
                        // thumbnail zoom. The smaller of the two size ratios wins, so one
                        // dimension fills exactly and the other overflows and is centred.
                        float r1 = (float)_bgImage.Width/(float)_width;
                        float r2 = (float)_bgImage.Height/(float)_height;
                        
                        if (r2 < r1)
                            r1 = r2;
                        float r3 = tmp_zoom/r1;
                        
                        int x = (int)( (float) (w    - _bgImage.Width*r3)/2.0f );
                        int y = (int)( (float) (h - _bgImage.Height*r3)/2.0f );

                        int be2 = (int) (  ((float) _bgImage.Width)*r3);
                        int	af2 = (int) (  ((float) _bgImage.Height)*r3);

                        g2.DrawImage(_bgImage, x, y, be2, af2);
                    }
                        break;
                } 
            }
            
            if (_fgImage != null)
            {
                switch(_fgImageMode)
                {
                    case 0:
                    {
                        int x = (int)( (float) (w    - _fgImage.Width*tmp_zoom)/2.0f );
                        int y = (int)( (float) (h - _fgImage.Height*tmp_zoom)/2.0f );
                        int be3 = (int)( ((float) _fgImage.Width )*tmp_zoom);
                        int af3 = (int)( ((float) _fgImage.Height)*tmp_zoom);
                        g2.DrawImage(_fgImage, x, y, be3, af3);
                    }
                        break;
                    case 1:
                    {
                        int be4 = Math.Max(1, (int)                ( ((float) _fgImage.Width)  *tmp_zoom ));
                        int af4 = Math.Max(1, (int)                ( ((float) _fgImage.Height) *tmp_zoom ));
                        int ch2 = w/2 - (w/2) / be4 * be4;
                        int	cs2 = h/2 - (h/2) / af4 * af4;
                        
                        for (int i1 = -ch2; i1 < w; i1 += be4 )
                        {
                            for (int k1 = -cs2; k1 < h; k1 += af4)
                            {
                                g2.DrawImage(_fgImage, i1, k1, be4+1, af4+1);
                            }
                        }
                    }
                        break;
                    case 2:
                    {
                        g2.DrawImage(_fgImage, 0, 0, (int) (w), (int) (h));
                    }
                        break;
                }
            }
            
            // Two passes: flat display types first, then cube and 3D text, which are painted over
            // them whatever their ZOrder. Selected and ClickOrder are cleared for the draw and
            // then restored, so neither state shows in the thumbnail.
            foreach (SEObjectDisplay display in _objects)
            {
                if (display is SEImageDisplay || display is SETextImageDisplay || display is SEMovieDisplay || display is SEText2DDisplay)
                {
                    bool selection = display.Selected;
                    display.Selected = false;
                    int clickOrder = display.ClickOrder;
                    display.ClickOrder = 0;
                    display.Draw(g3);
                    display.ClickOrder = clickOrder;
                    display.Selected = selection;
                }
            }
            
            foreach (SEObjectDisplay display in _objects)
            {
                if (display is SECubeDisplay || display is SEText3DDisplay)
                {
                    bool selection = display.Selected;
                    display.Selected = false;
                    int clickOrder = display.ClickOrder;
                    display.ClickOrder = 0;
                    display.Draw(g3);
                    display.ClickOrder = clickOrder;
                    display.Selected = selection;
                }
            }

            g2.Dispose();
            g3.Dispose();
            
            // The background goes down first, then the band of intermediate starting at source row
            // master_x is copied over it into the same w×h rectangle.
            g.DrawImageUnscaled(preview, dx, dy);
            
            g.DrawImage(intermediate, new Rectangle(dx , dy , w, h), 0,  master_x, w, h,  GraphicsUnit.Pixel);
            
            preview.Dispose(); 
            intermediate.Dispose();
            
            g.DrawRectangle(Pens.Black, dx-1, dy-1, w+1, h+1);
            
            g.Dispose();
            
            // Restores the zoom saved at the start so the on-screen conversions return to normal.
            _zoom = saved_zoom;
            
            return image;
        }
        
        #region rendering
        
        /// <summary>
        /// The live view: current zoom, grid, selection marks and the letterbox border.
        /// </summary>
        protected override void OnPaint(Graphics g)
        {
            CreatePreview(g, true, true, false, true,true);
        }
        /// <summary>
        /// The flags choose the layers. disableZoom forces zoom 1, so one slide unit is one pixel
        /// for bitmap export, and the saved zoom is restored at the end. With selectedObject false,
        /// selection marks are hidden for this draw only.
        /// </summary>
        private void CreatePreview(Graphics g, bool drawObjects, bool drawGrid, bool disableZoom, bool selectedObject, bool drawBlackBorder)
        {
            float saved_zoom = _zoom;
            if (disableZoom)
                _zoom = 1.0f;
            
            Color bc = _backColor;
            Brush b = new SolidBrush(bc);
            // Fills only the slide area converted to screen units, not the whole control.
            g.FillRectangle(b, 0, 0, ConvertToXScreen(_width), ConvertToYScreen(_height));

            if (_bgImage != null)
            {
                switch(_bgImageMode)
                {
                    case 0:
                    {
                        // Centring is computed in slide units before conversion. For example, an
                        // 800×600 image on a 1024×768 slide starts at slide (112,84).
                        int x = ConvertToXScreen( ( (_width - _bgImage.Width) / 2 ) );
                        int y = ConvertToYScreen( ( (_height - _bgImage.Height) / 2 ) );
                        int width = ConvertToXScreen( _bgImage.Width );
                        int height = ConvertToYScreen( _bgImage.Height );
                        
                        g.DrawImage(_bgImage, x, y, width, height);    
                    }
                        break;
                    
                    case 1:
                    {
                        int bg_w = _bgImage.Width;
                        int bg_h = _bgImage.Height;
                        
                        int width = ConvertToXScreen(bg_w);
                        int height = ConvertToYScreen(bg_h);

                        // The tiles start at minus (half width mod tile width). For example,
                        // _width=1024 and bg_w=300 give 512 mod 300 = 212 and columns at -212, 88,
                        // 388, 688 and 988. Tiles are drawn one pixel larger to cover gaps from
                        // truncating each tile position.
                        int w = (_width/2 - ( _width/2) / bg_w * bg_w );
                        int h = (_height/2 - (_height/2) / bg_h * bg_h);
                        
                        for (int i = -w; i < _width; i += bg_w )
                        {
                            for (int j = -h; j < _height; j += bg_h)
                            {
                                g.DrawImage(_bgImage, ConvertToXScreen(i), ConvertToYScreen(j), width+1, height+1);
                            }
                        }
                        
                    }
                        break;

                    case 2:
                    {
                        // The image is stretched over the letterbox band only. For example, with a
                        // 1024×768 control in fit mode and a 16:9 ratio: k=768, j=576, and the
                        // image is drawn at y=96, 576 high. wt and ht are integer quotients of
                        // screen size over image size, added to the drawn size; a 1024-wide image
                        // adds 1.
                        int wt = ConvertToXScreen(_width)/_bgImage.Width;
                        int ht = ConvertToYScreen(_height)/_bgImage.Height;
                        
                        int k = (int)(ConvertToYScreen(_height));
                        int j = (int)(ConvertToYScreen(_width)/_ratio);
                        g.DrawImage(_bgImage, 0, (k-j)/2, ConvertToXScreen(_width)+wt, j+ht);
                    }
                        break;
                    
                    case 3:
                    {
                        // Cover scaling. For example, a 1600×900 image on a 1024×768 slide gives
                        // r1=1.5625 and r2=1.171875. The smaller ratio is used, giving 1365×768 at
                        // x=-170, so the height fills and the sides overflow.
                        float	r1 = (float)_bgImage.Width/(float)_width;
                        float	r2 = (float)_bgImage.Height/(float)_height;

                    	if ( r2 < r1 )
                        	r1 = r2;

                        int width = (int) (_bgImage.Width/r1);
                        int height = (int) (_bgImage.Height/r1);
                        
                        int x = ConvertToXScreen( ( (_width - width) / 2 ) );
                        int y = ConvertToYScreen( ( (_height - height) / 2 ) );
                        int w2 = ConvertToXScreen( width );
                        int h2 = ConvertToYScreen( height );
                            

                        g.DrawImage(_bgImage,x, y, w2, h2);
                    }
                        break;

                }
            }

            // The foreground has no mode 3, and its mode 2 stretches over the whole slide rather
            // than only the band.
            if (_fgImage != null)
            {
                switch(_fgImageMode)
                {
                    case 0:
                    {
                        int x = ConvertToXScreen( ( (_width - _fgImage.Width) / 2 ) );
                        int y = ConvertToYScreen( ( (_height - _fgImage.Height) / 2 ) );
                        int width = ConvertToXScreen( _fgImage.Width );
                        int height = ConvertToYScreen( _fgImage.Height );
                        
                        g.DrawImage(_fgImage, x, y, width, height);    
                    }
                        break;
                    
                    case 1:
                    { 
                        int fg_w = _fgImage.Width;
                        int fg_h = _fgImage.Height;
                        
                        int width = ConvertToXScreen(fg_w);
                        int height = ConvertToYScreen(fg_h);

                        int w = (_width/2 - ( _width/2) / fg_w * fg_w );
                        int h = (_height/2 - (_height/2) / fg_h * fg_h);
                        
                        for (int i = -w; i < _width; i += fg_w )
                        {
                            for (int j = -h; j < _height; j += fg_h)
                            {
                                g.DrawImage(_fgImage, ConvertToXScreen(i), ConvertToYScreen(j), width+1, height+1);
                            }
                        }
                    }
                        break;
                    
                    case 2:
                    { 
                        g.DrawImage(_fgImage, 0, 0, ConvertToXScreen(_width), ConvertToYScreen(_height));    
                    }
                        break;
                }
            }
            
            // Translucent grey pens: fine lines at alpha 50 and every eighth line at alpha 100.
            Pen pen = new Pen(Color.FromArgb(50 , 100, 100, 100 ), 1.0f);
            Pen penBold = new Pen(Color.FromArgb(100 , 100, 100, 100 ), 1.0f);

            if (drawGrid)
            {
                // Grid lines span the full control, so with a border they run into the bands and
                // are later covered by the band fill.
                for (int i = 0; i < _width; i += _gridSize)
                {
                    g.DrawLine(pen, ConvertToXScreen(i), 0, ConvertToXScreen(i), Size.Height);
                }
                
                for (int i = 0; i < _height; i += _gridSize)
                {
                    g.DrawLine(pen, 0, ConvertToYScreen(i), Size.Width, ConvertToYScreen(i));
                }
            
                for (int i = 0; i < _width; i += _gridSize * 8)
                {
                    g.DrawLine(penBold, ConvertToXScreen(i), 0, ConvertToXScreen(i), Size.Height);
                }

                for (int i = 0; i < _height; i += _gridSize * 8)
                {
                    g.DrawLine(penBold, 0, ConvertToYScreen(i), Size.Width, ConvertToYScreen(i));
                }
            }

            // The same two-pass order as the thumbnail, so cube and 3D text always end up above
            // the flat types.
            if (drawObjects)
            {
                foreach(SEObjectDisplay display in _objects)
                {
                    if ((display is SEImageDisplay) 
                    	|| (display is SEText2DDisplay)
                    	|| (display is SEMovieDisplay)
                        || (display is SETextImageDisplay))
                    {
                        if (selectedObject)
                        {
                            display.Draw(g);
                        }
                        else
                        {
                            bool selection = display.Selected;
                            display.Selected = false;
                            display.Draw(g);
                            display.Selected = selection;
                        }
                    }
                }
                
                foreach(SEObjectDisplay display in _objects)
                {
                    if ((display is SECubeDisplay) || (display is SEText3DDisplay) )
                    {
                        if (selectedObject)
                        {
                            display.Draw(g);
                        }
                        else
                        {
                            bool selection = display.Selected;
                            display.Selected = false;
                            display.Draw(g);
                            display.Selected = selection;
                        }
                    }
                }
                
            }
            
            // Fills the area outside the visible band with the skin colour and frames the band in
            // black. The band comes from the fixed 1024×768 frame, not from BannerWidth or
            // BannerHeight. For example, a 16:9 ratio on an 800×600 fit view gives y = round(96 ×
            // 600/768) = 75, so the bands cover rows 0 to 75 and 525 to 600.
            if (drawBlackBorder)
            {
                int h = (int) (1024/_ratio );
                int y =   ConvertToYScreen((768-h)/2);
                
                Brush b2 = new SolidBrush(SESkin.MainBGColor);

                g.FillRectangle(b2, 0, 0, Size.Width, y);
                g.FillRectangle(b2, 0, Size.Height - y, Size.Width, y);

                g.DrawRectangle(Pens.Black, 0, y, ConvertToXScreen(1024)-1, ConvertToYScreen(768) - 2*y-1);
            }

            
            if (disableZoom)
                _zoom = saved_zoom;
        }
        /// <summary>
        /// Only the background colour and images, at zoom 1, in a 1024×768 bitmap: no objects, grid
        /// or border.
        /// </summary>
        public Bitmap GetBackground()
        {
            Bitmap backg = new Bitmap(1024, 768);
            Graphics g = Graphics.FromImage(backg);
            CreatePreview(g, false, false, true, true, false);
            g.Dispose();
            return backg;
        }
        #endregion
        /// <summary>
        /// Scans from the end of the list, so the entry painted last in list order is hit first.
        /// Returns null when no display accepts the point.
        /// </summary>
        private SEObjectDisplay GetObject(int x, int y)
        {
            for (int i = _objects.Count - 1; i >= 0 ; i--)
            {
                if ( _objects[i].IsSelected(x,y) )
                {
                    return _objects[i];
                }
            }

            return null;
        }
        
        /// <summary>
        /// Rounds to the nearest multiple of the grid step, and an exact half rounds down. With
        /// step 8: 12 gives 8, and 13 gives 16. Integer division truncates toward zero, so negative
        /// values move toward zero: -13 gives -8, and -3 gives 0.
        /// </summary>
        public int StickOnGrid(int v)
        {
            if (!_stickOnGrid)
                return v;

            float r = (float)v / (float)_gridSize;
            int n = v / _gridSize;
            if ((r - n) > 0.5)
                n++;

            return n*_gridSize;
        }
        
        /// <summary>
        /// Fit mode rounds to the nearest pixel, and zoom mode truncates. For example, Size.Width
        /// 800 with _width 1024 maps x 100 to 78; zoom 0.5 maps 101 to 50.
        /// </summary>
        public int ConvertToXScreen(int x)
        {
            if (_zoom == 0)
                return (int) Math.Round( ((float)x * (float)Size.Width) / _width);
            else
                return (int) (x * _zoom);
        }
        
        /// <summary>
        /// Vertical counterpart of ConvertToXScreen, scaling by Size.Height over _height in fit
        /// mode.
        /// </summary>
        public int ConvertToYScreen(int y)
        {
            if (_zoom == 0)
                return (int) Math.Round( ((float)y * (float)Size.Height) / _height);
            else
                return (int) (y*_zoom);
        }
        
        /// <summary>
        /// Inverse of ConvertToXScreen, using integer arithmetic that truncates, so a round trip
        /// can lose a unit: screen 78 maps back to 78 × 1024/800 = 99. In fit mode a zero-width
        /// control throws DivideByZeroException.
        /// </summary>
        public int ConvertToXFinal(int x)
        {
            if (_zoom == 0)
                return x * _width / Size.Width;
            else
                return (int) ( x/_zoom );
        }
        
        /// <summary>
        /// Vertical inverse, with the same truncation and the same zero-size rule, based on
        /// Size.Height.
        /// </summary>
        public int ConvertToYFinal(int y)
        {
            if (_zoom == 0)
                return y * _height / Size.Height;
            else
                return (int) ( y / _zoom );
        }
        
        /// <summary>
        /// Every press first deselects all displays, then hit-tests. A press on empty space leaves
        /// _selected null, and listeners still receive OnObjectSelect(null). On a hit, the resize
        /// node gives scale mode, the rotate node gives rotate mode, and anywhere else gives move
        /// mode.
        /// </summary>
        protected override void OnMouseDown(bool lmb, int x, int y)
        {
            _lastLocation.X = x;
            _lastLocation.Y = y;
            _mouseDown = true;

            if (_clickStatus == 0)
            {
                _clickStatus = 1;
            }

            _selected = null;
            foreach (SEObjectDisplay display in _objects)
            {
                display.Selected = false;
            }

            {
                {
                    SEObjectDisplay objectDisplay = GetObject(x, y);
                    
                    if (objectDisplay != null)
                    {
                        if (_clickStatus == 1)
                        {
                            // The grab offset is kept in screen pixels. For example, a click at
                            // x=200 on an object at slide x=150 with zoom 1 gives 50; dragging to
                            // 260 then places the object at StickOnGrid(210), which is 208.
                            _dxClick = x - ConvertToXScreen(objectDisplay.X);
                            _dyClick = y - ConvertToYScreen(objectDisplay.Y);
                        }
                        
                        objectDisplay.Selected = true;
                        _selected = objectDisplay;

                        if (_selected!=null && _selected.IsOnResizeNodeDoRotation(x, y))
                        {
                            _isMoving = false; _isRotating = false;

                        }  else if (_selected!=null && _selected.IsOnRotateNodeDoRotation(x, y))
                        {
                            _isMoving = false; _isRotating = true;
                        }
                        else
                        {
                            _isMoving = true; _isRotating = false;
                        }
                    }
                    
                    Invalidate();
                    _clickStatus = 2;
                    foreach (SESlideViewListener listener in _listeners)
                    {
                        listener.OnObjectSelect(_selected);
                    }
                }
            }

        }

        /// <summary>
        /// Selects the display with the same ID from outside the view, deselects the others, and
        /// arms move mode. A null argument only clears the reference and leaves the displays'
        /// Selected flags as they are.
        /// </summary>
        public void SetSelected(SEObject o)
        {
            if (o == null)
            {
                _selected = null;
            }
            else
            {
                foreach (SEObjectDisplay display in _objects)
                {
                    if (display.ID == o.ID)
                    {
                        _selected = display;
                        _isMoving = true; _isRotating = false;
                        _selected.Selected = true;
                    }
                    else
                    {
                        display.Selected = false;
                    }
                }
            }
            Invalidate();
        }
        
        /// <summary>
        /// Checks run in this order: ignore a release with no press, swallow releases that follow a
        /// double click, then end quietly on a left click that did not move. Any other release
        /// reports one move, rotate or scale event for the selection, chosen by the mode set on
        /// press. A right-button release always reaches the context menu, because the no-motion
        /// check applies only to the left button.
        /// </summary>
        protected override void OnMouseUp(bool lmb, int x, int y)
        {
            if (_mouseDown == false)
                return;
            _mouseDown = false;
            
            if (_doubleClick > 0)
            {
                _doubleClick--;
                _clickStatus = 0;
                return;
            }

            if (lmb && (_lastLocation.X == x) && (_lastLocation.Y == y))
                {
                    _clickStatus = 0;                    
                    return;
                }

            _clickStatus = 0;

            if (_selected != null)
            {
                if (_isMoving)
                {
                    foreach (SESlideViewListener listener in _listeners)
                    {
                        listener.OnObjectMove(_selected);
                    }
                }
                else if (_isRotating)
                {
                    foreach (SESlideViewListener listener in _listeners)
                    {
                        listener.OnObjectRotate(_selected);
                    }
                }
                else
                {
                    foreach (SESlideViewListener listener in _listeners)
                    {
                        listener.OnObjectScale(_selected);
                    }
                }
            }
            {
                { 
                
                    // Menu IDs: 1 and 2 move to front or back and are offered only for image,
                    // text-image, 2D text and movie displays. 3 deletes. 10 and 20 are submenus
                    // holding rotations 11 to 18 and scales 21 to 24. 30 to 32 are cut, copy and
                    // paste. Paste is enabled whenever the clipboard is not empty, even with no
                    // selection.
                    if (!lmb)
                    {
                        SEContextMenu menu = new SEContextMenu();
                        if (_selected != null)
                        {
                            if ((_selected is SEImageDisplay)
                                || (_selected is SETextImageDisplay)
                                || (_selected is SEText2DDisplay)
                                || (_selected is SEMovieDisplay))
                            {
                                menu.AddItem(1, Properties.Resources.ContextMenuToFront, true, Properties.Resources.tofront);
                                menu.AddItem(2, Properties.Resources.ContextMenuToBack, true, Properties.Resources.toback);
                            }
                        }
                        if (_selected != null)
                        {
                            menu.AddItem(3, Properties.Resources.deleteObjectButtonLabel, true, Properties.Resources.editdelete);
                            menu.AddSeparator();
                            menu.AddItem(10, Properties.Resources.ContextMenuRotation, true, null);
                            menu.AddSubItem(11, 10, Properties.Resources.ContextMenuRotation1, true, null);
                            menu.AddSubItem(12, 10, Properties.Resources.ContextMenuRotation2, true, null);
                            menu.AddSubItem(13, 10, Properties.Resources.ContextMenuRotation3, true, null);
                            menu.AddSubItem(14, 10, Properties.Resources.ContextMenuRotation4, true, null);
                            menu.AddSubItem(15, 10, Properties.Resources.ContextMenuRotation5, true, null);
                            menu.AddSubItem(16, 10, Properties.Resources.ContextMenuRotation6, true, null);
                            menu.AddSubItem(17, 10, Properties.Resources.ContextMenuRotation7, true, null);
                            menu.AddSubItem(18, 10, Properties.Resources.ContextMenuRotation8, true, null);
                            
                            menu.AddItem(20, Properties.Resources.ContextMenuScale, true, null);
                		    menu.AddSubItem(21, 20, Properties.Resources.ContextMenuScale0, true, null);
                		    menu.AddSubItem(22, 20, Properties.Resources.ContextMenuScale1, true, null);
                		    menu.AddSubItem(23, 20, Properties.Resources.ContextMenuScale2, true, null);
                		    menu.AddSubItem(24, 20, Properties.Resources.ContextMenuScale3, true, null);

                            menu.AddSeparator();
                        }
                        menu.AddItem(30,	Properties.Resources.Cut,  _selected!=null , Properties.Resources.editcut );
                        menu.AddItem(31,	Properties.Resources.Copy, _selected!=null , Properties.Resources.editcopy );
                        menu.AddItem(32,	Properties.Resources.Paste, !SEClipboard.IsEmpty(), Properties.Resources.editpaste );
                        
                        // The handler reads the static LastSelectedId when a click happens. A new
                        // menu and a new handler are created for every right-button release.
                        menu.Clicked +=   delegate (Object sender, EventArgs e)
		    {
		    	switch (SEContextMenu.LastSelectedId)
                         {
                         	case 1 :  toFront();
                         			break;
                         	case 2 :  toBack();
                         			break;
                         	case 3 :  onDelete();
                         			break;
                         	case 11 : onRotation1();
                         			break;
                         	case 12 : onRotation2();
                         			break;
                         	case 13 : onRotation3();
                         			break;
                         	case 14 : onRotation4();
                         			break;
                         	case 15 : onRotation5();
                         			break;
                         	case 16 : onRotation6();
                         			break;
                         	case 17 : onRotation7();
                         			break;
                         	case 18 : onRotation8();
                         			break;
                            // IDs 21 to 24 map to scales 0.25, 0.5, 1 and 2.
                            case 21 : onScale0();
                                    break;
                            case 22 : onScale1();
                                    break;
                            case 23 : onScale2();
                                    break;
                            case 24 : onScale3();
                                    break;
                         		
                         	case 30 : onCut();
                         			break;
                         	case 31 : onCopy();
                         			break;
                         	case 32 : onPaste();
                         			break;
                         }
		    };
                        menu.Show(this, x, y);
                    }
                }
            }
        }

        /// <summary>
        /// Rotation presets 1 to 8 set the angle to 0 through 315 in 45-degree steps, repaint, and
        /// report OnObjectRotate. Each expects a selection, which the menu guarantees by offering
        /// these items only when one exists.
        /// </summary>
        private void onRotation1()
        {
            _selected.Angle = 0;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        private void onRotation2()
        {
            _selected.Angle = 45;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        private void onRotation3()
        {
            _selected.Angle = 90;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        private void onRotation4()
        {
            _selected.Angle = 135;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }
        
        private void onRotation5()
        {
            _selected.Angle = 180;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }
        
        private void onRotation6()
        {
            _selected.Angle = 225;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }
        
        private void onRotation7()
        {
            _selected.Angle = 270;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }
        
        private void onRotation8()
        {
            _selected.Angle = 315;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }
        
        /// <summary>
        /// Scale presets set a fixed scale factor, repaint, and report OnObjectScale to every
        /// listener.
        /// </summary>
        private void onScale0()
        {
            _selected.Scale = 0.25f;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectScale(_selected);
            }
        }

        private void onScale1()
        {
            _selected.Scale = 0.5f;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectScale(_selected);
            }
        }
        
        private void onScale2()
        {
            _selected.Scale = 1.0f;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectScale(_selected);
            }
        }
        
        private void onScale3()
        {
            _selected.Scale = 2.0f;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectScale(_selected);
            }
        }
        
        private void onScale4()
        {
            _selected.Scale = 4.0f;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectScale(_selected);
            }
        }
        
        /// <summary>
        /// The cursor shape follows the selection only while no button is held. Changes are applied
        /// only with the left button held, after a press in this view, and while the selection is
        /// still marked Selected.
        /// </summary>
        protected override void OnMouseMove(bool lmb, int x, int y)
        {
            // don't move while double clicking
            if (_doubleClick > 0)
                return;
            
            
            if (_selected != null)
            {
                // set cursor
                if ( _mouseDown==false )
                	Cursor = _selected.GetCursor(x, y);

                if (_selected.Selected)
                {
                    if (lmb )
                    {
                        if ( _isMoving )
                        {
                            if (_mouseDown)
                            {
                                // The position is recovered from the grab offset, converted to
                                // slide units, and then snapped to the grid.
                                _selected.X = StickOnGrid(ConvertToXFinal(x - _dxClick));
                                _selected.Y = StickOnGrid(ConvertToYFinal(y - _dyClick));
                            }
                        }
                        else
                        if (_isRotating)
                        {
                        	int objX = ConvertToXScreen(_selected.X);
                        	int objY = ConvertToYScreen(_selected.Y);

                        	int mouseX = x;
                        	int mouseY = y;

                            // Degrees from the object's screen position to the pointer, negated
                            // because screen y grows downward.
                            int angle = (int) ( -Math.Atan2(mouseY-objY, mouseX-objX) * (360 / (2.0*Math.PI)) );

                    		// Offset of 180 plus the angle of the object's diagonal. For example,
                    		// a 100×100 object gives atan2(100,100) = 45, so the offset is 225; a
                    		// pointer due right of the object then yields -225.
                    		int mySelectedAngle =  180 + (int) ( Math.Atan2(_selected.RealHeight, _selected.RealWidth ) * (360 / (2.0*Math.PI)) );
                    		
                    		angle = angle - mySelectedAngle;

                            // Snapping divides by 45 and truncates toward zero. For example, -100
                            // gives -2 × 45 = -90.
                            if (ModifierKeyPressed)
                            {
                                angle = (angle / 45) * 45;
                            }
                            if (_mouseDown)
                            {
                                _selected.Angle = angle;
                            }

                        }
                        else
                        {   
                        		float angle = _selected.Angle;
                        		
                        		Point p = new Point(x, y);
                        		
                        		 p = _selected.ConvertPoint(p);
                        		
                     		    angle = (float) (angle*Math.PI / 180);
                    		
                     		    // The pointer, mapped through ConvertPoint, is measured from the
                     		    // object's screen position and converted to slide units. SetScale
                     		    // receives this as the new extent only when both components exceed
                     		    // 5 units, so drags very close to the anchor are ignored.
                     		    int x2 = ConvertToXFinal(p.X-ConvertToXScreen(_selected.X));
                     		    int y2 = ConvertToYFinal(p.Y-ConvertToYScreen(_selected.Y));
                            
                                try
                                {
                                    if (Math.Abs(x2) > 5 && Math.Abs(y2) > 5 && _mouseDown )
                                    {
                                        _selected.SetScale(x2, y2);
                                    }
                                }
                                catch (Exception exc)
                                {
                                    // Exceptions from SetScale are logged with both extents and
                                    // swallowed, so the drag continues.
                                    Log.WriteInFile("SESlideView::OnMouseMove - Exception "+exc.Message+" st:"+exc.StackTrace);
                                    Log.WriteInFile("x:"+x2+" "+"y:"+y2);
                                }
                        }

                        Invalidate();
                    }
                }
            }
            else
            {
                // With nothing selected the cursor falls back to the default shape.
                Cursor = TCursor.DEFAULT;
            }
        }
        
        /// <summary>
        /// The counter covers the two releases that follow. Listeners receive the selection made by
        /// the preceding press.
        /// </summary>
        protected override void OnDoubleClick()
        {
            _doubleClick = 2;
            
            if (_selected != null)
            {
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectDoubleClick(_selected);
                }
            }
        }

        /// <summary>
        /// Moving the entry to the end makes it paint last and win hit tests. ZOrder is then
        /// renumbered to match, and listeners receive the new list with code 0.
        /// </summary>
        private void toFront()
        {
            if (_selected != null)
            {
                _objects.Remove(_selected);
                _objects.Add(_selected);
                
                refreshZOrder();

                Invalidate();
                
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectContextMenu(_objects, 0);
                }
            }
        }
        
        /// <summary>
        /// Inserting at index 0 makes the entry paint first. After renumbering, listeners receive
        /// the list with code 1.
        /// </summary>
        private void toBack()
        {
            _objects.Remove(_selected);
            _objects.Insert(0, _selected);
            
            refreshZOrder();

            Invalidate();
            
            if (_selected != null)
            {
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectContextMenu(_objects, 1);
                }
            }
        }
        
        /// <summary>
        /// The drop point is converted to slide units once, and every dragged item is reported at
        /// that same point. The view adds no display itself and leaves creation to OnDropObject in
        /// the listeners.
        /// </summary>
        protected override void OnDragDrop(int x, int y)
        {
            x = ConvertToXFinal(x); 
            y = ConvertToYFinal(y);
            
            if (!SEDragDrop.IsEmpty())
            {
                foreach (SEClipboardItem item in SEDragDrop.Items)
                {
                    OnDragDropAdd(SEClipboardItem.ConvertToInt(item._type), x, y, item._data);
                    Invalidate();
                }
            }
        }
        
        public void OnDragDropAdd(int type, int x, int y, string data)
        {
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnDropObject(type, x, y, data);
            }
        }

        /// <summary>
        /// Fits a 4:3 box inside the parent minus a 30-pixel margin. For example, a 1030×630 parent
        /// gives 1000×600, which is wider than 4:3, so the box becomes 800×600 at (115, 20).
        /// Dividing the free height of 30 by 1.5 puts two thirds of the gap above and one third
        /// below.
        /// </summary>
        public void Set43Size(Size parentSize)
        {
            Size s = parentSize;
            s.Width -= 30;
            s.Height -= 30;

            float ratio1 = (float) s.Width/s.Height;
            float ratio2 = 4.0f/3.0f;
            
            if (ratio1 > ratio2)
            {
                s.Width = (int)(s.Height*ratio2); 
            }
            else
            {
                s.Height = (int)(s.Width/ratio2);
            }
            
            Size = s;
            
            Point p =new  Point(  (parentSize.Width - s.Width) / 2 , (int) ((parentSize.Height - s.Height) / 1.5f)   );
            
            Location = p;
        }

        #region keyboard
        /// <summary>
        /// Each listener receives the selection for the clipboard. Nothing happens without a
        /// selection.
        /// </summary>
        protected override void OnKeyboardCopy()
        {
            if (_selected != null)
            {
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectToClipboard(_selected);
                }
            }
        }

        /// <summary>
        /// After the selection is copied to the clipboard and its resources are released, listeners
        /// receive OnObjectDelete with true.
        /// </summary>
        protected override void OnKeyboardCut()
        {
            if (_selected != null)
            {
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectToClipboard(_selected);
                }
                _selected.CleanResources();
            }
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectDelete(_selected,true);
            }
        }
        
        /// <summary>
        /// Every clipboard item is reported at the centre of the current document from MainForm, so
        /// several pasted items land on the same point.
        /// </summary>
        protected override void OnKeyboardPaste()
        {
            int x = MainForm.Instance().getCurrentDoc().Width/2;
            int y = MainForm.Instance().getCurrentDoc().Height/2;
            
            if (!SEClipboard.IsEmpty())
            {
                foreach (SEClipboardItem item in SEClipboard.Items)
                {
                    OnDragDropAdd(SEClipboardItem.ConvertToInt(item._type), x,y, item._data);
                    Invalidate();
                }
            }
        }
        
        protected override void OnKeyboardDelete()
        {}
        
        /// <summary>
        /// Arrow keys move the selection by one slide unit without grid snapping, and each press
        /// reports OnObjectMove. Down adds 1 to Y because slide y grows downward.
        /// </summary>
        public override void OnKeyboardDown()
        {
            if (_selected == null)
                return;
            _selected.Y += 1;
            Invalidate();
            
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectMove(_selected);
            }
        }

        public override void OnKeyboardUp()
        {
            if (_selected == null)
                return;
            _selected.Y -= 1;
            Invalidate();
            
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectMove(_selected);
            }
        }

        public override void OnKeyboardLeft()
        {
            if (_selected == null)
                return;
            _selected.X -= 1;
            Invalidate();
            
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectMove(_selected);
            }
        }

        public override void OnKeyboardRight()
        {
            if (_selected == null)
                return;
            _selected.X += 1;
            Invalidate();
            
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectMove(_selected);
            }
        }
        #endregion
        
        /// <summary>
        /// Releases each display's resources and passes the stored source images to
        /// SEResourceManager.Clean. The cropped copies are left for cleanBG.
        /// </summary>
        public void CleanResources()
        {
            foreach (SEObjectDisplay display in _objects)
            {
                display.CleanResources();
            }
            
            if (_bgImageResource != null)
            {
                SEResourceManager.Clean(_bgImageResource);
                _bgImageResource = null;
            }
            
            if (_fgImageResource != null)
            {
                SEResourceManager.Clean(_fgImageResource);
                _fgImageResource = null;
            }
        }

        #region context menu
        /// <summary>
        /// Only notifies listeners. Removing the display from _objects is left to them, for example
        /// through CleanAll and AddObject.
        /// </summary>
        private void onDelete()
		{
			if (_selected != null)
            {
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectDelete(_selected,true);
                }
            }
		}
		
		/// <summary>
		/// The menu entries for cut, copy and paste go through the keyboard handlers, so menu and
		/// shortcut behave the same.
		/// </summary>
		private void onCut()
		{
			OnKeyboardCut();
		}
		
		private void onCopy()
		{
			OnKeyboardCopy();
		}

		private void onPaste()
		{
			OnKeyboardPaste();
		}
		#endregion
		
        #region Windows Forms Designer
        
        /// <summary>
        /// Turns on the base view's drag-drop and keyboard support. The constructor calls it before
        /// setting BackColor.
        /// </summary>
        private void InitializeComponent()
        {
            Log.WriteInFile("SESlideView.InitializeComponent()(1)");
            
            DragDropEnable();
            
            KeyboardEnable();
        }

        #endregion
    }
}
