/*
 * Chooses full stationing or a range; Full is the default value 0.
 */
namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum StationingSelectionEnum
    {
        Full,
        Range
    }
}
