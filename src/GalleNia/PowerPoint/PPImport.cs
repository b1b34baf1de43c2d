/*
 * Imports a PowerPoint presentation into the current document by driving PowerPoint through COM
 * automation. Import opens a wait dialog and runs ImportThread on a worker thread. ImportThread
 * opens the file and reads the slide size, then calls CreateSlide for each slide. CreateSlide adds
 * a slide, two transitions and a background, then turns each shape into a 2D text object, a
 * converted movie or an exported PNG image. Positions are mapped from slide points into a 1024x768
 * space. The static version fields are filled only by IsPowerpointAvailable, so IsPptxAvailable
 * depends on that check having run first.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.IO;
using Microsoft.Office.Interop.PowerPoint;
using GalleNia;
using GalleNia.SEControls;
using GalleNia.DataHandling;
using GalleNia.Tools;
using GalleNia.DataHandling.Objects;
using GalleNia.Properties;

using PP = Microsoft.Office.Interop.PowerPoint;

namespace GalleNia.PowerPoint
{
    class PPImport
    {
        /// <summary>
        /// COM application object; it stays null when PowerPoint was not found or could not be
        /// started, and Import then does nothing.
        /// </summary>
        private PP.Application _pp;
        /// <summary>
        /// Slide height and width in points, read in ImportThread; every position and scale
        /// computed later divides by them.
        /// </summary>
        private float _height;
        private float _width;
        private GalleNia.SEControls.SEWaitDialog _waitDlg;
        private string _filename = "";
        /// <summary>
        /// Width of the widest wrapped line and the summed height of all lines from the last
        /// ComputeTextFormat call; Create2DText reads them to place the text.
        /// </summary>
        private int _lastMaxTextWidth;
        private int _lastMaxTextHeight;
        /// <summary>
        /// Width-to-height ratio of the slide, or a negative code when it is close to one of three
        /// standard ratios.
        /// </summary>
        private float _ratio;
        /// <summary>
        /// File version of the PowerPoint executable; it stays at -1 until IsPowerpointAvailable
        /// finds and reads it.
        /// </summary>
        private static int _major = -1, _minor = -1;

        /// <summary>
        /// A failure while starting PowerPoint is swallowed and leaves _pp null, which callers see
        /// through Available.
        /// </summary>
        public PPImport()
        {
            try
            {
                _pp = null;
                if (IsPowerpointAvailable())
                {
                    _pp = new PP.ApplicationClass();
                }
            }
            catch (Exception)
            {
                _pp = null;
            }
        }

        ~PPImport()
        {
            if (_pp != null)
            {
                _pp = null;
            }
        }

        public bool Available
        {
            get
            {
                return (_pp != null);
            }
        }

        public float Ratio
        {
            get
            {
                return _ratio;
            }
        }

        /// <summary>
        /// The modal dialog blocks this call until ImportThread calls CloseMe on both its success
        /// and its error path.
        /// </summary>
        public void Import(string fn)
        {
            if (_pp == null)
                return;
            _filename = fn;
            _waitDlg = new GalleNia.SEControls.SEWaitDialog(true);
            System.Threading.Thread thread = new System.Threading.Thread(ImportThread);
            thread.Start();
            _waitDlg.ShowModal();
        }

        /// <summary>
        /// Version 12 or later counts as able to handle pptx; with no version read (-1) the answer
        /// is false.
        /// </summary>
        public static bool IsPptxAvailable()
        {
            if (_major >= 12)
               return true;
            return false;
        }

        /// <summary>
        /// Looks up the App Paths entry for powerpnt.exe, first under the current user and then
        /// under the local machine. Returns true when a path is found, except when the executable's
        /// major version is below 9. A path whose file does not exist, or whose version cannot be
        /// read, still counts as available.
        /// </summary>
        public static bool IsPowerpointAvailable()
        {
            string wordPath = string.Empty;
            string filename = "powerpnt.exe";

            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;

            try
            {
                rk = rk.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + filename, false);
                if (rk != null)
                {
                    wordPath = rk.GetValue(string.Empty).ToString();
                }
            }
            catch
            {
            }

            rk = Microsoft.Win32.Registry.LocalMachine;

            // The local machine entry is read only when the current user gave no path.
            if (string.IsNullOrEmpty(wordPath))
            {
                try
                {
                    rk = rk.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + filename, false);
                    if (rk != null)
                    {
                        wordPath = rk.GetValue(string.Empty).ToString();
                    }
                }
                catch
                {
                }
            }

            if (rk != null)
            {
                rk.Close();
            }

            if (wordPath != "")
            {
                if (File.Exists(wordPath))
                {
                    try
                    {
                        FileVersionInfo info = FileVersionInfo.GetVersionInfo(wordPath);
                        _major = info.FileMajorPart;
                        _minor = info.FileMinorPart;
                        if (_major < 9)
                            return false;
                    }
                    catch
                    {
                        _major = -1;
                        _minor = -1;
                    }
                }
            }

            return (wordPath != "");
        }

        /// <summary>
        /// Two ratios match when they differ by at most 0.1; for example 1.7 matches both 1.6 and
        /// 1.7777778.
        /// </summary>
        private bool RatioCheck(float r1, float r2)
        {
            float precision = 0.1f;
            if (r1 >= r2 - precision && r1 <= r2 + precision)
                return true;
            return false;
        }

        private void ImportThread()
        {
            try
            {
                // Presentations.Open takes ReadOnly, Untitled and WithWindow, so the file opens
                // writable, under its own name, and without a window.
                Presentation presentation = _pp.Presentations.Open(_filename,
                                                                    Microsoft.Office.Core.MsoTriState.msoFalse,
                                                                    Microsoft.Office.Core.MsoTriState.msoFalse,
                                                                    Microsoft.Office.Core.MsoTriState.msoFalse);
                _height = presentation.PageSetup.SlideHeight;
                _width = presentation.PageSetup.SlideWidth;
                _ratio = _width / _height;
                // The first match wins. 720x540 points gives 1.333 and the code -2. A ratio of 1.7
                // gets -3, because the 1.6 test runs before the 16:9 test. Any other ratio keeps
                // its raw value.
                if (RatioCheck(_ratio, 1.3333333f))
                    _ratio = -2f;
                else
                if (RatioCheck(_ratio, 1.6f))
                    _ratio = -3f;
                else
                if (RatioCheck(_ratio, 1.7777778f))
                    _ratio = -4f;

                int slideNum = 0;
                foreach (Slide slide in presentation.Slides)
                {
                    // The loop stops before the sixth slide, so at most five slides are imported.
                    if(slideNum==5)
                    {
                        MainForm.DisplayError(Resources.DemoVersionNoMoreThan3Slides_1, Resources.DemoVersionNoMoreThan3Slides_2);
                        break;
                    }
                    _waitDlg.Status = Resources.PPImportSlideNumber + (slideNum + 1) + " of " + presentation.Slides.Count;
                    // Percent of slides already done; with 4 slides the values are 0, 25, 50 and
                    // 75.
                    _waitDlg.Progress = (100 * slideNum) / presentation.Slides.Count;
                    CreateSlide(slide, slideNum);
                    slideNum++;
                }
                _waitDlg.CloseMe();
            }
            catch (Exception exc)
            {
                // Any exception from opening or reading the presentation ends the whole import,
                // but the dialog is still closed so Import returns.
                MainForm.Instance().DisplayError("Unable to import the PowerPoint presentation. Error: " + exc.Message);
                _waitDlg.CloseMe();
            }
        }

        /// <summary>
        /// Creates one document slide per PowerPoint slide. Each slide gets its own start and end
        /// transitions and a background rendered from the slide without its shapes. Each shape is
        /// then converted; a failure on one shape is reported and the loop continues with the next.
        /// </summary>
        private void CreateSlide(Slide s, int index)
        {
            SEFile f = MainForm.Instance().getCurrentDoc();
            SESlide slide = new SESlide(f.GetNextFreeSlideID());

            SEBackground b = new SEBackground(f.GetNextFreeBackgroundID());
            SETransition start = new SETransition(f.GetNextFreeTransitionID());
            start.IsStart = true;
            f.Transitions.Add(start);
            SETransition end = new SETransition(f.GetNextFreeTransitionID());
            end.IsStart = false;
            f.Transitions.Add(end);
            slide.Icon = "blank.png";
            slide.BackgroundID = b.ID;
            slide.StartTransitionID = start.ID;
            slide.EndTransitionID = end.ID;
            f.Slides.Add(slide);
            f.Backgrounds.Add(b);
            CreateBackground(s, b, index);

            int ShapeCount = s.Shapes.Count;
            for (int i=0; i<ShapeCount; i++)
            {
                try
                {
                    // The COM Shapes collection is 1-based, hence i + 1.
                    Shape sh = s.Shapes[i + 1];
                    if ((sh.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue) && (sh.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue))
                    {
                        Create2DText(sh, slide, f);
                        // Clears the text in the open presentation, so the image exported from the
                        // same shape below no longer contains it.
                        sh.TextFrame.TextRange.Text = "";
                    }
                    try
                    {
                        // Reading MediaType can throw on shapes that are not media; the catch then
                        // exports the shape as an image anyway.
                        if (sh.MediaType == PpMediaType.ppMediaTypeMovie)
                            CreateMovie(sh, slide, f);
                        else
                            CreateImage(sh, slide, f, s);
                    }
                    catch (Exception)
                    {
                        CreateImage(sh, slide, f, s);
                    }
                }
                catch (Exception exc)
                {
                    MainForm.Instance().DisplayError("Problem importing an object of the presentation. Error: " + exc.Message);
                }
            }
        }

        /// <summary>
        /// Finds the linked movie file, or a file with the same name in the presentation's folder.
        /// It converts the movie with FFMpegWrapper and adds a movie object centred where the shape
        /// sits. If neither file exists, an error is shown and nothing is added.
        /// </summary>
        private void CreateMovie(Shape sh, SESlide slide, SEFile f)
        {
            string source = sh.LinkFormat.SourceFullName;
            if (!File.Exists(source))
            {
                string pptfilename = _filename;
                string mediafilename = GeneralTool.GetFilename(source);

                source = GeneralTool.GetPath(pptfilename) + "\\" + mediafilename;
                if (!File.Exists(source))
                {
                    MainForm.Instance().DisplayError(GalleNia.Properties.Resources.PPMovieNotAvailable + " " + mediafilename);
                    return;
                }
            }

            FFMpegWrapper conv = new FFMpegWrapper();
            conv.InFilename = source;
            conv.EnableAudio = true;
            // Codec and bit rate come from stored settings, with wmv2 and 2000 as defaults.
            conv.Codec = Registry.GetString("VideoCodec", "wmv2");
            conv.BitRate = Registry.GetInt("VideoInputBitRate", 2000);
            conv.Analyze();
            conv.StartConversion();
            // Polls every 500 ms until the conversion finishes; this blocks the import thread for
            // the whole conversion.
            while (!conv.IsConversionDone())
            {
                int percent = conv.GetPercentConversion();
                System.Threading.Thread.Sleep(500);
            }
            string filename = "\\tmp\\" + GeneralTool.GetFilename(conv.OutFilename);

            int height = conv.Height;
            int width = conv.Width;

            // The clamped width is the divisor of the scale below; for a 640-pixel movie it
            // becomes 512.
            if (height > 512) height = 512;
            if (width > 512) width = 512;

            SEMovieObject obj = new SEMovieObject(f.GetNextFreeObjectID());

            // Compute angle and width
            float angle = -sh.Rotation;
            try
            {
                // The angle is kept in the object, and the shape itself is reset to 0; if the
                // shape refuses rotation, the object gets angle 0.
                sh.Rotation = 0;
            }
            catch (Exception)
            {
                angle = 0;
            }

            float w = sh.Width;
            float h = sh.Height;

            // Rescale for default size zoom1
            int nw = 512;
            int nh = 512;
            if (w > h)
            {
                nh = (int)((nw * h) / w);
            }
            else
            {
                nw = (int)((nh * w) / h);
            }

            // Create the object
            obj.Angle = (int)angle;
            obj.Filename = filename;
            obj.Name = sh.Name;
            obj.ZOrder = sh.ZOrderPosition;
            obj.SlideID = slide.ID;
            obj.MovieHeight = (int)h;
            obj.MovieWidth = (int)w;

            // Image position
            float x = sh.Left;
            float y = sh.Top;

            // Center
            x = (float)(x + (float)w / 2.0);
            y = (float)(y + (float)h / 2.0);

            // Maps points to the 1024x768 space; on a 720x540 slide a centre at (360, 270) becomes
            // (512, 384).
            x = (float)((x * 1024) / _width);
            y = (float)((y * 768) / _height);

            // Ratio of the shape's width in 1024-space to the movie's pixel width. A 360-point
            // shape on a 720-point slide with a clamped width of 512 gives 360*1024/(512*720) =
            // 1.0.
            float fscale = (float)((w * 1024) / (width * _width));

            // Zoom 100% center
            obj.X = (int)x;
            obj.Y = (int)y;
            obj.Scale = fscale;
            f.Objects.Add(obj);
        }

        /// <summary>
        /// Resets the text metrics, splits the shape's text at line breaks and wraps each line to
        /// the shape width. It joins the results with "\r\n" and drops the trailing pair.
        /// </summary>
        private string ComputeTextFormat(Shape sh)
        {
            string str = sh.TextFrame.TextRange.Text;

            _lastMaxTextWidth = 0;
            _lastMaxTextHeight = 0;


            str = str.Replace("\r", ""); // We don' want \r yet
            // PowerPoint's vertical-tab line breaks become "\n", the only character the split
            // below uses.
            str = str.Replace("\x000b", "\n");

            string[] strs = str.Split(new char[] { '\n' });
            // Check lines
            string ret = "";
            for (int i = 0; i < strs.Length; i++)
            {
                ret += this.ComputeTextFormatString(sh, strs[i] + "\r\n");
            }

            ret = ret.Substring(0, ret.Length - 2);
            return ret;
        }

        /// <summary>
        /// Wraps one line to the shape width by measuring it with GDI+. The font is built from the
        /// whole text range, not from this line. Each wrapped piece adds its height to
        /// _lastMaxTextHeight and may raise _lastMaxTextWidth, so both totals build up across all
        /// lines of the shape.
        /// </summary>
        private string ComputeTextFormatString(Shape sh, string text)
        {            
            TextRange t = sh.TextFrame.TextRange;

            float Width = sh.Width;
            float Height = sh.Height;

            bool b = (t.Font.Bold == Microsoft.Office.Core.MsoTriState.msoTrue);
            bool i = (t.Font.Italic == Microsoft.Office.Core.MsoTriState.msoTrue);
            string f = t.Font.Name;
            float s = t.Font.Size;

            if (s < 0)
                s = 30 - s;
            if (s < 0)
                s = 30;
            System.Drawing.FontStyle fons = System.Drawing.FontStyle.Regular;
            if (b)
                fons |= System.Drawing.FontStyle.Bold;
            if (i)
                fons |= System.Drawing.FontStyle.Italic;
            // The point size is turned into pixels at the 66.67 dpi of the bitmap below: libgdiplus
            // converts points at 96 dpi whatever the resolution.
            System.Drawing.Font font = new System.Drawing.Font(f, s * 66.67f / 72f, fons, System.Drawing.GraphicsUnit.Pixel);


            // The bitmap only serves as a surface for MeasureString and is disposed at the end.
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(1024, 768);
            float dpi_x = bmp.HorizontalResolution;
            // Measured widths depend on this resolution, through the font size above.
            bmp.SetResolution(66.67f, 66.67f);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bmp);

            string outtext = "";

            string r = "";
            string a = text;
            // Each pass takes the longest prefix that fits and removes it from a. A prefix never
            // drops below one character, so a always shrinks and the loop ends.
            while (a != "")
            {
                r = a;
                System.Drawing.SizeF sif = graphics.MeasureString(a, font);
                float w = sif.Width;

                // Strings of up to 3 characters are never shortened, even when they are wider than
                // the shape.
                if (r.Length > 3)
                {
                    while (w > Width && r.Length > 1)
                    {
                        r = r.Substring(0, r.Length - 1);
                        sif = graphics.MeasureString(r, font);
                        w = sif.Width;
                    }
                }

                // If not all the string fits
                // Try to cut at the last space
                if (r != a)
                {
                    // The break moves back to a space only when that space lies within 5
                    // characters of the width cut. For example, a 40-character cut whose last
                    // space is at index 37 keeps 38 characters; a space at index 20 is ignored.
                    int MinCut = r.Length - 5;
                    int lastSpace = r.LastIndexOf(' ');
                    if ((lastSpace != -1) && (lastSpace >= MinCut))
                    {
                        r = r.Substring(0, lastSpace + 1);
                    }
                }
                
                sif = graphics.MeasureString(r, font);
                if (sif.Width > _lastMaxTextWidth)
                    _lastMaxTextWidth = (int)sif.Width;
                _lastMaxTextHeight += (int)(sif.Height);

                outtext = outtext + r + "\r\n";

                a = a.Substring(r.Length);
            }

            // Remove last "\r\n"
            outtext = outtext.Substring(0, outtext.Length - 2);
            graphics.Dispose();
            bmp.Dispose();
            return outtext;
        }

        /// <summary>
        /// Builds a 2D text object from a text shape. It takes the wrapped text, font, colour,
        /// shadow and alignment, then places the object by the centre of its text block in 1024x768
        /// space.
        /// </summary>
        private void Create2DText(Shape sh, SESlide slide, SEFile f)
        {
            SEText2DObject t = new SEText2DObject(f.GetNextFreeObjectID());
            TextRange tr = sh.TextFrame.TextRange;

            // Create the object
            t.SlideID = slide.ID;
            // ComputeTextFormat must run before the alignment code below, because that code reads
            // _lastMaxTextWidth and _lastMaxTextHeight set here.
            t.Text = TrimOfficeChars(ComputeTextFormat(sh));

            // Image position
            float x = sh.Left;
            float y = sh.Top;
            float w = sh.Width;

            t.Angle = -(int)sh.Rotation;
            float s = tr.Font.Size;
            // A negative font size falls back to the default scale; otherwise 50 points is scale
            // 1, so 25 points gives 0.5.
            if (s < 0)
                t.Scale = SEText2DObject.DefaultScale;
            else
                t.Scale = s / 50;
            t.SetBestFont(tr.Font.Name);

            PP.ColorFormat cf = tr.Font.Color;
            // Office stores colours as 0x00BBGGRR, while FromArgb reads red from the third byte,
            // so red and blue are swapped back here.
            System.Drawing.Color cc = System.Drawing.Color.FromArgb(cf.RGB);
            int R = cc.B, G = cc.G, B = cc.R;
            System.Drawing.Color col = System.Drawing.Color.FromArgb(R, G, B);
            t.Color = col;
            // One above the shape's position, so the text sits over the image exported from the
            // same shape, which keeps ZOrderPosition.
            t.ZOrder = sh.ZOrderPosition + 1;
            try
            {
                if (tr.Font.Shadow == Microsoft.Office.Core.MsoTriState.msoTrue)
                    t.Shadow = true;
            }
            catch (Exception)
            {
                t.Shadow = false;
            }

            // Justify is 0 for centre, 1 for left and 2 for right. X moves to the middle of the
            // text block: the shape's middle, or the widest line's half-width from the left or
            // right edge.
            if (tr.ParagraphFormat.Alignment == PpParagraphAlignment.ppAlignCenter)
            {
                t.Justify = 0;
                x = (float)(x + w / 2.0);
            }
            if (tr.ParagraphFormat.Alignment == PpParagraphAlignment.ppAlignLeft)
            {
                t.Justify = 1;
                x = (float)(x + _lastMaxTextWidth / 2.0);
            }
            if (tr.ParagraphFormat.Alignment == PpParagraphAlignment.ppAlignRight)
            {
                t.Justify = 2;
                x = (float)(x + w - _lastMaxTextWidth / 2.0);
            }
            // Visible bullets set Justify to 3 whatever the alignment, but the x chosen above is
            // kept.
            if (tr.ParagraphFormat.Bullet.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                t.Justify = 3;
            }

            y = (float)(y + _lastMaxTextHeight / 2.0);

            x = (float)((x * 1024) / _width);
            y = (float)((y * 768) / _height);

            t.X = (int)x;
            t.Y = (int)y;

            f.Objects.Add(t);
        }

        // Replace typographic chars that don't exist in the true type fonts
        private string TrimOfficeChars(string txt)
        {
            txt = txt.Replace('\u2019', '\'');
            txt = txt.Replace("\u2026", "...");
            return txt;
        }

        /// <summary>
        /// Exports the shape as a PNG and adds it as an image object centred on the shape. Returns
        /// false, adding nothing, when the shape has zero width or height or the exported image is
        /// blank.
        /// </summary>
        private bool CreateImage(Shape sh, SESlide slide, SEFile f, Slide s)
        {
            float angle = -sh.Rotation;
            try
            {
                // Rotation is reset before the export, so the PNG is upright and the angle is
                // stored separately in the object.
                sh.Rotation = 0;
            }
            catch (Exception)
            {
                angle = 0;
            }
            float width = sh.Width;
            float height = sh.Height;
            if (width == 0 || height == 0)
                return false;

            int nw = 512;
            int nh = 512;

            if (width > height)
            {
                nh = (int)((nw * height) / width);
            }
            else
            {
                nw = (int)((nh * width) / height);
            }

            string filename = ExportAsImage(sh, s);
            if (GeneralTool.IsImageBlank(filename))
            {
                return false;
            }
            string f2 = GeneralTool.GetFilename(filename);
            GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(filename, f2, false, 1024);

            SEImageObject img = new SEImageObject(f.GetNextFreeObjectID());
            img.Angle = (int)angle;
            img.Filename = info.filename;
            img.Name = sh.Name;
            img.Outline = 0;
            img.RealHeight = info.h;
            img.RealWidth = info.w;
            img.TotalHeight = info.ht;
            img.TotalWidth = info.wt;
            img.ZOrder = sh.ZOrderPosition;
            img.SlideID = slide.ID;

            // Image position
            float x = sh.Left;
            float y = sh.Top;

            // Center
            x = (float)(x + width / 2.0);
            y = (float)(y + height / 2.0);

            x = (float)((x * 1024) / _width);
            y = (float)((y * 768) / _height);

            // Same rule as for movies, using the resized image width. A 360-point shape on a
            // 720-point slide exported at 1024 pixels gets scale 0.5.
            float fscale = (float)((width * 1024) / (info.w * _width));

            // Zoom 100% center
            img.X = (int)x;
            img.Y = (int)y;
            img.Scale = fscale;
            f.Objects.Add(img);

            return true;
        }

        /// <summary>
        /// Exports the shape to a temporary PNG, redraws it at 72 dpi into a second file and
        /// returns that file's path. Shapes with the same name map to the same file names.
        /// </summary>
        private string ExportAsImage(Shape s, Slide slide)
        {
            string tmpdir = GeneralTool.GetTmpDir();
            string shapeName = ToFileNamePart(s.Name);
            string tmpfilename = tmpdir + "PowerPointTmp-" + shapeName + ".png";
            string filename = tmpdir + "PowerPoint-" + shapeName + ".png";
            if (File.Exists(tmpfilename))
            {
                File.Delete(tmpfilename);
            }
            // Sizes are given as twice the master's width and height, relative to the slide.
            s.Export(tmpfilename, PpShapeFormat.ppShapeFormatPNG, (int)slide.Master.Width * 2, (int)slide.Master.Height * 2, PpExportMode.ppRelativeToSlide);

            System.Drawing.Bitmap origin = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromFile(tmpfilename);
            float dpix = origin.HorizontalResolution, dpiy = origin.VerticalResolution;
            float dpix2 = 72;
            // Both outputs keep the pixel width. The height becomes h*dpix/dpiy, so a 96x96 dpi
            // export keeps its size and a 96x192 dpi export is halved in height.
            float dpiy2 = 72 * dpiy / dpix; // To mantain aspect ratio
            int w = origin.Width, h = origin.Height;
            int w2 = (int)(w * 72f / dpix2), h2 = (int)(h * 72f / dpiy2);
            System.Drawing.Bitmap modified = new System.Drawing.Bitmap(w2, h2);
            modified.SetResolution(dpix2, dpix2);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(modified);
            graphics.DrawImage(origin, 0, 0, w2, h2);
            graphics.Dispose();
            modified.Save(filename);
            origin.Dispose();
            modified.Dispose();

            return filename;
        }

        /// <summary>
        /// Replaces each character not allowed in file names with '_'; for example "Title 1/2"
        /// becomes "Title 1_2", and null becomes "".
        /// </summary>
        private static string ToFileNamePart(string name)
        {
            if (name == null)
                return "";
            char[] invalid = Path.GetInvalidFileNameChars();
            StringBuilder sb = new StringBuilder(name.Length);
            foreach (char c in name)
            {
                sb.Append(Array.IndexOf(invalid, c) >= 0 ? '_' : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Renders the slide without its shapes to a 1024x768 PNG, resizes it, and stores the image
        /// and its settings in the background's parameter buffer.
        /// </summary>
        private void CreateBackground(Slide s, SEBackground b, int index)
        {
            string dir = GeneralTool.GetTmpDir();
            string filename = dir + "\\" + "PowerPoint-Background" + index + ".png";

            // Works on a duplicate, so the shapes of the original slide stay for CreateSlide to
            // convert; the duplicate is deleted after the export.
            Slide temp = s.Duplicate()[1];
            int ShapeCount = temp.Shapes.Count;
            for (int i = 0; i < ShapeCount; i++)
            {
                // Deleting index 1 on each pass works because the collection shifts down after
                // every delete.
                temp.Shapes[1].Delete();
            }

            temp.Export(filename, "PNG", 1024, 768);

            temp.Delete();

            string filename2 = GeneralTool.GetFilename(filename);
            GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(filename, filename2, false, 1024);

            // Values are appended in sequence, so the order of these calls forms the layout of the
            // buffer stored in Parameters.
            ParameterParser p = new ParameterParser();
            p.SetInt(255); // red
            p.SetInt(255); // green
            p.SetInt(255); // blue
            p.SetBool(true); // image
            p.SetString(GeneralTool.GetTmpFilename(info.filename));
            p.SetInt(2); // image center
            p.SetInt(0); // angle
            p.SetInt(0); // centerX
            p.SetInt(0); // centerY
            p.SetInt(info.w); // realwidth
            p.SetInt(info.h); // realheight

            b.Parameters = p.Buffer;
        }
    }
}
