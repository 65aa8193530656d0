/*
 * A placeholder label provider named "Invalid Label" that does nothing: it has no anchor, data or
 * required providers, no formatting definitions, no anchor points and no data contents. It finds
 * no labels and has nothing to delete. The only instance is the static Instance, because the
 * constructor is private.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;

[IgnoreProvider]
internal sealed class DefaultLabelProvider : LabelProvider
{
    private DefaultLabelProvider()
        : base(
            new List<DataSourceProvider>(),
            new List<DataSourceProvider>(),
            new List<RequiredSourceProvider>())
    {
    }

    public override string Name => "Invalid Label";

    public override bool SupportsXref => true;

    public override IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings)
    {
        yield break;
    }

    /// <summary>
    /// Built once when the type is first used and shared by every caller.
    /// </summary>
    public static DefaultLabelProvider Instance { get; } = new DefaultLabelProvider();

    public override AnchorPoint AnchorPoints => AnchorPoint.None;

    public override DataContentsType DataContentsType => DataContentsType.None;

    protected override List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo,
        LocationsInfo locations)
    {
        // Returns a new empty list on each call, so callers may change it.
        return new List<ObjectId>();
    }

    public override void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete)
    {
    }

    internal override IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings)
    {
        yield break;
    }

    internal override IEnumerable<string> GetDataContentsDependencies()
    {
        yield break;
    }
}
