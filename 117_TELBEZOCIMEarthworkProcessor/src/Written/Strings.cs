namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// The add-in's texts (written from its callers): unit suffixes, default settings, report and message texts.
    /// Some are read only by name, as keys of the export's total columns.
    /// </summary>
    internal static class Strings
    {
        internal const string _sq__m = " (sq m)";
        internal const string _sq__ft = " (sq ft)";
        internal const string _ac = " (ac)";
        internal const string _ha = " (ha)";
        internal const string _sq__km = " (sq km)";
        internal const string _sq__mi = " (sq mi)";
        internal const string _sq__yd = " (sq yd)";
        internal const string _cu__m = " (cu m)";
        internal const string _cu__ft = " (cu ft)";
        internal const string _cu__yd = " (cu yd)";
        internal const string _m = " (m)";
        internal const string _km = " (km)";
        internal const string _dm = " (dm)";
        internal const string _mm = " (mm)";
        internal const string _ft = " (ft)";
        internal const string _in = " (in)";
        internal const string _yd = " (yd)";
        internal const string _mi = " (mi)";

        internal const string TextStyleStandard = "Standard";
        internal const string LayerNavdLabels = "NAVD-LABELS";
        internal const string TableTitle = "Earthwork Summary";
        internal const string Total = "Total";
        internal const string LOCMaxProgressCount = "Please wait...";

        internal const string SUCCESS_MESSAGE = "Created";
        internal const string FAILED_MESSAGE = "Failed";
        internal const string REGION_REPORT_LABEL = "Region Report";
        internal const string MAIN_RULE_REGIONS_SELECT_ERROR = "selecting the regions";
        internal const string MAIN_RULE_REGIONS_SELECTED_ERROR = "reporting the selected regions";
        internal const string MAIN_RULE_REGIONS_ERROR = "creating the offset regions";

        internal const string Earthwork = nameof(Earthwork);
        internal const string MassProposed = nameof(MassProposed);
        internal const string MassExisting = nameof(MassExisting);
        internal const string ExteriorShpPath = nameof(ExteriorShpPath);
        internal const string AllShpPath = nameof(AllShpPath);
        internal const string TotalArea = nameof(TotalArea);
        internal const string TotalOffsiteCut = nameof(TotalOffsiteCut);
        internal const string TotalOnsiteCut = nameof(TotalOnsiteCut);

        internal static class TableStyle
        {
            internal const string TableStyleMedium2 = "TableStyleMedium2";
        }
    }
}
