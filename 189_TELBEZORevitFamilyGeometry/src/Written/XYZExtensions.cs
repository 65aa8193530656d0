// Exact comparison of points and vectors, as the geometry classes call it.
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.FamilyGeometry
{
  public static class XYZExtensions
  {
    public static bool ExactlyEqual(this XYZ source, XYZ other) => other != null && source.X == other.X && source.Y == other.Y && source.Z == other.Z;
  }
}
