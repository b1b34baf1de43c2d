/*
 * Wraps a WinForms TrackBar that draws a dark gray border and shows tick marks on both sides, and
 * re-raises its ValueChanged event as Clicked. Minimum, Maximum and Value pass straight through.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SEForms.Forms
{
    public class SETrackbar : SEControl
    {



        //------------------------------ constructors -----------------------------
        public SETrackbar()
        {
            _innerControl = new MyTrackBar();
            ((TrackBar)_innerControl).TickStyle = TickStyle.Both;
            ((TrackBar)_innerControl).ValueChanged += (sender, e) =>
            {
                // Fires for every value change, whether it comes from the mouse, the keys or the
                // Value setter; sender is the inner TrackBar.
                if (Clicked != null)
                {
                    Clicked(sender, e);
                }
            };
        }

        //------------------------------ properties -----------------------------
        public int Minimum
        {
            get
            {
                
                return ((TrackBar)_innerControl).Minimum;
            }
            set
            {
                ((TrackBar)_innerControl).Minimum = value;
            }
        }
        public int Maximum
        {
            get
            {
                return ((TrackBar)_innerControl).Maximum;
            }
            set
            {
                ((TrackBar)_innerControl).Maximum = value;
            }
        }
        public int Value
        {
            get
            {
                return ((TrackBar)_innerControl).Value;
            }
            // TrackBar rejects values outside Minimum..Maximum with an
            // ArgumentOutOfRangeException.
            set
            {
                ((TrackBar)_innerControl).Value = value;
            }
        }

        //-----------------------------event handling -------------------------

        public event EventHandler Clicked;

        class MyTrackBar : TrackBar
        {
            /// <summary>
            /// Windows WM_PAINT message id.
            /// </summary>
            private const int WmPaint = 0x000F;

            public MyTrackBar() : base()
            {

            }

            protected override void WndProc(ref Message m)
            {
                // Default painting runs first, and the border is then drawn over the finished
                // control. Width-1 and Height-1 keep the right and bottom edges inside the
                // control, because DrawRectangle covers one pixel more than its size.
                base.WndProc(ref m);
                if (m.Msg == WmPaint)
                {
                    using (Graphics g = Graphics.FromHwnd(Handle))
                    {
                        g.DrawRectangle(
                            Pens.DarkGray, 
                            new Rectangle(0, 0, Width - 1, Height - 1));
                    }
                }
            }
        }
    }
}
