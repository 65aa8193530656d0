namespace TELBEZO.RET.ScheduleXL
{
    public class GraphicsOptions
    {
    }
}
