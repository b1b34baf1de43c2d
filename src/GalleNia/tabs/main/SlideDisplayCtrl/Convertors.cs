/*
 * Supplies TypeConverter subclasses that control how slide-object properties are shown and edited.
 * The two effect converters map between an integer effect id, a localized display name and an
 * icon. Each uses a static table that the first instance built fills and later instances reuse, so
 * their static GetItemImage lookups find nothing until one instance exists. Fonts2DConverter and
 * AlphaConverter offer fixed drop-down lists of strings. PathnameConverter and MyColorConverter
 * keep the value passed to ConvertTo and return it from ConvertFrom, so each instance carries
 * state between those calls. SecondsConverter moves between integer milliseconds and float
 * seconds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.IO;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    /// <summary>
    /// Converts an end-transition effect between its integer id, its localized name and its
    /// internal table entry, and exposes the matching icon through GetItemImage.
    /// </summary>
    public class EndEffectConverter : TypeConverter
    {
        /// <summary>
        /// One table row: the id callers store, the localized text shown to the user, and the icon
        /// drawn next to it.
        /// </summary>
        protected class TEffectItem
        {
            public int id;
            public string name;
            public Image icon;
        }
        /// <summary>
        /// Static, so one table serves every EndEffectConverter instance and the static
        /// GetItemImage; it stays empty until the first constructor runs.
        /// </summary>
        static List<TEffectItem> _list = new List<TEffectItem>();

        /// <summary>
        /// Fills the shared table once with 20 entries, ids 0 to 19. Each id equals the entry's
        /// position in the list, but lookups search by the id field, not by index.
        /// </summary>
        public EndEffectConverter()
        {
            // A later instance finds the table already filled and skips adding, which keeps the
            // entries free of duplicates.
            if (_list.Count > 0)
                return;
            
            TEffectItem item = new TEffectItem();
            item.id = 0;
            item.name = Properties.Resources.objEffectNone;
            item.icon = Properties.Resources.icon_trans_none;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 1;
            item.name = Properties.Resources.objEffectFade;
            item.icon = Properties.Resources.icon_trans_fade;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 2;
            item.name = Properties.Resources.objEffectBoing;
            item.icon = Properties.Resources.icon_trans_boing;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 3;
            item.name = Properties.Resources.objEffect3DLetterFade;
            item.icon = Properties.Resources.icon_trans_charfade;
            _list.Add(item);

            // Ids 3 and 4 reuse the same icon, as do ids 8 and 9 and each To/To2 direction pair
            // below, so an icon alone cannot tell these effects apart.
            item = new TEffectItem();
            item.id = 4;
            item.name = Properties.Resources.objEffect3DLetterHide;
            item.icon = Properties.Resources.icon_trans_charfade;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 5;
            item.name = Properties.Resources.objEffect3DSparks;
            item.icon = Properties.Resources.icon_trans_sparks;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 6;
            item.name = Properties.Resources.objEffect3DTorch;
            item.icon = Properties.Resources.icon_trans_fire;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 7;
            item.name = Properties.Resources.objEffect3DParticle;
            item.icon = Properties.Resources.icon_trans_stars;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 8;
            item.name = Properties.Resources.objEffect3DTurnAndZoom;
            item.icon = Properties.Resources.icon_trans_charcol;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 9;
            item.name = Properties.Resources.ObjEffectCharSpacingBoing;
            item.icon = Properties.Resources.icon_trans_charcol;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 10;
            item.name = Properties.Resources.ObjEffectToLeft;
            item.icon = Properties.Resources.icon_trans_toleft;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 11;
            item.name = Properties.Resources.ObjEffectToRight;
            item.icon = Properties.Resources.icon_trans_toright;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 12;
            item.name = Properties.Resources.ObjEffectToTop;
            item.icon = Properties.Resources.icon_trans_totop;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 13;
            item.name = Properties.Resources.ObjEffectToBottom;
            item.icon = Properties.Resources.icon_trans_tobottom;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 14;
            item.name = Properties.Resources.ObjEffectToLeft2;
            item.icon = Properties.Resources.icon_trans_toleft;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 15;
            item.name = Properties.Resources.ObjEffectToRight2;
            item.icon = Properties.Resources.icon_trans_toright;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 16;
            item.name = Properties.Resources.ObjEffectToTop2;
            item.icon = Properties.Resources.icon_trans_totop;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 17;
            item.name = Properties.Resources.ObjEffectToBottom2;
            item.icon = Properties.Resources.icon_trans_tobottom;
            _list.Add(item);

            // Id 18 takes the Rotation2 text and id 19 the plain Rotation text. ConvertFrom
            // returns the id, so swapping these entries would change the numbers callers receive
            // for the same visible name.
            item = new TEffectItem();
            item.id = 18;
            item.name = Properties.Resources.ObjEffectRotation2;
            item.icon = Properties.Resources.icon_trans_rotate;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 19;
            item.name = Properties.Resources.ObjEffectRotation;
            item.icon = Properties.Resources.icon_trans_rotate;
            _list.Add(item);

        }

        /// <summary>
        /// Does a linear search for the id and returns that entry's icon, or null when no entry has
        /// it. It also returns null while no converter instance has filled the table yet.
        /// </summary>
        public static Image GetItemImage(int id)
        {
            foreach (TEffectItem item in _list)
            {
                if (item.id == id)
                    return item.icon;
            }
            return null;
        }

        /// <summary>
        /// Together with the next override, this tells the editor to offer a drop-down and accept
        /// only values from it.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }

        /// <summary>
        /// First resolves value to a table entry: an int by id, a string by display name, or an
        /// entry object directly. It then returns the field that destType asks for, for example 2
        /// to string gives the Boing text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            TEffectItem val = null;
            // The loop does not break, so if two entries shared an id, the later one would win.
            if (value.GetType() == typeof(int))
            {
                int i = (int)value;
                foreach (TEffectItem item in _list)
                {
                    if (item.id == i)
                        val = item;
                }
            }
            // The == comparison is exact and case-sensitive, so the text must match the current
            // localized resource string exactly.
            if (value.GetType() == typeof(string))
            {
                string name = (string)value;
                foreach (TEffectItem item in _list)
                {
                    if (item.name == name)
                        val = item;
                }
            }
            if (value.GetType() == typeof(TEffectItem))
            {
                val = (TEffectItem)value;
            }

            // A value of any other type leaves val null, and the TEffectItem destination then
            // returns that null.
            if (destType == typeof(TEffectItem))
            {
                return val;
            }
            if (destType == typeof(int))
            {
                return val.id;
            }
            if (destType == typeof(string))
            {
                return val.name;
            }
            // Reached for any destination other than the three listed in CanConvertTo.
            return null;
        }

        /// <summary>
        /// Resolves value the same way as ConvertTo, but always returns the id as an int, whether
        /// the input was a name, an id or an entry.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            TEffectItem val = null;
            if (value.GetType() == typeof(int))
            {
                int i = (int)value;
                foreach (TEffectItem item in _list)
                {
                    if (item.id == i)
                        val = item;
                }
            }
            if (value.GetType() == typeof(string))
            {
                string name = (string)value;
                foreach (TEffectItem item in _list)
                {
                    if (item.name == name)
                        val = item;
                }
            }
            if (value.GetType() == typeof(TEffectItem))
            {
                val = (TEffectItem)value;
            }

            return val.id;
        }

        /// <summary>
        /// Advertises the same three types that ConvertTo handles, so editors only request those.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(int)
                || destType == typeof(TEffectItem)
                || destType == typeof(string))
                return true;
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            if (srcType == typeof(int)
                || srcType == typeof(TEffectItem)
                || srcType == typeof(string))
                return true;
            return false;
        }
    };

    /// <summary>
    /// Same pattern as EndEffectConverter, but for animation effects. It has its own table and its
    /// own icon lookup.
    /// </summary>
    public class AnimEffectConverter : TypeConverter
    {
        protected class TEffectItem
        {
            public int id;
            public string name;
            public Image icon;
        }
        /// <summary>
        /// A separate static field from EndEffectConverter's, so ids here, 0 to 15, are a distinct
        /// numbering from the end-effect ids.
        /// </summary>
        static List<TEffectItem> _list = new List<TEffectItem>();

        protected bool _isStart;
        protected bool _isEnd;

        /// <summary>
        /// Fills this class's shared table on first construction only, with 16 entries whose ids
        /// match their list positions.
        /// </summary>
        public AnimEffectConverter()
        {
            if (_list.Count > 0)
                return;

            TEffectItem item = new TEffectItem();
            item.id = 0;
            item.name = Properties.Resources.AnimEffectItemNone;
            item.icon = Properties.Resources.icon_trans_none;
            _list.Add(item);
          
            item = new TEffectItem();
            item.id = 1;
            item.name = Properties.Resources.AnimEffectItemSinus;
            item.icon = Properties.Resources.icon_anim_sinus;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 2;
            item.name = Properties.Resources.AnimEffectItemRotationY;
            item.icon = Properties.Resources.icon_anim_roty;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 3;
            item.name = Properties.Resources.AnimEffectItemRotationX;
            item.icon = Properties.Resources.icon_anim_rotx;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 4;
            item.name = Properties.Resources.AnimEffectItemRotationZ;
            item.icon = Properties.Resources.icon_anim_rotz;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 5;
            item.name = Properties.Resources.AnimEffectItemRotationAll;
            item.icon = Properties.Resources.icon_anim_rotxyz;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 6;
            item.name = Properties.Resources.AnimEffectItemTurnLetter;
            item.icon = Properties.Resources.icon_anim_turnletter;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 7;
            item.name = Properties.Resources.AnimEffectItemZoomLetter;
            item.icon = Properties.Resources.icon_anim_zoomletter;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 8;
            item.name = Properties.Resources.AnimEffectItemComplex1;
            item.icon = Properties.Resources.icon_anim_turnzoomletter;
            _list.Add(item);

            // Id 9 borrows the transition rotate icon, the same image EndEffectConverter uses for
            // ids 18 and 19.
            item = new TEffectItem();
            item.id = 9;
            item.name = Properties.Resources.AnimEffectItemSinRotate;
            item.icon = Properties.Resources.icon_trans_rotate;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 10;
            item.name = Properties.Resources.AnimEffectItemBlink;
            item.icon = Properties.Resources.icon_anim_blink;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 11;
            item.name = Properties.Resources.AnimEffectItemShake;
            item.icon = Properties.Resources.icon_anim_shake;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 12;
            item.name = Properties.Resources.AnimEffectItemMusicVolume;
            item.icon = Properties.Resources.icon_anim_musvolume;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 13;
            item.name = Properties.Resources.AnimEffectItemMusicBass;
            item.icon = Properties.Resources.icon_anim_musbass;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 14;
            item.name = Properties.Resources.AnimEffectItemMusicMedium;
            item.icon = Properties.Resources.icon_anim_musicmedium;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 15;
            item.name = Properties.Resources.AnimEffectItemMusicTreble;
            item.icon = Properties.Resources.icon_anim_mustreble;
            _list.Add(item);



        }

        /// <summary>
        /// Searches this class's table only, so passing an end-effect id returns this table's icon
        /// for that number, not the end effect's.
        /// </summary>
        public static Image GetItemImage(int id)
        {
            foreach (TEffectItem item in _list)
            {
                if (item.id == id)
                    return item.icon;
            }
            return null;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }

        /// <summary>
        /// Resolves int by id, string by exact name, or entry directly, then returns the requested
        /// field. For example, 12 to string yields the music-volume text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            TEffectItem val = null;
            if (value.GetType() == typeof(int))
            {
                int i = (int)value;
                foreach (TEffectItem item in _list)
                {
                    if (item.id == i)
                        val = item;
                }
            }
            if (value.GetType() == typeof(string))
            {
                string name = (string)value;
                foreach (TEffectItem item in _list)
                {
                    if (item.name == name)
                        val = item;
                }
            }
            if (value.GetType() == typeof(TEffectItem))
            {
                val = (TEffectItem)value;
            }

            if (destType == typeof(TEffectItem))
            {
                return val;
            }
            if (destType == typeof(int))
            {
                return val.id;
            }
            if (destType == typeof(string))
            {
                return val.name;
            }
            return null;
        }

        /// <summary>
        /// Always returns the resolved entry's int id, so a name picked in the editor is stored as
        /// its number.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            TEffectItem val = null;
            if (value.GetType() == typeof(int))
            {
                int i = (int)value;
                foreach (TEffectItem item in _list)
                {
                    if (item.id == i)
                        val = item;
                }
            }
            if (value.GetType() == typeof(string))
            {
                string name = (string)value;
                foreach (TEffectItem item in _list)
                {
                    if (item.name == name)
                        val = item;
                }
            }
            if (value.GetType() == typeof(TEffectItem))
            {
                val = (TEffectItem)value;
            }

            return val.id;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(int)
                || destType == typeof(TEffectItem)
                || destType == typeof(string))
                return true;
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            if (srcType == typeof(int)
                || srcType == typeof(TEffectItem)
                || srcType == typeof(string))
                return true;
            return false;
        }
    };

    /// <summary>
    /// Offers an exclusive drop-down of 2D font names, one per png file in the program's 2D font
    /// folder.
    /// </summary>
    public class Fonts2DConverter : TypeConverter
    {
        /// <summary>
        /// Filled per instance, so each new converter rescans the folder and picks up files added
        /// since the last scan.
        /// </summary>
        List<string> _fonts = new List<string>();

        public Fonts2DConverter()
        {
            // The folder comes from MainForm's singleton at construction time, so MainForm must
            // already exist when this converter is created.
            FileInfo[] files = GetDirFiles(MainForm.Instance().Font2DPath, "*.png");
            foreach (FileInfo file in files)
            {
                // Drops the last four characters, which the pattern makes the png extension. For
                // example, title.png becomes title.
                _fonts.Add(file.Name.Substring(0, file.Name.Length-4));
            }
        }

        /// <summary>
        /// Lists files in one folder only. DirectoryInfo.GetFiles throws if the folder does not
        /// exist.
        /// </summary>
        protected FileInfo[] GetDirFiles(string path, string pattern)
        {
            DirectoryInfo folder = new DirectoryInfo(path);
            FileInfo[] dirFiles = folder.GetFiles(pattern);
            return dirFiles;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Copies the names into a fresh array in folder-listing order, so later edits to _fonts
        /// don't change a collection already handed out.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            string[] list = new string[_fonts.Count];
            for (int i = 0; i < _fonts.Count; i++)
            {
                list[i] = _fonts[i];
            }
            return new StandardValuesCollection(list);
        }      
    }

    /// <summary>
    /// Shows only the file-name part of a stored path and strips a leading prefix up to the first
    /// underscore. Typing a new value is disabled.
    /// </summary>
    public class PathnameConverter : StringConverter
    {
        /// <summary>
        /// Holds the last full path shown, which ConvertFrom gives back in place of the displayed
        /// short name.
        /// </summary>
        string _fullPath;

        public PathnameConverter()
            : base()
        {
        }

        /// <summary>
        /// Also records value in _fullPath as a side effect, and ConvertFrom depends on that.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // Split the full path into a path and filename, and return just the filename
            _fullPath = (string)value;
            if (_fullPath == null)
                return null;

            string s;

            // Both separators are checked so that mixed paths work. For example, in C:/a\b_c.png,
            // '/' is at 2 and '\' at 4, so n becomes 4.
            int n = _fullPath.LastIndexOf('/');
            int n2 = _fullPath.LastIndexOf('\\');
            if (n2 > n) n = n2; // find last directory separator

            // A separator at index 0 does not pass n > 0, so a path like /x.png is kept whole.
            if (n > 0)
                s = _fullPath.Substring(n + 1); // ".., +1" means exclude the directory separator from name
            else
                s = _fullPath;

            // Removes everything up to and including the first underscore. For example,
            // 12_photo.png becomes photo.png, while _photo.png stays as it is because n is 0.
            n = s.IndexOf('_');
            if (n > 0)
                s = s.Substring(n + 1);

            return s;
        }

        /// <summary>
        /// Ignores value and returns the path cached by the most recent ConvertTo on this instance,
        /// or null if none has run.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return _fullPath;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        { // convert to manual values only
            return false;
        }
    }

    /// <summary>
    /// Shows a color property with an empty text cell and keeps the real Color value on the
    /// converter instance.
    /// </summary>
    public class MyColorConverter : ColorConverter
    {
        /// <summary>
        /// Set by ConvertTo and returned by ConvertFrom, so the two calls must happen in that order
        /// on the same instance.
        /// </summary>
        Color _color;
        public MyColorConverter()
            : base()
        {
        }

        /// <summary>
        /// Caches the color and returns an empty string whatever destType asks for, so no color
        /// name or numbers are shown as text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value,
             Type destType)
        {
            _color = (Color)value;

            return "";
        }

        /// <summary>
        /// Returns the cached color no matter what value is passed in.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return _color;
        }
        /// <summary>
        /// Both standard-value overrides return false, which removes the base ColorConverter's list
        /// of named colors.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return false;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
        /// <summary>
        /// Reports no source type as convertible, so the editor does not let the user type a value.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        { // convert to manual values only
            return false;
        }
    }
    
    /// <summary>
    /// Treats an int as milliseconds and a float or numeric text as seconds, converting with a
    /// factor of 1000.
    /// </summary>
    public class SecondsConverter : Int32Converter
    {
        /// <summary>
        /// Normalizes value to milliseconds in s1, then formats it for destType. For example, int
        /// 2500 to string gives "2.5", and float 1.25 to int gives 1250.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            int s1 = 0;
            if(value.GetType() == typeof(int))
            {
                s1 = (int)value;
            }
            // The cast to int truncates toward zero, so 0.0019 s becomes 1 ms.
            if(value.GetType() == typeof(float))
            {
                float f = (float)value;
                s1 = (int)(f*1000);
            }
            // float.TryParse uses the current culture and sets f to 0 on failure, so unparsable
            // text ends as s1 = 0.
            if(value.GetType() == typeof(string))
            {
                string str1 = (string)value;
                float f;
                if (!float.TryParse(str1, out f))
                {
                    s1 = 0;
                }
                s1 = (int)(f * 1000);
            }
            if(destType == typeof(float))
            {
                return ((float)(s1) / 1000.0f);
            }
            if(destType == typeof(int))
            {
                return s1;
            }
            if(destType == typeof(string))
            {
                return ((float)(s1) / 1000.0f).ToString();
            }
            // Returns the input unchanged for any destination other than float, int or string.
            return value;
        }

        /// <summary>
        /// Converts in the opposite direction to the input type. An int of milliseconds becomes
        /// float seconds, and a float or text in seconds becomes int milliseconds.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Example: 1500 becomes 1.5f.
            if(value.GetType() == typeof(int))
            {
                int f = (int)value;
                return (float)f/1000.0f;
            }

            if(value.GetType() == typeof(float))
            {
                float f = (float)value;
                return (int)(f*1000.0f);
            }

            // Example: "0.5" becomes 500. Text that fails culture-aware parsing throws a
            // FormatException, unlike ConvertTo, which falls back to 0.
            if(value.GetType() == typeof(string))
            {
                string s = (string)value;
                float f;
                if(!float.TryParse(s, out f))
                {
                    throw new FormatException();
                }
                return (int)(f*1000.0f);
            }

            // Any other input type yields 0.
            return 0;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(int)
                || destType == typeof(float)
                || destType == typeof(string))
                return true;
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            if (srcType == typeof(int)
                || srcType == typeof(float)
                || srcType == typeof(string))
                return true;
            return false;
        }
    }

    /// <summary>
    /// Offers an exclusive drop-down of three localized alpha levels.
    /// </summary>
    public class AlphaConverter : TypeConverter
    {
        List<string> _levels = new List<string>();

        /// <summary>
        /// Order is opaque, semi-transparent, then transparent, and GetStandardValues keeps that
        /// order.
        /// </summary>
        public AlphaConverter()
        {
            _levels.Add(Properties.Resources.AlphaLevelOpaque);
            _levels.Add(Properties.Resources.AlphaLevelSemiTransparent);
            _levels.Add(Properties.Resources.AlphaLevelTransparent);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Copies the labels into a new array on each call, so the editor gets its own collection.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            string[] list = new string[_levels.Count];
            for (int i = 0; i < _levels.Count; i++)
            {
                list[i] = _levels[i];
            }
            return new StandardValuesCollection(list);
        }
    }
}
