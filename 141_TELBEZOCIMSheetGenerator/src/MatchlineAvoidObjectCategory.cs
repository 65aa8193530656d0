/*
 * Five categories of drawing objects that a matchline can be set to avoid.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    public enum MatchlineAvoidObjectCategory
    {
        Blocks,
        CogoPoints,
        PipeNetworks,
        PressureNetworks,
        Alignments
    }
}
