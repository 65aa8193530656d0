using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.ViewModels;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{

    /// <summary>
    /// Represents global information useful in the processing of label providers.
    /// </summary>
    internal sealed class ProcessingInfo : IDisposable
    {

        /// <summary>
        /// The combined classification of the override parts in <see cref="finalOverrides"/>.
        /// </summary>
        readonly PreprocessOverrideParts preprocessOverrides;

        /// <summary>
        /// The override parts that need a reference from the data source provider.
        /// </summary>
        readonly ReadOnlyCollection<OverridePart> finalOverrides;

        /// <summary>
        /// The combined classification of the override parts in <see cref="finalStructureOverrides"/>.
        /// </summary>
        readonly PreprocessOverrideParts preprocessStructureOverrides;

        /// <summary>
        /// The override parts that need a reference from the required source provider.
        /// </summary>
        readonly ReadOnlyCollection<OverridePart> finalStructureOverrides;

        /// <summary>
        /// Backing property for <see cref="ProcessingLog"/>.
        /// </summary>
        readonly ProcessLog processLog;

        /// <summary>
        /// Backing property for <see cref="LabelSettings"/>.
        /// </summary>
        readonly LabelSettings labelSettings;

        /// <summary>
        /// Backing property for <see cref="DrawingSettings"/>.
        /// </summary>
        private readonly DrawingSettings drawingSettings;

        /// <summary>
        /// Backing property for <see cref="Notifier"/>.
        /// </summary>
        readonly ProgressNotifier notifier;

        /// <summary>
        /// Backing property for <see cref="LabelProvider"/>.
        /// </summary>
        readonly LabelProvider labelProvider;

        /// <summary>
        /// Backing property for <see cref="DataSourceProvider"/>.
        /// </summary>
        readonly DataSourceProvider dataSourceProvider;

        /// <summary>
        /// Backing property for <see cref="RequiredSourceProvider"/>.
        /// </summary>
        readonly RequiredSourceProvider requiredSourceProvider;

        /// <summary>
        /// Backing property for <see cref="PartsListProvider"/>
        /// </summary>
        readonly DataSourceProvider partsListProvider;

        /// <summary>
        /// Backing property for <see cref="SegmentOptions"/>.
        /// </summary>
        readonly SegmentOptions segmentOptions;

        /// <summary>
        /// Backing property for <see cref="VertexOptions"/>.
        /// </summary>
        readonly VertexOptions vertexOptions;

        /// <summary>
        /// Backing property for <see cref="AnchorPoint"/>.
        /// </summary>
        readonly AnchorPoint anchorPoint;

        /// <summary>
        /// Backing property for <see cref="HandlesXrefs"/>.
        /// </summary>
        readonly bool handlesXrefs;

        /// <summary>
        /// Backing property for <see cref="DatabaseManager"/>.
        /// </summary>
        readonly DatabaseManager databaseManager;

        /// <summary>
        /// Holds the value for <see cref="IncludeXrefs"/>.
        /// </summary>
        readonly bool includeXrefs;

        /// <summary>
        /// Backing property for <see cref="CurrentDatabaseInfo"/>.
        /// </summary>
        DatabaseInfo currentDatabaseInfo;

        /// <summary>
        /// Backing property for <see cref="RequiredSourceIgnored"/>.
        /// </summary>
        bool requiredSourceIgnored;

        /// <summary>
        /// Creates a new instance of the <see cref="ProcessingInfo"/> class, for use by a realtime-mode <see cref="ProviderProcessor"/>.
        /// </summary>
        /// <param name="labelSettings">The label settings for realtime mode.</param>
        /// <param name="drawingSettings">The drawing settings for realtime mode.</param>
        /// <param name="notifier">The notifier to attach to the new <see cref="ProcessingInfo" />.</param>
        public static ProcessingInfo CreateRealtime(LabelSettings labelSettings, DrawingSettings drawingSettings, ProgressNotifier notifier)
        {
            return new ProcessingInfo(labelSettings, drawingSettings, notifier);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessingInfo"/> class.
        /// </summary>
        /// <param name="labelSettings">The label settings for realtime mode.</param>
        /// <param name="drawingSettings">The drawing settings for realtime mode.</param>
        /// <param name="notifier">The notifier to attach to the new <see cref="ProcessingInfo" />.</param>
        private ProcessingInfo(LabelSettings labelSettings, DrawingSettings drawingSettings, ProgressNotifier notifier)
        {
            processLog = new ProcessLog();
            this.labelSettings = labelSettings;
            this.drawingSettings = drawingSettings;
            this.notifier = notifier;

            // Errors found here are logged rather than thrown, so construction always completes
            // and the caller decides from IsValid whether to go on. Later steps still run against
            // whatever the mapper returns.
            if (!ProviderMapper.DataSourceExists(labelSettings.LabelName))
            {
                ProcessingLog.AddError((
                        $"The requested label source {labelSettings.LabelName} could not be found."));
            }
            // The provider is looked up even when the previous check logged an error, so every
            // later step depends on how ByLabelName behaves for an unknown name.
            this.labelProvider = ProviderMapper.ByLabelName(labelSettings.LabelName);
            this.handlesXrefs = LabelProvider.HandlesXrefs;

            // Xrefs are only included when the label provider handles them and the drawing settings request them.
            this.includeXrefs = this.labelProvider.HandlesXrefs && this.drawingSettings.IncludeXrefs;

            // HasAnchor is called through the property, so labelProvider must already be assigned
            // above.
            if (!LabelProvider.HasAnchor(labelSettings.AnchorName))
            {
                ProcessingLog.AddError((
                                        $"The anchor point {labelSettings.AnchorName} could not be found."));
            }

            this.anchorPoint = labelSettings.AnchorPoint;

            // The anchor provider drives the segment and vertex masks and the FinalOverrides
            // filter below, so it must be resolved before those steps.
            this.dataSourceProvider = LabelProvider.GetAnchorProviderByName(LabelSettings.AnchorName);

            // Part list source.

            if (LabelProvider.AllRequirers.Any() && !
                LabelProvider.HasRequiredSource(labelSettings.RequiredName))
            {
                // A missing part list source only counts as an error when the provider has at
                // least one requirer. With no requirers, any RequiredName is accepted.
                ProcessingLog.AddError((
                                        $"The requested part list source {labelSettings.RequiredName} could not be found."));
            }

            this.requiredSourceProvider = LabelProvider
                                          .GetRequiredProviderByName(LabelSettings.RequiredName);

            // When this is true, the required source takes no part in processing, either because
            // the default provider was picked or because the anchor provider cannot use one.
            RequiredSourceIgnored =
                RequiredSourceProvider is DefaultRequiredSourceProvider || !DataSourceProvider.HandlesRequiredProviders;

            // Segments and vertices.

            this.segmentOptions = anchorPoint == AnchorPoint.Segments
                ? (labelSettings.SegmentOptions & DataSourceProvider.SegmentOptions)
                : SegmentOptions.NONE;
            // The user's options are intersected with what the data source provider supports, so
            // an unsupported flag is dropped silently. Only the option set matching the chosen
            // anchor survives, and the other is forced to NONE. For example, an anchor of Segments
            // always gives VertexOptions.NONE.
            this.vertexOptions = anchorPoint == AnchorPoint.Vertices
                ? (labelSettings.VertexOptions & DataSourceProvider.VertexOptions)
                : VertexOptions.NONE;

            // Checking on the formatting inputs.
            var formattingProperties =
                LabelProvider.GetFormattingDefinitions(labelSettings)
                             .Join(
                                 labelSettings.FormattingProperties
                                              .Where(fp => fp != null), fd => fd.Name,
                                 fp => fp.Name,
                                 (fd, fp) => new FormattingPair<FormattingDefinition, FormattingProperty>(fd, fp))
                             .ToList();
            // Blank definitions are exempt. Every other definition needs a matching property by
            // name, otherwise it is an error. A property with no definition is dropped by the join
            // without any error.
            if (!LabelProvider.GetFormattingDefinitions(labelSettings).Where(fd => !(fd is BlankFormattingDefinition))
                              .All(def => formattingProperties.Any(fp => fp.Definition.Equals(def))))
            {
                ProcessingLog.AddError((
                    "A required property was not found. Ensure the label instruction is up to date by deleting any outdated keys, then run the setup wizard again on this drawing."));
            }

            // dataSources collects keys whose content has no override parts. In OverriddenText
            // mode, only keys flagged DoOverride are counted. Any entry here is reported as a
            // missing data source.
            var dataSources = new List<string>();
            var preprocessParts = new List<OverridePart>();
            if (LabelProvider.DataContentsType ==
                DataContentsType.RequiredText)
            {
                // In RequiredText mode every key is used, whether or not it is flagged to
                // override.
                dataSources.AddRange(labelSettings.DataContents.Where(kvp => kvp.Value.OverrideParts.Count == 0)
                                                  .Select(kvp => kvp.Key));
                preprocessParts.AddRange(labelSettings.DataContents
                                                      .SelectMany(kvp => kvp.Value.OverrideParts));
            }
            else if (LabelProvider.DataContentsType ==
                     DataContentsType.OverriddenText)
            {
                dataSources.AddRange(
                    labelSettings.DataContents.Where(kvp => kvp.Value.OverrideParts.Count == 0 && kvp.Value.DoOverride)
                                 .Select(kvp => kvp.Key));
                // In OverriddenText mode, parts from entries that are not flagged DoOverride are
                // ignored.
                preprocessParts.AddRange(
                    labelSettings.DataContents.Where(kvp => kvp.Value.DoOverride)
                                 .SelectMany(kvp => kvp.Value.OverrideParts));
            }

            // One override part can land in both lists if it needs references from both providers.
            this.finalOverrides =
                preprocessParts.Where(op => op.NeedsReferenceFrom(DataSourceProvider))
                               .ToList().AsReadOnly();
            this.finalStructureOverrides =
                preprocessParts.Where(op => op.NeedsReferenceFrom(RequiredSourceProvider))
                               .ToList().AsReadOnly();
            // The classifications are ORed into a single flag set, so an empty list gives None.
            // For example, parts classified A, B and A combine to A|B.
            this.preprocessOverrides = FinalOverrides
                                       .Aggregate(PreprocessOverrideParts.None,
                                                  (agg, cur) => agg | cur.Classification);
            this.preprocessStructureOverrides = FinalStructureOverrides
                                                .Aggregate(PreprocessOverrideParts.None,
                                                           (agg, cur) => agg | cur.Classification);

            if (dataSources.Count > 0)
            {
                ProcessingLog.AddError(
                    "At least one data source was not found on the local computer or name source server. Please verify that your network is connected, or update the data source on this computer.");
            }

            // Figure out how much of the progressbar will be spent on initializing.
            // One item for each format property, plus the LSP get and Parts List get.
            AddProgressSteps(2 + formattingProperties.Count);
            // This reads Notifier directly, while AddProgressSteps tolerates a null notifier. A
            // notifier is therefore required here.
            Notifier.ProgressMessage = "Initializing field formats";
            // This first increment covers one of the two fixed steps reserved above.
            Notifier.Progress++;

            // Process the format properties.
            for (int r = formattingProperties.Count - 1; r >= 0; r--)
            {
                var fvPair = formattingProperties[r];
                // This first pass is independent of any database. Properties that fail it are
                // removed, so the per-database pass below only sees ones that passed here.
                var validation = fvPair.Definition.Validate(fvPair.Property.Value);
                if (validation != null)
                {
                    ProcessingLog.AddError(fvPair.Definition.DisplayName + $" format problem: {validation}");
                    formattingProperties.RemoveAt(r);
                }
            }

            // Only properties that survived the pass above are validated per database, and
            // progress advances once per property for each database. With more than one database,
            // the count can run past the steps reserved above.
            databaseManager = DrawingSettings.CreateDatabaseManager();
            DatabaseManager.ForEachDatabase(dbInfo =>
            {
                // CurrentDatabaseInfo is left pointing at the last database visited once the loop
                // ends.
                CurrentDatabaseInfo = dbInfo;
                // Validate the format properties against each database.
                foreach (var fvPair in formattingProperties)
                {
                    Notifier.Progress++;
                    var validation = fvPair.Definition.Validate(dbInfo.Database, fvPair.Property.Value);
                    if (validation != null)
                    {
                        // Database-specific problems go to that document's log rather than the
                        // global one. Whether they count toward HasErrors depends on ProcessLog.
                        ProcessingLog.GetDocumentLog(dbInfo)
                                     .AddError(fvPair.Definition.DisplayName + $" format problem: {validation}");
                    }
                }
            });
        }

        /// <summary>
        /// Updates the progress message through the current dispatcher at input priority,
        /// letting pending operations run in the meantime.
        /// </summary>
        internal void LetOtherThreadsActivate()
        {
            // This is a synchronous Invoke on the current thread's dispatcher at Input priority.
            // Queued work of higher priority runs before the message update, which gives the UI a
            // chance to repaint during long loops.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(() =>
                           Notifier.UpdateMessage(
                           String.Format("Processing {0}: {1} of {2}", LabelProvider.Name,
                               Notifier.Progress, Notifier.Max)),
                           System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// Adds one step to the progress bar.
        /// </summary>
        internal void AddProgressStep()
        {
            // Unlike AddProgressSteps, this does not guard against a null notifier.
            Notifier.AddSteps(1);
        }

        /// <summary>
        /// Adds steps to the progress bar.
        /// </summary>
        /// <param name="value">The number of steps to add.</param>
        internal void AddProgressSteps(int value)
        {
            Notifier?.AddSteps(value);
        }

        /// <summary>
        /// The override parts that need a reference from the data source provider.
        /// </summary>
        public ReadOnlyCollection<OverridePart> FinalOverrides
        {
            get { return finalOverrides; }
        }

        /// <summary>
        /// The set of processing segments that should be preprocessed for the data source provider.
        /// </summary>
        public PreprocessOverrideParts PreprocessOverrides
        {
            get { return preprocessOverrides; }
        }

        /// <summary>
        /// The override parts that need a reference from the required source provider.
        /// </summary>
        public ReadOnlyCollection<OverridePart> FinalStructureOverrides
        {
            get { return finalStructureOverrides; }
        }

        /// <summary>
        /// The set of processing segments that should be preprocessed for the required source provider.
        /// </summary>
        public PreprocessOverrideParts PreprocessStructureOverrides
        {
            get { return preprocessStructureOverrides; }
        }

        /// <summary>
        /// Gets the object id that corresponds to the correct label source on the provided location depending on the datasource actually being used.
        /// </summary>
        /// <param name="loc">The location of the part we are currently processing. </param>
        /// <param name="providerOverride">The provider under which we should get a source object. Use this to obtain an object that will be needed by another source.</param>
        /// <returns>The object id of the source's matching object, or Null if the data source
        /// isn't available.</returns>
        internal ObjectId GetSourceObjectId(Location loc, DataSourceProvider providerOverride)
        {
            // The override provider is compared against the anchor provider first. If one instance
            // were both anchor and required provider, the anchor object id would always win.
            if (providerOverride.Equals(DataSourceProvider))
            {
                return loc.GetAnchorObjectId();
            }
            if (providerOverride.Equals(RequiredSourceProvider))
            {
                return loc.GetRequiredObjectId();
            }
            // Any provider other than these two gets ObjectId.Null, which callers must treat as
            // "not available".
            return ObjectId.Null;
        }

        /// <summary>
        /// Retrieves the object id corresponding to the appropriate label style to use for the pipe or structure part designated by the provided information.
        /// </summary>
        /// <param name="database">The <see cref="Database"/> to apply label style.</param>
        /// <param name="partsListName">The name of the parts list.</param>
        /// <param name="isPipe">Whether the part is a pipe, not a structure.</param>
        /// <param name="familyName">The name of the part family.</param>
        /// <param name="partSizeName">The name of the part size.</param>
        /// <param name="description">The description of the part size.</param>
        /// <param name="viewType">The current <see cref="ViewType"/>.</param>
        /// <returns>The <see cref="ObjectId"/> of the style within the current document, if found. Retrieves the configured default style if a match is not found.</returns>
        internal ObjectId GetLabelStyleId(Database database, string partsListName, bool isPipe, string familyName, string partSizeName,
            string description, ViewType viewType)
        {
            // A top transaction must already be open on this database. The style lookup below
            // reads styles through it.
            var ts = database.TransactionManager.TopTransaction;

            // Parts list, family and size names are compared without regard to case or culture.
            // The description tiebreak below is an exact ordinal comparison.
            var matchingEntries = LabelSettings.PipeNetworkMappings.Where(m => m.Name.Equals(partsListName, StringComparison.InvariantCultureIgnoreCase))
                .SelectMany(m => isPipe ? m.PipeFamilies : m.StructureFamilies)
                .Where(f => f.Name.Equals(familyName, StringComparison.InvariantCultureIgnoreCase))
                .SelectMany(f => f.Sizes)
                .Where(s => s.Name.Equals(partSizeName, StringComparison.InvariantCultureIgnoreCase))
                .ToList();

            SizeMapping mappingEntry;
            // Description is only used to choose between several size matches. When nothing
            // matches the description, the mapping is null and the configured default is used.
            if (matchingEntries.Count > 1)
            {
                mappingEntry = matchingEntries.FirstOrDefault(s => s.Description.Equals(description));
            }
            else
            {
                mappingEntry = matchingEntries.FirstOrDefault();
            } 

            // The CivilDocument wrapper is disposed when the lookup finishes, on every return
            // path.
            using (CivilDocument doc = CivilDocument.GetCivilDocument(database))
            {
                // Pipes use the combined plan/profile label style collection. Structures use their
                // single label style collection.
                var labelStyles = isPipe ? doc.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles : doc.Styles.LabelStyles.StructureLabelStyles.LabelStyles;
                if (mappingEntry != null)
                {
                    // Plan views use Style. Every other view type uses ProfileStyle.
                    var desiredStyleName = viewType == ViewType.Plan ? mappingEntry.Style : mappingEntry.ProfileStyle;
                    var foundId = StyleFormattingMethods.FindStyleId(ts, labelStyles,
                        desiredStyleName);
                    // If the mapped style name is not found in the drawing, the lookup falls
                    // through to the default style rather than failing.
                    if (!foundId.IsNull)
                        return foundId;
                }
                // The fallback comes from the drawing's pipe network settings, so this method does
                // not itself return ObjectId.Null.
                var defaultStyles = doc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsPipeNetwork>();
                if (isPipe)
                {
                    return viewType == ViewType.Plan ? defaultStyles.Styles.PipePlanLabelStyleId.Value : defaultStyles.Styles.PipeProfileLabelStyleId.Value;
                }
                return viewType == ViewType.Plan ? defaultStyles.Styles.StructurePlanLabelStyleId.Value : defaultStyles.Styles.StructureProfileLabelStyleId.Value;
            }
        }

        /// <summary>
        /// Reloads the database references.
        /// </summary>
        public void ReloadDatabaseReferences()
        {
            // Set the known objects.
            DatabaseManager.ForEachDatabase(dbInfo =>
            {
                // The current database is set before known objects are computed, because
                // GetKnownObjects receives this instance and may read CurrentDatabaseInfo or
                // CurrentDocumentLog.
                CurrentDatabaseInfo = dbInfo;
                dbInfo.SetKnownObjects(ProviderProcessor.GetKnownObjects(dbInfo,
                    this));
            });
        }

        /// <summary>
        /// Retrieves the value of the appropriate field in the correct context.
        /// </summary>
        /// <param name="sourceDatabase">The database the field value is read from.</param>
        /// <param name="refs">The set of references available to use for the field value.</param>
        /// <returns>The string value of the field, if available.</returns>
        public string GetFieldText(Database sourceDatabase, PartReferences refs)
        {
            // This is a shortcut for the "PartsList" schema key.
            return GetFieldText("PartsList", sourceDatabase, refs);
        }

        /// <summary>
        /// Retrieves the value of the appropriate field in the correct context.
        /// </summary>
        /// <param name="schemaKey">The schema key to use when formatting a value.</param>
        /// <param name="sourceDatabase">The database the field value is read from.</param>
        /// <param name="refs">The set of references available to use for the field value.</param>
        /// <returns>The string value of the field, if available.</returns>
        public string GetFieldText(string schemaKey, Database sourceDatabase, PartReferences refs)
        {
            // An unknown schema key yields an empty string rather than an error.
            if (LabelSettings.DataContents.TryGetValue(schemaKey, out var item))
                return item.GetFieldText(sourceDatabase, this, refs);
            return string.Empty;
        }

        /// <summary>
        /// Gets the information that was accumulated during the initialization phase.
        /// </summary>
        /// <remarks>
        /// This is done to avoid exceptions being thrown in the constructor of this class. These exceptions should be caught and reported by the calling provider processor rather than disrupting execution from within this class.
        /// </remarks>
        public ProcessLog ProcessingLog
        {
            get { return processLog; }
        }

        /// <summary>
        /// Determines whether no errors were logged.
        /// </summary>
        /// <returns><b>true</b> if there are no errors logged; <b>false</b> otherwise.</returns>
        public bool IsValid
        {
            get { return !HasErrors; }
        }

        /// <summary>
        /// Determines whether any errors were logged.
        /// </summary>
        /// <returns><b>true</b> if there are errors logged; <b>false</b> otherwise.</returns>
        public bool HasErrors
        {
            get { return ProcessingLog.HasErrors; }
        }

        /// <summary>
        /// Gets the <see cref="TELBEZO.CIM.LabelGenie.Classes.Settings.LabelSettings" />.
        /// </summary>
        /// <value>The value of the <see cref="LabelSettings" />.</value>
        public LabelSettings LabelSettings
        {
            get { return labelSettings; }
        }
        /// <summary>
        /// Gets the <see cref="TELBEZO.CIM.LabelGenie.Classes.Settings.DrawingSettings" />.
        /// </summary>
        /// <value>The value of the <see cref="DrawingSettings" />.</value>
        public DrawingSettings DrawingSettings => drawingSettings;

        /// <summary>
        /// Gets the <see cref="TELBEZO.CIM.LabelGenie.ViewModels.ProgressNotifier" /> attached to this instance.
        /// </summary>
        /// <value>The <see cref="TELBEZO.CIM.LabelGenie.ViewModels.ProgressNotifier" /> attached to this instance.</value>
        public ProgressNotifier Notifier
        {
            get { return notifier; }
        }

        /// <summary>
        /// Gets the label provider used by this provider processor
        /// </summary>
        /// <value>The label provider.</value>
        public LabelProvider LabelProvider
        {
            get { return labelProvider; }
        }

        /// <summary>
        /// Gets the data source provider used by this provider processor
        /// </summary>
        /// <value>The data source provider.</value>
        public DataSourceProvider DataSourceProvider
        {
            get { return dataSourceProvider; }
        }

        /// <summary>
        /// Gets the required source provider used by this provider processor
        /// </summary>
        /// <value>The required source provider.</value>
        public RequiredSourceProvider RequiredSourceProvider
        {
            get { return requiredSourceProvider; }
        }

        /// <summary>
        /// Gets the parts list data source provider.
        /// </summary>
        /// <value>The parts list data source provider.</value>
        public DataSourceProvider PartsListProvider
        {
            get { return partsListProvider; }
        }

        /// <summary>
        /// Gets the segment options.
        /// </summary>
        /// <value>The segment options.</value>
        public SegmentOptions SegmentOptions
        {
            get { return segmentOptions; }
        }

        /// <summary>
        /// Gets the vertex options.
        /// </summary>
        /// <value>The vertex options.</value>
        public VertexOptions VertexOptions
        {
            get { return vertexOptions; }
        }

        /// <summary>
        /// Gets the anchor.
        /// </summary>
        /// <value>The anchor point.</value>
        public AnchorPoint AnchorPoint
        {
            get { return anchorPoint; }
        }

        /// <summary>
        /// Gets a value indicating whether the label provider handles xrefs.
        /// </summary>
        public bool HandlesXrefs => handlesXrefs;

        /// <summary>
        /// Gets the <see cref="DatabaseManager" />.
        /// </summary>
        /// <value>The database manager.</value>
        public DatabaseManager DatabaseManager
        {
            get { return databaseManager; }
        }

        /// <summary>
        /// Gets a value indicating whether xrefs are included in the processing.
        /// </summary>
        public bool IncludeXrefs
        {
            get { return includeXrefs; }
        }

        /// <summary>
        /// Gets the <see cref="DocumentLog"/> associated with the <see cref="CurrentDatabaseInfo"/>.
        /// </summary>
        /// <returns>The correct <see cref="DocumentLog"/>.</returns>
        public DocumentLog CurrentDocumentLog
        {
            // This is only meaningful once a database loop has set CurrentDatabaseInfo.
            get { return ProcessingLog.GetDocumentLog(CurrentDatabaseInfo); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DatabaseInfo"/> currently being processed.
        /// </summary>
        /// <value>The current <see cref="DatabaseInfo"/>.</value>
        public DatabaseInfo CurrentDatabaseInfo
        {
            get { return currentDatabaseInfo; }
            set { currentDatabaseInfo = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the required source is not used, either because it is the default one
        /// or because the data source provider does not handle required providers.
        /// </summary>
        /// <returns>The backing value.</returns>
        public bool RequiredSourceIgnored
        {
            get { return requiredSourceIgnored; }
            // This is set once in the constructor from the provider choice. Internal code may
            // later override it.
            internal set { requiredSourceIgnored = value; }
        }

        /// <summary>
        ///  Disposes the <see cref="databaseManager"/>.
        /// </summary>
        public void Dispose()
        {
            // Dispose can be reached from the finalizer, which touches the managed
            // DatabaseManager. The null check covers a case where construction failed before the
            // manager was created.
            DatabaseManager?.Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer used to dispose the enclosed <see cref="databaseManager"/>.
        /// </summary>
        ~ProcessingInfo()
        {
            // If Dispose was already called, the finalizer never runs, because SuppressFinalize
            // removes it from the queue.
            Dispose();
        }
    }
}
