/*
 * Lists four target choices, numbered from 1, so the default 0 names none.
 */
namespace TELBEZO.CIM.CorridorMapper
{
    public enum TargetToOption
    { Nearest = 1, Farthest = 2, Flattest = 3, Steepest = 4 }
}
