// Stand-in for Revit's Autodesk.Revit.DB.RevisionSettings: the document's revision numbering, as written in the document
// file (a RevisionSettings element), per project when the file has none.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class RevisionSettings : Element
    {
        public RevisionNumbering RevisionNumbering { get; set; } = RevisionNumbering.PerProject;

        public static RevisionSettings GetRevisionSettings(Document document) =>
            document.Elements.OfType<RevisionSettings>().FirstOrDefault() ?? new RevisionSettings();
    }
}
