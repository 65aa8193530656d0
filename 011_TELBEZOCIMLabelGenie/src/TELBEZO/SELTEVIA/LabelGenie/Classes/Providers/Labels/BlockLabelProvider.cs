/*
 * Creates and refreshes block references in model space as labels for a set of locations, using
 * settings read through the static formatting definitions. Update reads every setting once and
 * caches the chosen block's attribute definitions. For each location it either appends a new
 * reference or opens the stored one, then sets its layer, annotativity, scale, rotation and
 * position, and rebuilds its attribute references from the cache. Names of feature classes that
 * received affixed layers are collected during the loop and handed to CreateLayerCollectionLayers
 * at the end. AvailableAttributes lists the same block's editable tags, and Clean erases
 * references by id.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.SELTEVIA.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.SELTEVIA.LabelGenie.Classes.ACadHelpers.Selection;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Base;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Core;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Settings;
using TELBEZO.SELTEVIA.LabelGenie.Enums;
using TELBEZO.SELTEVIA.LabelGenie.Extensions;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Settings.OverrideParts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Labels
{
    /// <summary>
    /// Declares IAnchorTo and ISourceFrom for the same twelve provider types, each type appearing
    /// in both interfaces.
    /// </summary>
    internal class BlockLabelProvider : LabelProvider,

        IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>,
        IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>,
        IAnchorTo<AssemblyProvider>, ISourceFrom<AssemblyProvider>,
        IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>,
        IAnchorTo<HatchProvider>, ISourceFrom<HatchProvider>,
        IAnchorTo<LineProvider>, ISourceFrom<LineProvider>,
        IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>,
        IAnchorTo<CogoPointProvider>, ISourceFrom<CogoPointProvider>,
        IAnchorTo<SurveyPointProvider>, ISourceFrom<SurveyPointProvider>,
        IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>,
        IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>,
        IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider>
    {
        // ─────────────────── static formatting definitions ───────────────────
        private static readonly SelectionFormattingDefinition BlockDefinition =
            SelectionFormattingDefinition.Create("Geometry_Items_By_Block_Definition", new BlockDefinitionTemplate());

        /// <summary>
        /// The layer resolved from this setting is used as is, or as the base for affixed
        /// per-feature-class layers in Update.
        /// </summary>
        private static readonly SelectionFormattingDefinition LayerDefinition =
            SelectionFormattingDefinition.Create("Geometry_Items_By_Layer", new LayerTemplate(false));

        /// <summary>
        /// Defaults to Prefix; choosing None makes Update put every reference on the standard layer
        /// and skip layer creation.
        /// </summary>
        private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> LayoutLayerName =
            EnumFormattingDefinition.Create<LayoutLayerNameAffix>("Layout_Layer_Name", LayoutLayerNameAffix.Prefix);

        /// <summary>
        /// Update applies this only when the block definition itself is annotative; otherwise the
        /// reference's annotative state is left untouched.
        /// </summary>
        private static readonly BoolFormattingDefinition DefinitionAnnotativity =
            BoolFormattingDefinition.Create("Definition_Annotative", false);

        /// <summary>
        /// Update uses this single value for all three axes of the reference's Scale3d.
        /// </summary>
        private static readonly NumberFormattingDefinition Scale =
            NumberFormattingDefinition.Create("Scale", 1, 0, double.MaxValue, Inclusivity.Exclusive);

        private static readonly EnumFormattingDefinition<Orientation> Orientation =
            EnumFormattingDefinition.Create<Orientation>("Orientation", Enums.Orientation.View);

        /// <summary>
        /// Entered in degrees; Update converts it to radians and adds it to the rotation that the
        /// orientation produces.
        /// </summary>
        private static readonly NumberFormattingDefinition Rotation =
            NumberFormattingDefinition.Create("Rotation", 0, -360, 360, Inclusivity.Exclusive);

        /// <summary>
        /// Update combines this with the Y offset into the plan vector that it passes to
        /// Location.AsGlobal.
        /// </summary>
        private static readonly NumberFormattingDefinition OffsetX =
            NumberFormattingDefinition.Create("X_Offset", "In plan, how much x-adjustment to make from original location", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        private static readonly NumberFormattingDefinition OffsetY =
            NumberFormattingDefinition.Create("Y_Offset", "In plan, how much y-adjustment to make from original location", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);

        public BlockLabelProvider(
            IList<DataSourceProvider> dataSources,
            IList<DataSourceProvider> optionalDataSources,
            IList<RequiredSourceProvider> requiredSourceGroups)
            : base(dataSources, optionalDataSources, requiredSourceGroups) { }

        // ─────────────────────── metadata properties ─────────────────────────
        public override string Name => "Block";

        public override bool PreventsDeletion => true;

        public override DataContentsType NativeSourcesDataContentType => DataContentsType.RequiredText;

        public override bool SupportsFields => true;

        public override ViewType ViewTypes => ViewType.All;

        /// <summary>
        /// The settings argument is ignored, so the same nine definitions come back in a fixed
        /// order.
        /// </summary>
        public override IEnumerable<FormattingDefinition> UserConfigurableFormattingDefinitions(LabelSettings _)
        {
            yield return BlockDefinition;
            yield return LayerDefinition;
            yield return LayoutLayerName;
            yield return DefinitionAnnotativity;
            yield return Scale;
            yield return Orientation;
            yield return Rotation;
            yield return OffsetX;
            yield return OffsetY;
        }

        public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;

        // ────────────────────────── cleanup (erase) ──────────────────────────
        public override void Clean(
            Database database,
            Transaction tr,
            IEnumerable<ObjectId> deleteableIds)
        {
            // Each id is opened for write and erased, and the using block disposes the wrapper
            // right after the erase.
            foreach (ObjectId id in deleteableIds)
            {
                using (BlockReference br = tr.Get<BlockReference>(id, OpenMode.ForWrite))
                    br.Erase();
            }
        }

        // ────────────────────── orphan‑label detection ──────────────────────
        /// <summary>
        /// Return all BlockReferences in model‑space.
        /// </summary>
        protected override List<ObjectId> OrphanedLabelObjects(
            Database database,
            Transaction tr,
            ProcessingInfo _,
            LocationsInfo __)
        {
            // Counts every block reference in model space, not just those this provider placed;
            // comparing ObjectClass avoids opening each entity.
            using (ModelSpaceBundle msb = tr.ModelSpaceBundle(database, OpenMode.ForRead, OpenMode.ForRead))
            {
                RXClass rxclass = RXObject.GetClass(typeof(BlockReference));

                return msb.ModelSpace
                          .Cast<ObjectId>()
                          .Where(id => id.ObjectClass.IsDerivedFrom(rxclass))
                          .ToList();
            }
        }

        /// <summary>
        /// Yields exactly one name, taken from the block definition setting's SelectedViewControls.
        /// </summary>
        internal override IEnumerable<string> DefaultAttributeNamesOnAssignment()
        {
            yield return BlockDefinition.SelectedViewControls();
        }

        // ────────────────────────── create / update ──────────────────────────
        internal override IEnumerable<string> AvailableAttributes(Database database, LabelSettings labelSettings)
        {
            // Runs in its own transaction that is never committed; this is harmless because the
            // method only reads.
            using (Transaction tr = database.TransactionManager.StartTransaction())
            using (BlockTableRecord attributeSource =
                tr.Get<BlockTableRecord>(BlockDefinition.Id(database, labelSettings), OpenMode.ForRead))
            {
                List<string> tags = new List<string>();

                // Constant definitions are skipped and the rest sorted, so tags B, A and constant
                // C give the list A, B.
                if (attributeSource.HasAttributeDefinitions)
                {
                    RXClass rxClass = RXObject.GetClass(typeof(AttributeDefinition));

                    // Filtering on ObjectClass means only attribute definitions in the block are
                    // opened.
                    foreach (ObjectId id in attributeSource.Cast<ObjectId>().Where(g => g.ObjectClass.IsDerivedFrom(rxClass)))
                    {
                        using (AttributeDefinition attDef = tr.Get<AttributeDefinition>(id, OpenMode.ForRead))
                            if (!attDef.Constant) //user can't update const attributes
                                tags.Add(attDef.Tag);
                    }
                }

                tags.Sort();
                return tags;
            }
        }

        private void Update(
            Database database,
            Transaction tr,
            ProcessingInfo processingInfo,
            LocationsInfo locationsInfo)
        {
            // ───── settings snapshot ─────
            LabelSettings labelSettings = processingInfo.LabelSettings;

            // Both ids are resolved once here, before the loop, instead of once per location.
            ObjectId blockTableId = BlockDefinition.Id(database, labelSettings);
            ObjectId stdLayerId = LayerDefinition.Id(database, labelSettings);

            LayoutLayerNameAffix nameAffix = LayoutLayerName.Get(labelSettings);
            // Turns the boolean setting into the AnnotativeStates value that is compared and
            // assigned per reference.
            AnnotativeStates defAnnotativity =
                DefinitionAnnotativity.Get(labelSettings) ? AnnotativeStates.True : AnnotativeStates.False;

            double scale = Scale.Get(labelSettings);
            Orientation orient = Orientation.Get(labelSettings);
            double rotRad = Rotation.Get(labelSettings).ToRadians();
            double offX = OffsetX.Get(labelSettings);
            double offY = OffsetY.Get(labelSettings);

            // Reusable 2‑D vector
            Vector2d planOffset = new Vector2d(offX, offY);

            // Distinct names of feature classes that received an affixed layer, used to create
            // those layers after the loop.
            List<string> createdLayers = new List<string>();

            // ───── model‑space wrapper ─────
            using (ModelSpaceBundle msb = tr.ModelSpaceBundle(database, OpenMode.ForWrite, OpenMode.ForRead))
            using (BlockTableRecord blockDef = tr.Get<BlockTableRecord>(blockTableId, OpenMode.ForRead))
            {
                // ───── Pre‑cache attribute definitions so we never query again ─────
                List<AttributeDefinition> blockTableAttDefs = new List<AttributeDefinition>();      //cache attribut defs once...

                // The cached definitions stay open across the whole loop and are disposed only
                // after it finishes.
                if (blockDef.HasAttributeDefinitions)
                {
                    RXClass rxClass = RXObject.GetClass(typeof(AttributeDefinition));

                    foreach (ObjectId attDefId in blockDef.Cast<ObjectId>().Where(g => g.ObjectClass.IsDerivedFrom(rxClass)))
                        blockTableAttDefs.Add(tr.Get<AttributeDefinition>(attDefId, OpenMode.ForRead));
                }

                foreach (Location location in locationsInfo.Locations())
                {
                    // --- Grab or create the BlockReference ---
                    BlockReference newBlockRef;

                    // A null id means this location has no block yet; a new one is made at the
                    // origin and positioned below.
                    ObjectId objectId = location.ReferenceId();

                    if (objectId.IsNull)
                    {
                        newBlockRef = new BlockReference(Point3d.Origin, blockTableId);
                        msb.ModelSpace.AppendEntity(newBlockRef);
                        tr.AddNewlyCreatedDBObject(newBlockRef, true);
                        // Storing the new id on the location lets the next update reopen this
                        // reference instead of adding another.
                        location.SetReferenceId(newBlockRef.Id);
                    }
                    else
                    {
                        // An existing reference is opened for write because layer, geometry and
                        // attributes are all reassigned.
                        newBlockRef = tr.Get<BlockReference>(location.ReferenceId(), OpenMode.ForWrite);
                    }

                    // Disposes the reference after each location, whether it was just created or
                    // only opened.
                    using (newBlockRef)
                    {
                        // ── transform to WCS ──
                        location.AsGlobal(planOffset, orient, out Vector3d loc, out double rot);

                        // ── layer logic ──
                        newBlockRef.BlockTableRecord = blockTableId;

                        // Both conditions must hold for an affixed per-feature-class layer; any
                        // other case uses the standard layer.
                        if (processingInfo.DrawingSettings.LabelingType != LabelingType.Label_Per_Object &&
                            nameAffix != LayoutLayerNameAffix.None)
                        {
                            newBlockRef.LayerId = AssignedLayer(
                                database,
                                stdLayerId,
                                location.FeatureClassName(),
                                nameAffix);

                            // The Contains check keeps each feature class name once, however many
                            // locations share it.
                            if (!createdLayers.Contains(location.FeatureClassName()))
                                createdLayers.Add(location.FeatureClassName());
                        }
                        else newBlockRef.LayerId = stdLayerId;

                        // ── annotative flags ──
                        if (blockDef.Annotative == AnnotativeStates.True &&
                            newBlockRef.Annotative != defAnnotativity)
                            newBlockRef.Annotative = defAnnotativity;

                        // ── geometry ──
                        newBlockRef.ScaleFactors = new Scale3d(scale);
                        // With a Rotation setting of 90 degrees and an orientation rotation of 0.5
                        // rad, the result is about 1.5708 + 0.5 = 2.0708 rad.
                        newBlockRef.Rotation = rotRad + rot;               // add twist to orientation rotation
                        // The vector from AsGlobal already includes the plan offset, so it is
                        // added to the location's own position.
                        newBlockRef.Position = location.Position() + loc;   // add offset to orientation location

                        // ── update / create attributes ──
                        PartReferences attributes = location.AttributeValues();

                        // Remove existing attributes
                        foreach (ObjectId attId in newBlockRef.AttributeCollection)
                        {
                            // Ids that are already erased are skipped so they are not opened
                            // again.
                            if (!attId.IsErased)
                            {
                                using (var att = tr.Get<AttributeReference>(attId, OpenMode.ForWrite))
                                    att.Erase();
                            }
                        }

                        // Always update attributes, because the const ones maybe have updated values (i.e. AREA linked to the shape...)
                        foreach (AttributeDefinition attDef in blockTableAttDefs)
                        {
                            // Every definition in the cache, constants included, is rebuilt so
                            // that values tied to the source geometry are recomputed.
                            using (AttributeReference newAtt = new AttributeReference())
                            {
                                // Uses the reference's BlockTransform, which is why scale,
                                // rotation and position are set before attributes are made.
                                newAtt.SetAttributeFromBlock(attDef, newBlockRef.BlockTransform);

                                // Builds the text for this tag from the location's attribute
                                // values.
                                var value = processingInfo.CreateValueProcessor(attDef.Tag, database, attributes);
                                newAtt.TextString = value;
                                newBlockRef.AttributeCollection.AppendAttribute(newAtt);
                                // The attribute must be appended to its owner before it is
                                // registered with the transaction.
                                tr.AddNewlyCreatedDBObject(newAtt, true);
                            }
                        }
                    }

                    // ── update progress bar (per item) ──
                    processingInfo.AdvanceProgressBarForCreateOrUpdate();
                }

                // Releases the definitions cached before the loop.
                foreach (AttributeDefinition att in blockTableAttDefs) att?.Dispose();

                // Will only do this if one of the Layer Prefixes or Layer Suffix Style format options are not set to empty
                if (processingInfo.DrawingSettings.LabelingType != LabelingType.Label_Per_Object && nameAffix != LayoutLayerNameAffix.None)
                    CreateLayerCollectionLayers(database, stdLayerId, createdLayers, nameAffix);
            }
        }

        /// <summary>
        /// Public entry point that runs the full update inside the caller's transaction.
        /// </summary>
        public void UpdateBlockLabels(Database database, Transaction tr, ProcessingInfo processingInfo, LocationsInfo locationsInfo)
        {
            Update(database, tr, processingInfo, locationsInfo);
        }
    }
}
