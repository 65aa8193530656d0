/*
 * Supplies hatch entities to the labeling engine as a data source. It declares which fields a
 * label may override, hands filtering, object listing and manual selection to a shared hatch
 * provider, and works out one anchor location per hatch. GetLocations runs inside the caller's
 * open top transaction. It takes the filtered ids, narrows them to any manual selection and pairs
 * each id with its draw-order sort handle. It then places the anchor either at the hatch centroid
 * or at the hatch pattern origin.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.C3D.Shared.Extension;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Exceptions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Fields;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

using SharedHatchProvider = TELBEZO.C3D.Shared.Classes.Providers.DataSources.HatchProvider;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    /// <summary>
    /// Adapts the DataSourceProvider contract to hatches: the overridden properties advertise its
    /// capabilities, and the methods either delegate to the shared provider or compute locations
    /// locally.
    /// </summary>
    internal class HatchProvider : DataSourceProvider
    {
        /// <summary>
        /// Created once in the constructor and reused by every delegating member, so filter fields,
        /// filter criteria, object ids and manual selection follow the shared hatch logic.
        /// </summary>
        private readonly SharedHatchProvider sharedProvider;
        public HatchProvider()
        {
            sharedProvider = new SharedHatchProvider();
            // Each entry binds a field key to the kind of data it reads: banner, layer, property
            // set, object data or block. Some entries also pass a display caption. The final
            // argument is null for most entries and a string for a few, and that string is passed
            // to OverridePartDefinition.Create exactly as written.
            OverrideFields.AddRange(new List<AcadFieldDefinition>()
            {
                OverridePartDefinition.Create(
                    this,
                    "ACG_PRODID",
                    "Product ID",
                    AcadFieldCustomizationDefinition.Banner,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    Strings.LAYER,
                    AcadFieldCustomizationDefinition.Layer,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "WALKOUT_STATUS",
                    "Walkout Status",
                    AcadFieldCustomizationDefinition.PropertySet,
                    "WO"
                    ),
                OverridePartDefinition.Create(
                    this,
                    "TELBEZO_COMMENT",
                    "Comment",
                    AcadFieldCustomizationDefinition.PropertySet,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "WALKOUT_ID",
                    "WalkOut #",
                    AcadFieldCustomizationDefinition.PropertySet,
                    "WO"
                    ),
                OverridePartDefinition.Create(
                    this,
                    "ACG_LINETYPE",
                    AcadFieldCustomizationDefinition.ObjectData,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "TELBEZO_DESIGN_NOTE",
                    "Design Note",
                    AcadFieldCustomizationDefinition.PropertySet,
                    "DESNOTE"
                    ),
                OverridePartDefinition.Create(
                    this,
                    "TELBEZO_DISPOSITION",
                    "Disposition",
                    AcadFieldCustomizationDefinition.PropertySet,
                    "DISP"
                    ),
                OverridePartDefinition.Create(
                    this,
                    Strings.LABEL,
                    AcadFieldCustomizationDefinition.PropertySet,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "SEGMENT_ID",
                    AcadFieldCustomizationDefinition.PropertySet,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "ACG_RROWID",
                    "ROW ID",
                    AcadFieldCustomizationDefinition.ObjectData,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    Strings.MODEL,
                    AcadFieldCustomizationDefinition.Block,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "CONS_NETWORK",
                    "Construction Type",
                    AcadFieldCustomizationDefinition.PropertySet,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "INTENDED_TUBE_COUNT",
                    "Tube Count",
                    AcadFieldCustomizationDefinition.PropertySet,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "ACG EQUIPMENT",
                    "Equipment Type",
                    AcadFieldCustomizationDefinition.ObjectData,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "ACG_BUILDQTY",
                    "Build Quantity",
                    AcadFieldCustomizationDefinition.ObjectData,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "LINESIZE",
                    "Size",
                    AcadFieldCustomizationDefinition.PropertySet,
                    null
                    ),
                OverridePartDefinition.Create(
                    this,
                    "NETWORK",
                    "Fiber Type",
                    AcadFieldCustomizationDefinition.PropertySet,
                    "ONTNetwork_1 | Conval_X1"
                    )
            });
        }

        public override string Name => Strings.HATCH;

        /// <summary>
        /// Centroid is only the advertised default; GetLocations uses the anchor mode carried in
        /// ProcessingInfo, which may also be Origin.
        /// </summary>
        public override AnchorPoint AnchorPoints => AnchorPoint.Centroid;

        public override FilterFields FilterFields => sharedProvider.FilterFields;

        /// <summary>
        /// A new list is built on every read, so callers that modify it do not affect later reads.
        /// </summary>
        public override List<Type> ObjectTypes => new List<Type>() { typeof(Hatch) };

        /// <summary>
        /// Segment and vertex options are None, so each hatch produces a single location rather
        /// than one per segment or vertex.
        /// </summary>
        public override SegmentOptions SegmentOptions => SegmentOptions.None;

        public override VertexOptions VertexOptions => VertexOptions.None;

        public override ViewType ViewTypes => ViewType.All;

        public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId objectId)
        {
            return sharedProvider.GetFilterCriteria(database, transaction, objectId);
        }

        internal override LocationsInfo GetLocations(Database database, ProcessingInfo processingInfo, FilterSettings filterSettings)
        {
            // Relies on a transaction the caller has already started; with none active
            // TopTransaction is null and the GetObject calls below would fail.
            var Transaction = database.TransactionManager.TopTransaction;
            using (var ModelSpaceBundle = new ModelSpaceBundle(Transaction, database, OpenMode.ForRead, OpenMode.ForRead))
            {
                // The model-space draw order table supplies the sort handle stored with each
                // location, which records the hatch's stacking position.
                using (DrawOrderTable drawOrderTable = Transaction.GetObject(ModelSpaceBundle.ModelSpace.DrawOrderTableId, OpenMode.ForRead) as DrawOrderTable)
                {
                    ObjectId[] array = GetFilteredIds(database, Transaction, filterSettings);
                    // Select is lazy, so GetSortHandle runs during the foreach below; the loop
                    // must stay inside this using block or the table would already be disposed
                    // when the handles are read.
                    IEnumerable<Tuple<ObjectId, long>> source = 
                        FilterManualSelection(database, Transaction, array, filterSettings.ManuallySelectedObjects)
                        .Select((ObjectId id) 
                        => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));

                    var list = new List<Location>();
                    AnchorPoint anchorPoint = processingInfo.AnchorPoint;

                    foreach (var tuple in source)
                    {
                        long item = tuple.Item2;
                        ObjectId item2 = tuple.Item1;
                        using (Hatch hatch = Transaction.GetObject(item2, OpenMode.ForRead) as Hatch)
                        {
                            Point3d position;
                            if (anchorPoint == AnchorPoint.Centroid)
                            {
                                // A true centroid is attempted only for hatches with exactly one
                                // loop. A hatch with an island, for example two loops, skips
                                // straight to the extents-centre fallback.
                                HatchLoop loopAt = hatch.NumberOfLoops == 1 ? hatch.GetLoopAt(0) : null;
                                if (loopAt != null && loopAt.IsPolyline)
                                {
                                    // The temporary polyline is never added to the database and is
                                    // disposed after use; it exists only so GetTrueCentroid can
                                    // measure the loop's area, including arc segments given by
                                    // bulges.
                                    using (var polyline = new Polyline())
                                    {
                                        int num = 0;
                                        // Vertices are appended in loop order at increasing
                                        // indexes 0, 1, 2…, with zero start and end widths because
                                        // width does not affect the centroid.
                                        foreach (object obj in loopAt.Polyline)
                                        {
                                            var bulgeVertex = (BulgeVertex)obj;
                                            polyline.AddVertexAt(num++, bulgeVertex.Vertex, bulgeVertex.Bulge, 0.0, 0.0);
                                        }

                                        position = polyline.GetTrueCentroid(false);
                                    }
                                }
                                else
                                {
                                    // Used for non-polyline loops, such as edge-based boundaries,
                                    // and for hatches with several loops. For extents from (0,0)
                                    // to (10,4) the anchor lands at (5,2), which can fall outside
                                    // a concave shape.
                                    position = hatch.GeometricExtents.GetCenter();
                                }
                            }
                            else if (anchorPoint == AnchorPoint.Origin)
                            {
                                // Origin is the 2D pattern origin, so it is lifted to 3D with Z
                                // set to 0.
                                position = hatch.Origin.ToPoint3d(0.0);
                            }
                            else
                            {
                                // Only Centroid and Origin are handled; any other anchor mode
                                // stops location building for the whole batch.
                                throw new InvalidOperationException();
                            }
                            // The location stores the hatch id, the computed position, the
                            // draw-order sort handle and the anchor mode used, plus a fixed 0.0
                            // passed the same for every hatch.
                            list.Add(
                                new Location(
                                    item2, 
                                    position, 
                                    item, 
                                    anchorPoint, 0.0
                                    )
                                );
                        }
                    }

                    return new LocationsInfo(list);
                }
            }
        }

        /// <summary>
        /// Limits the interactive pick to Hatch entities so the returned id always refers to a
        /// hatch.
        /// </summary>
        public override ObjectId GetSelection()
        {
            return base.GetEntitySelection(new Type[]
            {
                typeof(Hatch)
            });
        }

        /// <summary>
        /// Manual selection filtering is delegated, so handles are accepted or dropped by the
        /// shared provider's rules.
        /// </summary>
        public override List<Handle> GetManualObjectSelection(List<Handle> handles)
        {
            return sharedProvider.GetManualObjectSelection(handles);
        }

        /// <summary>
        /// Object enumeration is delegated to the shared provider, using the transaction the caller
        /// supplies.
        /// </summary>
        public override List<ObjectId> GetObjectIds(Database database, Transaction transaction)
        {
            return sharedProvider.GetObjectIds(database, transaction);
        }

        /// <summary>
        /// Unlike GetSelection, the nested pick passes an empty type array instead of the Hatch
        /// type.
        /// </summary>
        public override ObjectId GetNestedSelection()
        {
            return base.GetNestedEntitySelection(Array.Empty<Type>());
        }
    }
}
