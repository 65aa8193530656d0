/*
 * Lists three scheduled job kinds, which take the values 0, 1 and 2 in order.
 */
namespace TELBEZO.PAL.Shared
{
    public enum ScheduledJobEnum
    {
        SheetsAndViews=0,
        Rooms,
        Spaces
    }
}
