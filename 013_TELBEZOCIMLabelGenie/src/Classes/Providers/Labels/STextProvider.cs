/*
 * Creates and updates single-line DBText labels in model space, one per label location, with
 * formatting values read from label settings. Static formatting definitions describe each setting,
 * and a static constructor links their visibility. CreateLabels hands off to CreateSText, which
 * parses every setting once and then, for each location, either creates a new DBText and records
 * its id on the location or reopens the stored one for write. It then writes the text, style,
 * layer, size and placement. GetLabelIds collects DBText entities from model space, and
 * DeleteLabels erases the ids it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using Environment = System.Environment;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;

/// <summary>
/// Declares an anchor and source pairing with each of thirteen provider types, so these labels can
/// be placed against and fed data from any of them.
/// </summary>
internal class STextProvider : LabelProvider, 
    IAnchorTo<AlignmentProvider>, ISourceFrom<AlignmentProvider>, 
    IAnchorTo<FeatureLineProvider>, ISourceFrom<FeatureLineProvider>, 
    IAnchorTo<HatchProvider>, ISourceFrom<HatchProvider>, 
    IAnchorTo<PolylineProvider>, ISourceFrom<PolylineProvider>, 
    IAnchorTo<Polyline3dProvider>, ISourceFrom<Polyline3dProvider>, 
    IAnchorTo<AssemblyProvider>, ISourceFrom<AssemblyProvider>, 
    IAnchorTo<BlockDataProvider>, ISourceFrom<BlockDataProvider>, 
    IAnchorTo<ArcProvider>, ISourceFrom<ArcProvider>, 
    IAnchorTo<LineProvider>, ISourceFrom<LineProvider>,
    IAnchorTo<ParcelProvider>, ISourceFrom<ParcelProvider>, 
    IAnchorTo<CogoPointProvider>, ISourceFrom<CogoPointProvider>, 
    IAnchorTo<SurveyPointProvider>, ISourceFrom<SurveyPointProvider>, 
    IAnchorTo<SurveyFigureProvider>, ISourceFrom<SurveyFigureProvider>
{
    /// <summary>
    /// All three provider lists are handed unchanged to the base class; no state of its own is
    /// kept.
    /// </summary>
    public STextProvider(IList<DataSourceProvider> anchorProviders, IList<DataSourceProvider> dataSourceProviders, IList<RequiredSourceProvider> requiredProviders)
        : base(anchorProviders, dataSourceProviders, requiredProviders)
    {
    }

    #region Settings

    private static readonly SelectionFormattingDefinition StyleDef = SelectionFormattingDefinition.Create("Style", new TextStyleTemplate());
    private static readonly SelectionFormattingDefinition LayerDef = SelectionFormattingDefinition.Create("Layer", new LayerTemplate());
    private static readonly EnumFormattingDefinition<LayoutLayerNameAffix> UniqueLayoutLayerNamingAffix = EnumFormattingDefinition.Create("Unique Layout Layers", LayoutLayerNameAffix.Prefix);
    private static readonly BoolFormattingDefinition AnnotativeDef = BoolFormattingDefinition.Create("Annotative", true);
    private static readonly EnumFormattingDefinition<Justification> JustifyDef = EnumFormattingDefinition.Create("Justify", Justification.MiddleCenter);
    /// <summary>
    /// Text height defaults to 1, with 0 as the lower bound and exclusive inclusivity.
    /// </summary>
    private static readonly NumberFormattingDefinition HeightDef = NumberFormattingDefinition.Create("Display Height", "Height", 1, 0, double.MaxValue, Inclusivity.Exclusive);
    private static readonly NumberFormattingDefinition WidthFactorDef = NumberFormattingDefinition.Create("Width Factor", 1, 0.001, 10000, Inclusivity.FullInclusive);
    private static readonly NumberFormattingDefinition ObliquingDef = NumberFormattingDefinition.Create("Obliquing", 0, -85, 85, Inclusivity.FullInclusive);
    private static readonly EnumFormattingDefinition<Orientation> OrientationDef = EnumFormattingDefinition.Create("Orientation", Orientation.View);
    /// <summary>
    /// Rotation is entered in degrees and converted to radians when CreateSText parses it.
    /// </summary>
    private static readonly NumberFormattingDefinition RotationDef = NumberFormattingDefinition.Create("Rotation", 0, -360, 360, Inclusivity.Exclusive);
    private static readonly NumberFormattingDefinition HorizOffsetDef = NumberFormattingDefinition.Create("X Offset", "Horizontal Offset", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
    private static readonly NumberFormattingDefinition VertOffsetDef = NumberFormattingDefinition.Create("Y Offset", "Vertical Offset", 0, double.MinValue, double.MaxValue, Inclusivity.Exclusive);
    private static readonly BoolFormattingDefinition DoPlanReadableDef = BoolFormattingDefinition.Create("Plan-Readable", false);
    /// <summary>
    /// Threshold in degrees, default 180, above which object-oriented text is flipped; converted to
    /// radians before use.
    /// </summary>
    private static readonly NumberFormattingDefinition PlanReadableDef = NumberFormattingDefinition.Create("Plan-Readable Threshold", 180, 0, 360, Inclusivity.Exclusive);
    static STextProvider()
    {
        // The plan-readable toggle only makes sense when text follows the object, so it is shown
        // only for Orientation.Object.
        DoPlanReadableDef.IsVisibleSelector = settings => OrientationDef.Parse(settings) == Orientation.Object;
        // Visibility is chained: the threshold appears only while the toggle is itself visible and
        // switched on.
        PlanReadableDef.IsVisibleSelector = settings => DoPlanReadableDef.IsVisible(settings) && DoPlanReadableDef.Parse(settings);
    }

    /// <summary>
    /// The yield order sets the order in which the definitions are listed; the same fixed set is
    /// returned whatever the settings.
    /// </summary>
    public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
    {
        yield return StyleDef;
        yield return LayerDef;
        yield return UniqueLayoutLayerNamingAffix;
        yield return AnnotativeDef;
        yield return JustifyDef;
        yield return HeightDef;
        yield return WidthFactorDef;
        yield return ObliquingDef;
        yield return OrientationDef;
        yield return RotationDef;
        yield return DoPlanReadableDef;
        yield return PlanReadableDef;
        yield return HorizOffsetDef;
        yield return VertOffsetDef;
    }

    #endregion

    #region Labels
    
    /// <summary>
    /// Matching the exact RX class excludes types derived from DBText, such as attribute
    /// definitions, so only plain single-line text is returned.
    /// </summary>
    protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        using var data = new ModelSpaceBundle(trans, db);
        var rxClass = RXObject.GetClass(typeof(DBText));
        return data.ModelSpace
            .Cast<ObjectId>()
            .Where(id => id.ObjectClass.Equals(rxClass))
            .ToList();
    }

    /// <summary>
    /// Each id is opened for write, because Erase needs a writable object; disposing the wrapper
    /// does not undo the erase within the transaction.
    /// </summary>
    public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
    {
        foreach (var id in toDelete)
        {
            using var label = trans.Get<DBText>(id, OpenMode.ForWrite);
            label.Erase();
        }
    }
    private void CreateSText(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        // All settings are parsed once, before the loop, so every label in this run shares the
        // same formatting.
        var ls = processInfo.LabelSettings;
        var textStyleId = StyleDef.Parse(db, ls);
        var layer = LayerDef.Parse(db, ls);
        var layoutAffix = UniqueLayoutLayerNamingAffix.Parse(ls);
        var annotative = AnnotativeDef.Parse(ls);
        var justify = JustifyDef.Parse(ls);
        var height = HeightDef.Parse(ls);
        var widthFactor = WidthFactorDef.Parse(ls);
        var obliquing = ObliquingDef.Parse(ls);
        var orientation = OrientationDef.Parse(ls);
        var rotation = RotationDef.Parse(ls).ToRadians();
        var xOffset = HorizOffsetDef.Parse(ls);
        var yOffset = VertOffsetDef.Parse(ls);
        var doPlanReadable = DoPlanReadableDef.Parse(ls);
        var planReadable = PlanReadableDef.Parse(ls).ToRadians();

        var offset = new Vector2d(xOffset, yOffset);

        using var data = trans.GetModelSpaceBundle(db, OpenMode.ForWrite);
        foreach (var location in locations.AllLocations)
        {
            DBText label;
            // A null LabelId means the location has no label yet; storing the new id on the
            // location lets later runs update this text instead of adding a duplicate.
            if (location.LabelId.IsNull)
            {
                label = new DBText();
                // The entity must be appended and registered with the transaction before
                // SetDatabaseDefaults, so it belongs to this database when defaults are applied.
                data.ModelSpace.AppendEntity(label);
                trans.AddNewlyCreatedDBObject(label, true);
                label.SetDatabaseDefaults(db);
                location.LabelId = label.Id;
            }
            else
            {
                label = trans.Get<DBText>(location.LabelId, OpenMode.ForWrite);
            }

            using (label)
            {
                var refs = location.PartReferences;
                // DBText holds a single line, so line breaks in the resolved text are replaced
                // with spaces.
                label.TextString = processInfo.GetText(db, refs).Replace(Environment.NewLine, " ");
                label.TextStyleId = textStyleId;
                // Unique per-layout layers apply only when labeling is not model-space only and an affix is chosen;
                // otherwise the selected layer is used as is.
                if (processInfo.DrawingSettings.LabelingType != LabelingType.ModelSpace && layoutAffix != LayoutLayerNameAffix.All)
                {
                    label.LayerId = GetUniqueLayoutLayer(db, layer, location.LayoutName, layoutAffix);
                }
                else
                {
                    label.LayerId = layer;
                }
                label.Annotative = annotative ? AnnotativeStates.True : AnnotativeStates.False;
                label.Justify = justify.ToAttachmentPoint();
                label.Height = height;
                label.WidthFactor = widthFactor;
                label.Oblique = obliquing;
                // The location supplies a displacement for the offset under the chosen orientation
                // and an angle shift that is added to the user rotation.
                location.GetTranslation(offset, orientation, out var trnsfrm, out var angShift);
                var rotate = rotation + angShift; 
                // Plan-readable flipping: with the default 180° threshold, angles from 90° up to
                // 270° are turned by 180°. For example, 200° becomes 290° after adding 90°, is
                // flipped to 110°, and ends at 20°. An input of -100° becomes -10°, wraps to 350°,
                // is flipped to 170°, and ends at 80°. An input of 45° becomes 135°, stays below
                // the threshold, and returns unchanged.
                if (orientation == Orientation.Object && doPlanReadable)
                {
                    const double quarterCircle = Math.PI / 2;
                    rotate += quarterCircle;
                    // The % operator keeps the sign of a negative angle, so the next step wraps it
                    // into the range 0 to 2π.
                    rotate %= (2 * Math.PI);
                    if (rotate < 0)
                        rotate += (2 * Math.PI);
                    if (rotate >= planReadable)
                        rotate -= Math.PI;
                    rotate -= quarterCircle;
                }
                // Both points get the same value because DBText uses Position for left-based
                // justification and AlignmentPoint for the others; setting both keeps placement
                // correct for any justify choice.
                label.Position = location.Point + trnsfrm;
                label.AlignmentPoint = location.Point + trnsfrm;
                label.Rotation = rotate;
            }
            // Progress is reported once per location, whether the label was created or updated.
            processInfo.OnLabelUpdated();
        }
    }

    /// <summary>
    /// Public entry point; all label work is done in CreateSText.
    /// </summary>
    public void CreateLabels(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
    {
        CreateSText(db, trans, processInfo, locations);
    }
    #endregion

    #region Data

    /// <summary>
    /// Text labels need no other data contents before they can resolve.
    /// </summary>
    internal override IEnumerable<string> GetDataContentsDependencies()
    {
        yield break;
    }
    /// <summary>
    /// Only one data contents entry is offered, under this fixed name.
    /// </summary>
    internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
    {
        yield return "|Default|";
    }
    public override ViewType ViewTypes => ViewType.All;
    /// <summary>
    /// Labels are placed as static labels at their locations.
    /// </summary>
    public override AnchorPoint AnchorPoints => AnchorPoint.StaticLabel;
    public override Enums.DataContentsType DataContentsType => Enums.DataContentsType.RequiredText;
    
    #endregion

    #region Misc
    
    /// <summary>
    /// Display name of this provider; xrefs and fields are both reported as supported.
    /// </summary>
    public override string Name => "Singleline Text";
    public override bool SupportsXref => true;
    public override bool SupportsFields => true;
    
    #endregion
}
