/*
 * Static helpers wrap WinForms start-up, desktop queries and shell launches for the rest of the
 * program. Init must run before any form is created, and SERun or DisplaySE then block in
 * Application.Run until the main window closes. DisplaySE allows a single running instance through
 * a named mutex held in a static field. The first process runs the main form, while a later one
 * broadcasts a registered window message and brings the other process's window forward.
 * AvailableFonts turns the installed font families into pairs of a family name and a style
 * bitmask.
 */
using System;
using System.Runtime.InteropServices ;
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.Drawing.Text ;
using System.Windows.Forms ;
using System.Diagnostics ;
using System.Collections.Generic ;
using System.Threading ;

namespace SEForms.Forms
{
    public class SEApplication
    {
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);

        /// <summary>
        /// The mutex is created with a request for initial ownership, so the process that creates
        /// it first holds it. In any later process the request is not granted, and the WaitOne test
        /// in DisplaySE fails.
        /// </summary>
        private static Mutex _mutex = new Mutex(true, "{___GALLENIA___}");

        public class NativeMethods
        {
            public const int HWND_BROADCAST = 0xffff;
            /// <summary>
            /// RegisterWindowMessage returns the same message id in every process that registers
            /// the same string, so separate instances agree on the value.
            /// </summary>
            public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
            [DllImport("user32")]
            public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
        }

        #region static
        /// <summary>
        /// Must be called before the first window is created, because
        /// SetCompatibleTextRenderingDefault throws once any window exists.
        /// </summary>
        public static void Init()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
        public static void Exit()
        {
        }

        public static void SERun(SEForm mainForm)
        {
            // Blocks until the main form closes; the wrapper's InnerControl is expected to be a
            // Form.
            Application.Run(mainForm.InnerControl as System.Windows.Forms.Form);
        }

        public static void DoEvents()
        {
            Application.DoEvents();
        }

        public static int ScreenWidth
        {
            // Takes the width of the first entry in Screen.AllScreens; other monitors do not
            // count.
            get { return Screen.AllScreens[0].Bounds.Width; }
        }

        public static int ScreenHeight
        {
            get { return Screen.AllScreens[0].Bounds.Height; }
        }

        public static void OpenExplorer(string path)
        {
            Process.Start("explorer.exe", path);
        }

        /// <summary>
        /// Tries the shell's handler for the URL first, then two specific browser executables in
        /// turn. If all three starts throw, the failure is swallowed and nothing opens.
        /// </summary>
        public static void OpenURL(string url)
        {
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception)
            {
                try
                {
                    System.Diagnostics.Process.Start("iexplore.exe", url);
                }
                catch (Exception)
                {
                    try
                    {
                        System.Diagnostics.Process.Start("firefox.exe", url);
                    }
                    catch (Exception)
                    {// Nothing to do :(
                    }
                }
            }
        }

        public static void OpenHelp()
        {
            // The language code picks the help file from the application directory: FR and DE each
            // get their own compiled help file, and any other value falls back to the default one.
            // All three open in the HTML Help viewer.
            if (GalleNia.GeneralTool.GetLanguage() == "FR")
                Process.Start("hh.exe", GalleNia.GeneralTool.GetAppDir() + "\\GalleNia_FR.chm");
            else if (GalleNia.GeneralTool.GetLanguage() == "DE")
                Process.Start("hh.exe", GalleNia.GeneralTool.GetAppDir() + "\\GalleNia_DE.chm");
            else
                Process.Start("hh.exe", GalleNia.GeneralTool.GetAppDir() + "\\GalleNia.chm");
        }

        public static void DisplaySE(string filename)
        {
            // A zero timeout makes this a non-blocking ownership test. It is true in the process
            // holding the mutex and false at once when another instance holds it.
            if (_mutex.WaitOne(TimeSpan.Zero, true))
            {
                // Only the first instance clears temporary files, so a second launch leaves them
                // alone.
                GalleNia.GeneralTool.CleanTmp();
                GalleNia.Tools.Log.WriteInFile("No other application running");
                GalleNia.MainForm sef = new GalleNia.MainForm(filename);
                // Blocks until the main window closes, and the mutex is released only after that.
                Application.Run(sef.InnerControl as System.Windows.Forms.Form);
                _mutex.ReleaseMutex();
            }
            else
            {
                GalleNia.Tools.Log.WriteInFile("Another app is running");

                // PostMessage returns without waiting for any window to handle the broadcast.
                NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);

                // otherwise, find the other process and activate it
                Process current = Process.GetCurrentProcess();
                // Matches processes by executable name and skips the current one. Only the first
                // other match is raised, and its MainWindowHandle is zero if it has no main window
                // yet.
                foreach (Process process in Process.GetProcessesByName(current.ProcessName))
                {
                    if (process.Id != current.Id)
                    {
                        // Place the found process in fore, without changing its size
                        SetForegroundWindow(process.MainWindowHandle);
                        break;
                    }
                }
            }
        }

        public static List<FontStruct> AvailableFonts()
        { 
            List<FontStruct> availableFonts = new List<FontStruct>();
            InstalledFontCollection ifc = new InstalledFontCollection();
            for ( int i = 0 ; i < ifc.Families.Length ; i++ )
            {
                FontStruct availableFont = new FontStruct();
                availableFont._font = ifc.Families[i].Name;
                // The bit values kept in _availableStyle are Bold 1, Italic 2, Underline 4 and
                // Regular 8. A family offering Regular and Bold gets 8 + 1 = 9. A family with none
                // of the four styles stays at 0 and is left out of the list.
                availableFont._availableStyle = 0;
                if (ifc.Families[i].IsStyleAvailable(FontStyle.Regular))
                    availableFont._availableStyle += 8;
                if (ifc.Families[i].IsStyleAvailable(FontStyle.Bold))
                    availableFont._availableStyle += 1;
                if (ifc.Families[i].IsStyleAvailable(FontStyle.Italic))
                    availableFont._availableStyle += 2;
                if (ifc.Families[i].IsStyleAvailable(FontStyle.Underline))
                    availableFont._availableStyle += 4;
                if (availableFont._availableStyle != 0)
                    availableFonts.Add(availableFont);
            }
            return availableFonts;
        }

        public static void ShowToFront(string windowName) 
        {
            // A null class name matches any window class, so only the exact title counts. When no
            // window has that title, the handle is zero and both calls fail.
            IntPtr hwnd = FindWindow(null, windowName);
            ShowWindow(hwnd, SW_SHOWNOMAL);
            SetForegroundWindow(hwnd);
        }

        /// <summary>
        /// Win32 ShowWindow command 1 activates and shows the window, restoring it from a minimized
        /// or maximized state.
        /// </summary>
        const int  SW_SHOWNOMAL = 1;

        /// <summary>
        /// _font holds the family name, and _availableStyle holds the bitmask built in
        /// AvailableFonts.
        /// </summary>
        public class FontStruct
        { 
            public string _font;
            public int _availableStyle;
        }

        #endregion
    }
}
