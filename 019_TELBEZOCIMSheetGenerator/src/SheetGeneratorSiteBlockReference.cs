/*
 * Wraps a site block reference, resolving its block definition when built and reading its
 * position, extents and block transform lazily. The first geometry property read opens the
 * reference once and caches all four values together. Polygon is likewise built on first access
 * and then reused.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
  internal class SheetGeneratorSiteBlockReference : SheetGeneratorDBObject
  {
    /// <summary>
    /// Set after the first read, so later getters never reopen the block reference, and changes to
    /// it afterwards are not seen.
    /// </summary>
    private bool _GeometryRetrieved;
    private Point3d _Position;
    private Point3d _MinPoint;
    private Point3d _MaxPoint;
    private Matrix3d _BlockTransform;
    private List<Point2d> _Polygon;

    internal ObjectId BlockTableRecordId { get; private set; }

    internal AutoCADBlockDefinition Definition { get; private set; }

    internal Point3d Position
    {
      get
      {
        this.RetrieveGeometry();
        return this._Position;
      }
    }

    internal Point3d MinPoint
    {
      get
      {
        this.RetrieveGeometry();
        return this._MinPoint;
      }
    }

    internal Point3d MaxPoint
    {
      get
      {
        this.RetrieveGeometry();
        return this._MaxPoint;
      }
    }

    internal Matrix3d BlockTransform
    {
      get
      {
        this.RetrieveGeometry();
        return this._BlockTransform;
      }
    }

    internal List<Point2d> Polygon
    {
      get
      {
        // Built once with an expansion ratio of 1.01 and cached; GetPolygon can still be called
        // with other ratios.
        if (this._Polygon == null)
          this._Polygon = this.GetPolygon(1.01);
        return this._Polygon;
      }
    }

    private void RetrieveGeometry()
    {
      if (this._GeometryRetrieved)
        return;
      using (BlockReference objectRead = this.Id.GetObject(OpenMode.ForRead) as BlockReference)
      {
        this._Position = objectRead.Position;
        Extents3d? bounds = objectRead.Bounds;
        // Without bounds, both corners collapse to the insertion point, giving a zero-size box.
        if (bounds.HasValue)
        {
          Extents3d valueOrDefault = bounds.GetValueOrDefault();
          this._MinPoint = valueOrDefault.MinPoint;
          this._MaxPoint = valueOrDefault.MaxPoint;
        }
        else
        {
          this._MinPoint = this._Position;
          this._MaxPoint = this._Position;
        }
        this._BlockTransform = objectRead.BlockTransform;
      }
      this._GeometryRetrieved = true;
    }

    internal List<Point2d> GetPolygon(double expansionRatio) => PolygonFunctions.GetSiteBlockReferencePolygonInWCS(this, expansionRatio);

    internal SheetGeneratorSiteBlockReference(
      DatabaseInfo databaseInfo,
      BlockReference blockReference,
      List<AutoCADBlockDefinition> definitions)
      : base(databaseInfo, (blockReference).Id, blockReference.Layer)
    {
      // DynamicBlockTableRecord makes a dynamic block resolve to its defining record rather than
      // to an anonymous one.
      this.BlockTableRecordId = blockReference.DynamicBlockTableRecord;
      // The definition is found by the record's handle value in the supplied list.
      this.Definition = SheetGenerator.GetBlockDefinition(definitions, this.BlockTableRecordId.Handle.Value);
      this._GeometryRetrieved = false;
    }
  }
}
