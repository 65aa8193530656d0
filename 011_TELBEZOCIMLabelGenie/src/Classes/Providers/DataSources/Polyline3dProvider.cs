/*
 * Offers the 3D polylines in model space as a labeling data source. The constructor registers
 * which label parts can be overridden and how each is customized. The properties report the
 * anchor, segment, vertex, filter and view options this source supports. Interactive selection is
 * done with Polyline3d as the type, while handle-based selection and model-space enumeration keep
 * only Polyline3d entities whose Length is greater than zero. Computing locations is handed to
 * GeometryExtensions.GetLocationsFromPolyline3d inside the current top transaction, and filter
 * criteria come from the entity's layer record.
 */
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Constants;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using JetBrains.Annotations;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class Polyline3dProvider : DataSourceProvider
    {
        public Polyline3dProvider()
        {
            // Fourteen part definitions are registered. Station, XCoord, Radius, YCoord, Length
            // and Area also take a second category, their TO variant. Diameter and Radius also get
            // a display name that joins the resource name with the chord-length label.
            AcadFieldDefinitions.AddRange(new List<AcadFieldDefinition>
            {
                OverridePartDefinition.Create(this, Categories.Diameter, AcadFieldCustomizationDefinition.Lengths, $"{Resource.NameDiameter} {LabelAssignmentConstants.MAIN_PROPERTY_CHORD_LENGTH_LABEL}"),
                OverridePartDefinition.Create(this, Categories.Station, Categories.StationTO, AcadFieldCustomizationDefinition.Lengths),
                OverridePartDefinition.Create(this, Categories.Easting, AcadFieldCustomizationDefinition.Coordinates),
                OverridePartDefinition.Create(this, Categories.XCoord, Categories.XCoordTO, AcadFieldCustomizationDefinition.Coordinates),
                OverridePartDefinition.Create(this, Categories.Point, AcadFieldCustomizationDefinition.Lengths),
                OverridePartDefinition.Create(this, Categories.Northing, AcadFieldCustomizationDefinition.Coordinates),
                OverridePartDefinition.Create(this, Categories.Offset, AcadFieldCustomizationDefinition.Lengths),
                OverridePartDefinition.Create(this, Categories.Radius, Categories.RadiusTO, AcadFieldCustomizationDefinition.Lengths, $"{Resource.NameRadius} {LabelAssignmentConstants.MAIN_PROPERTY_CHORD_LENGTH_LABEL}"),
                OverridePartDefinition.Create(this, Categories.YCoord, Categories.YCoordTO, AcadFieldCustomizationDefinition.Coordinates),
                OverridePartDefinition.Create(this, Categories.Angle, AcadFieldCustomizationDefinition.Bearings),
                OverridePartDefinition.Create(this, Categories.Circumference, AcadFieldCustomizationDefinition.Lengths),
                OverridePartDefinition.Create(this, Categories.Length, Categories.LengthTO, AcadFieldCustomizationDefinition.Lengths),
                OverridePartDefinition.Create(this, Categories.ZCoord, AcadFieldCustomizationDefinition.Coordinates),
                OverridePartDefinition.Create(this, Categories.Area, Categories.AreaTO, AcadFieldCustomizationDefinition.Lengths),
            });
        }

        public override string Name => $"{Resource.AcadSource_3D_Line_Name}(s)";
        public override AnchorPoint AnchorPoints => AnchorPoint.All;
        public override SegmentOptions SegmentOptions => SegmentOptions.Line;
        public override VertexOptions VertexOptions => VertexOptions.PointOfIntersection | VertexOptions.ThroughPoints | VertexOptions.BeginOfObject | VertexOptions.EndOfObject | VertexOptions.LineMidPoints | VertexOptions.Interval;
        /// <summary>
        /// Filtering is offered only by layer and layer description, which fits the layer-only
        /// FilterCriteria built in GetFilterCriteria.
        /// </summary>
        public override FilterFields FilterFields => FilterFields.Layer | FilterFields.LayerDesc;
        public override ViewType ViewTypes => ViewType.All;

        [UsedImplicitly]
        public override FilterCriteria GetFilterCriteria(Database database, Transaction transaction, ObjectId entityId)
        {
            // The entity and its layer record are both opened read-only and disposed when the
            // using blocks end. The criteria is built while the layer record is still open.
            using (Polyline3d runtimeEntity = transaction.Retrieve<Polyline3d>(entityId, OpenMode.ForRead))
            using (LayerTableRecord layer = transaction.Retrieve<LayerTableRecord>(runtimeEntity.LayerId, OpenMode.ForRead))
                return new FilterCriteria(layer);
        }

        internal override LocationsInfo GetLocations(Database database, ProcessingInfo info, FilterSettings filter)
        {
            // No transaction is started here; the existing top transaction is used, so the caller
            // must already have one open when it calls GetLocations.
            Transaction transaction = database.TransactionManager.TopTransaction;
            return GeometryExtensions.GetLocationsFromPolyline3d(database, transaction, info.LabelSettings, filter, this);
        }

        public override ObjectId GetSelection() => PromptSelection(typeof(Polyline3d));

        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> selection)
        {
            // The base helper first narrows the handles to Polyline3d. Each survivor is then
            // checked again below against the drawing.
            IEnumerable<Handle> annotations = GetManualSelectionHandles(selection, typeof(Polyline3d));
            var returnItem = new List<Handle>();
            // This method opens its own transaction on the shared static Database. It is committed
            // once the loop ends, although the loop only reads.
            using (Transaction transaction = DataSourceProvider.Database.TransactionManager.StartTransaction())
            {
                foreach (Handle item in annotations)
                {
                    DataSourceProvider.Database.TryGetObjectId(item, out ObjectId id);
                    // Checking id against ObjectId.Null skips handles that could not be resolved
                    // before anything is opened. Polylines whose Length is zero are left out of
                    // the result.
                    if (id != ObjectId.Null && transaction.Retrieve<Polyline3d>(id, OpenMode.ForRead).Length > 0)
                    {
                        returnItem.Add(item);
                    }
                }
                transaction.Commit();
            }
            return returnItem;
        }

        protected override IEnumerable<ObjectId> GetObjectIds(Database database, Transaction transaction)
        {
            using (ModelSpaceBundle bundle = transaction.GetModelSpace(database, OpenMode.ForRead, OpenMode.ForRead))
            {
                IEnumerable<ObjectId> items = bundle.ModelSpace.Cast<ObjectId>();
                // Comparing ObjectClass with rxClass filters by runtime class without opening
                // entities. Only matching ids are opened to read their Length.
                RXClass rxClass = RXObject.GetClass(typeof(Polyline3d));
                // ToList evaluates the query at once, while the model-space bundle is still open.
                // A deferred query would open objects only after the using block has disposed the
                // bundle.
                return items.Where(id => id.ObjectClass.Equals(rxClass) && (id.GetObject(OpenMode.ForRead) as Polyline3d).Length > 0).ToList();
            }
        }
    }
}
