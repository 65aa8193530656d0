/*
 * Supplies Civil 3D assemblies as a label data source: it registers the override fields an
 * assembly offers, builds filter criteria from an assembly and its layer, and turns matching
 * model-space assemblies into label locations. GetObjectIds finds assemblies in model space by
 * runtime class. GetLocations takes the filtered ids plus any manually selected objects, attaches
 * draw-order sort handles, and anchors each label at the assembly's location. All reads go through
 * the caller's transaction, and GetLocations relies on the database's top transaction, so one must
 * already be open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using Assembly = Autodesk.Civil.DatabaseServices.Assembly;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using LayerTableRecord = Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    internal class AssemblyProvider : DataSourceProvider
    {
        public AssemblyProvider()
        {
            // Each entry is created against this provider instance; only the Station entry passes
            // an extra trailing argument, here "Default".
            this.SupportedOverrides.AddRange(new List<AcadFieldDefinition>
            {
                OverridePartDefinition.Create(this, "Description", "Sets the name of the label to the Assembly's description",
                    AcadFieldCustomizationDefinition.EditableDefault),
                OverridePartDefinition.Create(this, "Name", "Sets the name of the label to the Assembly's name",
                    AcadFieldCustomizationDefinition.EditableDefault),
                OverridePartDefinition.Create(this, "Layer", AcadFieldCustomizationDefinition.EditableDefault),
                OverridePartDefinition.Create(this, "LayerDescription", AcadFieldCustomizationDefinition.EditableDefault),
                OverridePartDefinition.Create(this, "ObjectStyle", AcadFieldCustomizationDefinition.EditableDefault),
                OverridePartDefinition.Create(this, "SiteName", "Sets the name of the label to the Assembly's Site's name", AcadFieldCustomizationDefinition.Editable),
                OverridePartDefinition.Create(this, "ParcelNumber", AcadFieldCustomizationDefinition.Default),
                OverridePartDefinition.Create(this, "SiteDescription", AcadFieldCustomizationDefinition.EditableDefault),
                OverridePartDefinition.Create(this, "PartType", "Sets the name of the label to the Assembly's subassembly type",
                    AcadFieldCustomizationDefinition.EditableDefault),
                OverridePartDefinition.Create(this, "Station", "Sets the name of the label to the Assembly's station value",
                    AcadFieldCustomizationDefinition.EditableDefault, "Default"),
                OverridePartDefinition.Create(this, "StationString", "Sets the name of the label to the Assembly's station value in a station equation format",
                    AcadFieldCustomizationDefinition.EditableDefault)
            });
        }

        public override string Name => "Assembly";

        public override AnchorPoint AnchorPoints => AnchorPoint.Origin;
        /// <summary>
        /// These flags match the values GetFilterCriteria supplies: layer and layer description
        /// through the layer record, and name, description and style from the assembly itself.
        /// </summary>
        public override FilterFields FilterFields
            => FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName | FilterFields.ObjectDesc | FilterFields.ObjectStyle;

        public override FilterCriteria GetFilterCriteria(Database db, Transaction tr, ObjectId objectId)
        {
            // Both objects are opened read-only and disposed once the criteria are built, so only
            // their values are kept.
            using (var assembly = tr.GetObject<Assembly>(objectId, OpenMode.ForRead))
            using (var layer = tr.GetObject<LayerTableRecord>(assembly.LayerId, OpenMode.ForRead))
            {
                // The layer-based values come from the FilterCriteria constructor, which receives
                // the layer record; the object fields are set here.
                return new FilterCriteria(layer)
                {
                    ObjectName = assembly.Name,
                    ObjectDesc = assembly.Description,
                    ObjectStyle = assembly.StyleName
                };
            }
        }

        internal override LocationsInfo GetLocations(Database db, ProcessingInfo procInfo, FilterSettings fs)
        {
            // TopTransaction is null when no transaction is active, so this method must be called
            // inside one opened by the caller.
            var tr = db.TransactionManager.TopTransaction;
            using (var msBundle = new ModelSpaceBundle(tr, db))
            {
                var drawOrderTable =
                    tr.GetObject<DrawOrderTable>(msBundle.ModelSpace.DrawOrderTableId, OpenMode.ForRead);

                try
                {
                    var ids = GetObjectIds(db, tr, fs);

                    // The Select is lazy and only runs inside the foreach below, which is why the
                    // draw-order table stays open until the loop ends.
                    var assemblies = ManualObjectsOverride(db, tr, ids, fs.ManuallySelectedObjects)
                        .Select(id => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));

                    var result = new List<Location>();
                    foreach (var (id, sortOrder) in assemblies)
                    {
                        using (var assembly = tr.GetObject<Assembly>(id, OpenMode.ForRead))
                        {
                            // GetAngleTo returns an unsigned angle from 0 to π, which is then
                            // negated; a first derivative along +Y gives π/2, so the rotation is
                            // -π/2.
                            result.Add(new Location(id, assembly.Location, sortOrder, AnchorPoint.Origin,
                                -assembly.GetFirstDerivative(0.0).GetAngleTo(Vector3d.XAxis)));
                        }
                    }

                    return new LocationsInfo(result);
                }
                finally
                {
                    // Disposing in finally releases the table even if a sort-handle lookup or an
                    // object open throws during the loop.
                    drawOrderTable?.Dispose();
                }
            }
        }

        public override ObjectId GetSelection()
        {
            // Limits the interactive pick to entities of the Assembly type.
            return GetSelection(typeof(Assembly));
        }

        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> handles)
        {
            // Keeps only handles whose objects are of the Assembly type.
            return GetManualObjectSelection(handles, typeof(Assembly));
        }

        /// <summary>
        /// Checking ObjectClass lets the runtime class be tested without opening each model-space
        /// entity.
        /// </summary>
        protected override IEnumerable<ObjectId> GetObjectIds(Database db, Transaction tr)
        {
            using (var msBundle = ModelSpaceBundleExtensions.Smart(tr, db))
            {
                var objectIds = msBundle.ModelSpace.Cast<ObjectId>();
                var rxClass = RXObject.GetClass(typeof(Assembly));
                // ToList forces the query to run now, before the model-space bundle is disposed; a
                // deferred query would enumerate model space only after the bundle was released.
                return objectIds.Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
            }
        }
    }
}
