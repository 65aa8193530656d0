/*
 * Names the outputs an export can produce as bit flags, plus extra outputs and alternate names for
 * the same formats. The first ten members each hold one bit from 1 to 512, so a single value can
 * carry several of them; for example PDF | DWG is 6, and HasFlag(DWG) on it is true.
 */
using System;

namespace TELBEZO.RET.PlotterAndExporterData
{
    /// <summary>
    /// With Flags, ToString on a combined value lists the names of its set bits instead of a bare
    /// number.
    /// </summary>
    [Flags]
    public enum ExportFormat
    {
        Printer = 1,
        PDF = 2,
        DWG = 4,
        DXF = 8,
        DGN = 16,
        DWF_DWFx = 32,
        TELBEZO_Model_Compare = 64,
        Navisworks = 128,
        IFC = 256,
        FBX = 512,
        // The other outputs PlotterAndExporter's screens and searches name: each its own value, above every
        // combination of the formats above.
        DWFx = 1024,
        TIFF = 2048,
        BMP = 3072,
        JPEG = 4096,
        HPGL = 5120,
        DWFPrint = 6144,
        StandardPDFPrint = 7168,
        Standard = 8192,
        PDFScheduleSheet = 9216,
        DWGScheduleSheet = 10240,
        Schedule = 11264,
        NWD = 12288,
        Revit = 13312,
        GBXML = 14336,
        FIN = 15360,
        Sheets = 16384,
        SheetSetsExportedForIssue = 17408,
        SheetSetsExportedForIssueWithStandardRevisions = 18432,
        SheetSetsExportedIndividuallyForIssueWithStandardRevisions = 19456,
        SheetSetsExportedForCoordinationReview = 20480,
        ModelCompareCombinedSnapshotCsv = 21504,
        EMAIL_PDF = 22528,
        eTOPOGRAPHYFILES = 23552,
        // Other names PlotterAndExporter reads the same formats by.
        DWForDWFx = DWF_DWFx,
        DWF = DWF_DWFx,
        DWF_or_DWFx = DWF_DWFx,
        DWF_DWFX = DWF_DWFx,
        ModelCompare = TELBEZO_Model_Compare,
        MODEL_COMPARE = TELBEZO_Model_Compare,
        MODELCOMPARE = TELBEZO_Model_Compare,
        ModelComparison = TELBEZO_Model_Compare,
        NWC = Navisworks,
        NAVISWORKS = Navisworks,
        Printed = Printer,
        Print = Printer,
        PRINT = Printer,
        FormatForPrinter = Printer,
        ExportFBX = FBX,
        FBX2015 = FBX,
        ExportDGN = DGN,
        AutoCAD = DWG,
        RVT = Revit,
        /// <summary>
        /// Native and RVT read as Revit's 13312, so neither counts as a separate format.
        /// </summary>
        Native = Revit
    }
}
