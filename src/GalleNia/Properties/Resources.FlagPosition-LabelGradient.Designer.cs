namespace GalleNia.Properties {
    using System;
    
    
    internal partial class Resources {
        
        /// <summary>
        ///   Position 5.
        /// </summary>
        internal static string FlagPosition5 {
            get {
                return ResourceManager.GetString("FlagPosition5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Position 6.
        /// </summary>
        internal static string FlagPosition6 {
            get {
                return ResourceManager.GetString("FlagPosition6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Position 7.
        /// </summary>
        internal static string FlagPosition7 {
            get {
                return ResourceManager.GetString("FlagPosition7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Position 8.
        /// </summary>
        internal static string FlagPosition8 {
            get {
                return ResourceManager.GetString("FlagPosition8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Position 9.
        /// </summary>
        internal static string FlagPosition9 {
            get {
                return ResourceManager.GetString("FlagPosition9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Droit
        /// </summary>
        internal static string FlagPositionLabel {
            get {
                return ResourceManager.GetString("FlagPositionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Police
        /// </summary>
        internal static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Already installed in this presentation !
        /// </summary>
        internal static string FontCreatorAlreadyInstalled {
            get {
                return ResourceManager.GetString("FontCreatorAlreadyInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Char not supported in this font !
        /// </summary>
        internal static string FontCreatorCharNotFound {
            get {
                return ResourceManager.GetString("FontCreatorCharNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Apply
        /// </summary>
        internal static string FontCreatorConvertButton {
            get {
                return ResourceManager.GetString("FontCreatorConvertButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Font not found !
        /// </summary>
        internal static string FontCreatorErrorFontNotFound {
            get {
                return ResourceManager.GetString("FontCreatorErrorFontNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Fonts
        /// </summary>
        internal static string FontCreatorGroupFontList {
            get {
                return ResourceManager.GetString("FontCreatorGroupFontList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Preview and Options
        /// </summary>
        internal static string FontCreatorGroupPreview {
            get {
                return ResourceManager.GetString("FontCreatorGroupPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Creer ma police ...
        /// </summary>
        internal static string FontCreatorTitle {
            get {
                return ResourceManager.GetString("FontCreatorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Custom fonts are not available in the trial version of this add-on.
        /// </summary>
        internal static string FontNotAvailableInDemo1 {
            get {
                return ResourceManager.GetString("FontNotAvailableInDemo1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Please register if you want to use other fonts.
        /// </summary>
        internal static string FontNotAvailableInDemo2 {
            get {
                return ResourceManager.GetString("FontNotAvailableInDemo2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   In the girder option for text slides, only fonts installed on this computer will appear in the font list. In Animation Tab, custom fonts appear in the font list but will not be visible if they are not added locally on target computer.
        /// </summary>
        internal static string FontNotAvailableInFull1 {
            get {
                return ResourceManager.GetString("FontNotAvailableInFull1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Click on &quot;Custom Fonts&quot; button to transform any font to create a &quot;custom font&quot; you will be able to use wherever and whenever you want. 
        /// </summary>
        internal static string FontNotAvailableInFull2 {
            get {
                return ResourceManager.GetString("FontNotAvailableInFull2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Notes pour la quatrième image
        /// </summary>
        internal static string FourthPicture {
            get {
                return ResourceManager.GetString("FourthPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Changement :
        /// </summary>
        internal static string GChangeLabel {
            get {
                return ResourceManager.GetString("GChangeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gears .Net
        /// </summary>
        internal static string Gears {
            get {
                return ResourceManager.GetString("Gears", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Général
        /// </summary>
        internal static string GeneralSection {
            get {
                return ResourceManager.GetString("GeneralSection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vos images peuvent être retrouvées dans le répertoire « OpenOffice.org2/User/Gallery/Fond »
        /// </summary>
        internal static string GFX_BackTab {
            get {
                return ResourceManager.GetString("GFX_BackTab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Double-cliquez sur l&apos;image de fond pour la mettre en fond de la diapositive courante. Les images de fond sont dans &apos;OOo2/User/Gallery/Fond&apos;.
        /// </summary>
        internal static string GFX_DoubleClickImage {
            get {
                return ResourceManager.GetString("GFX_DoubleClickImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Double-cliquez sur le thème souhaité pour la mettre en fond de la diapositive courante. Les possibilités sont : soleil, orage et neige.
        /// </summary>
        internal static string GFX_DoubleClickMovie {
            get {
                return ResourceManager.GetString("GFX_DoubleClickMovie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vous pouvez aussi DRAGGER (maintenir le clic de la souris puis déplacer) les images de l&apos;aperçu vers la diapositive.
        /// </summary>
        internal static string GFX_Dragdrop {
            get {
                return ResourceManager.GetString("GFX_Dragdrop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pas d&apos;aperçu disponible.
        /// </summary>
        internal static string GFX_NoPreview {
            get {
                return ResourceManager.GetString("GFX_NoPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Impossible de charger l&apos;image d&apos;aperçu.
        /// </summary>
        internal static string GFX_UnableLoadImage {
            get {
                return ResourceManager.GetString("GFX_UnableLoadImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ghost {
            get {
                object obj = ResourceManager.GetObject("ghost", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ghost_mac {
            get {
                object obj = ResourceManager.GetObject("ghost_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Certains effets peuvent demander du temps de calcul. Si le résultat est satisfaisant, effectuez le rendu du GIF en cliquant sur le bouton &quot;Animer .GIF&quot;.
        /// </summary>
        internal static string GIFExportInfo {
            get {
                return ResourceManager.GetString("GIFExportInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Animer .GIF
        /// </summary>
        internal static string GIFExportLabel {
            get {
                return ResourceManager.GetString("GIFExportLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Export en images animées GIF
        /// </summary>
        internal static string GIFExportTitle {
            get {
                return ResourceManager.GetString("GIFExportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Flou
        /// </summary>
        internal static string GlassModeLabel {
            get {
                return ResourceManager.GetString("GlassModeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Globe {
            get {
                object obj = ResourceManager.GetObject("Globe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Additionner les tâches
        /// </summary>
        internal static string GlowMode1 {
            get {
                return ResourceManager.GetString("GlowMode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Multiplier les tâches
        /// </summary>
        internal static string GlowMode2 {
            get {
                return ResourceManager.GetString("GlowMode2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap grad_black_fond {
            get {
                object obj = ResourceManager.GetObject("grad_black_fond", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap grad_blue_fond {
            get {
                object obj = ResourceManager.GetObject("grad_blue_fond", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap grad_gray_fond {
            get {
                object obj = ResourceManager.GetObject("grad_gray_fond", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap grad3 {
            get {
                object obj = ResourceManager.GetObject("grad3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap grad3b {
            get {
                object obj = ResourceManager.GetObject("grad3b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap grad3c {
            get {
                object obj = ResourceManager.GetObject("grad3c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradient0 {
            get {
                object obj = ResourceManager.GetObject("gradient0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradient1 {
            get {
                object obj = ResourceManager.GetObject("gradient1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradient2 {
            get {
                object obj = ResourceManager.GetObject("gradient2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap gradient3 {
            get {
                object obj = ResourceManager.GetObject("gradient3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Dégradé objet
        /// </summary>
        internal static string GradientBackground {
            get {
                return ResourceManager.GetString("GradientBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap help {
            get {
                object obj = ResourceManager.GetObject("help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap help16 {
            get {
                object obj = ResourceManager.GetObject("help16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap help32 {
            get {
                object obj = ResourceManager.GetObject("help32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   High
        /// </summary>
        internal static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Horizontal
        /// </summary>
        internal static string Horizontal {
            get {
                return ResourceManager.GetString("Horizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Horizontal et Vertical
        /// </summary>
        internal static string HorizontalAndVertical {
            get {
                return ResourceManager.GetString("HorizontalAndVertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_blink {
            get {
                object obj = ResourceManager.GetObject("icon_anim_blink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_breathe {
            get {
                object obj = ResourceManager.GetObject("icon_anim_breathe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_musbass {
            get {
                object obj = ResourceManager.GetObject("icon_anim_musbass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_musicmedium {
            get {
                object obj = ResourceManager.GetObject("icon_anim_musicmedium", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_mustreble {
            get {
                object obj = ResourceManager.GetObject("icon_anim_mustreble", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_musvolume {
            get {
                object obj = ResourceManager.GetObject("icon_anim_musvolume", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_rotx {
            get {
                object obj = ResourceManager.GetObject("icon_anim_rotx", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_rotxyz {
            get {
                object obj = ResourceManager.GetObject("icon_anim_rotxyz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_roty {
            get {
                object obj = ResourceManager.GetObject("icon_anim_roty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_rotz {
            get {
                object obj = ResourceManager.GetObject("icon_anim_rotz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_shake {
            get {
                object obj = ResourceManager.GetObject("icon_anim_shake", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_sinus {
            get {
                object obj = ResourceManager.GetObject("icon_anim_sinus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_turnletter {
            get {
                object obj = ResourceManager.GetObject("icon_anim_turnletter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_turnzoomletter {
            get {
                object obj = ResourceManager.GetObject("icon_anim_turnzoomletter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_anim_zoomletter {
            get {
                object obj = ResourceManager.GetObject("icon_anim_zoomletter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_base {
            get {
                object obj = ResourceManager.GetObject("Icon_background_base", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_borealis {
            get {
                object obj = ResourceManager.GetObject("Icon_background_borealis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_bubble {
            get {
                object obj = ResourceManager.GetObject("Icon_background_bubble", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_clouds {
            get {
                object obj = ResourceManager.GetObject("Icon_background_clouds", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_equa {
            get {
                object obj = ResourceManager.GetObject("Icon_background_equa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_fullofstars {
            get {
                object obj = ResourceManager.GetObject("Icon_background_fullofstars", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_gradient {
            get {
                object obj = ResourceManager.GetObject("Icon_background_gradient", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_movingshape {
            get {
                object obj = ResourceManager.GetObject("Icon_background_movingshape", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_shape1 {
            get {
                object obj = ResourceManager.GetObject("Icon_background_shape1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_shape2 {
            get {
                object obj = ResourceManager.GetObject("Icon_background_shape2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_snow {
            get {
                object obj = ResourceManager.GetObject("Icon_background_snow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_solarsystem {
            get {
                object obj = ResourceManager.GetObject("Icon_background_solarsystem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_startunnel {
            get {
                object obj = ResourceManager.GetObject("Icon_background_startunnel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_test {
            get {
                object obj = ResourceManager.GetObject("Icon_background_test", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_tunnel {
            get {
                object obj = ResourceManager.GetObject("Icon_background_tunnel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_background_water {
            get {
                object obj = ResourceManager.GetObject("Icon_background_water", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_border {
            get {
                object obj = ResourceManager.GetObject("Icon_border", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_cube {
            get {
                object obj = ResourceManager.GetObject("icon_cube", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_101 {
            get {
                object obj = ResourceManager.GetObject("icon_trans_101", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_boing {
            get {
                object obj = ResourceManager.GetObject("icon_trans_boing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_charcol {
            get {
                object obj = ResourceManager.GetObject("icon_trans_charcol", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_charfade {
            get {
                object obj = ResourceManager.GetObject("icon_trans_charfade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_fade {
            get {
                object obj = ResourceManager.GetObject("icon_trans_fade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_fire {
            get {
                object obj = ResourceManager.GetObject("icon_trans_fire", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_frombottom {
            get {
                object obj = ResourceManager.GetObject("icon_trans_frombottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_fromleft {
            get {
                object obj = ResourceManager.GetObject("icon_trans_fromleft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_fromright {
            get {
                object obj = ResourceManager.GetObject("icon_trans_fromright", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_fromtop {
            get {
                object obj = ResourceManager.GetObject("icon_trans_fromtop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_none {
            get {
                object obj = ResourceManager.GetObject("icon_trans_none", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_rotate {
            get {
                object obj = ResourceManager.GetObject("icon_trans_rotate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_sparks {
            get {
                object obj = ResourceManager.GetObject("icon_trans_sparks", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_stars {
            get {
                object obj = ResourceManager.GetObject("icon_trans_stars", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_tobottom {
            get {
                object obj = ResourceManager.GetObject("icon_trans_tobottom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_toleft {
            get {
                object obj = ResourceManager.GetObject("icon_trans_toleft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_toright {
            get {
                object obj = ResourceManager.GetObject("icon_trans_toright", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_trans_totop {
            get {
                object obj = ResourceManager.GetObject("icon_trans_totop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_transition {
            get {
                object obj = ResourceManager.GetObject("icon_transition", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_transition_24 {
            get {
                object obj = ResourceManager.GetObject("icon_transition_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_3dhorz {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_3dhorz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_3drot1 {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_3drot1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_3drot2 {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_3drot2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_3dvert {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_3dvert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_3dwin {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_3dwin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_transition_abc {
            get {
                object obj = ResourceManager.GetObject("icon_transition_abc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_blur {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_blur", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_cube {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_cube", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_door {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_door", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_explosion {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_explosion", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_fade {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_fade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_falldown {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_falldown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_flippage {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_flippage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_glass {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_glass", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_glow {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_glow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_grayscale {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_grayscale", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_melt {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_melt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_nextpage {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_nextpage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_none {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_none", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_panning {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_panning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_paperroll {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_paperroll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_scissors {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_scissors", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_sparks {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_sparks", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_television {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_television", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap icon_transition_textnoorder {
            get {
                object obj = ResourceManager.GetObject("icon_transition_textnoorder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_tilealpha {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_tilealpha", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_tilepattern {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_tilepattern", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_windowsblin {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_windowsblin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Icon_transition_youtube {
            get {
                object obj = ResourceManager.GetObject("Icon_transition_youtube", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap image {
            get {
                object obj = ResourceManager.GetObject("image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Image entière non redimensionnée
        /// </summary>
        internal static string ImageCheckBoxLabel {
            get {
                return ResourceManager.GetString("ImageCheckBoxLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Redimensionner l\&apos;image comme ceci :
        /// </summary>
        internal static string ImageGBLabel {
            get {
                return ResourceManager.GetString("ImageGBLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageicon {
            get {
                object obj = ResourceManager.GetObject("imageicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Image extérieure :
        /// </summary>
        internal static string ImageLabel {
            get {
                return ResourceManager.GetString("ImageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageMode01 {
            get {
                object obj = ResourceManager.GetObject("imageMode01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageMode11 {
            get {
                object obj = ResourceManager.GetObject("imageMode11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageMode21 {
            get {
                object obj = ResourceManager.GetObject("imageMode21", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageMode31 {
            get {
                object obj = ResourceManager.GetObject("imageMode31", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageMode41 {
            get {
                object obj = ResourceManager.GetObject("imageMode41", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageMode51 {
            get {
                object obj = ResourceManager.GetObject("imageMode51", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageMode61 {
            get {
                object obj = ResourceManager.GetObject("imageMode61", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageMode71 {
            get {
                object obj = ResourceManager.GetObject("imageMode71", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageMode81 {
            get {
                object obj = ResourceManager.GetObject("imageMode81", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap imageMode91 {
            get {
                object obj = ResourceManager.GetObject("imageMode91", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Nom du fichier image :
        /// </summary>
        internal static string imageNameLabel {
            get {
                return ResourceManager.GetString("imageNameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Infini:
        /// </summary>
        internal static string InfiniteLabel {
            get {
                return ResourceManager.GetString("InfiniteLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Infini
        /// </summary>
        internal static string Infinity {
            get {
                return ResourceManager.GetString("Infinity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Canal Alpha (x/100):
        /// </summary>
        internal static string InitialAlphaLabel {
            get {
                return ResourceManager.GetString("InitialAlphaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Couleur d&apos;initialisation :
        /// </summary>
        internal static string InitialColorLabel {
            get {
                return ResourceManager.GetString("InitialColorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Transitions initiales
        /// </summary>
        internal static string InitialTransitionTitle {
            get {
                return ResourceManager.GetString("InitialTransitionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Angle intérieur
        /// </summary>
        internal static string InnerAngle {
            get {
                return ResourceManager.GetString("InnerAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Version d&apos;évaluation
        /// </summary>
        internal static string InTrialVersion {
            get {
                return ResourceManager.GetString("InTrialVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Inverser
        /// </summary>
        internal static string InvertLabel {
            get {
                return ResourceManager.GetString("InvertLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Italique
        /// </summary>
        internal static string Italic {
            get {
                return ResourceManager.GetString("Italic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap italic1 {
            get {
                object obj = ResourceManager.GetObject("italic1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   SOIT l&apos;image intègre l&apos;objet dans ses limites, soit l&apos;objet intègre l&apos;image dans ses limites.
        /// </summary>
        internal static string KenBurnsMode0 {
            get {
                return ResourceManager.GetString("KenBurnsMode0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SOIT l&apos;objet intègre l&apos;image dans ses limites, quitte a sortir de l&apos;écran.
        /// </summary>
        internal static string KenBurnsMode1 {
            get {
                return ResourceManager.GetString("KenBurnsMode1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   SOIT l&apos;image remplit les limites de l&apos;objet , quitte a sortir de ses limites.
        /// </summary>
        internal static string KenBurnsMode2 {
            get {
                return ResourceManager.GetString("KenBurnsMode2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ordre aléatoire des mouvements : 
        /// </summary>
        internal static string KenBurnsMode3 {
            get {
                return ResourceManager.GetString("KenBurnsMode3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap kpersonalizer {
            get {
                object obj = ResourceManager.GetObject("kpersonalizer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Atténuation et accélération
        /// </summary>
        internal static string labelAnimEffect {
            get {
                return ResourceManager.GetString("labelAnimEffect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Objet
        /// </summary>
        internal static string LabelGradientObject {
            get {
                return ResourceManager.GetString("LabelGradientObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Diapositive
        /// </summary>
        internal static string LabelGradientSlide {
            get {
                return ResourceManager.GetString("LabelGradientSlide", resourceCulture);
            }
        }
    }
}
