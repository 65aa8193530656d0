namespace TELBEZO.RET.ScheduleXL
{
    internal static partial class LanguageStrings
    {
    }
}
