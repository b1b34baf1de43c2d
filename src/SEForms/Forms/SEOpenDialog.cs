using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Picks one existing file. Show returns true when the user confirms with OK; Filename then
    /// holds the full path.
    /// </summary>
    public class SEOpenDialog : SEBase
    {
        public SEOpenDialog()
        {
            _innerControl = new OpenFileDialog();
        }

        /// <summary>
        /// Same syntax as a file dialog filter, e.g. "Images|*.jpg;*.png|All files|*.*".
        /// </summary>
        public void SetFilter(string filter)
        {
            (_innerControl as OpenFileDialog).Filter = filter;
        }

        public bool Show()
        {
            return (_innerControl as OpenFileDialog).ShowDialog() == DialogResult.OK;
        }

        public string Filename
        {
            get { return (_innerControl as OpenFileDialog).FileName; }
        }
    }
}
