using System;

namespace TELBEZO.RET.PlotterAndExporterData
{
    /// <summary>
    /// Each value is a distinct bit, so formats combine with | (e.g. PDF|DWG = 6).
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
        // Other names PlotterAndExporter reads the same formats by.
        DWForDWFx = DWF_DWFx
    }
}
