// Stand-in for Autodesk.AutoCAD.DatabaseServices.FindFileHint: what kind of file FindFile looks for.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum FindFileHint
    {
        Default = 0,
        FontFile = 1,
        CompiledShapeFile = 2,
        TrueTypeFontFile = 3,
        EmbeddedImageFile = 4,
        XRefDrawing = 5,
        PatternFile = 6,
        ArxApplication = 7,
        FontMapFile = 8,
        UnderlayFile = 9
    }
}
