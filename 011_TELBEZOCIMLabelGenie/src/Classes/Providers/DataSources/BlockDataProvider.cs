/*
 * Supplies model-space block references as a label data source. It declares the label parts that
 * can be chosen for blocks and derives filter criteria from each reference's layer and block name.
 * It also collects the attribute tags shared by every selected block definition and records
 * attribute ids per reference. Finally, it turns filtered and manually selected references into
 * anchor locations, each tagged with its draw-order sort handle. Every database read goes through
 * the caller's transaction; GetLocations takes the database's top transaction, so one must already
 * be open.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{
    /// <summary>
    /// Data source provider for Block References.
    /// </summary>
    internal class BlockDataProvider : DataSourceProvider
    {
        /// <summary>
        /// Creates a new <see cref="BlockDataProvider"/>.
        /// </summary>
        public BlockDataProvider()
        {
            // Registers the label parts users can pick for blocks: layer name, description and
            // lock state, object name, color, layout, model-space and area values, plus
            // freeze/thaw and on/off state. Each part is bound to this provider with the
            // customization kind it uses.
            this.AvailablePartDefinitions.AddRange(new List<AcadFieldDefinition>()
            {
                OverridePartDefinition.Build(this, DatabasePropertyType.Layer, DatabasePropertyName.LayerFieldName, AcadFieldCustomizationDefinition.General),
                OverridePartDefinition.Build(this, DatabasePropertyType.Layer, DatabasePropertyName.LayerDescriptionFieldName, AcadFieldCustomizationDefinition.General),
                OverridePartDefinition.Build(this, DatabasePropertyName.ObjectNameFieldName, AcadFieldCustomizationDefinition.General),
                OverridePartDefinition.Build(this, TreeDefinition.EntityColorName, AcadFieldCustomizationDefinition.General),
                OverridePartDefinition.Build(this, DatabasePropertyName.VariableViewportsLinkedName, AcadFieldCustomizationDefinition.LockUnlock),
                OverridePartDefinition.Build(this, TreeDefinition.EntityLayoutName, AcadFieldCustomizationDefinition.Layout),
                OverridePartDefinition.Build(this, TreeDefinition.VariableMSpaceName, AcadFieldCustomizationDefinition.General),
                OverridePartDefinition.Build(this, DatabasePropertyType.Entity, DatabasePropertyName.SpaceAreaFieldName, AcadFieldCustomizationDefinition.General),
                OverridePartDefinition.Build(this, DatabasePropertyType.Entity, DatabasePropertyName.SpacePlanAreaFieldName, AcadFieldCustomizationDefinition.General),
                OverridePartDefinition.Build(this, DatabasePropertyName.LayerFreezeThawFieldName, AcadFieldCustomizationDefinition.FreezeThaw),
                OverridePartDefinition.Build(this, DatabasePropertyName.LayerOnOffFieldName, AcadFieldCustomizationDefinition.General),
                OverridePartDefinition.Build(this, DatabasePropertyType.Layer, DatabasePropertyName.LayerLockedFieldName, AcadFieldCustomizationDefinition.LockUnlock),
            });
        }

        /// <inheritdoc/>
        public override string Name => "Blocks";

        /// <inheritdoc/>
        public override AnchorPoint AnchorPoints { get; } = AnchorPoint.Origin | AnchorPoint.Centroid;

        /// <inheritdoc/>
        public override FilterFields FilterFields { get; } = FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName;

        /// <inheritdoc/>
        public override ViewType ViewTypes { get; } = ViewType.All;

        /// <inheritdoc/>
        public override FilterCriteria GetFilterCriteria(Database database, Transaction trans, ObjectId objectId)
        {
            using (var refer = trans.GetObject<BlockReference>(objectId, OpenMode.ForRead))
            {
                using (var layer = trans.GetObject<LayerTableRecord>(refer.LayerId, OpenMode.ForRead))
                {
                    using (var blockTableRecord = trans.GetObject<BlockTableRecord>(refer.BlockTableRecord, OpenMode.ForRead))
                    {
                        // Names of blocks bound from external references carry a prefix before a
                        // pipe, so only the text after the last pipe is kept. For example,
                        // "Site|Door" becomes "Door", and "Door" stays unchanged.
                        return new FilterCriteria(layer)
                        {
                            ObjectName = blockTableRecord.Name.Split('|').Last()
                        };
                    }
                }
            }
        }

        /// <inheritdoc/>
        internal override void SetDataSourceReference(Database database, Transaction trans, DataSourceReferences source, PreprocessOverrideParts previousParts)
        {
            // The base handling runs before the attribute mapping below is added to the same
            // source.
            base.SetDataSourceReference(database, trans, source, previousParts);

            // Attribute references are read only when attribute parts were requested, which avoids
            // opening every attribute otherwise.
            if (previousParts.HasFlag(PreprocessOverrideParts.Attribute))
            {
                using (var refer = trans.GetObject<BlockReference>(source.Id, OpenMode.ForRead))
                {
                    foreach (ObjectId attributeId in refer.AttributeCollection)
                    {
                        using (var attribute = trans.GetObject<AttributeReference>(attributeId, OpenMode.ForRead))
                        {
                            // Assigning through the indexer means a tag that occurs twice on one
                            // reference keeps the id of the later attribute rather than throwing.
                            source.AttributeDefinitions[attribute.Tag] = attributeId;
                        }
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override IEnumerable<string> GetAttributeDefinitions(Transaction trans, IEnumerable<ObjectId> objectIds)
        {
            // Maps each reference to its block definition and removes duplicates, so a definition
            // shared by many references is read only once.
            var total = objectIds
                .Select(refId =>
                {
                    using (var refer = trans.GetObject<BlockReference>(refId, OpenMode.ForRead))
                    {
                        return refer.BlockTableRecord;
                    }
                })
                .Distinct()
                .Select(blockId =>
                {
                    using (var blockTableRecord = trans.GetObject<BlockTableRecord>(blockId, OpenMode.ForRead))
                    {
                        var names = new List<string>();
                        if (blockTableRecord.HasAttributeDefinitions)
                        {
                            // Checking ObjectClass before opening means only attribute definitions
                            // are opened, not every entity in the block.
                            foreach (var curObjId in blockTableRecord.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(RXObject.GetClass(typeof(AttributeDefinition)))))
                            {
                                using (var attD = trans.GetObject<AttributeDefinition>(curObjId, OpenMode.ForRead))
                                {
                                    names.Add(attD.Tag);
                                }
                            }
                        }
                        // Removing duplicates within a definition ensures a tag counts once per
                        // definition in the grouping below.
                        return names.Distinct().ToList();
                    }
                })
                .ToList();

            // The count is the number of distinct block definitions involved.
            var count = total.Count;
            if (count == 0)
            {
                // No references means no definitions, so no tags are returned.
                return Array.Empty<string>();
            }

            // Keeps only the tags that appear in every definition. For example, definitions A
            // {TAG, NUM} and B {TAG} give a count of 2. TAG occurs twice and is kept, while NUM
            // occurs once and is dropped.
            return total
                .SelectMany(n => n)
                .GroupBy(n => n)
                .Where(g => g.Count() == count)
                .Select(n => n.Key)
                .ToList();
        }

        /// <inheritdoc/>
        internal override LocationsInfo GetLocations(Database database, ProcessingInfo processingInfo, FilterSettings filterSettings)
        {
            // Relies on a transaction already being active; no transaction is started here.
            var trans = database.TransactionManager.TopTransaction;

            using (var msb = new ModelSpaceBundle(trans, database, OpenMode.ForRead, OpenMode.ForRead))
            {
                // The draw-order table stays open through the try block and is disposed in the
                // finally block.
                var drawOrderTable = trans.GetObject<DrawOrderTable>(msb.ModelSpace.DrawOrderTableId, OpenMode.ForRead);
                try
                {
                    var filteredIds = GetFilteredObjectIds(database, trans, filterSettings);
                    // Combines the settings-filtered ids with the manual selection and pairs each
                    // id with its sort handle. The query is lazy, so the draw-order table is read
                    // while the loop below runs, which is why the loop must stay inside the try
                    // block.
                    var blocks = ApplyManualSelection(database, trans, filteredIds, filterSettings.ManuallySelectedObjects)
                        .Select(id => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));
                    var arrList = new List<Location>();
                    foreach (var (objid, sortId) in blocks)
                    {
                        using (var blockReference = trans.GetObject<BlockReference>(objid, OpenMode.ForRead))
                        {
                            using (var btr = trans.GetObject<BlockTableRecord>(blockReference.BlockTableRecord, OpenMode.ForRead))
                            {
                                // References to externally referenced blocks are skipped, so they
                                // produce no location.
                                if (btr.IsFromExternalReference)
                                {
                                    continue;
                                }
                                // Only an exact Centroid or Origin value adds a location; any
                                // other value leaves that reference out.
                                switch (processingInfo.AnchorPoint)
                                {
                                    case Enums.AnchorPoint.Centroid:
                                        // Centroid places the anchor at a point taken from the
                                        // reference's best-fit geometry extents and keeps the
                                        // block's rotation.
                                        arrList.Add(new Location(objid, blockReference.GeometryExtentsBestFit().GetPoint(), sortId, Enums.AnchorPoint.Centroid, blockReference.Rotation));
                                        break;
                                    case Enums.AnchorPoint.Origin:
                                        // Origin places the anchor at the block's insertion point
                                        // and keeps its rotation.
                                        arrList.Add(new Location(objid, blockReference.Position, sortId, Enums.AnchorPoint.Origin, blockReference.Rotation));
                                        break;
                                }
                            }
                        }
                    }

                    return new LocationsInfo(arrList);
                }
                finally
                {
                    drawOrderTable?.Dispose();
                }
            }
        }

        /// <inheritdoc/>
        public override ObjectId GetSelection()
        {
            // Restricts the interactive selection to block references.
            return base.GetSelection(typeof(BlockReference));
        }

        /// <inheritdoc/>
        public override IEnumerable<Handle> GetManualObjectSelection(IEnumerable<Handle> handles)
        {
            // Keeps only the handles that resolve to block references.
            return base.GetManualObjectSelection(handles, typeof(BlockReference));
        }

        /// <inheritdoc/>
        protected override IEnumerable<ObjectId> GetObjectIds(Database database, Transaction trans)
        {
            // Gathers every model-space entity whose class is BlockReference or derives from it.
            using (var msb = trans.GetModelSpaceBundle(database, OpenMode.ForRead, OpenMode.ForRead))
            {
                var objects = msb.ModelSpace.Cast<ObjectId>();
                var rxClass = RXObject.GetClass(typeof(BlockReference));
                // ToList materializes the ids before the bundle is disposed, so the caller never
                // enumerates the closed model space.
                return objects.Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
            }
        }
    }
}
