/*
 * Limits an interactive pick to rooms: AllowElement accepts only Room instances and AllowReference
 * accepts everything, so element type alone decides.
 */
#region Namespaces


using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

#endregion

namespace TELBEZO.RET.Renumbering
{
  using System.Runtime.CompilerServices;

  internal class RoomSelectionFilter : ISelectionFilter
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool AllowElement(Element e)
    {
      return e is Autodesk.Revit.DB.Architecture.Room;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool AllowReference(Reference r, XYZ p)
    {
      return true;
    }
  }
}
