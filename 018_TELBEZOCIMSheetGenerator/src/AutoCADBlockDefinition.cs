/*
 * Wraps a named block definition from a drawing database and supplies its base point on demand.
 * The first read of BasePoint looks the point up by block name in the owning database and caches
 * it for every later read.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
  internal class AutoCADBlockDefinition : NamedDBObject
  {
    private Point2d basePoint;
    private bool basePointLoaded;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal AutoCADBlockDefinition(DatabaseInfo info, ObjectId id, string name) : base(info, id, name)
    {
    }

    internal Point2d BasePoint
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The flag, not the point's value, marks the cache as filled, so a base point at the
        // origin is still looked up only once.
        if (!basePointLoaded)
        {
          basePoint = SheetGenerator.GetBlockBasePoint(Info.Database, Name);
          basePointLoaded = true;
        }
        return basePoint;
      }
    }
  }
}
