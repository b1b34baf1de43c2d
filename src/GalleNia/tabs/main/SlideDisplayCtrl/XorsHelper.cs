/*
 * Declares a class with no members and no behavior of its own.
 */
using PowerPoint= Microsoft.Office.Interop.PowerPoint;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    class XorsHelper
    {
        
    }
}
