#region Imports

using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Windows;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.C3D.Shared.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

#endregion

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    #region SurfaceCreationSettingsViewModel 
    /// <summary>
    ///  View Model for the Surface Settings user control.
    /// </summary>
    internal partial class SurfaceCreationSettingsViewModel : CivilViewModelBase
    {
        #region Private Data Members

        // the View Model of the parent option window 
        private readonly OptionWindowViewModel _parentViewModel;

        /// <summary>
        /// Template for the default set's breakline settings; a reset assigns clones of it, so this
        /// instance is never handed out or changed by the reset.
        /// </summary>
        private readonly BreaklineSettings _surfaceCreationES;

        private bool _createSurfaceFolder;

        /// <summary>
        /// Index 0 is the default set. The match-default logic, the breakline filter and
        /// SaveSettings all read the first element, so the order of this collection carries
        /// meaning.
        /// </summary>
        private ObservableCollection<EarthworkSetWrapper> _surfaceCreationEarthworkSets;

        private EarthworkSetWrapper _selectedSurfaceCreationES;

        /// <summary>
        /// Provides the lookup values for surfaces styles 
        /// </summary>
        private IEnumerable<LookupItem> _surfacesStylesLookupProvider;

        /// <summary>
        /// Command handlers.
        /// </summary>
        private ICommand _openBreaklinesSettingsCommand;

        private ICommand _matchDefaultCommand;
        #endregion

        #region DataBound Variables
        public string ColumnHeader_Name => "Name";
        public string ColumnHeader_Match_Default => "Match Default";
        public string ColumnHeader_Breaklines => "Breaklines";
        public string ColumnHeader_Subgrade_Depth => "Subgrade Depth";
        public string ColumnHeader_Subgrade_TINSurface => "Subgrade TIN Surface";
        public string ColumnHeader_Subgrade_VolSurface => "Subgrade Volume Model";
        public string ColumnHeader_Earthwork_Surface => "Design Earthwork Model";
        public string ColumnHeader_Stripping_Depth_Surface => "Stripping Depth Surface";
        public string ColumnHeader_Stripping_Volume_Surface => "Stripping Volume Model";
        #endregion DataBound Variables

        #region Properties
        /// <summary>
        /// Exposes the parent window's collection rather than SurfaceCreationEarthworkSets, so the
        /// two can differ.
        /// </summary>
        public ObservableCollection<EarthworkSetWrapper> EarthworkSets => _parentViewModel.EarthworkSets;

        /// <summary>
        /// gets or sets whether to create a civil folder to place surface objects in.
        /// </summary>
        public bool CreateSurfaceFolder
        {
            get { return _createSurfaceFolder; }
            set
            {
                _createSurfaceFolder = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or Sets the Surface Creation Earthwork Sets
        /// </summary>
        public ObservableCollection<EarthworkSetWrapper> SurfaceCreationEarthworkSets
        {
            get { return _surfaceCreationEarthworkSets; }
            set
            {
                _surfaceCreationEarthworkSets = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the Surface Creation Earthwork Set item selected in the list view.
        /// </summary>
        public EarthworkSetWrapper SelectedSurfaceCreationES
        {
            get
            {
                return _selectedSurfaceCreationES;
            }

            set
            {
                _selectedSurfaceCreationES = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gets the surfaces style lookup provider 
        /// </summary>
        public IEnumerable<LookupItem>  SurfacesStylesLookupProvider
        {
            get { return _surfacesStylesLookupProvider; }
            private set
            {
                _surfacesStylesLookupProvider = value;
            }
        }

        /// <summary>
        /// Gets or sets the command to handle opening of the Breakline settings dialog.
        /// </summary>
        public ICommand OpenBreaklinesSettingsCommand
        {
            get { return _openBreaklinesSettingsCommand; }
            private set { _openBreaklinesSettingsCommand = value; }
        }

        /// <summary>
        /// Gets or Sets the command to match the default for the non-refencing earthworks sets. 
        /// </summary>
        public ICommand MatchDefaultCommand
        {
            get { return _matchDefaultCommand; }
            private set { _matchDefaultCommand = value; }
        }
        #endregion

        #region Private Data Setters and Getters
        private void SurfacesStylesLookupProviderInit()
        {
            SurfacesStylesLookupProvider = new SurfaceStylesLookupProvider().GetLookup();
        }
        #endregion

        #region Auxillary Methods
        /// <summary>
        /// Copies the given breakline settings to every set with MatchDefault checked. Each set
        /// gets its own wrapper, so later edits in one set's wrapper do not spill into the others.
        /// The default set is included when it is itself checked.
        /// </summary>
        private void FilterSurfaceSettings(BreaklineSettingsWrapper e)
        {
            foreach(EarthworkSetWrapper set in this.SurfaceCreationEarthworkSets.Where(x=>x.MatchDefault))
            {
                // The wrapper and the model are both assigned; setting only one would leave the
                // displayed settings and the persisted model out of step.
                set.BreaklineSettings = new BreaklineSettingsWrapper(e.GetModel());
                set.Model.BreaklineSettings = e.GetModel();
            }
        }

        #endregion

        #region Public Methods
            /// <summary>
            ///     Saves the surface creation settings to the user settings
            /// </summary>
            internal void SaveSettings()
        {
            // Only the first (default) set is written to user settings. An empty collection throws
            // InvalidOperationException here, before anything is saved.
            UserSettings.LoadTelbezoUserSettings().EarthworkProcessorSettings.MatchDefault = this.SurfaceCreationEarthworkSets.First().MatchDefault;
            UserSettings.LoadTelbezoUserSettings().EarthworkProcessorSettings.CreateSurfaceFolder = this.CreateSurfaceFolder;
            // LoadTelbezoUserSettings is called once per assignment; each line reads the first set
            // again.
            UserSettings.LoadTelbezoUserSettings().EarthworkProcessorSettings.SurfacesStyles = this.SurfaceCreationEarthworkSets.First().SurfacesStyles.GetModel();
            UserSettings.LoadTelbezoUserSettings().EarthworkProcessorSettings.BreaklineSettings = this.SurfaceCreationEarthworkSets.First().BreaklineSettings.GetModel();
        }

             /// <summary>
             ///     updates the Subragde surface styles with the settings in the first set(the default for all sets) 
             /// </summary>
             internal void UpdateNonDefaultEarthworksSetsWithDefaults()
        {
            // update all earthwork sets match default earthworks settings
            foreach (EarthworkSetWrapper set in this.SurfaceCreationEarthworkSets.Where(x=>x.MatchDefault))
            {
                // Only sets with MatchDefault checked are updated. Breakline settings are left
                // alone here, because FilterSurfaceSettings handles them.
                set.SurfacesStyles.SubgradeDepthSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeDepthSurface;
                set.SurfacesStyles.SubgradeTINSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeTINSurface;
                set.SurfacesStyles.SubgradeVolSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeVolSurface;
                set.SurfacesStyles.EarthworkSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.EarthworkSurface;
                set.SurfacesStyles.StrippingDepthSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.StrippingDepthSurface;
                set.SurfacesStyles.StrippingVolSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.StrippingVolSurface;
                // The model is given the default set's model, not a copy of each wrapper value, so
                // this assignment decides what is saved for the set.
                set.Model.SurfacesStyles = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.GetModel();
            }
        }
        #endregion

        #region Command Handlers
        /// <summary>
        /// Display Breakline Settings dialog
        /// </summary>
        /// <param name="e">event argument passed by the command parameter.</param>
        private void OpenBreaklinesSettingsDialogCommandHandler(object e)
        {
            // Filled by the dialog; it is read only when the dialog returns true.
            BreaklineSettingsWrapper tmp;
            try
            {
                if (this.SelectedSurfaceCreationES != null)
                {
                    // The dialog edits a copy of the model, so cancelling leaves the selected set
                    // unchanged.
                    var vm = new BreaklineSettingsViewModel(new BreaklineSettingsWrapper(this.SelectedSurfaceCreationES.BreaklineSettings.GetModel()));
                    if (BreaklineSettingsWindow.OpenWindow(vm, _parentViewModel.GetCivilWindowHandle(), out tmp))
                    {
                        this.SelectedSurfaceCreationES.BreaklineSettings = new BreaklineSettingsWrapper(tmp.GetModel());
                        this.SelectedSurfaceCreationES.Model.BreaklineSettings = tmp.GetModel();
                        // Edits to the default set (index 0) spread to every matching set. Edits
                        // to other sets stay local, even when their MatchDefault is checked.
                        if (this.SurfaceCreationEarthworkSets.IndexOf(this.SelectedSurfaceCreationES) == 0)
                        {
                            FilterSurfaceSettings(tmp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "SurfaceCreationSettingsViewModel.OpenBreaklinesSettingsDialogCommandHandler", WindowHandle);
            }
        }

        /// <summary>
        ///  Check if the non-default earthworks sets are matching are defautts and 
        ///  update the subgrade sufrace styles if they are updates
        /// </summary>
        /// <param name="e">event argument passed by the command parameter.</param>
        private void MatchDefaultCommandHandler(object e)
        {
            // Runs after the MatchDefault checkbox toggles. Unchecking does nothing, so the set
            // keeps the values it last copied.
            if (SelectedSurfaceCreationES != null)
            {
                if (SelectedSurfaceCreationES.MatchDefault)
                {
                    // if selected item is the first item in the list reset all to default values
                    if (SelectedSurfaceCreationES == this.SurfaceCreationEarthworkSets[0])
                    {
                        // .Value throws if there is no default style id, and the catch in the
                        // breakline handler does not cover this path.
                        long defaultStyleId = EarthworkProcessor.GetDefaultSurfaceStyleId().Value;
                        SelectedSurfaceCreationES.SurfacesStyles.StrippingVolSurface = defaultStyleId;
                        SelectedSurfaceCreationES.SurfacesStyles.StrippingDepthSurface = defaultStyleId;
                        SelectedSurfaceCreationES.SurfacesStyles.EarthworkSurface = defaultStyleId;
                        SelectedSurfaceCreationES.SurfacesStyles.SubgradeVolSurface = defaultStyleId;
                        SelectedSurfaceCreationES.SurfacesStyles.SubgradeTINSurface = defaultStyleId;
                        SelectedSurfaceCreationES.SurfacesStyles.SubgradeDepthSurface = defaultStyleId;
                        // GetDefaultSurfaceStyleId is called a second time to build the model; it
                        // should yield the same id as defaultStyleId.
                        SelectedSurfaceCreationES.Model.SurfacesStyles = new SurfacesStyles(EarthworkProcessor.GetDefaultSurfaceStyleId());
                        // Separate clones for the wrapper and the model, so the two never share
                        // one instance.
                        SelectedSurfaceCreationES.BreaklineSettings = new BreaklineSettingsWrapper(_surfaceCreationES.Clone());
                        SelectedSurfaceCreationES.Model.BreaklineSettings = _surfaceCreationES.Clone();
                        // The reset spreads to every set that matches the default.
                        FilterSurfaceSettings(SelectedSurfaceCreationES.BreaklineSettings);
                    }
                    else
                    {
                        // if selected items MatchDefault is checked 
                        // match the subgrade setting with default set 
                        SelectedSurfaceCreationES.SurfacesStyles.SubgradeDepthSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeDepthSurface;
                        SelectedSurfaceCreationES.SurfacesStyles.SubgradeTINSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeTINSurface;
                        SelectedSurfaceCreationES.SurfacesStyles.SubgradeVolSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeVolSurface;
                        SelectedSurfaceCreationES.SurfacesStyles.EarthworkSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.EarthworkSurface;
                        SelectedSurfaceCreationES.SurfacesStyles.StrippingDepthSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.StrippingDepthSurface;
                        SelectedSurfaceCreationES.SurfacesStyles.StrippingVolSurface = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.StrippingVolSurface;
                        SelectedSurfaceCreationES.Model.SurfacesStyles = this.SurfaceCreationEarthworkSets[0].SurfacesStyles.GetModel();
                        // The wrapper is built from the default's model, while the set's model
                        // gets the default's model as returned.
                        SelectedSurfaceCreationES.BreaklineSettings = new BreaklineSettingsWrapper(this.SurfaceCreationEarthworkSets[0].BreaklineSettings.GetModel());
                        SelectedSurfaceCreationES.Model.BreaklineSettings = this.SurfaceCreationEarthworkSets[0].BreaklineSettings.GetModel();
                    }
                }
            }
        }
        #endregion
    }
    #endregion

}
