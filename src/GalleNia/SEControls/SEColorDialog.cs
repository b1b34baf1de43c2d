using System.Windows.Forms;

namespace GalleNia.SEControls
{
    //singleton class used to save custom colors, there is allways only one dialog in use!
    class SEColorDialog : ColorDialog
    {
        static private int[] _customColors = null;

        public SEColorDialog()
        {
            CustomColors = _customColors;
            FullOpen = true;
        }

        /// <summary>
        /// Custom colors are saved to the shared static only here, so a plain ShowDialog call does
        /// not keep them.
        /// </summary>
        public DialogResult SEShowDialog()
        {
            DialogResult result = base.ShowDialog();
            _customColors = CustomColors;
            return result;
        }
    }
}
