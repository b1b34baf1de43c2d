/*
 * Exports the current document as a PowerPoint file by driving PowerPoint through COM interop. The
 * constructor starts PowerPoint only when PPImport reports it available, and Export does nothing
 * without that instance. Export stores the document and target filename in fields, then
 * ExportThread adds a windowless presentation, reads its slide size and calls CreateSlide for each
 * slide in order. CreateSlide hands each object on that slide to a builder for its type, then puts
 * a full-slide background picture behind them. The builders map positions from a 1024×768 space
 * onto the slide size and center each shape on the object's position.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using GalleNia.DataHandling;
using System.Runtime.InteropServices;
using Objects = GalleNia.DataHandling.Objects;

namespace GalleNia.PowerPoint
{
    class PPExport
    {
        /// <summary>
        /// Stays null when PowerPoint is unavailable or could not be started, which is what
        /// Available reports.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application _pp = null;
        /// <summary>
        /// Slide size in points, read from the new presentation's PageSetup; every builder scales
        /// against these, so they must be set before CreateSlide runs.
        /// </summary>
        private float _height, _width;
        private SEFile _doc;
        private string _filename = "";
        /// <summary>
        /// Filled on the first call to GetBestFontInstalled, so installed fonts are enumerated once
        /// per instance.
        /// </summary>
        private System.Drawing.FontFamily[] _fontCollection = null;

        public PPExport()
        {
            try
            {
                _pp = null;
                // Any exception while creating the COM server leaves _pp null, so the constructor
                // itself never throws and Available returns false.
                if (PPImport.IsPowerpointAvailable())
                    _pp = new Microsoft.Office.Interop.PowerPoint.ApplicationClass();
            }
            catch (System.Exception)
            {
                _pp = null;
            }


        }
        /// <summary>
        /// Quits PowerPoint and releases the COM object when the instance is collected; exceptions
        /// are swallowed because a finalizer must not throw.
        /// </summary>
        ~PPExport()
        {
            if (_pp != null)
            {
                try
                {
                    _pp.Quit();
                    Marshal.ReleaseComObject(_pp);
                }
                catch (System.Exception)
                {
                }
                _pp = null;
            }
        }

        public bool Available
        {
            get
            {
                return _pp != null;
            }
        }

        public void Export(string fn)
        {
            if (_pp == null)
                return;

            _doc = GalleNia.MainForm.Instance().getCurrentDoc();
            _filename = fn;
            // ExportThread runs synchronously on the calling thread, so the wait cursor covers the
            // whole export.
            GalleNia.MainForm.Instance().WaitCursor = true;
            this.ExportThread();
            GalleNia.MainForm.Instance().WaitCursor = false;
            GalleNia.MainForm.Instance().DisplayMessage(GalleNia.Properties.Resources.PPExportSuccess + "\n" + _filename);
        }

        private void ExportThread()
        {
            Presentation newPresentation = null;
            try
            {
                // msoFalse as WithWindow creates the presentation without a visible window.
                newPresentation = _pp.Presentations.Add(MsoTriState.msoFalse);
                _height = newPresentation.PageSetup.SlideHeight;
                _width = newPresentation.PageSetup.SlideWidth;

                // i is zero-based for SetSelectedSlide, while PowerPoint slide indices start at 1;
                // the third slide selects 2 and is created at index 3.
                int i = 0;
                foreach (SESlide s in _doc.Slides)
                {
                    // The slide is selected in the main form before CreateSlide runs, and
                    // CreateSlide takes the background from MainForm.
                    GalleNia.MainForm.Instance().SetSelectedSlide(i);
                    this.CreateSlide(s, newPresentation, i+1);
                    i++;
                }

                // The third argument embeds TrueType fonts in the saved file.
                newPresentation.SaveAs(_filename, PpSaveAsFileType.ppSaveAsPresentation, MsoTriState.msoTrue);
            }
            catch (System.Exception e)
            {
                // Any exception ends the whole export, and slides built up to that point are not
                // saved.
                MainForm.Instance().DisplayError("Unable to export the PowerPoint presentation. Error: " + e.Message);
            }
            finally
            {
                // Only the presentation is closed here; the PowerPoint instance stays open for
                // further exports until the finalizer runs.
                if (newPresentation != null)
                    newPresentation.Close();
            }
        }

        /// <summary>
        /// Scans every document object for each slide and keeps those whose SlideID matches, so
        /// later objects stack above earlier ones; cube objects and types not listed are skipped.
        /// </summary>
        private void CreateSlide(SESlide s, Presentation p, int index)
        {

            // A blank layout keeps placeholder shapes off the slide, so Shapes.Count in the
            // builders always points at the shape just added.
            p.Slides.Add(index, PpSlideLayout.ppLayoutBlank);
            string tmpPath = GeneralTool.GetTmpDir();

            foreach (SEObject o in _doc.Objects)
            {
                if (o.SlideID == s.ID)
                {
                    if (o is Objects.SEText2DObject)
                        this.CreateText((Objects.SEText2DObject)o, p.Slides[index]);
                    else if (o is Objects.SECubeObject)
                    { /* Cube object is not compatible with PowerPoint */ }
                    else if (o is Objects.SEImageObject)
                        this.CreateImage((Objects.SEImageObject)o, p.Slides[index]);
                    else if (o is Objects.SEMovieObject)
                        this.CreateMovie((Objects.SEMovieObject)o, p.Slides[index]);
                    else if (o is Objects.SEText3DObject)
                        this.Create3DText((Objects.SEText3DObject)o, p.Slides[index]);                
                }
            }
            {
                //Create background
                string bgfn = tmpPath + "PowerPointExportBG-" + index + ".png";
                // AddPicture needs a file path, so the bitmap is written to a temporary PNG named
                // after the slide index and then disposed.
                System.Drawing.Bitmap bg = MainForm.Instance().GetBackground();
                bg.Save(bgfn);
                bg.Dispose();
                p.Slides[index].FollowMasterBackground = MsoTriState.msoFalse;
                // The picture spans the whole slide and is sent to the back, so it ends up behind
                // the object shapes added before it.
                p.Slides[index].Shapes.AddPicture(bgfn, MsoTriState.msoFalse, MsoTriState.msoTrue,
                    0, 0, _width, _height).ZOrder(MsoZOrderCmd.msoSendToBack);
            }

        }

        private void CreateText(Objects.SEText2DObject o, Slide s)
        {
            float x = o.X, y = o.Y;

            // With a 720×540 slide, x=512 gives left 360 and y=384 gives top 270.
            float left = (this._width * x) / 1024.0f;
            float top = (this._height * y) / 768.0f;

            // The 200×200 starting size is replaced below once autosizing has measured the text.
            TextFrame tf = s.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, left, top, 200f, 200f).TextFrame;
            tf.TextRange.Text = o.Text;
            tf.TextRange.Font.Name = this.GetBestFontInstalled(o.Font);
            tf.WordWrap = MsoTriState.msoFalse;
            tf.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
            // Font size is Scale times 50, so a scale of 0.5 gives 25 points.
            tf.TextRange.Font.Size = o.Scale * 50f;
            
            // Shapes[Shapes.Count] is the textbox just added; the box is set to the measured text
            // bounds.
            s.Shapes[s.Shapes.Count].Height = tf.TextRange.BoundHeight;
            s.Shapes[s.Shapes.Count].Width = tf.TextRange.BoundWidth;

            // Moving up and left by half the size makes the object's position the box center; a
            // height of 40 moves top 270 to 250.
            s.Shapes[s.Shapes.Count].Top = s.Shapes[s.Shapes.Count].Top - (s.Shapes[s.Shapes.Count].Height/2f);
            s.Shapes[s.Shapes.Count].Left = s.Shapes[s.Shapes.Count].Left - (s.Shapes[s.Shapes.Count].Width / 2f);

            // ToArgb puts the first argument in bits 16–23 and the third in the low byte, so
            // swapping R and B puts red in the low byte, where Office RGB reads it.
            System.Drawing.Color c = System.Drawing.Color.FromArgb(o.Color.B,o.Color.G,o.Color.R);
            
            tf.TextRange.Font.Color.RGB = c.ToArgb();
            // The document angle is negated to give the shape's Rotation.
            s.Shapes[s.Shapes.Count].Rotation  = (float)(-o.Angle);
            if (o.Shadow == true)
                tf.TextRange.Font.Shadow = MsoTriState.msoTrue;
            else
                tf.TextRange.Font.Shadow = MsoTriState.msoFalse;

            // Justify 0 centers, 1 aligns left, 2 right, 3 left with bullets; any other value
            // keeps PowerPoint's default.
            if (o.Justify == 0)
                tf.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignCenter;
            else if (o.Justify == 1)
                tf.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignLeft;
            else if (o.Justify == 2)
                tf.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignRight;
            else if (o.Justify == 3)
            {
                tf.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignLeft;
                tf.TextRange.ParagraphFormat.Bullet.Visible = MsoTriState.msoTrue;
            }
        }

        /// <summary>
        /// Placed and colored like CreateText, but upper-cased in Impact at Scale times 100, with
        /// no shadow or alignment settings.
        /// </summary>
        private void Create3DText(Objects.SEText3DObject o, Slide s)
        {
            float x = o.X, y = o.Y;

            float left = (this._width * x) / 1024.0f;
            float top = (this._height * y) / 768.0f;

            TextFrame tf = s.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, left, top, 200f, 200f).TextFrame;
            tf.TextRange.Text = o.Text.ToUpper();
            tf.TextRange.Font.Name = "Impact";
            tf.WordWrap = MsoTriState.msoFalse;
            tf.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
            tf.TextRange.Font.Size = o.Scale * 100f;

            s.Shapes[s.Shapes.Count].Height = tf.TextRange.BoundHeight;
            s.Shapes[s.Shapes.Count].Width = tf.TextRange.BoundWidth;

            s.Shapes[s.Shapes.Count].Top = s.Shapes[s.Shapes.Count].Top - (s.Shapes[s.Shapes.Count].Height / 2f);
            s.Shapes[s.Shapes.Count].Left = s.Shapes[s.Shapes.Count].Left - (s.Shapes[s.Shapes.Count].Width / 2f);

            System.Drawing.Color c = System.Drawing.Color.FromArgb(o.Color.B,o.Color.G,o.Color.R);
            
            tf.TextRange.Font.Color.RGB = c.ToArgb();
            s.Shapes[s.Shapes.Count].Rotation = (float)(-o.Angle);
        }

        /// <summary>
        /// Exact name match first; otherwise the first family, in collection order, whose name
        /// contains seFont or is contained in it, so "Arial" could return "Arial Black". An empty
        /// seFont matches the first family, and no match gives Arial.
        /// </summary>
        private string GetBestFontInstalled(string seFont)
        {
            if (this._fontCollection == null)
            {
                System.Drawing.Text.InstalledFontCollection ifc = new System.Drawing.Text.InstalledFontCollection();
                this._fontCollection = ifc.Families;
            }
            int flen = this._fontCollection.Length;
            string family;
            for (int i = 0; i < flen; i++)
            {
                family = this._fontCollection[i].Name;
                if (family == seFont)
                    return seFont;
            }
            for (int i = 0; i < flen; i++)
            {
                family = this._fontCollection[i].Name;
                if ((family.Contains(seFont)) || (seFont.Contains(family)))
                    return family;
            }
            return "Arial";
        }
        private void CreateImage(Objects.SEImageObject o, Slide s)
        {
            float x = o.X, y = o.Y;

            float left = (this._width * x) / 1024.0f;
            float top = (this._height * y) / 768.0f;
            // Size follows the image's total size times Scale; a 512-unit width at scale 0.5 on a
            // 720-point slide gives 180 points.
            float width = (this._width * o.TotalWidth * o.Scale) / 1024.0f;
            float height = (this._height * o.TotalHeight * o.Scale) / 768.0f;

            string fn = o.Filename;
            // An empty filename draws the bundled placeholder at a fixed 512 units times Scale.
            if (fn == "")
            {
                width = (this._width * 512f * (float)o.Scale) / 1024.0f;
                height = (this._height * 512f * (float)o.Scale) / 768.0f;

                left = left - width / 2;
                top = top - height / 2;


                fn = GeneralTool.GetAppDir() + "\\Data\\no_picture.png";
                s.Shapes.AddPicture(fn, MsoTriState.msoFalse, MsoTriState.msoTrue, left, top, width, height);
            }
            else
            {
                left = left - width / 2;
                top = top - height / 2;
                s.Shapes.AddPicture(fn, MsoTriState.msoFalse, MsoTriState.msoTrue, left, top, width, height);
            }
            // Applies to whichever picture was just added, placeholder or image.
            s.Shapes[s.Shapes.Count].Rotation = (float)(-o.Angle);
        }

        private void CreateMovie(Objects.SEMovieObject o, Slide s)
        {
            float x = o.X, y = o.Y;

            float left = (this._width * x) / 1024.0f;
            float top = (this._height * y) / 768.0f;
            float width = (this._width * 256f * (float)o.Scale) / 1024.0f;
            float height = (this._height * 256f * (float)o.Scale) / 768.0f;
            string fn = o.Filename;

            // An empty filename shows the bundled placeholder picture at 256 units times Scale
            // instead of a movie.
            if (fn == "")
            {
                width = (this._width * 256f * (float)o.Scale) / 1024.0f;
                height = (this._height * 256f * (float)o.Scale) / 768.0f;

                left = left - width / 2;
                top = top - height / 2;

                fn = GeneralTool.GetAppDir() + "\\Data\\no_movie.png";
                s.Shapes.AddPicture(fn, MsoTriState.msoFalse, MsoTriState.msoTrue, left, top, width, height);
            }
            else
            {
                // The copy is named from slide index and shape count and written beside the output
                // file; "talk.ppt" on slide 2 with 3 shapes becomes "talk2_3.wmv".
                string movfn = s.SlideIndex + "_" + s.Shapes.Count + ".wmv";
                string movfnp = _filename.Replace(".ppt", movfn);
                GeneralTool.CopyFileOverwrite(fn, movfnp);

                FFMpegWrapper ffmpeg = new FFMpegWrapper();
                // ffmpeg opens the file itself, so the path is given with '/'.
                ffmpeg.InFilename = fn.Replace('\\', '/');
                // Analyze gives the movie's pixel size, which replaces the 256-unit default for
                // sizing.
                ffmpeg.Analyze();

                int movwidth = ffmpeg.Width;
                int movheight = ffmpeg.Height;

                width = (this._width * (float)movwidth * (float)o.Scale) / 1024.0f;
                height = (this._height * (float)movheight * (float)o.Scale) / 768.0f;



                left = left - width / 2;
                top = top - height / 2;

                
                // The media object points at the copy beside the presentation rather than the
                // source file.
                s.Shapes.AddMediaObject(movfnp, left, top, width, height);
            }

            // Targets the newest shape, either the placeholder picture or the media object.
            s.Shapes[s.Shapes.Count].AnimationSettings.AdvanceMode = PpAdvanceMode.ppAdvanceOnTime;

        }
    }
}
