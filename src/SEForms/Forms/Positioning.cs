using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace McGiv.Win32.Forms
{
    /// <summary>
    /// Keeps a window's placement (location, size and window state) in the registry, as values
    /// Left, Top, Width, Height and WindowState under hive\keyName.
    /// </summary>
    public static class Positioning
    {
        /// <summary>
        /// Applies a saved placement. Nothing changes when none was saved. It must run before the
        /// form is shown; the form is then placed manually.
        /// </summary>
        public static void Load(Control form, RegistryHive hive, string keyName)
        {
            using (RegistryKey key = RegistryKey.OpenBaseKey(hive, RegistryView.Default).OpenSubKey(keyName))
            {
                if (key == null || key.GetValue("Width") == null)
                {
                    return;
                }
                Form f = form as Form;
                f.StartPosition = FormStartPosition.Manual;
                f.Bounds = new Rectangle((int)key.GetValue("Left"), (int)key.GetValue("Top"),
                    (int)key.GetValue("Width"), (int)key.GetValue("Height"));
                f.WindowState = (FormWindowState)(int)key.GetValue("WindowState");
            }
        }

        /// <summary>
        /// A maximized or minimized form saves its normal bounds. A minimized one is saved as
        /// normal, so it does not reopen minimized.
        /// </summary>
        public static void Save(Form form, RegistryHive hive, string keyName)
        {
            using (RegistryKey key = RegistryKey.OpenBaseKey(hive, RegistryView.Default).CreateSubKey(keyName))
            {
                Rectangle r = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
                FormWindowState state = form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState;
                key.SetValue("Left", r.Left);
                key.SetValue("Top", r.Top);
                key.SetValue("Width", r.Width);
                key.SetValue("Height", r.Height);
                key.SetValue("WindowState", (int)state);
            }
        }
    }
}
