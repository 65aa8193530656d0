// Stand-in for Autodesk.Civil.StationDelimiterPositionType: where the station delimiter stands, named "Delimiter_" and
// one "0" for each digit to its right (AutoGrader builds its station format from the characters after those ten), or
// None.
namespace Autodesk.Civil
{
    public enum StationDelimiterPositionType
    {
        Delimiter_0,
        Delimiter_00,
        Delimiter_000,
        None
    }
}
