using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Wraps a NumericUpDown with float values. Changed is raised with this wrapper as sender
    /// whenever the value changes, also when it is set from code.
    /// </summary>
    public class SENumericUpDown : SEControl
    {
        public SENumericUpDown()
        {
            _innerControl = new NumericUpDown();
            (_innerControl as NumericUpDown).ValueChanged += delegate(object sender, EventArgs e)
            {
                if (Changed != null)
                {
                    Changed(this, e);
                }
            };
            (_innerControl as NumericUpDown).KeyUp += delegate(object sender, KeyEventArgs e)
            {
                if (KeyUp != null)
                {
                    KeyUp(this, e);
                }
            };
        }

        /// <summary>
        /// A value outside Min..Max is brought to the nearer bound instead of throwing.
        /// </summary>
        public float Value
        {
            get { return (float)(_innerControl as NumericUpDown).Value; }
            set
            {
                NumericUpDown n = _innerControl as NumericUpDown;
                n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, (decimal)value));
            }
        }

        /// <summary>
        /// The NumericUpDown moves Value (and Max) up to a new Min above them.
        /// </summary>
        public float Min
        {
            get { return (float)(_innerControl as NumericUpDown).Minimum; }
            set { (_innerControl as NumericUpDown).Minimum = (decimal)value; }
        }

        /// <summary>
        /// The NumericUpDown moves Value (and Min) down to a new Max below them.
        /// </summary>
        public float Max
        {
            get { return (float)(_innerControl as NumericUpDown).Maximum; }
            set { (_innerControl as NumericUpDown).Maximum = (decimal)value; }
        }

        public float Increment
        {
            set { (_innerControl as NumericUpDown).Increment = (decimal)value; }
        }

        public int DecimalPlaces
        {
            set { (_innerControl as NumericUpDown).DecimalPlaces = value; }
        }

        public event EventHandler Changed;
        public event EventHandler KeyUp;
    }
}
