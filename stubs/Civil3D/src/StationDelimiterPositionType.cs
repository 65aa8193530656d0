// Stand-in for Autodesk.Civil.StationDelimiterPositionType: how many digits stand right of a station's delimiter, as
// the power of ten of the part left of it (its callers name each value twice, in two spellings), or behind (None).
namespace Autodesk.Civil
{
    public enum StationDelimiterPositionType
    {
        Behind = 0,
        TEN = 1,
        HUNDRED = 2,
        THOUSAND = 3,
        TEN_THOUSAND = 4,
        HUNDRED_THOUSAND = 5,
        Position1 = TEN,
        Position2 = HUNDRED,
        Position3 = THOUSAND,
        Position4 = TEN_THOUSAND,
        Position5 = HUNDRED_THOUSAND,
        None = 0,
        // The names other releases give the same positions.
        OneDigitBehind = Position1,
        TwoDigitsBehind = Position2,
        ThreeDigitsBehind = Position3,
        FourDigitsBehind = Position4,
        FiveDigitsBehind = Position5
    }
}
