// Stand-in for Revit's Autodesk.Revit.DB.StructDeckEmbeddingType: how a structural deck layer sits in its neighbours.
namespace Autodesk.Revit.DB
{
    public enum StructDeckEmbeddingType
    {
        Invalid,
        Standalone,
        Embedded
    }
}
