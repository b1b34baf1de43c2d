// Stand-in for PowerPoint: the Microsoft.Office.Core enums that the PowerPoint import and export
// use. The values are those of the Office interop library.

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }

    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1
    }

    public enum MsoZOrderCmd
    {
        msoSendToBack = 1
    }
}
