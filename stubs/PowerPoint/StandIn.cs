// Stand-in for PowerPoint: the presentations behind the interop interfaces of Interop.cs. They are
// kept in memory; SaveAs writes a text file of this stand-in (not a PowerPoint file) with what the
// import reads, and Open reads it back. Slide.Export and Shape.Export write PNG files.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Office.Core;
using SD = System.Drawing;

namespace Microsoft.Office.Interop.PowerPoint
{
    internal class PresentationsImpl : Presentations
    {
        public Presentation Add(MsoTriState WithWindow)
        {
            return new PresentationImpl();
        }

        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            return PresentationImpl.Load(FileName);
        }
    }

    /// <summary>
    /// A presentation of 720 x 540 points, the size of a new 4:3 presentation. Its slide master has
    /// the slide size, so it is also the Master of every slide.
    /// </summary>
    internal class PresentationImpl : Presentation, PageSetup, Master
    {
        private const string Header = "PPSTANDIN 1";
        internal readonly List<SlideImpl> SlideList = new List<SlideImpl>();
        private readonly SlidesImpl _slides;
        private int _lastShapeId;

        public PresentationImpl()
        {
            _slides = new SlidesImpl(this);
        }

        public PageSetup PageSetup => this;
        public Slides Slides => _slides;
        public float SlideWidth => 720f;
        public float SlideHeight => 540f;
        public float Width => SlideWidth;
        public float Height => SlideHeight;

        /// <summary>
        /// Shape names are unique in the whole presentation, e.g. "Picture 7".
        /// </summary>
        internal string NewShapeName(ShapeKind kind)
        {
            _lastShapeId++;
            return kind + " " + _lastShapeId;
        }

        /// <summary>
        /// One record a line, fields split by tabs (tab, line breaks and '\' escaped with '\'):
        /// "slide"; "shape" kind name left top width height rotation; then for that shape "text"
        /// text alignment bullet, "font" name size shadow rgb, "picture" base64-PNG-bytes and
        /// "media" path. Positions and sizes are in points; enums are written as numbers.
        /// </summary>
        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Header + "\tpresentation written by the PowerPoint stand-in, not a PowerPoint file\n");
            foreach (SlideImpl slide in SlideList)
            {
                Line(sb, "slide");
                foreach (ShapeImpl sh in slide.Items.List)
                {
                    Line(sb, "shape", sh.Kind, sh.Name, sh.Left, sh.Top, sh.Width, sh.Height, sh.Rotation);
                    TextImpl t = sh.Text;
                    Line(sb, "text", t.Text, (int)t.Alignment, (int)t.Visible);
                    FontImpl f = t.FontData;
                    Line(sb, "font", f.Name, f.Size, (int)f.Shadow, f.RGB);
                    if (sh.Picture != null)
                        Line(sb, "picture", Convert.ToBase64String(sh.Picture));
                    if (sh.Kind == ShapeKind.Movie)
                        Line(sb, "media", sh.MediaPath);
                }
            }
            File.WriteAllText(FileName, sb.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// Drops the slides held in memory; what was saved stays in its file.
        /// </summary>
        public void Close()
        {
            SlideList.Clear();
        }

        internal static PresentationImpl Load(string fileName)
        {
            string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
            if (lines.Length == 0 || !lines[0].StartsWith(Header))
                throw new IOException(fileName + " is not a presentation of the PowerPoint stand-in.");
            PresentationImpl p = new PresentationImpl();
            SlideImpl slide = null;
            ShapeImpl sh = null;
            for (int i = 1; i < lines.Length; i++)
            {
                string[] f = lines[i].Split('\t');
                for (int j = 0; j < f.Length; j++)
                    f[j] = Unescape(f[j]);
                switch (f[0])
                {
                    case "slide":
                        slide = new SlideImpl(p);
                        p.SlideList.Add(slide);
                        break;
                    case "shape":
                        sh = new ShapeImpl(slide.Items, (ShapeKind)Enum.Parse(typeof(ShapeKind), f[1]), f[2],
                            Num(f[3]), Num(f[4]), Num(f[5]), Num(f[6]));
                        sh.Rotation = Num(f[7]);
                        slide.Items.List.Add(sh);
                        break;
                    case "text":
                        sh.Text.Text = f[1];
                        sh.Text.Alignment = (PpParagraphAlignment)Int(f[2]);
                        sh.Text.Visible = (MsoTriState)Int(f[3]);
                        break;
                    case "font":
                        FontImpl font = sh.Text.FontData;
                        font.Name = f[1];
                        font.Size = Num(f[2]);
                        font.Shadow = (MsoTriState)Int(f[3]);
                        font.RGB = Int(f[4]);
                        break;
                    case "picture":
                        sh.Picture = Convert.FromBase64String(f[1]);
                        break;
                    case "media":
                        sh.MediaPath = f[1];
                        break;
                }
            }
            return p;
        }

        private static void Line(StringBuilder sb, string record, params object[] fields)
        {
            sb.Append(record);
            foreach (object o in fields)
            {
                string s = (o is float) ? ((float)o).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(o, CultureInfo.InvariantCulture);
                sb.Append('\t').Append(s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n"));
            }
            sb.Append('\n');
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    c = s[++i];
                    c = c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        private static float Num(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        private static int Int(string s)
        {
            return int.Parse(s, CultureInfo.InvariantCulture);
        }
    }

    internal class SlidesImpl : Slides
    {
        private readonly PresentationImpl _p;

        public SlidesImpl(PresentationImpl p)
        {
            _p = p;
        }

        public int Count => _p.SlideList.Count;
        public Slide this[int index] => _p.SlideList[index - 1];

        public Slide Add(int Index, PpSlideLayout Layout)
        {
            SlideImpl s = new SlideImpl(_p);
            _p.SlideList.Insert(Index - 1, s);
            return s;
        }

        // Walks a copy, so slides may be added or deleted meanwhile.
        public IEnumerator GetEnumerator()
        {
            return _p.SlideList.ToArray().GetEnumerator();
        }
    }

    /// <summary>
    /// A slide is also the range of one slide that Duplicate returns.
    /// </summary>
    internal class SlideImpl : Slide, SlideRange
    {
        internal readonly PresentationImpl Presentation;
        internal readonly ShapesImpl Items;

        public SlideImpl(PresentationImpl p)
        {
            Presentation = p;
            Items = new ShapesImpl(this);
        }

        /// <summary>
        /// Not kept: the slide's background is not drawn.
        /// </summary>
        public MsoTriState FollowMasterBackground { set { } }
        public Master Master => Presentation;
        public Shapes Shapes => Items;
        public int SlideIndex => Presentation.SlideList.IndexOf(this) + 1;
        Slide SlideRange.this[int index] => this;

        public void Delete()
        {
            Presentation.SlideList.Remove(this);
        }

        /// <summary>
        /// The copy, with copies of the shapes, is placed right after this slide.
        /// </summary>
        public SlideRange Duplicate()
        {
            SlideImpl copy = new SlideImpl(Presentation);
            foreach (ShapeImpl sh in Items.List)
                copy.Items.List.Add(sh.Copy(copy.Items));
            Presentation.SlideList.Insert(SlideIndex, copy);
            return copy;
        }

        /// <summary>
        /// A white page of ScaleWidth x ScaleHeight pixels with the pictures of the slide drawn in
        /// place, written as PNG whatever FilterName says.
        /// </summary>
        public void Export(string FileName, string FilterName, int ScaleWidth, int ScaleHeight)
        {
            float sx = ScaleWidth / Presentation.SlideWidth, sy = ScaleHeight / Presentation.SlideHeight;
            using (SD.Bitmap bmp = new SD.Bitmap(ScaleWidth, ScaleHeight))
            {
                using (SD.Graphics g = SD.Graphics.FromImage(bmp))
                {
                    g.Clear(SD.Color.White);
                    foreach (ShapeImpl sh in Items.List)
                        sh.Draw(g, new SD.RectangleF(sh.Left * sx, sh.Top * sy, sh.Width * sx, sh.Height * sy));
                }
                Files.SavePng(bmp, FileName);
            }
        }
    }

    internal class ShapesImpl : Shapes
    {
        internal readonly SlideImpl Slide;
        internal readonly List<ShapeImpl> List = new List<ShapeImpl>();

        public ShapesImpl(SlideImpl slide)
        {
            Slide = slide;
        }

        public int Count => List.Count;
        public Shape this[int index] => List[index - 1];

        /// <summary>
        /// The movie is linked: the shape keeps its path.
        /// </summary>
        public Shape AddMediaObject(string FileName, float Left, float Top, float Width, float Height)
        {
            ShapeImpl sh = Add(ShapeKind.Movie, Left, Top, Width, Height);
            sh.MediaPath = FileName;
            return sh;
        }

        /// <summary>
        /// The picture is always kept in the presentation, as with SaveWithDocument.
        /// </summary>
        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            byte[] picture = File.ReadAllBytes(FileName);
            ShapeImpl sh = Add(ShapeKind.Picture, Left, Top, Width, Height);
            sh.Picture = picture;
            return sh;
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            return Add(ShapeKind.TextBox, Left, Top, Width, Height);
        }

        private ShapeImpl Add(ShapeKind kind, float left, float top, float width, float height)
        {
            ShapeImpl sh = new ShapeImpl(this, kind, Slide.Presentation.NewShapeName(kind), left, top, width, height);
            List.Add(sh);
            return sh;
        }
    }

    internal enum ShapeKind
    {
        TextBox,
        Picture,
        Movie
    }

    /// <summary>
    /// Every shape has a text frame, but only a text box reports one. A shape is its own
    /// LinkFormat (the movie path) and AnimationSettings (not kept: nothing plays the slides).
    /// </summary>
    internal class ShapeImpl : Shape, LinkFormat, AnimationSettings
    {
        internal ShapesImpl Owner;
        internal readonly ShapeKind Kind;
        internal TextImpl Text = new TextImpl();
        internal string MediaPath = "";
        internal byte[] Picture;

        public ShapeImpl(ShapesImpl owner, ShapeKind kind, string name, float left, float top, float width, float height)
        {
            Owner = owner;
            Kind = kind;
            Name = name;
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public string Name { get; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Rotation { get; set; }
        public PpAdvanceMode AdvanceMode { set { } }
        public AnimationSettings AnimationSettings => this;
        public LinkFormat LinkFormat => this;
        public string SourceFullName => MediaPath;
        public MsoTriState HasTextFrame => Kind == ShapeKind.TextBox ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public TextFrame TextFrame => Text;
        public PpMediaType MediaType => Kind == ShapeKind.Movie ? PpMediaType.ppMediaTypeMovie : default(PpMediaType);
        public int ZOrderPosition => Owner.List.IndexOf(this) + 1;

        public void Delete()
        {
            Owner.List.Remove(this);
        }

        /// <summary>
        /// msoSendToBack, the only command: the shape becomes the first of its slide.
        /// </summary>
        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            Owner.List.Remove(this);
            Owner.List.Insert(0, this);
        }

        /// <summary>
        /// ppRelativeToSlide: ScaleWidth x ScaleHeight is the size the whole slide would have, so
        /// the PNG has the shape's share of it. A picture gives its picture scaled to that size;
        /// any other shape a transparent image.
        /// </summary>
        public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth, int ScaleHeight, PpExportMode ExportMode)
        {
            PresentationImpl p = Owner.Slide.Presentation;
            int w = Math.Max(1, (int)Math.Round(Width * ScaleWidth / p.SlideWidth));
            int h = Math.Max(1, (int)Math.Round(Height * ScaleHeight / p.SlideHeight));
            using (SD.Bitmap bmp = new SD.Bitmap(w, h))
            {
                using (SD.Graphics g = SD.Graphics.FromImage(bmp))
                    Draw(g, new SD.RectangleF(0, 0, w, h));
                Files.SavePng(bmp, PathName);
            }
        }

        internal void Draw(SD.Graphics g, SD.RectangleF r)
        {
            if (Picture == null)
                return;
            // The source is inset by half a pixel, so the edges of the scaled picture are not
            // blended with the transparent outside.
            using (MemoryStream ms = new MemoryStream(Picture))
            using (SD.Image img = SD.Image.FromStream(ms))
                g.DrawImage(img, r, new SD.RectangleF(0.5f, 0.5f, img.Width - 1f, img.Height - 1f), SD.GraphicsUnit.Pixel);
        }

        internal ShapeImpl Copy(ShapesImpl owner)
        {
            ShapeImpl c = (ShapeImpl)MemberwiseClone();
            c.Owner = owner;
            c.Text = Text.Copy();
            return c;
        }
    }

    /// <summary>
    /// The text frame of a shape, with its one text range, paragraph format and bullet. Auto-size
    /// and word wrap are not kept: the bounds are those of the unwrapped text.
    /// </summary>
    internal class TextImpl : TextFrame, TextRange, ParagraphFormat, BulletFormat
    {
        internal FontImpl FontData = new FontImpl();

        public string Text { get; set; } = "";

        public PpAutoSize AutoSize { set { } }
        public MsoTriState WordWrap { set { } }
        public PpParagraphAlignment Alignment { get; set; } = PpParagraphAlignment.ppAlignLeft;
        public MsoTriState Visible { get; set; }
        public MsoTriState HasText => Text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public TextRange TextRange => this;
        public Font Font => FontData;
        public ParagraphFormat ParagraphFormat => this;
        public BulletFormat Bullet => this;
        public float BoundWidth => Measure().Width;
        public float BoundHeight => Measure().Height;

        /// <summary>
        /// The text measured with its font, one pixel a point.
        /// </summary>
        private SD.SizeF Measure()
        {
            using (SD.Bitmap bmp = new SD.Bitmap(1, 1))
            using (SD.Graphics g = SD.Graphics.FromImage(bmp))
            using (SD.Font f = new SD.Font(FontData.Name, FontData.Size, SD.GraphicsUnit.Pixel))
                return g.MeasureString(Text, f);
        }

        internal TextImpl Copy()
        {
            TextImpl c = (TextImpl)MemberwiseClone();
            c.FontData = FontData.Copy();
            return c;
        }
    }

    /// <summary>
    /// A font is its own ColorFormat. Bold and italic are only read, so they stay off.
    /// </summary>
    internal class FontImpl : Font, ColorFormat
    {
        public MsoTriState Bold => MsoTriState.msoFalse;
        public MsoTriState Italic => MsoTriState.msoFalse;
        public string Name { get; set; } = "Arial";
        public MsoTriState Shadow { get; set; }
        public float Size { get; set; } = 18f;
        public int RGB { get; set; }
        public ColorFormat Color => this;

        internal FontImpl Copy()
        {
            return (FontImpl)MemberwiseClone();
        }
    }

    internal static class Files
    {
        /// <summary>
        /// Through a file stream: under mono, File takes a path with '\', which GDI+ would not.
        /// </summary>
        internal static void SavePng(SD.Bitmap bmp, string path)
        {
            using (FileStream fs = File.Create(path))
                bmp.Save(fs, SD.Imaging.ImageFormat.Png);
        }
    }
}
