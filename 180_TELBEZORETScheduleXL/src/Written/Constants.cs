namespace TELBEZO.RET.ScheduleXL
{
    internal class Constants
    {
    }
}
