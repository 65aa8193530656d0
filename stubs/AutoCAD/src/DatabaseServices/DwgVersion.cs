// Stand-in for Autodesk.AutoCAD.DatabaseServices.DwgVersion (the stand-in writes one JSON format for all).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DwgVersion
    {
        Current = 33,
        Newest = 33,
        AC1032 = 33,
        AC1027 = 31,
        AC1024 = 29
    }
}
