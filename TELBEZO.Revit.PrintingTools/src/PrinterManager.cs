using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.PrintingTools
{
    /// <summary>
    /// The printers and print settings a Revit document can use (written from its caller): the printers installed on the
    /// machine (virtual ones write files: PDF, DWF and XPS writers), the document's saved print settings, and a stack of
    /// the printer and print setting in use, so an export can switch to its own and then put the user's back.
    /// </summary>
    public class PrinterManager
    {
        private static readonly string[] VirtualPrinterMarks = { "PDF", "DWF", "XPS", "OneNote", "Fax" };

        private readonly Stack<string> printers = new Stack<string>();
        private readonly Stack<string> printSettings = new Stack<string>();

        public PrinterManager(string suiteSettingsXMLSchemaVersion, Document document)
        {
            SuiteSettingsXMLSchemaVersion = suiteSettingsXMLSchemaVersion;
            Document = document;
        }

        public string SuiteSettingsXMLSchemaVersion { get; }

        public Document Document { get; }

        // The printers Revit can print to on this machine.
        private static List<string> InstalledPrinters() => PrintManager.InstalledPrinters;

        private static bool IsVirtual(string printerName) => VirtualPrinterMarks.Any(m => printerName.IndexOf(m, StringComparison.OrdinalIgnoreCase) >= 0);

        public List<string> GetPDFPrinterNames(Document doc) => InstalledPrinters().Where(p => p.IndexOf("PDF", StringComparison.OrdinalIgnoreCase) >= 0).ToList();

        public List<string> GetDWFPrinterNames(Document doc) => InstalledPrinters().Where(p => p.IndexOf("DWF", StringComparison.OrdinalIgnoreCase) >= 0).ToList();

        public List<string> GetPhysicalPrinterNames(Document doc) => InstalledPrinters().Where(p => !IsVirtual(p)).ToList();

        public List<string> GetVirtualPrinterNames(Document doc) => InstalledPrinters().Where(IsVirtual).ToList();

        /// <summary>The names of the document's saved print settings, with the in-session setting first when asked for.</summary>
        public List<string> GetAllPrintSettingNames(bool includeInSession, Document doc)
        {
            List<string> names = new List<string>();
            Document target = doc ?? Document;
            if (includeInSession) names.Add(target.PrintManager.PrintSetup.InSession.Name);
            names.AddRange(target.GetPrintSettingIds().Select(id => target.GetElement(id).Name));
            return names;
        }

        public string GetCurrentPrinterName(Document doc) => (doc ?? Document).PrintManager.PrinterName;

        public string GetCurrentPrintSettingsName(Document doc) => (doc ?? Document).PrintManager.PrintSetup.CurrentPrintSetting.Name;

        /// <summary>Switches the document to the printer, keeping the one in use to go back to.</summary>
        public void PushPrinter(string printerName, Document doc)
        {
            PrintManager printManager = (doc ?? Document).PrintManager;
            printers.Push(printManager.PrinterName);
            printManager.SelectNewPrintDriver(printerName);
        }

        public void PopPrinter(Document doc)
        {
            if (printers.Count > 0) (doc ?? Document).PrintManager.SelectNewPrintDriver(printers.Pop());
        }

        /// <summary>Switches the document to the named print setting, keeping the one in use to go back to.</summary>
        public void PushPrintSettings(string printSettingsName, Document doc)
        {
            PrintSetup setup = (doc ?? Document).PrintManager.PrintSetup;
            printSettings.Push(setup.CurrentPrintSetting.Name);
            Select(doc ?? Document, printSettingsName);
        }

        public void PopPrintSettings(Document doc)
        {
            if (printSettings.Count > 0) Select(doc ?? Document, printSettings.Pop());
        }

        // The saved print setting of that name, or the in-session one.
        private static void Select(Document doc, string printSettingsName)
        {
            PrintSetup setup = doc.PrintManager.PrintSetup;
            PrintSetting saved = doc.GetPrintSettingIds().Select(id => doc.GetElement(id)).OfType<PrintSetting>().FirstOrDefault(p => p.Name == printSettingsName);
            setup.CurrentPrintSetting = saved != null ? (IPrintSetting)saved : setup.InSession;
        }
    }
}
