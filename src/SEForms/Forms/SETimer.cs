/*
 * Wraps a WinForms Timer, whose ticks run on the UI thread's message loop, and re-raises each tick
 * through this class's own Tick event. Enabled and Interval (in milliseconds) pass straight
 * through.
 */
using System;
using System.Windows.Forms;


namespace SEForms.Forms
{
    internal class SETimer : SEBase
    {
        public SETimer()
        {
            _innerControl = new Timer();
            ((Timer)_innerControl).Tick += new EventHandler(SETimer_Tick);
        }


        //-----------------------------event handling -------------------------
        private void SETimer_Tick(object sender, EventArgs e)
        {
            // Forwarded only if something has subscribed; sender is the inner Timer.
            if (Tick != null)
            {
                Tick(sender, e);
            }
        }
        //------------------------- properties -------------------------
        public bool Enabled
        {
            get
            {
                return ((Timer)_innerControl).Enabled;
            }
            set
            {
                ((Timer)_innerControl).Enabled = value;
            }
        }
        public int Interval
        {
            get
            {
                return ((Timer)_innerControl).Interval;
            }
            set
            {
                ((Timer)_innerControl).Interval = value;
            }
        }

        public event EventHandler Tick;


    }
}
