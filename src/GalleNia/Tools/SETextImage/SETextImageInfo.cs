using System.Collections.Generic;
using System.Drawing;

namespace GalleNia.Tools.SETextImage
{
    /// <summary>
    /// Result of SETextImage.CreateImage: the rendered text and the height of each of its lines,
    /// top to bottom. The heights add up to the image height.
    /// </summary>
    public class SETextImageInfo
    {
        public Bitmap _image;
        public List<int> _heights = new List<int>();
    }
}
