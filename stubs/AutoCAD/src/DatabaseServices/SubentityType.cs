// Stand-in for Autodesk.AutoCAD.DatabaseServices.SubentityType: which part of an entity a subentity id names.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum SubentityType
    {
        Null = 0,
        Face = 1,
        Edge = 2,
        Vertex = 3
    }
}
