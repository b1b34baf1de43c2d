namespace GalleNia.Properties {
    internal partial class Resources {
        
        internal static string StartEndFX200 {
            get {
                return ResourceManager.GetString("StartEndFX200", resourceCulture);
            }
        }
        
        internal static string StartEndFX201 {
            get {
                return ResourceManager.GetString("StartEndFX201", resourceCulture);
            }
        }
        
        internal static string StartEndFX202 {
            get {
                return ResourceManager.GetString("StartEndFX202", resourceCulture);
            }
        }
        
        internal static string StartEndFX203 {
            get {
                return ResourceManager.GetString("StartEndFX203", resourceCulture);
            }
        }
        
        internal static string StartEndFX204 {
            get {
                return ResourceManager.GetString("StartEndFX204", resourceCulture);
            }
        }
        
        internal static string StartEndFX205 {
            get {
                return ResourceManager.GetString("StartEndFX205", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX100 {
            get {
                return ResourceManager.GetString("StartEndImgFX100", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX101 {
            get {
                return ResourceManager.GetString("StartEndImgFX101", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX102 {
            get {
                return ResourceManager.GetString("StartEndImgFX102", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX103 {
            get {
                return ResourceManager.GetString("StartEndImgFX103", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX104 {
            get {
                return ResourceManager.GetString("StartEndImgFX104", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX105 {
            get {
                return ResourceManager.GetString("StartEndImgFX105", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX106 {
            get {
                return ResourceManager.GetString("StartEndImgFX106", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX107 {
            get {
                return ResourceManager.GetString("StartEndImgFX107", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX108 {
            get {
                return ResourceManager.GetString("StartEndImgFX108", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX200 {
            get {
                return ResourceManager.GetString("StartEndImgFX200", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX201 {
            get {
                return ResourceManager.GetString("StartEndImgFX201", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX202 {
            get {
                return ResourceManager.GetString("StartEndImgFX202", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX203 {
            get {
                return ResourceManager.GetString("StartEndImgFX203", resourceCulture);
            }
        }
        
        internal static string StartEndImgFX204 {
            get {
                return ResourceManager.GetString("StartEndImgFX204", resourceCulture);
            }
        }
        
        internal static string StartFX30 {
            get {
                return ResourceManager.GetString("StartFX30", resourceCulture);
            }
        }
        
        internal static string StartFX31 {
            get {
                return ResourceManager.GetString("StartFX31", resourceCulture);
            }
        }
        
        internal static string StartFX32 {
            get {
                return ResourceManager.GetString("StartFX32", resourceCulture);
            }
        }
        
        internal static string StartFX33 {
            get {
                return ResourceManager.GetString("StartFX33", resourceCulture);
            }
        }
        
        internal static string Stopped {
            get {
                return ResourceManager.GetString("Stopped", resourceCulture);
            }
        }
        
        internal static string Stretch {
            get {
                return ResourceManager.GetString("Stretch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap success128 {
            get {
                object obj = ResourceManager.GetObject("success128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Sun1 {
            get {
                return ResourceManager.GetString("Sun1", resourceCulture);
            }
        }
        
        internal static string Sun2 {
            get {
                return ResourceManager.GetString("Sun2", resourceCulture);
            }
        }
        
        internal static string t2dDelay {
            get {
                return ResourceManager.GetString("t2dDelay", resourceCulture);
            }
        }
        
        internal static string t2dDuration {
            get {
                return ResourceManager.GetString("t2dDuration", resourceCulture);
            }
        }
        
        internal static string t2dEndEffect {
            get {
                return ResourceManager.GetString("t2dEndEffect", resourceCulture);
            }
        }
        
        internal static string t2dEndEffectAdvanced {
            get {
                return ResourceManager.GetString("t2dEndEffectAdvanced", resourceCulture);
            }
        }
        
        internal static string t2dEndEffectPreview {
            get {
                return ResourceManager.GetString("t2dEndEffectPreview", resourceCulture);
            }
        }
        
        internal static string t2dFontLabel {
            get {
                return ResourceManager.GetString("t2dFontLabel", resourceCulture);
            }
        }
        
        internal static string t2dStartEffect {
            get {
                return ResourceManager.GetString("t2dStartEffect", resourceCulture);
            }
        }
        
        internal static string t2dStartEffectAdvanced {
            get {
                return ResourceManager.GetString("t2dStartEffectAdvanced", resourceCulture);
            }
        }
        
        internal static string t2dStartEffectPreview {
            get {
                return ResourceManager.GetString("t2dStartEffectPreview", resourceCulture);
            }
        }
        
        internal static string t2dTextGroup {
            get {
                return ResourceManager.GetString("t2dTextGroup", resourceCulture);
            }
        }
        
        internal static string t2dTextLabel {
            get {
                return ResourceManager.GetString("t2dTextLabel", resourceCulture);
            }
        }
        
        internal static string TabBack {
            get {
                return ResourceManager.GetString("TabBack", resourceCulture);
            }
        }
        
        internal static string TabEndTransition {
            get {
                return ResourceManager.GetString("TabEndTransition", resourceCulture);
            }
        }
        
        internal static string TabMain {
            get {
                return ResourceManager.GetString("TabMain", resourceCulture);
            }
        }
        
        internal static string TabStartTransition {
            get {
                return ResourceManager.GetString("TabStartTransition", resourceCulture);
            }
        }
        
        internal static string TalkOver_configureButton {
            get {
                return ResourceManager.GetString("TalkOver_configureButton", resourceCulture);
            }
        }
        
        internal static string TalkOver_desc {
            get {
                return ResourceManager.GetString("TalkOver_desc", resourceCulture);
            }
        }
        
        internal static string TalkOver_SaveButton {
            get {
                return ResourceManager.GetString("TalkOver_SaveButton", resourceCulture);
            }
        }
        
        internal static string TalkOver_StartButton {
            get {
                return ResourceManager.GetString("TalkOver_StartButton", resourceCulture);
            }
        }
        
        internal static string TalkOver_title {
            get {
                return ResourceManager.GetString("TalkOver_title", resourceCulture);
            }
        }
        
        internal static string TalkOver_TryButton {
            get {
                return ResourceManager.GetString("TalkOver_TryButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_add {
            get {
                object obj = ResourceManager.GetObject("tb_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_buy {
            get {
                object obj = ResourceManager.GetObject("tb_buy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_down {
            get {
                object obj = ResourceManager.GetObject("tb_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_help {
            get {
                object obj = ResourceManager.GetObject("tb_help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_new {
            get {
                object obj = ResourceManager.GetObject("tb_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_open {
            get {
                object obj = ResourceManager.GetObject("tb_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_play {
            get {
                object obj = ResourceManager.GetObject("tb_play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_preview {
            get {
                object obj = ResourceManager.GetObject("tb_preview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_remove {
            get {
                object obj = ResourceManager.GetObject("tb_remove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_save {
            get {
                object obj = ResourceManager.GetObject("tb_save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tb_up {
            get {
                object obj = ResourceManager.GetObject("tb_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tex3dticon {
            get {
                object obj = ResourceManager.GetObject("tex3dticon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_0 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_0", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_1 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_1", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_10 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_10", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_11 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_11", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_12 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_12", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_13 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_13", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_14 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_14", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_15 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_15", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_16 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_16", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_17 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_17", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_18 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_18", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_19 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_19", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_2 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_2", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_3 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_3", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_4 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_4", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_5 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_5", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_6 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_6", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_7 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_7", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_8 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_8", resourceCulture);
            }
        }
        
        internal static string TEXT3D_MATERIAL_9 {
            get {
                return ResourceManager.GetString("TEXT3D_MATERIAL_9", resourceCulture);
            }
        }
        
        internal static string TextColor {
            get {
                return ResourceManager.GetString("TextColor", resourceCulture);
            }
        }
        
        internal static string TextGradient {
            get {
                return ResourceManager.GetString("TextGradient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap texticon {
            get {
                object obj = ResourceManager.GetObject("texticon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ThirdPicture {
            get {
                return ResourceManager.GetString("ThirdPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap thumbnail {
            get {
                object obj = ResourceManager.GetObject("thumbnail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Tile {
            get {
                return ResourceManager.GetString("Tile", resourceCulture);
            }
        }
        
        internal static string TileModeFive {
            get {
                return ResourceManager.GetString("TileModeFive", resourceCulture);
            }
        }
        
        internal static string TileModeOne {
            get {
                return ResourceManager.GetString("TileModeOne", resourceCulture);
            }
        }
        
        internal static string TileModeTen {
            get {
                return ResourceManager.GetString("TileModeTen", resourceCulture);
            }
        }
        
        internal static string TileModeTwo {
            get {
                return ResourceManager.GetString("TileModeTwo", resourceCulture);
            }
        }
        
        internal static string TilePatternMode0 {
            get {
                return ResourceManager.GetString("TilePatternMode0", resourceCulture);
            }
        }
        
        internal static string TilePatternMode1 {
            get {
                return ResourceManager.GetString("TilePatternMode1", resourceCulture);
            }
        }
        
        internal static string TilePatternMode2 {
            get {
                return ResourceManager.GetString("TilePatternMode2", resourceCulture);
            }
        }
        
        internal static string TilePatternMode3 {
            get {
                return ResourceManager.GetString("TilePatternMode3", resourceCulture);
            }
        }
        
        internal static string TilePatternMode4 {
            get {
                return ResourceManager.GetString("TilePatternMode4", resourceCulture);
            }
        }
        
        internal static string TilePatternMode5 {
            get {
                return ResourceManager.GetString("TilePatternMode5", resourceCulture);
            }
        }
        
        internal static string TilePatternMode6 {
            get {
                return ResourceManager.GetString("TilePatternMode6", resourceCulture);
            }
        }
        
        internal static string TimeLabel {
            get {
                return ResourceManager.GetString("TimeLabel", resourceCulture);
            }
        }
        
        internal static string TimeSettingsSection {
            get {
                return ResourceManager.GetString("TimeSettingsSection", resourceCulture);
            }
        }
        
        internal static string TitleBackgroundChoice {
            get {
                return ResourceManager.GetString("TitleBackgroundChoice", resourceCulture);
            }
        }
        
        internal static string TitleBackgroundProperties {
            get {
                return ResourceManager.GetString("TitleBackgroundProperties", resourceCulture);
            }
        }
        
        internal static string TitleInitialTransitionChoice {
            get {
                return ResourceManager.GetString("TitleInitialTransitionChoice", resourceCulture);
            }
        }
        
        internal static string TitleMoviePreviewDlg {
            get {
                return ResourceManager.GetString("TitleMoviePreviewDlg", resourceCulture);
            }
        }
        
        internal static string titleSettingsDlg {
            get {
                return ResourceManager.GetString("titleSettingsDlg", resourceCulture);
            }
        }
        
        internal static string TitleTransitionChoice {
            get {
                return ResourceManager.GetString("TitleTransitionChoice", resourceCulture);
            }
        }
        
        internal static string TitleTransitionProperties {
            get {
                return ResourceManager.GetString("TitleTransitionProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap toback {
            get {
                object obj = ResourceManager.GetObject("toback", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap tofront {
            get {
                object obj = ResourceManager.GetObject("tofront", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ToolbarAddSlideText {
            get {
                return ResourceManager.GetString("ToolbarAddSlideText", resourceCulture);
            }
        }
        
        internal static string ToolbarAddSlideTooltip {
            get {
                return ResourceManager.GetString("ToolbarAddSlideTooltip", resourceCulture);
            }
        }
        
        internal static string ToolbarBuyText {
            get {
                return ResourceManager.GetString("ToolbarBuyText", resourceCulture);
            }
        }
        
        internal static string ToolbarBuyTooltip {
            get {
                return ResourceManager.GetString("ToolbarBuyTooltip", resourceCulture);
            }
        }
        
        internal static string ToolbarDownSlideText {
            get {
                return ResourceManager.GetString("ToolbarDownSlideText", resourceCulture);
            }
        }
        
        internal static string ToolbarDownSlideTooltip {
            get {
                return ResourceManager.GetString("ToolbarDownSlideTooltip", resourceCulture);
            }
        }
        
        internal static string ToolbarHelpText {
            get {
                return ResourceManager.GetString("ToolbarHelpText", resourceCulture);
            }
        }
        
        internal static string ToolbarHelpTooltip {
            get {
                return ResourceManager.GetString("ToolbarHelpTooltip", resourceCulture);
            }
        }
        
        internal static string ToolbarNewText {
            get {
                return ResourceManager.GetString("ToolbarNewText", resourceCulture);
            }
        }
        
        internal static string ToolbarNewText_Banner {
            get {
                return ResourceManager.GetString("ToolbarNewText_Banner", resourceCulture);
            }
        }
        
        internal static string ToolbarNewTooltip {
            get {
                return ResourceManager.GetString("ToolbarNewTooltip", resourceCulture);
            }
        }
        
        internal static string ToolbarNewTooltip_Banner {
            get {
                return ResourceManager.GetString("ToolbarNewTooltip_Banner", resourceCulture);
            }
        }
        
        internal static string ToolbarOpenText {
            get {
                return ResourceManager.GetString("ToolbarOpenText", resourceCulture);
            }
        }
        
        internal static string ToolbarOpenText_Banner {
            get {
                return ResourceManager.GetString("ToolbarOpenText_Banner", resourceCulture);
            }
        }
        
        internal static string ToolbarOpenTooltip {
            get {
                return ResourceManager.GetString("ToolbarOpenTooltip", resourceCulture);
            }
        }
        
        internal static string ToolbarOpenTooltip_Banner {
            get {
                return ResourceManager.GetString("ToolbarOpenTooltip_Banner", resourceCulture);
            }
        }
        
        internal static string ToolbarPlayOneText {
            get {
                return ResourceManager.GetString("ToolbarPlayOneText", resourceCulture);
            }
        }
        
        internal static string ToolbarPlayOneTextFS {
            get {
                return ResourceManager.GetString("ToolbarPlayOneTextFS", resourceCulture);
            }
        }
        
        internal static string ToolbarPlayOneTooltip {
            get {
                return ResourceManager.GetString("ToolbarPlayOneTooltip", resourceCulture);
            }
        }
        
        internal static string ToolbarPlayText {
            get {
                return ResourceManager.GetString("ToolbarPlayText", resourceCulture);
            }
        }
        
        internal static string ToolbarPlayTooltip {
            get {
                return ResourceManager.GetString("ToolbarPlayTooltip", resourceCulture);
            }
        }
        
        internal static string ToolbarRemoveSlideText {
            get {
                return ResourceManager.GetString("ToolbarRemoveSlideText", resourceCulture);
            }
        }
        
        internal static string ToolbarRemoveSlideTooltip {
            get {
                return ResourceManager.GetString("ToolbarRemoveSlideTooltip", resourceCulture);
            }
        }
        
        internal static string ToolbarSaveText {
            get {
                return ResourceManager.GetString("ToolbarSaveText", resourceCulture);
            }
        }
        
        internal static string ToolbarSaveText_Banner {
            get {
                return ResourceManager.GetString("ToolbarSaveText_Banner", resourceCulture);
            }
        }
        
        internal static string ToolbarSaveTooltip {
            get {
                return ResourceManager.GetString("ToolbarSaveTooltip", resourceCulture);
            }
        }
        
        internal static string ToolbarSaveTooltip_Banner {
            get {
                return ResourceManager.GetString("ToolbarSaveTooltip_Banner", resourceCulture);
            }
        }
        
        internal static string ToolbarUpSlideText {
            get {
                return ResourceManager.GetString("ToolbarUpSlideText", resourceCulture);
            }
        }
        
        internal static string ToolbarUpSlideTooltip {
            get {
                return ResourceManager.GetString("ToolbarUpSlideTooltip", resourceCulture);
            }
        }
        
        internal static string Tooltip2DText {
            get {
                return ResourceManager.GetString("Tooltip2DText", resourceCulture);
            }
        }
        
        internal static string Tooltip3DText {
            get {
                return ResourceManager.GetString("Tooltip3DText", resourceCulture);
            }
        }
        
        internal static string TooltipCube {
            get {
                return ResourceManager.GetString("TooltipCube", resourceCulture);
            }
        }
        
        internal static string TooltipMovie {
            get {
                return ResourceManager.GetString("TooltipMovie", resourceCulture);
            }
        }
        
        internal static string TooltipPicture {
            get {
                return ResourceManager.GetString("TooltipPicture", resourceCulture);
            }
        }
        
        internal static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        internal static string TopLeft {
            get {
                return ResourceManager.GetString("TopLeft", resourceCulture);
            }
        }
        
        internal static string TopRight {
            get {
                return ResourceManager.GetString("TopRight", resourceCulture);
            }
        }
        
        internal static string TopToBottom {
            get {
                return ResourceManager.GetString("TopToBottom", resourceCulture);
            }
        }
        
        internal static string TransitionTitle {
            get {
                return ResourceManager.GetString("TransitionTitle", resourceCulture);
            }
        }
        
        internal static string TransitionTypeLabel {
            get {
                return ResourceManager.GetString("TransitionTypeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap transparent {
            get {
                object obj = ResourceManager.GetObject("transparent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string tranStyle3DFlip {
            get {
                return ResourceManager.GetString("tranStyle3DFlip", resourceCulture);
            }
        }
        
        internal static string tranStyle3DFlip0 {
            get {
                return ResourceManager.GetString("tranStyle3DFlip0", resourceCulture);
            }
        }
        
        internal static string tranStyle3DFlip1 {
            get {
                return ResourceManager.GetString("tranStyle3DFlip1", resourceCulture);
            }
        }
        
        internal static string tranStyle3DFlip2 {
            get {
                return ResourceManager.GetString("tranStyle3DFlip2", resourceCulture);
            }
        }
        
        internal static string tranStyle3DFlip3 {
            get {
                return ResourceManager.GetString("tranStyle3DFlip3", resourceCulture);
            }
        }
        
        internal static string tranStyle3DFlip4 {
            get {
                return ResourceManager.GetString("tranStyle3DFlip4", resourceCulture);
            }
        }
        
        internal static string tranStyleBlinds {
            get {
                return ResourceManager.GetString("tranStyleBlinds", resourceCulture);
            }
        }
        
        internal static string tranStyleBlur {
            get {
                return ResourceManager.GetString("tranStyleBlur", resourceCulture);
            }
        }
        
        internal static string tranStyleCrossFade {
            get {
                return ResourceManager.GetString("tranStyleCrossFade", resourceCulture);
            }
        }
        
        internal static string tranStyleCube {
            get {
                return ResourceManager.GetString("tranStyleCube", resourceCulture);
            }
        }
        
        internal static string tranStyleDoor {
            get {
                return ResourceManager.GetString("tranStyleDoor", resourceCulture);
            }
        }
        
        internal static string tranStyleExplosion {
            get {
                return ResourceManager.GetString("tranStyleExplosion", resourceCulture);
            }
        }
        
        internal static string tranStyleFade {
            get {
                return ResourceManager.GetString("tranStyleFade", resourceCulture);
            }
        }
        
        internal static string tranStyleFallDown {
            get {
                return ResourceManager.GetString("tranStyleFallDown", resourceCulture);
            }
        }
        
        internal static string tranStyleFlipPage {
            get {
                return ResourceManager.GetString("tranStyleFlipPage", resourceCulture);
            }
        }
        
        internal static string tranStyleGlass {
            get {
                return ResourceManager.GetString("tranStyleGlass", resourceCulture);
            }
        }
        
        internal static string tranStyleGlow {
            get {
                return ResourceManager.GetString("tranStyleGlow", resourceCulture);
            }
        }
        
        internal static string tranStyleGrayScale {
            get {
                return ResourceManager.GetString("tranStyleGrayScale", resourceCulture);
            }
        }
        
        internal static string tranStyleMelt {
            get {
                return ResourceManager.GetString("tranStyleMelt", resourceCulture);
            }
        }
        
        internal static string tranStyleNextPage {
            get {
                return ResourceManager.GetString("tranStyleNextPage", resourceCulture);
            }
        }
        
        internal static string tranStyleNone {
            get {
                return ResourceManager.GetString("tranStyleNone", resourceCulture);
            }
        }
        
        internal static string tranStylePanning {
            get {
                return ResourceManager.GetString("tranStylePanning", resourceCulture);
            }
        }
        
        internal static string tranStylePaperRoll {
            get {
                return ResourceManager.GetString("tranStylePaperRoll", resourceCulture);
            }
        }
        
        internal static string tranStyleSparks {
            get {
                return ResourceManager.GetString("tranStyleSparks", resourceCulture);
            }
        }
        
        internal static string tranStyleTelevision {
            get {
                return ResourceManager.GetString("tranStyleTelevision", resourceCulture);
            }
        }
        
        internal static string tranStyleTileAlpha {
            get {
                return ResourceManager.GetString("tranStyleTileAlpha", resourceCulture);
            }
        }
        
        internal static string tranStyleTilePattern {
            get {
                return ResourceManager.GetString("tranStyleTilePattern", resourceCulture);
            }
        }
        
        internal static string tranStyleYouTubeStyle {
            get {
                return ResourceManager.GetString("tranStyleYouTubeStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap trashcan24 {
            get {
                object obj = ResourceManager.GetObject("trashcan24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap trashcanicon {
            get {
                object obj = ResourceManager.GetObject("trashcanicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TunnelCustomImageLabel {
            get {
                return ResourceManager.GetString("TunnelCustomImageLabel", resourceCulture);
            }
        }
        
        internal static string TunnelGeneralGroup {
            get {
                return ResourceManager.GetString("TunnelGeneralGroup", resourceCulture);
            }
        }
        
        internal static string TunnelImageGroup {
            get {
                return ResourceManager.GetString("TunnelImageGroup", resourceCulture);
            }
        }
        
        internal static string TunnelMode {
            get {
                return ResourceManager.GetString("TunnelMode", resourceCulture);
            }
        }
        
        internal static string TunnelModeItemCurved {
            get {
                return ResourceManager.GetString("TunnelModeItemCurved", resourceCulture);
            }
        }
        
        internal static string TunnelModeItemRectilinear {
            get {
                return ResourceManager.GetString("TunnelModeItemRectilinear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap turntable {
            get {
                object obj = ResourceManager.GetObject("turntable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap unable_load_image {
            get {
                object obj = ResourceManager.GetObject("unable_load_image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Underline {
            get {
                return ResourceManager.GetString("Underline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap underline1 {
            get {
                object obj = ResourceManager.GetObject("underline1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap undo {
            get {
                object obj = ResourceManager.GetObject("undo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap up_slide {
            get {
                object obj = ResourceManager.GetObject("up_slide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string UpgradeProButton {
            get {
                return ResourceManager.GetString("UpgradeProButton", resourceCulture);
            }
        }
        
        internal static string UpgradeProGroup {
            get {
                return ResourceManager.GetString("UpgradeProGroup", resourceCulture);
            }
        }
        
        internal static string UpgradeProKeyLabel {
            get {
                return ResourceManager.GetString("UpgradeProKeyLabel", resourceCulture);
            }
        }
        
        internal static string UpgradeProLink {
            get {
                return ResourceManager.GetString("UpgradeProLink", resourceCulture);
            }
        }
        
        internal static string UpgradeProText {
            get {
                return ResourceManager.GetString("UpgradeProText", resourceCulture);
            }
        }
        
        internal static string UpgradeProTitle {
            get {
                return ResourceManager.GetString("UpgradeProTitle", resourceCulture);
            }
        }
        
        internal static string VariationAlphaLabel {
            get {
                return ResourceManager.GetString("VariationAlphaLabel", resourceCulture);
            }
        }
        
        internal static string Vertical {
            get {
                return ResourceManager.GetString("Vertical", resourceCulture);
            }
        }
        
        internal static string VeryFast {
            get {
                return ResourceManager.GetString("VeryFast", resourceCulture);
            }
        }
        
        internal static string VerySlow {
            get {
                return ResourceManager.GetString("VerySlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap video {
            get {
                object obj = ResourceManager.GetObject("video", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap videoicon {
            get {
                object obj = ResourceManager.GetObject("videoicon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string VideoImportTitle {
            get {
                return ResourceManager.GetString("VideoImportTitle", resourceCulture);
            }
        }
        
        internal static string videoNameLabel {
            get {
                return ResourceManager.GetString("videoNameLabel", resourceCulture);
            }
        }
        
        internal static string VideoNoSoundButton {
            get {
                return ResourceManager.GetString("VideoNoSoundButton", resourceCulture);
            }
        }
        
        internal static string VideoProgress {
            get {
                return ResourceManager.GetString("VideoProgress", resourceCulture);
            }
        }
        
        internal static string VideoSoundButton {
            get {
                return ResourceManager.GetString("VideoSoundButton", resourceCulture);
            }
        }
        
        internal static string VideoSoundNoSoundLabel {
            get {
                return ResourceManager.GetString("VideoSoundNoSoundLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap warning {
            get {
                object obj = ResourceManager.GetObject("warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap warning48 {
            get {
                object obj = ResourceManager.GetObject("warning48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string WaterBackground {
            get {
                return ResourceManager.GetString("WaterBackground", resourceCulture);
            }
        }
    }
}
