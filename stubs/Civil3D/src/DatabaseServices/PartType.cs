// Stand-in for Autodesk.Civil.DatabaseServices.PartType: the kind of a pipe network part (the kinds PipeDesigner tells apart).
namespace Autodesk.Civil.DatabaseServices
{
    public enum PartType
    {
        Basic,
        GeneralPart,
        Bend,
        StructInletOutlet,
        HGL,
        Junction = 101
    }
}
