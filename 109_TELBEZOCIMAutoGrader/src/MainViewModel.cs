/*
 * Drives the main window of a Civil 3D grading add-in. It keeps grading families and
 * surface-management settings in observable collections, loads and saves them through data
 * providers, and runs each family's grading through AutoGrader. Before any run, edit or load, each
 * family's stored filter models are refreshed against the current drawing, and its parent, child
 * and target handle lists are rebuilt from the manual and filter-selected handles. GradingType
 * (Parallel, Perpendicular or TemplateInsertion) decides which filters are refreshed, which checks
 * apply and which AutoGrader run method is called. Edits work on a deep copy shown in a modal
 * window; an accepted copy replaces the original at the same index. After the list changes,
 * UpdateGradingFamilies recomputes duplicate-name and same-surface errors and
 * UpdateSurfaceManagement keeps one settings entry per surface in use.
 */
#region Dependencies

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.Properties;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Licensing;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;

#endregion

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// View model for the main window. It inherits property-change raising, licensing, analytics
    /// start-up and help from CivilMainViewModelBase. It holds the shared state every handler below
    /// reads and replaces: GradingFamilies, SelectedFamily, SurfaceManagementSettingsCollection,
    /// AllSurfaces and CivilDoc. OnInitialize is meant to run before anything else, because it
    /// throws when no license is acquired.
    /// </summary>
    public class MainViewModel : CivilMainViewModelBase
    {
        #region Constructors


        #endregion

        #region Commands

        /// <summary>
        /// Backing fields for the window's commands, each exposed by a plain get/set property
        /// below. Those setters raise no change notification, so a command assigned after the view
        /// has bound to the property is not picked up by that binding.
        /// </summary>
        private ICommand runGradingFamilyCommand;
        private ICommand openBreaklineSettingsCommand;
        private ICommand addFamilyCommand;
        private ICommand removeFamilyCommand;
        private ICommand openEditFamilyCommand;
        private ICommand copyFamilyCommand;
        private ICommand saveFamilyToFileCommand;
        private ICommand loadFamilyFromFileCommand;
        private ICommand moveUpFamilyCommand;
        private ICommand moveDownFamilyCommand;
        private ICommand openCreateSurfaceCommand;
        private ICommand openManageSurfaceCommand;
        private ICommand runAllGradingFamiliesCommand;

        /// <summary>
        /// Command slot for grading one family. Like every command property here, it only stores
        /// and returns whatever ICommand it is given; the behaviour comes entirely from the object
        /// assigned to it.
        /// </summary>
        public ICommand RunGradingFamilyCommand
        {
            get => runGradingFamilyCommand;
            set => runGradingFamilyCommand = value;
        }

        public ICommand OpenBreaklineSettingsCommand
        {
            get => openBreaklineSettingsCommand;
            set => openBreaklineSettingsCommand = value;
        }

        public ICommand AddFamilyCommand
        {
            get => addFamilyCommand;
            set => addFamilyCommand = value;
        }

        public ICommand RemoveFamilyCommand
        {
            get => removeFamilyCommand;
            set => removeFamilyCommand = value;
        }

        public ICommand OpenEditFamilyCommand
        {
            get => openEditFamilyCommand;
            set => openEditFamilyCommand = value;
        }

        public ICommand CopyFamilyCommand
        {
            get => copyFamilyCommand;
            set => copyFamilyCommand = value;
        }

        public ICommand SaveFamilyToFileCommand
        {
            get => saveFamilyToFileCommand;
            set => saveFamilyToFileCommand = value;
        }

        public ICommand LoadFamilyFromFileCommand
        {
            get => loadFamilyFromFileCommand;
            set => loadFamilyFromFileCommand = value;

        }

        public ICommand MoveUpFamilyCommand
        {
            get => moveUpFamilyCommand;
            set => moveUpFamilyCommand = value;
        }

        public ICommand MoveDownFamilyCommand
        {
            get => moveDownFamilyCommand;
            set => moveDownFamilyCommand = value;
        }

        public ICommand OpenCreateSurfaceCommand
        {
            get => openCreateSurfaceCommand;
            set => openCreateSurfaceCommand = value;
        }

        public ICommand OpenManageSurfaceCommand
        {
            get => openManageSurfaceCommand;
            set => openManageSurfaceCommand = value;
        }

        /// <summary>
        /// Command slot for the batch run. Set it like the others, before the view binds, because
        /// its setter raises no change notification.
        /// </summary>
        public ICommand RunAllGradingFamiliesCommand
        {
            get => runAllGradingFamiliesCommand;
            set => runAllGradingFamiliesCommand = value;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Store for grading families. LoadFamilies reads from it with GetStoredFamilies, where a
        /// null result is reported as a load error, and SaveFamilies hands it the complete list of
        /// converted models.
        /// </summary>
        private readonly FamilyDataProvider familyDataProvider;
       
        /// <summary>
        /// Store for surface-management settings. LoadSurfaceManagementSettings reads every stored
        /// entry from it, and SaveSurfaceManagementSettings writes the whole collection back in one
        /// call.
        /// </summary>
        private readonly SurfaceManagementDataProvider surfaceManagementDataProvider;

        private CivilDocument civilDoc;
        /// <summary>
        /// Drawing handed to every edit view model and read by UpdateFilterSettings for its feature
        /// line styles. Unlike SelectedFamily, the setter has no equality check, so every
        /// assignment raises change notification, even when the same document is assigned again.
        /// </summary>
        public CivilDocument CivilDoc
        {
            get => civilDoc;
            set
            {
                civilDoc = value;
                RaisePropertyChanged(nameof(CivilDoc));  
            }
        }

        private GradingFamilyWrapper selectedFamily;

        /// <summary>
        /// Family that the run, edit, copy, save, breakline, move and remove handlers act on.
        /// Notification fires only when the reference changes. The edit and breakline paths
        /// therefore assign a newly built wrapper here, and that is what lets bound views see the
        /// replaced family.
        /// </summary>
        public GradingFamilyWrapper SelectedFamily
        {
            get => selectedFamily;
            set
            {
                if (selectedFamily != value)
                {
                    selectedFamily = value;
                    RaisePropertyChanged(nameof(SelectedFamily));   
                }
            }
        }

        /// <summary>
        /// Computed on every read. The SelectedFamily setter raises no change notification for this
        /// name, so a binding to it is not refreshed when the selection changes.
        /// </summary>
        public bool IsFamilySelected => SelectedFamily != null;

        private ObservableCollection<GradingFamilyWrapper> gradingFamilies;

        /// <summary>
        /// Ordered list of families, and the order matters: OpenBreaklineSettings pairs each family
        /// with the one before it, and the move commands reorder the list. LoadFamilies calls Clear
        /// on it, so the collection must already be assigned before that call.
        /// </summary>
        public ObservableCollection<GradingFamilyWrapper> GradingFamilies
        {
            get => gradingFamilies;
            set
            {
                gradingFamilies = value;
                RaisePropertyChanged(nameof(GradingFamilies));  
            }
        }

        private ObservableCollection<SurfaceManagementSettingsWrapper> surfaceManagementSettingsCollection;
        /// <summary>
        /// One settings wrapper per surface used by a family, matched by SurfaceName in
        /// UpdateSurfaceManagement and by SurfaceHandle in the run and edit paths.
        /// LoadSurfaceManagementSettings appends to it, so it must be non-null beforehand.
        /// </summary>
        public ObservableCollection<SurfaceManagementSettingsWrapper> SurfaceManagementSettingsCollection
        {
            get => surfaceManagementSettingsCollection;
            set
            {
                surfaceManagementSettingsCollection = value;
                RaisePropertyChanged(nameof(SurfaceManagementSettingsCollection));  
            }
        }

        private ObservableCollection<ComboBoxItemSurface> allSurfaces;
        /// <summary>
        /// Surfaces found in the drawing, sorted by name in LoadSurfaces. LoadFamilyFromFile
        /// matches saved surface names against this list to recover handles, so it should be filled
        /// before a file is imported.
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get => allSurfaces;
            set
            {
                allSurfaces = value;
                RaisePropertyChanged(nameof(AllSurfaces));  
            }
        }

        #endregion

        #region OnInitialize

        /// <summary>
        /// Licensing runs first, so a missing license throws LicenseNotFoundException out of this
        /// method before any analytics session is started. Failures during analytics start-up are
        /// swallowed inside InitialiseAnalytics and never reach the caller.
        /// </summary>
        internal void OnInitialize()
        {
            InitializeLicensing();
            InitialiseAnalytics();
        }

        /// <summary>
        /// Collects descriptions of the tool, the product, the host application and the signed-in
        /// user, then starts an analytics session with them. The installed product version is read
        /// once from the add-in directory and used for both the tool record and the product record.
        /// </summary>
        private void InitialiseAnalytics()
        {
            string telbezoToolVersion =
                ProductInformation.GetInstalledTELBEZOProductVersion(this.AddIn.Environment.AddInAssemblyDirectory);

            TelbezoAppInfo telbezoAppInfo =
                new TelbezoAppInfo(this.AddIn.Environment.ToolId, this.AddIn.Environment.ApplicationDisplayName,
                    telbezoToolVersion);

            TelbezoProductInfo telbezoProductInfo =
                new TelbezoProductInfo(this.AddIn.Environment.ProductData.Id, this.AddIn.Environment.ProductData.Name,
                    telbezoToolVersion);

            AutodeskAppInfo autodeskAppInfo = new AutodeskAppInfo(this.AddIn.AutodeskEnvironment.VersionNumber,
                this.AddIn.AutodeskEnvironment.SubVersionNumber, this.AddIn.AutodeskEnvironment.VersionBuild,
                this.AddIn.AutodeskEnvironment.Language);

            // If looking up the signed-in user throws for any reason, the user record is left null
            // and the session start is still attempted with the other three records.
            TelbezoUserInfo telbezoUserInfo;
            try
            {
                // The user lookup uses this assembly's GUID and the Production authentication
                // environment. The organization id and name, plus the user's id, email and display
                // name, are copied into the analytics records.
                Authentication.Shared.Models.User user =
                    new AddInAuthentication(Common.GetAddInAssemblyGuid(),
                        Authentication.Shared.AuthenticationEnvironment.Production).GetSignedInUser();
                TelbezoOrganizationInfo telbezoOrgInfo = new TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
                telbezoUserInfo = new TelbezoUserInfo(user.Id, user.Email, user.DisplayName, telbezoOrgInfo);
            }
            catch
            {
                telbezoUserInfo = null;
            }
            try
            {
                StartAnalyticsSession(telbezoAppInfo, telbezoProductInfo, autodeskAppInfo, telbezoUserInfo);
            }
            catch
            {
                //Intentionally empty since we do not want tool analytics startup failures to affect our tool performance
            }
        }

        /// <summary>
        /// Builds the licensing request from the host language, build and version, the executing
        /// assembly, the window handle, the add-in directory and the tool id, then passes it to the
        /// base class.
        /// </summary>
        private void InitializeLicensing()
        {
            InitializeLicensingRequest licensingRequest =
                new InitializeLicensingRequest(this.AddIn.AutodeskEnvironment.Language,
                    this.AddIn.AutodeskEnvironment.VersionBuild, this.AddIn.AutodeskEnvironment.VersionNumber,
                    Assembly.GetExecutingAssembly(), this.WindowHandle, this.AddIn.Environment.AddInAssemblyDirectory,
                    this.AddIn.Environment.ToolId, true, true, true);

            // Any result whose LicenseAcquired is false ends initialization with
            // LicenseNotFoundException. The exception propagates out of OnInitialize, so analytics
            // never starts for an unlicensed session.
            if (!base.InitializeLicensing(licensingRequest).LicenseAcquired)
            {
                throw new LicenseNotFoundException();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Repairs four saved defaults in UserSettings.Default: feature line style, feature line
        /// layer, feature line site and boundary line layer. A value that is null, or missing from
        /// the drawing's current list, is replaced; a value that is present is kept. The style
        /// falls back to defaultStyle, both layers to the Feature object layer, and the site to the
        /// literal Sites.
        /// </summary>
        private void UpdateFilterSettings()
        {
            Autodesk.Civil.ApplicationServices.CivilDocument currentCivilDoc = CivilApplication.ActiveDocument;

            // Name lists are read from the drawing once and reused by the membership checks below.
            List<string> FLStyleList = AutoGrader.GetFeatureLineStyleNameList();
            List<string> layerList = AutoGrader.GetLayerNameList();
            List<string> siteList = AutoGrader.GetSiteObjectNameList();

            string defaultStyle = "";
            // Despite its name, defaultLayer holds the feature line style name from the drawing's
            // grading settings; it is only compared against style names in the loop below.
            string defaultLayer = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
            string defaultSite = "Sites";


            // defaultStyle is set only when a feature line style in the drawing has exactly that
            // name. It keeps its initial value when no style matches, and the repair below can
            // then write that initial value into the user setting.
            foreach (ObjectId styleId in this.CivilDoc.Styles.FeatureLineStyles)
            {
                // Each style is opened for read through its ObjectId and disposed by the using
                // block as soon as its name has been compared.
                using (FeatureLineStyle currentFLStyle = styleId.GetObject(OpenMode.ForRead) as FeatureLineStyle)
                {
                    if (currentFLStyle.Name == defaultLayer)
                    {
                        defaultStyle = currentFLStyle.Name;
                    }
                }
            }

            // Layer name from the drawing's object layer settings for Feature objects. It is the
            // fallback for both the feature-line layer and the boundary-line layer.
            string objlayer =
                currentCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Feature).LayerName;


            // The same check repeats for each setting: null, or not found in the list, means
            // replace; found means keep. Example: a saved layer C-GRAD that has since been purged
            // from the drawing is replaced by the Feature object layer.
            if (UserSettings.Default.FeatureLineStyle != null)
            {
                if (!FLStyleList.Contains(UserSettings.Default.FeatureLineStyle))
                {
                    UserSettings.Default.FeatureLineStyle = defaultStyle;
                }
            }
            else
            {
                UserSettings.Default.FeatureLineStyle = defaultStyle;
            }

            if (UserSettings.Default.FeatureLineLayer != null)
            {
                if (!layerList.Contains(UserSettings.Default.FeatureLineLayer))
                {
                    UserSettings.Default.FeatureLineLayer = objlayer;
                }
            }
            else
            {
                UserSettings.Default.FeatureLineLayer = objlayer;
            }

            // Sites is a literal fallback and is not checked against siteList before it is
            // written.
            if (UserSettings.Default.FeatureLineSite != null)
            {
                if (!siteList.Contains(UserSettings.Default.FeatureLineSite))
                {
                    UserSettings.Default.FeatureLineSite = defaultSite;
                }
            }
            else
            {
                UserSettings.Default.FeatureLineSite = defaultSite;
            }

            if (UserSettings.Default.BoundaryLineLayer != null)
            {
                if (!layerList.Contains(UserSettings.Default.BoundaryLineLayer))
                {
                    UserSettings.Default.BoundaryLineLayer = objlayer;
                }
            }
            else
            {
                UserSettings.Default.BoundaryLineLayer = objlayer;
            }

        }

        /// <summary>
        /// Rebuilds GradingFamilies from the data provider. Each stored family is wrapped, given a
        /// new Guid if it has the default one, and marked as not run. It gets a default child
        /// template if it has none, and its handle lists are rebuilt against the drawing. The
        /// wrappers are then validated by SortGradingFamilies, added in stored order, and checked
        /// for name and surface conflicts. Returns GradingFamilies itself, or null after a message
        /// box when the provider returns null.
        /// </summary>
        public ObservableCollection<GradingFamilyWrapper> LoadFamilies()
        {
            Autodesk.AutoCAD.DatabaseServices.Database AcadDatabase =
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            // Cleared before the provider is read, so a failed load leaves an empty list rather
            // than the previous families.
            GradingFamilies.Clear();

            List<GradingFamily> loadedFamilies = familyDataProvider.GetStoredFamilies();

            List<GradingFamilyWrapper> familyList = new List<GradingFamilyWrapper>();


            // A null result from the provider stops the load with a message box and a null return;
            // GradingFamilies has already been emptied at this point.
            if (loadedFamilies == null)
            {
                System.Windows.Forms.MessageBox.Show("Error loading families");
                return null;
            }

            foreach (GradingFamily fam in loadedFamilies)
            {
                GradingFamilyWrapper newFamilyWrapper = new GradingFamilyWrapper(fam);
                // A stored family with the default Guid gets a fresh one. The Guid is passed to
                // CheckGuidAssignment with the parent handles below, so it should be distinct for
                // each family.
                if (newFamilyWrapper.FamilyGuid == new Guid())
                {
                    newFamilyWrapper.FamilyGuid = Guid.NewGuid();
                }
                // Run state is never restored from storage. This matters to RemoveFamily, which
                // calls RunParallelGradingFamily for any family whose HasBeenRun is false.
                newFamilyWrapper.HasBeenRun = false;

                // Builds a default child template when the family has none. The style is the saved
                // style if it exists in the drawing, otherwise the grading settings' feature line
                // style. The layer is the saved layer if it exists, otherwise the Feature object
                // layer. The site is the saved site if it exists, otherwise Sites. MatchDefault is
                // true here, so UpdateMatchDefaultFamilyFormatting keeps this template in step
                // with the user settings.
                if(newFamilyWrapper.DefaultChildLineTemplate == null)
                {
                    Autodesk.Civil.ApplicationServices.CivilDocument currentCivilDoc = CivilApplication.ActiveDocument;

                    string Defaultstyle;
                    string defaultLayer = "0";
                    string defaultSite;

                    if (UserSettings.Default.FeatureLineStyle != null)
                    {
                        if (AutoGrader.GetFeatureLineStyleNameList().Contains(UserSettings.Default.FeatureLineStyle))
                        {
                            Defaultstyle = UserSettings.Default.FeatureLineStyle;
                        }
                        else
                        {
                            Defaultstyle = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                        }
                    }
                    else
                    {
                        Defaultstyle = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                    }

                    if (UserSettings.Default.FeatureLineLayer != null)
                    {
                        bool layerFound = false;

                        // A linear scan that has the same effect as Contains: the first equal name
                        // is taken and the loop stops.
                        foreach (string layer in AutoGrader.GetLayerNameList())
                        {
                            if (layer == UserSettings.Default.FeatureLineLayer)
                            {
                                defaultLayer = UserSettings.Default.FeatureLineLayer;
                                layerFound = true;
                                break;
                            }
                        }
                        if (!layerFound)
                        {
                            defaultLayer = currentCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Feature).LayerName;
                        }
                    }
                    else
                    {
                        defaultLayer = currentCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Feature).LayerName;
                    }

                    if (UserSettings.Default.FeatureLineSite != null)
                    {
                        if (AutoGrader.GetSiteObjectNameList().Contains(UserSettings.Default.FeatureLineSite))
                        {
                            defaultSite = UserSettings.Default.FeatureLineSite;
                        }
                        else
                        {
                            defaultSite = "Sites";
                        }
                    }
                    else
                    {
                        defaultSite = "Sites";
                    }

                    // The template is built as a model and wrapped together with its owning family
                    // wrapper. It is only assigned to the family once every fallback above has
                    // been resolved.
                    ChildFeatureLineWrapper defaultChildFeatureLine = new ChildFeatureLineWrapper(
                    new ChildFeatureLine
                    {
                        GradingChildName = "Default Child Line",
                        MatchDefault = true,
                        Style = Defaultstyle,
                        Layer = defaultLayer,
                        Site = defaultSite
                    },
                    newFamilyWrapper);

                    newFamilyWrapper.DefaultChildLineTemplate = defaultChildFeatureLine;

                }

                // UpdateFilterObjects is called on the family's filter model with FeatureLine as
                // the only allowed type. Unlike the run and edit paths, autoUpdateSelected is left
                // at its default here.
                FilterObjectUpdater updater = new FilterObjectUpdater();
                updater.UpdateFilterObjects(newFamilyWrapper.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) });

                // The wrapper is rebuilt from the same model after the update, so the manual and
                // filter-selected lists read next come from the model as it stands after
                // UpdateFilterObjects.
                newFamilyWrapper.FilterSettings = new FilterSettingsWrapper(newFamilyWrapper.FilterSettings.Model);

                // Parent lines are the manually selected handles followed by the filter-selected
                // ones. Concat does not remove duplicates, so a handle found in both lists appears
                // twice.
                ObservableCollection<Handle> featureLines = new ObservableCollection<Handle>(
                    newFamilyWrapper.FilterSettings.ManuallySelectedFeatureLines.
                        Concat(newFamilyWrapper.FilterSettings.FilterSelectedFeatureLines).ToList());

                // CheckGuidAssignment receives the combined handles together with the family's
                // name and Guid before they become ParentFeatureLines. The same pair of calls
                // appears in every run and edit path.
                AutoGrader.CheckGuidAssignment(featureLines, newFamilyWrapper.FamilyName, newFamilyWrapper.FamilyGuid);
                newFamilyWrapper.ParentFeatureLines = featureLines;

                // Perpendicular families either grade existing child lines (GradeExisting) or
                // grade from their parents. The first case refreshes the family's child-line
                // filter for feature lines, polylines, lines and arcs; the other case refreshes
                // each child's own target filter.
                if (newFamilyWrapper.GradingType == GradingTypeEnum.Perpendicular)
                {

                    if (newFamilyWrapper.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                    {
                        updater.UpdateFilterObjects(newFamilyWrapper.PerpChildFilterOptionSettings.Model,
                            new List<Type>()
                                {
                                typeof(FeatureLine),
                                typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                                typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                                typeof(Autodesk.AutoCAD.DatabaseServices.Arc)
                                });
                        newFamilyWrapper.PerpChildFilterOptionSettings =
                            new FilterSettingsWrapper(newFamilyWrapper.PerpChildFilterOptionSettings.Model);

                        // SelectedChildFeatureLines is first filled from the refreshed child
                        // filter and then replaced by RecordSelectedChildLines, which reads the
                        // family. The first assignment therefore has to come before that call.
                        newFamilyWrapper.SelectedChildFeatureLines =
                            new ObservableCollection<Handle>(
                                newFamilyWrapper.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.
                                    Concat(newFamilyWrapper.PerpChildFilterOptionSettings.FilterSelectedFeatureLines)
                                .ToList());

                        newFamilyWrapper.SelectedChildFeatureLines = AutoGrader.RecordSelectedChildLines(newFamilyWrapper);
                    }
                    //Validate Hanldes For each Child
                    else
                    {
                        // Only children that target feature lines or slope to a polyline have a
                        // filter refreshed, each for its single object type; TargetLines is then
                        // rebuilt as manual plus filter-selected handles. Children using any other
                        // method keep their TargetLines unchanged.
                        foreach (ChildFeatureLineWrapper child in newFamilyWrapper.ChildFeatureLines)
                        {
                            if (child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                            {
                                updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) });

                                child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                child.TargetLines = new ObservableCollection<Handle>(
                                    child.FilterSettings.ManuallySelectedFeatureLines.
                                        Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                            }
                            else if (child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                FilterObjectUpdater updater2 = new FilterObjectUpdater();

                                updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) });

                                child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                child.TargetLines = new ObservableCollection<Handle>(
                                    child.FilterSettings.ManuallySelectedFeatureLines.
                                        Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                            }
                        }
                    }
                }
                else if(newFamilyWrapper.GradingType == GradingTypeEnum.TemplateInsertion)
                {
                    // Template families select station objects through a separate filter on
                    // StationOptionSettings, refreshed here for the same four curve types. Only
                    // the wrapper is rebuilt; the station list itself is recomputed when the
                    // family is edited or run.
                    updater.UpdateFilterObjects(newFamilyWrapper.StationOptionSettings.FilterSettings.Model,
                            new List<Type>()
                                {
                                typeof(FeatureLine),
                                typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                                typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                                typeof(Autodesk.AutoCAD.DatabaseServices.Arc)
                                });
                    newFamilyWrapper.StationOptionSettings.FilterSettings =
                        new FilterSettingsWrapper(newFamilyWrapper.StationOptionSettings.FilterSettings.Model);
                }

                // True only when there are two or more parent handles; zero and one both give
                // false. Because duplicates are kept, one line that is both picked and
                // filter-matched counts as two.
                if (newFamilyWrapper.ParentFeatureLines.Count > 1)
                {
                    newFamilyWrapper.HasMultipleParentLines = true;   
                } 
                else
                {
                    newFamilyWrapper.HasMultipleParentLines = false;
                }

                // For every type except Parallel, the per-parent station list is brought in line
                // with the current parents. With no parents it is cleared. When the counts differ,
                // entries whose parent handle is gone are removed and then the parents lacking an
                // entry are collected. When the counts are equal, nothing here changes.
                if(newFamilyWrapper.GradingType != GradingTypeEnum.Parallel)
                {
                    if(newFamilyWrapper.ParentFeatureLines.Count == 0)
                    {
                        newFamilyWrapper.StationOptionSettings.ParentLineStationObjects.Clear();
                    }
                    else if(newFamilyWrapper.ParentFeatureLines.Count != newFamilyWrapper.StationOptionSettings.ParentLineStationObjects.Count)
                    {
                        //remove unneeded handles
                        for(int i = newFamilyWrapper.StationOptionSettings.ParentLineStationObjects.Count - 1; i >= 0; i--)
                        {
                            // The backward index lets Remove drop the current entry without
                            // skipping the next one. Example: entries for A and D with parents A,
                            // B and C; D is removed and A stays.
                            ParentLineStationObject currObj = newFamilyWrapper.StationOptionSettings.ParentLineStationObjects[i];
                            if (!newFamilyWrapper.ParentFeatureLines.Contains(currObj.ParentLineHandle))
                            {
                                newFamilyWrapper.StationOptionSettings.ParentLineStationObjects.Remove(currObj);
                            }
                        }

                        // Continuing that example, B and C have no entry and are collected here.
                        // The collection is then replaced by the result of
                        // CreateParentLineStationsSettings for the family and those missing
                        // handles.
                        ObservableCollection<Handle> missingParentLines = new ObservableCollection<Handle>();

                        foreach(Handle parentLineHandle in newFamilyWrapper.ParentFeatureLines)
                        {
                            ParentLineStationObject matchingObject = newFamilyWrapper.StationOptionSettings.ParentLineStationObjects
                                .Where(p => p.ParentLineHandle == parentLineHandle)
                                .FirstOrDefault();
                            if (matchingObject == null)
                            {
                                missingParentLines.Add(parentLineHandle);
                            }
                        }

                        newFamilyWrapper.StationOptionSettings.ParentLineStationObjects =
                            StationOptionSettingsWrapper.CreateParentLineStationsSettings(newFamilyWrapper, missingParentLines);

                    }

                }

                //In the case of Perp grading - child selection has been changed by the user
                if (newFamilyWrapper.GradingType == GradingTypeEnum.Perpendicular)
                {
                    //Parent stations will not self update when parent line selection changes
                    if (newFamilyWrapper.ParentFeatureLines.Count > 0)
                    {
                        // A single null entry anywhere in the station list causes the whole list
                        // to be regenerated from all parent lines. The loop then breaks, because
                        // the collection it was iterating has just been replaced.
                        foreach (ParentLineStationObject StationSetting in newFamilyWrapper.StationOptionSettings.ParentLineStationObjects)
                        {
                            if (StationSetting == null)
                            {
                                newFamilyWrapper.StationOptionSettings.ParentLineStationObjects =
                                            StationOptionSettingsWrapper.CreateParentLineStationsSettings(newFamilyWrapper,
                                                newFamilyWrapper.ParentFeatureLines);

                                break;
                            }
                        }

                        // Station values are filled only when at least one parent exists, and
                        // always on the list as it stands after any regeneration above.
                        AutoGrader.FillParentLineStationValues(newFamilyWrapper.StationOptionSettings);
                    }

                    //check the existing child handles
                    if (newFamilyWrapper.SelectedChildFeatureLines.Count > 0)
                    {
                        // Existing child handles are passed through CheckExistingChildLines, and
                        // its result replaces the collection. An empty collection is left
                        // untouched.
                        newFamilyWrapper.SelectedChildFeatureLines = AutoGrader.CheckExistingChildLines(newFamilyWrapper.SelectedChildFeatureLines);
                    }

                    //In the case of grading from the parent lines
                    if (newFamilyWrapper.SelectedLinesToGradeOption == LinesToGradeEnum.GradeParent)
                    {
                        // Repeats the per-child target refresh for GradeParent families, using the
                        // same type rules: feature lines for target lines, polylines for
                        // slope-to-polyline.
                        foreach (ChildFeatureLineWrapper child in newFamilyWrapper.ChildFeatureLines)
                        {
                            if (child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                            {
                                FilterObjectUpdater updater2 = new FilterObjectUpdater();
                                updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) });

                                child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                child.TargetLines = new ObservableCollection<Handle>(
                                    child.FilterSettings.ManuallySelectedFeatureLines.
                                        Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                            }
                            else if (child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                FilterObjectUpdater updater2 = new FilterObjectUpdater();

                                updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) });

                                child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                child.TargetLines = new ObservableCollection<Handle>(
                                    child.FilterSettings.ManuallySelectedFeatureLines.
                                        Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                            }
                        }

                    }


                }

                // For template families, each child's TemplateObjects is replaced by whatever
                // GetExistingTemplatesFromList returns for it. A null or empty ChildFeatureLines
                // collection skips this step.
                if (newFamilyWrapper.GradingType == GradingTypeEnum.TemplateInsertion)
                {
                    if (newFamilyWrapper.ChildFeatureLines != null && newFamilyWrapper.ChildFeatureLines.Count > 0)
                    {
                        foreach (ChildFeatureLineWrapper child in newFamilyWrapper.ChildFeatureLines)
                        {
                            child.TemplateObjects = AutoGrader.GetExistingTemplatesFromList(child.TemplateObjects);
                        }
                    }
                }
                

                // Wrappers are collected in a local list first, so SortGradingFamilies can check
                // them before anything is published to the bound collection.
                familyList.Add(newFamilyWrapper);
                
            }

            // SortGradingFamilies does not change the order. It resets surfaces, styles, layers
            // and sites that no longer exist in the drawing, and it runs before the families reach
            // GradingFamilies.
            SortGradingFamilies(familyList);

            foreach (GradingFamilyWrapper gf in familyList)
            {
                GradingFamilies.Add(gf);
            }

            // Run after every family has been added, because each family's duplicate-name check
            // compares it with all the others.
            UpdateGradingFamilies(GradingFamilies);

            return GradingFamilies;

        }

        /// <summary>
        /// Saves every family in current list order. Each wrapper first pushes its edits into its
        /// model, is then converted to a GradingFamily, and the provider receives the whole list at
        /// once. Afterwards the missing surface and missing template handle collections returned by
        /// AutoGrader are cleared.
        /// </summary>
        public void SaveFamilies()
        {
            List<GradingFamily> saveFamilies = new List<GradingFamily>();

            foreach (GradingFamilyWrapper gf in GradingFamilies)
            {
                //Update the model so we are saving the latest data
                GradingFamilyWrapper.UpdateFamilyModel(gf);
                GradingFamily modelFamily = new GradingFamily();

                modelFamily = GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(gf);

                saveFamilies.Add(modelFamily);

            }

            familyDataProvider.SaveFamilies(saveFamilies);


            // Runs only after SaveFamilies on the provider has returned; if that call throws,
            // these collections are not cleared.
            AutoGrader.GetMissingSurfaceHandles().Clear();
            AutoGrader.GetMissingTemplateHandles().Clear();
        }

        /// <summary>
        /// Appends the stored settings to SurfaceManagementSettingsCollection without clearing it
        /// first, so it should run once on an empty collection. A setting with a null layer takes
        /// the user's boundary line layer, or layer 0 when that value is null, empty or whitespace.
        /// </summary>
        public void LoadSurfaceManagementSettings()
        {
            List<SurfaceManagementSettings> surfaceSettings = surfaceManagementDataProvider.GetStoredSurfaceManagementSettings();

            foreach(SurfaceManagementSettings setting in surfaceSettings)
            {
                // Only a null LayerName is replaced; an empty string stored in the setting is kept
                // as it is.
                if(setting.LayerName == null)
                {
                    if(string.IsNullOrWhiteSpace(UserSettings.Default.BoundaryLineLayer))
                    {
                        setting.LayerName = "0";
                    }
                    else
                    {
                        setting.LayerName = UserSettings.Default.BoundaryLineLayer;
                    }
                }

                SurfaceManagementSettingsWrapper wrapper = new SurfaceManagementSettingsWrapper(setting);
                SurfaceManagementSettingsCollection.Add(wrapper);
            }
        }

        /// <summary>
        /// The counterpart of the load method above. Each wrapper's edits are pushed into its model
        /// with UpdateBoundarySettingsModel, converted, and the full list is handed to the provider
        /// in collection order.
        /// </summary>
        public void SaveSurfaceManagementSettings()
        {
            List<SurfaceManagementSettings> surfaceSettings = new List<SurfaceManagementSettings>();

            foreach(SurfaceManagementSettingsWrapper setting in SurfaceManagementSettingsCollection)
            {
                SurfaceManagementSettingsWrapper.UpdateBoundarySettingsModel(setting);

                SurfaceManagementSettings boundarySetting = new SurfaceManagementSettings();
                boundarySetting = SurfaceManagementSettingsWrapper.ConvertFromBoundarySettingsWrapperToModel(setting);
                surfaceSettings.Add(boundarySetting);
            }

            surfaceManagementDataProvider.SaveSurfaceManagementSettings(surfaceSettings);
        }

        /// <summary>
        /// AllSurfaces is assigned twice: first the raw list from the drawing, then a copy ordered
        /// by SurfaceName with the default string comparer. Listeners receive two change
        /// notifications and end up with the sorted collection.
        /// </summary>
        public void LoadSurfaces()
        {
            AllSurfaces = AutoGrader.GetSurfacesFromDoc();

            List<ComboBoxItemSurface> orderedList = AllSurfaces.OrderBy(x => x.SurfaceName).ToList<ComboBoxItemSurface>();


            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>(orderedList);
        }

        #region RunGradingCommand

        /// <summary>
        /// Grades SelectedFamily only. The parameter must be the MainWindow, whose Run All and
        /// Close buttons are disabled during grading and enabled again afterwards, including after
        /// an exception. Steps: refresh the parent and child handles from filters, validate, pick
        /// the surface-management settings for the family's surface, then dispatch on GradingType.
        /// A null SelectedFamily does nothing except re-enable the buttons.
        /// </summary>
        private void RunFamilyCommand(object obj)
        {
            MainWindow window = obj as MainWindow;
            try
            {
                if (SelectedFamily != null)
                {
                    FilterObjectUpdater updater = new FilterObjectUpdater();
                    // Every refresh in this method passes autoUpdateSelected false, except the
                    // GradeParent child refresh just before the perpendicular run, which uses the
                    // default.
                    updater.UpdateFilterObjects(SelectedFamily.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) }, autoUpdateSelected: false);

                    SelectedFamily.FilterSettings = new FilterSettingsWrapper(SelectedFamily.FilterSettings.Model);

                    ObservableCollection<Handle> featureLines = new ObservableCollection<Handle>(
                        SelectedFamily.FilterSettings.ManuallySelectedFeatureLines.
                            Concat(SelectedFamily.FilterSettings.FilterSelectedFeatureLines).ToList());

                    // Parent handles go through the same Guid assignment as in LoadFamilies before
                    // they are stored on the family.
                    AutoGrader.CheckGuidAssignment(featureLines, SelectedFamily.FamilyName, SelectedFamily.FamilyGuid);
                    SelectedFamily.ParentFeatureLines = featureLines;

                    if(SelectedFamily.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if(SelectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            updater.UpdateFilterObjects(SelectedFamily.PerpChildFilterOptionSettings.Model, new List<Type>() {
                            typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc)}, 
                            autoUpdateSelected:false);
                            SelectedFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(SelectedFamily.PerpChildFilterOptionSettings.Model);

                            SelectedFamily.SelectedChildFeatureLines = new ObservableCollection<Handle>(
                                SelectedFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.
                                    Concat(SelectedFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());

                            SelectedFamily.SelectedChildFeatureLines = AutoGrader.RecordSelectedChildLines(SelectedFamily);

                        }
                        //Validate Hanldes For each Child
                        else
                        {
                            foreach (ChildFeatureLineWrapper child in SelectedFamily.ChildFeatureLines)
                            {
                                if (child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                {
                                    updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) }, 
                                        autoUpdateSelected: false);

                                    child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                    child.TargetLines = new ObservableCollection<Handle>(
                                        child.FilterSettings.ManuallySelectedFeatureLines.
                                            Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                                else if (child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                {
                                    FilterObjectUpdater updater2 = new FilterObjectUpdater();

                                    updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) },
                                        autoUpdateSelected: false);

                                    child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                    child.TargetLines = new ObservableCollection<Handle>(
                                        child.FilterSettings.ManuallySelectedFeatureLines.
                                            Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                            }
                        }
                    }
                    else if(SelectedFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        // Template families refresh their station filter for feature lines,
                        // polylines, lines and arcs. Unlike the family filter above, this call
                        // uses the default autoUpdateSelected.
                        updater.UpdateFilterObjects(SelectedFamily.StationOptionSettings.FilterSettings.Model,
                            new List<Type>()
                                {
                                typeof(FeatureLine),
                                typeof(Autodesk.AutoCAD.DatabaseServices.Polyline),
                                typeof(Autodesk.AutoCAD.DatabaseServices.Line),
                                typeof(Autodesk.AutoCAD.DatabaseServices.Arc)
                                });
                        SelectedFamily.StationOptionSettings.FilterSettings =
                            new FilterSettingsWrapper(SelectedFamily.StationOptionSettings.FilterSettings.Model);
                    }

                    // Grading goes ahead only when there is at least one parent line. Otherwise
                    // the user is told, and nothing in this branch runs.
                    if (SelectedFamily.ParentFeatureLines.Count > 0)
                    {
                        // shouldContinue collects every failure, so each check can show its own
                        // message before the run is refused.
                        bool shouldContinue = true;

                        // Every grading type needs at least one child definition. A GradeExisting
                        // perpendicular family also needs at least one child line selected in the
                        // drawing. Both failures show the same message.
                        if (SelectedFamily.ChildFeatureLines.Count == 0)
                        {
                            shouldContinue = false;
                            System.Windows.Forms.MessageBox.Show("At Least One Child Line Must Be Added");
                        }
                        if(SelectedFamily.GradingType == GradingTypeEnum.Perpendicular &&
                            SelectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting &&
                            SelectedFamily.SelectedChildFeatureLines.Count == 0)
                        {
                            shouldContinue = false;
                            System.Windows.Forms.MessageBox.Show("At Least One Child Line Must Be Added");
                        }

                        // Children that grade to a surface must name one, where a default Handle
                        // means none. That surface must also differ from the family's own selected
                        // surface. The first child that fails either check stops the loop.
                        foreach (ChildFeatureLineWrapper child in SelectedFamily.ChildFeatureLines)
                        {
                            if (child.SelectedMethod == MethodSelectionEnum.DistanceToSurface ||
                                child.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                if(child.SelectedSurface == new Handle())
                                {
                                    shouldContinue = false;
                                    System.Windows.Forms.MessageBox.Show("Please Select a Surface for Distance to Surface or Slope to Surface Methods");
                                    break;
                                }

                                if(child.SelectedSurface == SelectedFamily.SelectedSurface)
                                {
                                    shouldContinue = false;
                                    System.Windows.Forms.MessageBox.Show("You cannot use the same surface as the selected grade to surface and the child feature line\nGradingFamily:");
                                    break;
                                }
                            }
                            
                        }



                        // The buttons are disabled only after validation has passed.
                        if (shouldContinue)
                        {
                            window.btnRunAll.IsEnabled = false;
                            window.btnClose.IsEnabled = false;

                            SurfaceManagementSettingsWrapper surfaceManagementSettings = null;

                            // Surface-management settings are looked up by the family's surface
                            // handle. They stay null when the family has no surface or no entry
                            // exists, and that null is passed on to the run methods.
                            if (SelectedFamily.SelectedSurface != new Handle() &&
                                SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == SelectedFamily.SelectedSurface))
                            {
                                surfaceManagementSettings = SurfaceManagementSettingsCollection
                                    .Where(s => s.SurfaceHandle == SelectedFamily.SelectedSurface)
                                    .FirstOrDefault();
                            }

                            // Parallel families run directly, with no further refresh of child
                            // filters or stations.
                            if (SelectedFamily.GradingType == GradingTypeEnum.Parallel)
                            {
                                AutoGrader.RunParallelGradingFamily(SelectedFamily, surfaceManagementSettings);
                            }
                            else if (SelectedFamily.GradingType == GradingTypeEnum.Perpendicular)
                            {
                                // Just before a perpendicular run, the family's child-line filter
                                // is refreshed again, even for GradeParent, and
                                // RecordSelectedChildLines rebuilds the selection from it.
                                updater.UpdateFilterObjects(SelectedFamily.PerpChildFilterOptionSettings.Model, new List<Type>() {
                            typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc)}, autoUpdateSelected: false);
                                SelectedFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(SelectedFamily.PerpChildFilterOptionSettings.Model);


                                ObservableCollection<Handle> perpChildLines = new ObservableCollection<Handle>(
                                    SelectedFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.
                                        Concat(SelectedFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                                    SelectedFamily.SelectedChildFeatureLines = perpChildLines;

                                SelectedFamily.SelectedChildFeatureLines = AutoGrader.RecordSelectedChildLines(SelectedFamily);

                                // For GradeExisting, the child filter is read again after the run
                                // and its count compared with the count taken before.
                                // firstChildLines points to the pre-run collection. If the counts
                                // differ, the user is warned that station settings may not reflect
                                // the new child lines; the post-run list is kept as the selection
                                // either way.
                                if (SelectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                                {
                                    ObservableCollection<Handle> firstChildLines = perpChildLines;

                                    AutoGrader.RunPerpendicularGradingFamily(SelectedFamily, surfaceManagementSettings);

                                    updater.UpdateFilterObjects(SelectedFamily.PerpChildFilterOptionSettings.Model, new List<Type>() {
                                    typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc)}, autoUpdateSelected: false);
                                    SelectedFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(SelectedFamily.PerpChildFilterOptionSettings.Model);

                                    ObservableCollection<Handle> secondChildLines = new ObservableCollection<Handle>(
                                        SelectedFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.
                                            Concat(SelectedFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                                        SelectedFamily.SelectedChildFeatureLines = secondChildLines;

                                    if (firstChildLines.Count != secondChildLines.Count)
                                    {
                                        System.Windows.Forms.MessageBox.Show("Child Line Filter Selection is not allowing shared template.\nStation Settings may not be updated to reflect new child lines");
                                    }
                                }
                                else
                                {
                                    // In Range mode, when MinRange is below MaxRange, station
                                    // values outside the closed range are removed before grading.
                                    // The backward walk means a removal never skips an entry.
                                    // Example: MinRange 10 and MaxRange 50 with values 0, 20 and
                                    // 60 leaves only 20, while values exactly 10 or 50 are kept.
                                    if (SelectedFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Range)
                                    {
                                        foreach (ParentLineStationObject station in
                                            SelectedFamily.StationOptionSettings.ParentLineStationObjects)
                                        {
                                            if (SelectedFamily.MinRange < SelectedFamily.MaxRange)
                                            {
                                                for (int i = station.StationValues.Count - 1; i >= 0; i--)
                                                {
                                                    double value = station.StationValues[i];
                                                    if (value < SelectedFamily.MinRange ||
                                                        value > SelectedFamily.MaxRange)
                                                    {
                                                        station.StationValues.Remove(value);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                for (int i = station.StationValues.Count - 1; i >= 0; i--)
                                                {
                                                    double value = station.StationValues[i];
                                                    if (value < SelectedFamily.MinRange &&
                                                        value > SelectedFamily.MaxRange)
                                                    {
                                                        station.StationValues.Remove(value);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Child target lines are rebuilt right before the run, so
                                    // grading sees the drawing's current targets.
                                    foreach (ChildFeatureLineWrapper child in SelectedFamily.ChildFeatureLines)
                                    {
                                        if (child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                        {
                                            FilterObjectUpdater updater2 = new FilterObjectUpdater();
                                            updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) });

                                            child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                            child.TargetLines = new ObservableCollection<Handle>(
                                                child.FilterSettings.ManuallySelectedFeatureLines.
                                                    Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                                        }
                                        else if (child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                        {
                                            FilterObjectUpdater updater2 = new FilterObjectUpdater();

                                            updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) });

                                            child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                            child.TargetLines = new ObservableCollection<Handle>(
                                                child.FilterSettings.ManuallySelectedFeatureLines.
                                                    Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                                        }
                                    }

                                    // Pushes the trimmed stations and the refreshed targets into
                                    // the model before RunPerpendicularGradingFamily. The
                                    // GradeExisting branch above calls the run without this step.
                                    GradingFamilyWrapper.UpdateFamilyModel(SelectedFamily);

                                    AutoGrader.RunPerpendicularGradingFamily(SelectedFamily, surfaceManagementSettings);
                                }
                            }
                            else if (SelectedFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                            {

                                // Template runs recompute the station objects first. Full passes
                                // NaN for both limits. Range passes MinRange and MaxRange, then
                                // trims the returned values in the same way as the perpendicular
                                // path. Any other stationing option keeps the existing station
                                // list.
                                if (SelectedFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Full)
                                {
                                    SelectedFamily.StationOptionSettings.ParentLineStationObjects =
                                        AutoGrader.GetTemplateStationsForGroup(SelectedFamily.StationOptionSettings, double.NaN, double.NaN);
                                }
                                else if (SelectedFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Range)
                                {
                                    SelectedFamily.StationOptionSettings.ParentLineStationObjects =
                                        AutoGrader.GetTemplateStationsForGroup(SelectedFamily.StationOptionSettings, SelectedFamily.MinRange, SelectedFamily.MaxRange);

                                    //make sure all index are updated in range
                                    foreach(ParentLineStationObject station in SelectedFamily.StationOptionSettings.ParentLineStationObjects)
                                    {
                                        if(SelectedFamily.MinRange < SelectedFamily.MaxRange)
                                        {
                                            for(int i = station.StationValues.Count - 1; i>= 0; i--)
                                            {
                                                double value = station.StationValues[i];
                                                if(value < SelectedFamily.MinRange || value > SelectedFamily.MaxRange)
                                                {
                                                    station.StationValues.Remove(value);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i = station.StationValues.Count - 1; i >= 0; i--)
                                            {
                                                double value = station.StationValues[i];
                                                if (value < SelectedFamily.MinRange && value > SelectedFamily.MaxRange)
                                                {
                                                    station.StationValues.Remove(value);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Model sync before RunTemplateFamily, so the run reads the
                                // recomputed stations.
                                GradingFamilyWrapper.UpdateFamilyModel(SelectedFamily);
                                AutoGrader.RunTemplateFamily(SelectedFamily, surfaceManagementSettings);
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("No Parent Feature Lines Found - Grading Process Terminated");
                    }
                }

                // Reached even when no family is selected or validation failed, in which cases the
                // buttons were never disabled.
                window.btnRunAll.IsEnabled = true;
                window.btnClose.IsEnabled = true;
            }
            catch (Exception e)
            {
                // Errors go to the add-in's exception handler and the buttons are enabled again.
                // Nothing that was graded before the exception is undone by this handler.
                Commands.GetAddIn().ExceptionHandler.Show(e, "Error Running Grading Family", null);
                window.btnRunAll.IsEnabled = true;
                window.btnClose.IsEnabled = true;
            }
        }

        #endregion

        #region Open Breakline Settings

        /// <summary>
        /// Edits SelectedFamily's breakline settings on clones. The dialog gets a clone of the
        /// current family's settings and, for any family but the first, a clone of the previous
        /// family's settings; for the first family that second argument is null. If the dialog is
        /// cancelled, the family is not touched.
        /// </summary>
        private void OpenBreaklineSettings(object obj)
        {
            try
            {

                if (SelectedFamily != null)
                {
                    // The index serves two purposes: finding the previous family (index - 1) and
                    // putting the replaced family back at the same position.
                    int selectedIndex = GradingFamilies.IndexOf(SelectedFamily);

                    BreaklineSettings currentModel = new BreaklineSettings();
                    // currentModel is only the instance DeepClone is called on. The dialog
                    // receives the result for the family's stored settings, not the stored object
                    // itself.
                    BreaklineSettingsWrapper currentWrapper = new BreaklineSettingsWrapper(currentModel.DeepClone(GradingFamilies[selectedIndex].BreaklineSettings.Model));

                    BreaklineSettingsViewModel settingsViewModel;
                    if (SelectedFamily == GradingFamilies.First())
                    {
                        settingsViewModel = new BreaklineSettingsViewModel(currentWrapper, null);
                    }
                    else
                    {
                        BreaklineSettings prevModel = new BreaklineSettings();
                        BreaklineSettingsWrapper prevWrapper = new BreaklineSettingsWrapper(prevModel.DeepClone(GradingFamilies[selectedIndex - 1].BreaklineSettings.Model));
                        settingsViewModel = new BreaklineSettingsViewModel(currentWrapper, prevWrapper);
                    }

                    BreaklineSettingsWindow settingsWindow = new BreaklineSettingsWindow(settingsViewModel);

                    bool? dialogResult = settingsWindow.ShowDialog();

                    if (dialogResult == true)
                    {
                        // The accepted settings are converted to a model and wrapped again, so the
                        // family gets a wrapper that is separate from the dialog's view model.
                        BreaklineSettingsWrapper wrapper = (settingsWindow.DataContext as BreaklineSettingsViewModel).SelectedFamilySettings;
                        BreaklineSettings model = BreaklineSettingsWrapper.ConvertFromBreaklineSettingsWrapperToModel(wrapper);

                        BreaklineSettingsWrapper newSettings = new BreaklineSettingsWrapper(model);

                        //Needed to force the menu update
                        GradingFamilyWrapper newFamily = CopySelectedFamily(GradingFamilies[selectedIndex]);
                        newFamily.BreaklineSettings = newSettings;

                        // The family is replaced by a deep copy carrying the new settings: removed
                        // at its index, appended, then moved back. Example: with four families and
                        // index 1, RemoveAt(1) leaves three, Add puts the copy at index 3, and
                        // Move(3, 1) restores the original order.
                        GradingFamilies.RemoveAt(selectedIndex);
                        GradingFamilies.Add(newFamily);
                        //Move Family back to original index
                        GradingFamilies.Move(GradingFamilies.Count - 1, selectedIndex);
                        // The new wrapper is a different reference, so the SelectedFamily setter
                        // raises change notification.
                        SelectedFamily = newFamily;
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Opening Breakline Settings.", null);
            }
        }

        #endregion

        #region Add Family

        /// <summary>
        /// Asks for a grading type in NewGradingFamilyWindow. On OK it creates a family with a
        /// unique default name, a new Guid and empty breakline, filter and station settings,
        /// selects it and opens the edit window for the chosen type. If no type button is checked,
        /// the family is still added with whatever GradingType the wrapper starts with, and no
        /// editor opens.
        /// </summary>
        private void AddFamily(object obj)
        {
            try
            {
                NewGradingFamilyWindow newFamily = new NewGradingFamilyWindow();

                bool? result = newFamily.ShowDialog();
                if (result == true)
                {
                    // The base name is used if it is free. Otherwise i counts up and the suffix is
                    // i + 1, so the first alternative tried is Grading Family2. Example: with
                    // Grading Family and Grading Family2 already present, the loop tries 2, then
                    // 3, and settles on Grading Family3.
                    string gradingFamilyName = "Grading Family";
                    int i = 0;
                    if (GradingFamilies.Any(family => family.FamilyName == gradingFamilyName))
                    {
                        do
                        {
                            i++;
                            gradingFamilyName = "Grading Family" + (i + 1).ToString();
                        } while (GradingFamilies.Any(family => family.FamilyName == gradingFamilyName));
                    }

                    // The filter and station settings are created empty, so the first
                    // OpenEditFamily call finds no parent lines. It then forces stationing to Full
                    // with a 0 to 0 range.
                    GradingFamilyWrapper newGrading = new GradingFamilyWrapper(
                        new GradingFamily
                        {
                            FamilyName = gradingFamilyName,
                            FamilyGuid = Guid.NewGuid(),
                            BreaklineSettings = new BreaklineSettings(),
                            SelectedFilterOption = FilterSelectionEnum.SelectInDrawing,
                            FilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings(),
                            StationOptionSettings = new StationOptionSettings(),
                            SelectedPerpChildFilterOption = FilterSelectionEnum.SelectInDrawing,
                            PerpChildFilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings()
                            
                        });
                    GradingFamilies.Add(newGrading);
                    // The family is selected before OpenEditFamily is called, because that method
                    // works only on SelectedFamily and ignores its argument.
                    SelectedFamily = newGrading;

                    if(newFamily.rdParallel.IsChecked == true)
                    {
                        newGrading.GradingType = GradingTypeEnum.Parallel;
                        OpenEditFamily(new object());
                    }
                    else if(newFamily.rdPerpendicular.IsChecked == true)
                    {
                        newGrading.GradingType = GradingTypeEnum.Perpendicular;
                        OpenEditFamily(new object());

                    }
                    else if(newFamily.rdTemplate.IsChecked == true)
                    {
                        newGrading.GradingType = GradingTypeEnum.TemplateInsertion;
                        OpenEditFamily(new object());
                    }

                }
                // Runs even when the dialog was cancelled; it only recomputes the error flags.
                UpdateGradingFamilies(GradingFamilies);
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Adding a New Grading Family.", null);
            }
        }

        #endregion

        #region Remove Family

        /// <summary>
        /// Asks through DeleteGradingFamilyWindow how to delete SelectedFamily; the returned string
        /// picks the branch. Both branches make sure the family counts as ready, offer to recreate
        /// extension lines with a Yes/No prompt, remove the family and move the selection to a
        /// neighbour. Any other result removes nothing. Surface-management entries for surfaces no
        /// remaining family uses are then dropped.
        /// </summary>
        private void RemoveFamily(object obj)
        {
            try
            {
                if (SelectedFamily != null)
                {
                    ProgressEventArgs progressArgs = new ProgressEventArgs(true, false);

                    // Finds the entry equal to SelectedFamily; it is null only when the selection
                    // is not in the list.
                    GradingFamilyWrapper family = GradingFamilies.Where(f => f == SelectedFamily).FirstOrDefault();

                    DeleteGradingFamilyWindow mdWindow = new DeleteGradingFamilyWindow("");
                    mdWindow.ShowDialog();

                    // This branch first offers to export the family to a JSON file through
                    // SaveFamilyToFile, and only then continues with the deletion.
                    if (mdWindow.result == "Delete Without Grading")
                    {
                        SaveFamilyToFile(new object());


                        int index = GradingFamilies.IndexOf(family);

                        bool familyReady;
                        // A family already run counts as ready. Otherwise RunParallelGradingFamily
                        // is called with the progress arguments and false, and its boolean result
                        // decides readiness.
                        if (family.HasBeenRun)
                        {
                            familyReady = true;
                        }
                        else
                        {
                            familyReady = AutoGrader.RunParallelGradingFamily(family, progressArgs, false);
                        }

                        // The && short-circuits, so the Yes/No prompt appears only when the family
                        // is ready.
                        if (familyReady && System.Windows.Forms.MessageBox.Show("Delete extension lines and create new ones?", "Purge Old Extension Lines", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            AutoGrader.CreateNewExtensionLines(SelectedFamily);
                        }

                        // Selection after removal: an empty list gives null; if the removed family
                        // was the last one, the new last family is chosen; otherwise the family
                        // that moved into its index is chosen. Example: removing index 2 of three
                        // leaves a count of 2, equal to the index, so index 1 is selected.
                        GradingFamilies.Remove(family);
                        if (GradingFamilies.Count == 0)
                        {
                            SelectedFamily = null;
                        }
                        else if (GradingFamilies.Count == index)
                        {
                            SelectedFamily = GradingFamilies[index - 1];
                        }
                        else
                        {
                            SelectedFamily = GradingFamilies[index];
                        }


                        GradingFamilies.Remove(family);
                        if (GradingFamilies.Count == 0)
                        {
                            SelectedFamily = null;
                        }
                        else if (GradingFamilies.Count == index)
                        {
                            SelectedFamily = GradingFamilies[index - 1];
                        }
                        else
                        {
                            SelectedFamily = GradingFamilies[index];
                        }
                    }
                    else if(mdWindow.result == "Delete With Grading")
                    {
                        // Same readiness check, prompt and selection rules as the first branch,
                        // without the export offer.
                        int index = GradingFamilies.IndexOf(family);

                        bool familyReady;
                        if (family.HasBeenRun)
                        {
                            familyReady = true;
                        }
                        else
                        {
                            familyReady = AutoGrader.RunParallelGradingFamily(family, progressArgs, false);
                        }

                        if (familyReady && System.Windows.Forms.MessageBox.Show("Delete extension lines and create new ones?", "Purge Old Extension Lines", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            AutoGrader.CreateNewExtensionLines(SelectedFamily);
                        }

                        GradingFamilies.Remove(family);
                        if (GradingFamilies.Count == 0)
                        {
                            SelectedFamily = null;
                        }else if(GradingFamilies.Count == index)
                        {
                            SelectedFamily = GradingFamilies[index - 1];
                        }
                        else
                        {
                            SelectedFamily = GradingFamilies[index];
                        }
                       
                    }
                }

                // Runs for every dialog result. UpdateSurfaceManagement then removes settings for
                // surfaces no remaining family uses.
                UpdateGradingFamilies(GradingFamilies);
                UpdateSurfaceManagement();

            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Removing a Grading Family.", null);
            }
        }

        #endregion

        #region Open Edit Families

        /// <summary>
        /// Opens the type-specific edit window for SelectedFamily on a deep copy. First it
        /// refreshes the parent handles and sets HasMultipleParentLines, finds the surface
        /// settings, fills in a missing default child template and refreshes the type-specific
        /// filters. On OK, the edited copy, converted and wrapped again, replaces the original at
        /// the same index. On cancel, the original stays and gets back the parent handles captured
        /// before the window opened. The parameter is not used.
        /// </summary>
        public void OpenEditFamily(object obj)
        {
            try
            {
                if (SelectedFamily != null)
                {
                    int selectedIndex = GradingFamilies.IndexOf(SelectedFamily);
                    GradingFamilyWrapper currentFamily = GradingFamilies[selectedIndex];

                    FilterObjectUpdater updater = new FilterObjectUpdater();
                    // autoUpdateSelected is false, as in the run paths, before the parent handles
                    // are read.
                    updater.UpdateFilterObjects(currentFamily.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) }, autoUpdateSelected: false);

                    currentFamily.FilterSettings = new FilterSettingsWrapper(currentFamily.FilterSettings.Model);

                    ObservableCollection<Handle> featureLines = new ObservableCollection<Handle>(
                        currentFamily.FilterSettings.ManuallySelectedFeatureLines.
                            Concat(currentFamily.FilterSettings.FilterSelectedFeatureLines).ToList());

                    AutoGrader.CheckGuidAssignment(featureLines, currentFamily.FamilyName, currentFamily.FamilyGuid);
                    currentFamily.ParentFeatureLines = featureLines;

                    // With no parents there are no stations to choose from, so stationing is
                    // forced to Full and the range cleared to 0 to 0.
                    if(currentFamily.ParentFeatureLines.Count == 0)
                    {
                        currentFamily.SelectedStationingOption = StationingSelectionEnum.Full;
                        currentFamily.MinRange = 0;
                        currentFamily.MaxRange = 0;
                    }

                    if (currentFamily.ParentFeatureLines.Count > 1)
                    {
                        currentFamily.HasMultipleParentLines = true;
                    }
                    else
                    {
                        currentFamily.HasMultipleParentLines = false;
                    }

                    // Same lookup as in the run paths: null when the family has no surface or no
                    // matching entry exists. The result is handed to the edit view model.
                    SurfaceManagementSettingsWrapper surfaceManagementSettings = null;
                    if (currentFamily.SelectedSurface != new Handle() &&
                                SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == currentFamily.SelectedSurface))
                    {
                        surfaceManagementSettings = SurfaceManagementSettingsCollection
                            .Where(s => s.SurfaceHandle == currentFamily.SelectedSurface)
                            .FirstOrDefault();
                    }

                    if (currentFamily.GradingType == GradingTypeEnum.Parallel)
                    {
                        // Same fallback chain as in LoadFamilies, but this template is created
                        // with MatchDefault false, so UpdateMatchDefaultFamilyFormatting leaves it
                        // alone.
                        if (currentFamily.DefaultChildLineTemplate == null)
                        {
                            Autodesk.Civil.ApplicationServices.CivilDocument currentCivilDoc = CivilApplication.ActiveDocument;

                            string Defaultstyle;
                            string defaultLayer = "0";
                            string defaultSite;

                            if(UserSettings.Default.FeatureLineStyle != null)
                            {
                                if(AutoGrader.GetFeatureLineStyleNameList().Contains(UserSettings.Default.FeatureLineStyle))
                                {
                                    Defaultstyle = UserSettings.Default.FeatureLineStyle;
                                }
                                else
                                {
                                    Defaultstyle = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                }
                            }
                            else
                            {
                                Defaultstyle = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                            }
                            
                            if(UserSettings.Default.FeatureLineLayer != null)
                            {
                                bool layerFound = false;

                                foreach(string layer in AutoGrader.GetLayerNameList())
                                {
                                    if(layer == UserSettings.Default.FeatureLineLayer)
                                    {
                                        defaultLayer = UserSettings.Default.FeatureLineLayer;
                                        layerFound = true;
                                        break;
                                    }
                                }
                                if(!layerFound)
                                {
                                    defaultLayer = currentCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Feature).LayerName;
                                }
                            }
                            else
                            {
                                defaultLayer = currentCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Feature).LayerName;
                            }

                            if (UserSettings.Default.FeatureLineSite != null)
                            {
                                if (AutoGrader.GetSiteObjectNameList().Contains(UserSettings.Default.FeatureLineSite))
                                {
                                    defaultSite = UserSettings.Default.FeatureLineSite;
                                }
                                else
                                {
                                    defaultSite = "Sites";
                                }
                            }
                            else
                            {
                                defaultSite = "Sites";
                            }

                            ChildFeatureLineWrapper defaultChildFeatureLine = new ChildFeatureLineWrapper(
                            new ChildFeatureLine
                            {
                                GradingChildName = "Default Child Line",
                                MatchDefault = false,
                                Style = Defaultstyle,
                                Layer = defaultLayer,
                                Site = defaultSite
                            },
                            currentFamily);
                            currentFamily.DefaultChildLineTemplate = defaultChildFeatureLine;
                        }

                        // The parent handles are copied into a new collection first, because
                        // ParentFeatureLines was reassigned from the filter above and the cancel
                        // path restores this copy.
                        ObservableCollection<Handle> preEditParentLines = new ObservableCollection<Handle>();
                        foreach (Handle h in currentFamily.ParentFeatureLines)
                        {
                            preEditParentLines.Add(h);
                        }

                        // The edit view model works on a deep copy, so cancelling throws away
                        // every edit. num keeps the position where the result goes back.
                        GradingFamilyWrapper copyFamily = CopySelectedFamily(currentFamily);
                        int num = GradingFamilies.IndexOf(currentFamily);

                        EditParallelViewModel editParallelViewModel = new EditParallelViewModel(this, copyFamily, CivilDoc, surfaceManagementSettings);

                        // Shown as a modal window through the AutoCAD application. Only true
                        // counts as accepted; false and null are both treated as cancel.
                        bool? mdResult = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(new ParallelGradingFamilyWindow(editParallelViewModel));
                        if (mdResult == true)
                        {
                            // Converting the edited copy to a model and wrapping it again gives a
                            // fresh reference. It is swapped in by remove, append and move back to
                            // num, as in OpenBreaklineSettings.
                            GradingFamilyWrapper newFamily = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(editParallelViewModel.GradingFamily));
                            GradingFamilies.RemoveAt(num);
                            GradingFamilies.Add(newFamily);
                            GradingFamilies.Move(GradingFamilies.Count - 1, num);

                            // Error flags are recomputed before the selection changes, because the
                            // edit may have renamed the family or changed its surfaces.
                            UpdateGradingFamilies(GradingFamilies);

                            SelectedFamily = newFamily;

                        }
                        else
                        {
                            // On cancel the original family is selected again and gets its
                            // pre-edit parent handles back.
                            SelectedFamily = GradingFamilies[num];
                            SelectedFamily.ParentFeatureLines = preEditParentLines;
                        }
                      

                    }
                    else if (currentFamily.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        //Update Perp Child Filter Settings ManuallySelectedFeatureLines and FilterSelectedFeatureLines Here
                        

                        if (currentFamily.DefaultChildLineTemplate == null)
                        {
                            Autodesk.Civil.ApplicationServices.CivilDocument currentCivilDoc = CivilApplication.ActiveDocument;

                            string Defaultstyle;
                            string defaultLayer;
                            string defaultSite;

                            if (UserSettings.Default.FeatureLineStyle != null)
                            {
                                if (AutoGrader.GetFeatureLineStyleNameList().Contains(UserSettings.Default.FeatureLineStyle))
                                {
                                    Defaultstyle = UserSettings.Default.FeatureLineStyle;
                                }
                                else
                                {
                                    Defaultstyle = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                }
                            }
                            else
                            {
                                Defaultstyle = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                            }


                            // In the perpendicular branch, a saved layer and site are used
                            // whenever they are not null, without the existence check that the
                            // parallel and template branches apply. The template is named Default
                            // Perpendicular Child Line and has MatchDefault false.
                            if (UserSettings.Default.FeatureLineLayer != null)
                            {
                                defaultLayer = UserSettings.Default.FeatureLineLayer;
                            }
                            else
                            {
                                defaultLayer = currentCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Feature).LayerName;
                            }


                            if (UserSettings.Default.FeatureLineSite != null)
                            {
                                defaultSite = UserSettings.Default.FeatureLineSite;
                            }
                            else
                            {
                                defaultSite = "Sites";
                            }
                            ChildFeatureLineWrapper defaultChildFeatureLine = new ChildFeatureLineWrapper(
                            new ChildFeatureLine
                            {
                                GradingChildName = "Default Perpendicular Child Line",
                                MatchDefault = false,
                                Style = Defaultstyle,
                                Layer = defaultLayer,
                                Site = defaultSite
                            },
                            currentFamily);
                            currentFamily.DefaultChildLineTemplate = defaultChildFeatureLine;
                        }


                        // GradeExisting refreshes the family's child-line filter and rebuilds
                        // SelectedChildFeatureLines through RecordSelectedChildLines. Otherwise
                        // each child's target filter is refreshed as in LoadFamilies, with the
                        // default autoUpdateSelected.
                        if (currentFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            FilterObjectUpdater updater2 = new FilterObjectUpdater();
                            updater.UpdateFilterObjects(currentFamily.PerpChildFilterOptionSettings.Model, new List<Type>() {
                            typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc)}, autoUpdateSelected: false);
                            currentFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(currentFamily.PerpChildFilterOptionSettings.Model);

                            currentFamily.SelectedChildFeatureLines = new ObservableCollection<Handle>(
                                currentFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.
                                    Concat(currentFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());

                            currentFamily.SelectedChildFeatureLines = AutoGrader.RecordSelectedChildLines(currentFamily);

                        }
                        //Validate Hanldes For each Child
                        else
                        {
                            foreach (ChildFeatureLineWrapper child in currentFamily.ChildFeatureLines)
                            {
                                if (child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                {
                                    FilterObjectUpdater updater2 = new FilterObjectUpdater();
                                    updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) });

                                    child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                    child.TargetLines = new ObservableCollection<Handle>(
                                        child.FilterSettings.ManuallySelectedFeatureLines.
                                            Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                                else if (child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                {
                                    FilterObjectUpdater updater2 = new FilterObjectUpdater();

                                    updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) });

                                    child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                    child.TargetLines = new ObservableCollection<Handle>(
                                        child.FilterSettings.ManuallySelectedFeatureLines.
                                            Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                            }

                        }

                        ObservableCollection<Handle> preEditParentLines = new ObservableCollection<Handle>();
                        foreach (Handle h in currentFamily.ParentFeatureLines)
                        {
                            preEditParentLines.Add(h);
                        }

                        GradingFamilyWrapper copyFamily = CopySelectedFamily(currentFamily);
                        int num = GradingFamilies.IndexOf(currentFamily);

                        EditPerpendicularViewModel editPerpendicularViewModel = new EditPerpendicularViewModel(this, copyFamily, CivilDoc, surfaceManagementSettings);

                        // Same accept and cancel handling as the parallel branch, with the
                        // perpendicular window and view model.
                        bool? mdResult = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(new PerpendicularGradingFamilyWindow(editPerpendicularViewModel));
                        if (mdResult == true)
                        {
                            GradingFamilyWrapper newFamily = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(editPerpendicularViewModel.GradingFamily));
                            GradingFamilies.RemoveAt(num);
                            GradingFamilies.Add(newFamily);
                            GradingFamilies.Move(GradingFamilies.Count - 1, num);

                            UpdateGradingFamilies(GradingFamilies);

                            SelectedFamily = newFamily;

                        }
                        else
                        {
                            SelectedFamily = GradingFamilies[num];
                            SelectedFamily.ParentFeatureLines = preEditParentLines;
                        }


                    }
                    else if (currentFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        // Same default-template rules as the parallel branch: every saved value is
                        // checked against the drawing, and MatchDefault is false.
                        if (currentFamily.DefaultChildLineTemplate == null)
                        {
                            Autodesk.Civil.ApplicationServices.CivilDocument currentCivilDoc = CivilApplication.ActiveDocument;

                            string Defaultstyle;
                            string defaultLayer = "0";
                            string defaultSite;

                            if (UserSettings.Default.FeatureLineStyle != null)
                            {
                                if (AutoGrader.GetFeatureLineStyleNameList().Contains(UserSettings.Default.FeatureLineStyle))
                                {
                                    Defaultstyle = UserSettings.Default.FeatureLineStyle;
                                }
                                else
                                {
                                    Defaultstyle = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                }
                            }
                            else
                            {
                                Defaultstyle = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                            }

                            if (UserSettings.Default.FeatureLineLayer != null)
                            {
                                bool layerFound = false;

                                foreach (string layer in AutoGrader.GetLayerNameList())
                                {
                                    if (layer == UserSettings.Default.FeatureLineLayer)
                                    {
                                        defaultLayer = UserSettings.Default.FeatureLineLayer;
                                        layerFound = true;
                                        break;
                                    }
                                }
                                if (!layerFound)
                                {
                                    defaultLayer = currentCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Feature).LayerName;
                                }
                            }
                            else
                            {
                                defaultLayer = currentCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Feature).LayerName;
                            }

                            if (UserSettings.Default.FeatureLineSite != null)
                            {
                                if (AutoGrader.GetSiteObjectNameList().Contains(UserSettings.Default.FeatureLineSite))
                                {
                                    defaultSite = UserSettings.Default.FeatureLineSite;
                                }
                                else
                                {
                                    defaultSite = "Sites";
                                }
                            }
                            else
                            {
                                defaultSite = "Sites";
                            }

                            ChildFeatureLineWrapper defaultChildFeatureLine = new ChildFeatureLineWrapper(
                            new ChildFeatureLine
                            {
                                GradingChildName = "Default Child Line",
                                MatchDefault = false,
                                Style = Defaultstyle,
                                Layer = defaultLayer,
                                Site = defaultSite
                            },
                            currentFamily);

                            currentFamily.DefaultChildLineTemplate = defaultChildFeatureLine;


                        }


                        FilterObjectUpdater updater2 = new FilterObjectUpdater();
                        // Template families refresh the station filter and then recompute the
                        // station objects, with NaN limits for Full and the family's range for
                        // Range. Unlike the run path, the returned values are not trimmed to the
                        // range here.
                        updater.UpdateFilterObjects(currentFamily.StationOptionSettings.FilterSettings.Model, new List<Type>() {
                            typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc)}, autoUpdateSelected: false);
                        currentFamily.StationOptionSettings.FilterSettings = new FilterSettingsWrapper(currentFamily.StationOptionSettings.FilterSettings.Model);

                        if (currentFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                        {
                            currentFamily.StationOptionSettings.ParentLineStationObjects =
                                currentFamily.StationOptionSettings.ParentLineStationObjects =
                                    AutoGrader.GetTemplateStationsForGroup(currentFamily.StationOptionSettings, double.NaN, double.NaN);
                        }
                        else if (currentFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                        {
                            currentFamily.StationOptionSettings.ParentLineStationObjects =
                                currentFamily.StationOptionSettings.ParentLineStationObjects =
                                    AutoGrader.GetTemplateStationsForGroup(currentFamily.StationOptionSettings, currentFamily.MinRange, currentFamily.MaxRange);
                        }

                        ObservableCollection<Handle> preEditParentLines = new ObservableCollection<Handle>();
                        foreach (Handle h in currentFamily.ParentFeatureLines)
                        {
                            preEditParentLines.Add(h);
                        }

                        GradingFamilyWrapper copyFamily = CopySelectedFamily(currentFamily);
                        int num = GradingFamilies.IndexOf(currentFamily);

                        EditTemplateViewModel editTemplateViewModel = new EditTemplateViewModel(this, copyFamily, CivilDoc, surfaceManagementSettings);

                        // Same accept and cancel handling as the other two types, with the
                        // template window and view model.
                        bool? mdResult = Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(new TemplateGradingFamilyWindow(editTemplateViewModel));
                        if (mdResult == true)
                        {
                            GradingFamilyWrapper newFamily = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(editTemplateViewModel.GradingFamily));
                            GradingFamilies.RemoveAt(num);
                            GradingFamilies.Add(newFamily);
                            GradingFamilies.Move(GradingFamilies.Count - 1, num);

                            UpdateGradingFamilies(GradingFamilies);

                            SelectedFamily = newFamily;

                        }
                        else
                        {
                            SelectedFamily = GradingFamilies[num];
                            SelectedFamily.ParentFeatureLines = preEditParentLines;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Editing a Grading Family.", null);
            }
        }


        #endregion

        #region Copy Family

        /// <summary>
        /// Appends a deep copy of SelectedFamily at the end of the list, with - Copy added to its
        /// name and a new Guid so the copy does not share the original's identifier. The copy
        /// becomes the selection. With nothing selected, only the error flags are recomputed.
        /// </summary>
        private void CopyFamily(object obj)
        {
            try
            {
                if (SelectedFamily != null)
                {
                    GradingFamilyWrapper currentFamily = GradingFamilies.Where(family => family == SelectedFamily).FirstOrDefault();
                    // Wrapper edits are pushed into the model first, because the copy is made from
                    // the model.
                    GradingFamilyWrapper.UpdateFamilyModel(currentFamily);

                    GradingFamilyWrapper newFamily = CopySelectedFamily(currentFamily);
                    // Repeated copies add the suffix again: copying Pad - Copy gives Pad - Copy -
                    // Copy. A name that collides is flagged later by UpdateGradingFamilies;
                    // nothing here prevents it.
                    newFamily.FamilyName = newFamily.FamilyName + " - Copy";
                    newFamily.FamilyGuid = Guid.NewGuid();
                    GradingFamilies.Add(newFamily);
                    SelectedFamily = newFamily;
                   
                }

                UpdateGradingFamilies(GradingFamilies);
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Copying a Grading Family.", null);
            }
        }

        #endregion

        #region Save Family To File

        /// <summary>
        /// Exports SelectedFamily as indented JSON. Surface handles of the family and its children
        /// get their names recorded in SelectedSurfaceName, so an import can re-match them by name.
        /// Parent and selected child handles are cleared and HasBeenRun is reset. All of this
        /// happens before the save dialog opens, so it takes effect even if the user cancels.
        /// </summary>
        private void SaveFamilyToFile(object obj)
        {
            try
            {
                if (SelectedFamily != null)
                {
                    GradingFamilyWrapper.UpdateFamilyModel(SelectedFamily);
                    GradingFamily model = SelectedFamily.Model;

                    // A default Handle means no surface, so only real selections get a name. The
                    // name stored is whatever CheckSurfaceHandle returns for the handle.
                    if (model.SelectedSurface != new Handle())
                    {
                        model.SelectedSurfaceName = AutoGrader.CheckSurfaceHandle(model.SelectedSurface);
                    }

                    foreach (ChildFeatureLine child in model.ChildFeatureLines)
                    {
                        if (child.SelectedSurface != new Handle())
                        {
                            child.SelectedSurfaceName = AutoGrader.CheckSurfaceHandle(child.SelectedSurface);
                        }
                    }

                    // Drawing-specific handle lists are not written to the file, and an imported
                    // family starts as not run.
                    model.ParentFeatureLines.Clear();
                    model.SelectedChildFeatureLines.Clear();
                    model.HasBeenRun = false;

                    SaveFileDialog saveDialog = new SaveFileDialog
                    {
                        DefaultExt = ".json",
                        Filter = "JSON files (*.json)|*.json"
                    };

                    // The dialog starts in the user's default family folder when one is set; null
                    // leaves the dialog's own starting folder.
                    if (UserSettings.Default.GradingFamilyDefaultPath != null)
                    {
                        saveDialog.InitialDirectory = UserSettings.Default.GradingFamilyDefaultPath;
                    }

                    bool? result = saveDialog.ShowDialog();
                    if (result == true)
                    {
                        // WriteAllText replaces any existing file at the chosen path. The dialog
                        // returns the path, and this line writes to it.
                        File.WriteAllText(saveDialog.FileName, JsonConvert.SerializeObject(model, Formatting.Indented));
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Saving a Grading Family to File.", null);
            }
        }

        #endregion

        #region Load Family From File

        /// <summary>
        /// Imports families from a JSON file. It first tries to read a single GradingFamily; if
        /// that throws, the file is read again as a list of families. Every imported family gets a
        /// new Guid. An empty file raises ArgumentNullException, which the outer handler reports.
        /// Errors in both parse attempts are swallowed, so a file neither form can read adds
        /// nothing and shows no message.
        /// </summary>
        private void LoadFamilyFromFile(object obj)
        {
            try
            {
                OpenFileDialog openDialog = new OpenFileDialog
                {
                    DefaultExt = ".json",
                    Filter = "JSON files (*.json)|*.json"
                };

                if (UserSettings.Default.GradingFamilyDefaultPath != null)
                {
                    openDialog.InitialDirectory = UserSettings.Default.GradingFamilyDefaultPath;
                }

                bool? result = openDialog.ShowDialog();
                if (result == true)
                {
                    string fileName = openDialog.FileName;
                    if (File.Exists(fileName))
                    {
                        // This stream is opened only to check the file length. The JSON itself is
                        // read through separate StreamReaders, and this stream is closed after
                        // both attempts.
                        FileStream fileStream = File.OpenRead(fileName);
                        if (fileStream == null || fileStream.Length == 0)
                        {
                            fileStream?.Close();
                            throw new ArgumentNullException(fileName);
                        }

                        bool familyLoaded = false;

                        using (StreamReader reader = File.OpenText(fileName))
                        {
                            JsonSerializer serializer = new JsonSerializer();
                            try
                            {
                                GradingFamily family = (GradingFamily)serializer.Deserialize(reader, typeof(GradingFamily));
                                // A new Guid keeps the imported family's identity separate from
                                // any family with the same Guid already in the drawing.
                                family.FamilyGuid = Guid.NewGuid();

                                if (!string.IsNullOrEmpty(family.SelectedSurfaceName))
                                {
                                    // Every surface whose name matches overwrites the handle, so
                                    // with duplicate names the last match in AllSurfaces wins.
                                    // With no match, the handle stays as it was read from the
                                    // file.
                                    foreach (ComboBoxItemSurface surface in AllSurfaces)
                                    {
                                        if (surface.SurfaceName == family.SelectedSurfaceName)
                                        {
                                            family.SelectedSurface = surface.SurfaceHandle;
                                        }
                                    }
                                }

                                // Child surfaces are recovered the same way, one child at a time,
                                // by name.
                                foreach (ChildFeatureLine child in family.ChildFeatureLines)
                                {
                                    if (!string.IsNullOrEmpty(child.SelectedSurfaceName))
                                    {
                                        foreach (ComboBoxItemSurface surface in AllSurfaces)
                                        {
                                            if (surface.SurfaceName == child.SelectedSurfaceName)
                                            {
                                                child.SelectedSurface = surface.SurfaceHandle;
                                            }
                                        }
                                    }
                                }

                                GradingFamilyWrapper familyWrapper = new GradingFamilyWrapper(family);

                                // A single-family import fills in a missing default child template
                                // with MatchDefault true, like LoadFamilies. The list import below
                                // does neither this nor the surface-name matching.
                                if (familyWrapper.DefaultChildLineTemplate == null)
                                {
                                    Autodesk.Civil.ApplicationServices.CivilDocument currentCivilDoc = CivilApplication.ActiveDocument;

                                    string Defaultstyle;
                                    string defaultLayer = "0";
                                    string defaultSite;

                                    if (UserSettings.Default.FeatureLineStyle != null)
                                    {
                                        if (AutoGrader.GetFeatureLineStyleNameList().Contains(UserSettings.Default.FeatureLineStyle))
                                        {
                                            Defaultstyle = UserSettings.Default.FeatureLineStyle;
                                        }
                                        else
                                        {
                                            Defaultstyle = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                        }
                                    }
                                    else
                                    {
                                        Defaultstyle = currentCivilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                    }

                                    if (UserSettings.Default.FeatureLineLayer != null)
                                    {
                                        bool layerFound = false;

                                        foreach (string layer in AutoGrader.GetLayerNameList())
                                        {
                                            if (layer == UserSettings.Default.FeatureLineLayer)
                                            {
                                                defaultLayer = UserSettings.Default.FeatureLineLayer;
                                                layerFound = true;
                                                break;
                                            }
                                        }
                                        if (!layerFound)
                                        {
                                            defaultLayer = currentCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Feature).LayerName;
                                        }
                                    }
                                    else
                                    {
                                        defaultLayer = currentCivilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Feature).LayerName;
                                    }

                                    if (UserSettings.Default.FeatureLineSite != null)
                                    {
                                        if (AutoGrader.GetSiteObjectNameList().Contains(UserSettings.Default.FeatureLineSite))
                                        {
                                            defaultSite = UserSettings.Default.FeatureLineSite;
                                        }
                                        else
                                        {
                                            defaultSite = "Sites";
                                        }
                                    }
                                    else
                                    {
                                        defaultSite = "Sites";
                                    }

                                    ChildFeatureLineWrapper defaultChildFeatureLine = new ChildFeatureLineWrapper(
                                    new ChildFeatureLine
                                    {
                                        GradingChildName = "Default Child Line",
                                        MatchDefault = true,
                                        Style = Defaultstyle,
                                        Layer = defaultLayer,
                                        Site = defaultSite
                                    },
                                    familyWrapper);

                                    familyWrapper.DefaultChildLineTemplate = defaultChildFeatureLine;
                                }

                                // SortGradingFamilies takes a list, so the single family is placed
                                // in one. It only checks values and does not reorder, so
                                // loadedFamilies[0] is the same wrapper.
                                List<GradingFamilyWrapper> loadedFamilies = new List<GradingFamilyWrapper>() { familyWrapper };
                                SortGradingFamilies(loadedFamilies);
                                familyWrapper = loadedFamilies[0];

                                GradingFamilies.Add(familyWrapper);
                                SelectedFamily = familyWrapper;
                                // Set last, so any exception earlier in the single-family attempt
                                // leads on to the list attempt.
                                familyLoaded = true;
                            }
                            catch
                            {
                            }
                        }

                        if (!familyLoaded)
                        {
                            using (StreamReader reader = File.OpenText(fileName))
                            {
                                JsonSerializer serializer = new JsonSerializer();
                                try
                                {
                                    // A list file adds all its families in file order and selects
                                    // none of them. If deserialization yields null, the foreach
                                    // throws and the empty catch ends the import silently.
                                    List<GradingFamily> families = (List<GradingFamily>)serializer.Deserialize(reader, typeof(List<GradingFamily>));
                                    List<GradingFamilyWrapper> familyList = new List<GradingFamilyWrapper>();

                                    foreach (GradingFamily family in families)
                                    {
                                        family.FamilyGuid = Guid.NewGuid();
                                        GradingFamilyWrapper familyWrapper = new GradingFamilyWrapper(family);
                                        familyList.Add(familyWrapper);
                                    }

                                    // The list path still validates surfaces, styles, layers and
                                    // sites against the drawing before the families are added.
                                    SortGradingFamilies(familyList);

                                    foreach (GradingFamilyWrapper gf in familyList)
                                    {
                                        GradingFamilies.Add(gf);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        fileStream.Close();
                    }
                }

                // Runs even when the file dialog was cancelled.
                UpdateGradingFamilies(GradingFamilies);
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Loading a Grading Family from File.", null);
            }
        }

        #endregion

        #region Move Family

        /// <summary>
        /// Moves SelectedFamily one position up, toward index 0; the first family stays where it
        /// is. Order matters to OpenBreaklineSettings, which pairs each family with the one before
        /// it. Example: a selection at index 2 calls Move(2, 1).
        /// </summary>
        private void MoveUpFamily(object obj)
        {
            try
            {
                if (SelectedFamily != null && GradingFamilies.IndexOf(SelectedFamily) != 0)
                {
                    GradingFamilies.Move(GradingFamilies.IndexOf(SelectedFamily), GradingFamilies.IndexOf(SelectedFamily) - 1);
                }
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Moving a Grading Family Up.", null);
            }
        }

        /// <summary>
        /// The mirror of moving up: the last family stays in place, and any other moves one index
        /// toward the end.
        /// </summary>
        private void MoveDownFamily(object obj)
        {
            try
            {
                if (SelectedFamily != null && GradingFamilies.IndexOf(SelectedFamily) != GradingFamilies.Count - 1)
                {
                    GradingFamilies.Move(GradingFamilies.IndexOf(SelectedFamily), GradingFamilies.IndexOf(SelectedFamily) + 1);
                }
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Moving a Grading Family Down.", null);
            }
        }

        #endregion

        #region Surfaces

        /// <summary>
        /// Opens the create-surface dialog; on OK, AllSurfaces is rebuilt from the drawing.
        /// </summary>
        private void OpenCreateSurface(object obj)
        {
            try
            {
                CreateSurfaceWindow createSurfaceWindow = new CreateSurfaceWindow();

                bool? result = createSurfaceWindow.ShowDialog();
                if (result == true)
                {
                    LoadSurfaces();

                    // Each family raises a SelectedSurface change, so bound surface pickers read
                    // their value again against the new list.
                    foreach (GradingFamilyWrapper family in GradingFamilies)
                    {
                        family.RaisePropertyChanged("SelectedSurface");
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Creating a Surface.", null);
            }
        }

        /// <summary>
        /// The surface-management view model is constructed with the collection itself, and the
        /// dialog result is ignored.
        /// </summary>
        private void OpenManageSurface(object obj)
        {
            try
            {
                SurfaceManagementWindow surfaceManagementWindow =
                    new SurfaceManagementWindow(new SurfaceManagementViewModel(SurfaceManagementSettingsCollection));

                surfaceManagementWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Problem Opening Surface Management.", null);
            }
        }

        #endregion

        #region Run All Grading Families

        /// <summary>
        /// Runs every family in list order, with the same refresh, validation and dispatch as
        /// RunFamilyCommand. Messages name the family. A family with no child lines is skipped,
        /// template families also need templates on every child, and same-surface conflicts are
        /// gathered and reported once at the end. A failed check skips only that family. An
        /// exception ends the whole batch in the catch, leaving the families after it unrun.
        /// </summary>
        private void RunAllFamiliesCommand(object obj)
        {
            MainWindow window = obj as MainWindow;
            try
            {
                // The buttons are disabled before any family is processed and enabled again at the
                // end or in the catch.
                window.btnRunAll.IsEnabled = false;
                window.btnClose.IsEnabled = false;

                // Names of families skipped because a child grades to the family's own surface. A
                // family appears at most once, because the child loop breaks on the first
                // conflict.
                List<string> sameSurfaceFamilies = new List<string>();
                FilterObjectUpdater updater = new FilterObjectUpdater();

                foreach (GradingFamilyWrapper gradingFamily in GradingFamilies)
                {
                    // The family's parent refresh and Guid assignment match the single-run path,
                    // with autoUpdateSelected false throughout.
                    updater.UpdateFilterObjects(gradingFamily.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) }, autoUpdateSelected: false);

                    gradingFamily.FilterSettings = new FilterSettingsWrapper(gradingFamily.FilterSettings.Model);

                    ObservableCollection<Handle> featureLines = new ObservableCollection<Handle>(
                        gradingFamily.FilterSettings.ManuallySelectedFeatureLines.
                            Concat(gradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());

                    AutoGrader.CheckGuidAssignment(featureLines, gradingFamily.FamilyName, gradingFamily.FamilyGuid);
                    gradingFamily.ParentFeatureLines = featureLines;

                    if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            updater.UpdateFilterObjects(gradingFamily.PerpChildFilterOptionSettings.Model, new List<Type>() {
                            typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc)}, autoUpdateSelected: false);
                            gradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(gradingFamily.PerpChildFilterOptionSettings.Model);

                            gradingFamily.SelectedChildFeatureLines = new ObservableCollection<Handle>(
                                gradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.
                                    Concat(gradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());

                            gradingFamily.SelectedChildFeatureLines = AutoGrader.RecordSelectedChildLines(gradingFamily);
                        }
                        else
                        {
                            foreach (ChildFeatureLineWrapper child in gradingFamily.ChildFeatureLines)
                            {
                                if (child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                {
                                    updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) }, autoUpdateSelected: false);

                                    child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                    child.TargetLines = new ObservableCollection<Handle>(
                                        child.FilterSettings.ManuallySelectedFeatureLines.
                                            Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                                else if (child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                {
                                    FilterObjectUpdater updater2 = new FilterObjectUpdater();

                                    updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) }, autoUpdateSelected: false);

                                    child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                    child.TargetLines = new ObservableCollection<Handle>(
                                        child.FilterSettings.ManuallySelectedFeatureLines.
                                            Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                            }
                        }
                    }
                    else if (gradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        updater.UpdateFilterObjects(gradingFamily.StationOptionSettings.FilterSettings.Model, new List<Type>() {
                            typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc)}, autoUpdateSelected: false);
                        gradingFamily.StationOptionSettings.FilterSettings =
                            new FilterSettingsWrapper(gradingFamily.StationOptionSettings.FilterSettings.Model);
                    }

                    if (gradingFamily.ParentFeatureLines.Count > 0)
                    {
                        bool shouldContinue = true;

                        // No children: show a message and continue, so the remaining checks and
                        // the grading are skipped for this family only.
                        if (gradingFamily.ChildFeatureLines.Count == 0)
                        {
                            System.Windows.Forms.MessageBox.Show("No Child Lines Found on Grading Family: " + gradingFamily.FamilyName + "\nAt Least One Child Line Must Be Added");
                            continue;
                        }

                        // GradeExisting perpendicular families with no selected child lines are
                        // refused with the same message text.
                        if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular &&
                            gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting &&
                            gradingFamily.SelectedChildFeatureLines.Count == 0)
                        {
                            shouldContinue = false;
                            System.Windows.Forms.MessageBox.Show("No Child Lines Found on Grading Family: " + gradingFamily.FamilyName + "\nAt Least One Child Line Must Be Added");
                        }

                        // Checks run per child in order: the surface checks first, then the
                        // template check. The first failure of either kind breaks the loop for
                        // this family.
                        foreach (ChildFeatureLineWrapper child in gradingFamily.ChildFeatureLines)
                        {
                            if (child.SelectedMethod == MethodSelectionEnum.DistanceToSurface ||
                                child.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                if (child.SelectedSurface == new Handle())
                                {
                                    shouldContinue = false;
                                    System.Windows.Forms.MessageBox.Show(gradingFamily.FamilyName + " - Please Select a Surface for Distance to Surface or Slope to Surface Methods");
                                    break;
                                }

                                // Unlike the single run, this conflict shows no message here; the
                                // family name is only recorded for the combined report after the
                                // loop.
                                if (child.SelectedSurface == gradingFamily.SelectedSurface)
                                {
                                    shouldContinue = false;
                                    sameSurfaceFamilies.Add(gradingFamily.FamilyName);
                                    break;
                                }
                            }

                            // Batch-only check: a template family child without template objects
                            // stops this family.
                            if (gradingFamily.GradingType == GradingTypeEnum.TemplateInsertion && child.TemplateObjects.Count == 0)
                            {
                                shouldContinue = false;
                                System.Windows.Forms.MessageBox.Show(gradingFamily.FamilyName + " - No Templates Selected for Child Line: " + child.GradingChildName);
                                break;
                            }
                        }

                        // Every check has passed, so grading proceeds with the same per-type steps
                        // as RunFamilyCommand.
                        if (shouldContinue)
                        {
                            SurfaceManagementSettingsWrapper surfaceManagementSettings = null;

                            if (gradingFamily.SelectedSurface != new Handle() &&
                                SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == gradingFamily.SelectedSurface))
                            {
                                surfaceManagementSettings = SurfaceManagementSettingsCollection
                                    .Where(s => s.SurfaceHandle == gradingFamily.SelectedSurface)
                                    .FirstOrDefault();
                            }

                            if (gradingFamily.GradingType == GradingTypeEnum.Parallel)
                            {
                                AutoGrader.RunParallelGradingFamily(gradingFamily, surfaceManagementSettings);
                            }
                            else if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                            {
                                updater.UpdateFilterObjects(gradingFamily.PerpChildFilterOptionSettings.Model, new List<Type>() {
                            typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc)}, autoUpdateSelected: false);
                                gradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(gradingFamily.PerpChildFilterOptionSettings.Model);

                                ObservableCollection<Handle> perpChildLines = new ObservableCollection<Handle>(
                                    gradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.
                                        Concat(gradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                                gradingFamily.SelectedChildFeatureLines = perpChildLines;

                                gradingFamily.SelectedChildFeatureLines = AutoGrader.RecordSelectedChildLines(gradingFamily);

                                // Same before-and-after child count comparison as the single run,
                                // with the same warning.
                                if (gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                                {
                                    ObservableCollection<Handle> firstChildLines = perpChildLines;

                                    AutoGrader.RunPerpendicularGradingFamily(gradingFamily, surfaceManagementSettings);

                                    updater.UpdateFilterObjects(gradingFamily.PerpChildFilterOptionSettings.Model, new List<Type>() {
                                    typeof(FeatureLine), typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), typeof(Autodesk.AutoCAD.DatabaseServices.Line), typeof(Autodesk.AutoCAD.DatabaseServices.Arc)}, autoUpdateSelected: false);
                                    gradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(gradingFamily.PerpChildFilterOptionSettings.Model);

                                    ObservableCollection<Handle> secondChildLines = new ObservableCollection<Handle>(
                                        gradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.
                                            Concat(gradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                                    gradingFamily.SelectedChildFeatureLines = secondChildLines;

                                    if (firstChildLines.Count != secondChildLines.Count)
                                    {
                                        System.Windows.Forms.MessageBox.Show("Child Line Filter Selection is not allowing shared template.\nStation Settings may not be updated to reflect new child lines");
                                    }
                                }
                                else
                                {
                                    // Same closed-range trimming as the single run: with MinRange
                                    // 5 and MaxRange 25, values 4 and 26 are removed while 5 and
                                    // 25 stay.
                                    if (gradingFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Range)
                                    {
                                        foreach (ParentLineStationObject station in
                                            gradingFamily.StationOptionSettings.ParentLineStationObjects)
                                        {
                                            if (gradingFamily.MinRange < gradingFamily.MaxRange)
                                            {
                                                for (int i = station.StationValues.Count - 1; i >= 0; i--)
                                                {
                                                    double value = station.StationValues[i];
                                                    if (value < gradingFamily.MinRange ||
                                                        value > gradingFamily.MaxRange)
                                                    {
                                                        station.StationValues.Remove(value);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                for (int i = station.StationValues.Count - 1; i >= 0; i--)
                                                {
                                                    double value = station.StationValues[i];
                                                    if (value < gradingFamily.MinRange &&
                                                        value > gradingFamily.MaxRange)
                                                    {
                                                        station.StationValues.Remove(value);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    foreach (ChildFeatureLineWrapper child in gradingFamily.ChildFeatureLines)
                                    {
                                        if (child.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                        {
                                            FilterObjectUpdater updater2 = new FilterObjectUpdater();
                                            updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(FeatureLine) }, autoUpdateSelected: false);

                                            child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                            child.TargetLines = new ObservableCollection<Handle>(
                                                child.FilterSettings.ManuallySelectedFeatureLines.
                                                    Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                                        }
                                        else if (child.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                        {
                                            FilterObjectUpdater updater2 = new FilterObjectUpdater();

                                            updater.UpdateFilterObjects(child.FilterSettings.Model, new List<Type>() { typeof(Autodesk.AutoCAD.DatabaseServices.Polyline) }, autoUpdateSelected: false);

                                            child.FilterSettings = new FilterSettingsWrapper(child.FilterSettings.Model);

                                            child.TargetLines = new ObservableCollection<Handle>(
                                                child.FilterSettings.ManuallySelectedFeatureLines.
                                                    Concat(child.FilterSettings.FilterSelectedFeatureLines).ToList());
                                        }
                                    }

                                    // Model sync before the perpendicular run, so the trimmed
                                    // stations and refreshed targets are included.
                                    GradingFamilyWrapper.UpdateFamilyModel(gradingFamily);

                                    AutoGrader.RunPerpendicularGradingFamily(gradingFamily, surfaceManagementSettings);
                                }
                            }
                            else if (gradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                            {
                                // Stations are recomputed as in the single run: NaN limits for
                                // Full, the family's range plus trimming for Range.
                                if (gradingFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Full)
                                {
                                    gradingFamily.StationOptionSettings.ParentLineStationObjects =
                                        AutoGrader.GetTemplateStationsForGroup(gradingFamily.StationOptionSettings, double.NaN, double.NaN);
                                }
                                else if (gradingFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Range)
                                {
                                    gradingFamily.StationOptionSettings.ParentLineStationObjects =
                                        AutoGrader.GetTemplateStationsForGroup(gradingFamily.StationOptionSettings, gradingFamily.MinRange, gradingFamily.MaxRange);

                                    foreach (ParentLineStationObject station in gradingFamily.StationOptionSettings.ParentLineStationObjects)
                                    {
                                        if (gradingFamily.MinRange < gradingFamily.MaxRange)
                                        {
                                            for (int i = station.StationValues.Count - 1; i >= 0; i--)
                                            {
                                                double value = station.StationValues[i];
                                                if (value < gradingFamily.MinRange || value > gradingFamily.MaxRange)
                                                {
                                                    station.StationValues.Remove(value);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i = station.StationValues.Count - 1; i >= 0; i--)
                                            {
                                                double value = station.StationValues[i];
                                                if (value < gradingFamily.MinRange && value > gradingFamily.MaxRange)
                                                {
                                                    station.StationValues.Remove(value);
                                                }
                                            }
                                        }
                                    }
                                }

                                GradingFamilyWrapper.UpdateFamilyModel(gradingFamily);
                                AutoGrader.RunTemplateFamily(gradingFamily, surfaceManagementSettings);
                            }
                        }
                    }
                    else
                    {
                        // Families without parent lines are reported one by one and skipped; the
                        // loop goes on.
                        System.Windows.Forms.MessageBox.Show(gradingFamily.FamilyName + " - No Parent Feature Lines Found - Grading Process Terminated");
                    }
                }

                // One combined message lists every family skipped for a same-surface conflict,
                // joined with commas.
                if (sameSurfaceFamilies.Count > 0)
                {
                    string familyNames = string.Join(", ", sameSurfaceFamilies);
                    System.Windows.Forms.MessageBox.Show("You cannot use the same surface as the selected grade to surface and the child feature line.\nGrading Families: " + familyNames, "Same Surface Selected");
                }

                window.btnRunAll.IsEnabled = true;
                window.btnClose.IsEnabled = true;
            }
            catch (Exception ex)
            {
                Commands.GetAddIn().ExceptionHandler.Show(ex, "Error Running All Grading Families", null);
                window.btnRunAll.IsEnabled = true;
                window.btnClose.IsEnabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Keeps SurfaceManagementSettingsCollection in line with the surfaces in use. Each
        /// family's selected surface is resolved to a name with CheckSurfaceHandle. A name with no
        /// entry gets one, with boundary creation off and the user's boundary layer; entries whose
        /// name is no longer in use are removed. Matching is by name, so two handles resolving to
        /// the same name share one entry.
        /// </summary>
        public void UpdateSurfaceManagement()
        {
            // Maps each resolved surface name to the first handle seen with it. Families with a
            // default Handle add nothing.
            System.Collections.Generic.Dictionary<string, Handle> values = new Dictionary<string, Handle>();

            foreach(GradingFamilyWrapper family in GradingFamilies)
            {
                if(family.SelectedSurface != new Handle())
                {
                    string key = AutoGrader.CheckSurfaceHandle(family.SelectedSurface);
                    
                    if(!values.Keys.Contains(key))
                    {
                        values.Add(key, family.SelectedSurface);
                    }    
                }
            }

            // ElementAt on Keys and on Values at the same index gives a matching name and handle,
            // because a Dictionary enumerates both in the same order while it is not modified.
            for(int i = 0; i < values.Count; i++)
            {
                string surfaceName = values.Keys.ElementAt(i);
                if(!SurfaceManagementSettingsCollection.Any(s => s.SurfaceName == surfaceName))
                {
                    Handle surfacehandle = values.Values.ElementAt(i);
                    // An unset boundary layer is written back to UserSettings as 0 before use, so
                    // every later entry also sees 0.
                    if (string.IsNullOrWhiteSpace(UserSettings.Default.BoundaryLineLayer))
                    {
                        UserSettings.Default.BoundaryLineLayer = "0";
                    }
                    SurfaceManagementSettingsWrapper newSurfaceManagementSetting = new SurfaceManagementSettingsWrapper(new SurfaceManagementSettings
                    {
                        SurfaceName = surfaceName,
                        SurfaceHandle = surfacehandle,
                        SelectedBoundaryMethod = SurfaceBoundaryCreationEnum.DontCreate,
                        LayerName = UserSettings.Default.BoundaryLineLayer
                    });
                    SurfaceManagementSettingsCollection.Add(newSurfaceManagementSetting);
                }
            }

            // The backward loop keeps removals from shifting entries that have not been checked
            // yet. Example: entries A, B and C with only B in use; C at index 2 is removed, then A
            // at index 0, leaving B.
            for(int i = SurfaceManagementSettingsCollection.Count - 1; i>=0; i--)
            {
                SurfaceManagementSettingsWrapper surfaceSettings = SurfaceManagementSettingsCollection[i];
                if (!values.Keys.Contains(surfaceSettings.SurfaceName))
                {
                    SurfaceManagementSettingsCollection.Remove(surfaceSettings);
                }
            }
        }

        /// <summary>
        /// Produces an independent wrapper: the wrapper's edits go into its model, the model is
        /// deep-cloned, and a new wrapper is built on the clone. Name and Guid are kept. CopyFamily
        /// changes them afterwards; the edit and breakline paths keep them because the copy
        /// replaces the original.
        /// </summary>
        private GradingFamilyWrapper CopySelectedFamily(GradingFamilyWrapper model)
        {
            GradingFamilyWrapper.UpdateFamilyModel(model);
            GradingFamily deepCopy = new GradingFamily();
            GradingFamily copyFamilyModel = deepCopy.DeepClone(model.Model);
            GradingFamilyWrapper newFamily = new GradingFamilyWrapper(copyFamilyModel);
            return newFamily;

        }

        /// <summary>
        /// Does not reorder the families. It checks each family against the drawing's current
        /// surfaces, styles, layers and sites and resets references that no longer exist. The lists
        /// are read once and shared by every family and child checked.
        /// </summary>
        private void SortGradingFamilies(List<GradingFamilyWrapper> families)
        {
            List<string> FLStyleList = AutoGrader.GetFeatureLineStyleNameList();
            FLStyleList.Sort();

            List<string> layerList = AutoGrader.GetLayerNameList();
            layerList.Sort();
            // Defpoints and 0 are placed ahead of the sorted layers, and Sites ahead of the sorted
            // sites. They are the first entries and therefore the last-resort fallbacks in
            // ValidateChildFilters.
            layerList.Insert(0, "Defpoints");
            layerList.Insert(1, "0");

            List<string> siteList = AutoGrader.GetSiteObjectNameList();
            siteList.Sort();
            siteList.Insert(0, "Sites");

            ObservableCollection<ComboBoxItemSurface> surfaceList = AutoGrader.GetSurfacesFromDoc();

            foreach (GradingFamilyWrapper family in families)
            {
                Autodesk.AutoCAD.DatabaseServices.Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
               
                // A family surface is kept only if its handle still resolves to a TIN surface
                // whose name is in the drawing's surface list. Any exception during the lookup, an
                // object that is not a TIN surface, or an unlisted name all reset it to a default
                // Handle.
                if (family.SelectedSurface != new Handle())
                {
                    ObjectId handleToObjectID;
                    handleToObjectID = new ObjectId();
                    TinSurface tinSurface = null;
                    bool found = false;
                    try
                    {
                        handleToObjectID = database.GetObjectId(false, family.SelectedSurface, 0);
                        // An open-close transaction is used only to read the surface name; the
                        // using blocks dispose of both the transaction and the surface.
                        using (Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
                        using (tinSurface = transaction.GetObject(handleToObjectID, OpenMode.ForRead) as TinSurface)
                        {
                            if (tinSurface != null)
                            {
                                foreach (ComboBoxItemSurface surface in surfaceList)
                                {
                                    if (tinSurface.Name == surface.SurfaceName)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    if (found == false)
                    {
                        family.SelectedSurface = new Handle();
                    }
                }

                //check SURFACE ON CHILD FEATURE LINES
                if (family.DefaultChildLineTemplate != null)
                {
                    // The default template, every child and, for perpendicular families, every
                    // parallel connecting line all go through the same check.
                    ValidateChildFilters(family.DefaultChildLineTemplate, surfaceList, FLStyleList, layerList, siteList);
                }

                foreach (ChildFeatureLineWrapper child in family.ChildFeatureLines)
                {
                    ValidateChildFilters(child, surfaceList, FLStyleList, layerList, siteList);
                }

                if(family.GradingType == GradingTypeEnum.Perpendicular)
                {
                    foreach(ChildFeatureLineWrapper parallelChild in family.ParallelConnectingLines)
                    {
                        ValidateChildFilters(parallelChild, surfaceList, FLStyleList, layerList, siteList);
                    }
                }
            }
        }      
        #endregion

        /// <summary>
        /// Repairs one child's references. A surface handle not found in surfaceList becomes a
        /// default Handle. A style, layer or site missing from its list, other than the literal
        /// Default Formatting - Unspecified, becomes the user default if that is in the list,
        /// otherwise the list's first entry. A style is replaced only when the style list is
        /// non-empty; the layer and site lists always have entries because SortGradingFamilies
        /// inserts Defpoints, 0 and Sites.
        /// </summary>
        private void ValidateChildFilters(ChildFeatureLineWrapper child, ObservableCollection<ComboBoxItemSurface> surfaceList,
            List<string> styleList, List<string> layerList, List<string> siteList)
        {
            bool childSurfaceFound = false;
            foreach (ComboBoxItemSurface surface in surfaceList)
            {
                if (child.SelectedSurface == surface.SurfaceHandle)
                {
                    childSurfaceFound= true;
                    break;
                }
            }
            if(!childSurfaceFound)
            {
                child.SelectedSurface = new Handle();
            }

            if (!styleList.Contains(child.Style) && child.Style != "Default Formatting - Unspecified")
            {
                if (styleList.Contains(UserSettings.Default.FeatureLineStyle))
                {
                    child.Style = UserSettings.Default.FeatureLineStyle;
                }
                else if(styleList.Count > 0)
                {
                    child.Style = styleList[0];
                }
            }

            // Example: a child on layer C-OLD, which no longer exists, while the saved user layer
            // is also missing, ends up on Defpoints, the first entry after the insertion.
            if (!layerList.Contains(child.Layer) && child.Layer != "Default Formatting - Unspecified")
            {
                if (layerList.Contains(UserSettings.Default.FeatureLineLayer))
                {
                    child.Layer = UserSettings.Default.FeatureLineLayer;
                }
                else
                {
                    child.Layer = layerList[0];
                }
            }

            if (!siteList.Contains(child.Site) && child.Site != "Default Formatting - Unspecified")
            {
                if (siteList.Contains(UserSettings.Default.FeatureLineSite))
                {
                    child.Site = UserSettings.Default.FeatureLineSite;
                }
                else
                {
                    child.Site = siteList[0];
                }
            }
        }

        /// <summary>
        /// Recomputes two validation errors on every family, clearing each one first so the flags
        /// match the current list. Errors under HasBeenRun mark a name that another family also
        /// uses. Errors under SelectedSurface mark a surface-based child whose surface equals the
        /// family's own. Every family is compared with every other.
        /// </summary>
        private void UpdateGradingFamilies(ObservableCollection<GradingFamilyWrapper> families)
        {
            foreach (GradingFamilyWrapper g in families)
            {
                g.ClearErrors("HasBeenRun");

                // Positions are compared, rather than just the name, so that a family does not
                // match itself. With two families named A, each finds the other at a different
                // index, and both are flagged.
                int index1 = families.IndexOf(g);
                foreach (GradingFamilyWrapper g2 in families)
                {
                    if (g.FamilyName == g2.FamilyName)
                    {
                        int index2 = families.IndexOf(g2);

                        if (index1 != index2)
                        {
                            g.AddError("HasBeenRun", "FamilyName");
                            break;
                        }
                    }
                }

                g.ClearErrors("SelectedSurface");

                // Only DistanceToSurface and SlopeToSurface children are checked, which are the
                // same methods the run paths refuse for a same-surface conflict.
                if(g.ChildFeatureLines != null && g.ChildFeatureLines.Count > 0)
                {
                    foreach (ChildFeatureLineWrapper c in g.ChildFeatureLines)
                    {
                        if (c.SelectedMethod == MethodSelectionEnum.DistanceToSurface || c.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                        {
                            if (c.SelectedSurface == g.SelectedSurface)
                            {
                                g.AddError("SelectedSurface", "FamilyName");
                            }
                        }
                    }
                }

                
            }
        }

        /// <summary>
        /// For each family whose default child template has MatchDefault set, the current user
        /// style, layer and site are copied into it, and then every child is asked to refresh
        /// through UpdateAllMatchDefaultFormats. Templates created with MatchDefault false, as
        /// OpenEditFamily makes them, are left alone. The values are copied without checking them
        /// against the drawing.
        /// </summary>
        public void UpdateMatchDefaultFamilyFormatting()
        {
            foreach(GradingFamilyWrapper g in GradingFamilies)
            {
                if(g.DefaultChildLineTemplate != null)
                {
                    if(g.DefaultChildLineTemplate.MatchDefault == true)
                    {
                        g.DefaultChildLineTemplate.Style = UserSettings.Default.FeatureLineStyle;
                        g.DefaultChildLineTemplate.Layer = UserSettings.Default.FeatureLineLayer;
                        g.DefaultChildLineTemplate.Site = UserSettings.Default.FeatureLineSite;

                        if(g.ChildFeatureLines != null && g.ChildFeatureLines.Count > 0)
                        {
                            foreach(ChildFeatureLineWrapper c in g.ChildFeatureLines)
                            {
                                c.UpdateAllMatchDefaultFormats();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Has the signature of a routed-command handler, ignores both arguments, and opens the
        /// base help with a null parameter.
        /// </summary>
        private void Help(object obj, ExecutedRoutedEventArgs e)
        {
            base.Help(null);
        }
    }
}
