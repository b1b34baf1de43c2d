namespace GalleNia.Backgrounds
{
    /// <summary>
    /// Background drawing modes passed as int to MainForm.setBackColor. The values are the modes
    /// SESlideView draws: 2 stretches the image over the slide, 3 scales it to cover the slide.
    /// </summary>
    public enum RenderOption
    {
        /// <summary>One image stretched over the whole slide (BG_Gradient's small preview).</summary>
        NETCORE_BGR_SINGLE = 2,
        /// <summary>The image scaled to cover the slide, as the zooming Ken Burns image.</summary>
        NETCORE_BGR_3PASS_ZOOMING = 3
    }
}
