// Stand-in for Autodesk.AutoCAD.DatabaseServices.HatchLoopTypes: the kind of a hatch boundary loop.
namespace Autodesk.AutoCAD.DatabaseServices
{
    [System.Flags]
    public enum HatchLoopTypes
    {
        Default = 0,
        External = 1,
        Polyline = 2,
        Derived = 4,
        Textbox = 8,
        Outermost = 16
    }
}
