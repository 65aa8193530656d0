// Stand-in for Autodesk.Civil.StationDelimiterCharacterType: the character between a station's hundreds (or thousands)
// and the rest.
namespace Autodesk.Civil
{
    public enum StationDelimiterCharacterType
    {
        PlusSign,
        Plus,
        AtSign,
        Dollar,
        None,
        Automatic
    }
}
