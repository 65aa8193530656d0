// Stand-in for Revit's Autodesk.Revit.DB.ExternalFileReferenceType: the kinds of files a document refers to (those used).
namespace Autodesk.Revit.DB
{
    public enum ExternalFileReferenceType
    {
        CADLink,
        DWFMarkup,
        Decal,
        RevitLink,
        KeynoteTable,
        // Named by TELBEZO.RET.ProjectFileUpgrader, which handles it as it handles CAD links.
        NLCModelbase
    }
}
