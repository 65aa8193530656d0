namespace TELBEZO.RET.PlotterAndExporterData
{
    // Written: the names the pieces call and no folder holds.
    internal static class AppSetting
    {
        // Named in the messages of PlotAndExportConfigRow only.
        internal const string GlobalSharedXMLFileName_CrovisDB = "GlobalSharedXMLFileName_CrovisDB";
    }

    public static class ExportFormatUtils
    {
        // The ten formats a configuration exports to, each under the name it is declared with first (the enumeration
        // also holds other names for the same values).
        private static readonly System.Collections.Generic.Dictionary<ExportFormat, string> Names = new System.Collections.Generic.Dictionary<ExportFormat, string>
        {
            { ExportFormat.Printer, "Printer" }, { ExportFormat.PDF, "PDF" }, { ExportFormat.DWG, "DWG" }, { ExportFormat.DXF, "DXF" },
            { ExportFormat.DGN, "DGN" }, { ExportFormat.DWF_DWFx, "DWF_DWFx" }, { ExportFormat.TELBEZO_Model_Compare, "TELBEZO_Model_Compare" },
            { ExportFormat.Navisworks, "Navisworks" }, { ExportFormat.IFC, "IFC" }, { ExportFormat.FBX, "FBX" }
        };

        private static readonly System.Collections.Generic.Dictionary<ExportFormat, string> Extensions = new System.Collections.Generic.Dictionary<ExportFormat, string>
        {
            { ExportFormat.Printer, ".plt" }, { ExportFormat.PDF, ".pdf" }, { ExportFormat.DWG, ".dwg" }, { ExportFormat.DXF, ".dxf" },
            { ExportFormat.DGN, ".dgn" }, { ExportFormat.DWF_DWFx, ".dwf" }, { ExportFormat.DWFx, ".dwfx" }, { ExportFormat.TELBEZO_Model_Compare, ".csv" },
            { ExportFormat.ModelCompareCombinedSnapshotCsv, ".csv" }, { ExportFormat.Navisworks, ".nwc" }, { ExportFormat.NWD, ".nwd" },
            { ExportFormat.IFC, ".ifc" }, { ExportFormat.FBX, ".fbx" }, { ExportFormat.TIFF, ".tif" }, { ExportFormat.BMP, ".bmp" },
            { ExportFormat.JPEG, ".jpg" }, { ExportFormat.HPGL, ".plt" }, { ExportFormat.Revit, ".rvt" }, { ExportFormat.GBXML, ".xml" }
        };

        public static string GetDisplayName(ExportFormat exportFormat)
        {
            string name;
            return (Names.TryGetValue(exportFormat, out name) ? name : exportFormat.ToString()).Replace('_', ' ');
        }

        /// <summary>The extension, with its dot, of the files the format writes.</summary>
        public static string GetFileExtension(ExportFormat exportFormat)
        {
            string extension;
            return Extensions.TryGetValue(exportFormat, out extension) ? extension : string.Empty;
        }

        /// <summary>The formats a configuration exports to, less the one given.</summary>
        public static System.Collections.Generic.List<ExportFormat> GetAllExcept(ExportFormat exportFormat)
        {
            System.Collections.Generic.List<ExportFormat> formats = new System.Collections.Generic.List<ExportFormat>(Names.Keys);
            formats.Remove(exportFormat);
            return formats;
        }

        /// <summary>The format of that display name (or name), or null.</summary>
        public static ExportFormat? GetExportFormat(string displayName)
        {
            foreach (System.Collections.Generic.KeyValuePair<ExportFormat, string> pair in Names)
            {
                if (string.Equals(GetDisplayName(pair.Key), displayName, System.StringComparison.OrdinalIgnoreCase) || string.Equals(pair.Value, displayName, System.StringComparison.OrdinalIgnoreCase)) return pair.Key;
            }
            ExportFormat parsed;
            return System.Enum.TryParse(displayName, true, out parsed) ? parsed : (ExportFormat?)null;
        }
    }
}

namespace TELBEZO.RET.Utility
{
    internal static class DataSetDB
    {
        internal const string INVALID_SELECTED_ROW_COUNT = "No row was selected.";
        internal const string SELECTED_MORE_THAN_ONE_ROW = "More than one row was selected.";
    }
}
