namespace GalleNia.Properties {
    internal partial class Resources {
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Height:.
        /// </summary>
        internal static string WaveHeightLabel {
            get {
                return ResourceManager.GetString("WaveHeightLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à White.
        /// </summary>
        internal static string White {
            get {
                return ResourceManager.GetString("White", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Enter your name then press Activation. You can not enter your name in a OEM version..
        /// </summary>
        internal static string WrongSerial_1 {
            get {
                return ResourceManager.GetString("WrongSerial_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cannot activate. Please verify your serial key and your name, then try again..
        /// </summary>
        internal static string WrongSerial_2 {
            get {
                return ResourceManager.GetString("WrongSerial_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à X:.
        /// </summary>
        internal static string XProperty {
            get {
                return ResourceManager.GetString("XProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Yes.
        /// </summary>
        internal static string YesButton {
            get {
                return ResourceManager.GetString("YesButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Y:.
        /// </summary>
        internal static string YProperty {
            get {
                return ResourceManager.GetString("YProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zoom.
        /// </summary>
        internal static string Zoom {
            get {
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_1x_off {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_1x_off_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_off_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_1x_on {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_1x_on_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_on_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_1x_over {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_1x_over_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_1x_over_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_2x_off {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_2x_off_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_off_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_2x_on {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_2x_on_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_on_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_2x_over {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_2x_over_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_2x_over_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_4x_off {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_4x_off_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_off_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_4x_on {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_4x_on_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_on_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_4x_over {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_4x_over_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_over_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_auto_off {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_auto_off_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_off_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_auto_on {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_auto_on_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_on_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_auto_over {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap zoom_auto_over_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_over_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à video.
        /// </summary>
        internal static string ZoomMovie {
            get {
                return ResourceManager.GetString("ZoomMovie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1 side.
        /// </summary>
        internal static string ZoomTransitionMode0 {
            get {
                return ResourceManager.GetString("ZoomTransitionMode0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 2 sides.
        /// </summary>
        internal static string ZoomTransitionMode1 {
            get {
                return ResourceManager.GetString("ZoomTransitionMode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 3 up (no overlap).
        /// </summary>
        internal static string ZoomTransitionMode2 {
            get {
                return ResourceManager.GetString("ZoomTransitionMode2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 3 up.
        /// </summary>
        internal static string ZoomTransitionMode3 {
            get {
                return ResourceManager.GetString("ZoomTransitionMode3", resourceCulture);
            }
        }
    }
}
