namespace GalleNia.Tools
{
    /// <summary>
    /// Settings shared by the text image objects and their slide display.
    /// </summary>
    public static class SETextImageCtrl
    {
        /// <summary>
        /// Bits of a text image style mask. They have the values of System.Drawing.FontStyle, as
        /// TextStyleEditor writes them: bold 1, italic 2, underline 4.
        /// </summary>
        public enum TextStyle
        {
            BOLD = 1,
            ITALIC = 2,
            UNDERLINE = 4
        }
    }
}
