using TELBEZO.Util;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// ScheduleXL's progress calls name TELBEZO.Util.ProgressEventArgs' message and percent SetInfo/GetInfo and
    /// SetValue/GetValue: joined here.
    /// </summary>
    internal static class ProgressEventArgsExtensions
    {
        internal static void SetInfo(this ProgressEventArgs e, string info) { e.ProgressMessage = info; }
        internal static string GetInfo(this ProgressEventArgs e) { return e.ProgressMessage; }
        internal static void SetValue(this ProgressEventArgs e, int value) { e.ProgressPercent = value; }
        internal static int GetValue(this ProgressEventArgs e) { return e.ProgressPercent; }
    }
}
