// Stand-in for Autodesk.Civil.StationDelimiterPositionType: on which side the station delimiter stands.
namespace Autodesk.Civil
{
    public enum StationDelimiterPositionType
    {
        Behind
    }
}
