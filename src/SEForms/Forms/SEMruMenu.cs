/*
 * Keeps the four most recently used file names as menu items plus a separator, stored in the
 * current user's GalleNia registry key as mru_0 to mru_3. Index 0 is the newest, and an empty name
 * marks a free slot whose item is hidden. A click records the file name and index before raising
 * Clicked for the caller.
 */
using System;
using SEForms.Forms;
using GalleNia;
using System.IO;
using Microsoft.Win32;

namespace SEForms.Forms
{
    class SEMruMenu
    {
        private const int NUMBER_MRU = 4;
        private SEMenuItem _separator;
        private SEMenuItem[] _items;
        private string[] _filenames;
        private string _lastClickedFilename;
        private int _lastClickedIndex;
        private const int MAX_LENGTH = 96;

        public SEMruMenu()
        {
            _items = new SEMenuItem[NUMBER_MRU];
            _filenames = new string[NUMBER_MRU];
            _separator = new SEMenuItem();
            for (int i = 0; i < NUMBER_MRU; i++)
            {
                _items[i] = new SEMenuItem("-");
                _filenames[i] = "";
                _items[i].Visible = false;
                _items[i].Clicked += new EventHandler(mi_Click);
            }
            Load();
            UpdateVisible();            
        }

        /// <summary>
        /// A sender that is not one of the items leaves the recorded file and index unchanged, but
        /// Clicked is still raised.
        /// </summary>
        private void mi_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < NUMBER_MRU; i++)
            {
                if (_items[i] == (sender as SEMenuItem))
                {
                    _lastClickedFilename = _filenames[i];
                    _lastClickedIndex = i;
                }
            }

            if (Clicked != null)
                Clicked(sender, e);
        }

        /// <summary>
        /// Returns the four file items in order, followed by the separator.
        /// </summary>
        public SEMenuItem[] GetMenuItems()
        {
            SEMenuItem[] items = new SEMenuItem[NUMBER_MRU + 1]; // last separator
            items[NUMBER_MRU] = _separator;
            for (int i = 0; i < NUMBER_MRU; i++)
            {
                items[i] = _items[i];
            }
            return items;
        }

        /// <summary>
        /// An existing name moves to the top. Otherwise every entry shifts down one, the oldest is
        /// dropped and the name goes in at index 0. With A, B, C, D, adding E gives E, A, B, C;
        /// adding C gives C, A, B, D.
        /// </summary>
        public void AddFile(string filename)
        {
            for (int i = 0; i < NUMBER_MRU; i++)
            {
                if (_filenames[i] == filename)
                {
                    SetFirstFile(i);
                    return;
                }
            }
            for (int i = (NUMBER_MRU - 1); i > 0; i--)
            {
                _filenames[i] = _filenames[i - 1];
                _items[i].Text = _items[i - 1].Text;
            }
            _filenames[0] = filename;
            _items[0].Text = ShortenPathname(filename);
            UpdateVisible();
        }

        private void UpdateVisible()
        {
            // The separator is shown only when at least one file slot is filled.
            bool atLeastOne = false;
            for (int i = 0; i < NUMBER_MRU; i++)
            {
                if (_filenames[i] == "")
                {
                    _items[i].Visible = false;
                }
                else
                {
                    atLeastOne = true;
                    _items[i].Visible = true;
                }
            }
            if (atLeastOne)
                _separator.Visible = true;
            else
                _separator.Visible = false;
        }

        /// <summary>
        /// Moves later entries up over index and empties the last slot. Removing index 1 from A, B,
        /// C, D gives A, C, D and an empty slot.
        /// </summary>
        public void RemoveFile(int index)
        {
            for (int i = index; i < (NUMBER_MRU - 1); i++)
            {
                _filenames[i] = _filenames[i + 1];
                _items[i].Text = _items[i + 1].Text;
            }
            _filenames[NUMBER_MRU - 1] = "";
            _items[NUMBER_MRU - 1].Text = "-";
            UpdateVisible();
        }

        /// <summary>
        /// Remove then add, so AddFile no longer finds the name and inserts it at the top.
        /// </summary>
        public void SetFirstFile(int index)
        {
            string filename = _filenames[index];
            RemoveFile(index);
            AddFile(filename);
        }

        /// <summary>
        /// All four slots are written, including empty ones, so a cleared slot is saved as "".
        /// </summary>
        public void Save()
        {
            RegistryKey rkey = Registry.CurrentUser.CreateSubKey("GalleNia");
            for (int i = 0; i < NUMBER_MRU; i++)
            {
                rkey.SetValue("mru_" + i.ToString(), _filenames[i]);
            }
            rkey.Close();
        }

        /// <summary>
        /// A missing value leaves its slot empty; CreateSubKey creates the key if it does not
        /// exist.
        /// </summary>
        private void Load()
        {
            RegistryKey rkey = Registry.CurrentUser.CreateSubKey("GalleNia");
            for (int i = 0; i < NUMBER_MRU; i++)
            {
                object val = rkey.GetValue("mru_" + i.ToString());
                if (val != null)
                {
                    _filenames[i] = val.ToString();
                    _items[i].Text = ShortenPathname(_filenames[i]);
                }
            }
            rkey.Close();
        }

        public event EventHandler Clicked;

        public string GetLastClicked()
        {
            return _lastClickedFilename;
        }

        public int GetLastClickedIndex()
        {
            return _lastClickedIndex;
        }

        /// <summary>
        /// Shortens a path longer than 96 characters for display by replacing parts with "...".
        /// With a single element, the text is cut to 93 characters plus "...". When the file name
        /// alone does not fit, it is cut after root + "...\". With two elements, the directory
        /// becomes "...". Otherwise the longest directory is elided.
        /// </summary>
        private static string ShortenPathname(string pathname)
        {
            int MAX_LENGTH2 = MAX_LENGTH;

            if (pathname.Length <= MAX_LENGTH2)
                return pathname;

            string root = Path.GetPathRoot(pathname);
            // A drive root such as "C:\" is 3 characters; longer roots, such as UNC shares, get a
            // separator added.
            if (root.Length > 3)
                root += Path.DirectorySeparatorChar;

            string[] elements = pathname.Substring(root.Length).Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            int filenameIndex = elements.GetLength(0) - 1;
            if (elements.GetLength(0) == 1)
            {
                if (elements[0].Length > 5)
                {
                    if (root.Length + 6 >= MAX_LENGTH2)
                        return root + elements[0].Substring(0, 3) + "...";
                    return pathname.Substring(0, MAX_LENGTH2 - 3) + "...";
                }
            }
            else
            {
                if (root.Length + 4 + elements[filenameIndex].Length > MAX_LENGTH2)
                {
                    root += "...\\";
                    int len = elements[filenameIndex].Length;
                    if(len < 6)
                        return root + elements[filenameIndex];
                    int cut = 0;
                    if (root.Length + 6 >= MAX_LENGTH2)
                        cut = 3;
                    else
                        cut = MAX_LENGTH2 - root.Length - 3;
                    return root + elements[filenameIndex].Substring(0, cut) + "...";
                }
                else
                {
                    if (elements.GetLength(0) == 2)
                        return root + "...\\" + elements[1];

                    // Finds the longest directory, not counting the file name. For
                    // C:\a\<long>\c\f.txt the result is C:\a\...\c\f.txt.
                    int maxLen = 0;
                    int indexOfMax = 0;
                    for (int i = 0; i < filenameIndex; i++)
                    {
                        if (elements[i].Length > maxLen)
                        {
                            indexOfMax = i;
                            maxLen = elements[i].Length;
                        }
                    }

                    int charsNeedeToCut = pathname.Length - maxLen + 3;
                    int next = indexOfMax + 1;
                    // Widens the elided run alternately to the left and right until the estimated
                    // length fits, or until it reaches the first directory and the file name.
                    while (charsNeedeToCut > MAX_LENGTH2)
                    {
                        if (indexOfMax > 0)
                            charsNeedeToCut -= elements[--indexOfMax].Length-1;
                        if (charsNeedeToCut <= MAX_LENGTH2)
                            break;
                        if (next < filenameIndex)
                            charsNeedeToCut -= elements[++next].Length-1;
                        if (indexOfMax == 0 && next == filenameIndex)
                            break;
                    }
                    for (int i = 0; i < indexOfMax; i++)
                    {
                        root += elements[i] + '\\';
                    }

                    root += "...\\";

                    for (int i = next; i < filenameIndex; i++)
                    {
                        root += elements[i] + '\\';
                    }

                    return root + elements[filenameIndex];
                }
            }
            return pathname;
        }
    }
}
