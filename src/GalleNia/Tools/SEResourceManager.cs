/*
 * Caches bitmaps in one static list so that an image with given border settings, its shadow or its
 * reflection is loaded or built once and then shared. GetImage, GetShadow and GetReflection scan
 * the list for a matching entry and return its bitmap, or build a new one, append it and return
 * it. Releasing has two steps: Dispose marks an entry and frees it at once only when free memory
 * is low, and CleanDisposed later frees every marked entry. The Clean overloads free bitmaps right
 * away.
 */
using System.Collections.Generic;
using System.Drawing;

namespace GalleNia.Tools
{
    class SEResourceManager
    {
        /// <summary>
        /// Fields are copied from the request arguments: _bt from borderType, and _ow and _oc from
        /// the outline width and color. _type is 2 for images, 4 for shadows and 5 for reflections
        /// as set by the getters below.
        /// </summary>
        class TResources
        {
            public string _name;
            public int _bt;
            public int _ow;
            public Color _oc;
            public Bitmap _bmp;
            public float _scale;
            public int _type;
            public bool _disposed;
        }

        /// <summary>
        /// Process-wide cache searched by linear scan; entries stay until a Clean method removes
        /// them.
        /// </summary>
        private static List<TResources> _resources = new List<TResources>();

        public static void Dump()
        {
        }

        /// <summary>
        /// Disposes every cached bitmap and empties the list, so no bitmap handed out earlier may
        /// be drawn afterwards.
        /// </summary>
        public static void Clean()
        {
            foreach (TResources r in _resources)
            {
                r._bmp.Dispose();
            }

            _resources.Clear();
        }


        /// <summary>
        /// Matches by reference to the exact bitmap instance, and does nothing when it is not
        /// cached. The return right after Clean(r) is needed because Clean removes from the list
        /// being enumerated.
        /// </summary>
        public static void Clean(Image bmp)
        {
            foreach (TResources r in _resources)
            {
                if (r._bmp == bmp)
                {
                    Clean(r);
                    return;                   
                }
            }
        }

        /// <summary>
        /// Disposes the bitmap, drops the entry and logs how many entries remain.
        /// </summary>
        private static void Clean(TResources r)
        {
            r._bmp.Dispose();
            _resources.Remove(r);
            
            Log.WriteInFile("RM::Clean " + r._name + " nbr res:" + _resources.Count.ToString());
            Dump();
        }

        /// <summary>
        /// Marks the matching entry as released. When GeneralTool.GetMemoryAvailable reports more
        /// than 200 MB, the bitmap is kept so that a later request can reuse it. At 200 or less it
        /// is freed now; e.g. 150 frees it immediately, while 500 leaves it for CleanDisposed.
        /// </summary>
        public static void Dispose(Image bmp)
        {
            Dump();
            int memory = GeneralTool.GetMemoryAvailable();
            Log.WriteInFile("RM::Available RAM:" + memory.ToString() + " MB");

            foreach (TResources r in _resources)
            {

                if (r._bmp == bmp)
                {
                    r._disposed = true;
                    if (memory > 200)
                    {
                        return;
                    }
                    Clean(r);
                    return;

                  
                }
            }
        }

        /// <summary>
        /// Marked entries are gathered first and freed in a second loop, since Clean removes from
        /// _resources and cannot run inside its enumeration.
        /// </summary>
        public static void CleanDisposed()
        {
            Dump();
            List<TResources> cleanList = new List<TResources>();

            foreach (TResources r in _resources)
            {
                if (r._disposed)
                {
                    cleanList.Add(r);
                }
            }

            foreach (TResources r in cleanList)
            {
                Clean(r);
            }
        }

        public static Bitmap GetImage(string filename)
        {
            return GetImage(filename, 0, 0, 1.0f, false, 0);
        }

        public static Bitmap GetImage(string filename, int rh, int rw, float scale, bool alphamode, int borderType)
        {
            return GetImage(filename, rh, rw, scale, alphamode, borderType,0,Color.White);
        }

        /// <summary>
        /// Returns a cached bitmap when one fits. Otherwise it loads the file or a built-in
        /// placeholder, applies border and outline through Borders.Create when either is requested,
        /// then caches and returns the result. Returned bitmaps are shared and must be released
        /// through this class rather than disposed by the caller.
        /// </summary>
        public static Bitmap GetImage(string filename, int rh, int rw, float scale, bool alphamode, int borderType, int outlineWidth, Color outlineColor)
        {

            Dump();
            foreach (TResources r in _resources)
            {
                // With no border and no outline requested, a name match is enough if the entry's
                // kind code is 0. Otherwise name, border type, scale, outline width, outline color
                // and kind code 2 must all match. A reused entry has its release mark cleared so
                // CleanDisposed leaves it alone.
                if ((r._name == filename)&&(borderType==0)&&(r._type==0)&&(outlineWidth==0))
                {
                    r._disposed = false;
                    return r._bmp;
                }
                else if ((r._name == filename) && (r._bt == borderType) && (r._scale == scale) && (r._ow == outlineWidth) && (r._oc==outlineColor) && (r._type == 2))
                {
                    r._disposed = false;
                    return r._bmp;
                }
            }

            TResources tmp = new TResources();
            tmp._name = filename;
            tmp._bt = borderType;
            tmp._scale = scale;
            tmp._ow = outlineWidth;
            tmp._oc = outlineColor;
            tmp._type = 2;
            tmp._disposed = false;

            Bitmap orig = null;
            // The two placeholder names select images embedded in the resources instead of a file
            // on disk.
            if (filename == "<TEMPLATE_IMAGE>")
            {
                orig = Properties.Resources.default_image;
            }
            else if (filename == "<TEMPLATE_MOVIE>")
            {
                orig = Properties.Resources.default_movie;
            }
            else
            {
                orig = GeneralTool.LoadImageFromFile(filename) as Bitmap;

                // Approximate memory in KB at 4 bytes per pixel, e.g. 1000 x 800 gives 3125; it is
                // logged with the request settings.
                int size = orig.Width*orig.Height*4/1024;
                
                string s = ";RM;"+filename+";"+scale.ToString()+";"+alphamode.ToString()+";"+borderType.ToString()+";"+outlineWidth.ToString()+";"+outlineColor.R.ToString()+";"+outlineColor.G.ToString()+";"+outlineColor.B.ToString()+";"+size;
                Log.WriteInFile(s);
            }

            if ((borderType == 0) && (outlineWidth == 0))
            {
                tmp._bmp = orig;
            }
            else
            {
                // The bordered copy is what gets cached, so the loaded original is disposed once
                // Borders.Create has used it.
                tmp._bmp = Borders.Create(orig, rw, rh, borderType, outlineWidth, outlineColor, scale, alphamode);
                orig.Dispose();
            }
              
            _resources.Add(tmp);

            Log.WriteInFile("RM::GetImage " + tmp._name + " nbr res:" + _resources.Count.ToString());
           
            return tmp._bmp;
        }

        /// <summary>
        /// Same lookup scheme with kind code 4. On a miss it gets the matching image through
        /// GetImage, which may cache a new entry of its own, and caches the shadow built from that
        /// image. Unlike GetImage, a zero border and outline do not loosen the match.
        /// </summary>
        public static Bitmap GetShadow(string filename, int rh, int rw, float scale, bool alphamode, int borderType, int outlineWidth, Color outlineColor)
        {
            foreach (TResources r in _resources)
            {
                if ((r._name == filename) && (r._bt == borderType) && (r._scale == scale) && (r._ow == outlineWidth) && (r._oc == outlineColor)&&(r._type==4))
                {
                    r._disposed = false;
                    return r._bmp;
                }
            }

            TResources tmp = new TResources();
            tmp._name = filename;
            tmp._bt = borderType;
            tmp._scale = scale;
            tmp._ow = outlineWidth;
            tmp._oc = outlineColor;
            tmp._type = 4;
            tmp._disposed = false;

            Bitmap orig = GetImage(filename, rh, rw, scale, alphamode, borderType,outlineWidth,outlineColor);

            tmp._bmp = GeneralTool.CreateShadow(orig);

            _resources.Add(tmp);

            return tmp._bmp;
        }

        /// <summary>
        /// Mirrors GetShadow with kind code 5, building the bitmap with
        /// GeneralTool.CreateReflection.
        /// </summary>
        public static Bitmap GetReflection(string filename, int rh, int rw, float scale, bool alphamode, int borderType, int outlineWidth, Color outlineColor)
        {
            foreach (TResources r in _resources)
            {
                if ((r._name == filename) && (r._bt == borderType) && (r._scale == scale) && (r._ow == outlineWidth) && (r._oc == outlineColor)&&(r._type==5))
                {
                    r._disposed = false;
                    return r._bmp;
                }
            }

            TResources tmp = new TResources();
            tmp._name = filename;
            tmp._bt = borderType;
            tmp._scale = scale;
            tmp._ow = outlineWidth;
            tmp._oc = outlineColor;
            tmp._type = 5;
            tmp._disposed = false;

            Bitmap orig = GetImage(filename, rh, rw, scale, alphamode, borderType, outlineWidth, outlineColor);

            tmp._bmp = GeneralTool.CreateReflection(orig);

            _resources.Add(tmp);

            return tmp._bmp;
        }
    }
}
