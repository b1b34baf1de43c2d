using System.Drawing.Design;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    /// <summary>
    /// Standard property grid editor named by the [Editor] attributes of the colour properties of
    /// SEText2DObject, SEText3DObject and SECubeObject. The program shows no standard grid (its
    /// own grid uses GalleNia.SEControls.SEPropertyGrid.Editors.ColorEditor), so nothing is
    /// overridden.
    /// </summary>
    public class ColorEditor : UITypeEditor
    {
    }
}
