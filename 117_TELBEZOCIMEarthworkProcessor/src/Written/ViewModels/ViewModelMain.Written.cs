using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    /// <summary>
    /// The main view model's construction and the members its windows and wrappers call (written from those callers).
    /// </summary>
    internal partial class ViewModelMain
    {
        private bool _isSubgradeDepthOverridden;

        internal ViewModelMain(System.Windows.Window window, bool createSurfacesOnSave) : base(Commands.GetAddIn())
        {
            _window = window;
            CreateSurfacesOnSave = createSurfacesOnSave;
            _earthworkSetDataProvider = new EarthworkSetDataProvider();
            EarthworkSets = new System.Collections.ObjectModel.ObservableCollection<EarthworkSetWrapper>();

            SubgradeRegionFilterCommand = Command(ExecuteSelectRegionCommand, o => SelectedEarthworkSet != null, "selecting the regions");
            RunAllEarthworkSetCommand = Command(ExecuteRunAllEarthworkSet, CanRunAllEarthworkSet, "running all earthwork sets");
            AddEarthworkSetCommand = Command(ExecuteAddEarthworkSet, null, "adding an earthwork set");
            DeleteSelectedESCommand = Command(ExecuteDeleteSelectedES, CanDeleteSelectedES, "deleting the earthwork set");
            DeleteAllEarthworkSetCommand = Command(ExecuteDeleteSelectedESWithObjects, CanDeleteSelectedES, "deleting the earthwork set and its objects");
            CopySelectedESCommand = Command(ExecuteCopySelectedES, CanDeleteSelectedES, "copying the earthwork set");
            MoveSelectedESUpCommand = Command(ExecuteMoveSelectedESUp, CanDeleteSelectedES, "moving the earthwork set up");
            MoveSelectedESDownCommand = Command(ExecuteMoveSelectedESDown, CanDeleteSelectedES, "moving the earthwork set down");
            SaveSelectedESCommand = Command(ExecuteSaveSelectedES, CanDeleteSelectedES, "saving the earthwork set");
            LoadSelectedESCommand = Command(ExecuteLoadSelectedES, null, "loading earthwork sets");
            WriteEarthworkSetCommand = Command(ExecuteWriteEarthworkSet, null, "writing the earthwork sets");
            ExportEarthworkSetCommand = Command(ExecuteExportEarthworkSet, CanExportEarthworkSet, "exporting the earthwork sets");
        }

        /// <summary>Whether a run overrode a region's subgrade depth.</summary>
        public bool IsSubgradeDepthOverridden
        {
            get => _isSubgradeDepthOverridden;
            set
            {
                _isSubgradeDepthOverridden = value;
                RaisePropertyChanged(nameof(IsSubgradeDepthOverridden));
            }
        }

        /// <summary>The grid commands queued for the window when the options close.</summary>
        internal List<string> QueuedCommands { get; } = new List<string>();

        /// <summary>Checks the licence and starts analytics, then reads the drawing's earthwork sets.</summary>
        internal void Initialize()
        {
            InitializeViewModelSettings();
            EarthworkSets = _earthworkSetDataProvider.GetEarthworkSets();
            ReSetColumnsVisibilty();
        }

        /// <summary>Keeps the sets in the drawing as the window closes.</summary>
        internal void OnClosing() => SaveEarthworkSets();

        internal void SaveSettings() => UserSettings.Current.Save();

        internal void RefreshTotals(EarthworkSetWrapper earthworkSet) => RaisePropertyChanged(null);

        internal void AddCommand(string command) => QueuedCommands.Add(command);

        internal void ExecuteRefreshCommand(List<EarthworkSetWrapper> earthworkSets)
        {
            EarthworkProcessor.RefreshEarthworkSets(earthworkSets);
            RaisePropertyChanged(null);
        }

        /// <summary>Writes the window's sets to the drawing.</summary>
        internal void UpdateEarthworkSetsProvider() => _earthworkSetDataProvider.SaveEarthworkSets(EarthworkSets.Select(s => s.Model).ToList());

        /// <summary>Reads the drawing's surfaces again for the surface lists.</summary>
        internal void UpdateExistingSurface(EarthworkSetWrapper affectedEarthworkSet)
        {
            SurfacesLookupProvider = new SurfacesLookupProvider().GetLookup();
            RaisePropertyChanged(nameof(SurfacesLookupProvider));
        }

        private LicensedAddInRelayCommand Command(System.Action<object> execute, System.Predicate<object> canExecute, string description)
            => new LicensedAddInRelayCommand(execute, this, canExecute, this, description);
    }
}
