// Stand-in for Autodesk.AutoCAD.DatabaseServices.DuplicateRecordCloning: what a copy does when a name is taken.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DuplicateRecordCloning
    {
        NotApplicable = 0,
        Ignore = 1,
        Replace = 2,
        MangleName = 4
    }
}
