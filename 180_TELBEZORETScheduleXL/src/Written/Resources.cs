namespace TELBEZO.RET.ScheduleXL.Properties
{
    internal static partial class Resources
    {
    }
}
