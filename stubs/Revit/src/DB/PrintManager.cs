// Stand-in for Revit's Autodesk.Revit.DB.PrintManager: prints a document's views to the selected printer. No printer
// is driven here: a print to file writes the file, one page per view (a PDF through PDFsharp when the printer is a PDF
// writer, otherwise a plain-text plot file naming the printer and the views); a print to a device records the views.
// The machine's printers are the operating system's; where it has none (a build machine), the stand-in's own two
// print-to-file drivers stand in, so a print can be set up.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Autodesk.Revit.DB
{
    public class PrintManager
    {
        private readonly Document document;

        internal PrintManager(Document document)
        {
            this.document = document;
            ViewSheetSetting = new ViewSheetSetting(document);
        }

        /// <summary>(Stand-in only) the stand-in's print-to-file drivers: a PDF writer and a plot file writer.</summary>
        public static readonly string[] StandInPrinters = { "PDF Writer", "Plot File Writer" };

        /// <summary>(Stand-in only) the printers a print can be sent to: the machine's, or the stand-in's when it has none.</summary>
        public static List<string> InstalledPrinters
        {
            get
            {
                List<string> names = new List<string>();
                try
                {
                    foreach (string name in System.Drawing.Printing.PrinterSettings.InstalledPrinters) names.Add(name);
                }
                catch (System.Exception) { }
                return names.Count > 0 ? names : StandInPrinters.ToList();
            }
        }

        public string PrinterName { get; private set; } = "Default Printer";

        public PrintRange PrintRange { get; set; } = PrintRange.Current;

        public bool PrintToFile { get; set; }

        public string PrintToFileName { get; set; } = string.Empty;

        public bool CombinedFile { get; set; } = true;

        public PrintSetup PrintSetup { get; } = new PrintSetup();

        public ViewSheetSetting ViewSheetSetting { get; }

        /// <summary>(Stand-in only) the views each print sent to a device, in order.</summary>
        public List<List<string>> DevicePrints { get; } = new List<List<string>>();

        public void SelectNewPrintDriver(string printerName) { PrinterName = printerName; }

        public void Apply() { }

        public bool SubmitPrint() => Print(PrintRange == PrintRange.Select ? ViewSheetSetting.CurrentViewSheetSet.Views.Cast<View>().ToList() : new List<View> { document.ActiveView });

        public bool SubmitPrint(View view) => Print(new List<View> { view });

        private bool Print(List<View> views)
        {
            views = views.Where(v => v != null).ToList();
            if (views.Count == 0) return false;
            if (!PrintToFile)
            {
                DevicePrints.Add(views.Select(v => v.Name).ToList());
                return true;
            }
            if (string.IsNullOrEmpty(PrintToFileName)) throw new Exceptions.InvalidOperationException("No file to print to.");
            string folder = Path.GetDirectoryName(Path.GetFullPath(PrintToFileName));
            Directory.CreateDirectory(folder);
            if (PrinterName.IndexOf("PDF", System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                using (PdfDocument pdf = new PdfDocument())
                {
                    foreach (View view in views)
                    {
                        PdfPage page = pdf.AddPage();
                        using (XGraphics graphics = XGraphics.FromPdfPage(page))
                        {
                            graphics.DrawRectangle(XPens.Black, 20, 20, page.Width.Point - 40, page.Height.Point - 40);
                        }
                    }
                    pdf.Save(PrintToFileName);
                }
            }
            else
            {
                File.WriteAllLines(PrintToFileName, new[] { "Printer: " + PrinterName }.Concat(views.Select(v => "View: " + v.Name)));
            }
            return true;
        }
    }
}
