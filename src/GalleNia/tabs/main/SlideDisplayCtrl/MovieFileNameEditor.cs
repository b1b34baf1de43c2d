using System.Drawing.Design;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    /// <summary>
    /// Standard property grid editor named by the [Editor] attribute of SEMovieObject.Filename.
    /// The program shows no standard grid (the movie is changed by a double click in Tab), so
    /// nothing is overridden.
    /// </summary>
    public class MovieFileNameEditor : UITypeEditor
    {
    }
}
