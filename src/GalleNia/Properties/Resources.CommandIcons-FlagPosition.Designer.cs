namespace GalleNia.Properties {
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    internal partial class Resources {
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_font3d_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_font3d_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_font3d_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_font3d_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_font3d_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_font3d_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_image_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_image_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_image_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_image_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_image_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_image_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_image_on_mac {
            get {
                object obj = ResourceManager.GetObject("command_icon_image_on_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_movie_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_movie_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_movie_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_movie_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap command_icon_movie_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_movie_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ContextMenuCustomize {
            get {
                return ResourceManager.GetString("ContextMenuCustomize", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation {
            get {
                return ResourceManager.GetString("ContextMenuRotation", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation1 {
            get {
                return ResourceManager.GetString("ContextMenuRotation1", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation2 {
            get {
                return ResourceManager.GetString("ContextMenuRotation2", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation3 {
            get {
                return ResourceManager.GetString("ContextMenuRotation3", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation4 {
            get {
                return ResourceManager.GetString("ContextMenuRotation4", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation5 {
            get {
                return ResourceManager.GetString("ContextMenuRotation5", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation6 {
            get {
                return ResourceManager.GetString("ContextMenuRotation6", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation7 {
            get {
                return ResourceManager.GetString("ContextMenuRotation7", resourceCulture);
            }
        }
        
        internal static string ContextMenuRotation8 {
            get {
                return ResourceManager.GetString("ContextMenuRotation8", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale {
            get {
                return ResourceManager.GetString("ContextMenuScale", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale0 {
            get {
                return ResourceManager.GetString("ContextMenuScale0", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale1 {
            get {
                return ResourceManager.GetString("ContextMenuScale1", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale2 {
            get {
                return ResourceManager.GetString("ContextMenuScale2", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale3 {
            get {
                return ResourceManager.GetString("ContextMenuScale3", resourceCulture);
            }
        }
        
        internal static string ContextMenuScale4 {
            get {
                return ResourceManager.GetString("ContextMenuScale4", resourceCulture);
            }
        }
        
        internal static string ContextMenuToBack {
            get {
                return ResourceManager.GetString("ContextMenuToBack", resourceCulture);
            }
        }
        
        internal static string ContextMenuToFront {
            get {
                return ResourceManager.GetString("ContextMenuToFront", resourceCulture);
            }
        }
        
        internal static string ConversionErrorConversion1 {
            get {
                return ResourceManager.GetString("ConversionErrorConversion1", resourceCulture);
            }
        }
        
        internal static string ConversionErrorConversion2 {
            get {
                return ResourceManager.GetString("ConversionErrorConversion2", resourceCulture);
            }
        }
        
        internal static string ConversionErrorConversion3 {
            get {
                return ResourceManager.GetString("ConversionErrorConversion3", resourceCulture);
            }
        }
        
        internal static string ConversionErrorTitle {
            get {
                return ResourceManager.GetString("ConversionErrorTitle", resourceCulture);
            }
        }
        
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        internal static string CornerLabel {
            get {
                return ResourceManager.GetString("CornerLabel", resourceCulture);
            }
        }
        
        internal static string CorrectSerial_1 {
            get {
                return ResourceManager.GetString("CorrectSerial_1", resourceCulture);
            }
        }
        
        internal static string CorrectSerial_2 {
            get {
                return ResourceManager.GetString("CorrectSerial_2", resourceCulture);
            }
        }
        
        internal static string CorrectSerial_2_Banner {
            get {
                return ResourceManager.GetString("CorrectSerial_2_Banner", resourceCulture);
            }
        }
        
        internal static string CorrectSerialPro_1 {
            get {
                return ResourceManager.GetString("CorrectSerialPro_1", resourceCulture);
            }
        }
        
        internal static string CorrectSerialPro_2 {
            get {
                return ResourceManager.GetString("CorrectSerialPro_2", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFile {
            get {
                return ResourceManager.GetString("CorruptedSefFile", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFileBackupButton {
            get {
                return ResourceManager.GetString("CorruptedSefFileBackupButton", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFileBackupText {
            get {
                return ResourceManager.GetString("CorruptedSefFileBackupText", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFileBackupTextLast {
            get {
                return ResourceManager.GetString("CorruptedSefFileBackupTextLast", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFileBackupTitle {
            get {
                return ResourceManager.GetString("CorruptedSefFileBackupTitle", resourceCulture);
            }
        }
        
        internal static string CorruptedSefFileTitle {
            get {
                return ResourceManager.GetString("CorruptedSefFileTitle", resourceCulture);
            }
        }
        
        internal static string CreatingSlides {
            get {
                return ResourceManager.GetString("CreatingSlides", resourceCulture);
            }
        }
        
        internal static string Cube {
            get {
                return ResourceManager.GetString("Cube", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cube_icon {
            get {
                object obj = ResourceManager.GetObject("cube_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap cube_preview {
            get {
                object obj = ResourceManager.GetObject("cube_preview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CubeAnimEffectSettingsFace {
            get {
                return ResourceManager.GetString("CubeAnimEffectSettingsFace", resourceCulture);
            }
        }
        
        internal static string CubeAnimEffectSettingsTitle {
            get {
                return ResourceManager.GetString("CubeAnimEffectSettingsTitle", resourceCulture);
            }
        }
        
        internal static string CubeColor {
            get {
                return ResourceManager.GetString("CubeColor", resourceCulture);
            }
        }
        
        internal static string CubeTransparency {
            get {
                return ResourceManager.GetString("CubeTransparency", resourceCulture);
            }
        }
        
        internal static string CustomColor {
            get {
                return ResourceManager.GetString("CustomColor", resourceCulture);
            }
        }
        
        internal static string Customize {
            get {
                return ResourceManager.GetString("Customize", resourceCulture);
            }
        }
        
        internal static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap decrypted {
            get {
                object obj = ResourceManager.GetObject("decrypted", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap decrypted_small {
            get {
                object obj = ResourceManager.GetObject("decrypted_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_image {
            get {
                object obj = ResourceManager.GetObject("default_image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap default_movie {
            get {
                object obj = ResourceManager.GetObject("default_movie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Delay {
            get {
                return ResourceManager.GetString("Delay", resourceCulture);
            }
        }
        
        internal static string DelayPropertiesClick {
            get {
                return ResourceManager.GetString("DelayPropertiesClick", resourceCulture);
            }
        }
        
        internal static string DelayPropertiesOrder {
            get {
                return ResourceManager.GetString("DelayPropertiesOrder", resourceCulture);
            }
        }
        
        internal static string DelayPropertiesTime {
            get {
                return ResourceManager.GetString("DelayPropertiesTime", resourceCulture);
            }
        }
        
        internal static string deleteObjectButtonLabel {
            get {
                return ResourceManager.GetString("deleteObjectButtonLabel", resourceCulture);
            }
        }
        
        internal static string DemoVersionNoMoreThan3Slides_1 {
            get {
                return ResourceManager.GetString("DemoVersionNoMoreThan3Slides_1", resourceCulture);
            }
        }
        
        internal static string DemoVersionNoMoreThan3Slides_2 {
            get {
                return ResourceManager.GetString("DemoVersionNoMoreThan3Slides_2", resourceCulture);
            }
        }
        
        internal static string Diamond {
            get {
                return ResourceManager.GetString("Diamond", resourceCulture);
            }
        }
        
        internal static string DirectionLabel {
            get {
                return ResourceManager.GetString("DirectionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap documentinfo {
            get {
                object obj = ResourceManager.GetObject("documentinfo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DotRing {
            get {
                return ResourceManager.GetString("DotRing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap down_slide {
            get {
                object obj = ResourceManager.GetObject("down_slide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DownloadMoreBackground {
            get {
                return ResourceManager.GetString("DownloadMoreBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap dragdrop {
            get {
                object obj = ResourceManager.GetObject("dragdrop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        internal static string DurationLabel {
            get {
                return ResourceManager.GetString("DurationLabel", resourceCulture);
            }
        }
        
        internal static string EaseBounce {
            get {
                return ResourceManager.GetString("EaseBounce", resourceCulture);
            }
        }
        
        internal static string EaseEasingOut {
            get {
                return ResourceManager.GetString("EaseEasingOut", resourceCulture);
            }
        }
        
        internal static string EaseElastic {
            get {
                return ResourceManager.GetString("EaseElastic", resourceCulture);
            }
        }
        
        internal static string EaseMode0 {
            get {
                return ResourceManager.GetString("EaseMode0", resourceCulture);
            }
        }
        
        internal static string EaseMode1 {
            get {
                return ResourceManager.GetString("EaseMode1", resourceCulture);
            }
        }
        
        internal static string EaseMode2 {
            get {
                return ResourceManager.GetString("EaseMode2", resourceCulture);
            }
        }
        
        internal static string EaseModeLabel {
            get {
                return ResourceManager.GetString("EaseModeLabel", resourceCulture);
            }
        }
        
        internal static string EaseOvershooting {
            get {
                return ResourceManager.GetString("EaseOvershooting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap editcopy {
            get {
                object obj = ResourceManager.GetObject("editcopy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap editcut {
            get {
                object obj = ResourceManager.GetObject("editcut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap editdelete {
            get {
                object obj = ResourceManager.GetObject("editdelete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EditEffect {
            get {
                return ResourceManager.GetString("EditEffect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap editpaste {
            get {
                object obj = ResourceManager.GetObject("editpaste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap effect_fromleft {
            get {
                object obj = ResourceManager.GetObject("effect_fromleft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EffectSpeedLabel {
            get {
                return ResourceManager.GetString("EffectSpeedLabel", resourceCulture);
            }
        }
        
        internal static string EffectsSection {
            get {
                return ResourceManager.GetString("EffectsSection", resourceCulture);
            }
        }
        
        internal static string EmissionShape {
            get {
                return ResourceManager.GetString("EmissionShape", resourceCulture);
            }
        }
        
        internal static string EmissionShape0 {
            get {
                return ResourceManager.GetString("EmissionShape0", resourceCulture);
            }
        }
        
        internal static string EmissionShape1 {
            get {
                return ResourceManager.GetString("EmissionShape1", resourceCulture);
            }
        }
        
        internal static string EmissionShape2 {
            get {
                return ResourceManager.GetString("EmissionShape2", resourceCulture);
            }
        }
        
        internal static string EmissionShape3 {
            get {
                return ResourceManager.GetString("EmissionShape3", resourceCulture);
            }
        }
        
        internal static string EmitterMoveAmplitudeX {
            get {
                return ResourceManager.GetString("EmitterMoveAmplitudeX", resourceCulture);
            }
        }
        
        internal static string EmitterMoveAmplitudeY {
            get {
                return ResourceManager.GetString("EmitterMoveAmplitudeY", resourceCulture);
            }
        }
        
        internal static string EmitterMoveGroupBox {
            get {
                return ResourceManager.GetString("EmitterMoveGroupBox", resourceCulture);
            }
        }
        
        internal static string EmitterMoveSpeedX {
            get {
                return ResourceManager.GetString("EmitterMoveSpeedX", resourceCulture);
            }
        }
        
        internal static string EmitterMoveSpeedY {
            get {
                return ResourceManager.GetString("EmitterMoveSpeedY", resourceCulture);
            }
        }
        
        internal static string EmitterRate {
            get {
                return ResourceManager.GetString("EmitterRate", resourceCulture);
            }
        }
        
        internal static string EmitterRateUnit {
            get {
                return ResourceManager.GetString("EmitterRateUnit", resourceCulture);
            }
        }
        
        internal static string EmitterXAngle {
            get {
                return ResourceManager.GetString("EmitterXAngle", resourceCulture);
            }
        }
        
        internal static string EmitterXPos {
            get {
                return ResourceManager.GetString("EmitterXPos", resourceCulture);
            }
        }
        
        internal static string EmitterYAngle {
            get {
                return ResourceManager.GetString("EmitterYAngle", resourceCulture);
            }
        }
        
        internal static string EmitterYPos {
            get {
                return ResourceManager.GetString("EmitterYPos", resourceCulture);
            }
        }
        
        internal static string EmitterZAngle {
            get {
                return ResourceManager.GetString("EmitterZAngle", resourceCulture);
            }
        }
        
        internal static string EnableEmitter {
            get {
                return ResourceManager.GetString("EnableEmitter", resourceCulture);
            }
        }
        
        internal static string enableMusic {
            get {
                return ResourceManager.GetString("enableMusic", resourceCulture);
            }
        }
        
        internal static string EndEffect {
            get {
                return ResourceManager.GetString("EndEffect", resourceCulture);
            }
        }
        
        internal static string EndFX30 {
            get {
                return ResourceManager.GetString("EndFX30", resourceCulture);
            }
        }
        
        internal static string EndFX31 {
            get {
                return ResourceManager.GetString("EndFX31", resourceCulture);
            }
        }
        
        internal static string EndFX33 {
            get {
                return ResourceManager.GetString("EndFX33", resourceCulture);
            }
        }
        
        internal static string EnterTextTitle {
            get {
                return ResourceManager.GetString("EnterTextTitle", resourceCulture);
            }
        }
        
        internal static string EquaColorLabel {
            get {
                return ResourceManager.GetString("EquaColorLabel", resourceCulture);
            }
        }
        
        internal static string EquaViewFaceItem {
            get {
                return ResourceManager.GetString("EquaViewFaceItem", resourceCulture);
            }
        }
        
        internal static string EquaViewLabel {
            get {
                return ResourceManager.GetString("EquaViewLabel", resourceCulture);
            }
        }
        
        internal static string EquaViewMovingItem {
            get {
                return ResourceManager.GetString("EquaViewMovingItem", resourceCulture);
            }
        }
        
        internal static string EquaViewSideItem {
            get {
                return ResourceManager.GetString("EquaViewSideItem", resourceCulture);
            }
        }
        
        internal static string ErrorDoNotAcceptMoreThan8Char {
            get {
                return ResourceManager.GetString("ErrorDoNotAcceptMoreThan8Char", resourceCulture);
            }
        }
        
        internal static string ErrorDoNotAcceptNoAsciiChar {
            get {
                return ResourceManager.GetString("ErrorDoNotAcceptNoAsciiChar", resourceCulture);
            }
        }
        
        internal static string ErrorFile {
            get {
                return ResourceManager.GetString("ErrorFile", resourceCulture);
            }
        }
        
        internal static string ErrorFileNotFound {
            get {
                return ResourceManager.GetString("ErrorFileNotFound", resourceCulture);
            }
        }
        
        internal static string ErrorNotASEFileDocument {
            get {
                return ResourceManager.GetString("ErrorNotASEFileDocument", resourceCulture);
            }
        }
        
        internal static string ErrorTitle {
            get {
                return ResourceManager.GetString("ErrorTitle", resourceCulture);
            }
        }
        
        internal static string ErrorTitle_Banner {
            get {
                return ResourceManager.GetString("ErrorTitle_Banner", resourceCulture);
            }
        }
        
        internal static string ErrorUnrecognizedChunk {
            get {
                return ResourceManager.GetString("ErrorUnrecognizedChunk", resourceCulture);
            }
        }
        
        internal static string ErrorWrongVersionDocument {
            get {
                return ResourceManager.GetString("ErrorWrongVersionDocument", resourceCulture);
            }
        }
        
        internal static string ExceptionDialog_describe {
            get {
                return ResourceManager.GetString("ExceptionDialog_describe", resourceCulture);
            }
        }
        
        internal static string ExceptionDialog_description {
            get {
                return ResourceManager.GetString("ExceptionDialog_description", resourceCulture);
            }
        }
        
        internal static string ExceptionDialog_email {
            get {
                return ResourceManager.GetString("ExceptionDialog_email", resourceCulture);
            }
        }
        
        internal static string ExceptionDialog_msg1 {
            get {
                return ResourceManager.GetString("ExceptionDialog_msg1", resourceCulture);
            }
        }
        
        internal static string ExceptionDialog_msg2 {
            get {
                return ResourceManager.GetString("ExceptionDialog_msg2", resourceCulture);
            }
        }
        
        internal static string ExceptionDialog_nospam {
            get {
                return ResourceManager.GetString("ExceptionDialog_nospam", resourceCulture);
            }
        }
        
        internal static string ExceptionDialog_OkButton {
            get {
                return ResourceManager.GetString("ExceptionDialog_OkButton", resourceCulture);
            }
        }
        
        internal static string ExceptionDialog_SendButton {
            get {
                return ResourceManager.GetString("ExceptionDialog_SendButton", resourceCulture);
            }
        }
        
        internal static string ExceptionDialog_Title {
            get {
                return ResourceManager.GetString("ExceptionDialog_Title", resourceCulture);
            }
        }
        
        internal static string ExceptionLabel1 {
            get {
                return ResourceManager.GetString("ExceptionLabel1", resourceCulture);
            }
        }
        
        internal static string ExceptionLabel2 {
            get {
                return ResourceManager.GetString("ExceptionLabel2", resourceCulture);
            }
        }
        
        internal static string ExceptionNoSendButton {
            get {
                return ResourceManager.GetString("ExceptionNoSendButton", resourceCulture);
            }
        }
        
        internal static string ExceptionSendButton {
            get {
                return ResourceManager.GetString("ExceptionSendButton", resourceCulture);
            }
        }
        
        internal static string ExceptionTitle {
            get {
                return ResourceManager.GetString("ExceptionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap exit {
            get {
                object obj = ResourceManager.GetObject("exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ExitConfirmation {
            get {
                return ResourceManager.GetString("ExitConfirmation", resourceCulture);
            }
        }
        
        internal static string ExitConfirmation_Banner {
            get {
                return ResourceManager.GetString("ExitConfirmation_Banner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export {
            get {
                object obj = ResourceManager.GetObject("export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export_exe {
            get {
                object obj = ResourceManager.GetObject("export_exe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export_exe2 {
            get {
                object obj = ResourceManager.GetObject("export_exe2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export_movie {
            get {
                object obj = ResourceManager.GetObject("export_movie", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée de type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export_saver {
            get {
                object obj = ResourceManager.GetObject("export_saver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ExportBrowseFilename {
            get {
                return ResourceManager.GetString("ExportBrowseFilename", resourceCulture);
            }
        }
        
        internal static string ExportButtonCancel {
            get {
                return ResourceManager.GetString("ExportButtonCancel", resourceCulture);
            }
        }
        
        internal static string ExportButtonFinish {
            get {
                return ResourceManager.GetString("ExportButtonFinish", resourceCulture);
            }
        }
        
        internal static string ExportButtonNext {
            get {
                return ResourceManager.GetString("ExportButtonNext", resourceCulture);
            }
        }
        
        internal static string ExportButtonPrevious {
            get {
                return ResourceManager.GetString("ExportButtonPrevious", resourceCulture);
            }
        }
        
        internal static string ExportCannotClick {
            get {
                return ResourceManager.GetString("ExportCannotClick", resourceCulture);
            }
        }
        
        internal static string ExportCannotLoop {
            get {
                return ResourceManager.GetString("ExportCannotLoop", resourceCulture);
            }
        }
        
        internal static string ExportCannotNoLoop {
            get {
                return ResourceManager.GetString("ExportCannotNoLoop", resourceCulture);
            }
        }
        
        internal static string ExportChooseFilename {
            get {
                return ResourceManager.GetString("ExportChooseFilename", resourceCulture);
            }
        }
        
        internal static string ExportCreateProgress {
            get {
                return ResourceManager.GetString("ExportCreateProgress", resourceCulture);
            }
        }
        
        internal static string ExportFreeSize1 {
            get {
                return ResourceManager.GetString("ExportFreeSize1", resourceCulture);
            }
        }
        
        internal static string ExportFreeSize2 {
            get {
                return ResourceManager.GetString("ExportFreeSize2", resourceCulture);
            }
        }
        
        internal static string ExportFreeSize3 {
            get {
                return ResourceManager.GetString("ExportFreeSize3", resourceCulture);
            }
        }
        
        internal static string ExportFreeSize4 {
            get {
                return ResourceManager.GetString("ExportFreeSize4", resourceCulture);
            }
        }
        
        internal static string ExportMovieGroupTitle {
            get {
                return ResourceManager.GetString("ExportMovieGroupTitle", resourceCulture);
            }
        }
        
        internal static string ExportMovieRadioFlashHi {
            get {
                return ResourceManager.GetString("ExportMovieRadioFlashHi", resourceCulture);
            }
        }
        
        internal static string ExportMovieRadioFlashLow {
            get {
                return ResourceManager.GetString("ExportMovieRadioFlashLow", resourceCulture);
            }
        }
        
        internal static string ExportMovieRadioNtsc {
            get {
                return ResourceManager.GetString("ExportMovieRadioNtsc", resourceCulture);
            }
        }
        
        internal static string ExportMovieRadioPal {
            get {
                return ResourceManager.GetString("ExportMovieRadioPal", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep1 {
            get {
                return ResourceManager.GetString("ExportMovieStep1", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep2a {
            get {
                return ResourceManager.GetString("ExportMovieStep2a", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep2b {
            get {
                return ResourceManager.GetString("ExportMovieStep2b", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep3 {
            get {
                return ResourceManager.GetString("ExportMovieStep3", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep4 {
            get {
                return ResourceManager.GetString("ExportMovieStep4", resourceCulture);
            }
        }
        
        internal static string ExportMovieStep5 {
            get {
                return ResourceManager.GetString("ExportMovieStep5", resourceCulture);
            }
        }
        
        internal static string ExportNameCaption {
            get {
                return ResourceManager.GetString("ExportNameCaption", resourceCulture);
            }
        }
        
        internal static string ExportNameCaption2 {
            get {
                return ResourceManager.GetString("ExportNameCaption2", resourceCulture);
            }
        }
        
        internal static string ExportNameFilename {
            get {
                return ResourceManager.GetString("ExportNameFilename", resourceCulture);
            }
        }
        
        internal static string ExportNameLabel {
            get {
                return ResourceManager.GetString("ExportNameLabel", resourceCulture);
            }
        }
        
        internal static string ExportProgress {
            get {
                return ResourceManager.GetString("ExportProgress", resourceCulture);
            }
        }
        
        internal static string ExportResultText {
            get {
                return ResourceManager.GetString("ExportResultText", resourceCulture);
            }
        }
        
        internal static string ExportTestInstallation {
            get {
                return ResourceManager.GetString("ExportTestInstallation", resourceCulture);
            }
        }
        
        internal static string ExportTime0 {
            get {
                return ResourceManager.GetString("ExportTime0", resourceCulture);
            }
        }
        
        internal static string ExportTitle {
            get {
                return ResourceManager.GetString("ExportTitle", resourceCulture);
            }
        }
        
        internal static string ExportToExeTextButton {
            get {
                return ResourceManager.GetString("ExportToExeTextButton", resourceCulture);
            }
        }
        
        internal static string ExportToExeTextButton2 {
            get {
                return ResourceManager.GetString("ExportToExeTextButton2", resourceCulture);
            }
        }
        
        internal static string ExportToMovieTextButton {
            get {
                return ResourceManager.GetString("ExportToMovieTextButton", resourceCulture);
            }
        }
        
        internal static string ExportToSaverTextButton {
            get {
                return ResourceManager.GetString("ExportToSaverTextButton", resourceCulture);
            }
        }
        
        internal static string ExportVerticalTitle {
            get {
                return ResourceManager.GetString("ExportVerticalTitle", resourceCulture);
            }
        }
        
        internal static string Fast {
            get {
                return ResourceManager.GetString("Fast", resourceCulture);
            }
        }
        
        internal static string FifthPicture {
            get {
                return ResourceManager.GetString("FifthPicture", resourceCulture);
            }
        }
        
        internal static string FileSaving {
            get {
                return ResourceManager.GetString("FileSaving", resourceCulture);
            }
        }
        
        internal static string FilterBefDocuments {
            get {
                return ResourceManager.GetString("FilterBefDocuments", resourceCulture);
            }
        }
        
        internal static string FilterImages {
            get {
                return ResourceManager.GetString("FilterImages", resourceCulture);
            }
        }
        
        internal static string FilterMusic {
            get {
                return ResourceManager.GetString("FilterMusic", resourceCulture);
            }
        }
        
        internal static string FilterPpsDocuments {
            get {
                return ResourceManager.GetString("FilterPpsDocuments", resourceCulture);
            }
        }
        
        internal static string FilterPpsDocumentsEx {
            get {
                return ResourceManager.GetString("FilterPpsDocumentsEx", resourceCulture);
            }
        }
        
        internal static string FilterPpsDocumentsExSave {
            get {
                return ResourceManager.GetString("FilterPpsDocumentsExSave", resourceCulture);
            }
        }
        
        internal static string FilterSefDocuments {
            get {
                return ResourceManager.GetString("FilterSefDocuments", resourceCulture);
            }
        }
        
        internal static string FilterSwfDocuments {
            get {
                return ResourceManager.GetString("FilterSwfDocuments", resourceCulture);
            }
        }
        
        internal static string FilterVideos {
            get {
                return ResourceManager.GetString("FilterVideos", resourceCulture);
            }
        }
        
        internal static string FirstColorLabel {
            get {
                return ResourceManager.GetString("FirstColorLabel", resourceCulture);
            }
        }
        
        internal static string FirstPicture {
            get {
                return ResourceManager.GetString("FirstPicture", resourceCulture);
            }
        }
        
        internal static string FlagImageLabel {
            get {
                return ResourceManager.GetString("FlagImageLabel", resourceCulture);
            }
        }
        
        internal static string FlagPosition0 {
            get {
                return ResourceManager.GetString("FlagPosition0", resourceCulture);
            }
        }
        
        internal static string FlagPosition1 {
            get {
                return ResourceManager.GetString("FlagPosition1", resourceCulture);
            }
        }
        
        internal static string FlagPosition10 {
            get {
                return ResourceManager.GetString("FlagPosition10", resourceCulture);
            }
        }
        
        internal static string FlagPosition11 {
            get {
                return ResourceManager.GetString("FlagPosition11", resourceCulture);
            }
        }
        
        internal static string FlagPosition2 {
            get {
                return ResourceManager.GetString("FlagPosition2", resourceCulture);
            }
        }
        
        internal static string FlagPosition2a {
            get {
                return ResourceManager.GetString("FlagPosition2a", resourceCulture);
            }
        }
        
        internal static string FlagPosition2b {
            get {
                return ResourceManager.GetString("FlagPosition2b", resourceCulture);
            }
        }
        
        internal static string FlagPosition3 {
            get {
                return ResourceManager.GetString("FlagPosition3", resourceCulture);
            }
        }
        
        internal static string FlagPosition4 {
            get {
                return ResourceManager.GetString("FlagPosition4", resourceCulture);
            }
        }
    }
}
