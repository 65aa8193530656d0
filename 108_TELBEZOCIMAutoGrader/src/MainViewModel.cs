/*
 * Backs the main grading window. On construction it reads the stored grading families and the
 * surface management settings through two data providers. It then reconciles each family with the
 * current drawing: it prunes handles that no longer resolve, rebuilds filter results, fills in a
 * default child template, and resets styles, layers, sites and surfaces that no longer exist.
 * GradingFamilies is the shared state behind every command. An edit never changes the listed
 * wrapper in place; it builds a new wrapper from a deep clone and puts it back at the same index.
 * SetDuplicateInvalidFlags recomputes the validation errors after each change, and
 * UpdateSurfaceManagement keeps SurfaceManagementSettingsCollection in step with the surfaces the
 * families reference. The two Save methods turn wrappers back into models and hand them to the
 * providers.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.Windows;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using SystemFormsMessageBox = System.Windows.Forms.MessageBox;

namespace TELBEZO.CIM.AutoGrader
{
    public partial class MainViewModel : LicenseControlledViewModelBase
    {
        /// <summary>
        /// Reads and writes the list of GradingFamily models. LoadFamilies wraps what it returns,
        /// and SaveFamilies passes back one converted model per wrapper, in collection order.
        /// </summary>
        private FamilyDataProvider familyModel;
        /// <summary>
        /// Reads and writes the SurfaceManagementSettings models that back
        /// SurfaceManagementSettingsCollection.
        /// </summary>
        private SurfaceManagementDataProvider surfaceModel;
        /// <summary>
        /// The Civil document captured at construction; it is passed to each edit view model when a
        /// family dialog opens.
        /// </summary>
        private CivilDocument _civilDoc;
        private GradingFamilyWrapper _selectedFamily;
        private ObservableCollection<GradingFamilyWrapper> _gradingFamilies;
        private ObservableCollection<SurfaceManagementSettingsWrapper> _surfaceManagementSettingsCollection;
        /// <summary>
        /// Valid TIN surfaces sorted by name. LoadFamilyFromFile matches imported surface names
        /// against this list to recover handles in the current drawing.
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> _allSurfaces;

        /// <summary>
        /// The collections are created before any loader runs, because the loaders Clear and Add
        /// into these instances rather than assigning new ones.
        /// </summary>
        public MainViewModel() : base(ProductFeatures.AutoGrader_Basic, false, true)
		{
            CivilDoc = CivilApplication.ActiveDocument;
            GradingFamilies = new ObservableCollection<GradingFamilyWrapper>();
            SurfaceManagementSettingsCollection = new ObservableCollection<SurfaceManagementSettingsWrapper>();
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>();

            familyModel = new FamilyDataProvider();
            surfaceModel = new SurfaceManagementDataProvider();

            // Attaches this instance's handlers to the static AddinHelper events that signal the
            // end of parent line interaction and categorization.
            AddinHelper.ParentLineInteractionCompleted += ParentLineInteractionCompleted;
            AddinHelper.ParentLineCategorizationCompleted += ParentLineCategorizationCompleted;

			// setup UI commands/bindings            
			RunGradingFamilyCommand = new LicensedRelayCommand(this, ProductFeatures.AutoGrader_Basic, false, false, RunGradingFamily);
            // Only the run, run-all and remove commands are LicensedRelayCommand instances gated
            // on the AutoGrader_Basic feature. Every other command is a plain RelayCommand with no
            // licence check.
            OpenBreaklineSettingsCommand = new RelayCommand(OpenBreaklineSettings);
            AddFamilyCommand = new RelayCommand(AddFamily);
            RemoveFamilyCommand = new LicensedRelayCommand(this, ProductFeatures.AutoGrader_Basic, false, false, RemoveFamily);
            OpenEditFamilyCommand = new RelayCommand(OpenEditFamily);
            CopyFamilyCommand = new RelayCommand(CopyFamily);
            SaveFamilyToFileCommand = new RelayCommand(SaveFamilyToFile);
            LoadFamilyFromFileCommand = new RelayCommand(LoadFamilyFromFile);
            MoveUpFamilyCommand = new RelayCommand(MoveUpFamily);
            MoveDownFamilyCommand = new RelayCommand(MoveDownFamily);
            OpenCreateSurfaceCommand = new RelayCommand(OpenCreateSurface);
            OpenManageSurfaceCommand = new RelayCommand(OpenManageSurface);
            RunAllGradingFamiliesCommand = new LicensedRelayCommand(this, ProductFeatures.AutoGrader_Basic, false, false, RunAllGradingFamilies);

            // Surfaces are loaded first so that AllSurfaces is ready for later lookups. The
            // families must be loaded before UpdateSurfaceManagement runs, because it reads each
            // family's SelectedSurface.
            LoadSurfaces();
            LoadFamilies();
            LoadSurfaceManagementSettings();
            // Runs after the stored settings have been loaded. LoadSurfaceManagementSettings
            // appends without checking names, so running this reconciliation first would let
            // stored entries duplicate ones it had just created.
            UpdateSurfaceManagement();
            // With no stored families, SelectedFamily stays null and IsFamilySelected reports
            // false.
            if (GradingFamilies.Count != 0)
            {
                SelectedFamily = GradingFamilies[0];
            }
        }

        /// <summary>
        /// Each command has a public setter but is assigned once, in the constructor.
        /// </summary>
        public ICommand RunGradingFamilyCommand { get; set; }
		public ICommand OpenBreaklineSettingsCommand { get; set; }
        public ICommand AddFamilyCommand { get; set; }
        public ICommand RemoveFamilyCommand { get; set; }
        public ICommand OpenEditFamilyCommand { get; set; }
        public ICommand CopyFamilyCommand { get; set; }
        public ICommand SaveFamilyToFileCommand { get; set; }
        public ICommand LoadFamilyFromFileCommand { get; set; }
        public ICommand MoveUpFamilyCommand { get; set; }
        public ICommand MoveDownFamilyCommand { get; set; }
        public ICommand OpenCreateSurfaceCommand { get; set; }
        public ICommand OpenManageSurfaceCommand { get; set; }
        public ICommand RunAllGradingFamiliesCommand { get; set; }

        public CivilDocument CivilDoc
        {
            get { return _civilDoc; }
            set
            {
                _civilDoc = value;
                RaisePropertyChanged(nameof(CivilDoc));
            }
        }

        /// <summary>
        /// Change notification fires only when the reference changes. Edits replace the family with
        /// a new wrapper instance, so assigning the result always notifies, even if the values are
        /// equal.
        /// </summary>
        public GradingFamilyWrapper SelectedFamily
        {
            get { return _selectedFamily; }
            set
            {
                if (_selectedFamily != value) {
                    _selectedFamily = value;
                    RaisePropertyChanged(nameof(SelectedFamily));
                }
            }
        }

        /// <summary>
        /// Computed from SelectedFamily each time it is read; there is no backing field.
        /// </summary>
        public bool IsFamilySelected
        {
            get { return SelectedFamily != null; }
        }

        public ObservableCollection<GradingFamilyWrapper> GradingFamilies
        {
            get { return _gradingFamilies; }
            set
            {
                _gradingFamilies = value;
                RaisePropertyChanged(nameof(GradingFamilies));
            }
        }

        public ObservableCollection<SurfaceManagementSettingsWrapper> SurfaceManagementSettingsCollection
        {
            get { return _surfaceManagementSettingsCollection; }
            set
            {
                _surfaceManagementSettingsCollection = value;
                RaisePropertyChanged(nameof(SurfaceManagementSettingsCollection));
            }
        }

        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get { return _allSurfaces; }
            set
            {
                _allSurfaces = value;
                RaisePropertyChanged(nameof(AllSurfaces));
            }
        }

        /// <summary>
        /// Rebuilds GradingFamilies from the provider in several steps. Each model is wrapped and
        /// its missing Guid and default child template are filled in. Parent, station, child and
        /// target handles are then refreshed against the drawing. All wrappers are validated
        /// together by PopulateAllMenuSettings, and only then added to the bound collection.
        /// </summary>
        public ObservableCollection<GradingFamilyWrapper> LoadFamilies()
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            // The existing collection is cleared rather than replaced, so bindings to it stay
            // attached and a second call does not append duplicates.
            GradingFamilies.Clear();
            
            List<GradingFamily> models = familyModel.LoadFamilies();
            List<GradingFamilyWrapper> Families = new List<GradingFamilyWrapper>();
            foreach (GradingFamily model in models)
            {
                GradingFamilyWrapper newWrapper = new GradingFamilyWrapper(model);

                // A model without a stored Guid gets a new one here. The Guid is passed to
                // GetFeatureLinesFromFilter and identifies the family between sessions.
                if (newWrapper.FamilyGuid == default(Guid)) {
                    newWrapper.FamilyGuid = Guid.NewGuid();
                }
                // Every loaded family starts as not run, whatever was saved. RemoveFamily reads
                // this flag to decide whether to call DeleteGradingFamily or to assume cleanup is
                // needed.
                newWrapper.HasBeenRun = false;

                // Builds a default child template only when the stored family has none. The user's
                // style, layer and site are used when they still exist in the drawing; otherwise
                // the document's own grading defaults are used.
                if (newWrapper.DefaultChildLineTemplate == null) {

                    CivilDocument civilDoc = CivilApplication.ActiveDocument;
                    string defaultFeatureLineStyle;
                    string defaultFeatureLineLayer = "0";
                    // The style falls back to the document's grading feature line style when the
                    // user setting is null or names a style the drawing no longer has.
                    if (UserSettings.Default.FeatureLineStyle != null) {
                        if (AutoGrader.GetAllFeatureLineStyles().Contains(UserSettings.Default.FeatureLineStyle)) {
                            defaultFeatureLineStyle = UserSettings.Default.FeatureLineStyle;
                        }
                        else {
                            defaultFeatureLineStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                        }
                    }
                    else {
                        defaultFeatureLineStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                    }

                    // The "0" initializer is overwritten on every path. It becomes either the
                    // user's layer, when the drawing has that layer, or the layer configured for
                    // feature grading lines in the drawing settings.
                    if (UserSettings.Default.FeatureLineLayer != null) {
                        bool layerExists = false;
                        foreach (string s in AutoGrader.GetAllLayers()) {
                            if (s == UserSettings.Default.FeatureLineLayer) {
                                defaultFeatureLineLayer = UserSettings.Default.FeatureLineLayer;
                                layerExists = true;
                                break;
                            }
                        }

                        if (!layerExists) {
                            defaultFeatureLineLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureGradingLines).LayerName;
                        }
                    }
                    else {
                        defaultFeatureLineLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureGradingLines).LayerName;
                    }

                    string defaultFeatureLineSite;
                    if (UserSettings.Default.FeatureLineSite != null) {
                        if (AutoGrader.GetAllSiteNames().Contains(UserSettings.Default.FeatureLineSite)) {
                            defaultFeatureLineSite = UserSettings.Default.FeatureLineSite;
                        }
                        else {
                            defaultFeatureLineSite = "<none>";
                        }
                    }
                    else {
                        defaultFeatureLineSite = "<none>";
                    }


                    // Templates created during loading and file import have MatchDefault set to
                    // true. The ones created in OpenEditFamily have it set to false, and
                    // UpdateMatchDefaultFamilyFormatting only updates templates where it is true.
                    ChildFeatureLineWrapper defaultChild = new ChildFeatureLineWrapper(new ChildFeatureLine{GradingChildName = "<Use Parent Name>",
                        MatchDefault = true,
                        Style = defaultFeatureLineStyle,
                        Layer = defaultFeatureLineLayer,
                        Site = defaultFeatureLineSite}, newWrapper);
                    newWrapper.DefaultChildLineTemplate = defaultChild;
                }

                // Parents picked in the drawing are pruned of handles that no longer resolve.
                // Filtered parents are recomputed from the filter using the family's Guid and
                // name. Any other option keeps the stored list unchanged.
                if(newWrapper.SelectedFilterOption == FilterSelectionEnum.SelectInDrawing) {
                    newWrapper.ParentFeatureLines =  AutoGrader.RemoveInvalidObjectIdsFromHandles(newWrapper.ParentFeatureLines);
                }
                else if (newWrapper.SelectedFilterOption == FilterSelectionEnum.Filtered) {
                    newWrapper.ParentFeatureLines = AutoGrader.GetFeatureLinesFromFilter(newWrapper.FilterOptionSettings, newWrapper.FamilyGuid, newWrapper.FamilyName);
                }

                // The flag is derived from the refreshed parent count: two or more parent lines
                // set it to true, and zero or one sets it to false.
                if (newWrapper.ParentFeatureLines.Count > 1) {
                    newWrapper.HasMultipleParentLines = true;
                } else {
                    newWrapper.HasMultipleParentLines = false;
                }

                // For every type except Parallel, there must be one station object per parent
                // line. With no parents all station objects are cleared. The rebuild runs only
                // when the counts differ, not when the counts match but the members differ.
                if (newWrapper.GradingType != GradingTypeEnum.Parallel)
                {
                    if (newWrapper.ParentFeatureLines.Count == 0)
                    {
                        newWrapper.StationOptionSettings.ParentLineStationObjects.Clear();
                    }
                    else if (newWrapper.ParentFeatureLines.Count != newWrapper.StationOptionSettings.ParentLineStationObjects.Count)
                    {
                        //Remove outdated stationing options due to the removal of feature lines
                        for (int i = newWrapper.StationOptionSettings.ParentLineStationObjects.Count - 1; i >= 0; i--)
                        {
                            // The loop runs backwards so that removing an item does not shift the
                            // items still to be visited. Example: parents {A, C} with station
                            // objects {A, B} removes B and leaves {A}.
                            ParentLineStationObject ps = newWrapper.StationOptionSettings.ParentLineStationObjects[i];

                            if (!newWrapper.ParentFeatureLines.Contains(ps.ParentLineHandle))
                            {
                                newWrapper.StationOptionSettings.ParentLineStationObjects.Remove(ps);
                            }
                        }

                        // Collects the parent handles that have no station object yet. Continuing
                        // the example, A already has one and C does not, so the list ends as {C}.
                        ObservableCollection<Handle> keepParentLineObjs = new ObservableCollection<Handle>();

                        foreach (Handle parentLineHandle in newWrapper.ParentFeatureLines)
                        {
                            // The `is object` test is a null check on FirstOrDefault, so a parent
                            // is added only when no station object refers to it.
                            if (!(newWrapper.StationOptionSettings.ParentLineStationObjects.Where(p => p.ParentLineHandle == parentLineHandle).FirstOrDefault() is object))
                            {
                                keepParentLineObjs.Add(parentLineHandle);
                            }
                        }

                        //Add in any missing stationing options
                        newWrapper.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.AddStationingOptionsToEachParentFeatureLine(newWrapper, keepParentLineObjs);
                    }



                }

                // Perpendicular families need a complete station list and feature index options. A
                // single null station object makes the whole list be regenerated for every parent.
                // The break is needed because the property now holds a different collection from
                // the one being enumerated.
                if (newWrapper.GradingType == GradingTypeEnum.Perpendicular)
                {
                    if (newWrapper.ParentFeatureLines.Count > 0)
                    {
                        foreach (ParentLineStationObject parentObj in newWrapper.StationOptionSettings.ParentLineStationObjects)
                        {
                            if (parentObj == null)
                            {
                                newWrapper.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.AddStationingOptionsToEachParentFeatureLine(newWrapper, newWrapper.ParentFeatureLines);
                                break;
                            }
                        }

                        AutoGrader.PopulateFeatureIndexOptions(newWrapper.StationOptionSettings);
                    }

                    // Child lines chosen for grading existing lines are pruned of handles that no
                    // longer resolve. An empty selection skips the call.
                    if (newWrapper.SelectedChildFeatureLines.Count > 0)
                    {
                        newWrapper.SelectedChildFeatureLines = AutoGrader.RemoveInvalidChildObjectIdsFromHandles(newWrapper.SelectedChildFeatureLines);
                    }

                    // When new child lines are created, each child's target list is refreshed
                    // according to its method. A target setting equal to Handle(0) keeps and
                    // prunes the stored handles. Any other setting re-runs the child's filter,
                    // using the polyline variants for SlopeToPolyline.
                    if (newWrapper.SelectedLinesToGradeOption == LinesToGradeEnum.CreateNew) {
                        foreach (ChildFeatureLineWrapper child in newWrapper.ChildFeatureLines) {
                            if (child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines) {
                                if(child.SelectedTargetSetting == new Handle(0))
                                {
                                    child.TargetLines =  AutoGrader.RemoveInvalidObjectIdsFromHandles(child.TargetLines);
                                } else {
                                    child.TargetLines = AutoGrader.GetFeatureLinesFromFilter(child.FilterOptionSettings, Guid.Empty, null);
                                }
                            } else if (child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline) {
                                if (child.SelectedTargetSetting == new Handle(0))
                                {
                                    child.TargetLines = AutoGrader.RemoveInvalidPolylineIdsFromHandles(child.TargetLines);
                                } else {
                                    child.TargetLines = AutoGrader.GetPolylinesFromFilter(child.FilterOptionSettings, Guid.Empty, null);
                                }
                            }
                        }
                    }

                }

                // Template insertion children each keep a list of template object handles, and
                // those that no longer resolve are dropped here. A null or empty child list skips
                // the loop.
                if (newWrapper.GradingType == GradingTypeEnum.TemplateInsertion && newWrapper.ChildFeatureLines != null && newWrapper.ChildFeatureLines.Count > 0)
                {
                    foreach (ChildFeatureLineWrapper childLine in newWrapper.ChildFeatureLines)
                    {
                        childLine.TemplateObjects =  AutoGrader.RemoveInvalidObjectIdsFromHandles(childLine.TemplateObjects);
                    }
                }

                // Wrappers are gathered in a local list first, so PopulateAllMenuSettings
                // validates them before any of them appears in the bound collection.
                Families.Add(newWrapper);
            }

            PopulateAllMenuSettings(Families);

            foreach (GradingFamilyWrapper Family in Families)
            {
                GradingFamilies.Add(Family);
            }

            // Must run after all wrappers are in GradingFamilies, because duplicate names are
            // detected by comparing every family with every other family in that collection.
            SetDuplicateInvalidFlags(GradingFamilies);

            // Returns the same collection instance that the property exposes, not a copy.
            return GradingFamilies;
        }

        /// <summary>
        /// Each wrapper's state is pushed into its model before conversion, so the provider
        /// receives the current edits. The families are saved in list order, which is also the
        /// order RunAllGradingFamilies uses.
        /// </summary>
        public void SaveFamilies()
        {
            List<GradingFamily> models = new List<GradingFamily>();
            foreach (GradingFamilyWrapper Family in GradingFamilies)
            {
                GradingFamilyWrapper.UpdateFamilyModel(Family);
                GradingFamily newModel = new GradingFamily();
                newModel = GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(Family);
                models.Add(newModel);
            }
            familyModel.SaveFamilies(models);

            // After saving, the parent and child selection lists returned by AutoGrader are
            // emptied in place.
            AutoGrader.GetAllParentSelections().Clear();
            AutoGrader.GetAllChildSelections().Clear();
        }

        /// <summary>
        /// Appends every stored setting without clearing or deduplicating, so it is meant to run
        /// once, on the freshly created collection.
        /// </summary>
        public void LoadSurfaceManagementSettings()
        {
            List<SurfaceManagementSettings> models = surfaceModel.LoadSurfaceManagementSettings();
            foreach (SurfaceManagementSettings model in models)
            {
                // Only a null layer name is replaced. An empty string is kept as it is. A null
                // name becomes the user's boundary line layer if that is not blank, otherwise "0".
                if (model.LayerName is null)
                {
                    if (string.IsNullOrWhiteSpace(UserSettings.Default.BoundaryLineLayer))
                    {
                        model.LayerName = "0";
                    }
                    else
                    {
                        model.LayerName = UserSettings.Default.BoundaryLineLayer;
                    }
                }
                SurfaceManagementSettingsWrapper wrapper = new SurfaceManagementSettingsWrapper(model);
                SurfaceManagementSettingsCollection.Add(wrapper);
            }
        }

        /// <summary>
        /// Mirrors SaveFamilies: each wrapper is synced into its model, converted and collected,
        /// and the whole list is handed to the provider in one call.
        /// </summary>
        public void SaveSurfaceManagementSettings()
        {
            List<SurfaceManagementSettings> models = new List<SurfaceManagementSettings>();
            foreach (SurfaceManagementSettingsWrapper wrapper in SurfaceManagementSettingsCollection)
            {
                SurfaceManagementSettingsWrapper.UpdateBoundarySettingsModel(wrapper);
                SurfaceManagementSettings newModel = new SurfaceManagementSettings();
                newModel = SurfaceManagementSettingsWrapper.ConvertFromBoundarySettingsWrapperToModel(wrapper);
                models.Add(newModel);
            }
            surfaceModel.SaveSurfaceManagementSettings(models);
        }

        #region Methods

        /// <summary>
        /// AllSurfaces is assigned twice, so listeners see two change notifications. The final
        /// value is a new collection sorted by SurfaceName with the default string comparer; for
        /// example, "Pond", "EG", "FG" becomes "EG", "FG", "Pond".
        /// </summary>
        public void LoadSurfaces()
        {
            AllSurfaces = AutoGrader.GetAllValidTinSurfaces();
            var sortedSurfaces = AllSurfaces.OrderBy(x => x.SurfaceName).ToList();
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>(sortedSurfaces);
        }

        /// <summary>
        /// The command parameter is expected to be the MainWindow, whose buttons are disabled while
        /// grading runs. The selected family is refreshed and validated first. Each failed check
        /// shows a message and clears runGrading, and grading is dispatched by GradingType only if
        /// every check passed.
        /// </summary>
        private void RunGradingFamily(object parameter)
        {
            MainWindow primaryWindow = parameter as MainWindow;
            try
            {
                if (SelectedFamily is object)
                {

                    // Same parent refresh as in LoadFamilies, done again at run time so handles
                    // removed from the drawing since loading are not graded.
                    if (SelectedFamily.SelectedFilterOption == FilterSelectionEnum.SelectInDrawing)
                    {
                        SelectedFamily.ParentFeatureLines = AutoGrader.RemoveInvalidObjectIdsFromHandles(SelectedFamily.ParentFeatureLines);
                    }
                    else if (SelectedFamily.SelectedFilterOption == FilterSelectionEnum.Filtered) {
                        SelectedFamily.ParentFeatureLines = AutoGrader.GetFeatureLinesFromFilter(SelectedFamily.FilterOptionSettings, SelectedFamily.FamilyGuid, SelectedFamily.FamilyName);
                    }

                    if (SelectedFamily.ParentFeatureLines.Count > 0)
                    {
                        bool runGrading = true;
                        
                        // This check does not return. The checks that follow still run, so one
                        // click can show more than one message.
                        if (SelectedFamily.ChildFeatureLines.Count == 0)
                        {
                            runGrading = false;
                            _ = SystemFormsMessageBox.Show("No Child Feature Lines Defined.");
                        }
                        
                        // For perpendicular grading of existing lines, the child selection is
                        // refreshed. Hand-picked lines are pruned, but only when some are
                        // selected. Filtered lines are recomputed, stored on the family, and then
                        // narrowed by FilterToFeatureLinesWithinStationRange, which receives the
                        // whole family.
                        if (SelectedFamily.GradingType == GradingTypeEnum.Perpendicular && SelectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            if (SelectedFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.SelectInDrawing && SelectedFamily.SelectedChildFeatureLines.Count > 0)
                            {
                                SelectedFamily.SelectedChildFeatureLines = AutoGrader.RemoveInvalidChildObjectIdsFromHandles(SelectedFamily.SelectedChildFeatureLines);
                            }
                            else if (SelectedFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.Filtered)
                            {
                                SelectedFamily.SelectedChildFeatureLines = AutoGrader.GetFeatureLinesFromFilter(SelectedFamily.PerpChildFilterOptionSettings);
                                SelectedFamily.SelectedChildFeatureLines = AutoGrader.FilterToFeatureLinesWithinStationRange(SelectedFamily);
                            }
                        }

                        // This checks the selection after the refresh above, so a filter that now
                        // matches nothing stops the run.
                        if (SelectedFamily.GradingType == GradingTypeEnum.Perpendicular && SelectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting && SelectedFamily.SelectedChildFeatureLines.Count == 0)
                        {
                            runGrading = false;
                            _ = SystemFormsMessageBox.Show("No Child Feature Lines Defined.");
                        }
                        
                        foreach (ChildFeatureLineWrapper child in SelectedFamily.ChildFeatureLines)
                        {
                            // Children that grade to a surface must have one, and it must differ
                            // from the family's own surface. The loop stops at the first offending
                            // child, so only one message is shown.
                            if(child.SelectedMethod == MethodSelectionEnum.DistanceToSurface || child.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                if (child.SelectedSurface == default(Handle))
                                {
                                    runGrading = false;
                                    _ = SystemFormsMessageBox.Show("Not all child objects have a surface selected.");
                                    break;
                                }
                                else if (child.SelectedSurface == SelectedFamily.SelectedSurface)
                                {
                                    runGrading = false;
                                    _ = SystemFormsMessageBox.Show("Child feature lines cannot grade to the parent lines surface.");
                                    break;
                                }
                            }
                        }

                        if (runGrading)
                        {
                            // Run All and Close stay disabled during grading. Every exit path
                            // below turns them back on, including the catch block.
                            primaryWindow.btnRunAll.IsEnabled = false;
                            primaryWindow.btnClose.IsEnabled = false;

                            SurfaceManagementSettingsWrapper surfaceSettings = null;
                            // The surface management entry whose handle matches the family surface
                            // is passed to grading. Without a family surface, or without a
                            // matching entry, null is passed.
                            if(SelectedFamily.SelectedSurface != default(Handle) && SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == SelectedFamily.SelectedSurface))
                            {
                                surfaceSettings = SurfaceManagementSettingsCollection.Where(s => s.SurfaceHandle == SelectedFamily.SelectedSurface).FirstOrDefault();
                            }

                            if (SelectedFamily.GradingType == GradingTypeEnum.Parallel)
                            {
                                AutoGrader.ExecuteParallelGrading(SelectedFamily, surfaceSettings);
                            }
                            else if (SelectedFamily.GradingType == GradingTypeEnum.Perpendicular)
                            {
                                if (SelectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                                {
                                    // The child filter is evaluated before and after grading. A
                                    // difference in the number of matches between the two results
                                    // triggers the warning message.
                                    ObservableCollection<Handle> selChildIds = AutoGrader.GetFeatureLinesFromFilter(SelectedFamily.PerpChildFilterOptionSettings);
                                    AutoGrader.ExecutePerpendicularGrading(SelectedFamily, surfaceSettings);
                                    ObservableCollection<Handle> selChildIds2 = AutoGrader.GetFeatureLinesFromFilter(SelectedFamily.PerpChildFilterOptionSettings);
                                    if (selChildIds.Count != selChildIds2.Count) {
                                        _ = SystemFormsMessageBox.Show("Based on the settings you provided, we were unable to determine the exact feature line to grade towards. Therefore, the whole family was not run. To run this grading family, please return to the filter in the child line section and make sure all feature lines that would fit the filter look at the same parent line.");
                                    }
                                }
                                else
                                {
                                    // Before creating new perpendicular lines, the targets of
                                    // TargetFeatureLines and SlopeToPolyline children are
                                    // refreshed. Handle(0) prunes the stored list and Handle(1)
                                    // re-runs the matching filter. Any other setting leaves the
                                    // targets untouched.
                                    foreach(ChildFeatureLineWrapper child in SelectedFamily.ChildFeatureLines) {
                                        if(child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines || child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline) {
                                            if (child.SelectedTargetSetting == new Handle(0))
                                            {
                                                child.TargetLines = AutoGrader.RemoveInvalidObjectIdsFromHandles(child.TargetLines);
                                            } else if (child.SelectedTargetSetting == new Handle(1))
                                            {
                                                child.TargetLines = child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline
                                                    ? AutoGrader.GetPolylinesFromFilter(child.FilterOptionSettings, Guid.Empty, null)
                                                    : AutoGrader.GetFeatureLinesFromFilter(child.FilterOptionSettings, Guid.Empty, null);
                                            }
                                        }
                                    }
                                    AutoGrader.ExecutePerpendicularGrading(SelectedFamily, surfaceSettings);
                                }
                                
                            }
                            // Template
                            else if (SelectedFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                            {
                                // Template station objects are rebuilt before insertion. Full
                                // passes NaN for both bounds, and Range passes MinRange and
                                // MaxRange. Any other stationing option inserts against the
                                // station objects already stored.
                                if (SelectedFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                                {
                                    SelectedFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CreateEndToEndTemplateSettings(SelectedFamily.StationOptionSettings, double.NaN, double.NaN);
                                }
                                else if (SelectedFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                {
                                    SelectedFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CreateEndToEndTemplateSettings(SelectedFamily.StationOptionSettings, SelectedFamily.MinRange, SelectedFamily.MaxRange);
                                }
                                
                                AutoGrader.CreateTemplateInsertions(SelectedFamily, surfaceSettings);
                            }
                        }
                    }
                    else
                    {
                        // Reached when the parent list is empty after the refresh, including a
                        // filter that matches nothing.
                        _ = SystemFormsMessageBox.Show("No Parent Line(s) Defined.");
                    }
                }

                // Also reached when no family is selected or a check failed, so the buttons end up
                // enabled in every non-throwing case.
                primaryWindow.btnRunAll.IsEnabled = true;
                primaryWindow.btnClose.IsEnabled = true;
            }
            catch (System.Exception ex)
            {
                // Any exception is shown, and the buttons are re-enabled so the window is not left
                // locked.
                Common.ShowException(ex, "An Exception Has Occurred While Running...");
                primaryWindow.btnRunAll.IsEnabled = true;
                primaryWindow.btnClose.IsEnabled = true;
            }
        }

        /// <summary>
        /// Edits the selected family's breakline settings through a deep clone, so cancelling
        /// leaves the family untouched. On OK the family is copied, the copy receives the new
        /// settings, and it replaces the original at the same index.
        /// </summary>
        private void OpenBreaklineSettings(object parameter)
        {
            try
            {
                if (SelectedFamily is object)
                {
                    int index = GradingFamilies.IndexOf(SelectedFamily);
                    BreaklineSettings modelBr = new BreaklineSettings();
                    BreaklineSettingsWrapper wrapperBr = new BreaklineSettingsWrapper(modelBr.DeepClone(GradingFamilies[index].BreaklineSettings.Model));
                    BreaklineSettingsViewModel viewModelBr;
                    // The first family is given only its own settings. Every later family also
                    // receives a deep clone of the breakline settings of the family just above it.
                    if (SelectedFamily == GradingFamilies.First())
                    {
                        viewModelBr = new BreaklineSettingsViewModel(wrapperBr);
                    }
                    else
                    {
                        BreaklineSettings previousModel = new BreaklineSettings();
                        BreaklineSettingsWrapper previousWrapper = new BreaklineSettingsWrapper(previousModel.DeepClone(GradingFamilies[index - 1].BreaklineSettings.Model));
                        viewModelBr = new BreaklineSettingsViewModel(wrapperBr, previousWrapper);
                    }
                    var window = new BreaklineSettingsWindow(viewModelBr);

                    // ShowDialog returns a nullable bool, so only an explicit true counts as
                    // acceptance; false and null are treated as cancel.
                    var result = window.ShowDialog();
                    Boolean dResult = true;
                    if (result == dResult)
                    {
                        // The dialog's SelectedFamilySettings is converted to a model and wrapped
                        // again, so the family receives a new wrapper rather than the dialog's own
                        // object.
                        BreaklineSettingsWrapper updatedBreaklineWrapper = new BreaklineSettingsWrapper(BreaklineSettingsWrapper.ConvertFromBreaklineSettingsWrapperToModel((window.DataContext as BreaklineSettingsViewModel).SelectedFamilySettings));
                        GradingFamilyWrapper newFamily = MakeFamilyCopy(GradingFamilies[index]);
                        newFamily.BreaklineSettings = updatedBreaklineWrapper;
                        // Replaces the family at the same index in three steps. For example, at
                        // index 2 of 5, RemoveAt leaves 4 items, Add puts the copy at index 4, and
                        // Move(4, 2) brings it back to index 2.
                        GradingFamilies.RemoveAt(index);
                        GradingFamilies.Add(newFamily);
                        GradingFamilies.Move(GradingFamilies.Count - 1, index);
                        // The new instance is selected. The old wrapper is no longer in the
                        // collection, so the selection must point at the replacement.
                        SelectedFamily = newFamily;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred While Opening Breakline Settings");
            }
        }

        /// <summary>
        /// Creates a family only when the type dialog is confirmed. The new family gets the first
        /// free default name and is appended and selected. The edit dialog then opens for whichever
        /// radio button is checked.
        /// </summary>
        private void AddFamily(object parameter)
        {
            try
            {

                var window = new NewGradingFamilyWindow();
                var result = window.ShowDialog();
                Boolean dResult = true;
                if (result == dResult)
                {
                    // The first candidate keeps a trailing space. Later candidates start at 2: if
                    // "Grading Family " and "Grading Family 2" both exist, the loop tries 2, then
                    // 3, and picks "Grading Family 3".
                    string gradingFamilyName = "Grading Family ";
                    int iteration = 0;
                    bool exists = GradingFamilies.Any(family => family.FamilyName == gradingFamilyName);
                    if (exists)
                    {
                        do
                        {
                            iteration++;
                            gradingFamilyName = "Grading Family " + (iteration + 1);
                            exists = GradingFamilies.Any(family => family.FamilyName == gradingFamilyName);
                        } while (exists);
                    }

                    // The nested settings objects are created up front so that later code, such as
                    // the edit dialogs and the save routines, has objects to read and assign.
                    GradingFamilyWrapper newFamily = new GradingFamilyWrapper(new GradingFamily
                    {
                        FamilyName = gradingFamilyName,
                        FamilyGuid = Guid.NewGuid(),
                        BreaklineSettings = new BreaklineSettings(),
                        // Parent
                        SelectedFilterOption = FilterSelectionEnum.SelectInDrawing,
                        FilterOptionSettings = new FilterOptionSettings(),
                        // Perp Children
                        StationOptionSettings = new StationOptionSettings(),
                        SelectedPerpChildFilterOption = FilterSelectionEnum.SelectInDrawing,
                        PerpChildFilterOptionSettings = new FilterOptionSettings()
                    });

                    GradingFamilies.Add(newFamily);
                    SelectedFamily = newFamily;
                    // GradingType is set before OpenEditFamily runs, because that method chooses
                    // the dialog by type. If no radio button is checked, the family keeps its
                    // default type and no edit dialog opens.
                    if (window.rdParallel.IsChecked == dResult)
                    {
                        newFamily.GradingType = GradingTypeEnum.Parallel;
                        // OpenEditFamily does not read its argument; it always edits
                        // SelectedFamily, which was just set to the new family.
                        OpenEditFamily(new object()); // Opens Popup
                    }
                    else if (window.rdPerpendicular.IsChecked == dResult)
                    {
                        newFamily.GradingType = GradingTypeEnum.Perpendicular;
                        OpenEditFamily(new object()); // Opens Popup
                    }
                    else if (window.rdTemplate.IsChecked == dResult) {
                        newFamily.GradingType = GradingTypeEnum.TemplateInsertion;
                        OpenEditFamily(new object()); // Opens Popup
                    }
                }
                // Runs even when the dialog was cancelled, so errors are always recomputed.
                SetDuplicateInvalidFlags(GradingFamilies);
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred While Adding...");
            }
        }

        /// <summary>
        /// The confirmation dialog returns "YES", "NO" or "CANCEL". "YES" first runs the export to
        /// file and then deletes the family. "NO" deletes without exporting. "CANCEL" changes
        /// nothing, although errors and surface settings are still recomputed at the end.
        /// </summary>
        private void RemoveFamily(object parameter)
        {
            try
            {
                if (SelectedFamily is object)
                {
                    ProgressEventArgs progressEventArgs = new ProgressEventArgs(true, false);
                    // The lookup compares references, so this finds the selected wrapper itself in
                    // the collection.
                    GradingFamilyWrapper SelectedFamilyCopy = GradingFamilies.Where(family => family == SelectedFamily).FirstOrDefault();
                    DeleteGradingFamilyWindow ccDeleteWindow = new DeleteGradingFamilyWindow("");
                    ccDeleteWindow.ShowDialog();
                    if (ccDeleteWindow.result == "YES")
                    {
                        // This opens the save dialog for the selected family before it is deleted.
                        // Cancelling that dialog does not stop the deletion.
                        SaveFamilyToFile(new object());

                        // The index is captured before removal so the neighbouring family can be
                        // selected afterwards.
                        int indexOfDeletedFamily = GradingFamilies.IndexOf(SelectedFamilyCopy);
                        bool anyCleanupNeeded;
                        // A family already run this session is assumed to need cleanup. Otherwise
                        // DeleteGradingFamily is called, and its return value decides whether the
                        // surface prompt appears.
                        if(SelectedFamilyCopy.HasBeenRun) {
                            anyCleanupNeeded = true;
                        }
                        else {
                            anyCleanupNeeded = AutoGrader.DeleteGradingFamily(SelectedFamilyCopy, progressEventArgs, false);
                        }
                        
                        // The && operator short-circuits, so the Yes/No prompt appears only when
                        // cleanup is needed.
                        if (anyCleanupNeeded && SystemFormsMessageBox.Show("Do you wish to also remove the surfaces and boundaries associated with this grading family?", "Any associated Surfaces?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            AutoGrader.RemoveSurfaceAndBoundary(SelectedFamily);
                        }
                        GradingFamilies.Remove(SelectedFamilyCopy);
                        // The next selection stays at the same position. For example, with 3
                        // families, deleting index 2 leaves a count of 2, which equals the old
                        // index, so index 1 is selected; deleting index 0 selects the new index 0.
                        if (GradingFamilies.Count == 0)
                        {
                            SelectedFamily = null;
                        }
                        else if (GradingFamilies.Count == indexOfDeletedFamily)
                        {
                            SelectedFamily = GradingFamilies[indexOfDeletedFamily - 1];
                        }
                        else
                        {
                            SelectedFamily = GradingFamilies[indexOfDeletedFamily];
                        }
                        GradingFamilies.Remove(SelectedFamilyCopy);
                        if (GradingFamilies.Count == 0)
                        {
                            SelectedFamily = null;
                        }
                        else if (GradingFamilies.Count == indexOfDeletedFamily)
                        {
                            SelectedFamily = GradingFamilies[indexOfDeletedFamily - 1];
                        }
                        else
                        {
                            SelectedFamily = GradingFamilies[indexOfDeletedFamily];
                        }
                    }
                    else if (ccDeleteWindow.result == "NO")
                    {
                        // Same removal and reselection as the "YES" branch, but the family is not
                        // exported first.
                        int indexOfDeletedFamily = GradingFamilies.IndexOf(SelectedFamilyCopy);
                        bool anyCleanupNeeded;
                        if (SelectedFamilyCopy.HasBeenRun) {
                            anyCleanupNeeded = true;
                        } else {
                            anyCleanupNeeded = AutoGrader.DeleteGradingFamily(SelectedFamilyCopy, progressEventArgs, false);
                        }
                        
                        if (anyCleanupNeeded && SystemFormsMessageBox.Show("Do you wish to also remove the surfaces and boundaries associated with this grading family?", "Any associated Surfaces?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                            AutoGrader.RemoveSurfaceAndBoundary(SelectedFamily);
                        }
                        GradingFamilies.Remove(SelectedFamilyCopy);
                        if (GradingFamilies.Count == 0)
                        {
                            SelectedFamily = null;
                        }
                        else if (GradingFamilies.Count == indexOfDeletedFamily)
                        {
                            SelectedFamily = GradingFamilies[indexOfDeletedFamily - 1];
                        }
                        else
                        {
                            SelectedFamily = GradingFamilies[indexOfDeletedFamily];
                        }
                    }
                    else if (ccDeleteWindow.result == "CANCEL")// do nothing
                    {
                        
                    }
                }
                // UpdateSurfaceManagement drops settings for any surface that no remaining family
                // references.
                SetDuplicateInvalidFlags(GradingFamilies);
                UpdateSurfaceManagement();
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred While Removing...");
            }
        }

        /// <summary>
        /// Public because AddFamily and the main window's help button call it too. The selected
        /// family is refreshed first. The dialog for its type then edits a deep copy, and on OK a
        /// new wrapper built from the dialog's family replaces the original at the same index.
        /// </summary>
        public void OpenEditFamily(object obj)
        {
            try
            {
                if (SelectedFamily != null)
                {
                    // Indexing the collection with the selected family's own index returns that
                    // same instance, so the refresh steps below change the listed family.
                    GradingFamilyWrapper SelectedFamilyCopy = GradingFamilies[GradingFamilies.IndexOf(SelectedFamily)];
                    SelectedFamilyCopy.ParentFeatureLines =  AutoGrader.RemoveInvalidObjectIdsFromHandles(SelectedFamilyCopy.ParentFeatureLines);
                    // A family with no parents falls back to full stationing, with both range
                    // bounds reset to 0.
                    if (SelectedFamilyCopy.ParentFeatureLines.Count == 0) {
                        SelectedFamilyCopy.SelectedStationingOption = StationingSelectionEnum.Full;
                        SelectedFamilyCopy.MinRange = 0;
                        SelectedFamilyCopy.MaxRange = 0;
                    }

                    // Filtered parents have already been pruned above; here they are replaced by a
                    // fresh filter result.
                    if (SelectedFamilyCopy.SelectedFilterOption == FilterSelectionEnum.Filtered) {
                        SelectedFamilyCopy.ParentFeatureLines = AutoGrader.GetFeatureLinesFromFilter(SelectedFamilyCopy.FilterOptionSettings, SelectedFamilyCopy.FamilyGuid, SelectedFamilyCopy.FamilyName);
                    }

                    if (SelectedFamilyCopy.ParentFeatureLines.Count > 1) {
                        SelectedFamilyCopy.HasMultipleParentLines = true;
                    } else {
                        SelectedFamilyCopy.HasMultipleParentLines = false;
                    }
                    SurfaceManagementSettingsWrapper surfaceSettings = null;
                    // The matching surface management entry, or null, is passed to the dialog so
                    // it can show the surface's boundary settings.
                    if (SelectedFamilyCopy.SelectedSurface != default(Handle) && SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == SelectedFamilyCopy.SelectedSurface))
                    {
                        surfaceSettings = SurfaceManagementSettingsCollection.Where(s => s.SurfaceHandle == SelectedFamilyCopy.SelectedSurface).FirstOrDefault();
                    }

                    #region Parallel
                    if (SelectedFamilyCopy.GradingType == GradingTypeEnum.Parallel)
                    {

                        // Same fallback rules as in LoadFamilies, except that this template has
                        // MatchDefault set to false, so UpdateMatchDefaultFamilyFormatting will
                        // not change it.
                        if (SelectedFamilyCopy.DefaultChildLineTemplate == null)
                        {
                            CivilDocument civilDoc = CivilApplication.ActiveDocument;
                            string defaultFeatureLineStyle;
                            string defaultFeatureLineLayer = "0";
                            if (UserSettings.Default.FeatureLineStyle != null) {
                                if (AutoGrader.GetAllFeatureLineStyles().Contains(UserSettings.Default.FeatureLineStyle)) {
                                    defaultFeatureLineStyle = UserSettings.Default.FeatureLineStyle;
                                } else {
                                    defaultFeatureLineStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                }
                            } else {
                                defaultFeatureLineStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                            }

                            if (UserSettings.Default.FeatureLineLayer != null) {
                                bool layerExists = false;
                                foreach (string s in AutoGrader.GetAllLayers()) {
                                    if (s == UserSettings.Default.FeatureLineLayer) {
                                        defaultFeatureLineLayer = UserSettings.Default.FeatureLineLayer;
                                        layerExists = true;
                                        break;
                                    }
                                }

                                if (!layerExists) {
                                    defaultFeatureLineLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureGradingLines).LayerName;
                                }
                            } else {
                                defaultFeatureLineLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureGradingLines).LayerName;
                            }

                            string defaultFeatureLineSite;
                            if (UserSettings.Default.FeatureLineSite != null) {
                                if (AutoGrader.GetAllSiteNames().Contains(UserSettings.Default.FeatureLineSite)) {
                                    defaultFeatureLineSite = UserSettings.Default.FeatureLineSite;
                                } else {
                                    defaultFeatureLineSite = "<none>";
                                }
                            } else {
                                defaultFeatureLineSite = "<none>";
                            }

                            ChildFeatureLineWrapper defaultChild = new ChildFeatureLineWrapper(new ChildFeatureLine
                            {
                                GradingChildName = "<Use Parent Name>",
                                MatchDefault = false,
                                Style = defaultFeatureLineStyle,
                                Layer = defaultFeatureLineLayer,
                                Site = defaultFeatureLineSite
                            }, SelectedFamilyCopy);

                            SelectedFamilyCopy.DefaultChildLineTemplate = defaultChild;
                        }

                        // A snapshot of the parent handles taken after the refresh. It is assigned
                        // back if the dialog is cancelled.
                        ObservableCollection<Handle> oldParentIds = new ObservableCollection<Handle>();
                        foreach (Handle parentId in SelectedFamilyCopy.ParentFeatureLines)
                        {
                            oldParentIds.Add(parentId);
                        }

                        // The dialog edits this deep copy, so cancelling leaves the listed
                        // family's other settings as they were.
                        GradingFamilyWrapper modelCopy = MakeFamilyCopy(SelectedFamilyCopy);

                        int index = GradingFamilies.IndexOf(SelectedFamilyCopy);

                        EditParallelViewModel newGradingViewModel = new EditParallelViewModel(modelCopy, CivilDoc, surfaceSettings);
                        var win = new ParallelGradingFamilyWindow(newGradingViewModel);
                        // The window is shown through AutoCAD's Application.ShowModalWindow rather
                        // than WPF's ShowDialog, so the host application manages it as a modal
                        // window.
                        bool? dialogwin = Application.ShowModalWindow(win);
                        Boolean dResult = true;
                        if (dialogwin == dResult)
                        {
                            // The dialog's family is converted to a model and wrapped again, so
                            // the collection receives a new wrapper independent of the view model.
                            GradingFamilyWrapper updatedFamily = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(newGradingViewModel.GradingFamily));

                            GradingFamilies.RemoveAt(index);
                            GradingFamilies.Add(updatedFamily);
                            GradingFamilies.Move(GradingFamilies.Count - 1, index);
                            // Errors are recomputed before selection moves to the replacement, so
                            // the newly selected wrapper already carries its flags.
                            SetDuplicateInvalidFlags(GradingFamilies);
                            SelectedFamily = updatedFamily;
                        }
                        else
                        {
                            // On cancel the family at the captured index is selected again, and
                            // the parent snapshot is assigned to it.
                            SelectedFamily = GradingFamilies[index];
                            SelectedFamily.ParentFeatureLines = oldParentIds;
                        }
                    }
                    #endregion

                    #region Perpendicular
                    else if (SelectedFamilyCopy.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        // Unlike the other branches, the user's style, layer and site are used
                        // whenever they are non-null, without checking them against the drawing.
                        // The template is named "<Perp. Connection>".
                        if (SelectedFamilyCopy.DefaultChildLineTemplate == null)
                        {
                            CivilDocument civilDoc = CivilApplication.ActiveDocument;
                            string defaultFeatureLineStyle;
                            if (UserSettings.Default.FeatureLineStyle != null) {
                                defaultFeatureLineStyle = UserSettings.Default.FeatureLineStyle;
                            } else {
                                defaultFeatureLineStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                            }

                            string defaultFeatureLineLayer;
                            if (UserSettings.Default.FeatureLineLayer != null) {
                                defaultFeatureLineLayer = UserSettings.Default.FeatureLineLayer;
                            } else {
                                defaultFeatureLineLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureGradingLines).LayerName;
                            }

                            string defaultFeatureLineSite;
                            if (UserSettings.Default.FeatureLineSite != null) {
                                defaultFeatureLineSite = UserSettings.Default.FeatureLineSite;
                            } else {
                                defaultFeatureLineSite = "<none>";
                            }

                            ChildFeatureLineWrapper defaultChild = new ChildFeatureLineWrapper(new ChildFeatureLine
                            {
                                GradingChildName = "<Perp. Connection>",
                                MatchDefault = false,
                                Style = defaultFeatureLineStyle,
                                Layer = defaultFeatureLineLayer,
                                Site = defaultFeatureLineSite
                            }, SelectedFamilyCopy);

                            SelectedFamilyCopy.DefaultChildLineTemplate = defaultChild;
                        }

                        // For grading existing lines, only filtered child selections are
                        // recomputed here, then narrowed to the station range; hand-picked ones
                        // are left as stored. For new lines, child targets follow the same
                        // Handle(0) rule as in LoadFamilies.
                        if (SelectedFamilyCopy.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting) {
                            if (SelectedFamilyCopy.SelectedPerpChildFilterOption == FilterSelectionEnum.Filtered) {
                                SelectedFamilyCopy.SelectedChildFeatureLines = AutoGrader.GetFeatureLinesFromFilter(SelectedFamilyCopy.PerpChildFilterOptionSettings);
                                SelectedFamilyCopy.SelectedChildFeatureLines = AutoGrader.FilterToFeatureLinesWithinStationRange(SelectedFamilyCopy);
                            }
                        } else {
                            foreach (ChildFeatureLineWrapper child in SelectedFamilyCopy.ChildFeatureLines) {
                                if (child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines) {
                                    if (child.SelectedTargetSetting == new Handle(0))
                                    {
                                        child.TargetLines = AutoGrader.RemoveInvalidObjectIdsFromHandles(child.TargetLines);
                                    } else {
                                        child.TargetLines = AutoGrader.GetFeatureLinesFromFilter(child.FilterOptionSettings, Guid.Empty, null);
                                    }
                                } else if (child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline) {
                                    if (child.SelectedTargetSetting == new Handle(0))
                                    {
                                        child.TargetLines = AutoGrader.RemoveInvalidPolylineIdsFromHandles(child.TargetLines);
                                    } else {
                                        child.TargetLines = AutoGrader.GetPolylinesFromFilter(child.FilterOptionSettings, Guid.Empty, null);
                                    }
                                }
                            }
                        }

                        // Snapshot for the cancel path, taken after the child and target refresh
                        // above.
                        ObservableCollection<Handle> oldParentIds = new ObservableCollection<Handle>();
                        foreach (Handle parentId in SelectedFamilyCopy.ParentFeatureLines)
                        {
                            oldParentIds.Add(parentId);
                        }

                        GradingFamilyWrapper modelCopy = MakeFamilyCopy(SelectedFamilyCopy);

                        int index = GradingFamilies.IndexOf(SelectedFamilyCopy);

                        // The Perpendicular dialog receives the deep copy, the Civil document and
                        // the matching surface settings, or null.
                        EditPerpendicularViewModel newGradingViewModel = new EditPerpendicularViewModel(modelCopy, CivilDoc, surfaceSettings);
                        var win = new PerpendicularGradingFamilyWindow(newGradingViewModel);
                        bool? dialogwin = Application.ShowModalWindow(win);
                        Boolean dResult = true;

                        if (dialogwin == dResult)
                        {
                            GradingFamilyWrapper updatedFamily = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(newGradingViewModel.GradingFamily));

                            GradingFamilies.RemoveAt(index);
                            GradingFamilies.Add(updatedFamily);
                            GradingFamilies.Move(GradingFamilies.Count - 1, index);
                            SetDuplicateInvalidFlags(GradingFamilies);
                            SelectedFamily = updatedFamily;
                        }
                        else
                        {
                            SelectedFamily = GradingFamilies[index];
                            SelectedFamily.ParentFeatureLines = oldParentIds;
                        }
                    }
                    #endregion

                    #region Template
                    else if (SelectedFamilyCopy.GradingType == GradingTypeEnum.TemplateInsertion) {
                        // Same default template rules as the parallel branch, with MatchDefault
                        // set to false.
                        if (SelectedFamilyCopy.DefaultChildLineTemplate == null) {
                            CivilDocument civilDoc = CivilApplication.ActiveDocument;
                            string defaultFeatureLineStyle;
                            string defaultFeatureLineLayer = "0";
                            if (UserSettings.Default.FeatureLineStyle != null) {
                                if (AutoGrader.GetAllFeatureLineStyles().Contains(UserSettings.Default.FeatureLineStyle)) {
                                    defaultFeatureLineStyle = UserSettings.Default.FeatureLineStyle;
                                } else {
                                    defaultFeatureLineStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                }
                            } else {
                                defaultFeatureLineStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                            }

                            if (UserSettings.Default.FeatureLineLayer != null) {
                                bool layerExists = false;
                                foreach(string s in AutoGrader.GetAllLayers()) {
                                    if(s == UserSettings.Default.FeatureLineLayer) {
                                        defaultFeatureLineLayer = UserSettings.Default.FeatureLineLayer;
                                        layerExists = true;
                                        break;
                                    }
                                }

                                if (!layerExists) {
                                    defaultFeatureLineLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureGradingLines).LayerName;
                                }
                            } else {
                                defaultFeatureLineLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureGradingLines).LayerName;
                            }

                            string defaultFeatureLineSite;
                            if (UserSettings.Default.FeatureLineSite != null) {
                                if (AutoGrader.GetAllSiteNames().Contains(UserSettings.Default.FeatureLineSite)) {
                                    defaultFeatureLineSite = UserSettings.Default.FeatureLineSite;
                                } else {
                                    defaultFeatureLineSite = "<none>";
                                }
                            } else {
                                defaultFeatureLineSite = "<none>";
                            }

                            ChildFeatureLineWrapper defaultChild = new ChildFeatureLineWrapper(new ChildFeatureLine {
                                GradingChildName = "<Use Parent Name>",
                                MatchDefault = false,
                                Style = defaultFeatureLineStyle,
                                Layer = defaultFeatureLineLayer,
                                Site = defaultFeatureLineSite
                            }, SelectedFamilyCopy);

                            SelectedFamilyCopy.DefaultChildLineTemplate = defaultChild;
                        }

                        // Template station objects are rebuilt before the dialog opens, so the
                        // dialog shows them for the current parent lines. Full passes NaN bounds
                        // and Range passes MinRange and MaxRange.
                        if (SelectedFamilyCopy.SelectedStationingOption == StationingSelectionEnum.Full) {
                            SelectedFamilyCopy.StationOptionSettings.ParentLineStationObjects = SelectedFamilyCopy.StationOptionSettings.ParentLineStationObjects = AutoGrader.CreateEndToEndTemplateSettings(SelectedFamilyCopy.StationOptionSettings, double.NaN, double.NaN);
                        } else if (SelectedFamilyCopy.SelectedStationingOption == StationingSelectionEnum.Range) {
                            SelectedFamilyCopy.StationOptionSettings.ParentLineStationObjects = SelectedFamilyCopy.StationOptionSettings.ParentLineStationObjects = AutoGrader.CreateEndToEndTemplateSettings(SelectedFamilyCopy.StationOptionSettings, SelectedFamilyCopy.MinRange, SelectedFamilyCopy.MaxRange);
                        }

                        // Snapshot of the parent handles, assigned back if the template dialog is
                        // cancelled.
                        ObservableCollection<Handle> oldParentIds = new ObservableCollection<Handle>();
                        foreach (Handle parentId in SelectedFamilyCopy.ParentFeatureLines) {
                            oldParentIds.Add(parentId);
                        }

                        GradingFamilyWrapper modelCopy = MakeFamilyCopy(SelectedFamilyCopy);

                        int index = GradingFamilies.IndexOf(SelectedFamilyCopy);

                        // Once the modal template window is accepted, its view model's
                        // GradingFamily is read back and replaces the listed family.
                        EditTemplateViewModel newGradingViewModel = new EditTemplateViewModel(modelCopy, CivilDoc, surfaceSettings);
                        TemplateGradingFamilyWindow win = new TemplateGradingFamilyWindow(newGradingViewModel);
                        bool? dialogwin = Application.ShowModalWindow(win);
                        Boolean dResult = true;

                        if (dialogwin == dResult) {
                            GradingFamilyWrapper updatedFamily = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(newGradingViewModel.GradingFamily));

                            GradingFamilies.RemoveAt(index);
                            GradingFamilies.Add(updatedFamily);
                            GradingFamilies.Move(GradingFamilies.Count - 1, index);
                            SetDuplicateInvalidFlags(GradingFamilies);
                            SelectedFamily = updatedFamily;
                        } else {
                            SelectedFamily = GradingFamilies[index];
                            SelectedFamily.ParentFeatureLines = oldParentIds;
                        }
                    } 
                    #endregion

                }
            }
            catch (System.Exception ex)
            {
                // Any failure in the refresh or in the dialogs is shown, and the collection is
                // left as it was at that point.
                Common.ShowException(ex, "An Exception Has Occurred While Editing...");
            }
        }

        /// <summary>
        /// The duplicate is a deep clone with " (Copy)" appended to its name and a new Guid. It is
        /// added at the end and selected. Copying "Lot A" gives "Lot A (Copy)"; copying again, with
        /// the copy now selected, gives "Lot A (Copy) (Copy)".
        /// </summary>
        private void CopyFamily(object parameter)
        {
            try
            {
                if (SelectedFamily is object)
                {
                    GradingFamilyWrapper SelectedFamilyCopy = GradingFamilies.Where(family => family == SelectedFamily).FirstOrDefault();
                    // The wrapper's edits are pushed into its model first. MakeFamilyCopy does the
                    // same before cloning the model.
                    GradingFamilyWrapper.UpdateFamilyModel(SelectedFamilyCopy);
                    GradingFamilyWrapper newFamilyCopy = MakeFamilyCopy(SelectedFamilyCopy);
                    newFamilyCopy.FamilyName += " (Copy)";
                    // A new Guid keeps filtered parent lookups, which take the family Guid,
                    // separate from the source family.
                    newFamilyCopy.FamilyGuid = Guid.NewGuid();
                    GradingFamilies.Add(newFamilyCopy);
                    SelectedFamily = newFamilyCopy;
                }
                SetDuplicateInvalidFlags(GradingFamilies);
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred While Copying...");
            }
        }

        /// <summary>
        /// Exports the selected family as indented JSON. The stored surface handles are converted
        /// to surface names so an import can map them to surfaces by name. Parent and selected
        /// child handles are cleared and HasBeenRun is reset before serialization.
        /// </summary>
        private void SaveFamilyToFile(object parameter)
        {
            try
            {
                if (SelectedFamily is object)
                {
                    GradingFamilyWrapper.UpdateFamilyModel(SelectedFamily);
                    GradingFamily currentFamily = SelectedFamily.Model;
                    // Surface handles are only resolved when they are set, for both the family and
                    // each child that has a surface.
                    if (currentFamily.SelectedSurface != default(Handle))
                    {
                        currentFamily.SelectedSurfaceName = AutoGrader.GetSurfaceNameBySurfaceHandle(currentFamily.SelectedSurface);
                    }
                    foreach(ChildFeatureLine child in currentFamily.ChildFeatureLines)
                    {
                        if (child.SelectedSurface != default(Handle))
                        {
                            child.SelectedSurfaceName = AutoGrader.GetSurfaceNameBySurfaceHandle(child.SelectedSurface);
                        }
                    }
                    // The cleared lists, the added surface names and the HasBeenRun reset are
                    // written into the object returned by SelectedFamily.Model before it is
                    // serialized.
                    currentFamily.ParentFeatureLines.Clear();
                    currentFamily.SelectedChildFeatureLines.Clear();
                    currentFamily.HasBeenRun = false;

                    // The default folder is used only when the user setting is non-null. The
                    // filter limits the choice to *.GradingFamily files.
                    var fd = new Microsoft.Win32.SaveFileDialog();
                    if (UserSettings.Default.GradingFamilyDefaultPath != null)
                    {
                        fd.InitialDirectory = UserSettings.Default.GradingFamilyDefaultPath;
                    }
                    fd.DefaultExt = ".GradingFamily";
                    fd.Filter = "JSON Grading Family Files (*.GradingFamily)|*.GradingFamily";
                    // Show save file dialog box
                    bool? result = fd.ShowDialog();

                    // Process save file dialog box results
                    Boolean dResult = true;
                    // The file is written only when the dialog returns true; a cancelled dialog
                    // writes nothing.
                    if (result == dResult)
                    {
                        System.IO.File.WriteAllText(fd.FileName, JsonConvert.SerializeObject(currentFamily, Formatting.Indented));
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred While Saving to File...");
            }
        }

        /// <summary>
        /// Imports a file written either by SaveFamilyToFile, holding one family, or holding a list
        /// of families. The single-family format is tried first. Both attempts swallow their own
        /// exceptions, so an unreadable file adds nothing and shows no message.
        /// </summary>
        private void LoadFamilyFromFile(object parameter)
        {
            try
            {
                var fd = new Microsoft.Win32.OpenFileDialog();
                if (UserSettings.Default.GradingFamilyDefaultPath != null)
                {
                    fd.InitialDirectory = UserSettings.Default.GradingFamilyDefaultPath;
                }
                fd.DefaultExt = ".GradingFamily";
                fd.Filter = "JSON Grading Family Files (*.GradingFamily)|*.GradingFamily";
                bool? result = fd.ShowDialog();

                Boolean dResult = true;
                if (result == dResult)
                {
                    string path = fd.FileName;
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.FileStream file = System.IO.File.OpenRead(path);
                        // A zero-length file throws ArgumentNullException with the path as
                        // parameter name; the outer catch shows it to the user.
                        if (file == null || file.Length == 0)
                        {
                            throw new ArgumentNullException(path);
                        }
                        
                        #region Attempt to import Grading Family saved in a Grading File
                        // Set only if the whole single-family import completes. Any exception in
                        // that block, not only a parse error, leaves it false and moves on to the
                        // list attempt.
                        bool isGradingFamily = false;
                        using (System.IO.StreamReader sr = System.IO.File.OpenText(path))
                        {
                            JsonSerializer s = new JsonSerializer { };
                            try
                            {
                                // Newtonsoft.Json throws when the file holds a JSON array and the
                                // target is a single object, so a list file falls through to the
                                // second attempt.
                                GradingFamily model = (GradingFamily)s.Deserialize(sr, typeof(GradingFamily));
                                // Every imported family gets a new Guid, so it never shares an
                                // identity with the family it was exported from.
                                model.FamilyGuid = Guid.NewGuid();
                                if (!String.IsNullOrEmpty(model.SelectedSurfaceName))
                                {
                                    // Surface names are mapped to surfaces in the current drawing.
                                    // The loop does not stop at the first match, so if several
                                    // surfaces share the name, the last one in AllSurfaces wins;
                                    // with no match, the handle from the file is kept.
                                    foreach (ComboBoxItemSurface s1 in AllSurfaces)
                                    {
                                        if (s1.SurfaceName == model.SelectedSurfaceName)
                                        {
                                            model.SelectedSurface = s1.SurfaceHandle;
                                        }
                                    }
                                }
                                foreach (ChildFeatureLine child in model.ChildFeatureLines)
                                {
                                    if (!String.IsNullOrEmpty(child.SelectedSurfaceName))
                                    {
                                        foreach (ComboBoxItemSurface s1 in AllSurfaces)
                                        {
                                            if (s1.SurfaceName == child.SelectedSurfaceName)
                                            {
                                                child.SelectedSurface = s1.SurfaceHandle;
                                            }
                                        }
                                    }
                                }

                                GradingFamilyWrapper newWrapper = new GradingFamilyWrapper(model);

                                // Same default template rules as in LoadFamilies, including
                                // MatchDefault set to true.
                                if (newWrapper.DefaultChildLineTemplate == null)
                                {
                                    CivilDocument civilDoc = CivilApplication.ActiveDocument;
                                    string defaultFeatureLineStyle;
                                    string defaultFeatureLineLayer = "0";
                                    if (UserSettings.Default.FeatureLineStyle != null) {
                                        if (AutoGrader.GetAllFeatureLineStyles().Contains(UserSettings.Default.FeatureLineStyle)) {
                                            defaultFeatureLineStyle = UserSettings.Default.FeatureLineStyle;
                                        } else {
                                            defaultFeatureLineStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                        }
                                    } else {
                                        defaultFeatureLineStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                    }

                                    if (UserSettings.Default.FeatureLineLayer != null) {
                                        bool layerExists = false;
                                        foreach (string s1 in AutoGrader.GetAllLayers()) {
                                            if (s1 == UserSettings.Default.FeatureLineLayer) {
                                                defaultFeatureLineLayer = UserSettings.Default.FeatureLineLayer;
                                                layerExists = true;
                                                break;
                                            }
                                        }

                                        if (!layerExists) {
                                            defaultFeatureLineLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureGradingLines).LayerName;
                                        }
                                    } else {
                                        defaultFeatureLineLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureGradingLines).LayerName;
                                    }

                                    string defaultFeatureLineSite;
                                    if (UserSettings.Default.FeatureLineSite != null) {
                                        if (AutoGrader.GetAllSiteNames().Contains(UserSettings.Default.FeatureLineSite)) {
                                            defaultFeatureLineSite = UserSettings.Default.FeatureLineSite;
                                        } else {
                                            defaultFeatureLineSite = "<none>";
                                        }
                                    } else {
                                        defaultFeatureLineSite = "<none>";
                                    }

                                    ChildFeatureLineWrapper defaultChild = new ChildFeatureLineWrapper(new ChildFeatureLine {
                                        GradingChildName = "<Use Parent Name>",
                                        MatchDefault = true,
                                        Style = defaultFeatureLineStyle,
                                        Layer = defaultFeatureLineLayer,
                                        Site = defaultFeatureLineSite
                                    }, newWrapper);
                                    newWrapper.DefaultChildLineTemplate = defaultChild;
                                }

                                List<GradingFamilyWrapper> Families = new List<GradingFamilyWrapper>();
                                Families.Add(newWrapper);

                                // Validation needs a list, so the single family is wrapped in one.
                                PopulateAllMenuSettings(Families);

                                // Reads back the same instance that was just validated.
                                newWrapper = Families[0];
                                GradingFamilies.Add(newWrapper);
                                SelectedFamily = newWrapper;

                                isGradingFamily = true;
                            }
                            catch { }
                        }
                        #endregion
                        #region Attempt to import Grading Family saved in a Grading Families File
                        // The list format is tried only when the single-family attempt did not
                        // finish.
                        if (!isGradingFamily)
                        {
                            using (System.IO.StreamReader sr = System.IO.File.OpenText(path))
                            {
                                JsonSerializer s = new JsonSerializer { };
                                try
                                {
                                    // List imports get new Guids and validation, but no default
                                    // child template and no surface-name mapping, and the
                                    // selection does not change.
                                    List<GradingFamily> models = (List<GradingFamily>)s.Deserialize(sr, typeof(List<GradingFamily>));
                                    List<GradingFamilyWrapper> Families = new List<GradingFamilyWrapper>();
                                    foreach (GradingFamily model in models)
                                    {
                                        model.FamilyGuid = Guid.NewGuid();
                                        GradingFamilyWrapper newWrapper = new GradingFamilyWrapper(model);

                                        Families.Add(newWrapper);
                                    }

                                    PopulateAllMenuSettings(Families);

                                    foreach (GradingFamilyWrapper newWrapper in Families)
                                    {
                                        GradingFamilies.Add(newWrapper);
                                    }
                                }
                                catch { }
                            }
                        }
                        #endregion

                        // The stream opened for the length check is closed here, after both
                        // attempts have read the file through their own readers.
                        file.Close();
                    }
                }

                // Imported names may collide with existing ones; those families are flagged rather
                // than renamed.
                SetDuplicateInvalidFlags(GradingFamilies);
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred While Loading from File...");
            }
        }

        /// <summary>
        /// Moving a family changes the order in which RunAllGradingFamilies grades and the index
        /// whose breakline settings OpenBreaklineSettings treats as previous. The first family
        /// cannot move up.
        /// </summary>
        private void MoveUpFamily(object parameter)
        {
            try
            {
                if (SelectedFamily is object && GradingFamilies.IndexOf(SelectedFamily) != 0)
                {
                    GradingFamilies.Move(GradingFamilies.IndexOf(SelectedFamily), GradingFamilies.IndexOf(SelectedFamily) - 1);
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred Moving Family Up...");
            }
        }

        private void MoveDownFamily(object parameter)
        {
            try
            {
                // The last family cannot move down. Move swaps it with the family just below.
                if (SelectedFamily is object && GradingFamilies.IndexOf(SelectedFamily) != GradingFamilies.Count - 1)
                {
                    GradingFamilies.Move(GradingFamilies.IndexOf(SelectedFamily), GradingFamilies.IndexOf(SelectedFamily) + 1);
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred Moving Family Down...");
            }
        }


        /// <summary>
        /// When the dialog returns true, the surface list is reloaded. Each family then raises
        /// "SurfaceList" so that its bound surface choices are read again.
        /// </summary>
        private void OpenCreateSurface(object parameter)
        {
            try
            {
                var win = new CreateSurfaceWindow();
                bool? dialogwin = win.ShowDialog();
                Boolean dResult = true;
                if (dialogwin == dResult)
                {
                    LoadSurfaces();
                    foreach (GradingFamilyWrapper family in GradingFamilies)
                    {
                        family.RaisePropertyChanged("SurfaceList");
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred When Creating a Surface...");
            }
        }

        private void OpenManageSurface(object parameter)
        {
            try
            {
                // The management view model is given this view model's own collection instance.
                var win = new SurfaceManagementWindow(new SurfaceManagementViewModel(SurfaceManagementSettingsCollection));
                bool? dialogwin = win.ShowDialog();
                Boolean dResult = true;
                if (dialogwin == dResult)
                {
                    
                }
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred When Opening Surface Management...");
            }
        }

        /// <summary>
        /// Grades every family in collection order. Families that fail a check are skipped with a
        /// message, while families that grade to their own surface are collected and reported
        /// together in one warning at the end. The parameter is expected to be the MainWindow whose
        /// buttons are disabled during the run.
        /// </summary>
        private void RunAllGradingFamilies(object parameter)
        {
            MainWindow primaryWindow = parameter as MainWindow;
            try
            {
                primaryWindow.btnRunAll.IsEnabled = false;
                primaryWindow.btnClose.IsEnabled = false;

                List<string> errorList = new List<string>();
                foreach (GradingFamilyWrapper gradingFamily in GradingFamilies)
                {
                    // Filtered parents are recomputed from the filter before the parent check, and
                    // other parents are pruned of stale handles.
                    gradingFamily.ParentFeatureLines = gradingFamily.SelectedFilterOption == FilterSelectionEnum.Filtered
                        ? AutoGrader.GetFeatureLinesFromFilter(gradingFamily.FilterOptionSettings, gradingFamily.FamilyGuid, gradingFamily.FamilyName)
                        : AutoGrader.RemoveInvalidObjectIdsFromHandles(gradingFamily.ParentFeatureLines);

                    // An empty parent list skips the family with a message and moves on to the
                    // next one.
                    if (gradingFamily.ParentFeatureLines.Count > 0)
                    {
                        bool runGrading = true;
                        
                        if (gradingFamily.ChildFeatureLines.Count == 0)
                        {
                            runGrading = false;
                            _ = SystemFormsMessageBox.Show("No Child Feature Lines Defined In " + gradingFamily.FamilyName + ".");
                            // The continue skips the family at once, so the checks below do not
                            // run for it.
                            continue;
                        }
                        
                        // Unlike a single run, this tests the stored child selection before any
                        // refresh.
                        if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular && gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting && gradingFamily.SelectedChildFeatureLines.Count == 0)
                        {
                            runGrading = false;
                            _ = SystemFormsMessageBox.Show("No Child Feature Lines Defined In " + gradingFamily.FamilyName + ".");
                        }
                        
                        foreach(ChildFeatureLineWrapper child in gradingFamily.ChildFeatureLines)
                        {
                            if(child.SelectedMethod == MethodSelectionEnum.DistanceToSurface 
                                || child.SelectedMethod == MethodSelectionEnum.SlopeToSurface) {

                                if (child.SelectedSurface == default(Handle))
                                {
                                    runGrading = false;
                                    // A child without a surface shows a message naming the family.
                                    // The break limits it to one message per family.
                                    SystemFormsMessageBox.Show(gradingFamily.FamilyName + " does not have a surface selected on one or more of its child objects, please ensure that all child objects have a surface selected by running this family independently before including it in a batch run.");
                                    break;
                                } else if (child.SelectedSurface == gradingFamily.SelectedSurface) {
                                    runGrading = false;
                                    // Own-surface conflicts are only collected here; they are
                                    // reported together after the loop.
                                    errorList.Add(gradingFamily.FamilyName);
                                    break;
                                }
                            }
                        }

                        if (runGrading)
                        {
                            // Filtered parents are recomputed a second time just before grading.
                            if (gradingFamily.SelectedFilterOption == FilterSelectionEnum.Filtered) {
                                gradingFamily.ParentFeatureLines = AutoGrader.GetFeatureLinesFromFilter(gradingFamily.FilterOptionSettings, gradingFamily.FamilyGuid, gradingFamily.FamilyName);
                            }

                            SurfaceManagementSettingsWrapper surfaceSettings = null;
                            if (gradingFamily.SelectedSurface != default(Handle) && SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == gradingFamily.SelectedSurface))
                            {
                                surfaceSettings = SurfaceManagementSettingsCollection.Where(s => s.SurfaceHandle == gradingFamily.SelectedSurface).FirstOrDefault();
                            }

                            if (gradingFamily.GradingType == GradingTypeEnum.Parallel)
                            {
                                AutoGrader.ExecuteParallelGrading(gradingFamily, surfaceSettings);
                            }
                            else if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                            {
                                // A filtered child selection is recomputed and narrowed to the
                                // station range for both perpendicular modes, not just for grading
                                // existing lines.
                                if (gradingFamily.SelectedPerpChildFilterOption == FilterSelectionEnum.Filtered)
                                {
                                    gradingFamily.SelectedChildFeatureLines = AutoGrader.GetFeatureLinesFromFilter(gradingFamily.PerpChildFilterOptionSettings);
                                    gradingFamily.SelectedChildFeatureLines = AutoGrader.FilterToFeatureLinesWithinStationRange(gradingFamily);
                                }

                                if (gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                                {
                                    // Same before-and-after filter count comparison as in a single
                                    // run.
                                    ObservableCollection<Handle> selChildIds = AutoGrader.GetFeatureLinesFromFilter(gradingFamily.PerpChildFilterOptionSettings);
                                    AutoGrader.ExecutePerpendicularGrading(gradingFamily, surfaceSettings);
                                    ObservableCollection<Handle> selChildIds2 = AutoGrader.GetFeatureLinesFromFilter(gradingFamily.PerpChildFilterOptionSettings);
                                    if (selChildIds.Count != selChildIds2.Count) {
                                        _ = SystemFormsMessageBox.Show("Based on the settings you provided, we were unable to determine the exact feature line to grade towards. Therefore, the whole family was not run. To run this grading family, please return to the filter in the child line section and make sure all feature lines that would fit the filter look at the same parent line.");
                                    }
                                }
                                else
                                {
                                    // The targets of creating children are refreshed by the same
                                    // Handle(0) and Handle(1) rule as in a single run.
                                    foreach(ChildFeatureLineWrapper child in gradingFamily.ChildFeatureLines)
                                    {
                                        if (child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines || child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                        {
                                            if (child.SelectedTargetSetting == new Handle(0))
                                            {
                                                child.TargetLines = AutoGrader.RemoveInvalidObjectIdsFromHandles(child.TargetLines);
                                            }
                                            else if (child.SelectedTargetSetting == new Handle(1))
                                            {
                                                child.TargetLines = child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline
                                                    ? AutoGrader.GetPolylinesFromFilter(child.FilterOptionSettings, Guid.Empty, null)
                                                    : AutoGrader.GetFeatureLinesFromFilter(child.FilterOptionSettings, Guid.Empty, null);
                                            }
                                        }
                                    }
                                    AutoGrader.ExecutePerpendicularGrading(gradingFamily, surfaceSettings);
                                }
                            }
                            // Template
                            else if (gradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                            {
                                // Template station objects are rebuilt from the stationing option,
                                // with NaN bounds for Full and MinRange/MaxRange for Range, before
                                // insertion.
                                if (gradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                                {
                                    gradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CreateEndToEndTemplateSettings(gradingFamily.StationOptionSettings, double.NaN, double.NaN);
                                }
                                else if (gradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                {
                                    gradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CreateEndToEndTemplateSettings(gradingFamily.StationOptionSettings, gradingFamily.MinRange, gradingFamily.MaxRange);
                                }

                                AutoGrader.CreateTemplateInsertions(gradingFamily, surfaceSettings);
                            }
                        }
                    }
                    else
                    {
                        _ = SystemFormsMessageBox.Show(gradingFamily.FamilyName + " did not have any parent feature lines defined, so it was skipped.");
                    }
                }

                // Builds a comma-separated list of family names; for example, ["East Pad", "Pond"]
                // becomes "East Pad, Pond", shown in one warning.
                if (errorList.Count > 0)
                {
                    string errors = "";
                    for (int i = 0; i < errorList.Count; i++)
                    {
                        string error = errorList[i];
                        if (i == 0)
                        {
                            errors = error;
                        }
                        else
                        {
                            errors = errors + ", " + error;
                        }
                    }
                    _ = SystemFormsMessageBox.Show("Surface is assigned to own child line in the following Family(s): " + errors, "Warning for Grading Families");
                }
                // Re-enabled after the loop. The catch below re-enables them too when a family
                // throws, and in that case the remaining families are not run.
                primaryWindow.btnRunAll.IsEnabled = true;
                primaryWindow.btnClose.IsEnabled = true;
            }
            catch (System.Exception ex)
            {
                Common.ShowException(ex, "An Exception Has Occurred While Running All...");
                primaryWindow.btnRunAll.IsEnabled = true;
                primaryWindow.btnClose.IsEnabled = true;
            }
        }

        /// <summary>
        /// Keeps SurfaceManagementSettingsCollection in step with the surfaces the families use.
        /// Each surface name in use gets one entry, and entries for names no family uses are
        /// removed. Existing entries are matched by name, so their settings survive.
        /// </summary>
        public void UpdateSurfaceManagement()
        {
            Dictionary<string, Handle> surfacesDict = new Dictionary<string, Handle>();
            foreach (GradingFamilyWrapper family in GradingFamilies)
            {
                // Families without a surface are skipped. When several families share a surface
                // name, the first family's handle is kept.
                if (family.SelectedSurface != default(Handle))
                {
                    string name = AutoGrader.GetSurfaceNameBySurfaceHandle(family.SelectedSurface);
                    if (!surfacesDict.Keys.Contains(name))
                    {
                        surfacesDict.Add(name, family.SelectedSurface);
                    } 
                }
            }

            // Keys and Values of an unmodified Dictionary enumerate in matching order, so
            // ElementAt(i) on each gives a key and its own value.
            for (int i = 0; i < surfacesDict.Count; i++)
            {
                string surfaceName = surfacesDict.Keys.ElementAt(i);

                if (!SurfaceManagementSettingsCollection.Any(s => s.SurfaceName == surfaceName))
                {
                    Handle surfaceHandle = surfacesDict.Values.ElementAt(i);

                    // A blank boundary layer user setting is overwritten with "0" in memory, and
                    // every new entry takes its layer from that setting.
                    if (string.IsNullOrWhiteSpace(UserSettings.Default.BoundaryLineLayer))
                    {
                        UserSettings.Default.BoundaryLineLayer = "0";
                    }

                    SurfaceManagementSettingsWrapper wrapper = new SurfaceManagementSettingsWrapper(new SurfaceManagementSettings
                    {
                        SurfaceName = surfaceName,
                        SurfaceHandle = surfaceHandle,
                        SelectedBoundaryMethod = SurfaceBoundaryCreationEnum.DontCreate,
                        LayerName = UserSettings.Default.BoundaryLineLayer
                    });

                    SurfaceManagementSettingsCollection.Add(wrapper);
                }
            }

            // The loop runs backwards so that removing an entry does not skip the next one. For
            // example, with settings for "EG" and "Pond" and only "EG" in use, "Pond" is removed.
            for (int i = SurfaceManagementSettingsCollection.Count - 1; i >= 0; i--)
            {
                SurfaceManagementSettingsWrapper wrapper = SurfaceManagementSettingsCollection[i];
                if (!surfacesDict.Keys.Contains(wrapper.SurfaceName))
                {
                    SurfaceManagementSettingsCollection.Remove(wrapper);
                }
            }
        }

        /// <summary>
        /// Only families whose default template has MatchDefault set pick up the current user
        /// style, layer and site. The values are copied without checking them against the drawing,
        /// and each child then refreshes its own match-default formats.
        /// </summary>
        public void UpdateMatchDefaultFamilyFormatting()
        {
            foreach (GradingFamilyWrapper family in GradingFamilies)
            {
                if (family.DefaultChildLineTemplate != null && family.DefaultChildLineTemplate.MatchDefault)
                {
                    family.DefaultChildLineTemplate.Style = UserSettings.Default.FeatureLineStyle;
                    family.DefaultChildLineTemplate.Layer = UserSettings.Default.FeatureLineLayer;
                    family.DefaultChildLineTemplate.Site = UserSettings.Default.FeatureLineSite;
                    if (family.ChildFeatureLines != null && family.ChildFeatureLines.Count > 0)
                    {
                        foreach (ChildFeatureLineWrapper child in family.ChildFeatureLines)
                        {
                            child.UpdateAllMatchDefaultFormats();
                        }
                    }
                }
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// The model is synced from the wrapper first, so the clone includes unsaved edits.
        /// DeepClone is called on an empty model with the source as argument, and its return value
        /// becomes the new wrapper's model.
        /// </summary>
        private GradingFamilyWrapper MakeFamilyCopy(GradingFamilyWrapper family) {

            GradingFamilyWrapper.UpdateFamilyModel(family);
            GradingFamily copyModel = new GradingFamily();
            return new GradingFamilyWrapper(copyModel.DeepClone(family.Model));
        }

        private void PopulateAllMenuSettings(List<GradingFamilyWrapper> families)
        {
            List<string> styles = AutoGrader.GetAllFeatureLineStyles();
            styles.Sort();
            List<string> layers = AutoGrader.GetAllLayers();
            layers.Sort();
            layers.Insert(0, "<Match Parent>");
            layers.Insert(1, "0");
            List<string> sites = AutoGrader.GetAllSiteNames();
            sites.Sort();
            sites.Insert(0, "<none>");
            ObservableCollection<ComboBoxItemSurface> surfaces = AutoGrader.GetAllValidTinSurfaces();

            foreach (GradingFamilyWrapper family in families)
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                // A family surface survives only if its handle opens and the surface name is one
                // of the valid TIN surfaces. Any failure is swallowed and counts as missing,
                // including a handle that does not resolve or an object that is not a TinSurface,
                // where the as-cast gives null. A missing surface is cleared to the default
                // handle.
                if (family.SelectedSurface != default(Handle))
                {
                    bool surfaceExists = false;
                    try
                    {
                        // The false argument tells GetObjectId not to create an id for an unknown
                        // handle.
                        ObjectId surfaceId = db.GetObjectId(false, family.SelectedSurface, 0);
                        using (Transaction tr = db.TransactionManager.StartOpenCloseTransaction())
                        using (TinSurface surface = tr.GetObject(surfaceId, OpenMode.ForRead) as TinSurface)
                        {
                            foreach (ComboBoxItemSurface item in surfaces)
                            {
                                if (surface.Name == item.SurfaceName)
                                {
                                    surfaceExists = true;
                                    break;
                                }
                            }
                        }
                    }
                    catch { }

                    if (!surfaceExists)
                    {
                        family.SelectedSurface = default(Handle);
                    }
                }

                if (family.DefaultChildLineTemplate != null)
                {
                    ValidateChildLineSettings(family.DefaultChildLineTemplate, surfaces, styles, layers, sites);
                }
                // Every child is checked against the same lists. Connecting lines are checked only
                // for perpendicular families.
                foreach (ChildFeatureLineWrapper child in family.ChildFeatureLines)
                {
                    ValidateChildLineSettings(child, surfaces, styles, layers, sites);
                }
                if (family.GradingType == GradingTypeEnum.Perpendicular)
                {
                    foreach (ChildFeatureLineWrapper child in family.ParallelConnectingLines)
                    {
                        ValidateChildLineSettings(child, surfaces, styles, layers, sites);
                    }
                }
            }
        }

        /// <summary>
        /// Resets any child setting not found in the given lists. An unknown surface becomes the
        /// default handle. An unknown style, layer or site becomes the user's setting if the list
        /// has it, otherwise the first list entry.
        /// </summary>
        private void ValidateChildLineSettings(ChildFeatureLineWrapper child, ObservableCollection<ComboBoxItemSurface> surfaces, List<string> styles, List<string> layers, List<string> sites)
        {
            bool surfaceExists = false;
            foreach (ComboBoxItemSurface surface in surfaces)
            {
                if (child.SelectedSurface == surface.SurfaceHandle)
                {
                    surfaceExists = true;
                    break;
                }
            }
            if (!surfaceExists)
            {
                // The surface is checked by handle here, while family surfaces are checked by
                // name.
                child.SelectedSurface = default(Handle);
            }

            if (!styles.Contains(child.Style))
            {
                if (styles.Contains(UserSettings.Default.FeatureLineStyle))
                {
                    child.Style = UserSettings.Default.FeatureLineStyle;
                }
                else if (styles.Count > 0)
                {
                    // With an empty style list, an unknown style is left as it is.
                    child.Style = styles[0];
                }
            }

            if (!layers.Contains(child.Layer))
            {
                if (layers.Contains(UserSettings.Default.FeatureLineLayer))
                {
                    child.Layer = UserSettings.Default.FeatureLineLayer;
                }
                else
                {
                    // For layers the first entry is "<Match Parent>", so an unknown layer with no
                    // usable user layer becomes "<Match Parent>".
                    child.Layer = layers[0];
                }
            }

            if (!sites.Contains(child.Site))
            {
                if (sites.Contains(UserSettings.Default.FeatureLineSite))
                {
                    child.Site = UserSettings.Default.FeatureLineSite;
                }
                else
                {
                    child.Site = sites[0];
                }
            }
        }

        /// <summary>
        /// Recomputes two error keys on every family. FamilyName is flagged when another family
        /// shares the exact name, for example names A, B, A flag the first and third families.
        /// SurfaceList is flagged once per child that grades to the family's own surface.
        /// </summary>
        private void SetDuplicateInvalidFlags(ObservableCollection<GradingFamilyWrapper> families)
        {
            foreach (GradingFamilyWrapper family in families)
            {
                family.ClearErrors("FamilyName");
                int index = families.IndexOf(family);
                foreach (GradingFamilyWrapper other in families)
                {
                    if (family.FamilyName == other.FamilyName)
                    {
                        // Positions are compared rather than names alone, so a family does not
                        // count as its own duplicate. The break adds the error only once per
                        // family.
                        int otherIndex = families.IndexOf(other);
                        if (index != otherIndex)
                        {
                            family.AddError("FamilyName", "A grading family with this name already exists.");
                            break;
                        }
                    }
                }

                family.ClearErrors("SurfaceList");
                if (family.ChildFeatureLines != null && family.ChildFeatureLines.Count > 0)
                {
                    foreach (ChildFeatureLineWrapper child in family.ChildFeatureLines)
                    {
                        if (child.SelectedMethod == MethodSelectionEnum.DistanceToSurface || child.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                        {
                            // A child with no surface and a family with no surface both hold the
                            // default handle, so that pair also counts as grading to its own
                            // surface.
                            if (child.SelectedSurface == family.SelectedSurface)
                            {
                                family.AddError("SurfaceList", "A child line cannot grade to the surface of its own family.");
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
