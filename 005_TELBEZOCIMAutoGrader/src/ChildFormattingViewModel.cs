/*
 * Backs the child feature line formatting dialog: it takes the caller's child line wrappers and
 * the family's grading type, reads the drawing's default feature line style, layer and site, and
 * fills sorted style, layer and site lists for the combo boxes. Each list has an alternate copy
 * that gains a "Keep source" entry when the alternate flag is set, and for template insertion
 * families the main lists are replaced by those alternate copies. The commands copy formatting
 * from the first row, which acts as the default for the rest, and reopen the site or layer
 * creation dialogs and reload the matching list when a dialog returns true. The constructor has to
 * store the grading type and flag before the loaders run, because every loader reads them.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.AutoGrader.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// The first entry of ChildFeatureLines is treated as the default row, and every other row can
    /// follow it.
    /// </summary>
    internal class ChildFormattingViewModel : CivilViewModelBase
    {
        /// <summary>
        /// The fields are assigned before GetDefaultValues and the three loaders run, because
        /// LoadStyles, LoadLayers and LoadSites branch on UseAltComboLists and GradingFamilyType.
        /// GetDefaultValues reads the active Civil document, so a drawing must be open when this
        /// view model is built.
        /// </summary>
        public ChildFormattingViewModel(ObservableCollection<ChildFeatureLineWrapper> childFeatureLines, GradingTypeEnum gradingFamilyType, bool useAltComboLists = false) : base(Commands.CivilAddIn, "Child Formatting", new TELBEZO.Wpf.Shared.Handles.Win32WinFormWrapper(MainWindow.Instance))
        {
            ChildFeatureLines = new ObservableCollection<ChildFeatureLineWrapper>();
            Styles = new ObservableCollection<string>();
            AltStyles = new ObservableCollection<string>();
            Layers = new ObservableCollection<string>();
            AltLayers = new ObservableCollection<string>();
            Sites = new ObservableCollection<string>();
            AltSites = new ObservableCollection<string>();
            // Each command wraps a private handler; the command parameter is passed through but
            // none of the handlers read it.
            SetMatchDefaultCommand = new TELBEZO.Wpf.Shared.Commands.AddInRelayCommand(SetMatchDefault);
            OpenCreateSiteCommand = new TELBEZO.Wpf.Shared.Commands.AddInRelayCommand(OpenCreateSite);
            OpenCreateLayerCommand = new TELBEZO.Wpf.Shared.Commands.AddInRelayCommand(OpenCreateLayer);
            // The caller's collection is kept as is, not copied, so changes made to the wrappers
            // here are visible to the caller.
            ChildFeatureLines = childFeatureLines;
            GradingFamilyType = gradingFamilyType;
            UseAltComboLists = useAltComboLists;

            GetDefaultValues();
            LoadStyles();
            LoadLayers();
            LoadSites();
        }
        #region Commands
        private System.Windows.Input.ICommand _setMatchDefaultCommand;

        public System.Windows.Input.ICommand SetMatchDefaultCommand
        {
            get { return _setMatchDefaultCommand; }
            set { _setMatchDefaultCommand = value; }
        }
        private System.Windows.Input.ICommand _openCreateSiteCommand;

        public System.Windows.Input.ICommand OpenCreateSiteCommand
        {
            get { return _openCreateSiteCommand; }
            set { _openCreateSiteCommand = value; }
        }
        private System.Windows.Input.ICommand _openCreateLayerCommand;

        public System.Windows.Input.ICommand OpenCreateLayerCommand
        {
            get { return _openCreateLayerCommand; }
            set { _openCreateLayerCommand = value; }
        }

        #endregion

        #region UI Variables

        private ObservableCollection<ChildFeatureLineWrapper> _childFeatureLines;
        public ObservableCollection<ChildFeatureLineWrapper> ChildFeatureLines
        {
            get { return _childFeatureLines; }
            set
            {
                _childFeatureLines = value;
                RaisePropertyChanged("ChildFeatureLines");
            }
        }
        private ChildFeatureLineWrapper _selectedChildFeatureLine;
        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get { return _selectedChildFeatureLine; }
            set
            {
                // PropertyChanged is raised only when a different wrapper, by reference, is
                // selected.
                if (_selectedChildFeatureLine != value)
                {
                    _selectedChildFeatureLine = value;
                    RaisePropertyChanged("SelectedChildFeatureLine");
                }
            }
        }
        private ObservableCollection<string> _styles;
        public ObservableCollection<string> Styles
        {
            get { return _styles; }
            set
            {
                _styles = value;
                RaisePropertyChanged("Styles");
            }
        }
        private ObservableCollection<string> _altStyles;
        public ObservableCollection<string> AltStyles
        {
            get { return _altStyles; }
            set
            {
                _altStyles = value;
                RaisePropertyChanged("AltStyles");
            }
        }
        private ObservableCollection<string> _layers;
        public ObservableCollection<string> Layers
        {
            get { return _layers; }
            set
            {
                _layers = value;
                RaisePropertyChanged("Layers");
            }
        }
        private ObservableCollection<string> _altLayers;
        public ObservableCollection<string> AltLayers
        {
            get { return _altLayers; }
            set
            {
                _altLayers = value;
                RaisePropertyChanged("AltLayers");
            }
        }
        private ObservableCollection<string> _sites;
        public ObservableCollection<string> Sites
        {
            get { return _sites; }
            set
            {
                _sites = value;
                RaisePropertyChanged("Sites");
            }
        }
        private ObservableCollection<string> _altSites;
        public ObservableCollection<string> AltSites
        {
            get { return _altSites; }
            set
            {
                _altSites = value;
                RaisePropertyChanged("AltSites");
            }
        }

        private bool UseAltComboLists { get; set; }
        private GradingTypeEnum GradingFamilyType { get; set; }
        private bool UseNameColumns
        {
            get
            {
                // Only template insertion families turn off the name columns; every other grading
                // type keeps them.
                if (this.GradingFamilyType == GradingTypeEnum.TemplateInsertion)
                {
                    return false;
                }
                return true;
            }
        }
        private ObservableCollection<ValueDescription> _namingConventionOptions;
        public ObservableCollection<ValueDescription> NamingConventionOptions
        {
            get
            {
                // Each read builds a new collection from the naming convention enum's values and
                // descriptions, so a binding that reads it again gets a fresh list.
                _namingConventionOptions = new ObservableCollection<ValueDescription>(EnumHelper.GetAllValuesAndDescriptions(typeof(NamingConvetionEnum)));
                return _namingConventionOptions;
            }
        }

        #endregion

        #region Local Variables
        private string _defaultStyle { get; set; }
        private string _defaultLayer { get; set; }
        private string _defaultSite { get; set; }
        #endregion

        /// <summary>
        /// Runs for the selected row, and only does anything when its MatchDefault is on. If the
        /// selected row is the first row, it is reset from the user settings with the ComponentName
        /// convention and an empty custom name. Any other row copies style, layer, site, naming
        /// convention and custom name from the first row.
        /// </summary>
        private void SetMatchDefault(object obj)
        {
            try
            {
                if (SelectedChildFeatureLine.MatchDefault)
                {
                    // A reference comparison: the first row has no row above it to copy, so it
                    // falls back to the user settings instead.
                    if (SelectedChildFeatureLine == ChildFeatureLines[0])
                    {
                        SelectedChildFeatureLine.Style = UserSettings.Default.FeatureLineStyle;
                        SelectedChildFeatureLine.Layer = UserSettings.Default.FeatureLineLayer;
                        SelectedChildFeatureLine.Site = UserSettings.Default.FeatureLineSite;
                        SelectedChildFeatureLine.SelectedNamingConvention = NamingConvetionEnum.ComponentName;
                        SelectedChildFeatureLine.CustomName = string.Empty;
                        return;
                    }
                    var topLine = ChildFeatureLines[0];
                    SelectedChildFeatureLine.Style = topLine.Style;
                    SelectedChildFeatureLine.Layer = topLine.Layer;
                    SelectedChildFeatureLine.Site = topLine.Site;
                    SelectedChildFeatureLine.SelectedNamingConvention = topLine.SelectedNamingConvention;
                    SelectedChildFeatureLine.CustomName = topLine.CustomName;
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "setting match default");
            }
        }
        private void OpenCreateSite(object obj)
        {
            try
            {
                CreateSiteWindow window = new CreateSiteWindow();
                // ShowDialog returns a nullable bool, so a null or false result skips the reload
                // and only an explicit true refreshes the list.
                var windowHandle = window.ShowDialog();
                var dialogResult = true;
                if (windowHandle == dialogResult)
                {
                    LoadSites();
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening create site window");
            }
        }
        private void OpenCreateLayer(object obj)
        {
            try
            {
                CreateLayerWindow window = new CreateLayerWindow();
                var windowHandle = window.ShowDialog();
                var dialogResult = true;
                if (windowHandle == dialogResult)
                {
                    LoadLayers();
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening create layer window");
            }
        }

        /// <summary>
        /// Looks up the drawing's grading feature line style name and keeps it only if a feature
        /// line style with that exact name exists; otherwise _defaultStyle stays as it was. The
        /// default layer comes from the feature line object layer setting.
        /// </summary>
        private void GetDefaultValues()
        {
            var doc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            var featureLineStyle = doc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsGrading>().Styles.FeatureLineStyle.Value;
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId styleId in Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Styles.FeatureLineStyles)
            {
                using (var featureLineStyleObject = styleId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.FeatureLineStyle)
                {
                    if (featureLineStyleObject.Name == featureLineStyle)
                    {
                        _defaultStyle = featureLineStyleObject.Name;
                    }
                }
            }
            var layerSettings = doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(Autodesk.Civil.Settings.SettingsObjectLayerType.FeatureLine);
            _defaultLayer = layerSettings.LayerName;
            _defaultSite = "<none>";
        }
        private void LoadStyles()
        {

            List<string> styleResult = AutoGrader.GetAllStylesAsStringList();
            styleResult.Sort();
            // The ObservableCollection constructor copies the list, so the "Keep source" entry
            // inserted next reaches AltStyles but not Styles.
            Styles = new ObservableCollection<string>(styleResult);
            styleResult.Sort();
            if (UseAltComboLists)
            {
                // With the flag set, for example ["A","B"] becomes ["Keep source","A","B"] for
                // AltStyles, while Styles stays ["A","B"].
                styleResult.Insert(0, "Keep source");
            }
            AltStyles = new ObservableCollection<string>(styleResult);
            if (GradingFamilyType == GradingTypeEnum.TemplateInsertion)
            {
                // For template insertion the main list takes the alternate list, including "Keep
                // source" when the flag is set.
                Styles = new ObservableCollection<string>(styleResult);
            }

        }
        private void LoadLayers()
        {
            List<string> layerResult = AutoGrader.GetAllLayers();
            layerResult.Sort();
            // The two fixed choices sit above the sorted layer names: ["B","A"] becomes
            // ["Current","Drawing Settings","A","B"].
            layerResult.Insert(0, "Current");

            layerResult.Insert(1, "Drawing Settings");


            Layers = new ObservableCollection<string>(layerResult);

            if (UseAltComboLists)
            {
                // Inserted at index 2, after the two fixed choices, so AltLayers becomes
                // ["Current","Drawing Settings","Keep source","A","B"] while Layers keeps no "Keep
                // source".
                layerResult.Insert(2, "Keep source");
            }
            AltLayers = new ObservableCollection<string>(layerResult);
            if (GradingFamilyType == GradingTypeEnum.TemplateInsertion)
            {
                Layers = new ObservableCollection<string>(layerResult);
            }

        }
        private void LoadSites()
        {
            List<string> siteResult = AutoGrader.GetAllSitesAsStringList();
            siteResult.Sort();
            siteResult.Insert(0, "<none>");

            Sites = new ObservableCollection<string>(siteResult);
            if (UseAltComboLists)
            {
                siteResult.Insert(1, "Keep source");
            }
            AltSites = new ObservableCollection<string>(siteResult);
            if (GradingFamilyType == GradingTypeEnum.TemplateInsertion)
            {
                Sites = new ObservableCollection<string>(siteResult);
            }

        }
        /// <summary>
        /// Another name for ChangeMatchDefaultValues.
        /// </summary>
        public void SyncWithFirstChild() => ChangeMatchDefaultValues();

        /// <summary>
        /// Pushes the first row's style, layer and site to every row with MatchDefault on,
        /// including the first row itself, where the assignment changes nothing. Unlike
        /// SetMatchDefault, it does not copy the naming convention or custom name. An empty list
        /// throws here, because there is no try block.
        /// </summary>
        public void ChangeMatchDefaultValues()
        {
            var topLine = ChildFeatureLines[0];
            foreach (var childLine in ChildFeatureLines)
            {
                if (childLine.MatchDefault == true)
                {
                    // For perpendicular families the first row may hold "Keep source", and that
                    // value is not copied, so each child keeps its own value for that field.
                    if (GradingFamilyType == GradingTypeEnum.Perpendicular)
                    {
                        if (topLine.Style != "Keep source")
                        {
                            childLine.Style = topLine.Style;
                        }
                        if (topLine.Layer != "Keep source")
                        {
                            childLine.Layer = topLine.Layer;
                        }
                        if (topLine.Site != "Keep source")
                        {
                            childLine.Site = topLine.Site;
                        }
                    }
                    else
                    {
                        childLine.Style = topLine.Style;
                        childLine.Layer = topLine.Layer;
                        childLine.Site = topLine.Site;
                    }

                }
            }
        }
    }
}
