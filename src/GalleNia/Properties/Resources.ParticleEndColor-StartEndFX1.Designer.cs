namespace GalleNia.Properties {
    internal partial class Resources {
        
        internal static string ParticleEndColorLabel {
            get {
                return ResourceManager.GetString("ParticleEndColorLabel", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Background {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Background", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Color {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Color", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Emitter1 {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Emitter1", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Emitter2 {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Emitter2", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Emitter3 {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Emitter3", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Emitter4 {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Emitter4", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Emitter5 {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Emitter5", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Image {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Image", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Others {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Others", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Physics {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Physics", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Rotation {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Rotation", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Size {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Size", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_Speed {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_Speed", resourceCulture);
            }
        }
        
        internal static string ParticleEx_Tree_StartPos {
            get {
                return ResourceManager.GetString("ParticleEx_Tree_StartPos", resourceCulture);
            }
        }
        
        internal static string ParticleInitialSizeLabel {
            get {
                return ResourceManager.GetString("ParticleInitialSizeLabel", resourceCulture);
            }
        }
        
        internal static string ParticleMaxSizeLabel {
            get {
                return ResourceManager.GetString("ParticleMaxSizeLabel", resourceCulture);
            }
        }
        
        internal static string ParticleOtherBlend {
            get {
                return ResourceManager.GetString("ParticleOtherBlend", resourceCulture);
            }
        }
        
        internal static string ParticleOtherBlend0 {
            get {
                return ResourceManager.GetString("ParticleOtherBlend0", resourceCulture);
            }
        }
        
        internal static string ParticleOtherBlend1 {
            get {
                return ResourceManager.GetString("ParticleOtherBlend1", resourceCulture);
            }
        }
        
        internal static string ParticleOtherNearCamera {
            get {
                return ResourceManager.GetString("ParticleOtherNearCamera", resourceCulture);
            }
        }
        
        internal static string ParticleOtherPulsation {
            get {
                return ResourceManager.GetString("ParticleOtherPulsation", resourceCulture);
            }
        }
        
        internal static string ParticlePhysicsElasticity {
            get {
                return ResourceManager.GetString("ParticlePhysicsElasticity", resourceCulture);
            }
        }
        
        internal static string ParticlePhysicsGroundHeight {
            get {
                return ResourceManager.GetString("ParticlePhysicsGroundHeight", resourceCulture);
            }
        }
        
        internal static string ParticlePhysicsLifetime {
            get {
                return ResourceManager.GetString("ParticlePhysicsLifetime", resourceCulture);
            }
        }
        
        internal static string PArticlePhysicsMaxBounce {
            get {
                return ResourceManager.GetString("PArticlePhysicsMaxBounce", resourceCulture);
            }
        }
        
        internal static string ParticlePhysicsWeight {
            get {
                return ResourceManager.GetString("ParticlePhysicsWeight", resourceCulture);
            }
        }
        
        internal static string ParticlePhysicsWeightVariation {
            get {
                return ResourceManager.GetString("ParticlePhysicsWeightVariation", resourceCulture);
            }
        }
        
        internal static string ParticleRotationCircularMotion {
            get {
                return ResourceManager.GetString("ParticleRotationCircularMotion", resourceCulture);
            }
        }
        
        internal static string ParticleRotationHorizontalAlign {
            get {
                return ResourceManager.GetString("ParticleRotationHorizontalAlign", resourceCulture);
            }
        }
        
        internal static string ParticleRotationHorizontalAlign0 {
            get {
                return ResourceManager.GetString("ParticleRotationHorizontalAlign0", resourceCulture);
            }
        }
        
        internal static string ParticleRotationHorizontalAlign1 {
            get {
                return ResourceManager.GetString("ParticleRotationHorizontalAlign1", resourceCulture);
            }
        }
        
        internal static string ParticleRotationMode {
            get {
                return ResourceManager.GetString("ParticleRotationMode", resourceCulture);
            }
        }
        
        internal static string ParticleRotationMode0 {
            get {
                return ResourceManager.GetString("ParticleRotationMode0", resourceCulture);
            }
        }
        
        internal static string ParticleRotationMode1 {
            get {
                return ResourceManager.GetString("ParticleRotationMode1", resourceCulture);
            }
        }
        
        internal static string ParticleRotationMode2 {
            get {
                return ResourceManager.GetString("ParticleRotationMode2", resourceCulture);
            }
        }
        
        internal static string ParticleRotationValue {
            get {
                return ResourceManager.GetString("ParticleRotationValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap particles_ds_preview {
            get {
                object obj = ResourceManager.GetObject("particles_ds_preview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ParticlesH {
            get {
                return ResourceManager.GetString("ParticlesH", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedChangeLabel {
            get {
                return ResourceManager.GetString("ParticleSpeedChangeLabel", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedLabel {
            get {
                return ResourceManager.GetString("ParticleSpeedLabel", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedRandomX {
            get {
                return ResourceManager.GetString("ParticleSpeedRandomX", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedRandomY {
            get {
                return ResourceManager.GetString("ParticleSpeedRandomY", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedRandomZ {
            get {
                return ResourceManager.GetString("ParticleSpeedRandomZ", resourceCulture);
            }
        }
        
        internal static string ParticleSpeedVariationLabel {
            get {
                return ResourceManager.GetString("ParticleSpeedVariationLabel", resourceCulture);
            }
        }
        
        internal static string ParticleStartColorLabel {
            get {
                return ResourceManager.GetString("ParticleStartColorLabel", resourceCulture);
            }
        }
        
        internal static string ParticlesV {
            get {
                return ResourceManager.GetString("ParticlesV", resourceCulture);
            }
        }
        
        internal static string ParticleType_Bubble {
            get {
                return ResourceManager.GetString("ParticleType_Bubble", resourceCulture);
            }
        }
        
        internal static string ParticleType_Flare {
            get {
                return ResourceManager.GetString("ParticleType_Flare", resourceCulture);
            }
        }
        
        internal static string ParticleType_Flare2 {
            get {
                return ResourceManager.GetString("ParticleType_Flare2", resourceCulture);
            }
        }
        
        internal static string ParticleType_Flare3 {
            get {
                return ResourceManager.GetString("ParticleType_Flare3", resourceCulture);
            }
        }
        
        internal static string ParticleType_Flare4 {
            get {
                return ResourceManager.GetString("ParticleType_Flare4", resourceCulture);
            }
        }
        
        internal static string ParticleType_Heart {
            get {
                return ResourceManager.GetString("ParticleType_Heart", resourceCulture);
            }
        }
        
        internal static string ParticleType_Line {
            get {
                return ResourceManager.GetString("ParticleType_Line", resourceCulture);
            }
        }
        
        internal static string ParticleType_Line2 {
            get {
                return ResourceManager.GetString("ParticleType_Line2", resourceCulture);
            }
        }
        
        internal static string ParticleType_Ring {
            get {
                return ResourceManager.GetString("ParticleType_Ring", resourceCulture);
            }
        }
        
        internal static string ParticleType_Smoke1 {
            get {
                return ResourceManager.GetString("ParticleType_Smoke1", resourceCulture);
            }
        }
        
        internal static string ParticleType_Smoke2 {
            get {
                return ResourceManager.GetString("ParticleType_Smoke2", resourceCulture);
            }
        }
        
        internal static string ParticleType_Snowflake {
            get {
                return ResourceManager.GetString("ParticleType_Snowflake", resourceCulture);
            }
        }
        
        internal static string ParticleType_Snowflake2 {
            get {
                return ResourceManager.GetString("ParticleType_Snowflake2", resourceCulture);
            }
        }
        
        internal static string ParticleType_Splash {
            get {
                return ResourceManager.GetString("ParticleType_Splash", resourceCulture);
            }
        }
        
        internal static string ParticleType_Star {
            get {
                return ResourceManager.GetString("ParticleType_Star", resourceCulture);
            }
        }
        
        internal static string ParticleVariationSizeLabel {
            get {
                return ResourceManager.GetString("ParticleVariationSizeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap password16 {
            get {
                object obj = ResourceManager.GetObject("password16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        internal static string PlanetEarth {
            get {
                return ResourceManager.GetString("PlanetEarth", resourceCulture);
            }
        }
        
        internal static string PlanetJupiter {
            get {
                return ResourceManager.GetString("PlanetJupiter", resourceCulture);
            }
        }
        
        internal static string PlanetLabel {
            get {
                return ResourceManager.GetString("PlanetLabel", resourceCulture);
            }
        }
        
        internal static string PlanetMars {
            get {
                return ResourceManager.GetString("PlanetMars", resourceCulture);
            }
        }
        
        internal static string PlanetMercury {
            get {
                return ResourceManager.GetString("PlanetMercury", resourceCulture);
            }
        }
        
        internal static string PlanetNeptun {
            get {
                return ResourceManager.GetString("PlanetNeptun", resourceCulture);
            }
        }
        
        internal static string PlanetPluto {
            get {
                return ResourceManager.GetString("PlanetPluto", resourceCulture);
            }
        }
        
        internal static string PlanetSaturn {
            get {
                return ResourceManager.GetString("PlanetSaturn", resourceCulture);
            }
        }
        
        internal static string PlanetUranus {
            get {
                return ResourceManager.GetString("PlanetUranus", resourceCulture);
            }
        }
        
        internal static string PlanetVenus {
            get {
                return ResourceManager.GetString("PlanetVenus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap player_one16 {
            get {
                object obj = ResourceManager.GetObject("player_one16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap player_play16 {
            get {
                object obj = ResourceManager.GetObject("player_play16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PPExportSuccess {
            get {
                return ResourceManager.GetString("PPExportSuccess", resourceCulture);
            }
        }
        
        internal static string PPImportSlideNumber {
            get {
                return ResourceManager.GetString("PPImportSlideNumber", resourceCulture);
            }
        }
        
        internal static string PPMovieNotAvailable {
            get {
                return ResourceManager.GetString("PPMovieNotAvailable", resourceCulture);
            }
        }
        
        internal static string PPNotAvailable {
            get {
                return ResourceManager.GetString("PPNotAvailable", resourceCulture);
            }
        }
        
        internal static string PPTitleExport {
            get {
                return ResourceManager.GetString("PPTitleExport", resourceCulture);
            }
        }
        
        internal static string PPTitleImport {
            get {
                return ResourceManager.GetString("PPTitleImport", resourceCulture);
            }
        }
        
        internal static string PPTrialProWarning {
            get {
                return ResourceManager.GetString("PPTrialProWarning", resourceCulture);
            }
        }
        
        internal static string previewBrowserLabel {
            get {
                return ResourceManager.GetString("previewBrowserLabel", resourceCulture);
            }
        }
        
        internal static string previewLabel {
            get {
                return ResourceManager.GetString("previewLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap printer16 {
            get {
                object obj = ResourceManager.GetObject("printer16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap printer64 {
            get {
                object obj = ResourceManager.GetObject("printer64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PrintHandout {
            get {
                return ResourceManager.GetString("PrintHandout", resourceCulture);
            }
        }
        
        internal static string PrintHandoutNote {
            get {
                return ResourceManager.GetString("PrintHandoutNote", resourceCulture);
            }
        }
        
        internal static string PrintMenu {
            get {
                return ResourceManager.GetString("PrintMenu", resourceCulture);
            }
        }
        
        internal static string PrintPage {
            get {
                return ResourceManager.GetString("PrintPage", resourceCulture);
            }
        }
        
        internal static string PrintPagePreview {
            get {
                return ResourceManager.GetString("PrintPagePreview", resourceCulture);
            }
        }
        
        internal static string PrintPageSetup {
            get {
                return ResourceManager.GetString("PrintPageSetup", resourceCulture);
            }
        }
        
        internal static string PrintSlide {
            get {
                return ResourceManager.GetString("PrintSlide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap pro {
            get {
                object obj = ResourceManager.GetObject("pro", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RandomMovesCheck1 {
            get {
                return ResourceManager.GetString("RandomMovesCheck1", resourceCulture);
            }
        }
        
        internal static string RandomMovesCheck2 {
            get {
                return ResourceManager.GetString("RandomMovesCheck2", resourceCulture);
            }
        }
        
        internal static string Ratio_1610 {
            get {
                return ResourceManager.GetString("Ratio_1610", resourceCulture);
            }
        }
        
        internal static string Ratio_169 {
            get {
                return ResourceManager.GetString("Ratio_169", resourceCulture);
            }
        }
        
        internal static string Ratio_43 {
            get {
                return ResourceManager.GetString("Ratio_43", resourceCulture);
            }
        }
        
        internal static string Ratio_Custom {
            get {
                return ResourceManager.GetString("Ratio_Custom", resourceCulture);
            }
        }
        
        internal static string Ratio_CustomLabel {
            get {
                return ResourceManager.GetString("Ratio_CustomLabel", resourceCulture);
            }
        }
        
        internal static string Ratio_TitleOptions {
            get {
                return ResourceManager.GetString("Ratio_TitleOptions", resourceCulture);
            }
        }
        
        internal static string Ratio_TitleSettings {
            get {
                return ResourceManager.GetString("Ratio_TitleSettings", resourceCulture);
            }
        }
        
        internal static string RatioAuto {
            get {
                return ResourceManager.GetString("RatioAuto", resourceCulture);
            }
        }
        
        internal static string RChangeLabel {
            get {
                return ResourceManager.GetString("RChangeLabel", resourceCulture);
            }
        }
        
        internal static string Rectangle {
            get {
                return ResourceManager.GetString("Rectangle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap redo {
            get {
                object obj = ResourceManager.GetObject("redo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Reflection {
            get {
                return ResourceManager.GetString("Reflection", resourceCulture);
            }
        }
        
        internal static string RefreshingThumbnails {
            get {
                return ResourceManager.GetString("RefreshingThumbnails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap right_text {
            get {
                object obj = ResourceManager.GetObject("right_text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string RightFast {
            get {
                return ResourceManager.GetString("RightFast", resourceCulture);
            }
        }
        
        internal static string RightSlow {
            get {
                return ResourceManager.GetString("RightSlow", resourceCulture);
            }
        }
        
        internal static string RightVeryFast {
            get {
                return ResourceManager.GetString("RightVeryFast", resourceCulture);
            }
        }
        
        internal static string RightVerySlow {
            get {
                return ResourceManager.GetString("RightVerySlow", resourceCulture);
            }
        }
        
        internal static string RippleLabel {
            get {
                return ResourceManager.GetString("RippleLabel", resourceCulture);
            }
        }
        
        internal static string RotateLabel {
            get {
                return ResourceManager.GetString("RotateLabel", resourceCulture);
            }
        }
        
        internal static string RotateSpeedLabel {
            get {
                return ResourceManager.GetString("RotateSpeedLabel", resourceCulture);
            }
        }
        
        internal static string SaveAccessDenied {
            get {
                return ResourceManager.GetString("SaveAccessDenied", resourceCulture);
            }
        }
        
        internal static string ScaleLabel {
            get {
                return ResourceManager.GetString("ScaleLabel", resourceCulture);
            }
        }
        
        internal static string ScaleProperty {
            get {
                return ResourceManager.GetString("ScaleProperty", resourceCulture);
            }
        }
        
        internal static string SecondColorLabel {
            get {
                return ResourceManager.GetString("SecondColorLabel", resourceCulture);
            }
        }
        
        internal static string SecondPicture {
            get {
                return ResourceManager.GetString("SecondPicture", resourceCulture);
            }
        }
        
        internal static string SecondsLabel {
            get {
                return ResourceManager.GetString("SecondsLabel", resourceCulture);
            }
        }
        
        internal static string SEFLoading {
            get {
                return ResourceManager.GetString("SEFLoading", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_EnterLabel {
            get {
                return ResourceManager.GetString("SerialNumberDialog_EnterLabel", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_LinkLabel {
            get {
                return ResourceManager.GetString("SerialNumberDialog_LinkLabel", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_QuitButton {
            get {
                return ResourceManager.GetString("SerialNumberDialog_QuitButton", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_RegisterButton {
            get {
                return ResourceManager.GetString("SerialNumberDialog_RegisterButton", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_SerialLabel {
            get {
                return ResourceManager.GetString("SerialNumberDialog_SerialLabel", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_SubTitleLabel {
            get {
                return ResourceManager.GetString("SerialNumberDialog_SubTitleLabel", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_Title {
            get {
                return ResourceManager.GetString("SerialNumberDialog_Title", resourceCulture);
            }
        }
        
        internal static string SerialNumberDialog_TitleLabel {
            get {
                return ResourceManager.GetString("SerialNumberDialog_TitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap settings_export {
            get {
                object obj = ResourceManager.GetObject("settings_export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap settings_global {
            get {
                object obj = ResourceManager.GetObject("settings_global", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap settings_movie {
            get {
                object obj = ResourceManager.GetObject("settings_movie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap settings_music {
            get {
                object obj = ResourceManager.GetObject("settings_music", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SettingsClickTagRadioClickTag {
            get {
                return ResourceManager.GetString("SettingsClickTagRadioClickTag", resourceCulture);
            }
        }
        
        internal static string SettingsClickTagUrl {
            get {
                return ResourceManager.GetString("SettingsClickTagUrl", resourceCulture);
            }
        }
        
        internal static string SettingsClickTagUrlExample {
            get {
                return ResourceManager.GetString("SettingsClickTagUrlExample", resourceCulture);
            }
        }
        
        internal static string SettingsFPS {
            get {
                return ResourceManager.GetString("SettingsFPS", resourceCulture);
            }
        }
        
        internal static string SettingsHeight {
            get {
                return ResourceManager.GetString("SettingsHeight", resourceCulture);
            }
        }
        
        internal static string SettingsMSClickTagRadioClickTag {
            get {
                return ResourceManager.GetString("SettingsMSClickTagRadioClickTag", resourceCulture);
            }
        }
        
        internal static string SettingsWidth {
            get {
                return ResourceManager.GetString("SettingsWidth", resourceCulture);
            }
        }
        
        internal static string Shadow {
            get {
                return ResourceManager.GetString("Shadow", resourceCulture);
            }
        }
        
        internal static string ShapeColor {
            get {
                return ResourceManager.GetString("ShapeColor", resourceCulture);
            }
        }
        
        internal static string ShapeLabel {
            get {
                return ResourceManager.GetString("ShapeLabel", resourceCulture);
            }
        }
        
        internal static string SixthPicture {
            get {
                return ResourceManager.GetString("SixthPicture", resourceCulture);
            }
        }
        
        internal static string SizeLabel {
            get {
                return ResourceManager.GetString("SizeLabel", resourceCulture);
            }
        }
        
        internal static string SizeProperty {
            get {
                return ResourceManager.GetString("SizeProperty", resourceCulture);
            }
        }
        
        internal static string Slide {
            get {
                return ResourceManager.GetString("Slide", resourceCulture);
            }
        }
        
        internal static string SlideContextMenuDelete {
            get {
                return ResourceManager.GetString("SlideContextMenuDelete", resourceCulture);
            }
        }
        
        internal static string SlideContextMenuDuplicate {
            get {
                return ResourceManager.GetString("SlideContextMenuDuplicate", resourceCulture);
            }
        }
        
        internal static string SlideContextMenuMoveDown {
            get {
                return ResourceManager.GetString("SlideContextMenuMoveDown", resourceCulture);
            }
        }
        
        internal static string SlideContextMenuMoveUp {
            get {
                return ResourceManager.GetString("SlideContextMenuMoveUp", resourceCulture);
            }
        }
        
        internal static string Slow {
            get {
                return ResourceManager.GetString("Slow", resourceCulture);
            }
        }
        
        internal static string SmallSize {
            get {
                return ResourceManager.GetString("SmallSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sound {
            get {
                object obj = ResourceManager.GetObject("sound", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sound24 {
            get {
                object obj = ResourceManager.GetObject("sound24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap sound48 {
            get {
                object obj = ResourceManager.GetObject("sound48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string SpeedLabel {
            get {
                return ResourceManager.GetString("SpeedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap splash {
            get {
                object obj = ResourceManager.GetObject("splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Star {
            get {
                return ResourceManager.GetString("Star", resourceCulture);
            }
        }
        
        internal static string Star2 {
            get {
                return ResourceManager.GetString("Star2", resourceCulture);
            }
        }
        
        internal static string StartEffect {
            get {
                return ResourceManager.GetString("StartEffect", resourceCulture);
            }
        }
        
        internal static string StartEndFX100 {
            get {
                return ResourceManager.GetString("StartEndFX100", resourceCulture);
            }
        }
        
        internal static string StartEndFX101 {
            get {
                return ResourceManager.GetString("StartEndFX101", resourceCulture);
            }
        }
        
        internal static string StartEndFX102 {
            get {
                return ResourceManager.GetString("StartEndFX102", resourceCulture);
            }
        }
        
        internal static string StartEndFX103 {
            get {
                return ResourceManager.GetString("StartEndFX103", resourceCulture);
            }
        }
        
        internal static string StartEndFX104 {
            get {
                return ResourceManager.GetString("StartEndFX104", resourceCulture);
            }
        }
    }
}
