namespace GalleNia.Properties {
    internal partial class Resources {
        
        internal static string BannerWizardFinal_codeLabel {
            get {
                return ResourceManager.GetString("BannerWizardFinal_codeLabel", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_copyButton {
            get {
                return ResourceManager.GetString("BannerWizardFinal_copyButton", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_error {
            get {
                return ResourceManager.GetString("BannerWizardFinal_error", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_openButton {
            get {
                return ResourceManager.GetString("BannerWizardFinal_openButton", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_previewButton {
            get {
                return ResourceManager.GetString("BannerWizardFinal_previewButton", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_Subtitle0 {
            get {
                return ResourceManager.GetString("BannerWizardFinal_Subtitle0", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_Subtitle1 {
            get {
                return ResourceManager.GetString("BannerWizardFinal_Subtitle1", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_Subtitle2 {
            get {
                return ResourceManager.GetString("BannerWizardFinal_Subtitle2", resourceCulture);
            }
        }
        
        internal static string BannerWizardFinal_Title {
            get {
                return ResourceManager.GetString("BannerWizardFinal_Title", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_flash1 {
            get {
                return ResourceManager.GetString("BannerWizardFormat_flash1", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_flash2 {
            get {
                return ResourceManager.GetString("BannerWizardFormat_flash2", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_html51 {
            get {
                return ResourceManager.GetString("BannerWizardFormat_html51", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_html52 {
            get {
                return ResourceManager.GetString("BannerWizardFormat_html52", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_note {
            get {
                return ResourceManager.GetString("BannerWizardFormat_note", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_title {
            get {
                return ResourceManager.GetString("BannerWizardFormat_title", resourceCulture);
            }
        }
        
        internal static string BannerWizardFormat_title2 {
            get {
                return ResourceManager.GetString("BannerWizardFormat_title2", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Anon {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Anon", resourceCulture);
            }
        }
        
        internal static string BannerWizardFTP_defaultHostError {
            get {
                return ResourceManager.GetString("BannerWizardFTP_defaultHostError", resourceCulture);
            }
        }
        
        internal static string BannerWizardFTP_defaultHostInfoLabel {
            get {
                return ResourceManager.GetString("BannerWizardFTP_defaultHostInfoLabel", resourceCulture);
            }
        }
        
        internal static string BannerWizardFTP_defaultHostLabel {
            get {
                return ResourceManager.GetString("BannerWizardFTP_defaultHostLabel", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Dir {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Dir", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Host {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Host", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_info {
            get {
                return ResourceManager.GetString("BannerWizardFtp_info", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Pass {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Pass", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Test {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Test", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_TestError {
            get {
                return ResourceManager.GetString("BannerWizardFtp_TestError", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_TestOk {
            get {
                return ResourceManager.GetString("BannerWizardFtp_TestOk", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_Title {
            get {
                return ResourceManager.GetString("BannerWizardFtp_Title", resourceCulture);
            }
        }
        
        internal static string BannerWizardFtp_User {
            get {
                return ResourceManager.GetString("BannerWizardFtp_User", resourceCulture);
            }
        }
        
        internal static string BannerWizardHtmlTemplate_desc_warning {
            get {
                return ResourceManager.GetString("BannerWizardHtmlTemplate_desc_warning", resourceCulture);
            }
        }
        
        internal static string BannerWizardHtmlTemplate_desc1 {
            get {
                return ResourceManager.GetString("BannerWizardHtmlTemplate_desc1", resourceCulture);
            }
        }
        
        internal static string BannerWizardHtmlTemplate_desc2 {
            get {
                return ResourceManager.GetString("BannerWizardHtmlTemplate_desc2", resourceCulture);
            }
        }
        
        internal static string BannerWizardHtmlTemplate_desc3 {
            get {
                return ResourceManager.GetString("BannerWizardHtmlTemplate_desc3", resourceCulture);
            }
        }
        
        internal static string BannerWizardName_change {
            get {
                return ResourceManager.GetString("BannerWizardName_change", resourceCulture);
            }
        }
        
        internal static string BannerWizardName_dirLabel {
            get {
                return ResourceManager.GetString("BannerWizardName_dirLabel", resourceCulture);
            }
        }
        
        internal static string BannerWizardName_nameLabel {
            get {
                return ResourceManager.GetString("BannerWizardName_nameLabel", resourceCulture);
            }
        }
        
        internal static string BannerWizardName_Subtitle {
            get {
                return ResourceManager.GetString("BannerWizardName_Subtitle", resourceCulture);
            }
        }
        
        internal static string BannerWizardName_Title {
            get {
                return ResourceManager.GetString("BannerWizardName_Title", resourceCulture);
            }
        }
        
        internal static string BannerWizardSize_best {
            get {
                return ResourceManager.GetString("BannerWizardSize_best", resourceCulture);
            }
        }
        
        internal static string BannerWizardSize_picture {
            get {
                return ResourceManager.GetString("BannerWizardSize_picture", resourceCulture);
            }
        }
        
        internal static string BannerWizardSize_size {
            get {
                return ResourceManager.GetString("BannerWizardSize_size", resourceCulture);
            }
        }
        
        internal static string BannerWizardSize_small {
            get {
                return ResourceManager.GetString("BannerWizardSize_small", resourceCulture);
            }
        }
        
        internal static string BannerWizardSize_text {
            get {
                return ResourceManager.GetString("BannerWizardSize_text", resourceCulture);
            }
        }
        
        internal static string BannerWizardSize_title {
            get {
                return ResourceManager.GetString("BannerWizardSize_title", resourceCulture);
            }
        }
        
        internal static string BannerWizardUpload_Error {
            get {
                return ResourceManager.GetString("BannerWizardUpload_Error", resourceCulture);
            }
        }
        
        internal static string BannerWizardUpload_Label {
            get {
                return ResourceManager.GetString("BannerWizardUpload_Label", resourceCulture);
            }
        }
        
        internal static string BannerWizardUpload_LabelFinish {
            get {
                return ResourceManager.GetString("BannerWizardUpload_LabelFinish", resourceCulture);
            }
        }
        
        internal static string BannerWizardUpload_Note {
            get {
                return ResourceManager.GetString("BannerWizardUpload_Note", resourceCulture);
            }
        }
        
        internal static string BannerWizardUpload_Title {
            get {
                return ResourceManager.GetString("BannerWizardUpload_Title", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap batch_example {
            get {
                object obj = ResourceManager.GetObject("batch_example", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BatchPictures_ChooseDir {
            get {
                return ResourceManager.GetString("BatchPictures_ChooseDir", resourceCulture);
            }
        }
        
        internal static string BatchPictures_CreateButton {
            get {
                return ResourceManager.GetString("BatchPictures_CreateButton", resourceCulture);
            }
        }
        
        internal static string BatchPictures_FolderText {
            get {
                return ResourceManager.GetString("BatchPictures_FolderText", resourceCulture);
            }
        }
        
        internal static string BatchPictures_Info {
            get {
                return ResourceManager.GetString("BatchPictures_Info", resourceCulture);
            }
        }
        
        internal static string BatchPictures_Menu {
            get {
                return ResourceManager.GetString("BatchPictures_Menu", resourceCulture);
            }
        }
        
        internal static string BatchPictures_Title {
            get {
                return ResourceManager.GetString("BatchPictures_Title", resourceCulture);
            }
        }
        
        internal static string BChangeLabel {
            get {
                return ResourceManager.GetString("BChangeLabel", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode1 {
            get {
                return ResourceManager.GetString("BE_background_particlemode1", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode2 {
            get {
                return ResourceManager.GetString("BE_background_particlemode2", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode3 {
            get {
                return ResourceManager.GetString("BE_background_particlemode3", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode4 {
            get {
                return ResourceManager.GetString("BE_background_particlemode4", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode5 {
            get {
                return ResourceManager.GetString("BE_background_particlemode5", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode6 {
            get {
                return ResourceManager.GetString("BE_background_particlemode6", resourceCulture);
            }
        }
        
        internal static string BE_background_particlemode7 {
            get {
                return ResourceManager.GetString("BE_background_particlemode7", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap be_part0 {
            get {
                object obj = ResourceManager.GetObject("be_part0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap be_part1 {
            get {
                object obj = ResourceManager.GetObject("be_part1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap be_part2 {
            get {
                object obj = ResourceManager.GetObject("be_part2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap be_part3 {
            get {
                object obj = ResourceManager.GetObject("be_part3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BEOldVersionFileImportWarning {
            get {
                return ResourceManager.GetString("BEOldVersionFileImportWarning", resourceCulture);
            }
        }
        
        internal static string BG_CATEGORIES_Abstract {
            get {
                return ResourceManager.GetString("BG_CATEGORIES_Abstract", resourceCulture);
            }
        }
        
        internal static string BG_CATEGORIES_Business {
            get {
                return ResourceManager.GetString("BG_CATEGORIES_Business", resourceCulture);
            }
        }
        
        internal static string BG_CATEGORIES_Customizable {
            get {
                return ResourceManager.GetString("BG_CATEGORIES_Customizable", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Advanced_Particles {
            get {
                return ResourceManager.GetString("BG_NAMES_Advanced_Particles", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Basic__Color_or_image_ {
            get {
                return ResourceManager.GetString("BG_NAMES_Basic__Color_or_image_", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Black_Hole {
            get {
                return ResourceManager.GetString("BG_NAMES_Black_Hole", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Blue {
            get {
                return ResourceManager.GetString("BG_NAMES_Blue", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Blue_Arrows {
            get {
                return ResourceManager.GetString("BG_NAMES_Blue_Arrows", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Blue_Arrows_Title {
            get {
                return ResourceManager.GetString("BG_NAMES_Blue_Arrows_Title", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Blue_Circles {
            get {
                return ResourceManager.GetString("BG_NAMES_Blue_Circles", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Blue_Circles_Title {
            get {
                return ResourceManager.GetString("BG_NAMES_Blue_Circles_Title", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Blue_Dashes {
            get {
                return ResourceManager.GetString("BG_NAMES_Blue_Dashes", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Blue_Star {
            get {
                return ResourceManager.GetString("BG_NAMES_Blue_Star", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Book_Page {
            get {
                return ResourceManager.GetString("BG_NAMES_Book_Page", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Clouds {
            get {
                return ResourceManager.GetString("BG_NAMES_Clouds", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Cloudy_Building__1_ {
            get {
                return ResourceManager.GetString("BG_NAMES_Cloudy_Building__1_", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Cloudy_Building__2_ {
            get {
                return ResourceManager.GetString("BG_NAMES_Cloudy_Building__2_", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Equalizer {
            get {
                return ResourceManager.GetString("BG_NAMES_Equalizer", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Fiber_Channel {
            get {
                return ResourceManager.GetString("BG_NAMES_Fiber_Channel", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Gradient {
            get {
                return ResourceManager.GetString("BG_NAMES_Gradient", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Green {
            get {
                return ResourceManager.GetString("BG_NAMES_Green", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Green_Dashes {
            get {
                return ResourceManager.GetString("BG_NAMES_Green_Dashes", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Hands_Grip {
            get {
                return ResourceManager.GetString("BG_NAMES_Hands_Grip", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_It_is_full_of_stars {
            get {
                return ResourceManager.GetString("BG_NAMES_It_is_full_of_stars", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Let_It_Snow {
            get {
                return ResourceManager.GetString("BG_NAMES_Let_It_Snow", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Looped_Movie {
            get {
                return ResourceManager.GetString("BG_NAMES_Looped_Movie", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Mac_Style {
            get {
                return ResourceManager.GetString("BG_NAMES_Mac_Style", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Moving_Shapes {
            get {
                return ResourceManager.GetString("BG_NAMES_Moving_Shapes", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Multiple_Shapes {
            get {
                return ResourceManager.GetString("BG_NAMES_Multiple_Shapes", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Orange_Arrows {
            get {
                return ResourceManager.GetString("BG_NAMES_Orange_Arrows", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Orange_Arrows_Title {
            get {
                return ResourceManager.GetString("BG_NAMES_Orange_Arrows_Title", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Orange_Squares {
            get {
                return ResourceManager.GetString("BG_NAMES_Orange_Squares", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Pink_Dashes {
            get {
                return ResourceManager.GetString("BG_NAMES_Pink_Dashes", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Purple {
            get {
                return ResourceManager.GetString("BG_NAMES_Purple", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Purple_Rain {
            get {
                return ResourceManager.GetString("BG_NAMES_Purple_Rain", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Rainbow_Colors {
            get {
                return ResourceManager.GetString("BG_NAMES_Rainbow_Colors", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Red_Lines {
            get {
                return ResourceManager.GetString("BG_NAMES_Red_Lines", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Shapes_Zoom {
            get {
                return ResourceManager.GetString("BG_NAMES_Shapes_Zoom", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Solar_System {
            get {
                return ResourceManager.GetString("BG_NAMES_Solar_System", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Star_Tunnel {
            get {
                return ResourceManager.GetString("BG_NAMES_Star_Tunnel", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Tunnel {
            get {
                return ResourceManager.GetString("BG_NAMES_Tunnel", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Vista_Style {
            get {
                return ResourceManager.GetString("BG_NAMES_Vista_Style", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Vista_Style__2_ {
            get {
                return ResourceManager.GetString("BG_NAMES_Vista_Style__2_", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Visual_Turbulance {
            get {
                return ResourceManager.GetString("BG_NAMES_Visual_Turbulance", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_Water {
            get {
                return ResourceManager.GetString("BG_NAMES_Water", resourceCulture);
            }
        }
        
        internal static string BG_NAMES_World {
            get {
                return ResourceManager.GetString("BG_NAMES_World", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap bg_prop_back {
            get {
                object obj = ResourceManager.GetObject("bg_prop_back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_prop_blue {
            get {
                object obj = ResourceManager.GetObject("bg_prop_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_prop_gray {
            get {
                object obj = ResourceManager.GetObject("bg_prop_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_slidelist_black {
            get {
                object obj = ResourceManager.GetObject("bg_slidelist_black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bg_slidelist_gray {
            get {
                object obj = ResourceManager.GetObject("bg_slidelist_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BGImageButton {
            get {
                return ResourceManager.GetString("BGImageButton", resourceCulture);
            }
        }
        
        internal static string BGImageGroup {
            get {
                return ResourceManager.GetString("BGImageGroup", resourceCulture);
            }
        }
        
        internal static string BigSize {
            get {
                return ResourceManager.GetString("BigSize", resourceCulture);
            }
        }
        
        internal static string Black {
            get {
                return ResourceManager.GetString("Black", resourceCulture);
            }
        }
        
        internal static string Blur {
            get {
                return ResourceManager.GetString("Blur", resourceCulture);
            }
        }
        
        internal static string BlurRotation {
            get {
                return ResourceManager.GetString("BlurRotation", resourceCulture);
            }
        }
        
        internal static string BlurStandard {
            get {
                return ResourceManager.GetString("BlurStandard", resourceCulture);
            }
        }
        
        internal static string Bold {
            get {
                return ResourceManager.GetString("Bold", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap bold1 {
            get {
                object obj = ResourceManager.GetObject("bold1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bookmark16 {
            get {
                object obj = ResourceManager.GetObject("bookmark16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BorderEffect1 {
            get {
                return ResourceManager.GetString("BorderEffect1", resourceCulture);
            }
        }
        
        internal static string BorderEffect10 {
            get {
                return ResourceManager.GetString("BorderEffect10", resourceCulture);
            }
        }
        
        internal static string BorderEffect11 {
            get {
                return ResourceManager.GetString("BorderEffect11", resourceCulture);
            }
        }
        
        internal static string BorderEffect12 {
            get {
                return ResourceManager.GetString("BorderEffect12", resourceCulture);
            }
        }
        
        internal static string BorderEffect13 {
            get {
                return ResourceManager.GetString("BorderEffect13", resourceCulture);
            }
        }
        
        internal static string BorderEffect2 {
            get {
                return ResourceManager.GetString("BorderEffect2", resourceCulture);
            }
        }
        
        internal static string BorderEffect3 {
            get {
                return ResourceManager.GetString("BorderEffect3", resourceCulture);
            }
        }
        
        internal static string BorderEffect4 {
            get {
                return ResourceManager.GetString("BorderEffect4", resourceCulture);
            }
        }
        
        internal static string BorderEffect5 {
            get {
                return ResourceManager.GetString("BorderEffect5", resourceCulture);
            }
        }
        
        internal static string BorderEffect6 {
            get {
                return ResourceManager.GetString("BorderEffect6", resourceCulture);
            }
        }
        
        internal static string BorderEffect7 {
            get {
                return ResourceManager.GetString("BorderEffect7", resourceCulture);
            }
        }
        
        internal static string BorderEffect8 {
            get {
                return ResourceManager.GetString("BorderEffect8", resourceCulture);
            }
        }
        
        internal static string BorderEffect9 {
            get {
                return ResourceManager.GetString("BorderEffect9", resourceCulture);
            }
        }
        
        internal static string BorderOutline {
            get {
                return ResourceManager.GetString("BorderOutline", resourceCulture);
            }
        }
        
        internal static string BorderOutlineColor {
            get {
                return ResourceManager.GetString("BorderOutlineColor", resourceCulture);
            }
        }
        
        internal static string BorderOutlineWidth {
            get {
                return ResourceManager.GetString("BorderOutlineWidth", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap borders {
            get {
                object obj = ResourceManager.GetObject("borders", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BorderWidth {
            get {
                return ResourceManager.GetString("BorderWidth", resourceCulture);
            }
        }
        
        internal static string Bottom {
            get {
                return ResourceManager.GetString("Bottom", resourceCulture);
            }
        }
        
        internal static string BottomLeft {
            get {
                return ResourceManager.GetString("BottomLeft", resourceCulture);
            }
        }
        
        internal static string BottomRight {
            get {
                return ResourceManager.GetString("BottomRight", resourceCulture);
            }
        }
        
        internal static string browseLabel {
            get {
                return ResourceManager.GetString("browseLabel", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap bullet_text {
            get {
                object obj = ResourceManager.GetObject("bullet_text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BuyReminderTitle {
            get {
                return ResourceManager.GetString("BuyReminderTitle", resourceCulture);
            }
        }
        
        internal static string BuyReminderTitle_Banner {
            get {
                return ResourceManager.GetString("BuyReminderTitle_Banner", resourceCulture);
            }
        }
        
        internal static string BuySE {
            get {
                return ResourceManager.GetString("BuySE", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap cache {
            get {
                object obj = ResourceManager.GetObject("cache", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CameraMove0 {
            get {
                return ResourceManager.GetString("CameraMove0", resourceCulture);
            }
        }
        
        internal static string CameraMove1 {
            get {
                return ResourceManager.GetString("CameraMove1", resourceCulture);
            }
        }
        
        internal static string CameraMove2 {
            get {
                return ResourceManager.GetString("CameraMove2", resourceCulture);
            }
        }
        
        internal static string CameraMove3 {
            get {
                return ResourceManager.GetString("CameraMove3", resourceCulture);
            }
        }
        
        internal static string CameraMoveLabel {
            get {
                return ResourceManager.GetString("CameraMoveLabel", resourceCulture);
            }
        }
        
        internal static string cancelButton {
            get {
                return ResourceManager.GetString("cancelButton", resourceCulture);
            }
        }
        
        internal static string CannotFindIcon {
            get {
                return ResourceManager.GetString("CannotFindIcon", resourceCulture);
            }
        }
        
        internal static string Center {
            get {
                return ResourceManager.GetString("Center", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap center_text {
            get {
                object obj = ResourceManager.GetObject("center_text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ChangeAlphaLabel {
            get {
                return ResourceManager.GetString("ChangeAlphaLabel", resourceCulture);
            }
        }
        
        internal static string ChangeMeText {
            get {
                return ResourceManager.GetString("ChangeMeText", resourceCulture);
            }
        }
        
        internal static string checkSpaceStart {
            get {
                return ResourceManager.GetString("checkSpaceStart", resourceCulture);
            }
        }
        
        internal static string CheckVersionDoNotDisplay {
            get {
                return ResourceManager.GetString("CheckVersionDoNotDisplay", resourceCulture);
            }
        }
        
        internal static string CheckVersionDownloadButton {
            get {
                return ResourceManager.GetString("CheckVersionDownloadButton", resourceCulture);
            }
        }
        
        internal static string CheckVersionTitle {
            get {
                return ResourceManager.GetString("CheckVersionTitle", resourceCulture);
            }
        }
        
        internal static string Choose {
            get {
                return ResourceManager.GetString("Choose", resourceCulture);
            }
        }
        
        internal static string ChooseLabel {
            get {
                return ResourceManager.GetString("ChooseLabel", resourceCulture);
            }
        }
        
        internal static string Circle {
            get {
                return ResourceManager.GetString("Circle", resourceCulture);
            }
        }
        
        internal static string ClickEditorJavascript {
            get {
                return ResourceManager.GetString("ClickEditorJavascript", resourceCulture);
            }
        }
        
        internal static string ClickEditorJavascriptHelp {
            get {
                return ResourceManager.GetString("ClickEditorJavascriptHelp", resourceCulture);
            }
        }
        
        internal static string ClickEditorSlide {
            get {
                return ResourceManager.GetString("ClickEditorSlide", resourceCulture);
            }
        }
        
        internal static string ClickEditorSlideHelp {
            get {
                return ResourceManager.GetString("ClickEditorSlideHelp", resourceCulture);
            }
        }
        
        internal static string ClickTargetBlank {
            get {
                return ResourceManager.GetString("ClickTargetBlank", resourceCulture);
            }
        }
        
        internal static string ClickTargetJavascript {
            get {
                return ResourceManager.GetString("ClickTargetJavascript", resourceCulture);
            }
        }
        
        internal static string ClickTargetNone {
            get {
                return ResourceManager.GetString("ClickTargetNone", resourceCulture);
            }
        }
        
        internal static string ClickTargetSection {
            get {
                return ResourceManager.GetString("ClickTargetSection", resourceCulture);
            }
        }
        
        internal static string ClickTargetSelf {
            get {
                return ResourceManager.GetString("ClickTargetSelf", resourceCulture);
            }
        }
        
        internal static string ClickTargetSlide {
            get {
                return ResourceManager.GetString("ClickTargetSlide", resourceCulture);
            }
        }
        
        internal static string CloseLabel {
            get {
                return ResourceManager.GetString("CloseLabel", resourceCulture);
            }
        }
        
        internal static string CloudBackground {
            get {
                return ResourceManager.GetString("CloudBackground", resourceCulture);
            }
        }
        
        internal static string CloudColorGray {
            get {
                return ResourceManager.GetString("CloudColorGray", resourceCulture);
            }
        }
        
        internal static string CloudColorLabel {
            get {
                return ResourceManager.GetString("CloudColorLabel", resourceCulture);
            }
        }
        
        internal static string CloudColorWhite {
            get {
                return ResourceManager.GetString("CloudColorWhite", resourceCulture);
            }
        }
        
        internal static string CloudNumberHigh {
            get {
                return ResourceManager.GetString("CloudNumberHigh", resourceCulture);
            }
        }
        
        internal static string CloudNumberLabel {
            get {
                return ResourceManager.GetString("CloudNumberLabel", resourceCulture);
            }
        }
        
        internal static string CloudNumberLow {
            get {
                return ResourceManager.GetString("CloudNumberLow", resourceCulture);
            }
        }
        
        internal static string CloudNumberMedium {
            get {
                return ResourceManager.GetString("CloudNumberMedium", resourceCulture);
            }
        }
        
        internal static string ColorLabel {
            get {
                return ResourceManager.GetString("ColorLabel", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap colors {
            get {
                object obj = ResourceManager.GetObject("colors", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ColorVariationLabel {
            get {
                return ResourceManager.GetString("ColorVariationLabel", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap command_icon_cube_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_cube_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap command_icon_cube_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_cube_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap command_icon_cube_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_cube_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap command_icon_font2d_off {
            get {
                object obj = ResourceManager.GetObject("command_icon_font2d_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap command_icon_font2d_off_16 {
            get {
                object obj = ResourceManager.GetObject("command_icon_font2d_off_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap command_icon_font2d_on {
            get {
                object obj = ResourceManager.GetObject("command_icon_font2d_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap command_icon_font2d_on_mac {
            get {
                object obj = ResourceManager.GetObject("command_icon_font2d_on_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
