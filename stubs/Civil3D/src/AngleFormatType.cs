// Stand-in for Autodesk.Civil.AngleFormatType (how angles are written).
namespace Autodesk.Civil
{
    public enum AngleFormatType
    {
        Decimal
    }
}
