// Stand-in for Autodesk.Civil.StationDelimiterCharacterType: the character between a station's hundreds (or thousands)
// and the rest; Plus is PlusSign under the other name its callers use.
namespace Autodesk.Civil
{
    public enum StationDelimiterCharacterType
    {
        PlusSign,
        Plus = PlusSign,
        AtSign,
        Dollar,
        None,
        Automatic
    }
}
