/*
 * Prints the slides of the main form's current document, either one slide per landscape page or as
 * handouts on portrait pages with six slides, or three slides beside ruled note lines. The counter
 * _slidePrinted holds the zero-based index of the next slide and is shared by every handler.
 * BeginPrint sets it from the chosen range. Each PrintPage call passes it to the layout method for
 * the mode, which draws slides and advances it. PrintPage then compares it with the range end and
 * the slide count to decide whether another page follows.
 */
using System.Drawing.Printing;
using System.Drawing;

using GalleNia;

namespace GalleNia.PrintSupport
{
    class SEPrintDocument : PrintDocument
    {
        /// <summary>
        /// Values of Mode.
        /// </summary>
        public static class PrintMode
        {
            /// <summary>
            /// Slides makes the default page landscape and both handout values make it portrait.
            /// </summary>
            public const int Slides = 0;
            public const int Handouts = 1;
            public const int HandoutsNotes = 2;
        }

        /// <summary>
        /// Advances only when a slide is actually drawn, so it is the next slide to render, not the
        /// next page.
        /// </summary>
        private int _slidePrinted;
        private int _mode;
        public int Mode
        {
            // The property is write-only, and each assignment also resets the page orientation, so
            // it must be set before printing starts.
            set 
            { 
                _mode = value;
                if(_mode == PrintMode.Slides)
                    this.DefaultPageSettings.Landscape = true;
                else this.DefaultPageSettings.Landscape = false;
            }
        }
        

        public SEPrintDocument()
        {
            // The name is read once here, so it reflects the document that is current when this
            // object is constructed.
            DocumentName = "GalleNia Document: " + MainForm.Instance().getCurrentDoc().Filename;
            PrintPage += new PrintPageEventHandler(SEPrint_PrintPage);
            BeginPrint += new PrintEventHandler(SEPrint_BeginPrint);
            this.DefaultPageSettings.Color = true;
        }

        private void SEPrint_BeginPrint(object sender, PrintEventArgs e)
        {
            // FromPage and ToPage are read as one-based slide numbers, not physical page numbers,
            // even in handout modes. For example, pages 3 to 5 start printing at slide index 2.
            if (this.PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                _slidePrinted = this.PrinterSettings.FromPage - 1;
            }
            else { _slidePrinted = 0;}
        }

        private void SEPrint_PrintPage(object sender, PrintPageEventArgs e)
        {
           
            // This is read only for its slide count in the continuation check below.
            GalleNia.DataHandling.SEFile doc = MainForm.Instance().getCurrentDoc();

            Graphics graphics = e.Graphics;

            if (_mode == PrintMode.Slides) { SlideView(graphics, e); }
            else if (_mode == PrintMode.Handouts) { HandoutView(graphics, e); }
            else if (_mode == PrintMode.HandoutsNotes) { HandoutNoteView(graphics, e); }
            // e.Graphics belongs to the print controller; under mono one Graphics serves every page.

            int ToPage = this.PrinterSettings.ToPage-1;
            
            // ToPage is the zero-based index of the last slide to print; with 10 slides and
            // AllPages it is 9.
            if( this.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.AllPages)
            {ToPage = doc.Slides.Count-1;}

            // This runs after drawing, so the counter already points past the printed slides. With
            // range 3 to 5, ToPage is 4; after slide index 4 the counter is 5, so printing stops.
            if (_slidePrinted < doc.Slides.Count && _slidePrinted <= ToPage)
            {
                e.HasMorePages = true;
            }
            else{e.HasMorePages = false;}
        }

        private void SlideView(Graphics g, PrintPageEventArgs e)
        {
            // The slide becomes the main form's selection before GetPreview is called, so the
            // preview is taken after that selection.
            MainForm.Instance().SetSelectedSlide(_slidePrinted);       
            Bitmap img = MainForm.Instance().GetPreview();
          
            // maxWidth is really the height the image would take at full margin width, and
            // maxHeight is the width it would take at full margin height. For example, with
            // margins of 1000x700 and an 800x600 image, maxWidth is 750, which exceeds 700. The
            // slide is then fitted to the height at 933 wide and centred with an x offset of 33.
            int maxWidth = e.MarginBounds.Width * img.Height / img.Width;
            int maxHeight = e.MarginBounds.Height * img.Width / img.Height;
            Rectangle dimension;

            if (maxWidth > e.MarginBounds.Height)
            {
                dimension = new Rectangle(e.MarginBounds.X + (e.MarginBounds.Width - maxHeight)/2,
                                          e.MarginBounds.Y,
                                          maxHeight,
                                          e.MarginBounds.Height);
            }
            else
            {
                dimension = new Rectangle(e.MarginBounds.X,
                                          e.MarginBounds.Y + (e.MarginBounds.Height - maxWidth) / 2,
                                          e.MarginBounds.Width,
                                          maxWidth);
            }

            g.DrawImage(img,dimension);
            
            // Each page takes a fresh preview bitmap, so each one is disposed after drawing.
            img.Dispose();

            _slidePrinted++;
        }

        private void HandoutView(Graphics g, PrintPageEventArgs e)
        {
            // The cells run row-major in 3 rows and 2 columns. The range check is repeated per
            // cell, so the last page can stop partway through the grid.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    int ToPage = this.PrinterSettings.ToPage-1;
                    
                    if( this.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.AllPages)
                    {ToPage = MainForm.Instance().getCurrentDoc().Slides.Count-1;}
                    
                    if (_slidePrinted <= ToPage && _slidePrinted < MainForm.Instance().getCurrentDoc().Slides.Count)
                    {
                        MainForm.Instance().SetSelectedSlide(_slidePrinted);

                        Bitmap img = MainForm.Instance().GetPreview();
                        // Each cell is half the margin width less a 20-unit gap. With margins of
                        // 800x1000 and a 4:3 image, the width is 380 and the height 285, and three
                        // rows take 855, which fits.
                        int maxWidth = e.MarginBounds.Width / 2;
                        int width = maxWidth - 20;
                        int xoffset = 0;
                        // If three rows overflow, each cell is sized from a third of the height
                        // instead and the pair is shifted right. With margins of 800x600, maxWidth
                        // becomes 200*800/600=266, width 246 and xoffset 134.
                        if (width * img.Height / img.Width * 3 > e.MarginBounds.Height)
                        {
                            maxWidth = e.MarginBounds.Height / 3 * img.Width / img.Height;
                            width = maxWidth - 20;
                            xoffset = e.MarginBounds.Width / 2 - maxWidth;
                        }
                        int height = width * img.Height / img.Width;
                        // The row pitch is a third of the margin height, and the image itself may
                        // be shorter than the pitch.
                        int maxHeight = e.MarginBounds.Height / 3;
                        
                        Rectangle dimension = new Rectangle(e.MarginBounds.X + j * maxWidth + xoffset,
                                                e.MarginBounds.Y + i * maxHeight,
                                                width,
                                                height);
                        g.DrawImage(img, dimension);
                        img.Dispose();
                        _slidePrinted++;
                    }
                }
            }
        }

        /// <summary>
        /// Each of up to three rows holds one slide on the left and five ruled lines for notes
        /// beside it. The sizing mirrors HandoutView.
        /// </summary>
        private void HandoutNoteView(Graphics g, PrintPageEventArgs e)
        {
            for (int i = 0; i < 3; i++)
            {
                int ToPage = this.PrinterSettings.ToPage-1;
                
                if( this.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.AllPages)
                {ToPage = MainForm.Instance().getCurrentDoc().Slides.Count - 1;}
                
                if (_slidePrinted <= ToPage && _slidePrinted < MainForm.Instance().getCurrentDoc().Slides.Count)
                {
                    MainForm.Instance().SetSelectedSlide(_slidePrinted);
                    Bitmap img = MainForm.Instance().GetPreview();
                    int maxWidth = e.MarginBounds.Width / 2;
                    int width = maxWidth - 20;
                    int xoffset = 0;
                    if (width * img.Height / img.Width * 3 > e.MarginBounds.Height)
                    {
                        maxWidth = e.MarginBounds.Height / 3 * img.Width / img.Height;
                        width = maxWidth - 20;
                        xoffset = e.MarginBounds.Width / 2 - maxWidth;
                    }
                    int height = width * img.Height / img.Width;
                    int maxHeight = e.MarginBounds.Height / 3;
                    Rectangle dimension = new Rectangle(   e.MarginBounds.X + xoffset,
                                                           e.MarginBounds.Y + i * maxHeight,
                                                           width,
                                                           height);
                    g.DrawImage(img, dimension);
                    // The lines start where the right cell begins, match the image width and sit
                    // 40 units apart from the row top down to 160.
                    g.DrawLine(Pens.Black, e.MarginBounds.X + maxWidth + xoffset, e.MarginBounds.Y + i * maxHeight, 
                                        e.MarginBounds.X + maxWidth + width + xoffset, e.MarginBounds.Y + i * maxHeight);

                    g.DrawLine(Pens.Black, e.MarginBounds.X + maxWidth + xoffset, e.MarginBounds.Y + i * maxHeight + 40, 
                                        e.MarginBounds.X + maxWidth + width + xoffset, e.MarginBounds.Y + i * maxHeight + 40);

                    g.DrawLine(Pens.Black, e.MarginBounds.X + maxWidth + xoffset, e.MarginBounds.Y + i * maxHeight + 80, 
                                        e.MarginBounds.X + maxWidth + width + xoffset, e.MarginBounds.Y + i * maxHeight + 80);

                    g.DrawLine(Pens.Black, e.MarginBounds.X + maxWidth + xoffset, e.MarginBounds.Y + i * maxHeight + 120, 
                                        e.MarginBounds.X + maxWidth + width + xoffset, e.MarginBounds.Y + i * maxHeight + 120);
                    
                    g.DrawLine(Pens.Black, e.MarginBounds.X + maxWidth + xoffset, e.MarginBounds.Y + i * maxHeight + 160, 
                                        e.MarginBounds.X + maxWidth + width + xoffset, e.MarginBounds.Y + i * maxHeight + 160);
                    
                    img.Dispose();
                    // The counter advances once per row, so a full page consumes three slides.
                    _slidePrinted++;
                }
            }
        }
    }
}
