// Stand-in for Autodesk.Gis.Map.Constants.DataType: the type of an object data value.
namespace Autodesk.Gis.Map.Constants
{
    public enum DataType
    {
        UnknownType = 0,
        Integer = 1,
        Real = 2,
        Character = 3,
        Point = 4
    }
}
