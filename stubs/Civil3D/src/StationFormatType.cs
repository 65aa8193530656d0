// Stand-in for Autodesk.Civil.StationFormatType (how stations are written).
namespace Autodesk.Civil
{
    public enum StationFormatType
    {
        MeterDynamic
    }
}
