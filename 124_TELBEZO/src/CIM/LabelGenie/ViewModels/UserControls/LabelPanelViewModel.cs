/*
 * Backs the label settings panel. Every setting it shows is read from and written to the shared
 * main view model's label settings, so the panel keeps only the selected file name itself. The
 * choices offered for view type, anchor point, vertex options and segment options are the flags
 * that both the current label provider and its data source provider support. Setting the label or
 * anchor name repairs any dependent selections that are no longer among the new choices, and
 * raises change notifications so the bound lists refresh. Commands open filter and option dialogs,
 * save and load settings files, and count anchors in each drawing. A full-refresh notification
 * from the main view model is passed on to this panel's bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Windows;
using static TELBEZO.CIM.LabelGenie.Classes.Providers.Core.ProviderMapper;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    internal class LabelPanelViewModel : ViewModelBase
    {
        /// <summary>
        /// Shared main view model; settings, drawing settings, the settings file and the current
        /// file path all live there.
        /// </summary>
        private readonly ViewModelMain VM;
        /// <summary>
        /// Holds a file name without folder or extension, or the new-file entry; it starts empty.
        /// </summary>
        private string _selectedFileName;
        private readonly ICommand _anchorFilterCommand;
        private readonly ICommand _anchorPointCommand;
        private readonly ICommand _requiredFilterCommand;
        private readonly ICommand _viewFilterCommand;
        private readonly ICommand _saveCommand;
        private readonly ICommand _loadCommand;
        private readonly ICommand _anchorCountsCommand;

        public LabelPanelViewModel(ViewModelMain vm)
        {
            _selectedFileName = "";
            VM = vm;
            // Enabled only for segment or vertex anchor points and for label providers other than
            // PipeNetworkLabelProvider. The surface contour check comes first, so that provider
            // gets its own dialog whichever of those two anchor points is chosen.
            _anchorPointCommand = VM.CreateCommand("AdditionalAnchorPointCommand", p =>
            {
                if (LabelProvider is SurfaceContourLabelProvider)
                {
                    SurfaceContourSettingsDialog.ShowSettings(LabelSettings);
                }
                else if (AnchorPoint == AnchorPoint.Segments)
                {
                    // Offers only the options both providers support. The checked items are folded
                    // back into one flags value by OR, starting from None; for example, two
                    // checked items give their combination, and none checked gives None.
                    SegmentOptions = CheckboxListWindow.ShowAsDialog<SegmentOptions>(EnumHelper.BuildWithItems(DataSourceProvider.SegmentOptions & LabelProvider.SegmentOptions), EnumHelper.GetFlags<SegmentOptions>(SegmentOptions), VM.AppModel).Aggregate(SegmentOptions.None, (agg, so) => agg | so);
                }
                else
                {
                    // The interval is copied into a local because a property cannot be passed by
                    // ref, and it is written back after the dialog returns.
                    var interval = LabelSettings.VertexInterval;
                    VertexOptions = CheckboxListWindow.ShowAsDialog<VertexOptions>(EnumHelper.BuildWithItems(DataSourceProvider.VertexOptions & LabelProvider.VertexOptions), EnumHelper.GetFlags<VertexOptions>(VertexOptions), VM.AppModel, ref interval).Aggregate(VertexOptions.None, (agg, vo) => agg | vo);
                    LabelSettings.VertexInterval = interval;
                }
            }, p => (AnchorPoint == AnchorPoint.Segments || AnchorPoint == AnchorPoint.Vertices) && !(LabelProvider is PipeNetworkLabelProvider));
            // The anchor provider is rebuilt from the anchor name on every run and every
            // enablement check. It is enabled only when that provider has filter fields.
            _anchorFilterCommand = VM.CreateCommand("AnchorFilterCommand", p =>
            {
                var anchorProvider = GenerateDataSourceProvider(LabelSettings.AnchorName);

                // The filter is replaced only when the dialog reports success; cancelling keeps
                // the previous filter.
                if (TELBEZO.CIM.LabelGenie.Windows.FilterDialog.ModalDisplay(new FilterVM(LabelSettings.AnchorFilter, DrawingSettings, LabelSettings, anchorProvider, LabelProvider.HasAnchorView, false), out FilterSettings settings))
                {
                    LabelSettings.AnchorFilter = settings;
                }
            }, p => GenerateDataSourceProvider(LabelSettings.AnchorName).FilterFields != 0);

            // Enabled only when the required provider has filter fields and at least one required
            // source exists for the current label.
            _requiredFilterCommand = VM.CreateCommand("RequiredFilterCommand", p =>
            {
                var requiredProvider = GenerateRequiredSourceProvider(LabelSettings.RequiredName);

                if (TELBEZO.CIM.LabelGenie.Windows.FilterDialog.ModalDisplay(new FilterVM(LabelSettings.RequiredFilter, DrawingSettings, LabelSettings, requiredProvider, false, false), out FilterSettings settings))
                {
                    LabelSettings.RequiredFilter = settings;
                }
            }, p => GenerateRequiredSourceProvider(RequiredName).FilterFields !=0 && RequiredNameEnabled );

            _viewFilterCommand = VM.CreateCommand("ViewFilterCommand", p =>
            {
                // Any view type other than Profile uses the section view provider; the command is
                // disabled for Plan.
                var viewProvider =  LabelSettings.ViewType == ViewType.Profile ?
                   ProfileViewProvider.GenerateDataSourceProvider() : SectionViewProvider.GenerateDataSourceProvider();

                if (TELBEZO.CIM.LabelGenie.Windows.FilterDialog.ModalDisplay(new FilterVM(LabelSettings.ViewFilter, DrawingSettings, LabelSettings, viewProvider, true, false), out FilterSettings settings))
                {
                    LabelSettings.ViewFilter = settings;
                }
            }, p => LabelSettings.ViewType != ViewType.Plan);

            // Saving the new-file entry asks for a path. An existing name is saved silently when
            // it is the current file, and only after an overwrite prompt otherwise.
            _saveCommand = VM.CreateCommand("SaveCommand", p =>
            {
                if (SelectedFileName == Strings.NewFileEntry)
                {
                    // Save As...
                    var dialog = new SaveFileDialog { AddExtension = true, DefaultExt = Strings.SettingsExtension, ValidateNames = true, Filter = Strings.SettingsFileFilter, InitialDirectory = UserSettings.Instance.LabelSettingsPath, OverwritePrompt = true };

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        SettingsFile.Save(dialog.FileName);
                        // Clears the edited flag so that a later load does not ask to discard
                        // changes.
                        LabelSettings.ResetEdit();
                        VM.CurrentFile = dialog.FileName;
                    }

                    // Raised even when the dialog is cancelled; the list is re-read from disk
                    // either way.
                    RaisePropertyChanged("FileNames");
                }
                else
                {
                    var fileName = Path.Combine(UserSettings.Instance.LabelSettingsPath, SelectedFileName + Strings.SettingsExtension);

                    // This is an exact string comparison, so a path that differs only in case or
                    // form counts as another file and triggers the prompt.
                    if (fileName == VM.CurrentFile)
                    {
                        SettingsFile.Save((string)fileName);
                        LabelSettings.ResetEdit();
                    }
                    else
                    {
                        var result = System.Windows.Forms.MessageBox.Show(Path.GetFileName(fileName) + Strings.OverwriteQuestion, Strings.OverwriteCaption,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                        if (result == DialogResult.Yes)
                        {

                            SettingsFile.Save((string)fileName);
                            LabelSettings.ResetEdit();
                            VM.CurrentFile = (string)fileName;
                        }

                    }
                }
            });

            _loadCommand = VM.CreateCommand("LoadCommand", p =>
            {
                // Unsaved edits need a confirmation; answering No leaves everything unchanged.
                if (LabelSettings.IsEdited)
                {
                    var result = System.Windows.Forms.MessageBox.Show(Strings.DiscardChangesQuestion, Strings.DiscardChangesCaption, MessageBoxButtons.YesNo);

                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                var fileName = Path.Combine(UserSettings.Instance.LabelSettingsPath, SelectedFileName + Strings.SettingsExtension);

                // If loading fails, the current file and settings stay as they were.
                if (SettingsFile.TryLoad(fileName, out SettingsFile settingsFile))
                {
                    VM.CurrentFile = fileName;
                    // Replacing the settings file goes through the main view model.
                    SettingsFile = settingsFile;
                    RaisePropertyChanged("FileNames");
                }
            }, p => SelectedFileName != Strings.NewFileEntry);

            // Disabled for the default and surface contour data providers.
            _anchorCountsCommand = VM.CreateCommand("AnchorCountsCommand", p =>
            {
                var results = new List<string>();
                using (var databaseManager = DrawingSettings.CreateDatabaseManager())
                {
                    // Xrefs are searched only when the label uses an anchor view and the drawing
                    // settings include xrefs.
                    var includeXrefs = LabelProvider.HasAnchorView && DrawingSettings.IncludeXrefs;
                    databaseManager.ForEachReadDb(dbInfo =>
                    {
                        var count = 0;
                        // Counts from a drawing and from its xref databases, when those are
                        // included, add up to one row per drawing.
                        foreach (var readDbInfo in dbInfo.GetAllReadDatabaseInfos(includeXrefs))
                        {
                            // One transaction per database, used only to read the anchor ids; it
                            // is disposed without being committed.
                            using (var transaction = readDbInfo.Database.TransactionManager.StartTransaction())
                            {
                                var anchorIds = DataSourceProvider.GetAnchorIdsForDwg(readDbInfo.Database, transaction, LabelSettings.AnchorFilter);
                                count += anchorIds.Count();
                            }
                        }
                        results.Add($"{dbInfo.GetDisplayName()}\t{count}");
                    });

                    // The header is inserted after the loop, at index 0, so it is still the first
                    // line of the message.
                    results.Insert(0, "Drawing Name\tCount");
                    System.Windows.Forms.MessageBox.Show(String.Join("\n", results), "Anchor count");
                }
            }, p => !(DataSourceProvider is DefaultDataSourceProvider) && !(DataSourceProvider is SurfaceContourDataProvider));

            VM.PropertyChanged += OnViewModelPropertyChanged;
        }

        /// <summary>
        /// Reads and writes go straight through to the main view model, so replacing the settings
        /// there is seen here at once.
        /// </summary>
        private Classes.Settings.LabelSettings LabelSettings
        {
            get
            {
                return VM.LabelSettings;
            }

            set
            {
                VM.LabelSettings = value;
            }
        }

        private DrawingSettings DrawingSettings => VM.DrawingSettings;

        private SettingsFile SettingsFile
        {
            get
            {
                return VM.SettingsFile;
            }

            set
            {
                VM.SettingsFile = value;
            }
        }

        /// <summary>
        /// Resolved again on every access from the current label and anchor names, so both
        /// providers follow name changes without caching.
        /// </summary>
        private LabelProvider LabelProvider => ProviderMapper.GetLabelProvider(LabelName);

        private DataSourceProvider DataSourceProvider => LabelProvider.GetDataSourceProvider(AnchorName);

        /// <summary>
        /// Builds the same folder, name and extension path that the save and load commands build
        /// inline.
        /// </summary>
        private string SelectedFilePath => Path.Combine(UserSettings.Instance.LabelSettingsPath, SelectedFileName + Strings.SettingsExtension);

        /// <summary>
        /// Label names available for the current drawing, sorted alphabetically.
        /// </summary>
        public IEnumerable<string> LabelNameOptions => ProviderMapper.GenerateLabelProvidersForDwg().Select(lp => lp.Name).OrderBy(n => n);
        public string LabelName
        {
            get
            {
                return LabelSettings.LabelName;
            }

            set
            {
                // Setting the same name again does nothing, so the current settings are not saved
                // to the drawing again.
                if (value != LabelName)
                {
                    // The outgoing label's settings are stored in the drawing before switching, so
                    // switching back later can restore them.
                    Classes.Settings.LabelSettings.SaveToDrawing(LabelSettings);

                    // Stored settings for the new label replace the current ones whole, and the
                    // method returns before the required name is reset below.
                    if (Classes.Settings.LabelSettings.TryGetFromDrawing(value, out Classes.Settings.LabelSettings settings))
                    {
                        LabelSettings = settings;
                        RaisePropertyChanged("LabelName");
                        RaisePropertyChanged("ShowRequiredName");
                        return;
                    }
                    else
                    {
                        // Without stored settings, the current settings are kept and only
                        // relabelled, so every dependent list has to be re-notified.
                        LabelSettings.LabelName = value;
                        RaisePropertyChanged("DrawingSettingsEnabled");
                        RaisePropertyChanged("RequiredNameEnabled");
                        RaisePropertyChanged("LabelName");
                        RaisePropertyChanged("ShowRequiredName");
                        RaisePropertyChanged("ViewTypeOptions");
                        RaisePropertyChanged("AnchorNameOptions");
                        RaisePropertyChanged("AnchorPointOptions");

                        // A new anchor name runs the AnchorName setter, which repairs the anchor
                        // point and view type itself; otherwise they are checked here.
                        if (!AnchorNameOptions.Contains(AnchorName) && AnchorNameOptions.Any())
                        {
                            AnchorName = AnchorNameOptions.First();
                        }
                        else
                        {
                            if (AnchorPointOptions.All(i => !(i.Value == AnchorPoint)))
                            {
                                // This expects at least one anchor point option, since First
                                // throws on an empty sequence.
                                AnchorPoint = AnchorPointOptions.First().Value;
                            }
                            else
                            {
                                RaisePropertyChanged("RequiredNameOptions");
                            }

                            if (ViewTypeOptions.All(i => !(i.Value == ViewType)))
                            {
                                ViewType = ViewTypeOptions.First().Value;
                            }
                            else
                            {
                                RaisePropertyChanged("ViewTypeOptions");
                            }
                        }
                    }

                    // When the label has required sources, the required name is reset to the
                    // alphabetically first one.
                    if (RequiredNameOptions.Count() != 0)
                    {
                        RequiredName = RequiredNameOptions.First();
                    }
                }
            }
        }

        /// <summary>
        /// The view type selector is shown only when there is a real choice.
        /// </summary>
        public bool ShowViewType => ViewTypeOptions.Count() > 1;

        /// <summary>
        /// For example, a label allowing Plan and Profile with a source allowing Profile and
        /// Section leaves only Profile.
        /// </summary>
        public IEnumerable<Item<ViewType>> ViewTypeOptions => EnumHelper.BuildWithItems(LabelProvider.ViewTypes & DataSourceProvider.ViewTypes);

        public ViewType ViewType
        {
            get
            {
                return LabelSettings.ViewType;
            }

            set
            {
                LabelSettings.ViewType = value;
                RaisePropertyChanged("ViewTypeOptions");
            }
        }

        /// <summary>
        /// Data source names the current label provider offers for this drawing, sorted.
        /// </summary>
        public IEnumerable<string> AnchorNameOptions => LabelProvider.GenerateDataSourceProvidersForDwg().Select(ap => ap.Name).OrderBy(n => n);

        public string AnchorName
        {
            get
            {
                return LabelSettings.AnchorName;
            }

            set
            {
                // Any assignment, even of the same name, discards the anchor filter and replaces
                // it with a new FilterSettings.
                LabelSettings.AnchorName = value;
                RaisePropertyChanged("ShowAnchorName");
                RaisePropertyChanged("AnchorPointOptions");
                RaisePropertyChanged("RequiredNameOptions");
                RaisePropertyChanged("RequiredNameEnabled");
                LabelSettings.AnchorFilter = new FilterSettings();

                // The anchor point and view type are kept if the new source still supports them;
                // otherwise the first supported value is chosen.
                if (AnchorPointOptions.All(i => !(i.Value == AnchorPoint)))
                {
                    AnchorPoint = AnchorPointOptions.First().Value;
                }
                else
                {
                    RaisePropertyChanged("RequiredNameOptions");
                }
                if (ViewTypeOptions.All(i => !(i.Value == ViewType)))
                {
                    ViewType = ViewTypeOptions.First().Value;
                }
                else
                {
                    RaisePropertyChanged("ViewTypeOptions");
                }
            }
        }

        /// <summary>
        /// Drives the enabled state of the required name input and of the required filter command.
        /// </summary>
        public bool RequiredNameEnabled => RequiredNameOptions.Any();

        public IEnumerable<string> RequiredNameOptions =>
            LabelProvider.GenerateRequiredSourceProviders().Select(ap => ap.Name).OrderBy(n => n);

        public string RequiredName
        {
            get
            {
                return LabelSettings.RequiredName;
            }

            set
            {
                LabelSettings.RequiredName = value;
                RaisePropertyChanged("RequiredName");
                RaisePropertyChanged("ShowRequiredName");
            }
        }

        /// <summary>
        /// Anchor points that both the label provider and its data source support.
        /// </summary>
        public IEnumerable<Item<AnchorPoint>> AnchorPointOptions =>
          EnumHelper.BuildWithItems(LabelProvider.AnchorPoints & DataSourceProvider.AnchorPoints);

        public AnchorPoint AnchorPoint
        {
            get
            {
                return LabelSettings.AnchorPoint;
            }

            set
            {
                LabelSettings.AnchorPoint = value;
                RaisePropertyChanged("ShowVertexOptions");
                // Makes WPF re-check command enablement, since the anchor point command's
                // can-execute depends on the anchor point.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public VertexOptions VertexOptions
        {
            get
            {
                return LabelSettings.VertexOptions;
            }

            set
            {
                LabelSettings.VertexOptions = value;
                // The notification names a text property; this setter does not change the text's
                // value itself.
                RaisePropertyChanged("VertexOptionsText");
            }
        }

        public SegmentOptions SegmentOptions
        {
            get
            {
                return LabelSettings.SegmentOptions;
            }
            set
            {
                LabelSettings.SegmentOptions = value;
                RaisePropertyChanged("SegmentsOptionsText");
            }
        }

        /// <summary>
        /// The new-file entry comes first, followed by settings files from the folder. The
        /// extension is matched ignoring case, and the file names keep directory enumeration order,
        /// unsorted. The folder is read again each time this property is read.
        /// </summary>
        public IEnumerable<string> FileNames =>
            new[]
            {
                Strings.NewFileEntry
            }.Concat(Directory.EnumerateFiles(UserSettings.Instance.LabelSettingsPath).Where(f => Path.GetExtension(f).Equals(Strings.SettingsExtension, StringComparison.InvariantCultureIgnoreCase)).Select(Path.GetFileNameWithoutExtension));

        public string SelectedFileName
        {
            get
            {
                return _selectedFileName;
            }

            set
            {
                // Only notifies the remove button state; it does not load the file.
                _selectedFileName = value;
                RaisePropertyChanged("RemoveButtonEnabled");
            }
        }

        public ICommand AdditionalAnchorPointCommand => _anchorPointCommand;
       
        public ICommand AnchorFilterCommand => _anchorFilterCommand;

        public ICommand RequiredFilterCommand => _requiredFilterCommand;

        public ICommand ViewFilterCommand => _viewFilterCommand;

        public ICommand SaveCommand => _saveCommand;

        public ICommand LoadCommand => _loadCommand;

        public ICommand AnchorCountsCommand => _anchorCountsCommand;

        /// <summary>
        /// A null property name means that every property changed. Other names are ignored here.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null)
            {
                // Refreshes every binding on this panel, then puts the anchor point back to the
                // first supported value if the refreshed settings hold one the providers no longer
                // offer.
                RaisePropertyChanged(null);

                if (!AnchorPointOptions.Select(i => i.Value).Contains(AnchorPoint))
                {
                    AnchorPoint = AnchorPointOptions.First().Value;
                }

                RaisePropertyChanged("ShowVertexOptions");
            }
        }
    }
}
