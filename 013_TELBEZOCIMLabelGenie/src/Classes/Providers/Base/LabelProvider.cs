/*
 * Serves as the abstract base for providers that place and update Civil 3D labels at computed
 * locations. Each instance indexes its anchor, data source and required source providers by name,
 * and lookups for unknown or null names fall back to shared default providers. CreateLabels hands
 * work to the subclass's IAnchorTo implementation for the chosen anchor type, while
 * MatchExistingLabels pairs the labels returned by GetLabelIds with locations. Static helpers
 * resolve or create target layers, freeze per-layout layers in other layouts' viewports, and
 * attach annotation scales. Several members read the database's top transaction, so callers must
 * already have one open.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ACApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using ACDocument = Autodesk.AutoCAD.ApplicationServices.Document;
using DBObject = Autodesk.AutoCAD.DatabaseServices.DBObject;
using Viewport = Autodesk.AutoCAD.DatabaseServices.Viewport;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base;

/// <summary>
/// Subclasses declare their capabilities through the abstract and virtual properties and supply
/// label lookup, deletion and data contents naming; the base class keeps the provider registries
/// and the shared layer and scale helpers.
/// </summary>
internal abstract class LabelProvider
{
    public abstract string Name { get; }
    public abstract bool SupportsXref { get; }
    /// <summary>
    /// Unless a subclass overrides them, providers accept all segments and vertices but only the
    /// plan view type.
    /// </summary>
    public virtual SegmentOptions SegmentOptions => SegmentOptions.All;
    public virtual VertexOptions VertexOptions => VertexOptions.All;
    public virtual ViewType ViewTypes => ViewType.Plan;
    public abstract DataContentsType DataContentsType { get; }
    /// <summary>
    /// Derived from DataContentsType, so a subclass switches data contents on or off just by
    /// returning a value other than None.
    /// </summary>
    public bool SupportsDataContents => DataContentsType != DataContentsType.None;
    public virtual bool SupportsFields => false;
    public abstract AnchorPoint AnchorPoints { get; }
    public abstract IEnumerable<FormattingDefinition> FormattingDefinitions(LabelSettings settings);

    public LabelProvider(
        IList<DataSourceProvider> anchorProviders,
        IList<DataSourceProvider> dataSourceProviders,
        IList<RequiredSourceProvider> requiredProviders)
    {
        // ToDictionary throws on a duplicate name, so provider names must be unique within each
        // list or construction fails.
        AnchorProviders = new ReadOnlyDictionary<string, DataSourceProvider>(anchorProviders.ToDictionary(ap => ap.Name));
        DataSourceProviders = new ReadOnlyDictionary<string, DataSourceProvider>(dataSourceProviders.ToDictionary(dsp => dsp.Name));
        RequiredSourceProviders = new ReadOnlyDictionary<string, RequiredSourceProvider>(requiredProviders.ToDictionary(p => p.Name));
    }

    /// <summary>
    /// The generic anchor type picks which IAnchorTo implementation receives the call; if the
    /// subclass does not implement IAnchorTo for that type, an ArgumentException names both
    /// providers. Labels are always written into the write database.
    /// </summary>
    internal virtual void CreateLabels<TAnchor>(DatabaseInfo db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations)
        where TAnchor : DataSourceProvider
    {
        if (this is not IAnchorTo<TAnchor> anchorTo)
            throw new ArgumentException(
                $"\"{processInfo.AnchorProvider.Name}\" is not valid for label provider \"{processInfo.LabelProvider.Name}\"");
        anchorTo.CreateLabels(db.WriteDatabase, trans, processInfo, locations);
    }

    protected abstract List<ObjectId> GetLabelIds(Database db, Transaction trans, ProcessingInfo processInfo, LocationsInfo locations);

    internal abstract IEnumerable<string> GetDataContentsNames(Database db, LabelSettings labelSettings);

    internal abstract IEnumerable<string> GetDataContentsDependencies();

    protected void SetTextComponentOverrides(Label label, ProcessingInfo processInfo, Location location)
    {
        var overrides = processInfo.LabelSettings.DataContents;
        // Except for required-text providers, when no data contents entry asks for an override, the
        // label is left untouched, including any overrides it already has.
        if (DataContentsType != DataContentsType.RequiredText && overrides.All(d => !d.Value.DoOverride))
            return;

        var database = label.Database;
        var trans = database.TransactionManager.TopTransaction;
        // Clearing first means that any component without a matching entry, or whose entry has
        // DoOverride off, falls back to its plain style text.
        label.ClearAllTextComponentOverrides();
        var part = location.PartReferences;
        foreach (var id in label.GetTextComponentIds())
        {
            using (var comp = trans.Get<LabelStyleTextComponent>(id))
            {
                if (!overrides.TryGetValue(comp.Name, out var over))
                    continue;

                // For required text, every component with a matching entry is overridden outright,
                // whatever its DoOverride flag and Mode are.
                if (DataContentsType == DataContentsType.RequiredText)
                {
                    label.SetTextComponentOverride(id, over.GetFieldText(database, processInfo, part));
                    continue;
                }

                if (!over.DoOverride)
                    continue;

                // The base text comes from the style component, not from an earlier override, so
                // repeated updates do not stack. With style text "Sta" and field text "10+00",
                // Append gives "Sta10+00", Prepend gives "10+00Sta", and any other mode gives
                // "10+00".
                var original = comp.Text.Contents.Value;
                var newValue = over.GetFieldText(database, processInfo, part);
                var newOverride = over.Mode switch
                {
                    FieldOverrideMode.Append => original + newValue,
                    FieldOverrideMode.Prepend => newValue + original,
                    _ => newValue
                };
                label.SetTextComponentOverride(id, newOverride);
                label.GetTextComponentOverride(id);
            }
        }
    }

    protected static List<string> GetTextComponentNames(Database db, SelectionFormattingDefinition styleProp,
        LabelSettings settings)
    {
        // The transaction is only used for reading and is disposed without a commit.
        using (var trans = db.TransactionManager.StartTransaction())
        {
            var styleId = styleProp.Parse(db, settings);
            // A style setting that resolves to no style gives an empty name list rather than an
            // error.
            if (styleId.IsNull)
                return new List<string>();

            using (var style = trans.Get<LabelStyle>(styleId))
            {
                // ToList must run inside the using blocks because Select is lazy, and each
                // component has to be opened while the transaction is still alive.
                return style.GetComponents(LabelStyleComponentType.Text)
                    .Cast<ObjectId>()
                    .Select(compId =>
                    {
                        using (var comp = trans.Get<LabelStyleTextComponent>(compId))
                        {
                            return comp.Name;
                        }
                    })
                    .ToList();
            }
        }
    }

    public abstract void DeleteLabels(Database db, Transaction trans, IEnumerable<ObjectId> toDelete);

    internal void MatchExistingLabels(DatabaseInfo dbInfo, ProcessingInfo processInfo, LocationsInfo locations)
    {
        // Relies on the caller's open transaction; GetObject below opens anchors through the same
        // top transaction.
        var trans = dbInfo.WriteDatabase.TransactionManager.TopTransaction;
        var labelIds = GetLabelIds(dbInfo.WriteDatabase, trans, processInfo, locations);
        var usedAnchors = new List<long>();
        // The foreach below is the whole body of this if, so when
        // DeletePreviouslyCreatedLabelsOnUpdate is off, usedAnchors is passed to TryMatch empty.
        if (processInfo.LabelSettings.DeletePreviouslyCreatedLabelsOnUpdate)
        foreach (var anchorData in dbInfo.GetReadDatabases(processInfo.IncludeXrefs))
        {
            // Anchors are gathered from each read database, xrefs included when IncludeXrefs is
            // set, after the anchor filter is applied and manually selected objects are added.
            var allIds = processInfo.AnchorProvider.GetFilteredIds(anchorData.Database, trans,
                processInfo.LabelSettings.AnchorFilter);
            var filteredIds = processInfo.AnchorProvider.AddManualSelectionIds(anchorData.Database, trans, allIds,
                processInfo.LabelSettings.AnchorFilter.ManuallySelectedObjects);

            foreach (var id in filteredIds)
                using (var obj = id.GetObject(OpenMode.ForRead))
                {
                    // Anchors are recorded by their raw handle value instead of ObjectId.
                    usedAnchors.Add(obj.Handle.Value);
                }
        }

        foreach (var labelId in labelIds)
        {
            locations.TryMatch(dbInfo, trans, processInfo, labelId, usedAnchors);
        }
    }

    private ReadOnlyDictionary<string, DataSourceProvider> AnchorProviders { get; }

    /// <summary>
    /// A null name is treated as the empty string, so lookups never throw on null.
    /// </summary>
    public bool HasAnchorProvider(string name) => AnchorProviders.ContainsKey(name ?? string.Empty);

    public DataSourceProvider GetAnchorProvider(string name)
    {
        if (AnchorProviders.TryGetValue(name ?? string.Empty, out var provider))
            return provider;
        // Unknown names get the shared default provider instead of null, so callers need not check
        // for null.
        return DefaultDataSourceProvider.Instance;
    }

    public IEnumerable<DataSourceProvider> GetAnchorProviders() => AnchorProviders.Select(kvp => kvp.Value);

    private ReadOnlyDictionary<string, DataSourceProvider> DataSourceProviders { get; }

    public bool HasDataSourceProvider(string name)
    {
        // A name counts as a data source when it is registered either as a data source or as a
        // required source.
        return DataSourceProviders.ContainsKey(name ?? string.Empty) || RequiredSourceProviders.ContainsKey(name ?? string.Empty);
    }

    public DataSourceProvider GetDataSourceProvider(string name)
    {
        string key = name ?? string.Empty;
        DataSourceProvider provider;
        // Plain data sources are checked first, so a name registered in both dictionaries resolves
        // to the data source provider.
        if (DataSourceProviders.TryGetValue(key, out provider))
            return provider;
        if (RequiredSourceProviders.TryGetValue(key, out var required))
            return required;
        return DefaultDataSourceProvider.Instance;
    }

    /// <summary>
    /// Yields all data sources followed by all required sources; a name present in both
    /// dictionaries appears twice.
    /// </summary>
    public IEnumerable<DataSourceProvider> GetDataSourceProviders() =>
        DataSourceProviders.Select(kvp => kvp.Value)
            .Concat<DataSourceProvider>(RequiredSourceProviders.Select(kvp => kvp.Value));

    private ReadOnlyDictionary<string, RequiredSourceProvider> RequiredSourceProviders { get; }

    public bool HasRequiredSourceProvider(string name) => RequiredSourceProviders.ContainsKey(name ?? string.Empty);

    public RequiredSourceProvider GetRequiredSourceProvider(string name)
    {
        if (RequiredSourceProviders.TryGetValue(name ?? string.Empty, out var provider))
            return provider;
        // Falls back to the required-source default, not the plain data source default used
        // elsewhere.
        return DefaultRequiredSourceProvider.Instance;
    }

    public IEnumerable<RequiredSourceProvider> GetRequiredSourceProviders() => RequiredSourceProviders.Select(kvp => kvp.Value);

    /// <summary>
    /// This returns a resolver from object id to layer id. With None (no modifier), every object maps to
    /// the configured layer. Otherwise the layer name comes from the modifier template, where "*"
    /// stands for the source object's layer name.
    /// </summary>
    protected static Func<ObjectId, ObjectId> GetObjectLayerSetting(Database database, SettingsObjectLayerType type,
        DataSourceProvider provider)
    {
        using (var doc = CivilDocument.GetCivilDocument(database))
        {
            var layerSettings = doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(type);
            // With no modifier, the layer id is read once and captured, so the returned function
            // never touches the layer table.
            if (layerSettings.Modifier == ObjectLayerModifierType.None)
            {
                var layerId = layerSettings.LayerId;
                return _ => layerId;
            }

            // The cache is keyed by source layer name and captured by the returned function, so
            // each source layer is resolved or created once per function instance.
            var cache = new Dictionary<string, ObjectId>();
            var originalLayerName = layerSettings.LayerName;
            var originalLayerId = layerSettings.LayerId;
            var mode = layerSettings.Modifier;
            var template = layerSettings.ModifierValue;

            // return a function to get the ID
            return id =>
            {
                // The function opens objects through whatever transaction is on top when it is
                // called, not when it was built.
                var trans = database.TransactionManager.TopTransaction;
                var layerName = provider.GetObjectLayerName(database, trans, id);
                if (cache.TryGetValue(layerName, out var cachedId))
                    return cachedId;
                // Every "*" in the template is replaced by the source layer name. With configured
                // layer "C-ANNO" and source layer "ROAD", Prefix with template "*-" gives
                // "ROAD-C-ANNO"; any other modifier appends, so template "-*" gives "C-ANNO-ROAD".
                // RepairSymbolName then makes the result a valid layer name.
                var newLayerName = mode == ObjectLayerModifierType.Prefix
                    ? SymbolUtilityServices.RepairSymbolName(template.Replace("*", layerName) + originalLayerName, true)
                    : SymbolUtilityServices.RepairSymbolName(originalLayerName + template.Replace("*", layerName), true);
                using (var layers = trans.Get<LayerTable>(database.LayerTableId))
                {
                    if (layers.Has(newLayerName))
                    {
                        cache[layerName] = layers[newLayerName];
                        return layers[newLayerName];
                    }

                    // The layer table was opened for reading and must be upgraded before a new
                    // record can be added.
                    layers.UpgradeOpen();

                    using (var originalLayer = trans.Get<LayerTableRecord>(originalLayerId))
                    using (var newLayer = new LayerTableRecord())
                    {
                        // The new layer inherits the configured layer's properties and only its
                        // name changes; it persists only if the caller's transaction commits.
                        newLayer.CopyFrom(originalLayer);
                        newLayer.Name = newLayerName;
                        layers.Add(newLayer);
                        trans.AddNewlyCreatedDBObject(newLayer, true);
                        cache[layerName] = newLayer.Id;
                        return newLayer.Id;
                    }
                }
            };
        }
    }

    /// <summary>
    /// Builds the layout-specific name from the layer and layout names. With layer "LBL" and layout
    /// "Layout1", Prefix gives "Layout1-LBL" and Suffix gives "LBL-Layout1". It runs and commits
    /// its own transaction.
    /// </summary>
    protected static ObjectId GetUniqueLayoutLayer(Database database, ObjectId layerId, string layoutName,
        LayoutLayerNameAffix affix)
    {
        var newLayer = ObjectId.Null;
        using (var doc = CivilDocument.GetCivilDocument(database))
        {
            using (var trans = database.TransactionManager.StartTransaction())
            {
                using (var layers = trans.Get<LayerTable>(database.LayerTableId))
                {
                    string originalLayerName;

                    using (var oldLayer = trans.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord)
                    {
                        originalLayerName = oldLayer.Name;
                    }

                    string newLayerName;

                    if (affix == LayoutLayerNameAffix.Prefix)
                    {
                        newLayerName = layoutName + "-" + originalLayerName;
                    }
                    else
                    {
                        newLayerName = originalLayerName + "-" + layoutName;
                    }

                    if (layers.Has(newLayerName))
                    {
                        // An existing layout layer is reused as is; viewport freezing happens only
                        // when the layer is first created.
                        newLayer = layers[newLayerName];
                    }
                    else
                    {
                        var defLayerId = layers[originalLayerName];
                        layers.UpgradeOpen();
                        using (var defLayer = trans.Get<LayerTableRecord>(defLayerId))
                        using (var layout = new LayerTableRecord())
                        {
                            layout.CopyFrom(defLayer);
                            layout.Name = newLayerName;
                            layers.Add(layout);
                            trans.AddNewlyCreatedDBObject(layout, true);


                            // This runs before the commit, so FreezeLayerOnViewports sees the
                            // transaction started above as the top transaction and freezes the new
                            // layer in viewports of the other layouts.
                            FreezeLayerOnViewports(database, layout, layoutName);
                            newLayer = layout.Id;
                        }
                    }
                }

                trans.Commit();
            }
        }

        return newLayer;
    }

    /// <summary>
    /// Builds names with the same affix rule as GetUniqueLayoutLayer, so both must be given the
    /// same base layer and affix to address the same layers.
    /// </summary>
    protected static void DeleteUnusedUniqueLayoutLayers(Database database, ObjectId layerId,
        List<string> layoutNames, LayoutLayerNameAffix affix)
    {
        using (var doc = CivilDocument.GetCivilDocument(database))
        {
            using (var trans = database.TransactionManager.StartTransaction())
            {
                using (var layers = trans.Get<LayerTable>(database.LayerTableId))
                {
                    string originalLayerName;

                    using (var oldLayer = trans.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord)
                    {
                        originalLayerName = oldLayer.Name;
                    }

                    foreach (var layName in layoutNames)
                    {
                        string newLayerName;

                        if (affix == LayoutLayerNameAffix.Prefix)
                        {
                            newLayerName = layName + "-" + originalLayerName;
                        }
                        else
                        {
                            newLayerName = originalLayerName + "-" + layName;
                        }

                        if (layers.Has(newLayerName))
                        {
                            var ids = new ObjectIdCollection { layers[newLayerName] };
                            // Purge keeps in the collection only the ids that nothing references,
                            // so a count above zero means this layout layer is unused and can be
                            // erased.
                            database.Purge(ids);
                            if (ids.Count > 0)
                            {
                                using (var toDelete = trans.GetObject(layers[newLayerName], OpenMode.ForWrite) as LayerTableRecord)
                                {
                                    // If erasing fails, the layer stays and the loop moves on to
                                    // the next layout name.
                                    try
                                    {
                                        toDelete.Erase(true);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }

                trans.Commit();
            }
        }
    }

    /// <summary>
    /// Must run inside an open transaction, because it opens layouts and viewports through the top
    /// transaction.
    /// </summary>
    private static void FreezeLayerOnViewports(Database database, LayerTableRecord newLayer, string layoutName)
    {
        var freezeLayers = new List<ObjectId>();
        var trans = database.TransactionManager.TopTransaction;

        using (var layouts = trans.Get<DBDictionary>(database.LayoutDictionaryId))
        {
            // Every layout except the one keyed "Model" is collected, so only paper-space layouts
            // are considered.
            freezeLayers.AddRange(layouts.Cast<DictionaryEntry>()
                .Where(kvp => (string)kvp.Key != "Model")
                .Select(entry => (ObjectId)entry.Value));
        }

        // Layouts are ordered by tab order, so viewports are processed in the order the layout
        // tabs appear.
        freezeLayers = freezeLayers.OrderBy(layoutId =>
        {
            using (var layout = (Layout)trans.GetObject(layoutId, OpenMode.ForRead))
            {
                return layout.TabOrder;
            }
        }).ToList();

        var viewportClass = RXClass.GetClass(typeof(Viewport));
        var viewportIds = new List<ObjectId>();
        foreach (var layoutId in freezeLayers)
        {
            var ids = new List<ObjectId>();
            using (var layout = (Layout)trans.GetObject(layoutId, OpenMode.ForRead))
            using (var block = (BlockTableRecord)trans.GetObject(layout.BlockTableRecordId, OpenMode.ForRead))
            {
                // The layout the layer belongs to is skipped, so the layer stays visible there and
                // is frozen in every other layout's viewports.
                if (layout.LayoutName != layoutName)
                {
                    ids.AddRange(block.Cast<ObjectId>().Where(id => id.ObjectClass.Equals(viewportClass)));

                    foreach (var id in ids)
                    {
                        // The Contains check keeps each viewport id once even if it turns up
                        // again.
                        if (!viewportIds.Contains(id)) viewportIds.Add(id);
                    }
                }
            }
        }

        var frozenLayers = new ObjectIdCollection { newLayer.ObjectId };

        foreach (var id in viewportIds)
        {
            using (var viewport = (Viewport)trans.GetObject(id, OpenMode.ForWrite))
            {
                var isLayerFrozenInViewport = viewport.IsLayerFrozenInViewport(newLayer.ObjectId);
                viewport.FreezeLayersInViewport(frozenLayers.GetEnumerator());
                isLayerFrozenInViewport = viewport.IsLayerFrozenInViewport(newLayer.ObjectId);
            }
        }
    }

    protected static void AddAnnotationScale(DBObject obj, Location location) => AddAnnotationScale(obj, location, out _);

    /// <summary>
    /// Uses the viewport's annotation scale when the location lies in a viewport, otherwise the
    /// database's current annotation scale.
    /// </summary>
    protected static void AddAnnotationScale(DBObject obj, Location location, out AnnotationScale scale)
    {
        var database = obj.Database;
        var trans = database.TransactionManager.TopTransaction;

        AnnotationScale scaleFromLabelOffset;
        if (location.ViewportId.IsNull)
        {
            scaleFromLabelOffset = database.Cannoscale;
        }
        else
        {
            using (var viewport = trans.Get<Viewport>(location.ViewportId))
            {
                scaleFromLabelOffset = viewport.AnnotationScale;
            }
        }

        // The matching context is looked up by name in this database's scale collection, so the
        // object receives the scale instance registered in its own database.
        var contexts = database.ObjectContextManager.GetContextCollection(scaleFromLabelOffset.CollectionName);
        scale = contexts.GetContext(scaleFromLabelOffset.Name) as AnnotationScale;
        // Adding only when missing means repeated calls on the same object and scale leave its
        // contexts unchanged.
        if (!obj.HasContext(scale))
            obj.AddContext(scale);
    }

    /// <summary>
    /// Reflects the active document, which need not own the database passed to the other helpers.
    /// </summary>
    protected static ACDocument CurrentDocument => ACApplication.DocumentManager.CurrentDocument;

    protected static Database CurrentDatabase => CurrentDocument.Database;
}
