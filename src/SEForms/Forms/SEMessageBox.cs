using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Modal message boxes over an SEForm. A null owner shows the box without an owner window.
    /// </summary>
    public static class SEMessageBox
    {
        public enum TDialogResult
        {
            YES,
            NO,
            CANCEL
        }

        /// <summary>
        /// Yes, No and Cancel buttons. Closing the box without a button counts as CANCEL.
        /// </summary>
        public static TDialogResult ShowQuestion(string title, string question, SEForm owner)
        {
            DialogResult r = Show(title, question, owner, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (r == DialogResult.Yes)
            {
                return TDialogResult.YES;
            }
            if (r == DialogResult.No)
            {
                return TDialogResult.NO;
            }
            return TDialogResult.CANCEL;
        }

        public static void ShowError(string title, string message, SEForm owner)
        {
            Show(title, message, owner, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowMessage(string title, string message, SEForm owner)
        {
            Show(title, message, owner, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private static DialogResult Show(string title, string text, SEForm owner, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (owner == null)
            {
                return MessageBox.Show(text, title, buttons, icon);
            }
            return MessageBox.Show(owner.InnerControl, text, title, buttons, icon);
        }
    }
}
