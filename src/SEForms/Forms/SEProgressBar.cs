using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Wraps a ProgressBar running from 0 to 100. The ProgressBar throws if Value is set outside
    /// that range.
    /// </summary>
    public class SEProgressBar : SEControl
    {
        public SEProgressBar()
        {
            _innerControl = new ProgressBar();
        }

        public int Value
        {
            set { (_innerControl as ProgressBar).Value = value; }
        }

        /// <summary>
        /// For work of unknown length: the bar shows a moving block instead of a value.
        /// </summary>
        public void SetUnlimited()
        {
            (_innerControl as ProgressBar).Style = ProgressBarStyle.Marquee;
        }
    }
}
