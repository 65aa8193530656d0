// Stand-in for Autodesk.Civil.TimeUnitType (time units), with the member names PipePlanner reads.
namespace Autodesk.Civil
{
    public enum TimeUnitType
    {
        Hours, Minurtes, Seconds, ShortHours, ShortMinutes
    }
}
