/*
 * Keeps labels as block references in model space, one per location, each built from a chosen
 * block definition and placed on a chosen layer with its own scale, rotation and offset. Nine
 * static formatting definitions describe the settings. CreateLabels hands off to CreateBlocks,
 * which reads all nine settings, reuses or creates the reference for each location, and rebuilds
 * its attributes from the block's non-constant attribute definitions with text looked up by tag.
 * GetDataContentsNames lists those same tags, so the text a user can supply depends on the block
 * definition setting. Layer handling for layouts is left to GetUniqueLayoutLayer and
 * DeleteUnusedUniqueLayoutLayers.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;

/// <summary>
/// Takes anchors from, and reads data from, each of the twelve provider types listed, pairing one
/// IAnchorTo with one ISourceFrom per type.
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
    /// <summary>
    /// The formatting definitions are static, so every BlockLabelProvider instance shares them and
    /// reads its own values through LabelSettings.
    /// </summary>
    private static readonly SelectionFormattingDefinition StyleDef =
        SelectionFormattingDefinition.Create("Block Definition", new BlockDefinitionTemplate());
    private static readonly SelectionFormattingDefinition LayerDef =
        SelectionFormattingDefinition.Create("Layer", new LayerTemplate(false));

    private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix =
        EnumFormattingDefinition.Create("Unique Layout Layers", LayoutLayerNameAffix.Prefix);

    private static readonly BoolFormattingDefinition AnnotativeDef =
        BoolFormattingDefinition.Create("Annotative", false);

    /// <summary>
    /// Scale defaults to 1 and must lie strictly between 0 and double.MaxValue, so a zero or
    /// negative scale is outside the range.
    /// </summary>
    private static readonly NumberFormattingDefinition ScaleDef =
        NumberFormattingDefinition.Create("Scale", 1, 0, double.MaxValue, Inclusivity.Exclusive);

    private static readonly EnumFormattingDefinition<Orientation> OrientationDef =
        EnumFormattingDefinition.Create("Orientation", Orientation.View);

    /// <summary>
    /// Rotation is given in degrees, defaults to 0, and lies strictly between -360 and 360.
    /// </summary>
    private static readonly NumberFormattingDefinition RotationDef =
        NumberFormattingDefinition.Create("Rotation", 0, -360, 360, Inclusivity.Exclusive);

    private static readonly NumberFormattingDefinition HorizOffsetDef =
        NumberFormattingDefinition.Create("X Offset", "Horizontal Offset", 0, double.MinValue, double.MaxValue,
            Inclusivity.Exclusive);

    private static readonly NumberFormattingDefinition VertOffsetDef =
        NumberFormattingDefinition.Create("Y Offset", "Vertical Offset", 0, double.MinValue, double.MaxValue,
            Inclusivity.Exclusive);

    public BlockLabelProvider(IList<DataSourceProvider> anchorProviders, IList<DataSourceProvider> dataSourceProviders,
        IList<RequiredSourceProvider> requiredProviders)
        : base(anchorProviders, dataSourceProviders, requiredProviders)
    {
    }

    public override string Name => "Blocks";

    public override bool SupportsXref => true;

    public override DataContentsType DataContentsType => DataContentsType.RequiredText;

    public override bool SupportsFields => true;

    public override ViewType ViewTypes => ViewType.All;

    public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
    {
        // The order here is the order in which the definitions are yielded to callers.
        yield return StyleDef;
        yield return LayerDef;
        yield return UniqueLayoutLayerNamingAffix;
        yield return AnnotativeDef;
        yield return ScaleDef;
        yield return OrientationDef;
        yield return RotationDef;
        yield return HorizOffsetDef;
        yield return VertOffsetDef;
    }

    public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;



    /// <summary>
    /// Opens each id for write and erases it, so every id passed in must refer to a BlockReference.
    /// </summary>
    public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
    {
        foreach (var id in toDelete)
        {
            using var label = trans.Get<BlockReference>(id, OpenMode.ForWrite);
            label.Erase();
        }
    }

    /// <summary>
    /// Returns every BlockReference in model space, found by runtime class, whatever its block
    /// definition or layer.
    /// </summary>
    protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo,
        LocationsInfo locations)
    {
        using var modelSpaceHelper = trans.GetModelSpaceBundle(db);
        var rxClass = RXObject.GetClass(typeof(BlockReference));
        var ids = from ObjectId id in modelSpaceHelper.ModelSpace
                  where id.ObjectClass.IsDerivedFrom(rxClass)
                  select id;
        return ids.ToList();
    }

    internal override IEnumerable<string> GetDataContentsDependencies()
    {
        // The available attribute tags depend on the block definition setting, so that setting is
        // named as the only dependency.
        yield return StyleDef.SerializedName;
    }

    /// <summary>
    /// Opens its own transaction, so it can be called without one; the result is sorted by tag and
    /// is empty when the block has no attribute definitions.
    /// </summary>
    internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
    {
        using var trans = db.TransactionManager.StartTransaction();
        using var btr = trans.Get<BlockTableRecord>(StyleDef.Parse(db, labelSettings), OpenMode.ForRead);
        var list = new List<string>();
        if (btr.HasAttributeDefinitions)
        {
            var attributeDefinitionRc = RXObject.GetClass(typeof(AttributeDefinition));
            // predicate first
            var query =
                from ObjectId id in btr
                where id.ObjectClass.IsDerivedFrom(attributeDefinitionRc)
                select id;
            foreach (var id in query)
            {
                using var attDef = trans.Get<AttributeDefinition>(id, OpenMode.ForRead);
                // Constant attributes take no per-label text, so their tags are left out.
                if (attDef.Constant) continue;
                list.Add(attDef.Tag);
            }
        }

        list.Sort();
        return list;
    }

    private void CreateBlocks(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        var labelSettings = processInfo.LabelSettings;
        var styleId = StyleDef.Parse(db, labelSettings);
        var layerId = LayerDef.Parse(db, labelSettings);
        var uniqueLayoutLayerAffix = UniqueLayoutLayerNamingAffix.Parse(labelSettings);
        var annotativeState = AnnotativeDef.Parse(labelSettings)
            ? AnnotativeStates.True
            : AnnotativeStates.False;
        var scale = ScaleDef.Parse(labelSettings);
        var labelOrientation = OrientationDef.Parse(labelSettings);
        var rotation = RotationDef.Parse(labelSettings).ToRadians();
        var horizOffset = HorizOffsetDef.Parse(labelSettings);
        var vertOffset = VertOffsetDef.Parse(labelSettings);
        var xYOffset = new Vector2d(horizOffset, vertOffset);
        var layoutNamesWithLabels = new List<string>(); // for deleting unused unique layers
        using var modelSpaceBundle = trans.GetModelSpaceBundle(db, OpenMode.ForWrite);
        // The definition is read once and shared by every label in this run.
        using var btr = trans.Get<BlockTableRecord>(styleId, OpenMode.ForRead); // attributes
        // pulling out attributes
        var attributeRefs = new List<AttributeDefinition>();
        if (btr.HasAttributeDefinitions)
        {
            var attributeDefinitionRc = RXObject.GetClass(typeof(AttributeDefinition));
            // predicate first
            var query =
                from ObjectId id in btr
                where id.ObjectClass.IsDerivedFrom(attributeDefinitionRc)
                select id;
            foreach (var id in query)
            {
                // These definitions stay open through the location loop and are disposed after it.
                var attDef = trans.Get<AttributeDefinition>(id, OpenMode.ForRead);
                attributeRefs.Add(attDef);
            }
        }


        // now create a block per location
        foreach (var location in locations.AllLocations)
        {
            BlockReference label;
            if (location.LabelId.IsNull)
            {
                // New labels start at the origin; their position is set further down, and the new
                // id is written back to the location so later runs reuse it.
                label = new BlockReference(Point3d.Origin, styleId);
                modelSpaceBundle.ModelSpace.AppendEntity(label);
                trans.AddNewlyCreatedDBObject(label, true);
                location.LabelId = label.Id;
            }
            else
            {
                label = trans.Get<BlockReference>(location.LabelId, OpenMode.ForWrite);
            }

            using (label)
            {
                location.GetTranslation(xYOffset, labelOrientation, out var translationVector, out var changeInRotation);

                // Setting the block each time moves existing labels onto a newly chosen block
                // definition.
                label.BlockTableRecord = styleId;
                // create unique layout layers if needed
                if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace &&
                    uniqueLayoutLayerAffix != LayoutLayerNameAffix.All)
                {
                    label.LayerId = GetUniqueLayoutLayer(db, layerId, location.LayoutName, uniqueLayoutLayerAffix);
                    if (!layoutNamesWithLabels.Contains(location.LayoutName))
                    {
                        layoutNamesWithLabels.Add(location.LayoutName);
                    }
                }
                else
                {
                    label.LayerId = layerId;
                }

                // only want to change if definitely needed
                if (btr.Annotative == AnnotativeStates.True && label.Annotative != annotativeState)
                {
                    label.Annotative = annotativeState;
                }

                // Applies the same factor on X, Y and Z.
                label.ScaleFactors = new Scale3d(scale);
                // The setting is converted with ToRadians and added to the turn from the location;
                // for example, a 90-degree setting plus a change of 0 gives π/2.
                label.Rotation = rotation + changeInRotation;
                // Scale, rotation and position are set before the attributes are made, because
                // SetAttributeFromBlock places each attribute using label.BlockTransform.
                label.Position = location.Point + translationVector;
                // attributes handling.  Clear When Needed
                var partReferences = location.PartReferences;

                // object id has it's own enumerator I guess, which makes the erasing process weird
                foreach (ObjectId attribId in label.AttributeCollection)
                {
                    // References that are already erased are skipped so that none is erased twice.
                    if (attribId.IsErased) continue;
                    using var attRef = trans.Get<AttributeReference>(attribId, OpenMode.ForWrite);
                    attRef.Erase();
                }

                // Builds one attribute per non-constant definition, filling each by tag
                // from the linked data.
                foreach (var attDef in attributeRefs)
                {
                    if (attDef.Constant) continue;
                    using var attRef = new AttributeReference();
                    attRef.SetAttributeFromBlock(attDef, label.BlockTransform);
                    // The text for each tag comes from ProcessingInfo using this location's part
                    // references.
                    var newString = processInfo.GetText(attDef.Tag, db, partReferences);
                    attRef.TextString = newString;
                    label.AttributeCollection.AppendAttribute(attRef);
                    trans.AddNewlyCreatedDBObject(attRef, true);
                }
            }

            // Called once per location, whether the label was created or reused.
            processInfo.OnLabelUpdated();
        }

        // dispose attribute definitions
        foreach (var attributeDefinition in attributeRefs)
        {
            attributeDefinition?.Dispose();
        }

        // Runs under the same condition as the per-layout layer choice and passes the layout names
        // that got labels in this run.
        if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace &&
            uniqueLayoutLayerAffix != LayoutLayerNameAffix.All)
        {
            DeleteUnusedUniqueLayoutLayers(db, layerId, layoutNamesWithLabels, uniqueLayoutLayerAffix);
        }
    }

    /// <summary>
    /// Public entry point; all of the work is done by CreateBlocks.
    /// </summary>
    public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        CreateBlocks(db, trans, processInfo, locations);
    }
}
