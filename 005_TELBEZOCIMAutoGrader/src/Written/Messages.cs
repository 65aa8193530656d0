// Written from its callers, the daylight frequency, delete family, elevation settings and feature line intersection
// windows (003): what each reports with an error of its buttons.
namespace TELBEZO.CIM.AutoGrader
{
    internal static class Messages
    {
        internal const string DaylightFreqSettWindowBtnCancel = "Daylight frequency settings: Cancel";
        internal const string DaylightFreqSettWindowBtnOk = "Daylight frequency settings: OK";
        internal const string DefaultGradWindowBtnCancel = "Delete grading family: Cancel";
        internal const string DefaultGradWindowBtnDelete = "Delete grading family: Delete";
        internal const string DefaultGradWindowBtnSave = "Delete grading family: Save";
        internal const string ElevSettWindowBtnCancel = "Elevation settings: Cancel";
        internal const string ElevSettWindowBtnOk = "Elevation settings: OK";
    }
}
