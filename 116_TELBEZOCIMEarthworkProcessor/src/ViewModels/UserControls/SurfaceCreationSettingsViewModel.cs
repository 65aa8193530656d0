using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Windows;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using System.Diagnostics.CodeAnalysis;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels.UserControls
{
    /// <summary>
    /// View model for the Surface Creation Settings tab on the CIM Earthwork
    /// Processor options dialog. If a user selects a template file to use for
    /// the application, the default settings for these options will be the 
    /// settings stored in that template file. Otherwise, the default settings 
    /// will be those specified in Earthwork_Processorw/Src/Resources/TELBEZOSettingsFile.xml
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:Avoid excessive class coupling", Justification = "Adding additional options will increase class coupling, however this class explicitly does what its name specifies.")]
    class SurfaceCreationSettingsViewModel : ViewModelBase, IDisposable
    {
        #region backing fields
        private readonly OptionWindowViewModel _optionsWindowViewModel;
        private readonly BreaklineSettings _breaklineSettings;
        private bool _createSurfaceFolder;
        private ObservableCollection<EarthworkSetWrapper> _surfaceCreationEarthworkSets;
        private EarthworkSetWrapper _selectedSurfaceCreationEs;
        private IEnumerable<LookupItem> _surfacesStylesLookupProvider;
        private ICommand _openBreaklinesSettingsCommand;
        private ICommand _matchDefaultCommand;
        #endregion

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="parent">OptionWindowViewModel parent.</param>
        public SurfaceCreationSettingsViewModel(OptionWindowViewModel parent)
        {
            // The shared breakline settings are kept so that MatchDefault can restore the
            // template's breaklines from them.
            _breaklineSettings = EarthworkProcessor.BreaklineSettings;
            _optionsWindowViewModel = parent;
            SetProperties();

            //Add surface creation EWSets
            SurfaceCreationEarthworkSets = new ObservableCollection<EarthworkSetWrapper>
            {
                new EarthworkSetWrapper(new EarthworkSet
                    {
                        Name = "<Template Settings>", 
                        MatchDefault = UserSettings.GetSettings().EarthworkProcessorSettings.MatchDefault
                    }) 
            };

            // Selecting the template before calling MatchDefault is required, because MatchDefault
            // acts only on the selected set.
            SelectedSurfaceCreationES = SurfaceCreationEarthworkSets[0];
            // This runs while only the template entry exists and is selected, so it resets the
            // template to the application defaults only when the saved MatchDefault flag is true.
            // The user sets are added after it and are not touched here.
            MatchDefault(null);//Call function to update the template default settings to be the Match Default using the breakline/surface style settings, if any.

            //Add the New (un-saved) sets
            foreach (EarthworkSetWrapper set in _optionsWindowViewModel.EarthworkSets)
            {
                // ToEarthworkSet(false) builds a new model, so the sets on this tab are separate
                // from the parent's EarthworkSets. Changes made here do not reach the parent's
                // sets through this class.
                SurfaceCreationEarthworkSets.Add(new EarthworkSetWrapper(set.ToEarthworkSet(false)));
            }

            //Commands
            OpenBreaklinesSettingsCommand = new RelayCommand(OpenBreaklinesSettings);
            // The command passes the bound parameter, but MatchDefault ignores it and acts on
            // SelectedSurfaceCreationES.
            MatchDefaultCommand = new RelayCommand(MatchDefault);
        }

        #region Set properties
        private void SetProperties()
        {
            // The style choices are loaded once, when the view model is built.
            SurfacesStylesLookupProvider = new SurfaceStylesLookupProvider().GetFixedItems();
        }
        #endregion

        private void UpdateBreaklinesSettings(BreaklineSettingsWrapper breaklineSettings)
        {
            //Update every set that matches the default settings.
            var sets = SurfaceCreationEarthworkSets.Where(set => set.MatchDefault);
            foreach (var set in sets)
            {
                // Each matching set gets its own copy in both the wrapper and the model, so the
                // sets never share a breakline object with the template or with each other. The
                // template itself matches here when its flag is set and is rebuilt from the same
                // values.
                set.BreaklineSettings = new BreaklineSettingsWrapper(breaklineSettings.ToBreaklineSettings());
                set.Model.BreaklineSettings = breaklineSettings.ToBreaklineSettings();
            }
        }

        #region Public properties

        /// <summary>
        /// Gets the Earthwork sets wrapper object.
        /// </summary>
        public ObservableCollection<EarthworkSetWrapper> EarthworkSets
        {
            // This returns the parent's collection, not SurfaceCreationEarthworkSets, so it does
            // not include the template entry.
            get { return _optionsWindowViewModel.EarthworkSets; }
        }

        /// <summary>
        /// Column header for the name column in EarthworkSetsDataGrid on OptionWindow.
        /// </summary>
        /// <remarks>
        /// Headers must be Public strings because they bind to xaml.
        /// </remarks>
        public string ColumnHeader_Name
        {
            get { return "Name"; }
        }

        /// <summary>
        /// Column header for the Match Defaut column in EarthworkSetsDataGrid on OptionWindow.
        /// </summary>
        /// <remarks>
        /// Headers must be Public strings because they bind to xaml.
        /// </remarks>
        public string ColumnHeader_Match_Default 
        {
            get { return "Match Default"; }
        }

        /// <summary>
        /// Column header for the Breaklines column in EarthworkSetsDataGrid on OptionWindow.
        /// </summary>
        /// <remarks>
        /// Headers must be Public strings because they bind to xaml.
        /// </remarks>
        public string ColumnHeader_Breaklines
        {
            get { return "Breaklines"; }
        }

        /// <summary>
        /// Column header for the Subgrade Depth Surface column in EarthworkSetsDataGrid on OptionWindow.
        /// </summary>
        /// <remarks>
        /// Headers must be Public strings because they bind to xaml.
        /// </remarks>
        public string ColumnHeader_Subgrade_Depth
        {
            get { return Common.ResourceKeys.SubgradeDepthSurface; }
        }

        /// <summary>
        /// Column header for the Subgrade TIN Surface column in EarthworkSetsDataGrid on OptionWindow.
        /// </summary>
        /// <remarks>
        /// Headers must be Public strings because they bind to xaml.
        /// </remarks>
        public string ColumnHeader_Subgrade_TINSurface
        {
            get { return "Subgrade TIN Surface"; }
        }

        /// <summary>
        /// Column header for the Subgrade Vol Surface column in EarthworkSetsDataGrid on OptionWindow.
        /// </summary>
        /// <remarks>
        /// Headers must be Public strings because they bind to xaml.
        /// </remarks>
        public string ColumnHeader_Subgrade_VolSurface
        {
            get { return "Subgrade Vol Surface"; }
        }

        /// <summary>
        /// Column header for the Earthwork Surface column in EarthworkSetsDataGrid on OptionWindow.
        /// </summary>
        /// <remarks>
        /// Headers must be Public strings because they bind to xaml.
        /// </remarks>
        public string ColumnHeader_Earthwork_Surface
        {
            get { return Common.ResourceKeys.EarthworkSurface; }
        }

        /// <summary>
        /// Column header for the StrippingDepthSurface column in EarthworkSetsDataGrid on OptionWindow.
        /// </summary>
        /// <remarks>
        /// Headers must be Public strings because they bind to xaml.
        /// </remarks>
        public string ColumnHeader_Stripping_Depth_Surface
        {
            get { return Common.ResourceKeys.StrippingDepthSurface; }
        }

        /// <summary>
        /// Column header for the StrippingVolSurface column in EarthworkSetsDataGrid on OptionWindow.
        /// </summary>
        /// <remarks>
        /// Headers must be Public strings because they bind to xaml.
        /// </remarks>
        public string ColumnHeader_Stripping_Volume_Surface
        {
            get { return Common.ResourceKeys.StrippingVolSurface; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to create a new surface folder
        /// when creating a surface.
        /// </summary>
        public bool CreateSurfaceFolder
        {
            get { return _createSurfaceFolder; }
            set
            {
                _createSurfaceFolder = value;
                OnPropertyChanged("CreateSurfaceFolder");
            }
        }

        /// <summary>
        /// Gets or sets the set of Earthwork set objects that are
        /// available to the surface creation settings and the setting view models.
        /// Also includes <Template Settings> earthwork set.
        /// </summary>
        public ObservableCollection<EarthworkSetWrapper> SurfaceCreationEarthworkSets
        {
            get { return _surfaceCreationEarthworkSets; }
            set
            {
                _surfaceCreationEarthworkSets = value;
                OnPropertyChanged("SurfaceCreationEarthworkSets");
            }
        }

        /// <summary>
        /// Gets or sets the EWSet currently selected for modification in 
        /// the breaklines and surface style settings window.
        /// </summary>
        public EarthworkSetWrapper SelectedSurfaceCreationES
        {
            get { return _selectedSurfaceCreationEs; }
            set
            {
                _selectedSurfaceCreationEs = value;
                OnPropertyChanged("SelectedSurfaceCreationES");
            }
        }

        /// <summary>
        /// Gets or sets a collection of output surfaces that a user can select from.
        /// </summary>
        public IEnumerable<LookupItem> SurfacesStylesLookupProvider
        {
            get { return _surfacesStylesLookupProvider; }
            private set { _surfacesStylesLookupProvider = value; }
        }

        /// <summary>
        /// A command to open a dialog that allows a user to select
        /// breakline settings for a set of surfaces
        /// </summary>
        public ICommand OpenBreaklinesSettingsCommand
        {
            get { return _openBreaklinesSettingsCommand; }
            private set { _openBreaklinesSettingsCommand = value; }
        }

        /// <summary>
        /// A command to match all settings to the template settings
        /// </summary>
        public ICommand MatchDefaultCommand
        {
            get { return _matchDefaultCommand; }
            private set { _matchDefaultCommand = value; }
        }
        #endregion

        #region Internal functions

        internal void SaveToAppSettings()
        {
            // Only the template entry (the first one) is saved to the user settings. Per-set
            // styles and breaklines are not written here.
            UserSettings.GetSettings().EarthworkProcessorSettings.MatchDefault = SurfaceCreationEarthworkSets.First().MatchDefault;
            UserSettings.GetSettings().EarthworkProcessorSettings.CreateSurfaceFolder = CreateSurfaceFolder;
            UserSettings.GetSettings().EarthworkProcessorSettings.SurfacesStyles = SurfaceCreationEarthworkSets.First().SurfacesStyles.ToSurfacesStyles();
            UserSettings.GetSettings().EarthworkProcessorSettings.BreaklineSettings = SurfaceCreationEarthworkSets.First().BreaklineSettings.ToBreaklineSettings();
        }

        /// <summary>
        /// Pushes the template's six surface styles onto every set whose MatchDefault is true. The
        /// template is included when its own flag is set, and it then assigns the styles to itself.
        /// </summary>
        internal void SetSurfaceStyles()
        {
            //Apply the template styles to every set that matches the default settings.
            var sets = SurfaceCreationEarthworkSets.Where(set => set.MatchDefault);
            foreach (var set in sets)
            {
                set.SurfacesStyles.SubgradeDepthSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeDepthSurface;
                set.SurfacesStyles.SubgradeTINSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeTINSurface;
                set.SurfacesStyles.SubgradeVolSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeVolSurface;
                set.SurfacesStyles.EarthworkSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.EarthworkSurface;
                set.SurfacesStyles.StrippingDepthSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.StrippingDepthSurface;
                set.SurfacesStyles.StrippingVolSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.StrippingVolSurface;
                // The model is written as well as the wrapper, so the template styles also show up
                // in whatever reads the set's model.
                set.Model.SurfacesStyles = SurfaceCreationEarthworkSets[0].SurfacesStyles.ToSurfacesStyles();
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes class.
        /// </summary>
        public void Dispose()
        {
            // No resources are held. This only suppresses finalization.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// Opens Breakline settings view.
        /// </summary>
        /// <param name="obj">object.</param>
        private void OpenBreaklinesSettings(object obj)
        {
            try
            {
                if (SelectedSurfaceCreationES == null)
                {
                    return;
                }

                BreaklineSettingsWrapper breaklineSettings;
                // The dialog edits a copy, so cancelling it leaves the selected set unchanged.
                // Changes are written back only when ShowDialog returns true.
                if (BreaklineSettingsWindow.ShowDialog(new BreaklineSettingsViewModel(
                        new BreaklineSettingsWrapper(SelectedSurfaceCreationES.BreaklineSettings.ToBreaklineSettings())), 
                        _optionsWindowViewModel.GetSettings(), out breaklineSettings))
                {
                    SelectedSurfaceCreationES.BreaklineSettings = new BreaklineSettingsWrapper(breaklineSettings.ToBreaklineSettings());
                    SelectedSurfaceCreationES.Model.BreaklineSettings = breaklineSettings.ToBreaklineSettings();

                    // Only an edit to the template carries over to the sets that match default. An
                    // edit to any other set stays on that set.
                    if (SurfaceCreationEarthworkSets.IndexOf(SelectedSurfaceCreationES) == 0)//Were updating template settings breakline settings. This needs to propagate to the sets that match default.
                    {
                        UpdateBreaklinesSettings(breaklineSettings);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening or applying the dialog is logged and swallowed, so the
                // options dialog stays open.
                Common.LogException(ex, "Error opening Breaklines Settings window", null);
            }
        }

        private void MatchDefault(object obj)
        {
            // Unchecked or absent selection does nothing, so clearing Match Default on a set
            // leaves its current styles and breaklines as they are.
            if (SelectedSurfaceCreationES == null || SelectedSurfaceCreationES.MatchDefault == false)
            {
                return;
            }

            // Index 0 is always the "<Template Settings>" entry added first in the constructor.
            // Selecting it resets the template to the application defaults; selecting any other
            // set copies the template onto that set instead.
            if (SelectedSurfaceCreationES == SurfaceCreationEarthworkSets[0])//If selected ES is for the template settings
            {
                SelectedSurfaceCreationES.SurfacesStyles.StrippingVolSurface = 
                SelectedSurfaceCreationES.SurfacesStyles.StrippingDepthSurface =
                SelectedSurfaceCreationES.SurfacesStyles.EarthworkSurface =
                SelectedSurfaceCreationES.SurfacesStyles.SubgradeVolSurface =
                SelectedSurfaceCreationES.SurfacesStyles.SubgradeTINSurface =
                SelectedSurfaceCreationES.SurfacesStyles.SubgradeDepthSurface = EarthworkProcessor.GetDefaultSurfacesStyles().Value;
                SelectedSurfaceCreationES.Model.SurfacesStyles = new SurfacesStyles(EarthworkProcessor.GetDefaultSurfacesStyles());

                // Each side gets its own clone, so editing the template later does not change the
                // shared EarthworkProcessor.BreaklineSettings instance.
                SelectedSurfaceCreationES.BreaklineSettings = new BreaklineSettingsWrapper(_breaklineSettings.Clone());
                SelectedSurfaceCreationES.Model.BreaklineSettings = _breaklineSettings.Clone();
                //Update all other ES to be breaklines settings to the templates settings
                UpdateBreaklinesSettings(SelectedSurfaceCreationES.BreaklineSettings); 
            }
            else
            {
                SelectedSurfaceCreationES.SurfacesStyles.SubgradeDepthSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeDepthSurface;
                SelectedSurfaceCreationES.SurfacesStyles.SubgradeTINSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeTINSurface;
                SelectedSurfaceCreationES.SurfacesStyles.SubgradeVolSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.SubgradeVolSurface;
                SelectedSurfaceCreationES.SurfacesStyles.EarthworkSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.EarthworkSurface;
                SelectedSurfaceCreationES.SurfacesStyles.StrippingDepthSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.StrippingDepthSurface;
                SelectedSurfaceCreationES.SurfacesStyles.StrippingVolSurface = SurfaceCreationEarthworkSets[0].SurfacesStyles.StrippingVolSurface;
                SelectedSurfaceCreationES.Model.SurfacesStyles = SurfaceCreationEarthworkSets[0].SurfacesStyles.ToSurfacesStyles();

                // The wrapper and the model each get a fresh copy taken from the template, so a
                // later edit to one set's breaklines does not leak into the template or into
                // another set.
                SelectedSurfaceCreationES.BreaklineSettings = new BreaklineSettingsWrapper(SurfaceCreationEarthworkSets[0].BreaklineSettings.ToBreaklineSettings());
                SelectedSurfaceCreationES.Model.BreaklineSettings = SurfaceCreationEarthworkSets[0].BreaklineSettings.ToBreaklineSettings();
            }
        }

        #endregion

    }
}
