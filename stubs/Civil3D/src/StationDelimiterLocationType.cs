// Stand-in for Autodesk.Civil.StationDelimiterLocationType: whether (and where) a station's secondary delimiter stands.
namespace Autodesk.Civil
{
    public enum StationDelimiterLocationType
    {
        None,
        Behind
    }
}
