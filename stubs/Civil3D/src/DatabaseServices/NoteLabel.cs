// Stand-in for Autodesk.Civil.DatabaseServices.NoteLabel: a free-standing Civil 3D note.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class NoteLabel : Label
    {
    }
}
