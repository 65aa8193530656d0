// Stand-in for Autodesk.AutoCAD.DatabaseServices.FileOpenMode.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum FileOpenMode
    {
        OpenForReadAndAllShare = 3,
        OpenForReadAndReadShare = 1,
        OpenForReadAndWriteNoShare = 2,
        OpenTryForReadShare = 4
    }
}
