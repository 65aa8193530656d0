// Stand-in for Revit's Autodesk.Revit.DB.TextNoteType: the type of text notes.
namespace Autodesk.Revit.DB
{
    public partial class TextNoteType : ElementType
    {
    }
}
