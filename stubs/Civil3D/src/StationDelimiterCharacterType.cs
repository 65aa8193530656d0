// Stand-in for Autodesk.Civil.StationDelimiterCharacterType: the character between a station's parts (its callers
// name several values twice, in two spellings).
namespace Autodesk.Civil
{
    public enum StationDelimiterCharacterType
    {
        DASH = 0,
        PLUS = 1,
        UNDERSCORE = 2,
        Minus = DASH,
        Plus = PLUS,
        Underscore = UNDERSCORE,
        PlusSign = PLUS,
        AtSign = 3,
        Dollar = 4,
        None = 5,
        Automatic = 6
    }
}
