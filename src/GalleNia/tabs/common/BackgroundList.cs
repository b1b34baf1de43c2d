/*
 * Builds a two-pane background picker from a folder tree. Each subfolder of Directory becomes a
 * category, and each *.bg file in it becomes a thumbnail carrying an ID, a sort weight and a
 * parameter string built line by line with ParameterParser. Choosing a category refills the icon
 * pane from _thumbs. A change in either pane calls the listener's OnSelection unless _onSetMethod
 * is set, which setSelection and the initial load use so that changes made by code stay silent.
 * setSelection looks for an exact match across all categories first, then for a match by ID alone.
 * Directory must be set before Selection or setSelection is used, because only updateContent
 * creates _thumbs.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using GalleNia.DataHandling;
using GalleNia.Tools;
using SEForms.Forms;
using GalleNia.Backgrounds;

namespace GalleNia.tabs.common
{
    /// <summary>
    /// One category row; name is the display text that BGListBox draws and also the key into
    /// _thumbs.
    /// </summary>
    public class BGItem
    {
        public string name;
        public Image icon;

        public override string ToString()
        {
            return name;
        }
    }

    public class BackgroundList
        : SEPanel
    {
        /// <summary>
        /// One entry per .bg file. ID's last digit marks the base (0 to 4) or customizable (5 to 9)
        /// form, and paramString is null when the file has no parameter lines.
        /// </summary>
        public class BGThumbnail
        {
            public int ID;
            public Image icon;
            public string name;
            public string iconFilename;
            public string paramString;
            public int weight;

            /// <summary>
            /// Needs equal IDs and either parameter string containing the other, with null treated
            /// as empty. Since IndexOf("") is 0, an empty string on either side matches any
            /// parameters of the same ID; "a" and "ab" also match.
            /// </summary>
            public bool isEqual(BGThumbnail b)
            {
                if (ID != b.ID) return false;
                if ((paramString ?? "").IndexOf(b.paramString ?? "") != -1 || (b.paramString ?? "").IndexOf(paramString ?? "") != -1) return true;
                return false;
            }

            /// <summary>
            /// Fallback match on ID alone, refused when the looked-for ID has a last digit of 5 or
            /// more. For example, b.ID 42 matches a thumbnail with ID 42, while 47 never matches.
            /// </summary>
            public bool isPartiallyEqual(BGThumbnail b)
            {
                int id = b.ID;
                // we only want to know if the ings are partially equal if the first one is not customizable !
                if (id - ((id / 10) * 10) >= 5)
                {
                    // if it is customizable, we enter it here !
                    return false;
                }
                if (ID != id) return false;
                return true;
            }
        }

        /// <summary>
        /// Sorts by weight ascending, then by display name with the culture-sensitive
        /// string.CompareTo. The name used is the one after translation, because sorting runs after
        /// names are resolved.
        /// </summary>
        private static int CompareBGThumbnail(BGThumbnail t1, BGThumbnail t2)
        {
            string s1 = t1.name;
            string s2 = t2.name;
            int w1 = t1.weight;
            int w2 = t2.weight;
            int cmpw = w1.CompareTo(w2);
            if (cmpw == 0)
            {
                return s1.CompareTo(s2);
            }
            return cmpw;
        }

        /// <summary>
        /// Keyed by the category's final display name. Dictionary.Add throws on a repeated key, so
        /// two folders must not resolve to the same name.
        /// </summary>
        private Dictionary<string, List<BGThumbnail>> _thumbs;
        /// <summary>
        /// Shared by all instances; the first constructor loads it, and CreateIcon needs it for the
        /// notice drawn on unavailable types.
        /// </summary>
        private static Font _font;
        private BackgroundListListener _listener;
        /// <summary>
        /// While true, fireListener does nothing, so selections made by code reach the listener
        /// through no event.
        /// </summary>
        private bool _onSetMethod;

        /// <summary>
        /// The icon index is the position in the current category's list, because updateIconView
        /// adds items in list order. Returns null when nothing is selected or the index runs past
        /// the list.
        /// </summary>
        public BGThumbnail Selection
        {
            get
            {
                int selIndex = _iconView.Selected;
                if (selIndex == -1) return null;
                if (_thumbs[((BGItem)_categoryView.SelectedItem).name].Count <= selIndex) return null;
                return _thumbs[((BGItem)_categoryView.SelectedItem).name][selIndex];
            }
        }

        /// <summary>
        /// Returns whether any thumbnail matched. It sets both panes under _onSetMethod, so the
        /// listener is never called from here.
        /// </summary>
        public bool setSelection(BGThumbnail value)
        {
            _onSetMethod = true;
            int selIndex = -1;
            int selCategory = -1;
            int cpt = 0;
            bool entire = false;
            bool selectionCorrect = false;
            foreach (KeyValuePair<string, List<BGThumbnail>> cat in _thumbs )
            {
                List<BGThumbnail> thumbs = cat.Value;
                int cpt2 = 0;
                // break leaves only this category's scan and the outer loop goes on. When several
                // categories match, the last one wins, with its first matching item.
                foreach (BGThumbnail thumb in thumbs)
                {
                    if (thumb.isEqual(value))
                    {
                        selIndex = cpt2;
                        selCategory = cpt;
                        entire = true;
                        selectionCorrect = true;
                        break;
                    }
                    ++cpt2;
                }
                ++cpt;
            }
            // The category counter restarts for the fallback pass. Its indices follow the
            // dictionary's enumeration order, the same order used to fill _categoryView.
            cpt = 0;
            if (!entire)
            {
                foreach (KeyValuePair<string, List<BGThumbnail>> cat in _thumbs)
                {
                    List<BGThumbnail> thumbs = cat.Value;
                    int cpt2 = 0;
                    foreach (BGThumbnail thumb in thumbs)
                    {
                        if (thumb.isPartiallyEqual(value))
                        {
                            selIndex = cpt2;
                            selCategory = cpt;
                            entire = true;
                            selectionCorrect = true;
                            break;
                        }
                        ++cpt2;
                    }
                    ++cpt;
                }
            }
            // With no match both indices stay -1: the category selection clears, the icon pane
            // refills empty and nothing is selected. The change handler also runs updateIconView
            // and selects icon 0, but selIndex overrides that below.
            _categoryView.SelectedIndex = selCategory;
            updateIconView();
            _iconView.Selected = selIndex;
            _onSetMethod = false;
            return selectionCorrect;
        }

        private SEListView _iconView;
        private BGListBox _categoryView;
        private string _dir;
        private ImageList _imageList;

        /// <summary>
        /// Assigning this rescans the whole folder tree at once and rebuilds both panes.
        /// </summary>
        public string Directory
        {
            get
            {
                return _dir;
            }
            set
            {
                _dir = value;
                updateContent();
            }
        }

        /// <summary>
        /// listener may be null, since every call through it is guarded. The context menu set here
        /// is replaced each time an icon is selected.
        /// </summary>
        public BackgroundList(BackgroundListListener listener)
        {
            _iconView = new SEListView();
            _listener = listener;
            _categoryView = new BGListBox();

            _categoryView.SelectedIndexChanged += new EventHandler(_categoryView_SelectedIndexChanged);
            _iconView.SelectionChanged += new EventHandler(_iconView_SelectedIndexChanged);

            InnerControl.Controls.Add(_categoryView);
            Add(_iconView);

            Resize += new EventHandler(BackgroundList_Resize);

            _imageList = new ImageList();
            // Sets the list to 85-pixel, 32-bit images; updateIconView fills it with each
            // thumbnail icon.
            _imageList.ImageSize = new Size(85, 85);
            _imageList.ColorDepth = ColorDepth.Depth32Bit;

            if (_font == null)
            {
                _font = GeneralTool.LoadFont(7, true, false);
            }

            SEContextMenu contextMenu = new SEContextMenu();
            contextMenu.AddItem(1, Properties.Resources.ContextMenuCustomize);
            contextMenu.Clicked += new EventHandler(contextMenu_Click);
            _iconView.ContextMenu = contextMenu;
        }

        /// <summary>
        /// Any item in the menu triggers customisation; the single item's id is not checked.
        /// </summary>
        private void contextMenu_Click(object sender, EventArgs e)
        {
            if (_listener != null)
            {
                _listener.OnCustomize();
            }
        }


        /// <summary>
        /// Rebuilds the icon pane from the selected category. Thumbnails without an icon are still
        /// listed under their index, so Selection stays in step with the list.
        /// </summary>
        private void updateIconView()
        {
            _iconView.Clear();
            _imageList.Images.Clear();

            BGItem item = (BGItem)_categoryView.SelectedItem;
            if (item != null)
            {
                List<BGThumbnail> thumbs = _thumbs[item.name];
                int cpt = 0;
                foreach (BGThumbnail thumb in thumbs)
                {
                    if (thumb.icon != null)
                    {
                        _imageList.Images.Add(thumb.icon);
                    }
                    _iconView.Add(cpt, thumb.name, thumb.icon);
                    ++cpt;
                }
            }
        }

        /// <summary>
        /// Throws if _dir is missing or unreadable, since the first directory calls sit outside any
        /// try. Failures while reading info.txt, category icons or single .bg files are absorbed
        /// per item.
        /// </summary>
        private void updateContent()
        {
            if (_thumbs != null)
            {
                _thumbs = null;
            }

            _thumbs = new Dictionary<string, List<BGThumbnail>>();
            _thumbs.Clear();
            _categoryView.Items.Clear();

            DirectoryInfo dir = new DirectoryInfo(_dir);
            DirectoryInfo[] subdirs = dir.GetDirectories();
            string lang = GeneralTool.GetLanguage();
            foreach (DirectoryInfo subdir in subdirs)
            {
                // add category
                BGItem item = new BGItem();
                // Drops the folder name's first character, for example "1Nature" gives "Nature".
                item.name = subdir.Name.Substring(1);
                // The resource key swaps spaces, parentheses and apostrophes for underscores, for
                // example "Sky (night)" gives BG_CATEGORIES_Sky__night_. A missing key leaves the
                // folder-derived name.
                string txt = Properties.Resources.ResourceManager.GetString("BG_CATEGORIES_" + item.name.Replace(' ', '_').Replace('(', '_').Replace(')', '_').Replace('\'', '_'));
                if (txt != null)
                {
                    item.name = txt;
                }

                // add default language
                try
                {
                    if (File.Exists(_dir + "//" + subdir.Name + "//info.txt"))
                    {
                        string[] lines = File.ReadAllLines(_dir + "//" + subdir.Name + "//info.txt");
                        foreach (string line in lines)
                        {
                            // info.txt wins over the resource text. Substring(5) takes a
                            // two-letter language code as given, so "T_fr#Paysage" gives
                            // "Paysage"; when several lines match, the last one wins.
                            if (line.StartsWith("T_" + lang + "#"))
                            {
                                string trad = line.Substring(5);
                                item.name = trad;
                            }
                        }
                    }
                }
                catch (Exception)
                { }

                // add icon
                string ficon = _dir + "//" + subdir.Name + "//icon.png";
                Image image = null;
                try
                {
                    image = GeneralTool.LoadImageFromFile(ficon);
                }
                catch (Exception)
                { }
                // A failed icon load leaves null, and BGListBox then draws the name without an
                // indent.
                item.icon = image;
                _categoryView.Items.Add(item);


                // list bg
                List<BGThumbnail> thumbs = new List<BGThumbnail>();
                FileInfo[] thumbFiles = subdir.GetFiles("*.bg");
                foreach (FileInfo thumbFile in thumbFiles)
                {
                    BGThumbnail thumb = new BGThumbnail();
                    bool forceLanguage = false;
                    ParameterParser parameters = new ParameterParser("");
                    // The name is the file name minus ".bg"; it is also used to find the preview
                    // image.
                    thumb.name = thumbFile.Name.Substring(0, thumbFile.Name.Length - 3);
                    // Cleared when a required file is missing. The file is still parsed, but the
                    // thumbnail is left out of the list.
                    bool process = true;

                    try
                    {
                        using (StreamReader sr = thumbFile.OpenText())
                        {
                            string s;
                            int cpt = 0;
                            int textWidth = 0;
                            int textHeight = 0;
                            int imgWidth = 0;
                            int imgHeight = 0;

                            // The preview shares the .bg file's base name, tried as .png and then
                            // as .jpg by swapping the last three characters. With neither present
                            // the thumbnail is dropped.
                            thumb.iconFilename = thumbFile.DirectoryName + "/" + thumb.name + ".png";
                            if (!File.Exists(thumb.iconFilename))
                            {
                                thumb.iconFilename = thumb.iconFilename.Substring(0, thumb.iconFilename.Length - 3) + "jpg";
                                if (!File.Exists(thumb.iconFilename))
                                {
                                    process = false;
                                }
                            }

                            // Text after the last ';' on a line is dropped before trimming. Line
                            // one must be the integer ID and line two the weight; a blank or bad
                            // value there throws, and the catch below skips the file. Later lines
                            // are parameters with the type letter at index 0 and the value from
                            // index 2, so "I:12" gives 12.
                            while ((s = sr.ReadLine()) != null)
                            {
                                int pos = s.LastIndexOf(';');
                                if (pos != -1)
                                {
                                    s = s.Substring(0, pos);
                                }
                                s = s.Trim();
                                if (cpt == 0)
                                {
                                    // get id
                                    thumb.ID = int.Parse(s);
                                    ++cpt;
                                }
                                else if (cpt == 1)
                                {
                                    // get weight
                                    thumb.weight = int.Parse(s);
                                    ++cpt;
                                }

                                else if (cpt == 2 && s != "")
                                {
                                    // get param
                                    string param = s.Substring(2);
                                    if (s[0] == 'I')
                                    {
                                        // The size placeholders give 0 until a P line with a file
                                        // sets the sizes. Each parameter is appended in file
                                        // order, so a placeholder must come after that P line to
                                        // get nonzero values.
                                        if (param == "<W>")
                                        {
                                            parameters.SetInt(imgWidth);
                                        }
                                        else if (param == "<H>")
                                        {
                                            parameters.SetInt(imgHeight);
                                        }
                                        else if (param == "<WT>")
                                        {
                                            parameters.SetInt(textWidth);
                                        }
                                        else if (param == "<HT>")
                                        {
                                            parameters.SetInt(textHeight);
                                        }
                                        else
                                        {
                                            parameters.SetInt(int.Parse(param));
                                        }
                                    }
                                    else if (s[0] == 'B')
                                    {
                                        parameters.SetBool(bool.Parse(param));
                                    }
                                    else if (s[0] == 'S')
                                    {
                                        parameters.SetString(param);
                                    }
                                    else if (s[0] == 'P')
                                    {
                                        // The picture is named relative to the .bg folder and
                                        // copied into the temp area, and the parameter holds the
                                        // temp file name. When the file is missing, the name is
                                        // still written but the thumbnail is dropped.
                                        if (param != "")
                                        {
                                            if (!File.Exists(thumbFile.DirectoryName + "/" + param))
                                            {
                                                process = false;
                                            }
                                            else
                                            {
                                                Log.Write("BackgroundList.updateContent: CopyToTmp(" + thumbFile.DirectoryName + " / " + param + "," + GeneralTool.GetFilename(param) + ")");
                                                GeneralTool.CopyToTmp(thumbFile.DirectoryName + "/" + param, GeneralTool.GetFilename(param));
                                                Log.Write("BackgroundList.updateContent: CopyToTmp no exception");
                                            }
                                            parameters.SetString(GeneralTool.GetTmpFilename(param));

                                            textHeight = 1024;
                                            imgWidth = 1024;
                                            imgHeight = 768;
                                            textWidth = 1024;
                                        }
                                        else
                                        {
                                            parameters.SetString("");
                                        }
                                    }
                                    else if (s[0] == 'O')
                                    {
                                        // Works like P but leaves the placeholder sizes alone. A
                                        // missing file writes no parameter, which does not matter
                                        // because the thumbnail is dropped.
                                        if (param != "")
                                        {
                                            if (!File.Exists(thumbFile.DirectoryName + "/" + param))
                                            {
                                                process = false;
                                            }
                                            else
                                            {
                                                GeneralTool.CopyToTmp(thumbFile.DirectoryName + "/" + param, GeneralTool.GetFilename(param));
                                                parameters.SetString(GeneralTool.GetTmpFilename(param));
                                            }
                                        }
                                        else
                                        {
                                            parameters.SetString("");
                                        }
                                    }
                                    else if (s[0] == 'M')
                                    {
                                        // A file must also have a sibling with "_5" added before
                                        // .png or .jpg; for example "mask.png" needs "mask_5.png"
                                        // or "mask_5.jpg". A name without a dot is refused.
                                        if (param != "")
                                        {
                                            if (!File.Exists(thumbFile.DirectoryName + "/" + param))
                                            {
                                                process = false;
                                            }
                                            else
                                            {
                                                string filename = thumbFile.DirectoryName + "/" + param;
                                                int index = filename.LastIndexOf('.');
                                                if (index < 0)
                                                {
                                                    process = false;
                                                }
                                                else
                                                {
                                                    string png_alpha_filename = filename.Substring(0, index) + "_5.png";
                                                    string jpg_alpha_filename = filename.Substring(0, index) + "_5.jpg";
                                                    if (!File.Exists(png_alpha_filename) && !File.Exists(jpg_alpha_filename))
                                                    {
                                                        process = false;
                                                    }
                                                    else
                                                    {
                                                        parameters.SetString(GeneralTool.GetPathFromApp(thumbFile.DirectoryName + "\\" + param));
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            parameters.SetString("");
                                        }
                                    }
                                    else if (s[0] == 'F')
                                    {
                                        // The decimal separator is fixed to '.', so "0.5" parses
                                        // the same under any system culture.
                                        System.Globalization.NumberFormatInfo provider;
                                        provider = new System.Globalization.NumberFormatInfo();
                                        provider.NumberDecimalSeparator = ".";
                                        parameters.SetFloat(float.Parse(param, provider));
                                    }
                                    else if (s[0] == 'T')
                                    {
                                        // Expects the form "T_xx#name": characters 2 to 3 are the
                                        // language code and the name starts at index 5. It adds no
                                        // parameter; on a language match it locks the name against
                                        // the resource lookup below.
                                        string l = s.Substring(2, 2);
                                        string value = s.Substring(5);
                                        if (l == lang)
                                        {
                                            thumb.name = value;
                                            forceLanguage = true;
                                        }
                                    }
                                    // Runs after every parameter line, so paramString ends up as
                                    // the full buffer. A file with no parameter lines leaves it
                                    // null.
                                    thumb.paramString = parameters.Buffer;
                                }
                            }
                            sr.Close();
                        }

                        // load icon
                        try
                        {
                            // The icon is drawn over the border image with a notice added for
                            // unavailable IDs. A failed load still keeps the thumbnail, just
                            // without an icon.
                            thumb.icon = CreateIcon(GeneralTool.LoadImageFromFile(thumb.iconFilename), thumb.ID);
                        }
                        catch (Exception)
                        {
                            thumb.icon = null;
                        }

                        if (!forceLanguage)
                        {
                            // Uses the same underscore rule as categories, with the BG_NAMES_
                            // prefix.
                            string txtt = Properties.Resources.ResourceManager.GetString("BG_NAMES_" + thumb.name.Replace(' ', '_').Replace('(', '_').Replace(')', '_').Replace('\'', '_'));
                            if (txtt != null)
                            {
                                thumb.name = txtt;
                            }
                        }

                        if (process)
                        {
                            thumbs.Add(thumb);
                        }
                    }
                    catch (Exception)
                    {
                        process = false;
                    }
                }
                thumbs.Sort(CompareBGThumbnail);
                _thumbs.Add(item.name, thumbs);
            }

            // The first category is selected without notifying the listener, though its change
            // handler still runs. This throws when the directory has no subfolders.
            _onSetMethod = true;
            _categoryView.SelectedIndex = 0;
            _onSetMethod = false;
            updateIconView();
        }

        /// <summary>
        /// A category switch always selects its first icon and tells the listener, unless a set by
        /// code is in progress.
        /// </summary>
        private void _categoryView_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateIconView();
            _iconView.Selected = 0;
            fireListener();
        }

        /// <summary>
        /// The listener is told before the menu is rebuilt. Customizable IDs (last digit 5 or more)
        /// get the Customize item as in the constructor; base IDs get it with the false argument.
        /// </summary>
        private void _iconView_SelectedIndexChanged(object sender, EventArgs e)
        {
            fireListener();

            if (Selection == null)
            {
                return;
            }
            int bg_id = Selection.ID;
            bg_id -= (bg_id / 10) * 10;
            if (bg_id >= 5)
            {
                // customizable
                SEContextMenu contextMenu = new SEContextMenu();
                contextMenu.AddItem(1, Properties.Resources.ContextMenuCustomize);
                contextMenu.Clicked += new EventHandler(contextMenu_Click);
                _iconView.ContextMenu = contextMenu;
            }
            else
            {
                // base
                SEContextMenu contextMenu = new SEContextMenu();
                contextMenu.AddItem(1, Properties.Resources.ContextMenuCustomize, false);
                contextMenu.Clicked += new EventHandler(contextMenu_Click);
                _iconView.ContextMenu = contextMenu;
            }
        }

        private void fireListener()
        {
            if (_listener != null)
            {
                if (!_onSetMethod)
                {
                    _listener.OnSelection();
                }
            }
        }

        /// <summary>
        /// Draws the preview scaled to 78x58 at (1,1) onto Icon_border. For unavailable IDs it lays
        /// a half-transparent white fill over it and writes the trial notice with the shared _font.
        /// </summary>
        protected static Image CreateIcon(Image im, int bg_id)
        {
            bool isAvailable = BaseBackground.IsAvailable(bg_id);
            Image image = Properties.Resources.Icon_border;

            // draw on image
            Graphics graph = Graphics.FromImage(image);
            graph.DrawImage(im, 1, 1, 78, 58);

            if (!isAvailable)
            {
                Brush b = new SolidBrush(Color.FromArgb(128, 255, 255, 255));
                graph.FillRectangle(b, 1, 1, 78, 58);
                Rectangle rect = new Rectangle(1, 10, 78, 58);
                graph.DrawString(Properties.Resources.NotAvailable + " " + Properties.Resources.InTrialVersion, _font, Brushes.Black, rect, StringFormat.GenericDefault);
            }
            
            graph.Dispose();
            return image;
        }

        /// <summary>
        /// The category list keeps a fixed 200-pixel width, and the icon pane takes the rest of the
        /// width.
        /// </summary>
        private void BackgroundList_Resize(object sender, EventArgs e)
        {
            _categoryView.Size = new System.Drawing.Size(200, Size.Height);
            _categoryView.Location = new System.Drawing.Point(0, 0);
            _iconView.Size = new System.Drawing.Size(Size.Width - 200, Size.Height);
            _iconView.Location = new System.Drawing.Point(200, 0);
        }
    }

    /// <summary>
    /// Owner-drawn category list: 36-pixel rows, each showing the BGItem icon at 32x32 next to its
    /// name.
    /// </summary>
    public class BGListBox : ListBox
    {
        private Font _font;

        public BGListBox()
            : base()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
            BackColor = SESkin.EffectListBGColor;
            ItemHeight = 36;
            // Font fallback goes Tahoma, then Arial, then a family taken from the installed list.
            // If every attempt fails, _font stays null.
            try
            {
                _font = new Font("Tahoma", 10f, FontStyle.Regular);
            }
            catch (Exception)
            {
                try
                {
                    _font = new Font("Arial", 10f, FontStyle.Regular);
                }
                catch (Exception)
                {
                    FontFamily[] families = FontFamily.Families;
                    foreach (FontFamily f in families)
                    {
                        if (f.IsStyleAvailable(FontStyle.Regular))
                        {
                            _font = new Font(families[0].Name, 10f);
                            break;
                        }
                    }
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            // Index is -1 when the list is empty, and then only the control's Text is drawn.
            if (e.Index < 0)
            {
                e.Graphics.DrawString(Text, e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left, e.Bounds.Top);
            }
            else
            {
                BGItem item = (BGItem)Items[e.Index];
                int offSet = 0;

                if (item.icon != null)
                {
                    e.Graphics.DrawImage(item.icon, e.Bounds.Left + 1, e.Bounds.Top + 1, 32, 32);
                    // The text indent uses the icon's real width, not the drawn 32 pixels. For
                    // example, a 48-pixel-wide icon moves the name 58 pixels right.
                    offSet += item.icon.Width + 10;
                }

                e.Graphics.DrawString(item.name, _font, new SolidBrush(Color.Black), e.Bounds.Left + offSet, e.Bounds.Top + 10);

            }

            base.OnDrawItem(e);
        }
    }
}
