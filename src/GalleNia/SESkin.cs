/*
 * Holds the application-wide skin as static colors and images, chosen by Init from an integer
 * setting read through Registry.GetInt. Init picks a Style from that setting, then a switch fills
 * the fields for that style, and other classes such as SEToolbar read them through the read-only
 * properties. Init has to run before any property is read: until then colors are default(Color),
 * images are null and Skin reports BLACK. A branch that does not assign a field leaves it as it
 * was, so repeated calls can carry values over from the previous style.
 */
using System.Drawing;
using GalleNia.Properties;
using GalleNia.Tools;

namespace GalleNia
{
    class SESkin
    {
        #region Attributes

        public enum Style
        {
            OLDSCHOOL = 0,
            BLACK = 1,
            GRAY = 2,
            BLUE = 3,
            MAC = 4
        }

        /// <summary>
        /// Starts as BLACK so Skin has a value before Init runs; Init overwrites it with the stored
        /// setting.
        /// </summary>
        private static Style _style = Style.BLACK;

        // General colors
        private static Color _bgColor;
        private static Color _menuColor;
        private static Color _textColor;

        private static Color _bgSlideListColor;

        // Special background pictures
        private static Image _slideListBGImage;
        private static Image _toolbarBGImage;

        // Properties
        private static Color _bgPropertiesColor;
        private static Image _propertiesBGImage;

        // Background
        private static Image _backgroundBGImage;

        // Main
        private static Color _mainBgColor;

        // Effect list
        private static Image _effectListBGImage;
        private static Color _effectListBGColor;

        #endregion

        #region Properties

        /// <summary>
        /// Consumers branch on this value, so changing it has to go through Init to keep the colors
        /// and images in step.
        /// </summary>
        public static Style Skin { get { return _style; } }
        public static Color EffectListBGColor { get { return _effectListBGColor; } }
        public static Image EffectListBGImage { get { return _effectListBGImage; } }
        public static Image BackgroundBGImage { get { return _backgroundBGImage; } }
        public static Image PropertiesBGImage { get { return _propertiesBGImage; } }
        public static Image SlideListBGImage { get { return _slideListBGImage; } }
        public static Image ToolbarBGImage { get { return _toolbarBGImage; } }
        public static Color MainBGColor { get { return _mainBgColor; } }
        public static Color PropertiesBGColor { get { return _bgPropertiesColor; } }
        public static Color BGSlideListColor { get { return _bgSlideListColor; } }
        public static Color BGColor { get { return _bgColor; } }
        public static Color MenuBGColor { get { return _menuColor; } }
        public static Color TextColor { get { return _textColor; } }

        #endregion

        #region Methods

        public static void Init()
        {
            // A stored value outside 0–4 still casts to Style; the switch below then matches no
            // case, and all colors and images keep their previous values.
            _style = (Style) Registry.GetInt("Skin", (int) Style.BLACK);
    
            switch (_style)
            {
                case Style.OLDSCHOOL:
                    _bgColor = SystemColors.Control;
                    _menuColor = SystemColors.Control;
                    _textColor = SystemColors.ControlText;

                    _bgSlideListColor = SystemColors.Control;

                    // OLDSCHOOL and MAC never assign _backgroundBGImage, so after a first call
                    // with either style it stays null.
                    _toolbarBGImage = null;
                    _slideListBGImage = null;

                    _bgPropertiesColor = SystemColors.Control;
                    _propertiesBGImage = null;

                    _mainBgColor = SystemColors.ControlDark;

                    _effectListBGImage = null;
                    _effectListBGColor = Color.White;
                    break;
                case Style.BLACK:
                    _bgColor = Color.FromArgb(64, 64, 64);
                    _menuColor = Color.DarkGray;
                    _textColor = Color.White;

                    // BLACK is the only style that assigns every image field, including the slide
                    // list image.
                    _toolbarBGImage = Resources.grad3;
                    _slideListBGImage = Resources.bg_slidelist_black;

                    _bgPropertiesColor = Color.FromArgb(247, 247, 247);
                    _propertiesBGImage = Resources.bg_prop_back;
                    _backgroundBGImage = Resources.bg_prop_back;

                    _mainBgColor = Color.FromArgb(64, 64, 64);

                    _effectListBGImage = Resources.grad_black_fond;
                    _effectListBGColor = Color.LightGray;

                    _bgSlideListColor = Color.FromArgb(64, 64, 64);
                    break;
                case Style.GRAY:
                    _bgColor = Color.FromArgb(199, 199, 199);
                    _menuColor = Color.FromArgb(240, 240, 240);
                    _textColor = SystemColors.ControlText;

                    // Copies _bgColor, so it depends on _bgColor being assigned first in this
                    // branch.
                    _bgSlideListColor = _bgColor;

                    // GRAY and BLUE do not assign _slideListBGImage, so on a first Init it stays
                    // null, and after a switch from BLACK it keeps the black image.
                    _toolbarBGImage = Resources.grad3b;

                    // Reuses _menuColor, so that assignment must stay above this line.
                    _bgPropertiesColor = _menuColor;
                    _propertiesBGImage = Resources.bg_prop_gray;
                    _backgroundBGImage = Resources.bg_prop_gray;

                    _mainBgColor = SystemColors.ControlDark;

                    _effectListBGImage = Resources.grad_gray_fond;
                    _effectListBGColor = Color.FromArgb(230, 230, 230);
                    break;
                case Style.BLUE:
                    _bgColor = Color.FromArgb(161, 184, 206);
                    _menuColor = Color.FromArgb(209, 232, 254);
                    _textColor = SystemColors.ControlText;

                    _bgSlideListColor = _bgColor;

                    _toolbarBGImage = Resources.grad3c;

                    _bgPropertiesColor = _menuColor;
                    _propertiesBGImage = Resources.bg_prop_blue;
                    _backgroundBGImage = Resources.bg_prop_blue;

                    _mainBgColor = Color.FromArgb(161, 184, 206);

                    _effectListBGImage = Resources.grad_blue_fond;
                    _effectListBGColor = Color.FromArgb(220, 236, 251);

                    break;

                // MAC uses transparent menu, properties and main colors and no images; SEToolbar
                // has no MAC case and leaves its ToolStrip defaults.
                case Style.MAC:
                    _bgColor = Color.FromArgb(140, 140, 140);
                    _menuColor = Color.Transparent;
                    _textColor = SystemColors.ControlText;

                    _bgSlideListColor = Color.FromArgb(220, 228, 234);

                    _toolbarBGImage = null;
                    _slideListBGImage = null;

                    _bgPropertiesColor = Color.Transparent;
                    _propertiesBGImage = null;

                    _mainBgColor = Color.Transparent;

                    _effectListBGImage = null;
                    // MAC sets the effect list background to plain red rather than a transparent
                    // or system color.
                    _effectListBGColor = Color.Red;
                    break;
            }
        }

        #endregion
    }
}
