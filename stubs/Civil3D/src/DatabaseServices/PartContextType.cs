// Stand-in for Autodesk.Civil.DatabaseServices.PartContextType (the members called).
namespace Autodesk.Civil.DatabaseServices
{
    public enum PartContextType
    {
        Material,
        PipeInnerDiameter,
        StructFrame,
        StructCover,
        StructGrate
    }
}
