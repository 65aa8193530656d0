/*
 * Supplies AutoCAD Line entities as a labeling data source by registering extra override fields,
 * declaring the anchor, vertex, segment, filter and view options it supports, and computing label
 * positions. Manual selection and the GetObjectIds override drop lines whose length is zero.
 * GetLocations works inside the database's current top transaction and pairs each selected line
 * with its draw-order sort handle. Depending on the anchor point in the label settings, it then
 * maps each line to one Location (start point or extents centroid) or to several LinearLocations
 * (vertex stations or the segment midpoint).
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    /// <summary>
    /// Lines-specific provider; the base DataSourceProvider supplies AdditionalFields, DWG and the
    /// generic selection and id helpers used below.
    /// </summary>
    internal class LineProvider : DataSourceProvider
    {
        public LineProvider() : base()
        {
            // Appends eleven field definitions to whatever the base constructor put in
            // AdditionalFields. Three of them pass a second name ("CText", "StyleLabelText",
            // "StyleSizeText"), and each one carries the customization kind allowed for that
            // field.
            AdditionalFields.AddRange(new List<AcadFieldDefinition>()
            {
                new  OverridePartDefinition(this, "Length", AcadFieldCustomizationDefinition.None),
                new  OverridePartDefinition(this, "LayerName", "CText", AcadFieldCustomizationDefinition.Format),
                new  OverridePartDefinition(this, "LineWidth", AcadFieldCustomizationDefinition.Format),
                new  OverridePartDefinition(this, "Label", AcadFieldCustomizationDefinition.FormatOrCText),
                new  OverridePartDefinition(this, "ROWWidth", AcadFieldCustomizationDefinition.Format),
                new  OverridePartDefinition(this, "C3DLabel", "StyleLabelText", AcadFieldCustomizationDefinition.FormatOrCText),
                new  OverridePartDefinition(this, "Lot", AcadFieldCustomizationDefinition.CText),
                new  OverridePartDefinition(this, "Angle", AcadFieldCustomizationDefinition.Format),
                new  OverridePartDefinition(this, "C3DSizeLabel", "StyleSizeText", AcadFieldCustomizationDefinition.Format),
                new  OverridePartDefinition(this, "Bearing", AcadFieldCustomizationDefinition.FormatOrCText),
                new  OverridePartDefinition(this, "LayerDescription", AcadFieldCustomizationDefinition.Format)
            });
        }

        public override string Name
        {
            get
            {
                return "Lines";
            }
        }

        public override AnchorPoint AnchorPoints
        {
            get
            {
                return AnchorPoint.All;
            }
        }

        public override VertexOptions VertexOptions
        {
            get
            {
                // These four flags are exactly the ones the Vertices branch of GetLocations tests,
                // each adding its own kind of LinearLocation.
                return VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.LineMidPoints | VertexOptions.Interval;
            }
        }

        public override SegmentOptions SegmentOptions
        {
            get
            {
                // Line is the only flag the Segments branch of GetLocations checks, so this is the
                // full set it can act on.
                return SegmentOptions.Line;
            }
        }

        public override FilterFields FilterFields
        {
            get
            {
                // Filtering is limited to layer and layer description, and GetFilterCriteria
                // builds its criteria from the line's layer record alone.
                return FilterFields.Layer | FilterFields.LayerDesc;
            }
        }

        public override ViewType ViewTypes
        {
            get
            {
                return ViewType.All;
            }
        }

        public override FilterCriteria GetFilterCriteria(Database database, Transaction trans, ObjectId id)
        {
            // Both objects are opened read-only through the caller's transaction; the line is
            // needed only to reach its LayerId.
            using (Line line = trans.GetObject<Line>(id, OpenMode.ForRead))
            using (LayerTableRecord layer = trans.GetObject<LayerTableRecord>(line.LayerId, OpenMode.ForRead))
            {
                return new FilterCriteria(layer);
            }
        }

        public override ObjectId GetSelection()
        {
            // Delegates to the base selection, restricted to the Line type.
            return GetSelectionExplicit(typeof(Line));
        }

        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> selectedObjects)
        {
            // The base call keeps only Line handles; the loop below further removes handles whose
            // line has zero length.
            var filtered = GetManualObjectSelectionExplicit(selectedObjects, typeof(Line));
            var returned = new List<Handle>();

            using (var trans = DWG.TransactionManager.StartTransaction())
            {
                foreach (Handle item in filtered)
                {
                    // The return value is not checked; the Null test below is what skips handles
                    // that yield no id.
                    DWG.TryGetObjectId(item, out ObjectId itemId);
                    if (itemId != ObjectId.Null)
                    {
                        if (trans.GetObject<Line>(itemId, OpenMode.ForRead).Length > 0)
                        {
                            returned.Add(item);
                        }
                    }
                }
                // Only reads happen here; committing ends the transaction without any changes to
                // the drawing.
                trans.Commit();
            }

            return returned;
        }

        protected override IEnumerable<ObjectId> GetObjectIds(Database database, Transaction trans)
        {
            // Keeps lines with positive length only. Each id is opened with ObjectId.GetObject,
            // which relies on an active transaction such as trans.
            return GetTypedObjectIds<Line>(trans, database)
                .Where(i => (i.GetObject(OpenMode.ForRead) as Line).Length > 0);
        }

        internal override LocationsInfo GetLocations(Database database, ProcessingInfo processInfo, FilterSettings filterSettings)
        {
            LabelSettings labelSettings = processInfo.LabelSettings;
            AnchorPoint anchorPoint = labelSettings.AnchorPoint;
            // No transaction is started here, so the caller must already have one open. The Select
            // projections below are lazy LINQ, which means lines are opened through trans whenever
            // the sequence handed to LocationsInfo is enumerated.
            Transaction trans = database.TransactionManager.TopTransaction;
            using (var msb = new ModelSpaceBundle(trans, database, OpenMode.ForRead, OpenMode.ForRead))
            {
                // Every Location and LinearLocation receives the long value of its line's sort
                // handle from this model-space table as its third argument.
                var drawOrderTable = trans.GetObject<DrawOrderTable>(msb.ModelSpace.DrawOrderTableId, OpenMode.ForRead);

                try
                {
                    // First the ids that pass the filter settings, then those narrowed by any
                    // manually selected objects.
                    var usedIds = GetObjectIds(database, trans, filterSettings);
                    var idsWithOrder = GetSelectedObjectIds(database, trans, usedIds, filterSettings.ManuallySelectedObjects)
                        .Select(id => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));

                    // Origin and Centroid yield exactly one Location per line, passing 0 as the
                    // last argument. Vertices and Segments yield a list per line, and any other
                    // anchor value falls through to the ArgumentException.
                    if (anchorPoint == AnchorPoint.Origin || anchorPoint == AnchorPoint.Centroid)
                    {
                        Func<Tuple<ObjectId, long>, Location> func;
                        if (anchorPoint == AnchorPoint.Origin)
                        {
                            // Origin anchors the label at the line's start point.
                            func = pair =>
                            {
                                using (var line = trans.GetObject<Line>(pair.Item1, OpenMode.ForRead))
                                {
                                    return new Location(
                                        pair.Item1,
                                        line.StartPoint,
                                        pair.Item2,
                                        anchorPoint,
                                        0
                                    );
                                }
                            };
                        }
                        else
                        {
                            // Centroid anchors the label at the GetCentroid2D result of the line's
                            // geometric extents.
                            func = pair =>
                            {
                                using (var line = trans.GetObject<Line>(pair.Item1, OpenMode.ForRead))
                                {
                                    return new Location(
                                        pair.Item1,
                                        line.GeometricExtents.GetCentroid2D(),
                                        pair.Item2,
                                        anchorPoint,
                                        0
                                    );
                                }
                            };
                        }
                        return new LocationsInfo(idsWithOrder.Select(func));
                    }
                    else if (anchorPoint == AnchorPoint.Vertices || anchorPoint == AnchorPoint.Segments)
                    {
                        Func<Tuple<ObjectId, long>, IEnumerable<LinearLocation>> func;
                        if (anchorPoint == AnchorPoint.Vertices)
                        {
                            // The flags are read once, outside the lambda, and apply to every
                            // line.
                            VertexOptions vertices = processInfo.VertexOptions;

                            func = pair =>
                            {
                                using (var line = trans.GetObject<Line>(pair.Item1, OpenMode.ForRead))
                                {
                                    List<LinearLocation> locations = new List<LinearLocation>();

                                    // Entries are added in a fixed order: begin, midpoint, end,
                                    // then interval stations. Each carries its fraction of the
                                    // length (0, 0.5, 1 or i/length) and the line's own angle.
                                    if (vertices.HasFlag(VertexOptions.BeginOfObject))
                                    {
                                        locations.Add(new LinearLocation(
                                            line.Id,
                                            line.StartPoint,
                                            pair.Item2,
                                            0,
                                            VertexOptions.BeginOfObject,
                                            line.Angle
                                        ));
                                    }

                                    if (vertices.HasFlag(VertexOptions.LineMidPoints))
                                    {
                                        // Half the length measured from the start; a line of
                                        // length 8 gives the point 4 units from StartPoint.
                                        Point3d pos = line.GetPointAtDist(line.Length / 2);
                                        line.GetParameterAtPoint(pos);
                                        locations.Add(new LinearLocation(
                                            line.Id,
                                            pos,
                                            pair.Item2,
                                            0.5,
                                            VertexOptions.LineMidPoints,
                                            line.Angle
                                        ));
                                    }

                                    if (vertices.HasFlag(VertexOptions.EndOfObject))
                                    {
                                        locations.Add(new LinearLocation(
                                            line.Id,
                                            line.EndPoint,
                                            pair.Item2,
                                            1,
                                            VertexOptions.EndOfObject,
                                            line.Angle
                                        ));
                                    }

                                    if (vertices.HasFlag(VertexOptions.Interval))
                                    {
                                        double interval = processInfo.LabelSettings.VertexInterval;
                                        double totalLength = line.Length;
                                        // Stations start one interval in and stop before the full
                                        // length, so the end point is left to EndOfObject. A line
                                        // of length 10 with interval 3 gives stations at 3, 6 and
                                        // 9, with ratios 0.3, 0.6 and 0.9. A line of length 9
                                        // gives only 3 and 6. A VertexInterval of zero or less
                                        // adds none.
                                        for (double i = interval; interval > 0 && i < totalLength; i += interval)
                                        {
                                            // Distance i is measured from StartPoint along the
                                            // line.
                                            Point3d pos = line.GetPointAtDist(i);

                                            locations.Add(new LinearLocation(
                                                line.Id,
                                                pos,
                                                pair.Item2,
                                                i / totalLength,
                                                VertexOptions.Interval,
                                                line.Angle
                                            ));
                                        }
                                    }

                                    return locations;
                                }
                            };
                        }
                        else
                        {
                            // The segment flags are read once and shared by all lines.
                            SegmentOptions segments = processInfo.SegmentOptions;

                            func = pair =>
                            {
                                using (var line = trans.GetObject<Line>(pair.Item1, OpenMode.ForRead))
                                {
                                    // A zero-length line yields an empty list rather than a
                                    // midpoint.
                                    if (line.Length > 0)
                                    {
                                        var results = new List<LinearLocation>();

                                        if (segments.HasFlag(SegmentOptions.Line))
                                        {
                                            // The segment label sits at the midpoint, as in the
                                            // vertex case.
                                            Point3d pos = line.GetPointAtDist(line.Length / 2);
                                            line.GetParameterAtDistance(line.Length / 2);
                                            // The angle is turned by π, so a line at angle 0 gets
                                            // π and one at π/2 gets 3π/2. The result is not
                                            // wrapped back into the 0 to 2π range.
                                            results.Add(new LinearLocation(
                                                line.Id,
                                                pos,
                                                pair.Item2,
                                                0.5,
                                                SegmentOptions.Line,
                                                line.Angle + Math.PI
                                            ));
                                        }

                                        // The list is empty when the Line flag is not set in the
                                        // segment options.
                                        return results;
                                    }
                                    return new List<LinearLocation>();
                                }
                            };
                        }
                        // Flattens the per-line lists into one sequence, keeping the order of the
                        // selected ids and, within each line, the order the entries were added.
                        return new LocationsInfo(idsWithOrder.Select(func).SelectMany(l => l));
                    }
                    // Reached for any anchor point other than Origin, Centroid, Vertices or
                    // Segments.
                    throw new ArgumentException();
                }
                finally
                {
                    // Runs on both the return paths and the throw, releasing the draw order table
                    // that was opened for reading.
                    drawOrderTable?.Dispose();
                }
            }
        }
    }
}
