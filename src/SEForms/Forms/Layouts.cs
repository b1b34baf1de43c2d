namespace SEForms.Forms
{
    /// <summary>
    /// Layout codes passed, as int, to the SEPanel(int) constructor.
    /// </summary>
    public enum Layouts
    {
        FILL_LAYOUT = 0,
        TOP_LAYOUT = 1
    }
}
