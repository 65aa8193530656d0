/*
 * Supplies label data for AutoCAD hatch entities in model space. The constructor registers the
 * fields a label can show, and GetFilterCriteria reports each hatch's layer and pattern name for
 * filtering. GetLocations combines the filtered ids from GetObjects with any manually chosen
 * objects, pairs each id with its draw-order sort handle, and opens each hatch to compute one
 * anchor point. GetObjectIds gathers model-space ids whose runtime class is Hatch or derives from
 * it. GetLocations reads everything through the database's top transaction, so one must already be
 * open when it is called.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.Extension;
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

using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    /// <summary>
    /// Data source for hatches, with centroid as the only advertised anchor and no segment or
    /// vertex options.
    /// </summary>
    internal class HatchProvider : DataSourceProvider
    {
        #region Constructors

        /// <summary>
        /// Registers the hatch fields once per provider instance, appending them to the inherited
        /// DataSourceHelperDefinitions list.
        /// </summary>
        public HatchProvider()
        {
            // Each entry gives a display name, an optional description, a customization kind and
            // optional comments. The three-argument calls (Length, PatternScale, Handle,
            // ObjectType, Color) pass no description. Area2, Number and MObjectAciColor mark the
            // fields that get that customization; the rest use None.
            this.DataSourceHelperDefinitions.AddRange(new List<AcadFieldDefinition>()
                                                      {
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_CalculatedArea_DisplayName,
                                                                                             LabelGenieLanguage.Iso_CalculatedArea_Description,
                                                                                             AcadFieldCustomizationDefinition.Area2, null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_Length_DisplayName,
                                                                                             AcadFieldCustomizationDefinition.Length, null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_HatchPattern_DisplayName,
                                                                                             LabelGenieLanguage.Iso_HatchPattern_Description,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             LabelGenieLanguage.Iso_HatchPattern_Comments),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_Layer_DisplayName,
                                                                                             LabelGenieLanguage.Iso_Layer_Description,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_HatchPatternType_DisplayName,
                                                                                             LabelGenieLanguage.Iso_HatchPatternType_Description,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             LabelGenieLanguage.Iso_HatchPattern_Comments),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_PatternScale_DisplayName,
                                                                                             AcadFieldCustomizationDefinition.Number,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_HatchStyle_DisplayName,
                                                                                             LabelGenieLanguage.Iso_HatchStyle_Description,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             LabelGenieLanguage.Iso_HatchStyle_Comments),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_Associative_DisplayName,
                                                                                             LabelGenieLanguage.Iso_Associative_Description,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             LabelGenieLanguage.Iso_Associative_Comments),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_Handle_DisplayName,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_ObjectType_DisplayName,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_LinetypeScale_DisplayName,
                                                                                             LabelGenieLanguage.Iso_LinetypeScale_Description,
                                                                                             AcadFieldCustomizationDefinition.Number,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_Color_DisplayName,
                                                                                             AcadFieldCustomizationDefinition.MObjectAciColor,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_LayerDescription_DisplayName,
                                                                                             LabelGenieLanguage.Iso_LayerDescription_Description,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_Linetype_DisplayName,
                                                                                             LabelGenieLanguage.Iso_Linetype_Description,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_Lineweight_DisplayName,
                                                                                             LabelGenieLanguage.Iso_Lineweight_Description,
                                                                                             AcadFieldCustomizationDefinition.Number,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_PatternAngle_DisplayName,
                                                                                             LabelGenieLanguage.Iso_PatternAngle_Description,
                                                                                             AcadFieldCustomizationDefinition.Number,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_ObjectId_DisplayName,
                                                                                             LabelGenieLanguage.Iso_ObjectId_Description,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             null),
                                                          this.NewDataSourceHelperDefinition(LabelGenieLanguage.Iso_Transparency_DisplayName,
                                                                                             LabelGenieLanguage.Iso_Transparency_Description,
                                                                                             AcadFieldCustomizationDefinition.None,
                                                                                             LabelGenieLanguage.Iso_Transparency_Comments),
                                                      }
            );
        }
        #endregion
        #region Overrides

        public override string Name => "Hatch";
        public override AnchorPoint AnchorPoints => AnchorPoint.Centroid;
        /// <summary>
        /// Flags combine with bitwise OR; GetFilterCriteria fills matching data: layer details from
        /// the layer table record and the hatch pattern name.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc | FilterFields.HatchPattern;
        public override SegmentOptions SegmentOptions => SegmentOptions.None;
        public override VertexOptions VertexOptions => VertexOptions.None;
        public override ViewType ViewTypes => ViewType.All;
        /// <summary>
        /// Opens the hatch, then its layer table record through the same transaction, and builds
        /// the criteria from the layer record before both are disposed by the using blocks.
        /// </summary>
        public override FilterCriteria GetFilterCriteria(Database dbContext, Transaction tranContext, ObjectId id)
        {
            using (var entity = tranContext.GetGenericEntity<Hatch>(id))
            using (var layerTableRecord = tranContext.GetGenericEntity<LayerTableRecord>(entity.LayerId))
                return new FilterCriteria(layerTableRecord) {HatchPattern = entity.PatternName};
        }

        /// <summary>
        /// Returns one Location per hatch that passes the filter or was picked manually, placed at
        /// the anchor requested in processingInfo.
        /// </summary>
        internal override LocationsInfo GetLocations(Database dbContext, ProcessingInfo processingInfo, FilterSettings filterSettings)
        {
            // Uses whatever transaction is already on top of the stack rather than starting one,
            // so the caller controls commit or abort.
            var tranContext = dbContext.TransactionManager.TopTransaction;

            using (var msBundle = new ModelSpaceBundle(tranContext, dbContext))
            using (var drawOrderTable = tranContext.GetGenericEntity<DrawOrderTable>(msBundle.ModelSpace.DrawOrderTableId, OpenMode.ForRead))
            {
                var selectedIds = GetObjects(dbContext, tranContext, filterSettings);

                // No ordering happens here; each id is only paired with the long value of its sort
                // handle. The query is deferred, so GetSortHandle runs inside the foreach below,
                // while drawOrderTable is still open.
                var sortedValueIds = ApplyManualSelection(dbContext, tranContext, selectedIds, filterSettings.ManuallySelectedObjects)
                    .Select(id => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));

                var locations = new List<Location>();

                // Read once; every hatch in this call uses the same anchor kind.
                var anchorPoint = processingInfo.AnchorPoint;

                foreach (var valueId in sortedValueIds)
                {
                    long sortKey = valueId.Item2;
                    ObjectId id = valueId.Item1;

                    using (var hatch = tranContext.GetGenericEntity<Hatch>(id))
                    {
                        Point3d location;

                        if (anchorPoint == AnchorPoint.Centroid)
                        {
                            // Only a hatch with exactly one loop can use the polyline centroid. A
                            // hatch with two or more loops, such as an outer boundary with an
                            // island, falls back to the centre of its geometric extents.
                            if (hatch.NumberOfLoops is 1)
                            {
                                // Index 0 is the single loop confirmed above.
                                var loop = hatch.GetLoopAt(0);

                                // Loops made of separate curves instead of polyline vertices also
                                // fall back to the extents centre.
                                if (loop.IsPolyline)
                                {
                                    // A temporary Polyline, not added to the database, is built
                                    // only so GetTrueCentroid can be called on it; the using block
                                    // disposes it.
                                    using (var pl = new Polyline())
                                    {
                                        // Vertex index for AddVertexAt; it grows 0, 1, 2, … so
                                        // each vertex is appended after the previous one and loop
                                        // order is kept.
                                        int i = 0;

                                        // The bulge is copied so arc segments of the loop stay
                                        // arcs; start and end widths are zero.
                                        foreach (BulgeVertex bv in loop.Polyline)
                                            pl.AddVertexAt(i++, bv.Vertex, bv.Bulge, 0.0, 0.0);

                                        location = pl.GetTrueCentroid();
                                    }
                                }
                                else location = hatch.GeometricExtents.GetCenter();
                            }
                            else location = hatch.GeometricExtents.GetCenter();
                        }
                        else if (anchorPoint == AnchorPoint.Origin)
                            location = hatch.Origin.GetPoint3dFromPoint2d();
                        else throw new InvalidOperationException();

                        // The anchor kind is stored with the point so consumers know how it was
                        // derived.
                        locations.Add(new Location(id, location, sortKey, anchorPoint));
                    }
                }

                return new LocationsInfo(locations);
            }
        }

        /// <summary>
        /// Restricts interactive selection to Hatch objects through the base helper.
        /// </summary>
        public override ObjectId GetSelection()
        {
            return this.GetSelection(new[] {typeof(Hatch)});
        }
        /// <summary>
        /// Passes the stored handles to the base helper with Hatch as the only allowed type.
        /// </summary>
        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> handles)
        {
            return this.GetManualObjectSelection(handles, new[] {typeof(Hatch)});
        }
        #endregion
        #region Methods

        /// <summary>
        /// Scans every entity in model space but opens none of them; the type test uses the class
        /// stored on each ObjectId.
        /// </summary>
        protected override IEnumerable<ObjectId> GetObjectIds(Database dbContext, Transaction tranContext)
        {
            using (var msBundle = tranContext.GetModelSpaceBundle(dbContext))
            {
                var objectIds = msBundle.ModelSpace.Cast<ObjectId>();

                // The RXClass for Hatch is looked up once, outside the per-id filter.
                var rxClass = RXObject.GetClass(typeof(Hatch));

                // IsDerivedFrom also accepts classes derived from Hatch. ToList materializes the
                // result before the model-space bundle is disposed, so callers never enumerate a
                // closed block table record.
                return objectIds.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
            }
        }
        #endregion
    }
}
