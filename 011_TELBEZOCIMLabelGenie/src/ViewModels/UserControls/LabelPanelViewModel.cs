/*
 * Keeps the label panel's selections (label type, anchor source, anchor point, view type, required
 * source) in the owner view model's LabelSettings, and works out each list of choices from the
 * label provider and anchor data source provider for the current names. Changing LabelName or
 * AnchorName cascades: dependent options are re-raised and invalid choices are replaced with the
 * first valid one. Commands open modal dialogs for anchor options and filters, save and load
 * settings files from the user's label settings folder, and count anchors per database.
 * LabelSettings, DrawingSettings and SettingsFile all belong to the owner view model, so replacing
 * them there changes what every property here reads.
 */
using TELBEZO.C3D.Shared.ViewModels;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Forms;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    partial class LabelPanelViewModel : CivilViewModelBase
    {
        /// <summary>
        /// Source of the shared settings objects, the formatting panel, the parent window, progress
        /// reporting and the current file path.
        /// </summary>
        private readonly ViewModelMain ownerVM;
        /// <summary>
        /// Rebuilt from the provider mapper on every read and sorted alphabetically, so the list
        /// follows whatever providers are registered at that moment.
        /// </summary>
        public IEnumerable<string> LabelNameOptions => ProviderMapper.GetLabelProviders().Select(lp => lp.Name).OrderBy(n => n);

        /// <summary>
        /// Setting these writes through to the owner view model, so a replaced LabelSettings or
        /// SettingsFile is seen by every other property and command.
        /// </summary>
        LabelSettings LabelSettings { get => ownerVM.LabelSettings; set => ownerVM.LabelSettings = value; }
        DrawingSettings DrawingSettings { get => ownerVM.DrawingSettings; }
        SettingsFile SettingsFile { get => ownerVM.SettingsFile; set => ownerVM.SettingsFile = value; }
        /// <summary>
        /// Resolved from LabelName on each access, and AnchorDataSourceProvider is then resolved
        /// through it by AnchorName, so both follow the latest names with no caching.
        /// </summary>
        LabelProvider LabelProvider { get => ProviderMapper.GetLabelProvider(LabelName); }
        DataSourceProvider AnchorDataSourceProvider { get => LabelProvider.GetDataSourceProvider(AnchorName); }
        /// <summary>
        /// Reads the folder from the user settings on every call and appends the extension, e.g. a
        /// selected name of Roads gives Roads.ctcl inside that folder.
        /// </summary>
        string SelectedFilePath { get => Path.Combine(UserSettings.LoadCurrent().LabelSettingsPath, SelectedFileName + ".ctcl"); }

        public string LabelName
        {
            get => LabelSettings.LabelName;
            set
            {
                // Ignoring an unchanged value avoids saving to the drawing and resetting the
                // dependent choices for no reason.
                if (value == LabelName) return;
                // The manual selection is cleared before the save below, so the settings written
                // to the drawing for the old label carry no manually picked handles.
                LabelSettings.AnchorFilter.ManuallySelectedObjects = new List<Handle>();

                //Save current  Settings to the drawing DB
                LabelSettings.SaveToDrawing(LabelSettings);

                LabelSettings labelSettings;

                // If we've been here before pull the label Settings from the CAD DB
                if (LabelSettings.TryGetFromDrawing(value, out labelSettings))
                {
                    // Restored settings replace the whole object in the owner view model, so their
                    // anchor, view type and filters return as they were last saved for this label.
                    LabelSettings = labelSettings;
                    RaisePropertyChanged(nameof(AnchorPointOptions));
                    RaisePropertyChanged(nameof(AnchorPoint));

                    // A restored required source is kept; one is chosen only when none was stored
                    // and the provider offers some.
                    if (string.IsNullOrWhiteSpace(RequiredName) && RequiredNameOptions.Any())
                        RequiredName = RequiredNameOptions.First();
                }
                else
                {
                    // With nothing stored for this label, the current settings object is reused
                    // under the new name, so its anchor, filters and options carry over until
                    // checked below.
                    LabelSettings.LabelName = value;

                    RaisePropertyChanged(nameof(LabelName));
                    RaisePropertyChanged(nameof(AnchorNameOptions));
                    RaisePropertyChanged(nameof(AnchorPointOptions));
                    RaisePropertyChanged(nameof(RequiredNameOptions));
                    RaisePropertyChanged(nameof(ViewTypeOptions));
                    RaisePropertyChanged(nameof(ShowViewType));
                    RaisePropertyChanged(nameof(RequiredName));

                    // If the kept anchor name is not offered by the new label provider, the first
                    // one alphabetically is chosen; the AnchorName setter then corrects the anchor
                    // point and view type itself.
                    if (!AnchorNameOptions.Contains(AnchorName) && AnchorNameOptions.Any())
                        AnchorName = AnchorNameOptions.First();
                    else
                    {
                        // When the anchor name stays valid, the anchor point and view type are
                        // still checked against the new intersected options and replaced by the
                        // first entry if no longer offered.
                        if (AnchorPointOptions.All(item => item.TypedValue != AnchorPoint))
                            AnchorPoint = AnchorPointOptions.First().TypedValue;
                        else RaisePropertyChanged(nameof(AnchorPoint));

                        if (ViewTypeOptions.All(item => item.TypedValue != ViewType))
                            ViewType = ViewTypeOptions.First().TypedValue;
                        else RaisePropertyChanged(nameof(ViewType));
                    }

                    // Unlike the restored branch, a fresh label always takes the first required
                    // source when any exist, even if the previous value would still be valid.
                    if (RequiredNameOptions.Count() > 0)
                        RequiredName = RequiredNameOptions.First();
                }
            }
        }

        /// <summary>
        /// The view type choice is shown only when more than one view type survives the
        /// intersection below.
        /// </summary>
        public bool ShowViewType => ViewTypeOptions.Count() > 1;
        /// <summary>
        /// Only view types supported by both the label provider and the anchor data source provider
        /// remain after the flag intersection, which Explode turns into selectable items.
        /// </summary>
        public IEnumerable<Item<ViewType>> ViewTypeOptions => (LabelProvider.ViewTypes & AnchorDataSourceProvider.ViewTypes).Explode();
        public ViewType ViewType
        {
            get => LabelSettings.ViewType;
            set { LabelSettings.ViewType = value; RaisePropertyChanged(nameof(ViewType)); }
        }

        public IEnumerable<string> AnchorNameOptions => LabelProvider.GetDataSourceProviders().Select(ap => ap.Name).OrderBy(n => n);
        public string AnchorName
        {
            get => LabelSettings.AnchorName;
            set
            {
                // There is no equality check, so setting the same anchor name again still resets
                // the anchor filter and manual selection below.
                LabelSettings.AnchorName = value;
                RaisePropertyChanged(nameof(AnchorName));
                // Options are re-raised before the anchor point and view type are corrected, so
                // bindings see the new lists first.
                RaisePropertyChanged(nameof(AnchorPointOptions));
                RaisePropertyChanged(nameof(ViewTypeOptions));
                RaisePropertyChanged(nameof(ShowViewType));

                // Feature #6334
                LabelSettings.AnchorFilter = new FilterSettings();

                // The current anchor point is kept if the new intersection still offers it,
                // otherwise the first option is taken.
                if (AnchorPointOptions.All(item => item.TypedValue != AnchorPoint))
                    AnchorPoint = AnchorPointOptions.First().TypedValue;
                else RaisePropertyChanged(nameof(AnchorPoint));

                if (ViewTypeOptions.All(item => item.TypedValue != ViewType))
                    ViewType = ViewTypeOptions.First().TypedValue;
                else RaisePropertyChanged(nameof(ViewType));

                // The formatting property named ANCHORING has its enabled state recalculated from
                // the drawing's labeling type after the anchor changes.
                foreach (var fp in ownerVM.FormattingPanelViewModel.FormattingProperties)
                {
                    if (fp.Name == "ANCHORING")
                        fp.UpdateEnabled(ownerVM.DrawingSettings.LabelingType);
                }

                // Leaves the new filter with an empty manual selection list.
                LabelSettings.AnchorFilter.ManuallySelectedObjects = new List<Handle>();
            }
        }

        /// <summary>
        /// The required source picker and its filter command are enabled only when the label
        /// provider lists at least one required source provider.
        /// </summary>
        public bool RequiredNameEnabled => RequiredNameOptions.Any();
        public IEnumerable<string> RequiredNameOptions => LabelProvider.GetRequiredSourceProviders().Select(ap => ap.Name).OrderBy(n => n);
        public string RequiredName
        {
            get => LabelSettings.RequiredName;
            set
            {
                LabelSettings.RequiredName = value;
                RaisePropertyChanged(nameof(RequiredName));
                // RequiredFilterCommand's enabled state depends on RequiredName, so its binding is
                // notified as well.
                RaisePropertyChanged(nameof(RequiredFilterCommand));
            }
        }

        /// <summary>
        /// Same flag intersection as the view types: only anchor points both providers support are
        /// offered.
        /// </summary>
        public IEnumerable<Item<AnchorPoint>> AnchorPointOptions => (LabelProvider.AnchorPoints & AnchorDataSourceProvider.AnchorPoints).Explode();
        public AnchorPoint AnchorPoint

        {
            get => LabelSettings.AnchorPoint;
            set
            {
                LabelSettings.AnchorPoint = value;
                RaisePropertyChanged(nameof(AnchorPoint));
                // Asks WPF to re-evaluate command CanExecute states, since
                // AdditionalAnchorPointCommand is enabled only for segment or vertex anchors.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Flags value stored in LabelSettings; edited through the checkbox dialog of
        /// AdditionalAnchorPointCommand.
        /// </summary>
        public VertexOptions VertexOptions
        {
            get => LabelSettings.VertexOptions;
            set { LabelSettings.VertexOptions = value; RaisePropertyChanged(nameof(VertexOptions)); }
        }

        public SegmentOptions SegmentOptions
        {
            get => LabelSettings.SegmentOptions;
            set { LabelSettings.SegmentOptions = value; RaisePropertyChanged(nameof(SegmentOptions)); }
        }

        private ICommand additionalAnchorPointCommand;
        /// <summary>
        /// Created on first access and cached, like the other commands here.
        /// </summary>
        public ICommand AdditionalAnchorPointCommand
        {
            get
            {
                return this.additionalAnchorPointCommand ?? (additionalAnchorPointCommand = new RelayCommand(
                    a => 
                    {
                        // Surface contour labels use their own settings dialog, which receives
                        // LabelSettings directly instead of going through the checkbox list.
                        if (LabelProvider is SurfaceContourLabelProvider)
                        {
                            SurfaceContourSettingsDialog.ShowSettings(LabelSettings);
                        }
                        else
                        {
                            if (this.AnchorPoint == AnchorPoint.Segments)
                            {
                                // Offers the segment options both providers support, prechecks the
                                // current single flags, and ORs the checked items back into one
                                // value; e.g. two checked flags A and B give A | B, none checked
                                // gives None.
                                this.SegmentOptions = CheckboxListWindow.ModalDisplay(
                                    (this.AnchorDataSourceProvider.SegmentOptions & this.LabelProvider.SegmentOptions).Explode(), 
                                    this.SegmentOptions.GetSingleFlags(), 
                                    this.ownerVM.GetParentWindow())
                                    .Aggregate(SegmentOptions.None, (agg, so) => agg | so);
                            }
                            else
                            {
                                // The vertex interval is passed by reference so the dialog can
                                // edit it, then written back to the settings after the dialog
                                // closes.
                                var defaultInterval = this.LabelSettings.VertexInterval;

                                this.VertexOptions = CheckboxListWindow.ModalDisplay(
                                    (this.AnchorDataSourceProvider.VertexOptions & this.LabelProvider.VertexOptions).Explode(), 
                                    this.VertexOptions.GetSingleFlags(), 
                                    this.ownerVM.GetParentWindow(),
                                    ref defaultInterval)
                                    .Aggregate(VertexOptions.None, (agg, vo) => agg | vo);

                                this.LabelSettings.VertexInterval = defaultInterval;
                            }
                        }
                    },
                    a => (AnchorPoint == AnchorPoint.Segments || AnchorPoint == AnchorPoint.Vertices) &&
                        !(this.LabelProvider is PipeNetworkLabelProvider)));
            }
        }


        private ICommand anchorFilterCommand;
        public ICommand AnchorFilterCommand
        {
            get
            {
                return this.anchorFilterCommand ?? (anchorFilterCommand = new RelayCommand(
                    a =>
                    {
                        // The anchor provider is looked up by name from the provider mapper here,
                        // not through the current label provider.
                        var dsp = ProviderMapper.GetDataSourceProvider(LabelSettings.AnchorName);

                        FilterSettings filterSettings;
                        // The filter is replaced only when the dialog returns true; otherwise the
                        // existing anchor filter stays untouched.
                        if (FilterDialog.ModalDisplay(new FilterVM(LabelSettings.AnchorFilter, DrawingSettings, LabelSettings, dsp, LabelProvider.SupportsXref, false, true), out filterSettings))
                        {
                            LabelSettings.AnchorFilter = filterSettings;
                        }
                    },
                    a => (int)ProviderMapper.GetDataSourceProvider(LabelSettings.AnchorName).FilterFields != 0));
            }
        }

        private ICommand requiredFilterCommand;
        public ICommand RequiredFilterCommand
        {
            get
            {
                return this.requiredFilterCommand ?? (requiredFilterCommand = new RelayCommand(
                    a =>
                    {
                        var rsp = ProviderMapper.GetRequiredSourceProvider(LabelSettings.RequiredName);

                        FilterSettings filterSettings;
                        // Edits the required source filter; as with the anchor filter, a dialog
                        // that returns false leaves the old filter in place.
                        if (FilterDialog.ModalDisplay(new FilterVM(this.LabelSettings.RequiredFilter, DrawingSettings, LabelSettings, rsp, false, false, false), out filterSettings))
                        {
                            LabelSettings.RequiredFilter = filterSettings;
                        }
                    },
                    a => (int)ProviderMapper.GetRequiredSourceProvider(LabelSettings.RequiredName).FilterFields != 0 && RequiredNameEnabled));
            }
        }

        private ICommand viewFilterCommand;
        public ICommand ViewFilterCommand
        {
            get
            {
                return this.viewFilterCommand ?? (viewFilterCommand = new RelayCommand(
                    a =>
                    {
                        // Profile views filter profile view objects; any other non-plan view type
                        // uses the section view provider.
                        var dsp = LabelSettings.ViewType == ViewType.Profile ?
                                (DataSourceProvider)ProfileViewProvider.Instance :
                                (DataSourceProvider)SectionViewProvider.Instance;

                        FilterSettings filterSettings;
                        if (FilterDialog.ModalDisplay(new FilterVM(this.LabelSettings.ViewFilter, DrawingSettings, LabelSettings, dsp, true, false, false), out filterSettings))
                        {
                            LabelSettings.ViewFilter = filterSettings;
                        }
                    },
                    a => LabelSettings.ViewType != ViewType.Plan));
            }
        }

        private ICommand saveCommand;
        public ICommand SaveCommand
        {
            get
            {
                return this.saveCommand ?? (saveCommand = new RelayCommand(
                    a =>
                    {
                        // The manual selection is copied and cleared so the saved file holds no
                        // drawing handles, then restored after saving whichever path is taken,
                        // including a cancelled dialog.
                        var filter = new List<Handle>(SettingsFile.LabelSettings.AnchorFilter.ManuallySelectedObjects);
                        SettingsFile.LabelSettings.AnchorFilter.ManuallySelectedObjects = new List<Handle>();

                        // New... is the placeholder entry at the top of FileNames and asks for a
                        // new file name.
                        if (SelectedFileName == "New...")
                        {
                            var sfd = new SaveFileDialog
                            {
                                AddExtension = true,
                                DefaultExt = ".ctcl",
                                ValidateNames = true,
                                Filter = "TELBEZO Label Files(.ctcl)|*.ctcl",
                                InitialDirectory = UserSettings.LoadCurrent().LabelSettingsPath,
                                OverwritePrompt = true
                            };

                            // Only a confirmed dialog writes the file, clears the edited state and
                            // makes it the owner's current file.
                            if (sfd.ShowDialog() == DialogResult.OK)
                            {
                                SettingsFile.Save(sfd.FileName);
                                // Reset the edited status
                                LabelSettings.ResetEdit();
                                ownerVM.CurrentFile = sfd.FileName;
                            }

                            // The file list is refreshed so a newly saved file appears in the
                            // choices.
                            RaisePropertyChanged(nameof(FileNames));

                        }
                        else
                        {
                            // Save action
                            var LabelStyleFilePath = SelectedFilePath;

                            // Saving to the file that is already current writes without asking.
                            if (LabelStyleFilePath == ownerVM.CurrentFile)
                            {
                                SettingsFile.Save(LabelStyleFilePath);
                                // Reset the edited status
                                LabelSettings.ResetEdit();
                            }
                            else
                            {
                                // Save as action
                                var saveAsFilePath = LabelStyleFilePath;

                                // Writing to another listed file asks for confirmation first;
                                // answering No writes nothing and keeps the current file
                                // unchanged.
                                if (MessageBox.Show(Path.GetFileName(saveAsFilePath) + " exists! Overwrite?", "Warning",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                {
                                    SettingsFile.Save(saveAsFilePath);
                                    // Reset the edited status
                                    LabelSettings.ResetEdit();

                                    ownerVM.CurrentFile = saveAsFilePath;
                                }
                            }

                        }

                        SettingsFile.LabelSettings.AnchorFilter.ManuallySelectedObjects = filter;
                    },
                    a => !string.IsNullOrWhiteSpace(this.SelectedFileName)));
            }
        }

        /// <summary>
        /// The New... placeholder always comes first, followed by the files in the settings folder
        /// whose extension matches case-insensitively, listed without it; e.g. Roads.CTCL appears
        /// as Roads. The folder is read again on each access.
        /// </summary>
        public IEnumerable<string> FileNames => new string[] { "New..." }.Concat(Directory.EnumerateFiles(UserSettings.LoadCurrent().LabelSettingsPath).Where(f => Path.GetExtension(f).Equals(".ctcl", StringComparison.InvariantCultureIgnoreCase)).Select(Path.GetFileNameWithoutExtension));


        private string selectedFileName;
        public string SelectedFileName
        {
            get => selectedFileName;

            set
            {
                this.selectedFileName = value;
                // LoadCommand is notified because its enabled state depends on the selected name.
                this.RaisePropertyChanged(nameof(LoadCommand));
            }
        }

        private ICommand loadCommand;
        public ICommand LoadCommand
        {
            get
            {
                return this.loadCommand ?? (loadCommand = new RelayCommand(
                    a =>
                    {
                        // Unsaved edits trigger a confirmation, and answering No cancels the load.
                        if (LabelSettings.IsEdited)
                            if (MessageBox.Show("Unsaved changes! Do you want to continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.No) return;

                        SettingsFile settingsFile;

                        // Builds the same path as SelectedFilePath: folder, selected name and
                        // extension.
                        string filePath = Path.Combine(
                            UserSettings.LoadCurrent().LabelSettingsPath,
                            SelectedFileName + ".ctcl");

                        // When TryLoad fails, nothing changes, neither the settings nor the
                        // current file.
                        if (SettingsFile.TryLoad(filePath, out settingsFile))
                        {
                            ownerVM.CurrentFile = filePath;
                            // Assigning through the owner replaces the settings file that
                            // LabelSettings and the other forwarding properties read from.
                            SettingsFile = settingsFile;
                            RaisePropertyChanged(nameof(FileNames));
                        }
                    },
                    a => SelectedFileName != "New..."));
            }
        }



        private ICommand anchorCountsCommand;
        public ICommand AnchorCountsCommand
        {
            get
            {
                return this.anchorCountsCommand ?? (anchorCountsCommand = new RelayCommand(
                    a =>
                    {

                        // The database manager is disposed once counting ends, after all databases
                        // have been visited.
                        using (var databaseManager = DrawingSettings.CreateDatabaseManager())
                        {
                            var results = new List<string>();

                            // Xrefs are searched only when the label provider supports them and
                            // the drawing settings ask for them.
                            var includeXrefs = ProviderMapper.GetLabelProvider(LabelSettings.LabelName).SupportsXref && DrawingSettings.IncludeXrefs;

                            databaseManager.Do((dbInfo) =>
                            {
                                // The count restarts for each database passed to Do.
                                var count = 0;
                                foreach (var readDbInfo in dbInfo.GetReadDatabases(includeXrefs))
                                {
                                    using (var tr = readDbInfo.Database.TransactionManager.StartTransaction())
                                    {
                                        // Objects matching the anchor filter are gathered first,
                                        // then the manually selected handles are added to them.
                                        var coreAnchorObjectIds = AnchorDataSourceProvider.GetFilteredIds(readDbInfo.Database, tr, LabelSettings.AnchorFilter);

                                        var anchorObjectIds = AnchorDataSourceProvider.AddManualSelectionIds(
                                            readDbInfo.Database,
                                            tr,
                                            coreAnchorObjectIds,
                                            LabelSettings.AnchorFilter.ManuallySelectedObjects);

                                        // In model space each anchor object counts once, and the
                                        // viewport matching below is skipped.
                                        if (DrawingSettings.LabelingType == LabelingType.ModelSpace)
                                        {
                                            count += anchorObjectIds.Count();
                                            continue;
                                        }

                                        // For other labeling types the anchor locations are
                                        // matched to viewports, and the count returned by the
                                        // matcher is what gets added.
                                        var processingInfo = ProcessingInfo.ParseInfo(LabelSettings, DrawingSettings, ownerVM.Progress);
                                        var locationsInfo = AnchorDataSourceProvider.GetLocations(readDbInfo.Database, processingInfo, processingInfo.LabelSettings.AnchorFilter);

                                        count += ProviderProcessor.MatchToViewports(dbInfo, processingInfo, locationsInfo, true);
                                        processingInfo.ProgressNotifier.Step();
                                    }
                                }

                                // One line is added per database reported by Do,
                                // with the count summed over that database and, if included, its
                                // xrefs.
                                results.Add(string.Format("{0} has {1} single anchor point(s).", dbInfo.DisplayName, count));

                            });


                            // A leading empty entry makes the message start with a blank line.
                            results.Insert(0, "");
                            MessageBox.Show(string.Join(Environment.NewLine, results), "Single Anchors Found");
                        }
                    },
                    a => !(this.AnchorDataSourceProvider is DefaultDataSourceProvider)
                        && !(this.AnchorDataSourceProvider is SurfaceContourDataProvider)));
            }
        }

        /// <summary>
        /// A null property name means the whole object changed, as after a settings file is
        /// replaced, so only that case is handled here.
        /// </summary>
        void settingsFile_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null) // Feature #8372
            {

                // Notify everything regardless.
                RaisePropertyChanged(null);

                // After a reload the stored anchor point may not be offered by the providers; if
                // so, the first available option replaces it.
                if (AnchorPointOptions.Any())
                {
                    if (!AnchorPointOptions.Select(i => i.Value).Contains(AnchorPoint))
                        AnchorPoint = AnchorPointOptions.First().TypedValue;
                }
                // Raised again so the anchor point binding refreshes even when the value was kept.
                RaisePropertyChanged(nameof(AnchorPoint));
            }
        }
    }
}
