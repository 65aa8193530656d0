/*
 * Builds the state for one label run from the label and drawing settings. It resolves the label,
 * anchor and required-object providers and checks formatting and data contents, recording each
 * problem in Log while construction carries on; callers then read IsValid or IsInvalid. Formatting
 * is checked once without a drawing and then against each database handed out by DbManager.
 * UpdateLocations fills each DatabaseInfo with locations afterwards, and GetText and
 * GetPartStyleId supply label text and styles while labels are written. CurrentDatabaseInfo is
 * shared state that DocumentLog reads, so it is set before each per-database step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.ViewModels;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    internal sealed class ProcessingInfo : IDisposable
    {
        /// <summary>
        /// Read from the active AutoCAD document on every access rather than cached, so it follows
        /// document switches.
        /// </summary>
        private static Database CurrentDatabase
        {
            get
            {
                return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database;
            }
        }

        /// <summary>
        /// Factory for the private constructor, which does all parsing and validation; check
        /// IsValid on the result before using it.
        /// </summary>
        public static ProcessingInfo ParseInfo(LabelSettings labelSettings, DrawingSettings drawingSettings, ProgressNotifier progressNotifier)
        {
            return new ProcessingInfo(labelSettings, drawingSettings, progressNotifier);
        }

        /// <summary>
        /// Collects every error found while parsing; IsInvalid is true as soon as any error is
        /// logged here.
        /// </summary>
        public ProcessLog Log { get; } = new ProcessLog();

        private ProcessingInfo(LabelSettings labelSettings, DrawingSettings drawingSettings, ProgressNotifier progressNotifier)
        {
            LabelSettings = labelSettings;
            DrawingSettings = drawingSettings;
            ProgressNotifier = progressNotifier;

            // An unknown label name is only logged; the provider lookup on the next line still
            // runs.
            if (!ProviderMapper.HasLabelProvider(labelSettings.LabelName))
            {
                Log.LogError("Invalid label type \"" + labelSettings.LabelName + "\"");
            }
            LabelProvider = ProviderMapper.GetLabelProvider(labelSettings.LabelName);
            SupportsXref = LabelProvider.SupportsXref;

            if (!LabelProvider.HasDataSourceProvider(labelSettings.AnchorName))
            {
                Log.LogError("Invalid anchor object type \"" + labelSettings.AnchorName + "\"");
            }
            AnchorProvider = LabelProvider.GetAnchorProvider(LabelSettings.AnchorName);

            // The required name is only checked when the label provider declares at least one
            // required source provider.
            if (LabelProvider.GetRequiredSourceProviders().Any() && !LabelProvider.HasRequiredSourceProvider(labelSettings.RequiredName))
            {
                Log.LogError("Invalid required object type \"" + labelSettings.RequiredName + "\"");
            }
            RequiredProvider = LabelProvider.GetRequiredSourceProvider(LabelSettings.RequiredName);
            // The required provider runs on its own when it is the default provider or when the
            // anchor provider does not handle required providers itself.
            RunRequiredProvider = RequiredProvider is DefaultRequiredSourceProvider || !AnchorProvider.HandlesRequiredProviders;

            AnchorPoint = LabelSettings.AnchorPoint;
            // The requested options are masked by what the anchor provider supports, and become
            // zero unless anchoring to segments. For example, requested flags A|B with supported
            // flags B|C give B.
            SegmentOptions = AnchorPoint == AnchorPoint.Segments ? LabelSettings.SegmentOptions & AnchorProvider.SegmentOptions : 0;
            VertexOptions = AnchorPoint == AnchorPoint.Vertices ? LabelSettings.VertexOptions & AnchorProvider.VertexOptions : 0;

            // Pairs each formatting definition with the non-null saved property whose Name equals
            // its SerializedName. Definitions without a saved property drop out, and a duplicate
            // name on either side gives more than one pair.
            var formattingProperties = LabelProvider.FormattingDefinitions(LabelSettings)
                .Join(LabelSettings.FormattingProperties.Where(fp => fp != null),
                    fd => fd.SerializedName,
                    fp => fp.Name,
                    (fd, fp) => new { Definition = fd, Property = fp })
                .ToList();

            // Every non-blank definition must have at least one pair. A missing pair means the
            // saved formatting does not match the provider's definitions.
            if (!LabelProvider.FormattingDefinitions(LabelSettings)
                .Where(fd => !(fd is BlankFormattingDefinition))
                .All(def => formattingProperties.Any(fp => fp.Definition.Equals(def))))
            {
                Log.LogError("Invalid formatting. Try restarting Label Genie.");
            }

            List<string> missingContents = new List<string>();
            List<OverridePart> overrideParts = new List<OverridePart>();
            // For RequiredText every data contents entry must have parts. For OverriddenText only
            // entries with DoOverride set are checked and used. Any other contents type collects
            // nothing.
            if (LabelProvider.DataContentsType == DataContentsType.RequiredText)
            {
                missingContents.AddRange(LabelSettings.DataContents
                    .Where(kvp => kvp.Value.OverrideParts.Count == 0)
                    .Select(kvp => kvp.Key));
                overrideParts.AddRange(LabelSettings.DataContents
                    .SelectMany(kvp => kvp.Value.OverrideParts));
            }
            else if (LabelProvider.DataContentsType == DataContentsType.OverriddenText)
            {
                missingContents.AddRange(LabelSettings.DataContents
                    .Where(kvp => kvp.Value.OverrideParts.Count == 0 && kvp.Value.DoOverride)
                    .Select(kvp => kvp.Key));
                overrideParts.AddRange(LabelSettings.DataContents
                    .Where(kvp => kvp.Value.DoOverride)
                    .SelectMany(kvp => kvp.Value.OverrideParts));
            }

            // Parts are split by the provider they need references from; one part can appear in
            // both lists.
            PreEvaluatedAnchorOverrideParts = overrideParts.Where(p => p.NeedsReferenceFrom(AnchorProvider)).ToList().AsReadOnly();
            PreEvaluatedRequiredOverrideParts = overrideParts.Where(p => p.NeedsReferenceFrom(RequiredProvider)).ToList().AsReadOnly();
            // ORs the classifications of all parts into one flag set, which stays None when the
            // list is empty.
            AnchorProcessTypes = PreEvaluatedAnchorOverrideParts.Aggregate(PreprocessOverrideParts.None, (agg, cur) => agg | cur.Classification);
            RequiredProcessTypes = PreEvaluatedRequiredOverrideParts.Aggregate(PreprocessOverrideParts.None, (agg, cur) => agg | cur.Classification);

            if (missingContents.Count > 0)
            {
                Log.LogError("Invalid data contents. Please make sure all overridden and required text components have content.");
            }

            IncludeXrefs = LabelProvider.SupportsXref && DrawingSettings.IncludeXrefs;

            // Progress is sized as two plus the number of matched formatting pairs, counted before
            // the failing ones are removed below.
            OnBeginLabelsUpdating(2 + formattingProperties.Count);
            ProgressNotifier.ProgressMessage = "Processing...";
            ProgressNotifier.Progress++;

            // Walks backwards so RemoveAt does not shift entries that have not been visited yet.
            // Removed pairs are left out of the per-database check.
            for (int index = formattingProperties.Count - 1; index >= 0; index--)
            {
                var formatting = formattingProperties[index];
                string error = formatting.Definition.Validate(formatting.Property.Value);
                if (error != null)
                {
                    Log.LogError(formatting.Definition.DisplayName + ": " + error);
                    formattingProperties.RemoveAt(index);
                }
            }

            // The callback sets CurrentDatabaseInfo first so that logging through DocumentLog goes
            // to the database being checked.
            DbManager = DrawingSettings.CreateDatabaseManager();
            DbManager.Do(dbInfo =>
            {
                CurrentDatabaseInfo = dbInfo;
                foreach (var formatting in formattingProperties)
                {
                    ProgressNotifier.Progress++;
                    FormattingDefinition definition = formatting.Definition;
                    FormattingProperty property = formatting.Property;
                    // This overload checks the value against the write database, and its errors go
                    // to that document's log rather than the global one.
                    string error = definition.Validate(dbInfo.WriteDatabase, property.Value);
                    if (error != null)
                    {
                        Log.GetOrCreateDocumentLog(dbInfo).LogError(formatting.Definition.DisplayName + ": " + error);
                    }
                }
            });
        }

        /// <summary>
        /// Invoking at Input priority on the calling thread's dispatcher lets queued work of higher
        /// priority run first, so the progress display can refresh during a long update loop.
        /// </summary>
        internal void OnLabelUpdated()
        {
            Dispatcher.CurrentDispatcher.Invoke(() =>
            {
                ProgressNotifier.Step($"Adding/Updating {LabelProvider.Name}: {ProgressNotifier.Progress}/{ProgressNotifier.Max}");
            }, DispatcherPriority.Input);
        }

        /// <summary>
        /// Leaves the notifier reset to a single step once updating ends.
        /// </summary>
        internal void OnEndLabelsUpdating()
        {
            ProgressNotifier.Reset(1);
        }

        /// <summary>
        /// Resets the notifier's maximum to the given count; nothing happens when there is no
        /// notifier.
        /// </summary>
        internal void OnBeginLabelsUpdating(int labelsToUpdate)
        {
            ProgressNotifier?.Reset(labelsToUpdate);
        }

        public ReadOnlyCollection<OverridePart> PreEvaluatedAnchorOverrideParts { get; }

        public PreprocessOverrideParts AnchorProcessTypes { get; }

        public ReadOnlyCollection<OverridePart> PreEvaluatedRequiredOverrideParts { get; }

        public PreprocessOverrideParts RequiredProcessTypes { get; }

        /// <summary>
        /// The anchor provider is checked first, so a provider equal to both returns the anchor id.
        /// Any other provider gives ObjectId.Null.
        /// </summary>
        internal ObjectId GetIdForProvider(Location location, DataSourceProvider value)
        {
            if (value.Equals(AnchorProvider))
            {
                return location.AnchorId;
            }
            if (value.Equals(RequiredProvider))
            {
                return location.RequiredId;
            }
            return ObjectId.Null;
        }

        /// <summary>
        /// Needs an open top transaction on db. Mappings are matched by parts list, family and size
        /// name, ignoring case. When several sizes match, the first whose Description matches
        /// exactly (case-sensitive) wins, and no such match gives null. Without a mapping, or when
        /// its style name does not resolve, the default from the pipe network settings is returned.
        /// </summary>
        internal ObjectId GetPartStyleId(Database db, string partsListName, bool isPipe, string familyName, string partSizeName, string description, ViewType viewType)
        {
            Transaction transaction = db.TransactionManager.TopTransaction;
            List<SizeMapping> matches = LabelSettings.PipeNetworkMappings
                .Where(m => m.Name.Equals(partsListName, StringComparison.InvariantCultureIgnoreCase))
                .SelectMany(m => isPipe ? m.PipeFamilies : m.StructureFamilies)
                .Where(f => f.Name.Equals(familyName, StringComparison.InvariantCultureIgnoreCase))
                .SelectMany(f => f.Sizes)
                .Where(s => s.Name.Equals(partSizeName, StringComparison.InvariantCultureIgnoreCase))
                .ToList();

            SizeMapping mapping;
            if (matches.Count > 1)
            {
                mapping = matches.FirstOrDefault(s => s.Description.Equals(description));
            }
            else
            {
                mapping = matches.FirstOrDefault();
            }

            // The CivilDocument is disposed when the lookup ends, including on the early return.
            using (CivilDocument civilDoc = CivilDocument.GetCivilDocument(db))
            {
                LabelStyleCollection styles = isPipe
                    ? civilDoc.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles
                    : civilDoc.Styles.LabelStyles.StructureLabelStyles.LabelStyles;

                if (mapping != null)
                {
                    // Plan views use Style; every other view type uses ProfileStyle.
                    string styleName = viewType == ViewType.Plan ? mapping.Style : mapping.ProfileStyle;
                    ObjectId styleId = StyleFormattingMethods.ParseLabelStyleName(transaction, styles, styleName);
                    if (!styleId.IsNull)
                    {
                        return styleId;
                    }
                }

                SettingsPipeNetwork settings = civilDoc.Settings.GetSettings<SettingsPipeNetwork>();
                if (isPipe)
                {
                    return viewType == ViewType.Plan
                        ? settings.Styles.PipePlanLabelStyleId.Value
                        : settings.Styles.PipeProfileLabelStyleId.Value;
                }
                return viewType == ViewType.Plan
                    ? settings.Styles.StructurePlanLabelStyleId.Value
                    : settings.Styles.StructureProfileLabelStyleId.Value;
            }
        }

        /// <summary>
        /// Recomputes locations for each database. CurrentDatabaseInfo is set first because
        /// GetLocations receives this object and may log through DocumentLog.
        /// </summary>
        public void UpdateLocations()
        {
            DbManager.Do(dbInfo =>
            {
                CurrentDatabaseInfo = dbInfo;
                dbInfo.Locations = ProviderProcessor.GetLocations(dbInfo, this);
            });
        }

        /// <summary>
        /// Uses the "|Default|" data contents entry, the key for labels with one text component.
        /// </summary>
        public string GetText(Database writeDb, PartReferences references)
        {
            return GetText("|Default|", writeDb, references);
        }

        /// <summary>
        /// An unknown name returns an empty string instead of failing.
        /// </summary>
        public string GetText(string name, Database writeDb, PartReferences references)
        {
            if (LabelSettings.DataContents.TryGetValue(name, out DataContentsItem item))
            {
                return item.GetFieldText(writeDb, this, references);
            }
            return string.Empty;
        }

        public bool IsValid
        {
            get { return !IsInvalid; }
        }

        public bool IsInvalid
        {
            get { return Log.HasErrors; }
        }

        public LabelSettings LabelSettings { get; }

        public DrawingSettings DrawingSettings { get; }

        public ProgressNotifier ProgressNotifier { get; }

        public LabelProvider LabelProvider { get; }

        public DataSourceProvider AnchorProvider { get; }

        public RequiredSourceProvider RequiredProvider { get; }

        public DataSourceProvider AdditionalProvider { get; }

        public SegmentOptions SegmentOptions { get; }

        public VertexOptions VertexOptions { get; }

        public AnchorPoint AnchorPoint { get; }

        public bool SupportsXref { get; }

        public DatabaseManager DbManager { get; }

        public bool IncludeXrefs { get; }

        /// <summary>
        /// Returns the log for the current database, creating it on first access.
        /// </summary>
        public DocumentLog DocumentLog
        {
            get { return Log.GetOrCreateDocumentLog(CurrentDatabaseInfo); }
        }

        public DatabaseInfo CurrentDatabaseInfo { get; set; }

        public bool RunRequiredProvider { get; internal set; }

        /// <summary>
        /// Releases the database manager; SuppressFinalize stops the finalizer from running again
        /// after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            DbManager?.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Routes finalization through Dispose so the database manager is still released when a
        /// caller never disposes.
        /// </summary>
        ~ProcessingInfo()
        {
            Dispose();
        }
    }
}
