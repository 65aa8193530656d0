// Stand-in for Autodesk.Civil.SignType (how signs of values are shown).
namespace Autodesk.Civil
{
    public enum SignType
    {
        SignNegative, BracketNegative, SignAlways, SignNever
    }
}
