using System.Collections.Generic;
using System.Drawing;

namespace GalleNia.Tools.SETextImage
{
    /// <summary>
    /// Result of SETextImage.CreateImage: the rendered text. _heights (line heights, read by
    /// SETextImageObject for the player) is left empty, as nothing hands an info to the object.
    /// </summary>
    public class SETextImageInfo
    {
        public Bitmap _image;
        public List<int> _heights = new List<int>();
    }
}
