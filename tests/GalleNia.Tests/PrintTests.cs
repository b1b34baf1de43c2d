using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using GalleNia;
using GalleNia.PrintSupport;
using Xunit;

namespace GalleNia.Tests
{
	/// <summary>
	/// Prints a three-slide project on the CUPS PDF printer (stubs/cups-setup.sh) and counts the
	/// pages of the PDF that cups-pdf writes.
	/// </summary>
	[Collection("MainForm")]
	public class PrintTests
	{
		[Theory]
		[InlineData(SEPrintDocument.PrintMode.Slides, 3)]
		[InlineData(SEPrintDocument.PrintMode.Handouts, 1)]
		[InlineData(SEPrintDocument.PrintMode.HandoutsNotes, 1)]
		public void EachModePrintsItsPageCount(int mode, int pages)
		{
			Assert.Equal(pages, PrintThreeSlides(mode, d => { }));
		}

		/// <summary>
		/// The print dialog's page numbers are 1-based slide numbers: pages 2 to 3 print the last
		/// two slides.
		/// </summary>
		[Fact]
		public void SomePagesPrintsThatRangeOfSlides()
		{
			Assert.Equal(2, PrintThreeSlides(SEPrintDocument.PrintMode.Slides, d =>
			{
				d.PrinterSettings.PrintRange = PrintRange.SomePages;
				d.PrinterSettings.FromPage = 2;
				d.PrinterSettings.ToPage = 3;
			}));
		}

		private static int PrintThreeSlides(int mode, Action<SEPrintDocument> setup)
		{
			Assert.True(PrintDlg.IsPrinterAvailable(), "no printer: run stubs/cups-setup.sh");
			MainForm form = new MainForm(null);
			try
			{
				AddSlideForm add = new AddSlideForm(form);
				for (int i = 0; i < 3; i++)
				{
					add.addBlankSlide();
				}
				SEPrintDocument doc = new SEPrintDocument();
				doc.PrinterSettings.PrinterName = "PDF";
				doc.PrintController = new StandardPrintController();
				doc.Mode = mode;
				setup(doc);
				DateTime start = DateTime.Now.AddSeconds(-1);
				doc.Print();
				return CountPdfPages(start);
			}
			finally
			{
				form.InnerControl.Dispose();
			}
		}

		/// <summary>
		/// cups-pdf writes to the "Out" folder of /etc/cups/cups-pdf.conf, with ${HOME} the
		/// printing user's home; the PDF of this print is the one written since it started.
		/// </summary>
		private static int CountPdfPages(DateTime start)
		{
			string home = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == Environment.UserName)[5];
			string outDir = File.ReadAllLines("/etc/cups/cups-pdf.conf").First(l => l.StartsWith("Out ")).Substring(4).Trim().Replace("${HOME}", home);
			for (int i = 0; i < 300; i++)
			{
				Thread.Sleep(100);
				string pdf = Directory.Exists(outDir) ? Directory.GetFiles(outDir, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= start) : null;
				if (pdf == null)
				{
					continue;
				}
				// cups-pdf writes the file in place; it is complete once it ends with %%EOF.
				string text = File.ReadAllText(pdf, System.Text.Encoding.GetEncoding(28591));
				if (text.TrimEnd().EndsWith("%%EOF"))
				{
					File.Delete(pdf);
					return Regex.Matches(text, @"/Type\s*/Page\b").Count;
				}
			}
			throw new Exception("no PDF in " + outDir);
		}
	}
}
