using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Asks for a file name to save to; the dialog asks before overwriting an existing file. Show
    /// returns true when the user confirms with OK; Filename then holds the full path.
    /// </summary>
    public class SESaveDialog : SEBase
    {
        public SESaveDialog()
        {
            _innerControl = new SaveFileDialog();
        }

        /// <summary>
        /// Same syntax as a file dialog filter. The extension of the selected filter is added to a
        /// name typed without one.
        /// </summary>
        public void SetFilter(string filter)
        {
            (_innerControl as SaveFileDialog).Filter = filter;
        }

        public bool Show()
        {
            return (_innerControl as SaveFileDialog).ShowDialog() == DialogResult.OK;
        }

        public string Filename
        {
            get { return (_innerControl as SaveFileDialog).FileName; }
        }
    }
}
