/*
 * Wraps a text label whose kind is chosen by LabelType at construction: a plain label, an
 * anti-aliased one, or one of three painted-background variants. The label's initial font is kept
 * so the Big and BigItalic switches can restore it. The nested Label subclasses do the painting.
 * LabelGradient fills its background with a linear gradient and a 3D border, LabelGradientVertical
 * adds a centred image and text rotated to run upward, and AALabel only switches on anti-aliased
 * text.
 */
using System ;
using System.Windows.Forms ;
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.Drawing.Text ;

namespace SEForms.Forms
{
    public class
        SELabel : SEControl
    {
        #region Fields
        /// <summary>
        /// Big and BigItalic both restore _stdFont when turned off, so the last of the two setters
        /// to run decides the font. For example, Big = true followed by BigItalic = false leaves
        /// the standard font while Big still reads true.
        /// </summary>
        private bool _big;
        private bool _bigItalic;
        private Font _stdFont;
        private Align _align;
        private bool _autoSize = true;
        #endregion

        #region Enums
        public enum Align
        {
            LEFT,
            RIGHT,
            CENTER
        }
        public enum LabelType
        {
            STANDARD,
            ANTIALIAS,
            GRADIENT,
            GRADIENT2,
            VERTICAL
        }

        #endregion
        #region Constructors
        public SELabel()
        {
            _innerControl = new System.Windows.Forms.Label();
            (_innerControl as Label).AutoSize = true;
            (_innerControl as Label).BackColor = System.Drawing.Color.Transparent;
            // The initial font is captured here so later font switches have a default to return
            // to.
            _stdFont = (_innerControl as Label).Font;
        }
        public SELabel(LabelType t)
        {
            // The painted-background kinds turn AutoSize off, so the label keeps the size it is
            // given and the gradient fills that area.
            switch (t)
            {
                case LabelType.STANDARD:
                    _innerControl = new System.Windows.Forms.Label();
                    (_innerControl as Label).AutoSize = true;
                    break;
                case LabelType.ANTIALIAS:
                    _innerControl = new AALabel();
                    (_innerControl as Label).AutoSize = true;
                    break;
                case LabelType.GRADIENT:
                    _innerControl = new LabelGradient(1);
                    (_innerControl as Label).AutoSize = false;
                    break;
                case LabelType.GRADIENT2:
                    _innerControl = new LabelGradient(2);
                    (_innerControl as Label).AutoSize = false;
                    break;
                case LabelType.VERTICAL:
                    _innerControl = new LabelGradientVertical();
                    (_innerControl as Label).AutoSize = false;
                    break;
                default:
                    break;
            }
            (_innerControl as Label).BackColor = System.Drawing.Color.Transparent;
            _stdFont = (_innerControl as Label).Font;
        }
        #endregion

        #region Public Properties

        public Image Image
        {
            set { (_innerControl as Label).Image = value; }
        }

        public Color TextColor
        {
            set { (_innerControl as Label).ForeColor = value; }
        }

        public Boolean AutoSize
        {
            get
            {
                return _autoSize;
            }
            set
            {
                (_innerControl as Label).AutoSize = value;
            }
        }

        /// <summary>
        /// Each value maps to the vertically centred ContentAlignment on the same side.
        /// </summary>
        public Align Alignment
        {
            get { return _align; }
            set
            {
                _align = value;
                switch (_align)
                {
                    case Align.LEFT:
                        (_innerControl as Label).TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                        break;
                    case Align.RIGHT:
                        (_innerControl as Label).TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                        break;
                    case Align.CENTER:
                        (_innerControl as Label).TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        break;
                    default:
                        break;
                }
            }
        }

        public Boolean Big
        {
            get { return _big; }
            set
            {
                _big = value;
                // Turning Big on loads a font through GeneralTool.LoadFont, and turning it off
                // restores the font captured in the constructor. BigItalic differs only in the
                // last LoadFont argument.
                if (_big == true)
                    (_innerControl as Label).Font = GalleNia.GeneralTool.LoadFont(20, true, false);
                else
                    (_innerControl as Label).Font = _stdFont;
            }
        }
        public Boolean BigItalic
        {
            get { return _bigItalic; }
            set
            {
                _bigItalic = value;
                if (_bigItalic == true)
                    (_innerControl as Label).Font = GalleNia.GeneralTool.LoadFont(20, true, true);
                else
                    (_innerControl as Label).Font = _stdFont;
            }
        }
        public string Text
        {
            get { return (_innerControl as Label).Text; }
            set { (_innerControl as Label).Text = value; }
        }

        #endregion

        #region Sizes

        /// <summary>
        /// Builds a regular-style font at the given point size. Big and BigItalic still fall back
        /// to _stdFont, not to this font.
        /// </summary>
        public void SetFont(string name, int size)
        {
            (_innerControl as Label).Font = new System.Drawing.Font(name, size);
        }

        public override System.Drawing.Size Size
        {
            get
            {
                return InnerControl.Size;
            }
            // When AutoSize reads false, setting Size also caps the width through MaximumSize. A
            // maximum height of 0 there means no height limit.
            set
            {
                InnerControl.Size = value;
                if (!AutoSize)
                {
                    InnerControl.MaximumSize = new Size(value.Width, 0);
                }
            }
        }

        #endregion

        #region Inner labels

        public class LabelGradient : System.Windows.Forms.Label
        {
            /// <summary>
            /// These defaults describe the type-1 look; the constructor overrides them for type 2.
            /// </summary>
            protected Color _gradientColorOne = Color.LightBlue;
            protected Color _gradientColorTwo = Color.FromArgb(0, 38, 73);
            protected LinearGradientMode _lgm = LinearGradientMode.ForwardDiagonal;
            protected Border3DStyle _b3dstyle = Border3DStyle.SunkenOuter;

            /// <summary>
            /// Any type other than 2 keeps the first look: centred white text, a diagonal gradient
            /// from light blue to a second fixed color, and a sunken outer border. Type 2 switches
            /// to a vertical white-to-dark-gray gradient, left-aligned, partly transparent text and
            /// an etched border, and passes 10 instead of 12 to LoadFont.
            /// </summary>
            public LabelGradient(int type)
            {
                int fontSize = 12;
                TextAlign = ContentAlignment.MiddleCenter;
                ForeColor = Color.White;
                if (type == 2)
                {
                    _gradientColorOne = Color.White;
                    _gradientColorTwo = Color.DarkGray;
                    _lgm = LinearGradientMode.Vertical;
                    fontSize = 10;
                    TextAlign = ContentAlignment.MiddleLeft;
                    ForeColor = Color.FromArgb(200, 40, 40, 40);
                    _b3dstyle = Border3DStyle.Etched;
                }
                Font = GalleNia.GeneralTool.LoadFont(fontSize, true, false);
            }

            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
                Graphics g = pevent.Graphics;
                Rectangle rect = new Rectangle(0, 0, Width, Height);
                // A gradient brush cannot be built on an empty rectangle, so a label with zero
                // width or height paints no background.
                if (rect.Width <= 0 || rect.Height <= 0)
                    return;
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, _gradientColorOne, _gradientColorTwo, _lgm))
                {
                    g.FillRectangle(brush, rect);
                }
                // The border is drawn after the fill so it sits on top of the gradient.
                ControlPaint.DrawBorder3D(g, rect, _b3dstyle);
            }
        }

        public class LabelGradientVertical : LabelGradient
        {
            public LabelGradientVertical()
                : base(1)
            {
                // Replaces the font set by the base constructor and otherwise keeps the type-1
                // gradient look.
                Font = GalleNia.GeneralTool.LoadFont(22, true, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                if (Image != null)
                {
                    int imageWidth = Image.Width;
                    // Centres the image horizontally, 5 pixels from the top. It is drawn before
                    // the rotation so it stays upright.
                    int x = (Size.Width - imageWidth) / 2;
                    g.DrawImage(Image, new Point(x, 5));
                }
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                // base.OnPaint is not called, so this drawing replaces the label's normal text.
                // After a -90 degree rotation, drawing x runs upward on screen and drawing y runs
                // to the right. For a label 40 wide and 300 high, x = -280 puts the text start 20
                // pixels above the bottom edge, and y = (40 - 22) / 2 = 9 places it 9 pixels from
                // the left.
                g.RotateTransform(-90f);
                g.DrawString(Text, Font, Brushes.White, -Size.Height + 20, (Size.Width - 22) / 2);
                g.FillRectangle(Brushes.Green, 0, 0, Size.Width, Size.Height);
            }
        }

        public class AALabel : System.Windows.Forms.Label
        {
            protected override void OnPaint(PaintEventArgs e)
            {
                // The hint is set on the Graphics before the base label draws, so the standard
                // text painting uses anti-aliasing.
                e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                base.OnPaint(e);
            }
        }

        #endregion
    }//class
}
