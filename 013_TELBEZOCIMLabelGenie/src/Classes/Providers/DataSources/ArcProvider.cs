/*
 * Supplies AutoCAD Arc entities as a label data source. The constructor registers the arc's label
 * fields. Filter fields, filter criteria, manual selection and object enumeration are passed on to
 * a shared-library ArcProvider. GetLocations merges filtered and manually selected arcs, pairs
 * each with its draw-order sort handle, and maps it to one or more label locations chosen by the
 * configured anchor point. GetLocations reads the database's top transaction, so the caller must
 * have one open.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class ArcProvider : DataSourceProvider
    {
        #region Fields
        /// <summary>
        /// Shared-library provider of the same name; filter fields, filter criteria, manual
        /// selection and object id enumeration are forwarded to it unchanged.
        /// </summary>
        private readonly TELBEZO.C3D.Shared.Classes.Providers.DataSources.ArcProvider _arcProvider;
        #endregion
        public ArcProvider()
        {
            _arcProvider = new TELBEZO.C3D.Shared.Classes.Providers.DataSources.ArcProvider();
            // Appended to the inherited _FieldDefinitions list in the order written. Entries with
            // a second string pass it alongside a display name that differs from it (for example
            // "Arc length" and "ArcLength"); the others pass only the display name.
            _FieldDefinitions.AddRange(new List<AcadFieldDefinition>
            {
                // Order the base fields alphabetically as displayed in the AutoCAD editor.
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Arc length", "ArcLength", AcadFieldCustomizationDefinition.StandardLength),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Area", AcadFieldCustomizationDefinition.StandardArea),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Color", "TrueColor", AcadFieldCustomizationDefinition.StandardText),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "End angle", "EndAngle", AcadFieldCustomizationDefinition.StandardAngle),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Layer", AcadFieldCustomizationDefinition.StandardText),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Linetype", AcadFieldCustomizationDefinition.StandardText),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Linetype scale", AcadFieldCustomizationDefinition.StandardLength),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Lineweight", AcadFieldCustomizationDefinition.StandardShortLength),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Material", AcadFieldCustomizationDefinition.StandardText),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Plot style", "PlotStyleName", AcadFieldCustomizationDefinition.StandardText),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Radius", AcadFieldCustomizationDefinition.StandardLength),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Start angle", "StartAngle", AcadFieldCustomizationDefinition.StandardAngle),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Thickness", AcadFieldCustomizationDefinition.StandardLength),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Total angle", "TotalAngle", AcadFieldCustomizationDefinition.StandardAngle),
                // Fields... Acad intrinsic, no external classes
                OverridePartDefinition.CreateField(this, "Transparency", AcadFieldCustomizationDefinition.StandardText)
            });
        }

        #region Overrides

        public override string Name => "Arcs";

        public override AnchorPoint AnchorPoints => AnchorPoint.All;

        /// <summary>
        /// These four flags are exactly the ones GetLocations checks in Vertices mode; a flag not
        /// listed here gets no handling there.
        /// </summary>
        public override VertexOptions VertexOptions
            => VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.CurveMidPoints | VertexOptions.Interval;

        public override List<Type> ObjectTypes => new List<Type> { typeof(Arc) };

        public override SegmentOptions SegmentOptions => SegmentOptions.Curve;

        public override FilterFields FilterFields => _arcProvider.FilterFields;

        public override ViewType ViewTypes => ViewType.All;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
        {
            return _arcProvider.GetFilterCriteria(db, trans, id);
        }


        /// <summary>
        /// Interactive pick restricted to Arc entities by the base class helper.
        /// </summary>
        public override ObjectId GetSelection()
        {
            return base.GetEntitySelection(typeof(Arc));
        }
        public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
        {
            return _arcProvider.GetManualObjectSelection(selectedObjectHandles);
        }

        public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
        {
            return _arcProvider.GetObjectIds(db, trans);
        }

        /// <summary>
        /// Precondition: processInfo.LabelSettings must be a LabelSettings instance, because the
        /// result of the as-cast is dereferenced on the next line without a null check.
        /// </summary>
        internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
        {
            var settings = processInfo.LabelSettings as LabelSettings;
            var anchorPoint = settings.AnchorPoint;

            // No transaction is started here; every Get call below, including those inside the
            // deferred lambdas, uses this top transaction.
            var trans = db.TransactionManager.TopTransaction;
            // The bundle and the draw order table are disposed when these using blocks end. The
            // LINQ queries built inside them are deferred, so they read drawOrderTable and trans
            // only when enumerated.
            using (var spaceBundle = new ModelSpaceBundle(trans, db))
            using (var drawOrderTable = trans.Get<DrawOrderTable>(spaceBundle.ModelSpace.DrawOrderTableId))
            {
                var ids = base.GetFilteredIds(db, trans, filter);

                // Each id is paired with the long value of its draw-order sort handle, and that
                // value becomes the third argument of every location made for the arc.
                var applicableIds = AddManualSelectionIds(db, trans, ids, filter.ManuallySelectedObjects).Select(
                    id => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));

                // Origin and Centroid give exactly one location per arc. Origin uses the start
                // point. Centroid uses the centroid of the arc's geometric extents, which is a
                // bounding box, not the arc's Center.
                if (anchorPoint == AnchorPoint.Origin || anchorPoint == AnchorPoint.Centroid)
                {
                    Func<Tuple<ObjectId, long>, Location> mapper;
                    if (anchorPoint == AnchorPoint.Origin)
                    {
                        mapper = pair =>
                        {
                            using (var arc = trans.Get<Arc>(pair.Item1))
                            {
                                return new Location(pair.Item1, arc.StartPoint, pair.Item2, anchorPoint);
                            }
                        };
                    }
                    else
                    {
                        mapper = pair =>
                        {
                            using (var arc = trans.Get<Arc>(pair.Item1))
                            {
                                return new Location(pair.Item1, arc.GeometricExtents.GetCentroid(), pair.Item2, anchorPoint);
                            }
                        };
                    }
                    return new LocationsInfo(applicableIds.Select(mapper));
                }
                else if (anchorPoint == AnchorPoint.Vertices || anchorPoint == AnchorPoint.Segments)
                {
                    // Vertices and Segments can give several locations per arc, so each mapper
                    // returns a list and the lists are flattened below.
                    Func<Tuple<ObjectId, long>, IEnumerable<LinearLocation>> mapper;
                    if (anchorPoint == AnchorPoint.Vertices)
                    {
                        var vertices = processInfo.VertexOptions;
                        mapper = pair =>
                        {
                            using (var arc = trans.Get<Arc>(pair.Item1))
                            {
                                var result = new List<LinearLocation>();
                                if (vertices.HasFlag(VertexOptions.BeginOfObject))
                                {
                                    // StartAngle plus a quarter turn is the tangent direction at
                                    // the start of a counterclockwise arc. For example, an arc
                                    // starting at angle 0 gets rotation π/2, pointing along +Y at
                                    // point (r, 0). The 0.0 marks the fraction of length along the
                                    // arc.
                                    result.Add(new LinearLocation(arc.Id, arc.StartPoint, pair.Item2, 0.0, VertexOptions.BeginOfObject, arc.StartAngle + Math.PI / 2));
                                }
                                if (vertices.HasFlag(VertexOptions.CurveMidPoints))
                                {
                                    // The midpoint is taken at half the arc length, so its
                                    // fraction is 0.5 regardless of the angles.
                                    var midPoint = arc.GetPointAtDist(arc.Length / 2.0);
                                    arc.GetParameterAtPoint(midPoint);
                                    result.Add(new LinearLocation(arc.Id, midPoint, pair.Item2, 0.5, VertexOptions.CurveMidPoints, arc.GetRotationAt(midPoint)));
                                }
                                if (vertices.HasFlag(VertexOptions.EndOfObject))
                                {
                                    // Same quarter-turn rule as the start, applied at EndAngle
                                    // with fraction 1.0.
                                    result.Add(new LinearLocation(arc.Id, arc.EndPoint, pair.Item2, 1.0, VertexOptions.EndOfObject, arc.EndAngle + Math.PI / 2));
                                }
                                if (vertices.HasFlag(VertexOptions.Interval))
                                {
                                    // Interval points begin one interval from the start and stop
                                    // strictly before the full length, so the start and end points
                                    // are never repeated here. A non-positive interval yields no
                                    // points. Example: length 25 and interval 10 give points at 10
                                    // and 20, with fractions 0.4 and 0.8.
                                    var dist = processInfo.LabelSettings.VertexInterval;
                                    var totalLength = arc.Length;
                                    // The dist > 0 test sits in the loop condition, which prevents
                                    // an endless loop when the interval is zero or negative.
                                    for (var i = dist; dist > 0 && i < totalLength; i += dist)
                                    {
                                        var pos = arc.GetPointAtDist(i);
                                        result.Add(new LinearLocation(arc.Id, pos, pair.Item2, i / totalLength, VertexOptions.Interval, arc.GetRotationAt(pos)));
                                    }

                                }

                                return result;
                            }
                        };
                    }
                    else
                    {
                        // Only the Curve segment flag is handled; an arc counts as one curved
                        // segment, labelled once at its length midpoint.
                        var segments = processInfo.SegmentOptions;
                        mapper = pair =>
                        {
                            using (var arc = trans.Get<Arc>(pair.Item1))
                            {
                                var result = new List<LinearLocation>();

                                if (segments.HasFlag(SegmentOptions.Curve))
                                {
                                    var midPoint = arc.GetPointAtDist(arc.Length / 2.0);
                                    arc.GetParameterAtPoint(midPoint);
                                    result.Add(new LinearLocation(arc.Id, midPoint, pair.Item2, 0.5, SegmentOptions.Curve, arc.GetRotationAt(midPoint)));
                                }

                                return result;
                            }
                        };
                    }

                    // Flattens the per-arc lists into one sequence. Arcs keep the id order, and
                    // within an arc the order is begin, midpoint, end, then intervals.
                    return new LocationsInfo(applicableIds.Select(mapper)
                        .SelectMany(l => l));
                }
                else
                {
                    // Any other anchor point value reaches here even though AnchorPoints
                    // advertises All, and it raises an ArgumentException with no message.
                    throw new ArgumentException();
                }
            }
        }

        #endregion
        /// <summary>
        /// Nested-entity counterpart of GetSelection, also restricted to Arc by the base class
        /// helper.
        /// </summary>
        public override ObjectId GetNestedSelection()
        {
            return base.GetNestedEntitySelection(typeof(Arc));
        }
    }
}
