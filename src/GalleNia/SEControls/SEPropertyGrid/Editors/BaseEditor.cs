/*
 * Base panel for property-grid editors. InitSize sets the panel width and passes column positions
 * to SEInitLayout, which subclasses override to place their controls. All layout values are scaled
 * for screen DPI through dx and dy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
    public class BaseEditor : SEForms.Forms.SEPanel 
    {
        protected SEPropertyItem _item;

        public virtual Boolean NeedKeyEvents { // True, if KeyDown/Up events are used with the editor
            get
            {
                return false;
            }
        }

        public BaseEditor(SEPropertyItem item)
        {
            _item = item;
        }

        public virtual void refreshValue()
        {
        }

        public virtual void CleanUp()
        {
        }

        public override Size Size
        {
            set
            {
                base.Size = value;
            }

            get
            {
                return base.Size;
            }
        }

        public void InitSize()
        {
            OnLayout();
        }

        /// <summary>
        /// With sizew fixed at 250, the else branch always runs: a label column 80 wide at 5, and a
        /// value column 160 wide at 85, before scaling. The height starts at 0 for subclasses to
        /// set.
        /// </summary>
        private void OnLayout()
        {
            SEPerf.Start("BaseEditor::OnLayout");
            int sizew = 250;

            int scaledw = dx(sizew);

            Size = new Size(scaledw, 0);

            int x1 = 5, w1 = 0, x2 = 0, w2 = 0;

            if (sizew < 100)
            {
                w1 = w2 = sizew / 2 - 10;
                x2 = sizew / 2;
            }
            else
            {
                w1 = 80;
                x2 = 85;
                w2 = sizew - 90;
            }

            w1 = dx(w1);
            w2 = dx(w2);
            x2 = dx(x2);
            x1 = dx(x1);

            SEInitLayout(x1, w1, x2, w2);
            SEPerf.End("BaseEditor::OnLayout");
        }

        private void SetControlsTallerForMac()
        {
            for (int i = 0; i < NumberControls; i++)
            {
                SEForms.Forms.SEControl b = GetControl(i);
                b.Size = new Size(b.Size.Width, b.Size.Height + 8);
            }
            // Resize outer draw window, too:
            Size = new Size(Size.Width, Size.Height + 8);
        }

        /// <summary>
        /// Receives the label column (x1, w1) and value column (x2, w2), already scaled; the base
        /// version does nothing.
        /// </summary>
        public virtual void SEInitLayout(int x1, int w1, int x2, int w2)
        {
            
        }

        protected int dx(int x)
        {
            return GeneralTool.ConvertUsingDPIX(x);
        }

        protected int dy(int y)
        {
            return GeneralTool.ConvertUsingDPIY(y);
        }

    }
}
