// Stand-in for Autodesk.AutoCAD.DatabaseServices.ContentType: what a multileader shows at its end.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum ContentType
    {
        NoneContent = 0,
        BlockContent = 1,
        MTextContent = 2,
        ToleranceContent = 3
    }
}
