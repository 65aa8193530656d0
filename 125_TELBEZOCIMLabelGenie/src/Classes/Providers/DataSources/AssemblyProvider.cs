/*
 * Builds label data for Civil 3D assembly objects. The constructor registers the label fields this
 * source offers. Filter fields, filter criteria, manual selection and object id lookup are passed
 * on to a shared assembly provider from the common library. GetLocations runs the filter, adds
 * manually selected objects, and turns each assembly into a Location. Each Location carries the
 * assembly's position, its model-space draw order and a rotation taken from its direction at
 * parameter 0.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.C3D.Shared.Interfaces;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using CIM_ACAD_Shared = TELBEZO.C3D.Shared.Classes.Providers.DataSources.AssemblyProvider;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
	class AssemblyProvider : DataSourceProvider
    {
        /// <summary>
        /// Shared provider that handles the filtering and object lookup. It is created once in the
        /// constructor and kept for the provider's lifetime.
        /// </summary>
        private readonly CIM_ACAD_Shared ACADProvider;

        public AssemblyProvider()
        {
            ACADProvider = new CIM_ACAD_Shared();

            // Each entry binds a field name to how its value is formatted. Stationing uses station
            // formatting and StationingAngle uses angle formatting. Elevation is the only field
            // given a unit conversion.
            AcadFieldDefinitions.AddRange(new List<AcadFieldDefinition>
            {
                OverridePartDefinition.CreateDefinition(this, Name_FieldProps.Name, Name_FieldProps.Description, AcadFieldCustomizationDefinition.Text ),
                OverridePartDefinition.CreateDefinition(this, PartsMap_FieldProps.Name, PartsMap_FieldProps.Description, AcadFieldCustomizationDefinition.Text),
                OverridePartDefinition.CreateDefinition(this, DesignName_FieldProps.Name, AcadFieldCustomizationDefinition.Text),
                OverridePartDefinition.CreateDefinition(this, Description_FieldProps.Name, AcadFieldCustomizationDefinition.Text),
                OverridePartDefinition.CreateDefinition(this, GUID_FieldProps.Name, AcadFieldCustomizationDefinition.Text),
                OverridePartDefinition.CreateDefinition(this, Stationing_FieldProps.Name, Stationing_FieldProps.Description, AcadFieldCustomizationDefinition.Station),
                OverridePartDefinition.CreateDefinition(this, StationingAngle_FieldProps.Name, AcadFieldCustomizationDefinition.Angle),
                OverridePartDefinition.CreateDefinition(this, ObjectId_FieldProps.Name, AcadFieldCustomizationDefinition.Text),
                OverridePartDefinition.CreateDefinition(this, Length_FieldProps.Name, Length_FieldProps.Description, AcadFieldCustomizationDefinition.Text),
                OverridePartDefinition.CreateDefinition(this, Elevation_FieldProps.Name, Elevation_FieldProps.Description, AcadFieldCustomizationDefinition.Text, Unit_FieldProps.UnitConversion),
                OverridePartDefinition.CreateDefinition(this, Area_FieldProps.Name, Area_FieldProps.Description, AcadFieldCustomizationDefinition.Text)
            });
        }

        public override string Name => "Assembly";

        public override AnchorPoint AnchorPoints => AnchorPoint.Origin;

        public override FilterFields FilterFields { get => ACADProvider.FilterFields; }
        /// <summary>
        /// Interactive selection and filtering only consider this one Civil 3D type.
        /// </summary>
        public override List<Type> ObjectTypes { get => new List<Type> { typeof(Assembly) }; }

        public override FilterCriteria GetFilterCriteria(Database database, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, ObjectId objectId)
        {
            return ACADProvider.GetFilterCriteria(database, transaction, objectId);
        }

        internal override LocationsInfo GetLocations(Database database, ProcessingInfo ProcessingInfo, FilterSettings FilterSettings)
        {
            // Uses the caller's open top transaction and does not commit it, so a transaction must
            // already be active.
            var transaction = database.TransactionManager.TopTransaction;

            // Model space is opened read-only, only to reach its draw order table.
            using (var bundle = new ModelSpaceBundle(transaction, database, OpenMode.ForRead, OpenMode.ForRead))
            {
                using(var drawOrderTable = transaction.GetObject<DrawOrderTable>(bundle.ModelSpace.DrawOrderTableId, OpenMode.ForRead))
                {
                    var filteredIds = GetFilteredIds(database, transaction, FilterSettings);
                    // Filtered ids and manual selections are merged first. Each id is then paired
                    // with its draw-order sort handle value so labels can follow drawing order.
                    var ids = IncludeManuallySelectedObjects(database, transaction, filteredIds, FilterSettings.ManuallySelectedObjects).Select(id => (id, drawOrderTable.GetSortHandle(id).Value)).ToList();
                    var locations = new List<Location>();

                    foreach (var (id, drawOrder) in ids)
                    {
                        using (var assembly = transaction.GetObject<Assembly>(id, OpenMode.ForRead))
                        {
                            // The rotation is the negated unsigned angle between the tangent at
                            // parameter 0 and the world X axis. For a tangent along +Y, GetAngleTo
                            // gives π/2, so the rotation is -π/2. A tangent along -Y also gives
                            // -π/2, because the angle has no sign.
                            locations.Add(new Location(id, assembly.Location, drawOrder, AnchorPoint.Origin, -((Curve)(object)assembly).GetFirstDerivative(0).GetAngleTo(Vector3d.XAxis)));
                        }
                    }

                    return new LocationsInfo(locations);
                }
            }
        }

        /// <summary>
        /// Prompts for a single entity, accepting only assemblies.
        /// </summary>
        public override ObjectId GetSelection()
        {
            return GetEntitySelection(typeof(Assembly));
        }
        public override List<Handle> GetManualObjectSelection(List<Handle> manuallyAddedObjects)
        {
            return ACADProvider.GetManualObjectSelection(manuallyAddedObjects);
        }

        public override List<ObjectId> GetObjectIds(Database database, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
            return ACADProvider.GetObjectIds(database, transaction);
        }

        /// <summary>
        /// Same as GetSelection, but lets the user pick an assembly nested inside another entity.
        /// </summary>
        public override ObjectId GetNestedSelection()
        {
            return GetNestedEntitySelection(typeof(Assembly));
        }
    }
}
