/*
 * A GroupBox that paints its own frame. It fills the clipped area with BackColor, then draws one
 * open polyline with cut corners around the client area. The line starts left of the caption, goes
 * down, across the bottom, up the right side and back along the top, stopping right of the
 * caption. The caption text is drawn last into the gap left in the top line.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GalleNia.SEControls
{
    class SESkinGroupBox : GroupBox
    {
        private Color borderColor;
        public Color BorderColor
        {
            get {return borderColor;}
            set { borderColor=value;}
        } 

        public SESkinGroupBox() : base()
        {
            borderColor = Color.Black;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
             // Base OnPaint is not called, so the standard GroupBox frame and caption never
             // appear.
             e.Graphics.FillRectangle(new SolidBrush(this.BackColor), e.ClipRectangle);

        // declarations and initialisations
            System.Drawing.Size tsize = TextRenderer.MeasureText(Text, Font);
            // The corner cut size: each corner is a 4-pixel diagonal instead of a right angle.
            int gap = 4;                        
            // border outline points
            Point[] vspoints = new Point[10];   
             vspoints[0].X = 10;                                     
             // The top edge runs at half the caption height, so it meets the caption's vertical
             // middle.
             vspoints[0].Y = tsize.Height/2;                         
             vspoints[1].X = gap;                                    
             vspoints[1].Y = tsize.Height/2;                         
             vspoints[2].X = 0;                                      
             vspoints[2].Y = tsize.Height/2+gap;                     
             vspoints[3].X = 0;                                      
             vspoints[3].Y = this.ClientRectangle.Height-1-gap;
             vspoints[4].X = gap;                                    
             vspoints[4].Y = this.ClientRectangle.Height-1;
             vspoints[5].X = this.ClientRectangle.Width-gap-1;
             vspoints[5].Y = this.ClientRectangle.Height-1;
             vspoints[6].X = this.ClientRectangle.Width-1;
             vspoints[6].Y = this.ClientRectangle.Height-1-gap;
             vspoints[7].X = this.ClientRectangle.Width-1;
             vspoints[7].Y = tsize.Height/2+gap;                     
             vspoints[8].X = this.ClientRectangle.Width-1-gap;
             vspoints[8].Y = tsize.Height/2;                         
             // The line ends at 20 plus the text width. For a caption 40 wide and 14 high, the top
             // line sits at y 7 and leaves x 10 to 60 open.
             vspoints[9].X = 10 + tsize.Width + 10;                  
             vspoints[9].Y = tsize.Height/2;                         

        //intialise pen
             Color c = Color.FromArgb(128, ForeColor.R,ForeColor.G,ForeColor.B);
             e.Graphics.DrawLines(new Pen(c), vspoints);
 

        // intitialise text rectangle
             Rectangle r = new Rectangle (15, 0, tsize.Width + 10, tsize.Height);
             e.Graphics.DrawString(Text,Font, new SolidBrush(ForeColor),r);

        }
    }
}
