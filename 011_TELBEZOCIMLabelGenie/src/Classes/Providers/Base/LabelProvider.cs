/*
 * Defines the abstract base for label providers in an AutoCAD Civil 3D add-in. It holds three
 * name-keyed, read-only tables of data source providers and answers name lookups, returning shared
 * default providers for unknown names. CreateLabels has a derived class create labels for the
 * given locations inside the caller's top transaction, then registers each new label id with the
 * LocationsInfo. Protected helpers apply per-component text overrides, read text component names
 * from a style, attach annotation scales, and build or reuse derived layers. Several helpers read
 * TopTransaction, so they need a transaction the caller has already started, while the two
 * layer-affix helpers open and commit their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
    internal abstract class LabelProvider
    {
        /// <summary>
        /// Mapping sources keyed by each provider's Name; fixed after construction.
        /// </summary>
        private readonly ReadOnlyDictionary<string, DataSourceProvider> mappingDataSourceDictionary;

        /// <summary>
        /// Label calldown sources; GetLabelSource searches these before the required sources.
        /// </summary>
        private readonly ReadOnlyDictionary<string, DataSourceProvider> labelCalldowndDataSourceDictionary;

        /// <summary>
        /// Required sources. HasLabelSource, GetLabelSource and GetLabelSources also treat these as
        /// label sources.
        /// </summary>
        private readonly ReadOnlyDictionary<string, RequiredSourceProvider> requiredDataSourceDictionary;

        public abstract string Name { get; }
        public abstract TELBEZO.CIM.LabelGenie.Enums.AnchorPoint AnchorPoints { get; }

        public bool SupportsDataContents => ContentsType != DataContentsType.None;
        public abstract DataContentsType ContentsType { get; }
        public virtual SegmentOptions SegmentOptions => SegmentOptions.All;
        public virtual VertexOptions VertexOptions => VertexOptions.All;
        public virtual ViewType ViewTypes => ViewType.Plan;

        public virtual bool SupportsFields => false;
        public abstract bool RequiresLocation { get; }

        public abstract IEnumerable<FormattingDefinition> GetFormattingDefinitions(LabelSettings settings);

        /// <summary>
        /// ToDictionary throws if a list is null, a Name is null, or two providers in the same list
        /// share a Name. The same name may appear in both the calldown and required lists without
        /// error, and the calldown entry then wins in GetLabelSource.
        /// </summary>
        public LabelProvider(IList<DataSourceProvider> mappingLabelSourceList,
                             IList<DataSourceProvider> alsList,
                             IList<RequiredSourceProvider> reqList)
        {
            mappingDataSourceDictionary = new ReadOnlyDictionary<string, DataSourceProvider>(mappingLabelSourceList.ToDictionary(p => p.Name));
            labelCalldowndDataSourceDictionary = new ReadOnlyDictionary<string, DataSourceProvider>(alsList.ToDictionary(p => p.Name));
            requiredDataSourceDictionary = new ReadOnlyDictionary<string, RequiredSourceProvider>(reqList.ToDictionary(p => p.Name));
        }

        /// <summary>
        /// Needs an open top transaction. The ids are passed to AddLabel one by one, in the order
        /// CreateLabelsForLocations returns them, all within that same transaction.
        /// </summary>
        internal void CreateLabels(DatabaseInfo db, ProcessingInfo processInfo, LocationsInfo locationInfo)
        {
            var trans = db.Database.TransactionManager.TopTransaction;
            foreach (var labelId in CreateLabelsForLocations(db.Database, trans, processInfo, locationInfo))
            {
                locationInfo.AddLabel(db, trans, processInfo, labelId);
            }
        }

        /// <summary>
        /// Sends the call to this provider's IAnchorTo&lt;TAnchor&gt; implementation. If the
        /// derived class does not implement it for the anchor type, an ArgumentException is thrown,
        /// and its message uses the names from processInfo.
        /// </summary>
        internal virtual void PrepareAndCreateLabels<TAnchor>(DatabaseInfo db,
                                                              Transaction trans,
                                                              ProcessingInfo processInfo,
                                                              LocationsInfo locationInfo) where TAnchor : DataSourceProvider
        {
            var thisSourceProvider = this as IAnchorTo<TAnchor>;

            if (thisSourceProvider == null)
                throw new ArgumentException($"{processInfo.LabelProvider.Name} is not supported when " +
                                            $"source is of type {processInfo.AnchorSource.Name}.");

            thisSourceProvider.PrepareAndCreateLabels(db.Database, trans, processInfo, locationInfo);
        }

        /// <summary>
        /// Derived classes create the labels here. The returned ids are exactly what CreateLabels
        /// hands to LocationsInfo.AddLabel.
        /// </summary>
        protected abstract List<ObjectId> CreateLabelsForLocations(Database db,
                                                                   Transaction trans,
                                                                   ProcessingInfo processInfo,
                                                                   LocationsInfo locationInfo);

        public abstract void FreezeObjectsFromRefresh(Database db, Transaction trans, IEnumerable<ObjectId> labelIds);

        internal abstract IEnumerable<string> GetVariablesInEnteredData(Database db, LabelSettings settings);
        internal abstract IEnumerable<string> GetPartsUsedInDataFromIdentifiersPattern();

        /// <summary>
        /// For RequiredText contents, every text component whose name has a DataContents entry gets
        /// that entry's field text, whatever DoOverride says. For other contents, only entries with
        /// DoOverride set change text, merged with the style text according to Mode.
        /// </summary>
        protected void UpdateObjectSpecificMappingData(Label label, ProcessingInfo processInfo, Location location)
        {
            var overrides = processInfo.LabelSettings.DataContents;

            // When no entry asks for an override and the contents are not required text, the
            // label is left untouched, including any overrides it already has.
            if (ContentsType != DataContentsType.RequiredText && overrides.All(kvp => !kvp.Value.DoOverride))
                return;

            var db = label.Database;
            var trans = db.TransactionManager.TopTransaction;

            // Clearing first means overrides are rebuilt from the style text on every run, so
            // Append does not stack on an earlier result. It also means components without a
            // matching entry end up with no override.
            label.ClearAllTextComponentOverrides();
            var overridePartRefs = location.OverridePartReferences;
            foreach (ObjectId compId in label.GetTextComponentIds())
            {
                using (var comp = trans.GetObject<LabelStyleTextComponent>(compId, OpenMode.ForRead))
                {
                    // Entries are matched by text component name. Components whose name has no
                    // entry keep no override.
                    if (overrides.TryGetValue(comp.Name, out var dci))
                    {
                        if (ContentsType == DataContentsType.RequiredText)
                        {
                            label.SetTextComponentOverride(compId, dci.GetFieldText(db, processInfo, overridePartRefs));
                            continue;
                        }
                        if (dci.DoOverride)
                        {
                            // The base is the style component's own text, not a previous override.
                            // For example, style text "STA " with Append and field text "1+00"
                            // gives "STA 1+00", while Prepend gives "1+00STA ".
                            var existingText = comp.Text.Contents.Value;
                            var overrideText = dci.GetFieldText(db, processInfo, overridePartRefs);
                            // Any mode other than Append or Prepend falls through to Replace.
                            switch (dci.Mode)
                            {
                                case FieldOverrideMode.Append:
                                    existingText += overrideText;
                                    break;
                                case FieldOverrideMode.Prepend:
                                    existingText = overrideText + existingText;
                                    break;
                                default:
                                case FieldOverrideMode.Replace:
                                    existingText = overrideText;
                                    break;
                            }

                            label.SetTextComponentOverride(compId, existingText);
                            label.GetTextComponentOverride(compId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses its own transaction, which is never committed; this is harmless because it only
        /// reads. A null style id gives an empty list. Names come back in the style's component
        /// order, and duplicate names are kept.
        /// </summary>
        protected static List<string> GetTextComponentNames(Database db, SelectionFormattingDefinition definition, LabelSettings settings)
        {
            using (var trans = db.TransactionManager.StartTransaction())
            {
                var styleId = definition.GetStyleId(db, settings);
                if (styleId.IsNull)
                    return new List<string>();

                using (var style = trans.GetObject<LabelStyle>(styleId, OpenMode.ForRead))
                {
                    // ToList runs inside the using blocks so that every component is opened while
                    // the transaction and style are still open. Deferred enumeration would run
                    // after they are disposed.
                    return style.GetComponents(LabelStyleComponentType.Text)
                        .Cast<ObjectId>()
                        .Select(compId =>
                        {
                            using (var comp = trans.GetObject<LabelStyleTextComponent>(compId, OpenMode.ForRead))
                            {
                                return comp.Name;
                            }
                        })
                        .ToList();
                }
            }
        }

        /// <summary>
        /// Overload for callers that do not need the resolved scale.
        /// </summary>
        protected static void AddAnnotationScale(Autodesk.AutoCAD.DatabaseServices.DBObject obj, Location location)
        {
            AddAnnotationScale(obj, location, out _);
        }

        /// <summary>
        /// Takes the scale from the location's viewport when it has one, and otherwise from the
        /// database's current annotation scale. It then looks up the scale by name in the database
        /// context collection, and adds it only if the object lacks it, so repeated calls add
        /// nothing. A top transaction is needed when a viewport id is set.
        /// </summary>
        protected static void AddAnnotationScale(Autodesk.AutoCAD.DatabaseServices.DBObject obj, Location location, out AnnotationScale scale)
        {
            var db = obj.Database;
            var trans = db.TransactionManager.TopTransaction;
            AnnotationScale annotationScale;
            if (location.ViewportId.IsNull)
            {
                annotationScale = db.Cannoscale;
            }
            else
            {
                using (var viewport = trans.GetObject<Viewport>(location.ViewportId, OpenMode.ForRead))
                {
                    annotationScale = viewport.AnnotationScale;
                }
            }
            var contexts = db.ObjectContextManager.GetContextCollection(annotationScale.CollectionName);
            // The context is fetched again by name from the database's own collection, so the
            // object gets the context instance that is registered there.
            scale = contexts.GetContext(annotationScale.Name) as AnnotationScale;
            if (!obj.HasContext(scale))
                obj.AddContext(scale);
        }

        private ReadOnlyDictionary<string, DataSourceProvider> MappingDataSourceDictionary
            => mappingDataSourceDictionary;

        /// <summary>
        /// A null name is mapped to an empty string, so the lookup never throws
        /// ArgumentNullException.
        /// </summary>
        public bool HasMappingSource(string sourceName) => MappingDataSourceDictionary.ContainsKey(sourceName ?? string.Empty);
        /// <summary>
        /// An unknown name returns the shared DefaultDataSourceProvider.Instance rather than null.
        /// </summary>
        public DataSourceProvider GetMappingSource(string sourceName) => MappingDataSourceDictionary.TryGetValue(sourceName ?? string.Empty, out var value) ? value : DefaultDataSourceProvider.Instance;
        public IEnumerable<DataSourceProvider> GetMappingSources() => MappingDataSourceDictionary.Select(kvp => kvp.Value);

        private ReadOnlyDictionary<string, DataSourceProvider> LabelCalldownDataSourceDictionary
            => labelCalldowndDataSourceDictionary;

        /// <summary>
        /// True if the name is in either the calldown table or the required table.
        /// </summary>
        public bool HasLabelSource(string sourceName)
            => LabelCalldownDataSourceDictionary.ContainsKey(sourceName ?? string.Empty)
            || RequiredDataSourceDictionary.ContainsKey(sourceName ?? string.Empty);

        /// <summary>
        /// The calldown table is searched first, then the required table, then the shared default.
        /// </summary>
        public DataSourceProvider GetLabelSource(string sourceName)
        {
            if (LabelCalldownDataSourceDictionary.TryGetValue(sourceName ?? string.Empty, out var ret))
                return ret;
            if (RequiredDataSourceDictionary.TryGetValue(sourceName ?? string.Empty, out var reqRet))
                return reqRet;
            return DefaultDataSourceProvider.Instance;
        }
        /// <summary>
        /// Calldown sources come first, then required sources. A name present in both tables
        /// appears twice.
        /// </summary>
        public IEnumerable<DataSourceProvider> GetLabelSources() => LabelCalldownDataSourceDictionary.Select(p => p.Value).Concat(RequiredDataSourceDictionary.Select(p => p.Value));

        private ReadOnlyDictionary<string, RequiredSourceProvider> RequiredDataSourceDictionary
            => requiredDataSourceDictionary;

        public bool HasRequiredSource(string sourceName) => RequiredDataSourceDictionary.ContainsKey(sourceName ?? string.Empty);
        /// <summary>
        /// An unknown name returns the shared DefaultRequiredSourceProvider.Instance.
        /// </summary>
        public RequiredSourceProvider GetRequiredSource(string sourceName) => RequiredDataSourceDictionary.TryGetValue(sourceName ?? string.Empty, out var value) ? value : DefaultRequiredSourceProvider.Instance;
        public IEnumerable<RequiredSourceProvider> GetRequiredSources() => RequiredDataSourceDictionary.Select(kvp => kvp.Value);

        /// <summary>
        /// Returns a function that maps an object id to a layer id. If the Civil layer setting has
        /// no modifier, every id maps to the setting's fixed layer. Otherwise each call asks the
        /// provider for the object's layer name, puts it into the modifier template, joins the
        /// result to the setting's layer name, and reuses or creates that layer. A cache keyed by
        /// source layer name persists in the closure across calls.
        /// </summary>
        protected static Func<ObjectId, ObjectId> CreateGetLayerIdMethod(Database db, SettingsObjectLayerType layerType, DataSourceProvider provider)
        {
            // The setting values are copied into locals before the CivilDocument is disposed,
            // because the returned function runs later.
            using (var civDoc = CivilDocument.GetCivilDocument(db))
            {
                var setting = civDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(layerType);
                if (setting.Modifier == ObjectLayerModifierType.None)
                {
                    var id = setting.LayerId;
                    return (objectId => id);
                }
                Dictionary<string, ObjectId> cache = new Dictionary<string, ObjectId>();
                var originalLayerName = setting.LayerName;
                var originalLayerId = setting.LayerId;
                var mode = setting.Modifier;
                var template = setting.ModifierValue;

                // Runs when it is invoked, not when it is built, and uses whichever transaction is
                // top at that moment, so one must be active.
                return ((ObjectId id) =>
                {
                    var trans = db.TransactionManager.TopTransaction;
                    var layerName = provider.GetObjectLayerName(db, trans, id);
                    if (cache.TryGetValue(layerName, out var ret))
                        return ret;
                    string newLayerName;
                    // For a source layer name "A" and a setting layer "B", Prefix gives the filled
                    // template followed by "B". Any other modifier gives "B" followed by the
                    // filled template, each then repaired into a valid symbol name.
                    if (mode == ObjectLayerModifierType.Prefix)
                    {
                        newLayerName = SymbolUtilityServices.RepairSymbolName(template.Replace("[ CQNL9MGX43 ]", layerName) + originalLayerName, true);
                    }
                    else
                    {
                        newLayerName = SymbolUtilityServices.RepairSymbolName(originalLayerName + template.Replace("[ CQNL9MGX43 ]", layerName), true);
                    }
                    using (LayerTable layerTable = trans.GetObject<LayerTable>(db.LayerTableId, OpenMode.ForRead))
                    {
                        // An existing layer with the built name is reused as it stands and cached.
                        if (layerTable.Has(newLayerName))
                        {
                            var ret2 = layerTable[newLayerName];
                            cache[layerName] = ret2;
                            return ret2;
                        }
                        else
                        {
                            // The table must be open for write before Add. The new record starts
                            // as a copy of the setting's original layer, so it inherits that
                            // layer's properties under the new name.
                            layerTable.UpgradeOpen();
                            using (LayerTableRecord origTableRecord = trans.GetObject<LayerTableRecord>(originalLayerId, OpenMode.ForRead))
                            {
                                using (LayerTableRecord newTableRecord = new LayerTableRecord())
                                {
                                    newTableRecord.CopyFrom(origTableRecord);
                                    newTableRecord.Name = newLayerName;
                                    layerTable.Add(newTableRecord);
                                    // Registers the record with the caller's transaction, so the
                                    // new layer is committed or rolled back together with that
                                    // transaction.
                                    trans.AddNewlyCreatedDBObject(newTableRecord, true);

                                    var ret3 = newTableRecord.Id;
                                    cache[layerName] = ret3;
                                    return ret3;
                                }
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Builds a name from the layer record behind labelId and the affix, joined by a hyphen:
        /// for "C-ANNO" and "L1", Prefix gives "L1-C-ANNO" and Suffix gives "C-ANNO-L1". The layer
        /// is reused if present, or else created and frozen in viewports. labelId must refer to a
        /// LayerTableRecord, since its Name is read through an as-cast. The method commits its own
        /// transaction and returns the layer id.
        /// </summary>
        protected static ObjectId CreateLayerLabelTextComponentAnchor(Database db, ObjectId labelId, string suffix, LayoutLayerNameAffix layoutLayerNameAffix)
        {
            ObjectId newLayerId = ObjectId.Null;
            using (var _ = CivilDocument.GetCivilDocument(db))
            {
                using (var trans = db.TransactionManager.StartTransaction())
                {
                    using (var layerTable = trans.GetObject<LayerTable>(db.LayerTableId, OpenMode.ForRead))
                    {
                        string origLayerName;
                        using (var origTableRecord = trans.GetObject(labelId, OpenMode.ForRead) as LayerTableRecord)
                        {
                            origLayerName = origTableRecord.Name;
                        }

                        string newLayerName;
                        if (layoutLayerNameAffix == LayoutLayerNameAffix.Prefix)
                        {
                            newLayerName = $"{suffix}-{origLayerName}";
                        }
                        else
                        {
                            newLayerName = $"{origLayerName}-{suffix}";
                        }

                        // An existing layer is returned unchanged, and viewport freezing happens
                        // only for layers created here.
                        if (layerTable.Has(newLayerName))
                        {
                            newLayerId = layerTable[newLayerName];
                        }
                        else
                        {
                            var id = layerTable[origLayerName];
                            layerTable.UpgradeOpen();
                            using (var origTableRecord = trans.GetObject<LayerTableRecord>(id, OpenMode.ForRead))
                            {
                                using (var newTableRecord = new LayerTableRecord())
                                {
                                    newTableRecord.CopyFrom(origTableRecord);
                                    newTableRecord.Name = newLayerName;
                                    layerTable.Add(newTableRecord);
                                    trans.AddNewlyCreatedDBObject(newTableRecord, true);

                                    // Must follow AddNewlyCreatedDBObject, because the freezing
                                    // uses the new record's Id and the still-open top transaction.
                                    ResolveViewportFreezing(db, newTableRecord, suffix);
                                    newLayerId = newTableRecord.Id;
                                }
                            }
                        }
                    }
                    // Without this commit, disposing the transaction would roll back the new layer
                    // and its viewport freezes.
                    trans.Commit();
                }
            }
            return newLayerId;
        }

        /// <summary>
        /// For each affix, rebuilds the same name CreateLayerLabelTextComponentAnchor would produce
        /// and erases that layer if it exists and is unreferenced. Affixes whose layer does not
        /// exist are skipped, and the transaction is committed at the end.
        /// </summary>
        protected static void PurgeAllLabelLayerLayoutAffixes(Database db, ObjectId labelId, List<string> affixes, LayoutLayerNameAffix layoutLayerNameAffix)
        {
            using (var _ = CivilDocument.GetCivilDocument(db))
            {
                using (var trans = db.TransactionManager.StartTransaction())
                {
                    using (var layerTable = trans.GetObject<LayerTable>(db.LayerTableId, OpenMode.ForRead))
                    {
                        string origLayerName;
                        using (var origTableRecord = trans.GetObject(labelId, OpenMode.ForRead) as LayerTableRecord)
                        {
                            origLayerName = origTableRecord.Name;
                        }

                        foreach (var suffix in affixes)
                        {
                            string newLayerName;
                            if (layoutLayerNameAffix == LayoutLayerNameAffix.Prefix)
                            {
                                newLayerName = $"{suffix}-{origLayerName}";
                            }
                            else
                            {
                                newLayerName = $"{origLayerName}-{suffix}";
                            }

                            if (layerTable.Has(newLayerName))
                            {
                                var objIds = new ObjectIdCollection();
                                objIds.Add(layerTable[newLayerName]);
                                // Database.Purge removes from the collection any ids that are
                                // still referenced. A non-zero count afterward therefore means the
                                // layer is unused and can be erased, and referenced layers are
                                // left in place.
                                db.Purge(objIds);

                                if (objIds.Count > 0)
                                {
                                    using (var newTableRecord = trans.GetObject(layerTable[newLayerName], OpenMode.ForWrite) as LayerTableRecord)
                                    {
                                        try
                                        {
                                            // Erase errors are ignored, so the loop continues with
                                            // the remaining affixes and the transaction still
                                            // commits.
                                            newTableRecord.Erase(true);
                                        }
                                        catch { }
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
        /// Freezes the layer in every viewport found on layouts whose name differs from layoutName,
        /// leaving that layout's viewports alone. It works inside the caller's top transaction.
        /// </summary>
        private static void ResolveViewportFreezing(Database db, LayerTableRecord ltr, string layoutName)
        {
            var trans = db.TransactionManager.TopTransaction;
            var layoutIds = new List<ObjectId>();
            using (var layoutDict = trans.GetObject<DBDictionary>(db.LayoutDictionaryId, OpenMode.ForRead))
            {
                layoutIds.AddRange(
                    layoutDict
                        .Cast<DictionaryEntry>()
                        .Where(kvp => (string)kvp.Key != ACadConstants.MODEL)
                        .Select(entry => (ObjectId)entry.Value));
            }
            // Process layouts in tab order so they are processed in a consistent order for tests
            layoutIds = layoutIds.OrderBy((layoutId) =>
            {
                using (var layout = trans.GetObject<Layout>(layoutId, OpenMode.ForRead))
                {
                    return layout.TabOrder;
                }
            }).ToList();

            // Viewports are recognized by comparing each entity's runtime class, so entities do
            // not have to be opened just to test their type.
            var viewportClass = RXObject.GetClass(typeof(Viewport));

            var viewportIds = new List<ObjectId>();

            foreach (var layoutId in layoutIds)
            {
                var layoutViewports = new List<ObjectId>();
                using (var lay = trans.GetObject<Layout>(layoutId, OpenMode.ForRead))
                {
                    using (var btr = trans.GetObject<BlockTableRecord>(lay.BlockTableRecordId, OpenMode.ForRead))
                    {
                        if (lay.LayoutName != layoutName)
                        {
                            layoutViewports
                                .AddRange(btr
                                    .Cast<ObjectId>()
                                    .Where(id => id.ObjectClass.Equals(viewportClass)));

                            foreach (var vp in layoutViewports)
                            {
                                // The Contains check stops a viewport from being added twice, so
                                // each one is opened for write only once.
                                if (!viewportIds.Contains(vp))
                                    viewportIds.Add(vp);
                            }
                        }
                    }
                }
            }

            // A single-id collection, reused for each viewport, because FreezeLayersInViewport
            // takes an enumerator over ids.
            var freezeList = new ObjectIdCollection();
            freezeList.Add(ltr.Id);

            foreach (var vportId in viewportIds)
            {
                using (var viewport = trans.GetObject<Viewport>(vportId, OpenMode.ForWrite))
                {
                    var isLayerFrozenInViewport = viewport.IsLayerFrozenInViewport(ltr.Id);
                    viewport.FreezeLayersInViewport(freezeList.GetEnumerator());
                    isLayerFrozenInViewport = viewport.IsLayerFrozenInViewport(ltr.Id);
                }
            }
        }

        /// <summary>
        /// Always resolves the document manager's current document. CurrentDatabase is that
        /// document's database, separate from the db arguments the other helpers receive.
        /// </summary>
        protected static Document CurrentDocument => Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument;
        protected static Database CurrentDatabase => CurrentDocument.Database;
    }
}
