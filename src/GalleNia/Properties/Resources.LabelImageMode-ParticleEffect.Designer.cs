namespace GalleNia.Properties {
    internal partial class Resources {
        internal static string LabelImageMode {
            get {
                return ResourceManager.GetString("LabelImageMode", resourceCulture);
            }
        }
        internal static string LabelNoProperties {
            get {
                return ResourceManager.GetString("LabelNoProperties", resourceCulture);
            }
        }
        internal static string labelShadow {
            get {
                return ResourceManager.GetString("labelShadow", resourceCulture);
            }
        }
        internal static string LabelSlideKeyTransition {
            get {
                return ResourceManager.GetString("LabelSlideKeyTransition", resourceCulture);
            }
        }
        internal static string LabelSlideTimeTransition {
            get {
                return ResourceManager.GetString("LabelSlideTimeTransition", resourceCulture);
            }
        }
        internal static string LabelSlideTimeTransitionLabel {
            get {
                return ResourceManager.GetString("LabelSlideTimeTransitionLabel", resourceCulture);
            }
        }
        internal static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap left_text {
            get {
                object obj = ResourceManager.GetObject("left_text", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static string LeftFast {
            get {
                return ResourceManager.GetString("LeftFast", resourceCulture);
            }
        }
        internal static string LeftSlow {
            get {
                return ResourceManager.GetString("LeftSlow", resourceCulture);
            }
        }
        internal static string LeftToRight {
            get {
                return ResourceManager.GetString("LeftToRight", resourceCulture);
            }
        }
        internal static string LeftVeryFast {
            get {
                return ResourceManager.GetString("LeftVeryFast", resourceCulture);
            }
        }
        internal static string LeftVerySlow {
            get {
                return ResourceManager.GetString("LeftVerySlow", resourceCulture);
            }
        }
        internal static string LegacyMode {
            get {
                return ResourceManager.GetString("LegacyMode", resourceCulture);
            }
        }
        internal static string LegacyModeHelp {
            get {
                return ResourceManager.GetString("LegacyModeHelp", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap logo_be {
            get {
                object obj = ResourceManager.GetObject("logo_be", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static System.Drawing.Bitmap logo_pro {
            get {
                object obj = ResourceManager.GetObject("logo_pro", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static System.Drawing.Bitmap logo_pro_be {
            get {
                object obj = ResourceManager.GetObject("logo_pro_be", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static System.Drawing.Bitmap logo_se {
            get {
                object obj = ResourceManager.GetObject("logo_se", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static System.Drawing.Bitmap logo_se_v {
            get {
                object obj = ResourceManager.GetObject("logo_se_v", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static string LogoEnabled {
            get {
                return ResourceManager.GetString("LogoEnabled", resourceCulture);
            }
        }
        internal static string LogoGroupBox {
            get {
                return ResourceManager.GetString("LogoGroupBox", resourceCulture);
            }
        }
        internal static string logoModeLabel {
            get {
                return ResourceManager.GetString("logoModeLabel", resourceCulture);
            }
        }
        internal static string loopGlobalText {
            get {
                return ResourceManager.GetString("loopGlobalText", resourceCulture);
            }
        }
        internal static string loopGlobalTextBanner {
            get {
                return ResourceManager.GetString("loopGlobalTextBanner", resourceCulture);
            }
        }
        internal static string LoopMovie {
            get {
                return ResourceManager.GetString("LoopMovie", resourceCulture);
            }
        }
        internal static string loopMusicText {
            get {
                return ResourceManager.GetString("loopMusicText", resourceCulture);
            }
        }
        internal static string loopOption1 {
            get {
                return ResourceManager.GetString("loopOption1", resourceCulture);
            }
        }
        internal static string loopOption2 {
            get {
                return ResourceManager.GetString("loopOption2", resourceCulture);
            }
        }
        internal static string LoveBackground {
            get {
                return ResourceManager.GetString("LoveBackground", resourceCulture);
            }
        }
        internal static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        internal static string MaskBackgroundImageGroupBox {
            get {
                return ResourceManager.GetString("MaskBackgroundImageGroupBox", resourceCulture);
            }
        }
        internal static string MaterialLabel {
            get {
                return ResourceManager.GetString("MaterialLabel", resourceCulture);
            }
        }
        internal static string MaterialShinny {
            get {
                return ResourceManager.GetString("MaterialShinny", resourceCulture);
            }
        }
        internal static string MaterialStandard {
            get {
                return ResourceManager.GetString("MaterialStandard", resourceCulture);
            }
        }
        internal static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        internal static string MediumSize {
            get {
                return ResourceManager.GetString("MediumSize", resourceCulture);
            }
        }
        internal static string Menu_MusicSyncMode {
            get {
                return ResourceManager.GetString("Menu_MusicSyncMode", resourceCulture);
            }
        }
        internal static string Menu_TalkOverMode {
            get {
                return ResourceManager.GetString("Menu_TalkOverMode", resourceCulture);
            }
        }
        internal static string MenuAboutItem {
            get {
                return ResourceManager.GetString("MenuAboutItem", resourceCulture);
            }
        }
        internal static string MenuEditEdit {
            get {
                return ResourceManager.GetString("MenuEditEdit", resourceCulture);
            }
        }
        internal static string MenuEditRedo {
            get {
                return ResourceManager.GetString("MenuEditRedo", resourceCulture);
            }
        }
        internal static string MenuEditUndo {
            get {
                return ResourceManager.GetString("MenuEditUndo", resourceCulture);
            }
        }
        internal static string MenuFile {
            get {
                return ResourceManager.GetString("MenuFile", resourceCulture);
            }
        }
        internal static string MenuFileExit {
            get {
                return ResourceManager.GetString("MenuFileExit", resourceCulture);
            }
        }
        internal static string MenuFileMerge {
            get {
                return ResourceManager.GetString("MenuFileMerge", resourceCulture);
            }
        }
        internal static string MenuFileNew {
            get {
                return ResourceManager.GetString("MenuFileNew", resourceCulture);
            }
        }
        internal static string MenuFileOpen {
            get {
                return ResourceManager.GetString("MenuFileOpen", resourceCulture);
            }
        }
        internal static string MenuFilePPExport {
            get {
                return ResourceManager.GetString("MenuFilePPExport", resourceCulture);
            }
        }
        internal static string MenuFilePPImport {
            get {
                return ResourceManager.GetString("MenuFilePPImport", resourceCulture);
            }
        }
        internal static string MenuFileSave {
            get {
                return ResourceManager.GetString("MenuFileSave", resourceCulture);
            }
        }
        internal static string MenuFileSaveAs {
            get {
                return ResourceManager.GetString("MenuFileSaveAs", resourceCulture);
            }
        }
        internal static string MenuFonts {
            get {
                return ResourceManager.GetString("MenuFonts", resourceCulture);
            }
        }
        internal static string MenuHelpItem {
            get {
                return ResourceManager.GetString("MenuHelpItem", resourceCulture);
            }
        }
        internal static string MenuHelpMenu {
            get {
                return ResourceManager.GetString("MenuHelpMenu", resourceCulture);
            }
        }
        internal static string MenuItemFileExport {
            get {
                return ResourceManager.GetString("MenuItemFileExport", resourceCulture);
            }
        }
        internal static string MenuItemFileExportBanner {
            get {
                return ResourceManager.GetString("MenuItemFileExportBanner", resourceCulture);
            }
        }
        internal static string MenuItemFileExportGif {
            get {
                return ResourceManager.GetString("MenuItemFileExportGif", resourceCulture);
            }
        }
        internal static string MenuItemPlayAll {
            get {
                return ResourceManager.GetString("MenuItemPlayAll", resourceCulture);
            }
        }
        internal static string MenuItemPlayOne {
            get {
                return ResourceManager.GetString("MenuItemPlayOne", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap menuNewItem {
            get {
                object obj = ResourceManager.GetObject("menuNewItem", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static System.Drawing.Bitmap menuOpenItem {
            get {
                object obj = ResourceManager.GetObject("menuOpenItem", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static string MenuOptions {
            get {
                return ResourceManager.GetString("MenuOptions", resourceCulture);
            }
        }
        internal static string MenuProject {
            get {
                return ResourceManager.GetString("MenuProject", resourceCulture);
            }
        }
        internal static string MenuProjectSettings {
            get {
                return ResourceManager.GetString("MenuProjectSettings", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap menuSaveItem {
            get {
                object obj = ResourceManager.GetObject("menuSaveItem", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static string MenuShuffleTransitions {
            get {
                return ResourceManager.GetString("MenuShuffleTransitions", resourceCulture);
            }
        }
        internal static string MenuTools {
            get {
                return ResourceManager.GetString("MenuTools", resourceCulture);
            }
        }
        internal static string MenuUpgradePro {
            get {
                return ResourceManager.GetString("MenuUpgradePro", resourceCulture);
            }
        }
        internal static string MenuWebItemBgFull {
            get {
                return ResourceManager.GetString("MenuWebItemBgFull", resourceCulture);
            }
        }
        internal static string MenuWebItemDemo {
            get {
                return ResourceManager.GetString("MenuWebItemDemo", resourceCulture);
            }
        }
        internal static string MenuWebItemFull {
            get {
                return ResourceManager.GetString("MenuWebItemFull", resourceCulture);
            }
        }
        internal static string MenuWebItemFullBanner {
            get {
                return ResourceManager.GetString("MenuWebItemFullBanner", resourceCulture);
            }
        }
        internal static string MergingPresentations {
            get {
                return ResourceManager.GetString("MergingPresentations", resourceCulture);
            }
        }
        internal static string MessageTitle {
            get {
                return ResourceManager.GetString("MessageTitle", resourceCulture);
            }
        }
        internal static string MessageTitle_Banner {
            get {
                return ResourceManager.GetString("MessageTitle_Banner", resourceCulture);
            }
        }
        internal static string MetalStyle {
            get {
                return ResourceManager.GetString("MetalStyle", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap microphone_128 {
            get {
                object obj = ResourceManager.GetObject("microphone_128", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static string MirroredHorizontal {
            get {
                return ResourceManager.GetString("MirroredHorizontal", resourceCulture);
            }
        }
        internal static string MirroredVertical {
            get {
                return ResourceManager.GetString("MirroredVertical", resourceCulture);
            }
        }
        internal static string Mode {
            get {
                return ResourceManager.GetString("Mode", resourceCulture);
            }
        }
        internal static string ModeLabel {
            get {
                return ResourceManager.GetString("ModeLabel", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap mouse {
            get {
                object obj = ResourceManager.GetObject("mouse", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static string MovieExport4_3 {
            get {
                return ResourceManager.GetString("MovieExport4_3", resourceCulture);
            }
        }
        internal static string MovieExport4_3Check {
            get {
                return ResourceManager.GetString("MovieExport4_3Check", resourceCulture);
            }
        }
        internal static string MovieExportAudioGroup {
            get {
                return ResourceManager.GetString("MovieExportAudioGroup", resourceCulture);
            }
        }
        internal static string MovieExportAudioQualityLabel {
            get {
                return ResourceManager.GetString("MovieExportAudioQualityLabel", resourceCulture);
            }
        }
        internal static string MovieExportBitRate {
            get {
                return ResourceManager.GetString("MovieExportBitRate", resourceCulture);
            }
        }
        internal static string MovieExportBitRateDefault {
            get {
                return ResourceManager.GetString("MovieExportBitRateDefault", resourceCulture);
            }
        }
        internal static string MovieExportCodec {
            get {
                return ResourceManager.GetString("MovieExportCodec", resourceCulture);
            }
        }
        internal static string MovieExportConstraint {
            get {
                return ResourceManager.GetString("MovieExportConstraint", resourceCulture);
            }
        }
        internal static string MovieExportCustom {
            get {
                return ResourceManager.GetString("MovieExportCustom", resourceCulture);
            }
        }
        internal static string MovieExportFormat {
            get {
                return ResourceManager.GetString("MovieExportFormat", resourceCulture);
            }
        }
        internal static string MovieExportFPS {
            get {
                return ResourceManager.GetString("MovieExportFPS", resourceCulture);
            }
        }
        internal static string MovieExportHeight {
            get {
                return ResourceManager.GetString("MovieExportHeight", resourceCulture);
            }
        }
        internal static string MovieExportPresetLabel {
            get {
                return ResourceManager.GetString("MovieExportPresetLabel", resourceCulture);
            }
        }
        internal static string MovieExportQuality {
            get {
                return ResourceManager.GetString("MovieExportQuality", resourceCulture);
            }
        }
        internal static string MovieExportQuality1 {
            get {
                return ResourceManager.GetString("MovieExportQuality1", resourceCulture);
            }
        }
        internal static string MovieExportQuality2 {
            get {
                return ResourceManager.GetString("MovieExportQuality2", resourceCulture);
            }
        }
        internal static string MovieExportQuality3 {
            get {
                return ResourceManager.GetString("MovieExportQuality3", resourceCulture);
            }
        }
        internal static string MovieExportQuality4 {
            get {
                return ResourceManager.GetString("MovieExportQuality4", resourceCulture);
            }
        }
        internal static string MovieExportRatio {
            get {
                return ResourceManager.GetString("MovieExportRatio", resourceCulture);
            }
        }
        internal static string MovieExportVideoGroup {
            get {
                return ResourceManager.GetString("MovieExportVideoGroup", resourceCulture);
            }
        }
        internal static string MovieExportWarning1 {
            get {
                return ResourceManager.GetString("MovieExportWarning1", resourceCulture);
            }
        }
        internal static string MovieExportWarning2 {
            get {
                return ResourceManager.GetString("MovieExportWarning2", resourceCulture);
            }
        }
        internal static string MovieExportWarning3 {
            get {
                return ResourceManager.GetString("MovieExportWarning3", resourceCulture);
            }
        }
        internal static string MovieExportWidth {
            get {
                return ResourceManager.GetString("MovieExportWidth", resourceCulture);
            }
        }
        internal static string movieGroupText {
            get {
                return ResourceManager.GetString("movieGroupText", resourceCulture);
            }
        }
        internal static string MovingShapeBackground {
            get {
                return ResourceManager.GetString("MovingShapeBackground", resourceCulture);
            }
        }
        internal static string MovingShapes {
            get {
                return ResourceManager.GetString("MovingShapes", resourceCulture);
            }
        }
        internal static string MovingShapes2 {
            get {
                return ResourceManager.GetString("MovingShapes2", resourceCulture);
            }
        }
        internal static string MultiShapes {
            get {
                return ResourceManager.GetString("MultiShapes", resourceCulture);
            }
        }
        internal static string musicGroupText {
            get {
                return ResourceManager.GetString("musicGroupText", resourceCulture);
            }
        }
        internal static string musicLabel {
            get {
                return ResourceManager.GetString("musicLabel", resourceCulture);
            }
        }
        internal static string MusicSync_desc {
            get {
                return ResourceManager.GetString("MusicSync_desc", resourceCulture);
            }
        }
        internal static string MusicSync_SaveButton {
            get {
                return ResourceManager.GetString("MusicSync_SaveButton", resourceCulture);
            }
        }
        internal static string MusicSync_StartButton {
            get {
                return ResourceManager.GetString("MusicSync_StartButton", resourceCulture);
            }
        }
        internal static string MusicSync_title {
            get {
                return ResourceManager.GetString("MusicSync_title", resourceCulture);
            }
        }
        internal static string MusicSync_TryButton {
            get {
                return ResourceManager.GetString("MusicSync_TryButton", resourceCulture);
            }
        }
        internal static string NameLabel {
            get {
                return ResourceManager.GetString("NameLabel", resourceCulture);
            }
        }
        internal static string NameMovie {
            get {
                return ResourceManager.GetString("NameMovie", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap new_version {
            get {
                object obj = ResourceManager.GetObject("new_version", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static string NewDocument {
            get {
                return ResourceManager.GetString("NewDocument", resourceCulture);
            }
        }
        internal static string NewDocumentBanner {
            get {
                return ResourceManager.GetString("NewDocumentBanner", resourceCulture);
            }
        }
        internal static string NewDocumentConfirmation {
            get {
                return ResourceManager.GetString("NewDocumentConfirmation", resourceCulture);
            }
        }
        internal static string NoButton {
            get {
                return ResourceManager.GetString("NoButton", resourceCulture);
            }
        }
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        internal static string NoPropertiesLabel {
            get {
                return ResourceManager.GetString("NoPropertiesLabel", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap nosound {
            get {
                object obj = ResourceManager.GetObject("nosound", resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }
        internal static string NotABefFile {
            get {
                return ResourceManager.GetString("NotABefFile", resourceCulture);
            }
        }
        internal static string NotASefFile {
            get {
                return ResourceManager.GetString("NotASefFile", resourceCulture);
            }
        }
        internal static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        internal static string NotAvailableInTrial {
            get {
                return ResourceManager.GetString("NotAvailableInTrial", resourceCulture);
            }
        }
        internal static string Object3D {
            get {
                return ResourceManager.GetString("Object3D", resourceCulture);
            }
        }
        internal static string objEffect3DLetterFade {
            get {
                return ResourceManager.GetString("objEffect3DLetterFade", resourceCulture);
            }
        }
        internal static string objEffect3DLetterHide {
            get {
                return ResourceManager.GetString("objEffect3DLetterHide", resourceCulture);
            }
        }
        internal static string objEffect3DLetterShow {
            get {
                return ResourceManager.GetString("objEffect3DLetterShow", resourceCulture);
            }
        }
        internal static string objEffect3DParticle {
            get {
                return ResourceManager.GetString("objEffect3DParticle", resourceCulture);
            }
        }
        internal static string objEffect3DSparks {
            get {
                return ResourceManager.GetString("objEffect3DSparks", resourceCulture);
            }
        }
        internal static string objEffect3DTorch {
            get {
                return ResourceManager.GetString("objEffect3DTorch", resourceCulture);
            }
        }
        internal static string objEffect3DTurnAndZoom {
            get {
                return ResourceManager.GetString("objEffect3DTurnAndZoom", resourceCulture);
            }
        }
        internal static string objEffect3DTurnAndZoom2 {
            get {
                return ResourceManager.GetString("objEffect3DTurnAndZoom2", resourceCulture);
            }
        }
        internal static string objEffect3DTurnAndZoom3 {
            get {
                return ResourceManager.GetString("objEffect3DTurnAndZoom3", resourceCulture);
            }
        }
        internal static string objEffectBoing {
            get {
                return ResourceManager.GetString("objEffectBoing", resourceCulture);
            }
        }
        internal static string objEffectBoing2 {
            get {
                return ResourceManager.GetString("objEffectBoing2", resourceCulture);
            }
        }
        internal static string objEffectBoing3 {
            get {
                return ResourceManager.GetString("objEffectBoing3", resourceCulture);
            }
        }
        internal static string ObjEffectCharSpacingBoing {
            get {
                return ResourceManager.GetString("ObjEffectCharSpacingBoing", resourceCulture);
            }
        }
        internal static string objEffectFade {
            get {
                return ResourceManager.GetString("objEffectFade", resourceCulture);
            }
        }
        internal static string ObjEffectFromBottom {
            get {
                return ResourceManager.GetString("ObjEffectFromBottom", resourceCulture);
            }
        }
        internal static string ObjEffectFromBottom2 {
            get {
                return ResourceManager.GetString("ObjEffectFromBottom2", resourceCulture);
            }
        }
        internal static string ObjEffectFromBottom3 {
            get {
                return ResourceManager.GetString("ObjEffectFromBottom3", resourceCulture);
            }
        }
        internal static string ObjEffectFromLeft {
            get {
                return ResourceManager.GetString("ObjEffectFromLeft", resourceCulture);
            }
        }
        internal static string ObjEffectFromLeft2 {
            get {
                return ResourceManager.GetString("ObjEffectFromLeft2", resourceCulture);
            }
        }
        internal static string ObjEffectFromLeft3 {
            get {
                return ResourceManager.GetString("ObjEffectFromLeft3", resourceCulture);
            }
        }
        internal static string ObjEffectFromRight {
            get {
                return ResourceManager.GetString("ObjEffectFromRight", resourceCulture);
            }
        }
        internal static string ObjEffectFromRight2 {
            get {
                return ResourceManager.GetString("ObjEffectFromRight2", resourceCulture);
            }
        }
        internal static string ObjEffectFromRight3 {
            get {
                return ResourceManager.GetString("ObjEffectFromRight3", resourceCulture);
            }
        }
        internal static string ObjEffectFromTop {
            get {
                return ResourceManager.GetString("ObjEffectFromTop", resourceCulture);
            }
        }
        internal static string ObjEffectFromTop2 {
            get {
                return ResourceManager.GetString("ObjEffectFromTop2", resourceCulture);
            }
        }
        internal static string ObjEffectFromTop3 {
            get {
                return ResourceManager.GetString("ObjEffectFromTop3", resourceCulture);
            }
        }
        internal static string objEffectNone {
            get {
                return ResourceManager.GetString("objEffectNone", resourceCulture);
            }
        }
        internal static string ObjEffectRotation {
            get {
                return ResourceManager.GetString("ObjEffectRotation", resourceCulture);
            }
        }
        internal static string ObjEffectRotation2 {
            get {
                return ResourceManager.GetString("ObjEffectRotation2", resourceCulture);
            }
        }
        internal static string ObjEffectToBottom {
            get {
                return ResourceManager.GetString("ObjEffectToBottom", resourceCulture);
            }
        }
        internal static string ObjEffectToBottom2 {
            get {
                return ResourceManager.GetString("ObjEffectToBottom2", resourceCulture);
            }
        }
        internal static string ObjEffectToBottom3 {
            get {
                return ResourceManager.GetString("ObjEffectToBottom3", resourceCulture);
            }
        }
        internal static string ObjEffectToLeft {
            get {
                return ResourceManager.GetString("ObjEffectToLeft", resourceCulture);
            }
        }
        internal static string ObjEffectToLeft2 {
            get {
                return ResourceManager.GetString("ObjEffectToLeft2", resourceCulture);
            }
        }
        internal static string ObjEffectToLeft3 {
            get {
                return ResourceManager.GetString("ObjEffectToLeft3", resourceCulture);
            }
        }
        internal static string ObjEffectToRight {
            get {
                return ResourceManager.GetString("ObjEffectToRight", resourceCulture);
            }
        }
        internal static string ObjEffectToRight2 {
            get {
                return ResourceManager.GetString("ObjEffectToRight2", resourceCulture);
            }
        }
        internal static string ObjEffectToRight3 {
            get {
                return ResourceManager.GetString("ObjEffectToRight3", resourceCulture);
            }
        }
        internal static string ObjEffectToTop {
            get {
                return ResourceManager.GetString("ObjEffectToTop", resourceCulture);
            }
        }
        internal static string ObjEffectToTop2 {
            get {
                return ResourceManager.GetString("ObjEffectToTop2", resourceCulture);
            }
        }
        internal static string ObjEffectToTop3 {
            get {
                return ResourceManager.GetString("ObjEffectToTop3", resourceCulture);
            }
        }
        internal static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        internal static string OffsetStartX {
            get {
                return ResourceManager.GetString("OffsetStartX", resourceCulture);
            }
        }
        internal static string OffsetStartY {
            get {
                return ResourceManager.GetString("OffsetStartY", resourceCulture);
            }
        }
        internal static string OffsetStartZ {
            get {
                return ResourceManager.GetString("OffsetStartZ", resourceCulture);
            }
        }
        internal static string OffsetWidthX {
            get {
                return ResourceManager.GetString("OffsetWidthX", resourceCulture);
            }
        }
        internal static string OffsetWidthY {
            get {
                return ResourceManager.GetString("OffsetWidthY", resourceCulture);
            }
        }
        internal static string OffsetWidthZ {
            get {
                return ResourceManager.GetString("OffsetWidthZ", resourceCulture);
            }
        }
        internal static string okLabel {
            get {
                return ResourceManager.GetString("okLabel", resourceCulture);
            }
        }
        internal static string Opacity {
            get {
                return ResourceManager.GetString("Opacity", resourceCulture);
            }
        }
        internal static string OpenDemoVersionNoMoreThan3Slides_1 {
            get {
                return ResourceManager.GetString("OpenDemoVersionNoMoreThan3Slides_1", resourceCulture);
            }
        }
        internal static string OpenDemoVersionNoMoreThan3Slides_1_Banner {
            get {
                return ResourceManager.GetString("OpenDemoVersionNoMoreThan3Slides_1_Banner", resourceCulture);
            }
        }
        internal static string OpenDemoVersionNoMoreThan3Slides_2 {
            get {
                return ResourceManager.GetString("OpenDemoVersionNoMoreThan3Slides_2", resourceCulture);
            }
        }
        internal static string OpenDemoVersionNoMoreThan3Slides_2_Banner {
            get {
                return ResourceManager.GetString("OpenDemoVersionNoMoreThan3Slides_2_Banner", resourceCulture);
            }
        }
        internal static string OptionHardware {
            get {
                return ResourceManager.GetString("OptionHardware", resourceCulture);
            }
        }
        internal static string OptionLanguage {
            get {
                return ResourceManager.GetString("OptionLanguage", resourceCulture);
            }
        }
        internal static string OptionLanguage_de {
            get {
                return ResourceManager.GetString("OptionLanguage_de", resourceCulture);
            }
        }
        internal static string OptionLanguage_en {
            get {
                return ResourceManager.GetString("OptionLanguage_en", resourceCulture);
            }
        }
        internal static string OptionLanguage_es {
            get {
                return ResourceManager.GetString("OptionLanguage_es", resourceCulture);
            }
        }
        internal static string OptionLanguage_fr {
            get {
                return ResourceManager.GetString("OptionLanguage_fr", resourceCulture);
            }
        }
        internal static string OptionLanguage_it {
            get {
                return ResourceManager.GetString("OptionLanguage_it", resourceCulture);
            }
        }
        internal static string OptionLanguage_nl {
            get {
                return ResourceManager.GetString("OptionLanguage_nl", resourceCulture);
            }
        }
        internal static string OptionLanguage_pt {
            get {
                return ResourceManager.GetString("OptionLanguage_pt", resourceCulture);
            }
        }
        internal static string OptionLanguageDefault {
            get {
                return ResourceManager.GetString("OptionLanguageDefault", resourceCulture);
            }
        }
        internal static string OptionLanguageDescription {
            get {
                return ResourceManager.GetString("OptionLanguageDescription", resourceCulture);
            }
        }
        internal static string OptionLanguageTitle {
            get {
                return ResourceManager.GetString("OptionLanguageTitle", resourceCulture);
            }
        }
        internal static string OptionMovieCodecCaution1 {
            get {
                return ResourceManager.GetString("OptionMovieCodecCaution1", resourceCulture);
            }
        }
        internal static string OptionMovieCodecCaution2 {
            get {
                return ResourceManager.GetString("OptionMovieCodecCaution2", resourceCulture);
            }
        }
        internal static string OptionPlayer {
            get {
                return ResourceManager.GetString("OptionPlayer", resourceCulture);
            }
        }
        internal static string OptionSecondScreen {
            get {
                return ResourceManager.GetString("OptionSecondScreen", resourceCulture);
            }
        }
        internal static string OptionsMovieCodecLabel {
            get {
                return ResourceManager.GetString("OptionsMovieCodecLabel", resourceCulture);
            }
        }
        internal static string OptionsMovieTitle {
            get {
                return ResourceManager.GetString("OptionsMovieTitle", resourceCulture);
            }
        }
        internal static string OptionsSkin0 {
            get {
                return ResourceManager.GetString("OptionsSkin0", resourceCulture);
            }
        }
        internal static string OptionsSkin1 {
            get {
                return ResourceManager.GetString("OptionsSkin1", resourceCulture);
            }
        }
        internal static string OptionsSkin2 {
            get {
                return ResourceManager.GetString("OptionsSkin2", resourceCulture);
            }
        }
        internal static string OptionsSkin3 {
            get {
                return ResourceManager.GetString("OptionsSkin3", resourceCulture);
            }
        }
        internal static string OptionsSkinLabel {
            get {
                return ResourceManager.GetString("OptionsSkinLabel", resourceCulture);
            }
        }
        internal static string OptionsTitle {
            get {
                return ResourceManager.GetString("OptionsTitle", resourceCulture);
            }
        }
        internal static string OptionsTitleBanner {
            get {
                return ResourceManager.GetString("OptionsTitleBanner", resourceCulture);
            }
        }
        internal static string OuterAngle {
            get {
                return ResourceManager.GetString("OuterAngle", resourceCulture);
            }
        }
        internal static string PaneTransitionMode0 {
            get {
                return ResourceManager.GetString("PaneTransitionMode0", resourceCulture);
            }
        }
        internal static string PaneTransitionMode1 {
            get {
                return ResourceManager.GetString("PaneTransitionMode1", resourceCulture);
            }
        }
        internal static string PaneTransitionMode2 {
            get {
                return ResourceManager.GetString("PaneTransitionMode2", resourceCulture);
            }
        }
        internal static string ParticleChangeSizeLabel {
            get {
                return ResourceManager.GetString("ParticleChangeSizeLabel", resourceCulture);
            }
        }
        internal static string ParticleEffect1 {
            get {
                return ResourceManager.GetString("ParticleEffect1", resourceCulture);
            }
        }
        internal static string ParticleEffect2 {
            get {
                return ResourceManager.GetString("ParticleEffect2", resourceCulture);
            }
        }
        internal static string ParticleEffect3 {
            get {
                return ResourceManager.GetString("ParticleEffect3", resourceCulture);
            }
        }
        internal static string ParticleEffect4 {
            get {
                return ResourceManager.GetString("ParticleEffect4", resourceCulture);
            }
        }
        internal static string ParticleEffect5 {
            get {
                return ResourceManager.GetString("ParticleEffect5", resourceCulture);
            }
        }
        internal static string ParticleEffect6 {
            get {
                return ResourceManager.GetString("ParticleEffect6", resourceCulture);
            }
        }
        internal static string ParticleEffect7 {
            get {
                return ResourceManager.GetString("ParticleEffect7", resourceCulture);
            }
        }
    }
}
