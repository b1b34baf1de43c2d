/*
 * Holds the wrapped toolkit object that subclasses create, and exposes it directly and, through
 * the virtual InnerControls, as a one-item list.
 */
using System.Collections.Generic;
using System.Windows.Forms;


namespace SEForms.Forms
{
    public class SEBase
    {
        protected object _innerControl;

        public SEBase()
        {
        }

        public object InnerControl
        {
            get { return _innerControl; }
        }

        public virtual List<object> InnerControls
        {
            get
            {
                return new List<object>() { _innerControl };
            }
        }
    }
}
