// Stand-in for PowerPoint: the Microsoft.Office.Interop.PowerPoint types that the PowerPoint import
// and export call, and only those. As in the interop library, the objects are interfaces and their
// collections start at 1; properties the program only sets are set-only. ApplicationClass keeps its
// presentations in memory (StandIn.cs); there is no PowerPoint and no COM behind them.

using System.Collections;
using System.Reflection;
using Microsoft.Office.Core;

// PPImport.IsPowerpointAvailable reads the file version of the registered file: 12 and above also
// allows .pptx.
[assembly: AssemblyFileVersion("12.0.0.0")]

namespace Microsoft.Office.Interop.PowerPoint
{
    public interface Application
    {
        Presentations Presentations { get; }
        void Quit();
    }

    /// <summary>
    /// Starts the stand-in. Every presentation it opens or adds lives in memory until saved.
    /// </summary>
    public class ApplicationClass : Application
    {
        private readonly Presentations _presentations = new PresentationsImpl();

        public virtual Presentations Presentations
        {
            get { return _presentations; }
        }

        /// <summary>
        /// No process runs behind the stand-in, so there is nothing to end.
        /// </summary>
        public virtual void Quit()
        {
        }
    }

    public interface Presentations
    {
        Presentation Add(MsoTriState WithWindow);
        Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow);
    }

    public interface Presentation
    {
        PageSetup PageSetup { get; }
        Slides Slides { get; }
        void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts);
        void Close();
    }

    public interface PageSetup
    {
        float SlideHeight { get; }
        float SlideWidth { get; }
    }

    public interface Master
    {
        float Height { get; }
        float Width { get; }
    }

    public interface Slides : IEnumerable
    {
        int Count { get; }
        Slide this[int index] { get; }
        Slide Add(int Index, PpSlideLayout Layout);
    }

    public interface SlideRange
    {
        Slide this[int index] { get; }
    }

    public interface Slide
    {
        MsoTriState FollowMasterBackground { set; }
        Master Master { get; }
        Shapes Shapes { get; }
        int SlideIndex { get; }
        void Delete();
        SlideRange Duplicate();
        void Export(string FileName, string FilterName, int ScaleWidth, int ScaleHeight);
    }

    public interface Shapes
    {
        int Count { get; }
        Shape this[int index] { get; }
        Shape AddMediaObject(string FileName, float Left, float Top, float Width, float Height);
        Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height);
        Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height);
    }

    public interface Shape
    {
        AnimationSettings AnimationSettings { get; }
        MsoTriState HasTextFrame { get; }
        float Height { get; set; }
        float Left { get; set; }
        LinkFormat LinkFormat { get; }
        PpMediaType MediaType { get; }
        string Name { get; }
        float Rotation { get; set; }
        TextFrame TextFrame { get; }
        float Top { get; set; }
        float Width { get; set; }
        int ZOrderPosition { get; }
        void Delete();
        void Export(string PathName, PpShapeFormat Filter, int ScaleWidth, int ScaleHeight, PpExportMode ExportMode);
        void ZOrder(MsoZOrderCmd ZOrderCmd);
    }

    public interface TextFrame
    {
        PpAutoSize AutoSize { set; }
        MsoTriState HasText { get; }
        TextRange TextRange { get; }
        MsoTriState WordWrap { set; }
    }

    public interface TextRange
    {
        float BoundHeight { get; }
        float BoundWidth { get; }
        Font Font { get; }
        ParagraphFormat ParagraphFormat { get; }
        string Text { get; set; }
    }

    public interface Font
    {
        MsoTriState Bold { get; }
        ColorFormat Color { get; }
        MsoTriState Italic { get; }
        string Name { get; set; }
        MsoTriState Shadow { get; set; }
        float Size { get; set; }
    }

    /// <summary>
    /// RGB keeps red in the low byte, green in the next and blue in the third, as Office does.
    /// </summary>
    public interface ColorFormat
    {
        int RGB { get; set; }
    }

    public interface ParagraphFormat
    {
        PpParagraphAlignment Alignment { get; set; }
        BulletFormat Bullet { get; }
    }

    public interface BulletFormat
    {
        MsoTriState Visible { get; set; }
    }

    public interface LinkFormat
    {
        string SourceFullName { get; }
    }

    public interface AnimationSettings
    {
        PpAdvanceMode AdvanceMode { set; }
    }

    public enum PpAdvanceMode
    {
        ppAdvanceOnTime = 2
    }

    public enum PpAutoSize
    {
        ppAutoSizeShapeToFitText = 1
    }

    public enum PpExportMode
    {
        ppRelativeToSlide = 1
    }

    public enum PpMediaType
    {
        ppMediaTypeMovie = 3
    }

    public enum PpParagraphAlignment
    {
        ppAlignLeft = 1,
        ppAlignCenter = 2,
        ppAlignRight = 3
    }

    public enum PpSaveAsFileType
    {
        ppSaveAsPresentation = 1
    }

    public enum PpShapeFormat
    {
        ppShapeFormatPNG = 2
    }

    public enum PpSlideLayout
    {
        ppLayoutBlank = 12
    }
}
