/*
 * Supplies arc entities to the labelling framework: it registers the label fields an arc can fill,
 * declares which anchor points, vertex and segment options, filter fields and views apply, and
 * selects arcs from the drawing. Both the automatic and the manual selection paths drop arcs whose
 * Length is zero, so the later GetPointAtDist and angle calls work on a real curve. GetLocations
 * relies on a transaction its caller already opened. It pairs each filtered arc with its
 * draw-order sort handle, then turns each arc into one location for origin or centroid anchoring,
 * or into several linear locations for vertex or segment anchoring.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.ACadTypes.TypeBuilders;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Packages.AnalyticsPackage;
using TELBEZO.CIM.LabelGenie.Packages.SettingsPackage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    /// <summary>
    /// Represents Arc AutoCAD objects
    /// </summary>
    class ArcProvider : DataSourceProvider
    {
        public ArcProvider()
            : base()
        {
            // Registers the fields a label can show for an arc. Entries given a second text pass a
            // description along with the field name and its customization type.
            this.GetAcadFieldDefinition().AddRange(new List<AcadFieldDefinition>()
            {
                OverridePartDefinition.Create(this, "AutoCAD Center X", "AutoCAD Center X: The horizontal coordinate of the center of a region.", AcadFieldCustomizationDefinition.Float),
                OverridePartDefinition.Create(this, "AutoCAD Center Y", AcadFieldCustomizationDefinition.PascalText),
                OverridePartDefinition.Create(this, "AutoCAD Area", "AutoCAD Area: The area of a region.", AcadFieldCustomizationDefinition.Number),
                OverridePartDefinition.Create(this, "AutoCAD Bounding Box Width", "AutoCAD Bounding Box Width: The width of the smallest rectangle which just fits to the outside of the region.", AcadFieldCustomizationDefinition.String),
                OverridePartDefinition.Create(this, "AutoCAD Bounding Box Height", AcadFieldCustomizationDefinition.Number),
                OverridePartDefinition.Create(this, "AutoCAD Bounding Box Rotation", AcadFieldCustomizationDefinition.Number),
                OverridePartDefinition.Create(this, "AutoCAD Bounding Box Area", AcadFieldCustomizationDefinition.Float),
                OverridePartDefinition.Create(this, "AutoCAD Arc Angle", AcadFieldCustomizationDefinition.Angle),
                OverridePartDefinition.Create(this, "AutoCAD Arc Length", AcadFieldCustomizationDefinition.Number),
                OverridePartDefinition.Create(this, "AutoCAD Arc Chord", "AutoCAD Arc Chord: The distance in real units between the start and end of the arc.", AcadFieldCustomizationDefinition.Number),
                OverridePartDefinition.Create(this, "AutoCAD Area", AcadFieldCustomizationDefinition.Float),
                OverridePartDefinition.Create(this, "AutoCAD Perimeter", "AutoCAD Perimeter: The continuous linear distance of the region.", AcadFieldCustomizationDefinition.String),
                OverridePartDefinition.Create(this, "AutoCAD Style Name", AcadFieldCustomizationDefinition.Float),
                OverridePartDefinition.Create(this, "AutoCAD Text", "AutoCAD Text: The AutoCAD text of the region.", AcadFieldCustomizationDefinition.String),
                OverridePartDefinition.Create(this, "AutoCAD Radius", AcadFieldCustomizationDefinition.Number),
            });
        }

        public override string Name
        {
            get
            {
                return "Arc";
            }
        }

        public override AnchorPoint AnchorPoints
        {
            get
            {
                // Advertises every anchor point, but GetLocations handles only Origin, Centroid,
                // Vertices and Segments and throws for any other value.
                return AnchorPoint.All;
            }
        }

        public override VertexOptions VertexOptions
        {
            get
            {
                // These four flags are the ones the Vertices branch of GetLocations tests on the
                // processing options.
                return VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.CurveMidPoints | VertexOptions.Interval;
            }
        }

        public override SegmentOptions SegmentOptions
        {
            get
            {
                // Curve is the only segment option, and the Segments branch uses it to put one
                // label at the arc's midpoint.
                return SegmentOptions.Curve;
            }
        }

        public override FilterFields FilterFields
        {
            get
            {
                // Layer and layer description match GetFilterCriteria, which builds its criteria
                // from the arc's layer record alone.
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

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId arcId)
        {
            // The arc is opened only to reach its LayerId; no arc property goes into the criteria.
            using (Arc arc = trans.GetObject<Arc>(arcId, OpenMode.ForRead))
            using (LayerTableRecord arcLayer = trans.GetObject<LayerTableRecord>(arc.LayerId, OpenMode.ForRead))
                return new FilterCriteria(arcLayer);
        }

        public override ObjectId GetSelection()
        {
            // Restricts interactive picking to Arc entities.
            return base.GetSelection(typeof(Arc));
        }

        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> handles)
        {
            // The base call narrows the handles to arcs; the loop below then drops arcs of zero
            // length.
            IEnumerable<Handle> preHandles = base.GetManualObjectSelection(handles, typeof(Arc));
            List<Handle> postHandles = new List<Handle>();

            // Opens its own transaction on the active document to read each arc; only reads
            // happen, and Commit ends it.
            using (Transaction trans = DataSourceProvider.Document.TransactionManager.StartTransaction())
            {
                foreach (Handle handle in preHandles)
                {
                    ObjectId id;
                    DataSourceProvider.Document.TryGetObjectId(handle, out id); //does not care if returns false, id will be equal to Null

                    // A handle that does not resolve leaves id as Null and is skipped. An arc with
                    // Length 0 is dropped, matching GetObjectIds.
                    if (id != ObjectId.Null && trans.GetObject<Arc>(id, OpenMode.ForRead).Length > 0)
                    {
                        postHandles.Add(handle);
                    }
                }

                trans.Commit();
            }
            
            // Kept handles stay in the order the base selection returned them.
            return postHandles;
        }

        protected override IEnumerable<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            // ObjectId.GetObject opens each arc through the database's top transaction, not
            // through the trans argument. Zero-length arcs are excluded so that no location is
            // built on them.
            return base.GetObjectIds<Arc>(trans, db).Where(i => (i.GetObject(OpenMode.ForRead) as Arc).Length > 0);
        }

        internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
        {
            LabelSettings labelSettings = processInfo.LabelSettings;
            AnchorPoint anchorPoint = labelSettings.AnchorPoint;
            // TopTransaction is whatever transaction the caller has open. The selectors below open
            // arcs through it, so it must still be open while the locations are enumerated.
            Transaction trans = db.TransactionManager.TopTransaction;

            using (ModelSpaceBundle mSpaceBundle = new ModelSpaceBundle(trans, db))
            using (DrawOrderTable drawOrderTable = trans.GetObject<DrawOrderTable>(mSpaceBundle.ModelSpace.DrawOrderTableId, OpenMode.ForRead))
            {
                ObjectId[] ids = base.GetObjectIds(db, trans, filter);
                // Each arc that passes the filter, or was picked by hand, is paired with the value
                // of its draw-order sort handle. That value is passed into every location built
                // for the arc.
                IEnumerable<Tuple<ObjectId, long>> groups =
                    FilterObjects(db, trans, ids, filter.ManuallySelectedObjects)
                    .Select(id => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));

                if (anchorPoint == AnchorPoint.Origin || anchorPoint == AnchorPoint.Centroid)
                {
                    Func<Tuple<ObjectId, long>, Location> selector;

                    if (anchorPoint == AnchorPoint.Origin)
                    {
                        selector = pair =>
                        {
                            using (Arc arc = trans.GetObject<Arc>(pair.Item1, OpenMode.ForRead))
                            {
                                // Origin anchors the label at the arc's start point.
                                return new Location(pair.Item1, arc.StartPoint, pair.Item2, anchorPoint);
                            }
                        };
                    }
                    else
                    {
                        selector = pair =>
                        {
                            using (Arc arc = trans.GetObject<Arc>(pair.Item1, OpenMode.ForRead))
                            {
                                // an easy way to get the center, without resorting to bulge is to get the center from the bounding box
                                return new Location(pair.Item1, arc.GeometricExtents.GetCenter(), pair.Item2, anchorPoint);
                            }
                        };
                    }

                    // Origin and Centroid give exactly one location per arc.
                    return new LocationsInfo(groups.Select(selector));
                }

                if (anchorPoint == AnchorPoint.Vertices || anchorPoint == AnchorPoint.Segments)
                {
                    return new LocationsInfo(groups.SelectMany(pair =>
                    {
                        using (Arc arc = trans.GetObject<Arc>(pair.Item1, OpenMode.ForRead))
                        {
                            // Points are added in flag order: begin, curve midpoint, end, then
                            // interval points. The list is therefore not sorted by distance along
                            // the arc.
                            IList<LinearLocation> points = new List<LinearLocation>();

                            if (anchorPoint == AnchorPoint.Vertices)
                            {
                                VertexOptions vertices = processInfo.VertexOptions;

                                // The arc runs counterclockwise, so the tangent at its start is
                                // the start angle plus a quarter turn. For example, StartAngle 0
                                // gives 1.5708 radians, pointing along +Y. The fraction 0 marks
                                // the start.
                                if (vertices.HasFlag(VertexOptions.BeginOfObject))
                                    points.Add(new LinearLocation(arc.Id, arc.StartPoint, pair.Item2, 0, VertexOptions.BeginOfObject, arc.StartAngle + (Math.PI / 2.0)));
                                if (vertices.HasFlag(VertexOptions.CurveMidPoints))
                                {
                                    // Half the arc length gives the point midway along the curve,
                                    // stored with fraction 0.5.
                                    Point3d middlePoint = arc.GetPointAtDist(arc.Length / 2.0);

                                    arc.GetParameterAtPoint(middlePoint);
                                    points.Add(new LinearLocation(arc.Id, middlePoint, pair.Item2, 0.5, VertexOptions.CurveMidPoints, arc.GetVertexAngleAtPoint(middlePoint)));
                                }
                                if (vertices.HasFlag(VertexOptions.EndOfObject))
                                    points.Add(new LinearLocation(arc.Id, arc.EndPoint, pair.Item2, 1, VertexOptions.EndOfObject, arc.EndAngle + (Math.PI / 2.0)));
                                if (vertices.HasFlag(VertexOptions.Interval))
                                {
                                    double interval = processInfo.LabelSettings.VertexInterval;
                                    double length = arc.Length;

                                    // Places points every interval along the arc, excluding both
                                    // ends. For example, length 10 and interval 3 give points at
                                    // 3, 6 and 9, with fractions 0.3, 0.6 and 0.9. An interval of
                                    // zero or less adds nothing, and the interval > 0 test stops
                                    // the loop from running forever.
                                    for (double i = interval; interval > 0 && i < length; i += interval)
                                    {
                                        Point3d pointAtDist = arc.GetPointAtDist(i);
                                        points.Add(new LinearLocation(arc.Id, pointAtDist, pair.Item2, (i / length), VertexOptions.Interval, arc.GetVertexAngleAtPoint(pointAtDist)));
                                    }
                                }
                            }
                            else
                            {
                                SegmentOptions segments = processInfo.SegmentOptions;

                                if (segments.HasFlag(SegmentOptions.Curve))
                                {
                                    // Same midpoint and fraction as the CurveMidPoints vertex, but
                                    // tagged with SegmentOptions.Curve.
                                    Point3d middlePoint = arc.GetPointAtDist(arc.Length / 2.0);

                                    arc.GetParameterAtPoint(middlePoint);
                                    points.Add(new LinearLocation(arc.Id, middlePoint, pair.Item2, 0.5, SegmentOptions.Curve, arc.GetVertexAngleAtPoint(middlePoint)));
                                }
                            }

                            // An arc with no matching flags contributes an empty list, so it
                            // yields no locations.
                            return points;
                        }
                    }).Select(l => l)); //this select weirdness fixes a compile bug
                }

                // Reached for any anchor point other than the four handled above.
                throw new System.ArgumentException();
            }
        }
    }
}
