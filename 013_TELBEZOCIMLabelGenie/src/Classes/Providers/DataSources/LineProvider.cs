/*
 * Supplies AutoCAD Line entities as a labelling data source. The constructor registers the line
 * properties offered as label fields. Filter fields, filter criteria, manual selection and object
 * id lookup are handed to a shared-library line provider held in a field, while entity picking
 * uses the base-class helpers. GetLocations reads the anchor point from the label settings and
 * pairs each line id with its draw-order sort handle. It then maps each pair either to one
 * Location (start point or extents centroid) or to several LinearLocations (chosen vertices or the
 * segment midpoint), all inside the database's top transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
  internal class LineProvider : DataSourceProvider
  {
    /// <summary>
    /// Shared-library provider of the same name, created once in the constructor and used for every
    /// filter and id-lookup member below.
    /// </summary>
    private readonly TELBEZO.C3D.Shared.Classes.Providers.DataSources.LineProvider _lineProvider;

    public LineProvider()
    {
      _lineProvider = new C3D.Shared.Classes.Providers.DataSources.LineProvider();
      // Entries with one string pass only the display name. Entries with two pass a second,
      // differently spelled name, for example "Linetype scale" with "LinetypeScale".
      _FieldDefinitions.AddRange(new List<AcadFieldDefinition>
      {
        OverridePartDefinition.CreateField(this, "Angle", AcadFieldCustomizationDefinition.StandardAngle),
        OverridePartDefinition.CreateField(this, "Color", "TrueColor", AcadFieldCustomizationDefinition.StandardText),
        OverridePartDefinition.CreateField(this, "Layer", AcadFieldCustomizationDefinition.StandardText),
        OverridePartDefinition.CreateField(this, "Length", AcadFieldCustomizationDefinition.StandardLength),
        OverridePartDefinition.CreateField(this, "Linetype", AcadFieldCustomizationDefinition.StandardText),
        OverridePartDefinition.CreateField(this, "Linetype scale", "LinetypeScale", AcadFieldCustomizationDefinition.StandardLength),
        OverridePartDefinition.CreateField(this, "Lineweight", AcadFieldCustomizationDefinition.StandardShortLength),
        OverridePartDefinition.CreateField(this, "Material", AcadFieldCustomizationDefinition.StandardText),
        OverridePartDefinition.CreateField(this, "Plot style", "PlotStyleName", AcadFieldCustomizationDefinition.StandardText),
        OverridePartDefinition.CreateField(this, "Thickness", AcadFieldCustomizationDefinition.StandardLength),
        OverridePartDefinition.CreateField(this, "Transparency", AcadFieldCustomizationDefinition.StandardText)
      });
    }

    public override string Name => "Lines";

    public override AnchorPoint AnchorPoints => AnchorPoint.All;

    /// <summary>
    /// Exactly the four vertex kinds that the Vertices branch of GetLocations checks for.
    /// </summary>
    public override VertexOptions VertexOptions => VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.LineMidPoints | VertexOptions.Interval;

    /// <summary>
    /// Only Line is offered, matching the single flag the Segments branch tests.
    /// </summary>
    public override SegmentOptions SegmentOptions => SegmentOptions.Line;

    public override FilterFields FilterFields => _lineProvider.FilterFields;

    public override List<Type> ObjectTypes => new List<Type> { typeof(Line) };

    public override ViewType ViewTypes => ViewType.All;

    public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id) => _lineProvider.GetFilterCriteria(db, trans, id);

    public override ObjectId GetSelection() => GetEntitySelection(typeof(Line));

    public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles) => _lineProvider.GetManualObjectSelection(selectedObjectHandles);

    public override List<ObjectId> GetObjectIds(Database db, Transaction trans) => _lineProvider.GetObjectIds(db, trans);

    internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
    {
      LabelSettings settings = processInfo.LabelSettings;
      AnchorPoint anchorPoint = settings.AnchorPoint;
      // Uses the caller's open transaction; nothing in this method starts or commits one.
      Transaction trans = db.TransactionManager.TopTransaction;
      using (var ms = new ModelSpaceBundle(trans, db))
      using (DrawOrderTable dot = trans.Get<DrawOrderTable>(ms.ModelSpace.DrawOrderTableId))
      {
        // Manually selected objects are merged with the filtered ids. Each id's draw-order sort
        // handle is carried as the tuple's second item into every location built below. The
        // sequence is lazy, so dot and trans are only read when it is enumerated, which has to
        // happen before the using blocks dispose them.
        var objIdSortHandlePairs = AddManualSelectionIds(db, trans, GetFilteredIds(db, trans, filter), filter.ManuallySelectedObjects)
          .Select(id => Tuple.Create(id, dot.GetSortHandle(id).Value));

        if (anchorPoint == AnchorPoint.Origin || anchorPoint == AnchorPoint.Centroid)
        {
          Func<Tuple<ObjectId, long>, Location> func;
          if (anchorPoint == AnchorPoint.Origin)
          {
            // Origin anchors a single label at the line's start point.
            func = pair =>
            {
              using (Line line = trans.Get<Line>(pair.Item1))
              {
                return new Location(pair.Item1, line.StartPoint, pair.Item2, anchorPoint);
              }
            };
          }
          else
          {
            func = pair =>
            {
              using (Line line = trans.Get<Line>(pair.Item1))
              {
                // Centroid uses the line's bounding extents rather than a point computed along the
                // line.
                return new Location(pair.Item1, line.GeometricExtents.GetCentroid(), pair.Item2, anchorPoint);
              }
            };
          }
          return new LocationsInfo(objIdSortHandlePairs.Select(func));
        }
        if (anchorPoint == AnchorPoint.Vertices || anchorPoint == AnchorPoint.Segments)
        {
          Func<Tuple<ObjectId, long>, IEnumerable<LinearLocation>> selector;
          if (anchorPoint == AnchorPoint.Vertices)
          {
            // The vertex flags come from processInfo, not from this provider's VertexOptions
            // property. The order of the checks below fixes the list order: begin, midpoint, end,
            // then interval points.
            VertexOptions vertices = processInfo.VertexOptions;
            selector = pair =>
            {
              using (Line line = trans.Get<Line>(pair.Item1))
              {
                List<LinearLocation> locs = new List<LinearLocation>();
                if (vertices.HasFlag(VertexOptions.BeginOfObject))
                {
                  // The fourth argument is the fraction along the line: 0 here, 0.5 for the
                  // midpoint, 1 for the end, distance/length for interval points.
                  locs.Add(new LinearLocation(line.Id, line.StartPoint, pair.Item2, 0, VertexOptions.BeginOfObject, line.Angle));
                }
                if (vertices.HasFlag(VertexOptions.LineMidPoints))
                {
                  // The midpoint is taken at half the length along the line.
                  var pt = line.GetPointAtDist(line.Length / 2);
                  var param = line.GetParameterAtPoint(pt);
                  locs.Add(new LinearLocation(line.Id, pt, pair.Item2, 0.5, VertexOptions.LineMidPoints, line.Angle));
                }
                if (vertices.HasFlag(VertexOptions.EndOfObject))
                {
                  locs.Add(new LinearLocation(line.Id, line.EndPoint, pair.Item2, 1, VertexOptions.EndOfObject, line.Angle));
                }
                if (vertices.HasFlag(VertexOptions.Interval))
                {
                  double num = settings.VertexInterval;
                  double length = line.Length;
                  // Steps from one interval to just short of the length. For a length of 10 and an
                  // interval of 3, points fall at 3, 6 and 9 (fractions 0.3, 0.6, 0.9), and the
                  // endpoint is not repeated. An interval of zero or less gives no points instead
                  // of looping forever.
                  for (double distance = num; num > 0 && distance < length; distance += num)
                  {
                    var point = line.GetPointAtDist(distance);
                    locs.Add(new LinearLocation(line.Id, point, pair.Item2, distance / length, VertexOptions.Interval, line.Angle));
                  }
                }
                return locs;
              }
            };
          }
          else
          {
            SegmentOptions segments = processInfo.SegmentOptions;
            selector = pair =>
            {
              using (Line line = trans.Get<Line>(pair.Item1))
              {
                // A zero-length line yields no segment label.
                if (line.Length > 0)
                {
                  List<LinearLocation> locs = new List<LinearLocation>();
                  if (segments.HasFlag(SegmentOptions.Line))
                  {
                    var pt = line.GetPointAtDist(line.Length / 2);
                    var param = line.GetParameterAtDistance(line.Length / 2);
                    // The angle is the line's angle plus half a turn, unlike the vertex locations,
                    // which use line.Angle unchanged.
                    locs.Add(new LinearLocation(line.Id, pt, pair.Item2, 0.5, SegmentOptions.Line, line.Angle + Math.PI));
                  }
                  return locs;
                }
                return new List<LinearLocation>();
              }
            };
          }
          // Each line's list is flattened into one sequence of locations.
          return new LocationsInfo(objIdSortHandlePairs.Select(selector).SelectMany(l => l));
        }
      }
      // Reached for any anchor point other than Origin, Centroid, Vertices or Segments.
      throw new ArgumentException();
    }

    public override ObjectId GetNestedSelection() => GetNestedEntitySelection(typeof(Line));
  }
}
