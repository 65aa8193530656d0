/*
 * Backs a formatting dialog where each child feature line wrapper gets a style, layer and site,
 * and the first wrapper in ChildFeatureLines acts as the parent that the others can copy. The
 * constructor keeps the caller's collection, fills the Styles, Layers and Sites pick lists from
 * AutoGrader lookups, and reads the active Civil document's settings for a default style name and
 * the breakline layer, with "Standard" as the site. The create-site and create-layer commands open
 * modal windows and rebuild only their own list when the dialog returns true. Match-default
 * handling copies formatting from the parent wrapper, or from UserSettings when the parent itself
 * is selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using TELBEZO.CIM.AutoGrader.Properties;
using TELBEZO.CIM.AutoGrader.Windows;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.AutoGrader.GradingObjectWrappers;

namespace TELBEZO.CIM.AutoGrader
{
    class ChildFormattingViewModel : LicenseControlledViewModelBase
    {
        #region Commands

        ICommand _MatchDefaultCommand;
        ICommand _OpenCreateSiteCommand;
        ICommand _OpenCreateLayerCommand;

        public ICommand SetMatchDefaultCommand
        {
            get { return _MatchDefaultCommand; }
            set { _MatchDefaultCommand = value; }
        }
        public ICommand OpenCreateSiteCommand
        {
            get { return _OpenCreateSiteCommand; }
            set { _OpenCreateSiteCommand = value; }
        }
        public ICommand OpenCreateLayerCommand
        {
            get { return _OpenCreateLayerCommand; }
            set { _OpenCreateLayerCommand = value; }
        }


        #endregion

        #region Public Properties

        /// <summary>
        /// Index 0 is treated as the parent line by OnSetMatchDefault and OnAllMatchDefaults, and
        /// the caller's instance is held directly, so edits to its wrappers are visible to the
        /// caller.
        /// </summary>
        ObservableCollection<ChildFeatureLineWrapper> _childFeatureLines;
        public ObservableCollection<ChildFeatureLineWrapper> ChildFeatureLines
        {
            get
            {
                return _childFeatureLines;
            }
            set
            {
                _childFeatureLines = value;
                RaisePropertyChanged("ChildFeatureLines");
            }
        }

        ChildFeatureLineWrapper _SelectedChildFeatureLine;
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get
            {
                return _SelectedChildFeatureLine;
            }
            set
            {
                // The notification is raised only when the value changes, so selecting the same
                // item again sends nothing.
                if (_SelectedChildFeatureLine != value)
                {
                    _SelectedChildFeatureLine = value;
                    RaisePropertyChanged("SelectedChildFeatureLine");
                }
            }
        }

        List<String> _styles;
        public List<String> Styles
        {
            get
            {
                return _styles;
            }
            set
            {
                _styles = value;
                RaisePropertyChanged("Styles");
            }
        }

        ObservableCollection<String> _layers;
        public ObservableCollection<String> Layers
        {
            get
            {
                return _layers;
            }
            set
            {
                _layers = value;
                RaisePropertyChanged("Layers");
            }
        }

        ObservableCollection<String> _sites;
        public ObservableCollection<String> Sites
        {
            get
            {
                return _sites;
            }
            set
            {
                _sites = value;
                RaisePropertyChanged("Sites");
            }
        }

        /// <summary>
        /// Set by SetFeatureLineCreationParameters, and left unchanged when no drawing style name
        /// equals the grading default.
        /// </summary>
        String _FeatureLineStyle;
        private String FeatureLineStyle
        {
            get
            {
                return _FeatureLineStyle;
            }
            set
            {
                _FeatureLineStyle = value;
            }
        }

        String _FeatureLineSite;
        private String FeatureLineSite
        {
            get
            {
                return _FeatureLineSite;
            }
            set
            {
                _FeatureLineSite = value;
            }
        }

        String _FeatureLineLayer;
        private String FeatureLineLayer
        {
            get
            {
                return _FeatureLineLayer;
            }
            set
            {
                _FeatureLineLayer = value;
            }
        }


        #endregion

        #region Constructors
        public ChildFormattingViewModel(ObservableCollection<ChildFeatureLineWrapper> childFeatureLines, GradingTypeEnum e)
        {
            ChildFeatureLines = new ObservableCollection<ChildFeatureLineWrapper>();
            Styles = new List<string>();
            Layers = new ObservableCollection<string>();
            Sites = new ObservableCollection<string>();

            SetMatchDefaultCommand = new RelayCommand(OnSetMatchDefault);
            OpenCreateSiteCommand = new RelayCommand(OnOpenCreateSite);
            OpenCreateLayerCommand = new RelayCommand(OnOpenCreateLayer);

            ChildFeatureLines = childFeatureLines;

            // Unlike the command handlers, these calls have no try/catch, so a failure while
            // reading the active document propagates to whoever constructs the view model.
            SetFeatureLineCreationParameters();
            SetFeatureLineStyles();
            SetFeatureLineLayers();
            SetFeatureLineSites();
        }
        #endregion
        #region Command Handlers
        private void OnSetMatchDefault(object obj)
        {
            try
            {
                // Nothing happens when MatchDefault is off. A null selection or an empty
                // collection throws here and is reported through Common.ShowException instead of
                // escaping the command.
                if (SelectedChildFeatureLine.MatchDefault)
                {
                    // A non-parent line copies the parent's current style, layer and site. The
                    // parent has nothing above it, so it falls back to the saved UserSettings
                    // defaults; for example, selecting item 2 copies from item 0, while selecting
                    // item 0 loads the defaults.
                    if (SelectedChildFeatureLine != ChildFeatureLines[0])
                    {
                        var topLevelWrapper = ChildFeatureLines[0];
                        SelectedChildFeatureLine.Style = topLevelWrapper.Style;
                        SelectedChildFeatureLine.Layer = topLevelWrapper.Layer;
                        SelectedChildFeatureLine.Site = topLevelWrapper.Site;
                    }
                    else
                    {
                        SelectedChildFeatureLine.Style = UserSettings.Default.FeatureLineStyle;
                        SelectedChildFeatureLine.Layer = UserSettings.Default.FeatureLineLayer;
                        SelectedChildFeatureLine.Site = UserSettings.Default.FeatureLineSite;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "An error occurred while setting match default");
            }
        }
        private void OnOpenCreateSite(object obj)
        {
            try
            {
                CreateSiteWindow window = new CreateSiteWindow();
                var result = window.ShowDialog();
                // ShowDialog returns a nullable bool, and only an explicit true refreshes the site
                // list, so false or null leaves Sites as it was.
                if (result == true)
                {
                    SetFeatureLineSites();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "An error occurred while opening create site");
            }
        }
        private void OnOpenCreateLayer(object obj)
        {
            try
            {
                CreateLayerWindow window = new CreateLayerWindow();
                var result = window.ShowDialog();
                if (result == true)
                {
                    SetFeatureLineLayers();
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "An error occurred while opening create layer");
            }
        }
        #endregion

        #region Helper Functions
        private void SetFeatureLineCreationParameters()
        {
            var civilDOc = CivilApplication.ActiveDocument;
            // Reads the grading default feature line style name, then scans the drawing's feature
            // line styles for one with that exact name; each style is opened for read and disposed
            // by the using block.
            var defaultStyle = ((FeatureLineStylePickerFormat)CivilApplication.ActiveDocument.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle).Value;
            foreach (var styleId in Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Styles.FeatureLineStyles)
            {
                using (var style = styleId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as FeatureLineStyle)
                {
                    if (style.Name == defaultStyle)
                    {
                        this.FeatureLineStyle = style.Name;
                    }
                }
            }
            // The layer comes from the drawing's object layer setting for breaklines, and the site
            // is the literal "Standard", which is the first entry SetFeatureLineSites puts in
            // Sites.
            var layerSettings = civilDOc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Breaklines);
            FeatureLineLayer = layerSettings.LayerName;
            FeatureLineSite = "Standard";
        }
        private void SetFeatureLineStyles()
        {
            Styles = AutoGrader.GetFeatureLineStyles();
            // Sorts the list in place with the default string comparer.
            Styles.Sort();
        }

        private void SetFeatureLineLayers()
        {
            var layers = AutoGrader.GetLayoutLayerNames();
            // The two placeholder entries are inserted after sorting so they always stay on top;
            // for example, names B and A become Match Surface, Match Parent, A, B.
            layers.Sort();
            layers.Insert(0, "<As Defined/Match Surface>");
            layers.Insert(1, "<As Defined/Match Parent>");
            // Wrapping the list in a new collection goes through the setter, so bindings get a
            // single Layers change notification.
            Layers = new ObservableCollection<string>(layers);
        }

        private void SetFeatureLineSites()
        {
            var sites = AutoGrader.GetFeatureLineSiteNames();
            sites.Sort();
            // "Standard" is inserted after the sort so it stays first whatever the other site
            // names are.
            sites.Insert(0, "Standard");
            Sites = new ObservableCollection<string>(sites);
        }

        /// <summary>
        /// Unlike OnSetMatchDefault, this bulk version never reads UserSettings. The loop also
        /// visits index 0 and copies the parent onto itself, so a parent marked MatchDefault keeps
        /// its own values. There is no try/catch, so an empty ChildFeatureLines throws to the
        /// caller.
        /// </summary>
        public void OnAllMatchDefaults()
        {
            ChildFeatureLineWrapper parent = ChildFeatureLines[0];
            foreach (ChildFeatureLineWrapper child in ChildFeatureLines)
            {
                if (child.MatchDefault)
                {
                    child.Style = parent.Style;
                    child.Layer = parent.Layer;
                    child.Site = parent.Site;
                }
            }
        }
        #endregion
    }
}
