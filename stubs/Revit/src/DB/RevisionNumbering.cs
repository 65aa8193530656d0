// Stand-in for Revit's Autodesk.Revit.DB.RevisionNumbering: whether revisions are numbered across the project or per sheet.
namespace Autodesk.Revit.DB
{
    public enum RevisionNumbering { PerSheet, PerProject }
}
