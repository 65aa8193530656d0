/*
 * Exposes the label settings held by ViewModelMain as bindable panel properties: label type,
 * anchor source, required source, view type, anchor point, and vertex or segment options. It also
 * keeps dependent choices consistent whenever one of them changes. Providers are looked up by name
 * through ProviderMapper. The allowed anchor points and view types are the flag intersection of
 * the label provider and the current anchor provider. Switching LabelName stores the current
 * settings in the drawing and restores any stored settings for the new label; otherwise each
 * dependent choice falls back to its first valid option. Commands open filter and option dialogs,
 * save and load .tmp templates in the user's label settings folder, and count anchors per drawing
 * database.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels;
using TELBEZO.CIM.LabelGenie.ViewModels.UserControls;
using TELBEZO.CIM.LabelGenie.Windows;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using Panel = TELBEZO.CIM.LabelGenie.Resources.Strings.Panel;
using UI = TELBEZO.CIM.LabelGenie.Resources.Strings.UI;
using LogTools = TELBEZO.C3D.Shared.Utilities.LogTools;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    internal class LabelPanelViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Reads and writes go straight to ViewModelMain, so assigning this property replaces the
        /// settings object that every property in this class reads through.
        /// </summary>
        private LabelSettings LabelSettings
        {
            get { return ViewModelMain.LabelSettings; }
            set { ViewModelMain.LabelSettings = value; }
        }
        private DrawingSettings DrawingSettings => ViewModelMain.DrawingSettings;
        private SettingsFile SettingsFile => ViewModelMain.SettingsFile;
        /// <summary>
        /// Replaces the whole settings file on ViewModelMain; used only after a template has loaded
        /// successfully.
        /// </summary>
        private void SetSettingsFile(SettingsFile a)
        {
            ViewModelMain.SettingsFile = a;
        }

        private string _selectedFileName = "";
        private readonly ViewModelMain ViewModelMain;
        /// <summary>
        /// Resolved from the current names on every access, so both providers follow LabelName and
        /// AnchorName with no caching; AnchorProvider depends on LabelProvider.
        /// </summary>
        private LabelProvider LabelProvider => ProviderMapper.GetLabelProvider(LabelName);
        private DataSourceProvider AnchorProvider => LabelProvider.GetDataSourceProvider(AnchorName);
        /// <summary>
        /// Builds the template path from the settings folder and the selected name; for example,
        /// folder T and name Roads give T\Roads.tmp.
        /// </summary>
        private string GetFilePath()
        {
            return Path.Combine(UserSettings.Instance.LabelSettingsPath, SelectedFileName + ".tmp");
        }
        /// <summary>
        /// Names of all registered label providers, sorted alphabetically.
        /// </summary>
        public IEnumerable<string> LabelNameOptions => ProviderMapper.GetLabelProviders().Select(lp => lp.Name).OrderBy(n => n);

        public string LabelName
        {
            get { return LabelSettings.LabelName; }
            set
            {
                // Re-selecting the current label is ignored, so it neither saves to the drawing
                // nor resets any choices.
                if (value == LabelName)
                { return; }
                // The current settings are stored without their hand-picked anchor handles.
                LabelSettings.AnchorFilter.ManuallySelectedObjects = new List<Handle>();
                // A failure while writing to the drawing is only logged and does not stop the
                // switch to the new label.
                try
                {
                    LabelSettings.SaveToDrawing(LabelSettings);
                }
                catch (Exception ex)
                {
                    ((TELBEZO.Wpf.Shared.AddIn)Commands.AddIn).FileLogger.LogException(ex);
                }
                // If settings were stored for the new label, they replace the whole object and
                // only the name properties are raised; the required name is filled with the first
                // option only when it is empty.
                if (LabelSettings.TryGetFromDrawing(value, out LabelSettings labelSettings))
                {
                    LabelSettings = labelSettings;
                    RaisePropertyChanged("LabelName");
                    RaisePropertyChanged("AnchorName");
                    RaisePropertyChanged("RequiredName");
                    if (string.IsNullOrWhiteSpace(RequiredName) && RequiredNameOptions.Any())
                    {
                        RequiredName = RequiredNameOptions.First();
                    }
                    
                }
                else
                {
                    // Without stored settings, the current object is kept and renamed, every
                    // dependent property is raised, and the choices are then checked against the
                    // new provider.
                    LabelSettings.LabelName = value;
                    RaisePropertyChanged("LabelProvider");
                    RaisePropertyChanged("ShowAnchorPoints");
                    RaisePropertyChanged("AnchorName");
                    RaisePropertyChanged("AnchorPointOptions");
                    RaisePropertyChanged("AnchorPoint");
                    RaisePropertyChanged("RequiredNameEnabled");
                    RaisePropertyChanged("RequiredNameOptions");
                    // If the new label provider does not offer the current anchor source, the
                    // first name alphabetically is chosen, and the AnchorName setter re-checks the
                    // anchor point and view type itself. Otherwise they are checked here.
                    if (AnchorNameOptions.Contains(AnchorName) == false && AnchorNameOptions.Any())
                    {
                        AnchorName = AnchorNameOptions.First();
                    }
                    else
                    {
                        if (AnchorPointOptions.All(o => o.Value != AnchorPoint))
                        {
                            if (AnchorPointOptions.Count() > 0)
                            {
                                AnchorPoint = AnchorPointOptions.First().Value;
                            }
                        }
                        else
                        {
                            RaisePropertyChanged("ShowAnchorPoints");
                        }
                        if (ViewTypeOptions.All(o => o.Value != ViewType))
                        {
                            ViewType = ViewTypeOptions.First().Value;
                        }
                        else
                        {
                            RaisePropertyChanged("ShowViewType");
                        }
                    }
                    // Unlike the stored-settings path, this replaces any previous required source
                    // with the first option whenever options exist.
                    RaisePropertyChanged("RequiredName");
                    if (RequiredNameOptions.Count() != 0)
                    {
                        RequiredName = RequiredNameOptions.First();
                    }
                }
            }
        }

        /// <summary>
        /// The view type selector appears only when more than one view type is allowed.
        /// </summary>
        public bool ShowViewType => ViewTypeOptions.Count() > 1;

        /// <summary>
        /// Example: if the label provider allows Plan and Profile but the anchor provider allows
        /// only Plan, the intersection yields just Plan and ShowViewType is false.
        /// </summary>
        public IEnumerable<Item<ViewType>> ViewTypeOptions => EnumHelper.GetEnumItems(LabelProvider.ViewTypes & AnchorProvider.ViewTypes);

        public ViewType ViewType
        {
            get { return LabelSettings.ViewType; }
            set
            {
                // Only a real change clears the hand-picked view objects, since those were chosen
                // for the previous view type.
                if (LabelSettings.ViewType != value)
                {
                    LabelSettings.ViewType = value;
                    LabelSettings.ViewFilter.ManuallySelectedObjects = new List<Handle>();
                    RaisePropertyChanged("ShowViewType");
                }
            }
        }

        public IEnumerable<string> AnchorNameOptions => LabelProvider.GetDataSourceProviders().Select(ap => ap.Name).OrderBy(n => n);

        public string AnchorName
        {
            get { return LabelSettings.AnchorName; }
            // There is no equality check here, so assigning the same anchor name still resets the
            // anchor filter and its picks.
            set
            {
                LabelSettings.AnchorName = value;
                RaisePropertyChanged("AnchorProvider");
                RaisePropertyChanged("ShowAnchorPoints");
                RaisePropertyChanged("AnchorPointOptions");
                RaisePropertyChanged("AnchorPoint");
                // The old filter was built for the previous data source, so it is replaced with
                // fresh default settings.
                LabelSettings.AnchorFilter = new FilterSettings();
                // The anchor point is kept if the new source allows it; otherwise the first
                // allowed point is used, and if none is allowed the point stays as it is.
                if (AnchorPointOptions.All(o => o.Value != AnchorPoint))
                {
                    if (AnchorPointOptions.Count() > 0)
                    {
                        AnchorPoint = AnchorPointOptions.First().Value;
                    }
                }
                else
                {
                    RaisePropertyChanged("ShowAnchorPoints");
                }
                RaisePropertyChanged("RequiredName");
                if (ViewTypeOptions.All(o => o.Value != ViewType))
                {
                    ViewType = ViewTypeOptions.First().Value;
                }
                else
                {
                    RaisePropertyChanged("ShowViewType");
                }

                // The AutoSpaceLines formatting property has its enabled state refreshed from the
                // drawing's labeling type.
                foreach (FormattingVM p in ViewModelMain.FormattingPanelViewModel.FormattingProperties)
                {
                    if (p.Name == "AutoSpaceLines")
                    {
                        p.UpdateEnabled(ViewModelMain.DrawingSettings.LabelingType);
                    }
                }

                LabelSettings.AnchorFilter.ManuallySelectedObjects = new List<Handle>();
            }
        }

        /// <summary>
        /// A required source is only selectable when the label provider offers at least one.
        /// </summary>
        public bool RequiredNameEnabled => RequiredNameOptions.Any();

        public IEnumerable<string> RequiredNameOptions => LabelProvider.GetRequiredSourceProviders().Select(ap => ap.Name).OrderBy(n => n);

        public string RequiredName
        {
            get { return LabelSettings.RequiredName; }
            set
            {
                // Both the name and its enabled state are raised, because the setter may run right
                // after the label provider changed.
                LabelSettings.RequiredName = value;
                RaisePropertyChanged(nameof(RequiredName));
                RaisePropertyChanged(nameof(RequiredNameEnabled));
            }
        }

        public bool ShowAnchorPoints
        {
            get
            {
                // This getter has a side effect: when no anchor point is allowed, it forces
                // BoundingBox. That assignment raises ShowAnchorPoints again and requeries
                // commands.
                if (AnchorPointOptions.Count() == 0)
                {
                    AnchorPoint = AnchorPoint.BoundingBox;
                    return false;
                }
                // The selector is shown for two or more options, or for a single option that is
                // not BoundingBox.
                return AnchorPointOptions.Count() > 1
                    || (AnchorPointOptions.Count() == 1 && AnchorPoint != AnchorPoint.BoundingBox);
            }
        }

        /// <summary>
        /// Anchor points allowed by both the label provider and the anchor provider.
        /// </summary>
        public IEnumerable<Item<AnchorPoint>> AnchorPointOptions => EnumHelper.GetEnumItems(LabelProvider.AnchorPoints & AnchorProvider.AnchorPoints);

        public AnchorPoint AnchorPoint
        {
            get { return LabelSettings.AnchorPoint; }
            set
            {
                LabelSettings.AnchorPoint = value;
                RaisePropertyChanged("ShowAnchorPoints");
                // Forces WPF to re-evaluate CanExecute, because the additional anchor point
                // command depends on the anchor point.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public VertexOptions VertexOptions
        {
            get { return LabelSettings.VertexOptions; }
            set
            {
                LabelSettings.VertexOptions = value;
                RaisePropertyChanged("VertexOptions");
            }
        }

        public SegmentOptions SegmentOptions
        {
            get { return LabelSettings.SegmentOptions; }
            set
            {
                LabelSettings.SegmentOptions = value;
                RaisePropertyChanged("SegmentOptions");
            }
        }

        /// <summary>
        /// The first entry is always the UI.NewFile placeholder. It is followed by the base names
        /// of the .tmp files (extension matched case-insensitively), read from disk on every
        /// access.
        /// </summary>
        public IEnumerable<string> FileNames
        {
            get
            {
                return new[] { UI.NewFile }
                    .Concat(Directory.EnumerateFiles(UserSettings.Instance.LabelSettingsPath)
                        .Where(f => Path.GetExtension(f).Equals(".tmp", StringComparison.InvariantCultureIgnoreCase))
                        .Select(Path.GetFileNameWithoutExtension)
                    );
            }
        }

        public string SelectedFileName
        {
            get { return _selectedFileName; }
            set
            {
                _selectedFileName = value;
                RaisePropertyChanged("SelectedFileName");
            }
        }

        public bool DeletePreviouslyCreatedLabelsOnUpdate
        {
            get { return LabelSettings.DeletePreviouslyCreatedLabelsOnUpdate; }
            set
            {
                LabelSettings.DeletePreviouslyCreatedLabelsOnUpdate = value;
                RaisePropertyChanged(nameof(DeletePreviouslyCreatedLabelsOnUpdate));
            }
        }

        public bool UpdateXYOffsetOnUpdate
        {
            get { return LabelSettings.UpdateXYOffsetOnUpdate; }
            set
            {
                LabelSettings.UpdateXYOffsetOnUpdate = value;
                RaisePropertyChanged(nameof(UpdateXYOffsetOnUpdate));
            }
        }

        public ICommand AdditionalAnchorPointCommand => _additionalAnchorPointCommand;
        private readonly ICommand _additionalAnchorPointCommand;
        private void ExecuteAdditionalAnchorPointCommand(object a)
        {
            // Surface contour labels get their own settings dialog, whatever the anchor point.
            if (LabelProvider is SurfaceContourLabelProvider)
            {
                SurfaceContourSettingsDialog.ShowModalDialog(LabelSettings);
            }
            else if (AnchorPoint == AnchorPoint.Segments)
            {
                // Only segment options allowed by both providers are listed, preselected from the
                // current flags. The checked items are ORed back into one value: checking two
                // flags gives their combination, and checking none gives None.
                SegmentOptions = CheckboxListWindow.ShowModalDialog(
                        EnumHelper.GetEnumItems(AnchorProvider.SegmentOptions & LabelProvider.SegmentOptions),
                        EnumHelper.GetFlags(SegmentOptions),
                        ViewModelMain.UnitName
                    ).Aggregate(SegmentOptions.None, (agg, so) => agg | so);
            }
            else
            {
                // The vertex dialog also edits the interval by reference; the edited value is
                // written back after the dialog closes.
                double interval = LabelSettings.VertexInterval;
                VertexOptions = CheckboxListWindow.ShowModalDialog(
                        EnumHelper.GetEnumItems(AnchorProvider.VertexOptions & LabelProvider.VertexOptions),
                        EnumHelper.GetFlags(VertexOptions),
                        ViewModelMain.UnitName,
                        ref interval
                    ).Aggregate(VertexOptions.None, (agg, vo) => agg | vo);
                LabelSettings.VertexInterval = interval;
            }
        }
        private bool CanExecuteAdditionalAnchorPointCommand(object a)
        {
            // Available only for segment or vertex anchor points, and never for pipe network
            // labels.
            return (AnchorPoint == AnchorPoint.Segments || AnchorPoint == AnchorPoint.Vertices)
                && !(LabelProvider is PipeNetworkLabelProvider);
        }

        public ICommand AnchorFilterCommand => _anchorFilterCommand;
        private readonly ICommand _anchorFilterCommand;
        private void ExecuteAnchorFilterCommand(object a)
        {
            // The data source is looked up by anchor name through ProviderMapper. A source named
            // "Point File" enables object editing in the dialog.
            var dsp = ProviderMapper.GetDataSourceProvider(LabelSettings.AnchorName);
            bool editObjects = false;
            if (dsp.Name == "Point File")
            {
                editObjects = true;
            }
            // The filter is replaced only when the dialog reports acceptance; cancelling keeps the
            // existing filter.
            if (FilterDialog.ShowModalDialog(new FilterVM(LabelSettings.AnchorFilter, DrawingSettings, LabelSettings, dsp, LabelProvider.AllowsIncludeXrefs, false, true, editObjects), out FilterSettings newAnchorFilter))
            {
                LabelSettings.AnchorFilter = newAnchorFilter;
            }
        }
        private bool CanExecuteAnchorFilterCommand(object a)
        {
            // Disabled when the anchor source exposes no filter fields.
            return ProviderMapper.GetDataSourceProvider(LabelSettings.AnchorName).FilterFields != FilterFields.None;
        }

        public ICommand RequiredFilterCommand => _requiredFilterCommand;
        private readonly ICommand _requiredFilterCommand;
        private void ExecuteRequiredFilterCommand(object a)
        {
            var dsp = ProviderMapper.GetRequiredSourceProvider(LabelSettings.RequiredName);
            bool editObjects = false;
            if (dsp.Name == "Point File")
            {
                editObjects = true;
            }
            // Same flow as the anchor filter, except that the xref flag is always false for
            // required sources.
            if (FilterDialog.ShowModalDialog(new FilterVM(LabelSettings.RequiredFilter, DrawingSettings, LabelSettings, dsp, false, false, true, editObjects), out FilterSettings newRequiredFilter))
            {
                LabelSettings.RequiredFilter = newRequiredFilter;
            }
        }
        private bool CanExecuteRequiredFilterCommand(object a)
        {
            return ProviderMapper.GetRequiredSourceProvider(LabelSettings.RequiredName).FilterFields != FilterFields.None && RequiredNameEnabled;
        }

        public ICommand ViewFilterCommand => _viewFilterCommand;
        private readonly ICommand _viewFilterCommand;
        private void ExecuteViewFilterCommand(object a)
        {
            DataSourceProvider ap;
            // Profile view type filters profile views; every other view type uses section views.
            if (LabelSettings.ViewType == ViewType.Profile)
            {
                ap = ProfileViewProvider.Instance;
            }
            else
            {
                ap = SectionViewProvider.Instance;
            }
            if (FilterDialog.ShowModalDialog(new FilterVM(LabelSettings.ViewFilter, DrawingSettings, LabelSettings, ap, true, false, false, false), out FilterSettings newViewFilter))
            {
                LabelSettings.ViewFilter = newViewFilter;
            }
        }
        private bool CanExecuteViewFilterCommand(object a)
        {
            // Plan view has no view objects to filter.
            return (LabelSettings.ViewType != ViewType.Plan);
        }

        public ICommand SaveCommand => _saveCommand;
        private readonly ICommand _saveCommand;
        private bool CanExecuteSaveCommand(object a)
        {
            return !string.IsNullOrWhiteSpace(SelectedFileName);
        }
        private void ExecuteSaveCommand(object a)
        {
            // The hand-picked anchor handles are set aside so that no drawing-specific handles are
            // written into the template. They are restored at the end, whichever branch runs.
            var saveAnchorFilter = new List<Handle>(SettingsFile.LabelSettings.AnchorFilter.ManuallySelectedObjects);
            SettingsFile.LabelSettings.AnchorFilter.ManuallySelectedObjects = new List<Handle>();
            // The NewFile placeholder opens a save dialog. Only on OK is the file saved, the edit
            // flag cleared and the current file remembered. IsEdited is raised either way.
            if (SelectedFileName == UI.NewFile)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog()
                {
                    AddExtension = true,
                    DefaultExt = ".tmp",
                    ValidateNames = true,
                    Filter = "Template Files (*.tmp)|*.tmp",
                    InitialDirectory = UserSettings.Instance.LabelSettingsPath,
                    OverwritePrompt = true
                };
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    SettingsFile.Save(saveFileDialog.FileName);
                    LabelSettings.ResetEdit();
                    ViewModelMain.CurrentFile = saveFileDialog.FileName;
                }
                RaisePropertyChanged("IsEdited");
            }
            else if (GetFilePath() == ViewModelMain.CurrentFile)
            {
                SettingsFile.Save(GetFilePath());
                LabelSettings.ResetEdit();
            }
            else
            {
                // Overwriting a different existing template asks for confirmation first.
                string path = GetFilePath();
                if (MessageBox.Show(Path.GetFileName(path) + UI.OverwriteTemplate, UI.OverwriteTemplateTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    SettingsFile.Save(path);
                    LabelSettings.ResetEdit();
                    ViewModelMain.CurrentFile = path;
                }
            }
            SettingsFile.LabelSettings.AnchorFilter.ManuallySelectedObjects = saveAnchorFilter;
        }

        public ICommand LoadCommand => _loadCommand;
        private readonly ICommand _loadCommand;
        private bool CanExecuteLoadCommand(object a)
        {
            // The NewFile placeholder has no file behind it to load.
            return SelectedFileName != UI.NewFile;
        }
        private void ExecuteLoadCommand(object a)
        {
            // Unsaved edits first prompt to save, discard or cancel, and Cancel aborts the load.
            if (LabelSettings.IsEdited)
            {
                SaveTemplateChangesViewModel vm = new SaveTemplateChangesViewModel(ViewModelMain, SelectedFileName);
                SaveTemplateChangesWindow window = new SaveTemplateChangesWindow(vm);
                window.ShowDialog();
                if (vm.SelectedOption == SaveTemplateChanges.Cancel)
                {
                    return;
                }
                else if (vm.SelectedOption == SaveTemplateChanges.Save)
                {
                    RaisePropertyChanged("IsEdited");
                }
            }
            var path = Path.Combine(UserSettings.Instance.LabelSettingsPath, SelectedFileName + ".tmp");
            // If loading fails, the current settings and current file stay unchanged.
            if (SettingsFile.TryLoad(path, out SettingsFile settings))
            {
                ViewModelMain.CurrentFile = path;
                SetSettingsFile(settings);
                RaisePropertyChanged("IsEdited");
            }
        }

        public ICommand AnchorCountsCommand => _anchorCountsCommand;
        private readonly ICommand _anchorCountsCommand;
        private void ExecuteAnchorCountsCommand(object a)
        {
            // For each database entry run by the manager, anchors are counted in that database
            // and, when both the label provider and the drawing settings allow xrefs, in its xrefs
            // as well. Each database is read in its own transaction.
            using (var dm = DrawingSettings.CreateDatabaseManager())
            {
                List<string> results = new List<string>();
                bool includeXrefs = ProviderMapper.GetLabelProvider(LabelSettings.LabelName).AllowsIncludeXrefs && DrawingSettings.IncludeXrefs;
                dm.Run((dbInfo) =>
                {
                    // The count restarts for each entry, so every result line reports one drawing.
                    var count = 0;
                    foreach (var readDbInfo in dbInfo.GetDatabasesWithName(includeXrefs))
                    {
                        using (var tr = readDbInfo.Database.TransactionManager.StartTransaction())
                        {
                            var AnchorIds = AnchorProvider.GetFilteredIds(readDbInfo.Database, tr, LabelSettings.AnchorFilter);
                            var RequiredAnchorIds = AnchorProvider.GetRequiredFilteredIds(readDbInfo.Database, tr, AnchorIds, LabelSettings.AnchorFilter.ManuallySelectedObjects);

                            // Text-only labeling counts the filtered required anchor ids directly
                            // and skips location processing.
                            if (DrawingSettings.LabelingType == LabelStyleType.TextOnly)
                            {
                                count += RequiredAnchorIds.Count();
                                continue;
                            }
                            // Other labeling types build locations and let ProviderProcessor count
                            // them, then cancel the pipeline created for this count.
                            ProcessingInfo processingInfo = ProcessingInfo.Create(LabelSettings, DrawingSettings, ViewModelMain.Progress);
                            LocationsInfo locInfo = AnchorProvider.GetLocations(readDbInfo.Database, processingInfo, processingInfo.LabelSettings.AnchorFilter);
                            count += ProviderProcessor.ProcessAnchorCounts(dbInfo, processingInfo, locInfo, true);
                            processingInfo.CancelPipeline.Cancel(1);
                        }
                    }
                    results.Add("Number of Anchors for '" + dbInfo.DisplayName + "' = " + count);
                });
                // A header line is put before the per-drawing lines, which are joined with CRLF
                // into one message box.
                results.Insert(0, "Number of Anchors:");
                System.Windows.Forms.MessageBox.Show(string.Join("\r\n", results), "Anchor Counts");
            }
        }
        private bool CanExecuteAnchorCountsCommand(object a)
        {
            // Disabled for the default data source and for surface contour data.
            return (AnchorProvider is DefaultDataSourceProvider == false && AnchorProvider is SurfaceContourDataProvider == false);
        }

        private void LabelPanelViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A null name means every property changed, for example after the settings were
            // replaced. That signal is forwarded, and the anchor point is then snapped to the
            // first allowed option if the current one is no longer offered.
            if (e.PropertyName == null)
            {
                RaisePropertyChanged(null);
                if (AnchorPointOptions.Any() && AnchorPointOptions.Select(i => i.Value).Contains(AnchorPoint) == false)
                {
                    AnchorPoint = AnchorPointOptions.First().Value;
                }
                RaisePropertyChanged("ShowAnchorPoints");
            }
        }
    }
}
