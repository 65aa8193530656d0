/*
 * Drives the main grading-family window in Civil 3D. It loads saved grading families and surface
 * management settings through two data providers, re-evaluates every stored selection filter
 * against the open drawing, and exposes families and surfaces as observable collections for
 * binding. Commands add, copy, edit, reorder, remove, import, export and run families. Each run
 * first rebuilds the family's parent and child handles from its filters, validates the family, and
 * calls the AutoGrader run method for its grading type with the breakline surface settings found
 * for its surface. Editing works on a deep copy that replaces the original only when the edit
 * window returns true. Licensing is acquired before analytics start.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Utils;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Licensing;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Input;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Assembly = System.Reflection.Assembly;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.CIM.AutoGrader.Windows;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Util.DebugTools;
using TELBEZO.Analytics.Shared;
#pragma warning disable RCS1087
#pragma warning disable RCS1213
#pragma warning disable RCS1090
#pragma warning disable RCS1163
#pragma warning disable RCS1032
#pragma warning disable RCS1021
#pragma warning disable RCS1169
#pragma warning disable RCS1057
#pragma warning disable RCS1233
#pragma warning disable RCS1235
#pragma warning disable RCS1036
#pragma warning disable RCS1214
#pragma warning disable IDE1006
#pragma warning disable IDE0044
#pragma warning disable RCS1080
#pragma warning disable RCS1265
#pragma warning disable RCS1121
#pragma warning disable RCS1146
#pragma warning disable RCS1138
#pragma warning disable RCS1170

namespace TELBEZO.CIM.AutoGrader
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        /// <summary>
        /// Backing fields for the bound commands. They are exposed through plain get/set properties
        /// that raise no change notification, so a binding sees only the value present when it
        /// first reads the property.
        /// </summary>
        private ICommand _runGradingFamilyCommand;        
        private ICommand _zoomToGradingFamilyCommand;
        private ICommand _addFamilyCommand;       
        private ICommand _removeFamilyCommand;
        private ICommand _openEditFamilyCommand;
        private ICommand _copyFamilyCommand;
        private ICommand _saveFamilyToFileCommand;
        private ICommand _loadFamilyFromFileCommand;
        private ICommand _moveUpFamilyCommand;
        private ICommand _moveDownFamilyCommand;
        private ICommand _openCreateSurfaceCommand;
        private ICommand _runAllGradingFamiliesCommand;

        /// <summary>
        /// Persistence for grading families. LoadFamilies treats a null list from it as a failure,
        /// and SaveFamilies hands it the models rebuilt from every wrapper in display order.
        /// </summary>
        private readonly FamilyDataProvider _familyDataProvider;
        /// <summary>
        /// Persistence for surface management settings. LoadSurfaceManagementSettings appends
        /// whatever it returns to the existing collection, and SaveSurfaceManagementSettings writes
        /// back the models of the whole collection.
        /// </summary>
        private readonly SurfaceManagementDataProvider _surfaceDataProvider;
        /// <summary>
        /// Civil document passed to the three edit view models when a family is opened for edit.
        /// UpdateDefaultOptionSettings also walks its feature line styles.
        /// </summary>
        private Autodesk.Civil.ApplicationServices.CivilDocument _civilDoc;
        /// <summary>
        /// Target of the single-family commands: run, zoom, edit, copy, export, move and remove. A
        /// null value means no family is chosen, and the commands that check it then leave the
        /// family list untouched.
        /// </summary>
        private GradingFamilyWrapper _selectedFamily;
        /// <summary>
        /// Families shown in the window. Their order is the order RunAllGradingFamilies grades
        /// them. MoveUpFamily and MoveDownFamily reorder this collection in place, and
        /// OpenEditFamily puts an edited family back at its original index.
        /// </summary>
        private ObservableCollection<GradingFamilyWrapper> _gradingFamilies;
        /// <summary>
        /// Holds one entry per surface used as a family breakline surface. Runs and edits look up a
        /// family's entry by SurfaceHandle, and UpdateSurfaceManagement adds and prunes entries so
        /// they match the families.
        /// </summary>
        private ObservableCollection<SurfaceManagementSettingsWrapper> _surfaceManagementSettingsCollection;
        /// <summary>
        /// Drawing surfaces sorted by name. LoadFamilyFromFile uses this list to turn stored
        /// surface names back into handles of the current drawing.
        /// </summary>
        private ObservableCollection<ComboBoxItemSurface> _allSurfaces;

        /// <summary>
        /// Licensing comes first. If InitializeAndAcquireLicense throws, analytics are never
        /// started and the exception reaches the caller.
        /// </summary>
        internal void Initialize()
        {
            this.InitializeAndAcquireLicense();
            this.InitializeAnalytics();
        }

        private void InitializeAnalytics()
        {
            // The installed product version is read once from the add-in directory and shared by
            // the app-info and product-info records built below.
            string productVersion = ProductInformation.GetInstalledTELBEZOProductVersion(this.AddIn.Environment.AddInAssemblyDirectory);
            var telbezoAppInfo = new TelbezoAppInfo(this.AddIn.Environment.ToolId, this.AddIn.Environment.ApplicationDisplayName, productVersion);
            var productInfo = new TelbezoProductInfo(this.AddIn.Environment.ProductData.Id, this.AddIn.Environment.ProductData.Name, productVersion);
            var autodeskAppInfo = new AutodeskAppInfo(this.AddIn.AutodeskEnvironment.VersionNumber, this.AddIn.AutodeskEnvironment.SubVersionNumber, this.AddIn.AutodeskEnvironment.VersionBuild, this.AddIn.AutodeskEnvironment.Language);
            // Stays null when the signed-in user cannot be read. The analytics session is then
            // started without user details rather than not started at all.
            TelbezoUserInfo telbezoUserInfo = null;
            // Any failure while creating the authentication client or reading the signed-in user
            // is swallowed here, including one caused by a null user. It therefore never stops
            // initialization.
            try
            {
                var addInAuthentication = new AddInAuthentication(Common.GetAddInAuthenticationKey(), AuthenticationEnvironment.Production);
                var signedInUser = addInAuthentication.GetSignedInUser();
                var telbezoOrgInfo = new TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);
                telbezoUserInfo = new TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, telbezoOrgInfo);
            }
            catch
            {
                //ignore
            }

            // Starting the session is wrapped as well. Any analytics failure is swallowed and
            // Initialize returns normally once licensing has succeeded.
            try
            {
                this.StartAnalyticsSession(telbezoAppInfo, productInfo, autodeskAppInfo, telbezoUserInfo);
            }
            catch
            {
                // ignore
            }
        }

        private void InitializeAndAcquireLicense()
        {
            // The licensing request carries the host language, build and version number, this
            // assembly, the window handle, the add-in directory and the tool id, followed by three
            // flags that are all passed as true.
            var initializeLicensingRequest =
                new InitializeLicensingRequest(
                    this.AddIn.AutodeskEnvironment.Language,
                    this.AddIn.AutodeskEnvironment.VersionBuild,
                    this.AddIn.AutodeskEnvironment.VersionNumber,
                    Assembly.GetExecutingAssembly(),
                    this.WindowHandle,
                    this.AddIn.Environment.AddInAssemblyDirectory,
                    this.AddIn.Environment.ToolId,
                    true,
                    true,
                    true);
            var result = this.InitializeLicensing(initializeLicensingRequest);
            // A result without an acquired license ends initialization with an exception. No
            // analytics session is started, and the caller must handle the failure.
            if (!result.LicenseAcquired)
            {
                throw new TELBEZO.Licensing.Client2.LicenseNotFoundException();
            }
        }

        #region Properties
        /// <summary>
        /// The run handlers cast their command parameter to MainWindow to disable and re-enable its
        /// Run All and Close buttons, so the binding is expected to pass the main window itself as
        /// the parameter.
        /// </summary>
        public ICommand RunGradingFamilyCommand
        {
            get
            {
                return _runGradingFamilyCommand;
            }
            set
            {
                _runGradingFamilyCommand = value;
            }
        }

        /// <summary>
        /// Its handler zooms only when the selected family has at least one parent feature line;
        /// otherwise the view is left as it is.
        /// </summary>
        public ICommand ZoomToGradingFamilyCommand
        {
            get
            {
                return _zoomToGradingFamilyCommand;
            }
            set
            {
                _zoomToGradingFamilyCommand = value;
            }
        }

        /// <summary>
        /// Its handler shows the new-family dialog. When the dialog is confirmed, it appends a
        /// uniquely named family, selects it and opens it for edit in the window for the chosen
        /// grading type.
        /// </summary>
        public ICommand AddFamilyCommand
        {
            get
            {
                return _addFamilyCommand;
            }
            set
            {
                _addFamilyCommand = value;
            }
        }
        
        /// <summary>
        /// Its handler asks whether to save, delete or cancel. For save and delete it may also
        /// remove the feature lines the family created, after the user agrees.
        /// </summary>
        public ICommand RemoveFamilyCommand
        {
            get
            {
                return _removeFamilyCommand;
            }
            set
            {
                _removeFamilyCommand = value;
            }
        }

        /// <summary>
        /// Its handler edits a deep copy of the selected family and swaps the copy in only when the
        /// edit window returns true.
        /// </summary>
        public ICommand OpenEditFamilyCommand
        {
            get
            {
                return _openEditFamilyCommand;
            }
            set
            {
                _openEditFamilyCommand = value;
            }
        }

        /// <summary>
        /// Its handler appends a deep copy of the selected family with a new GUID and "(Copy)"
        /// added to its name, then selects the copy.
        /// </summary>
        public ICommand CopyFamilyCommand
        {
            get
            {
                return _copyFamilyCommand;
            }
            set
            {
                _copyFamilyCommand = value;
            }
        }

        /// <summary>
        /// Its handler exports the selected family as indented JSON to a .ag file. Surface handles
        /// are turned into names first, and the handle lists are cleared.
        /// </summary>
        public ICommand SaveFamilyToFileCommand
        {
            get
            {
                return _saveFamilyToFileCommand;
            }
            set
            {
                _saveFamilyToFileCommand = value;
            }
        }

        /// <summary>
        /// Its handler imports a .ag or .json file. It tries the single-family format first and
        /// falls back to a list of families.
        /// </summary>
        public ICommand LoadFamilyFromFileCommand
        {
            get
            {
                return _loadFamilyFromFileCommand;
            }
            set
            {
                _loadFamilyFromFileCommand = value;
            }
        }

        /// <summary>
        /// Its handler swaps the selected family with the one above it; the first family stays
        /// where it is.
        /// </summary>
        public ICommand MoveUpFamilyCommand
        {
            get
            {
                return _moveUpFamilyCommand;
            }
            set
            {
                _moveUpFamilyCommand = value;
            }
        }

        /// <summary>
        /// Its handler swaps the selected family with the one below it; the last family stays where
        /// it is.
        /// </summary>
        public ICommand MoveDownFamilyCommand
        {
            get
            {
                return _moveDownFamilyCommand;
            }
            set
            {
                _moveDownFamilyCommand = value;
            }
        }

        /// <summary>
        /// Its handler opens the surface creation dialog. When the dialog returns true, it reloads
        /// AllSurfaces and makes every family re-announce its SelectedSurface.
        /// </summary>
        public ICommand OpenCreateSurfaceCommand
        {
            get
            {
                return _openCreateSurfaceCommand;
            }
            set
            {
                _openCreateSurfaceCommand = value;
            }
        }

        /// <summary>
        /// Its handler runs every family in list order, validating each one. Same-surface conflicts
        /// are collected and reported in one message at the end.
        /// </summary>
        public ICommand RunAllGradingFamiliesCommand
        {
            get
            {
                return _runAllGradingFamiliesCommand;
            }
            set
            {
                _runAllGradingFamiliesCommand = value;
            }
        }

        /// <summary>
        /// Raises change notification on every assignment, even when the same document is assigned
        /// again.
        /// </summary>
        public Autodesk.Civil.ApplicationServices.CivilDocument CivilDoc
        {
            get { return _civilDoc; }
            set
            {
                _civilDoc = value;
                this.RaisePropertyChanged("CivilDoc");
            }
        }
        /// <summary>
        /// Raises change notification only when a different reference is assigned, so assigning the
        /// same wrapper again is silent.
        /// </summary>
        public GradingFamilyWrapper SelectedFamily
        {
            get
            {
                return _selectedFamily;
            }
            set
            {
                if (_selectedFamily != value)
                {
                    _selectedFamily = value;
                    this.RaisePropertyChanged("SelectedFamily");
                }
            }
        }
        /// <summary>
        /// True exactly when SelectedFamily is not null; the value is computed on each read.
        /// </summary>
        public bool IsFamilySelected
        {
            get
            {
                if (this.SelectedFamily == null)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// Assigning a new collection raises a notification. LoadFamilies and the commands instead
        /// call Clear, Add, Remove, RemoveAt and Move on the existing instance, so that instance
        /// must already exist before LoadFamilies runs.
        /// </summary>
        public ObservableCollection<GradingFamilyWrapper> GradingFamilies
        {
            get
            {
                return _gradingFamilies;
            }
            set
            {
                _gradingFamilies = value;
                this.RaisePropertyChanged("GradingFamilies");
            }
        }
        /// <summary>
        /// LoadSurfaceManagementSettings and UpdateSurfaceManagement add to the existing instance,
        /// so the collection must be assigned before either of them runs.
        /// </summary>
        public ObservableCollection<SurfaceManagementSettingsWrapper> SurfaceManagementSettingsCollection
        {
            get
            {
                return _surfaceManagementSettingsCollection;
            }
            set
            {
                _surfaceManagementSettingsCollection = value;
                this.RaisePropertyChanged("SurfaceManagementSettingsCollection");
            }
        }
        /// <summary>
        /// LoadSurfaces assigns this property twice, so bound views receive two notifications, and
        /// the second one carries the list sorted by name.
        /// </summary>
        public ObservableCollection<ComboBoxItemSurface> AllSurfaces
        {
            get
            {
                return _allSurfaces;
            }
            set
            {
                _allSurfaces = value;
                this.RaisePropertyChanged("AllSurfaces");
            }
        }

        #endregion

        #region Private Methods
        private void UpdateDefaultOptionSettings()
        {
            var cDoc = CivilApplication.ActiveDocument;
            // The drawing's style names, layer names and site names are read once, so every check
            // below compares against the same lists.
            var allFormattingSettingStyles = AutoGrader.GetAllStylesAsStringList();
            var allFormattingSettingLayers = AutoGrader.GetAllLayers();
            var allSiteNames = AutoGrader.GetAllSitesAsStringList();

            //default style
            var controlDefaultAlignmentStyle = "";
            // The grading settings' feature line style value is compared with the name of every
            // feature line style. The last name that matches is kept; if none matches, the
            // variable stays as it was initialized above.
            string gradingFeatureLineStyleGuid = cDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
            foreach (var featureLineStyleId in CivilDoc.Styles.FeatureLineStyles)
            {
                // Each style is opened for read only long enough to read its name; the using block
                // disposes it afterwards.
                using (FeatureLineStyle s = featureLineStyleId.GetObject(OpenMode.ForRead) as FeatureLineStyle)
                {
                    if (s.Name == gradingFeatureLineStyleGuid)
                    {
                        controlDefaultAlignmentStyle = s.Name;
                    }
                }
            }
                        
            //layer
            String controlDefaultalignmentLayer;
            // The drawing's object layer setting for feature lines supplies the fallback layer. It
            // is used for both the feature line layer and the boundary line layer below.
            controlDefaultalignmentLayer = cDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
            
            //check user settings, it's valid. If not, set to default

            if (UserSettings.Default.FeatureLineStyle != null)
            {
                // A stored style that is no longer in this drawing's style list is replaced by the
                // drawing default found above. A style that is still listed is left unchanged.
                if (!allFormattingSettingStyles.Contains(UserSettings.Default.FeatureLineStyle))
                {
                    UserSettings.Default.FeatureLineStyle = controlDefaultAlignmentStyle;
                }
            }
            else
            {
                UserSettings.Default.FeatureLineStyle = controlDefaultAlignmentStyle;
            }

            #region Layer Setting

            if (UserSettings.Default.FeatureLineLayer != null)
            {
                // A stored layer missing from the drawing's layers is replaced by the feature line
                // object layer; a null layer gets the same value.
                if (!allFormattingSettingLayers.Contains(UserSettings.Default.FeatureLineLayer))
                {
                    UserSettings.Default.FeatureLineLayer = controlDefaultalignmentLayer;
                }
            }
            else
            {
                UserSettings.Default.FeatureLineLayer = controlDefaultalignmentLayer;
            }

            #endregion

            #region Site Setting

            if (UserSettings.Default.FeatureLineSite != null)
            {
                if (!allSiteNames.Contains(UserSettings.Default.FeatureLineSite))
                {
                    UserSettings.Default.FeatureLineSite = "<none>";
                }
            }
            else
            {
                UserSettings.Default.FeatureLineSite = "<none>";
            }

            if (UserSettings.Default.BoundaryLineLayer != null)
            {
                // The boundary line layer is checked against the same layer list and falls back to
                // the same feature line object layer.
                if (!allFormattingSettingLayers.Contains(UserSettings.Default.BoundaryLineLayer))
                {
                    UserSettings.Default.BoundaryLineLayer = controlDefaultalignmentLayer;
                }
            }
            else
            {
                UserSettings.Default.BoundaryLineLayer = controlDefaultalignmentLayer;
            }

            #endregion          

        }
       
        /// <summary>
        /// Rebuilds GradingFamilies from the provider. Each stored family is wrapped, given a GUID
        /// if it has none, marked as not run, and given a default child line template if it has
        /// none. All its filters are then re-evaluated against the current drawing before station
        /// objects and line counts are recomputed. Every wrapper is verified before any is added,
        /// and the method returns the GradingFamilies instance, or null when the provider returns
        /// null.
        /// </summary>
        public ObservableCollection<GradingFamilyWrapper> LoadFamilies()
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            // The collection is emptied before the provider is asked, so a null result leaves the
            // window with no families at all.
            GradingFamilies.Clear();
            List<GradingFamily> families = this._familyDataProvider.LoadFamilies();
            List<GradingFamilyWrapper> wrapperList = new List<GradingFamilyWrapper>();

            // A null list means the provider could not load. The user is told, and null is
            // returned with GradingFamilies already empty.
            if (families == null)
            {
                MessageBox.Show("Unable to load families.");
                return null;
            }

            foreach (var family in families)
            {
                //Initialize the wrapper and set it to not have been ran since last loading
                GradingFamilyWrapper wrapper = new GradingFamilyWrapper(family);

                // A family stored without a GUID gets a new one here. The GUID is passed with the
                // family name to RemoveSelectedFeatureLinesThatWereCreatedByFamily below and on
                // every run.
                if (wrapper.FamilyGuid == Guid.Empty)
                {
                    wrapper.FamilyGuid = Guid.NewGuid();
                }
                // HasBeenRun is reset on every load. RemoveFamily therefore has to search the
                // drawing for the family's child lines instead of relying on this flag.
                wrapper.HasBeenRun = false;

                // A family stored without a default child line template receives one built from
                // the user settings. Anything not valid in the drawing falls back to the grading
                // feature line style and the feature line object layer.
                if (wrapper.DefaultChildLineTemplate == null)
                {
                    var civilDoc = CivilApplication.ActiveDocument;
                    // The starting values of the site and layer are placeholders; every branch
                    // below overwrites both.
                    var currentSite = "0";
                    var currentLayer = "<none>";

                    string controlDefaultAlignmentStyle;
                    //check usersettings
                    if (UserSettings.Default.FeatureLineStyle != null)
                    {
                        // The stored style is used only if the drawing still has a style by that
                        // name; otherwise the grading settings' feature line style value is used.
                        if (AutoGrader.GetAllStylesAsStringList().Contains(UserSettings.Default.FeatureLineStyle))
                        {
                            controlDefaultAlignmentStyle = UserSettings.Default.FeatureLineStyle;
                        }
                        else
                        {
                            controlDefaultAlignmentStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                        }
                    }
                    else
                    {
                        controlDefaultAlignmentStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                    }

                    //build alignment layer default template
                    var allFormattingSettingLayers = AutoGrader.GetAllLayers();

                    // The search stops at the first layer whose name equals the stored layer. If
                    // no layer matches, or no layer is stored, the drawing's feature line object
                    // layer is used.
                    if (UserSettings.Default.FeatureLineLayer != null)
                    {
                        var found = false;
                        foreach (var layerName in allFormattingSettingLayers)
                        {
                            if (layerName == UserSettings.Default.FeatureLineLayer)
                            {
                                currentLayer = UserSettings.Default.FeatureLineLayer;
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            currentLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                        }
                    }
                    else
                    {
                        currentLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                    }
                    //check usersettings
                    if (UserSettings.Default.FeatureLineSite != null)
                    {
                        if (AutoGrader.GetAllSitesAsStringList().Contains(UserSettings.Default.FeatureLineSite))
                        {
                            currentSite = UserSettings.Default.FeatureLineSite;
                        }
                        else
                        {
                            currentSite = "<none>";
                        }
                    }
                    else
                    {
                        currentSite = "<none>";
                    }

                    //add default template
                    var defaultChildLineTemplate = new ChildFeatureLine()
                    {
                        GradingChildName = "Family Default",
                        MatchDefault = true,
                        Style = controlDefaultAlignmentStyle,
                        Layer = currentLayer,
                        Site = currentSite,
                        SelectedNamingConvention = NamingConvetionEnum.ComponentName
                    };

                    // The template created during a load has MatchDefault true and uses the
                    // component-name naming convention. It is wrapped together with its owning
                    // family wrapper before being attached.
                    var defaultChildLineTemplateWrapper = new ChildFeatureLineWrapper(defaultChildLineTemplate, wrapper);
                    wrapper.DefaultChildLineTemplate = defaultChildLineTemplateWrapper;
                }

                // One updater is used for every filter of this family, including the per-child
                // filters below, where the wrapper passes only the list of object types it wants.
                FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                // always update the loaded family properties to the current drawing as 
                // feature line names and ids can change when a new drawing is loaded. 
                filterObjectUpdater.UpdateFilterObjects(wrapper.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                // The filter wrapper is rebuilt from the updated model so that its selection lists
                // reflect the refresh. The parent candidates are then the manual selections
                // followed by the filter selections.
                wrapper.FilterSettings = new FilterSettingsWrapper(wrapper.FilterSettings.Model);
                var model = new ObservableCollection<Handle>(wrapper.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapper.FilterSettings.FilterSelectedFeatureLines).ToList());
                // The combined handles, together with the family name and GUID, go through
                // RemoveSelectedFeatureLinesThatWereCreatedByFamily before they become the
                // family's parent feature lines.
                AutoGrader.RemoveSelectedFeatureLinesThatWereCreatedByFamily(model, wrapper.FamilyName, wrapper.FamilyGuid);
                wrapper.ParentFeatureLines = model;
                // update model of line to grade existing named filter selections
                if (wrapper.GradingType == GradingTypeEnum.Perpendicular)
                {
                    // Perpendicular families grading existing lines refresh their child filter
                    // over feature lines, polylines, lines, arcs and parcel segments.
                    // FilterSelectedChildFeatureLines then narrows the resulting handles.
                    if (wrapper.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                    {
                        filterObjectUpdater.UpdateFilterObjects(wrapper.PerpChildFilterOptionSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc), typeof(Autodesk.Civil.DatabaseServices.ParcelSegment) });
                        wrapper.PerpChildFilterOptionSettings = new FilterSettingsWrapper(wrapper.PerpChildFilterOptionSettings.Model);
                        wrapper.SelectedChildFeatureLines = new ObservableCollection<Handle>(wrapper.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(wrapper.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                        
                        // the order of feature lines may change each time as they are re-ordered on file load;
                        // this is fine but any difference between the number of filtered lines at this point 
                        // and the number originally selected points to modified child lines being included 
                        //add a feature line to the document (designed to prevent), so a filter is applied
                        wrapper.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(wrapper);
                    }
                    else
                    {
                        // Otherwise each child that targets feature lines or slopes to a polyline
                        // has its own filter refreshed and its TargetLines rebuilt. Children using
                        // other methods keep their stored targets.
                        foreach (var wrapperChild in wrapper.ChildFeatureLines)
                        {
                            if (wrapperChild.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                            {
                                filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                                wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                            }
                            else if (wrapperChild.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                FilterObjectUpdater filterPolylineObjectUpdater = new FilterObjectUpdater();
                                // Polyline targets are refreshed with the same updater as feature
                                // line targets; only the type list passed in differs.
                                filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(Polyline) });
                                wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                            }
                        }
                    }
                }
                else if (wrapper.GradingType == GradingTypeEnum.TemplateInsertion)
                {
                    // Template insertion families refresh their station filter over feature lines,
                    // polylines, lines and arcs. Their parents still come only from the main
                    // filter above.
                    filterObjectUpdater.UpdateFilterObjects(wrapper.StationOptionSettings.FilterSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc) });
                    wrapper.StationOptionSettings.FilterSettings = new FilterSettingsWrapper(wrapper.StationOptionSettings.FilterSettings.Model);
                }

                // More than one parent switches the family into multiple-parent mode: two handles
                // set the flag true, while one handle or none sets it false.
                if (wrapper.ParentFeatureLines.Count > 1)
                {
                    wrapper.HasMultipleParentLines = true;
                } 
                else
                {
                    wrapper.HasMultipleParentLines = false;
                }

                // Perpendicular and template families keep one station object per parent line;
                // parallel families skip this reconciliation.
                if (wrapper.GradingType != GradingTypeEnum.Parallel)
                {
                    //If last file loaded was not perpendicular, station options may have parent lines
                    if (wrapper.ParentFeatureLines.Count == 0)
                    {
                        // With no parents left, every station object is dropped.
                        wrapper.StationOptionSettings.ParentLineStationObjects.Clear();
                    }
                    //If the number of parent references changed due to other drawings loading or deleting previous parent lines
                    else if (wrapper.ParentFeatureLines.Count != wrapper.StationOptionSettings.ParentLineStationObjects.Count)
                    {
                        //remove previous parent lines that are not in this family
                        for (int i = wrapper.StationOptionSettings.ParentLineStationObjects.Count - 1; i >= 0; i--)
                        {
                            // The loop walks backwards, so removing an entry does not shift the
                            // entries still to be visited.
                            var stationObject = wrapper.StationOptionSettings.ParentLineStationObjects[i];
                            // Only station objects whose parent handle is no longer among the
                            // parents are removed. Surviving station objects keep their station
                            // values.
                            if (!wrapper.ParentFeatureLines.Contains(stationObject.ParentLineHandle))
                            {
                                wrapper.StationOptionSettings.ParentLineStationObjects.Remove(stationObject);
                            }
                        }

                        //add new parent lines added after the most recent drawing
                        ObservableCollection<Handle> linesToAdd = new ObservableCollection<Handle>();
                        // Parents without a station object are collected. For example, parents A,
                        // B and C with station objects for A and D first lose D, and then B and C
                        // are added.
                        foreach (var parentLineHandle in wrapper.ParentFeatureLines)
                        {
                            if (wrapper.StationOptionSettings.ParentLineStationObjects.Where(p => p.ParentLineHandle == parentLineHandle).FirstOrDefault() == null)
                            {
                                linesToAdd.Add(parentLineHandle);
                            }
                        }
                        // AddNewParentLineObjects receives the family and only the new handles,
                        // and its result becomes the station object list.
                        wrapper.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.AddNewParentLineObjects(wrapper, linesToAdd);
                    }
                }
                

                if (wrapper.GradingType == GradingTypeEnum.Perpendicular)
                {
                    //check parent lines for invalid data types
                    if (wrapper.ParentFeatureLines.Count > 0)
                    {
                        //catches an exception where the parent line wass null
                        foreach (var stationObject in wrapper.StationOptionSettings.ParentLineStationObjects)
                        {
                            // A single null station object causes the whole list to be rebuilt
                            // from all parent handles; the loop stops at the first null.
                            if (stationObject == null)
                            {
                                wrapper.StationOptionSettings.ParentLineStationObjects = StationOptionSettingsWrapper.AddNewParentLineObjects(wrapper, wrapper.ParentFeatureLines);
                                break;
                            }
                        }
                        // Station values are checked whenever the family has parents, including
                        // right after a rebuild.
                        AutoGrader.CheckParentLineStationValues(wrapper.StationOptionSettings);
                    }

                    //update child lines
                    if (wrapper.SelectedChildFeatureLines.Count > 0)
                    {
                        // The stored child handles are checked against the current drawing's
                        // feature lines and polylines, and the result replaces the list before the
                        // count is computed.
                        wrapper.SelectedChildFeatureLines = AutoGrader.CheckCurrentDrawingForFeatureLinesAndPolylines(wrapper.SelectedChildFeatureLines);
                    }
                    //update matching perpendicular template lines
                    if (wrapper.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                    {

                    }
                    else
                    {
                        // Target feature lines and slope-to-polyline targets of each template
                        // child are refreshed here as well, so the line count below uses current
                        // selections.
                        foreach (var wrapperChild in wrapper.ChildFeatureLines)
                        {
                            if (wrapperChild.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                            {
                                FilterObjectUpdater filterObjectUpdaterMatch = new FilterObjectUpdater();
                                filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                                wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                            }
                            else if (wrapperChild.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                            {
                                FilterObjectUpdater filterPolylineObjectUpdater = new FilterObjectUpdater();
                                filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(Polyline) });
                                wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                            }
                        }
                    }

                    //run calculations
                    wrapper.LinesToCreateCount = GradingFamilyWrapper.UpdatePerpLineCount(
                        wrapper.SelectedStationingOption,
                        wrapper.MinRange,
                        wrapper.MaxRange,
                        wrapper.StationOptionSettings,
                        wrapper.ParentFeatureLines,
                        wrapper.ChildFeatureLines,
                        wrapper.SelectedLinesToGradeOption,
                        wrapper.SelectedChildFeatureLines);
                }

                // For template families, each child's template objects are checked against the
                // drawing first, then the line count is recomputed.
                if (wrapper.GradingType == GradingTypeEnum.TemplateInsertion)
                {
                    if (wrapper.ChildFeatureLines != null && wrapper.ChildFeatureLines.Count > 0)
                    {
                        foreach (var wrapperChild in wrapper.ChildFeatureLines)
                        {
                            // Each child's template objects are replaced by whatever
                            // CheckCurrentDrawingForFeatureLines returns for them.
                            wrapperChild.TemplateObjects = AutoGrader.CheckCurrentDrawingForFeatureLines(wrapperChild.TemplateObjects);
                        }
                    }
                    // Unlike the perpendicular count, this count receives only the stationing
                    // option, range, station settings and children; no parent or child handles are
                    // passed.
                    wrapper.LinesToCreateCount = GradingFamilyWrapper.UpdateTemplateLineCount(
                            wrapper.SelectedStationingOption,
                            wrapper.MinRange,
                            wrapper.MaxRange,
                            wrapper.StationOptionSettings,
                            wrapper.ChildFeatureLines);
                }              
                // Wrappers are collected in a local list first, so GradingFamilies stays empty
                // while the drawing-specific checks run.
                wrapperList.Add(wrapper);
            }

            // need to read selections and check existence of objects and styles
            // this will allow the display to accurately reflect what the grading
            // engine will execute. 
            this.VerifyDrawingSpecificProperties(wrapperList);

            // Wrappers are added only after they have all been verified, so the bound list never
            // shows a family that has not been checked.
            foreach (var wrapper in wrapperList)
            {
                GradingFamilies.Add(wrapper);
            }

            //Check for errors
            CheckForFamilyErrors(GradingFamilies);

            // Returns the same instance that backs the GradingFamilies property, not a copy.
            return GradingFamilies;
        }

        /// <summary>
        /// Each wrapper first pushes its edits into its model, and then a converted model is
        /// collected. The whole list is written in one call, so the stored order is the display
        /// order.
        /// </summary>
        public void SaveFamilies()
        {
            List<GradingFamily> modelList = new List<GradingFamily>();
            foreach (var wrapper in GradingFamilies)
            {
                // UpdateFamilyModel must run before the conversion, otherwise edits held only in
                // the wrapper would not reach the saved model.
                GradingFamilyWrapper.UpdateFamilyModel(wrapper);
                GradingFamily model = new GradingFamily();
                model = GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(wrapper);
                modelList.Add(model);
            }
            this._familyDataProvider.SaveFamilies(modelList);

            //Clear static var lists in AutoGrader just to be safe
            AutoGrader._AllFeatureLines.Clear();
            AutoGrader._AllSiteNames.Clear();
        }
        
        /// <summary>
        /// Appends the stored surface settings to the existing collection. Entries stored without a
        /// layer get the boundary line layer from the user settings, or "Drawing Settings" when
        /// that setting is blank or whitespace.
        /// </summary>
        public void LoadSurfaceManagementSettings()
        {
            List<SurfaceManagementSettings> surfaceManagementSettings = this._surfaceDataProvider.LoadSurfaceSettings();

            foreach (var sms in surfaceManagementSettings)
            {
                // Only a null layer is replaced; any stored layer string is kept as it is.
                if (sms.LayerName == null)
                {
                    if (string.IsNullOrWhiteSpace(UserSettings.Default.BoundaryLineLayer))
                    {
                        sms.LayerName = "Drawing Settings";
                    }
                    else
                    {
                        sms.LayerName = UserSettings.Default.BoundaryLineLayer;
                    }
                }

                SurfaceManagementSettingsWrapper wrapper = new SurfaceManagementSettingsWrapper(sms);
                SurfaceManagementSettingsCollection.Add(wrapper);
            }
        }

        /// <summary>
        /// Mirrors SaveFamilies: each wrapper updates its model, a converted model is collected,
        /// and the complete list is saved in one call.
        /// </summary>
        public void SaveSurfaceManagementSettings()
        {
            List<SurfaceManagementSettings> modelList = new List<SurfaceManagementSettings>();
            foreach (var wrapper in SurfaceManagementSettingsCollection)
            {
                SurfaceManagementSettingsWrapper.UpdateBoundarySettingsModel(wrapper);
                SurfaceManagementSettings model = new SurfaceManagementSettings();
                model = SurfaceManagementSettingsWrapper.ConvertFromBoundarySettingsWrapperToModel(wrapper);
                modelList.Add(model);
            }
            this._surfaceDataProvider.SaveSurfaceSettings(modelList);
        }

        public void LoadSurfaces()
        {
            //We need all surfaces regardless of ByLayer visibility because breakline surfaces will not be visible
            AllSurfaces = AutoGrader.GetAllSurfacesAsComboBoxItemSurfaces();            
            // Sorting produces a new list, so AllSurfaces is replaced with a new collection rather
            // than reordered in place.
            List<ComboBoxItemSurface> sortedList = AllSurfaces.OrderBy(x => x.SurfaceName).ToList();
            AllSurfaces = new ObservableCollection<ComboBoxItemSurface>(sortedList);
        }

        /// <summary>
        /// Runs the selected family. It refreshes the family's filters the same way LoadFamilies
        /// does, then checks parents, children and surfaces. If all checks pass, it disables the
        /// Run All and Close buttons and calls the parallel, perpendicular or template run. The
        /// buttons are enabled again both on normal exit and after an exception has been reported.
        /// </summary>
        private void RunGradingFamily(object obj)
        {
            // The command parameter is expected to be the MainWindow, whose Run All and Close
            // buttons are switched off during grading and on again afterwards.
            var window = obj as MainWindow;

            try
            {
                // With no selected family nothing is graded, but the buttons are still enabled
                // again below.
                if (this.SelectedFamily != null)
                {
                    // since the text property is not directly bound to the grading family
                    // check the values of the selection filters before grading
                    FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                    filterObjectUpdater.UpdateFilterObjects(this.SelectedFamily.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                    this.SelectedFamily.FilterSettings = new FilterSettingsWrapper(this.SelectedFamily.FilterSettings.Model);
                    // Parent handles are rebuilt from manual plus filter selections on every run,
                    // because the filter text is not bound to the family.
                    ObservableCollection<Handle> modelFL = new ObservableCollection<Handle>(this.SelectedFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(this.SelectedFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                    AutoGrader.RemoveSelectedFeatureLinesThatWereCreatedByFamily(modelFL, this.SelectedFamily.FamilyName, this.SelectedFamily.FamilyGuid);
                    this.SelectedFamily.ParentFeatureLines = modelFL;

                    if (this.SelectedFamily.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        // Perpendicular families grading existing lines refresh their child filter
                        // and narrow it with FilterSelectedChildFeatureLines, exactly as during
                        // load.
                        if (this.SelectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            filterObjectUpdater.UpdateFilterObjects(this.SelectedFamily.PerpChildFilterOptionSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc), typeof(Autodesk.Civil.DatabaseServices.ParcelSegment) });
                            this.SelectedFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.SelectedFamily.PerpChildFilterOptionSettings.Model);
                            var modelChild = new ObservableCollection<Handle>(this.SelectedFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(this.SelectedFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                            this.SelectedFamily.SelectedChildFeatureLines = modelChild;

                            // the order of feature lines may change each time as they are re-ordered on file load;
                            // this is fine but any difference between the number of filtered lines at this point 
                            // and the number originally selected points to modified child lines being included 
                            //add a feature line to the document (designed to prevent), so a filter is applied
                            this.SelectedFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(this.SelectedFamily);
                        }
                        else
                        {
                            // Other perpendicular families refresh the target filters of their
                            // feature-line and polyline children before validation.
                            foreach (var wrapperChild in this.SelectedFamily.ChildFeatureLines)
                            {
                                if (wrapperChild.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                {
                                    filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                                    wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                    wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                                else if (wrapperChild.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                {
                                    FilterObjectUpdater filterPolylineObjectUpdater = new FilterObjectUpdater();
                                    filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(Polyline) });
                                    wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                    wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                            }
                        }
                    }
                    else if (this.SelectedFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        // Template families refresh their station filter before validation; their
                        // parents still come from the main filter above.
                        filterObjectUpdater.UpdateFilterObjects(this.SelectedFamily.StationOptionSettings.FilterSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc) });
                        this.SelectedFamily.StationOptionSettings.FilterSettings = new FilterSettingsWrapper(this.SelectedFamily.StationOptionSettings.FilterSettings.Model);
                    }

                    //Check for parents
                    if (this.SelectedFamily.ParentFeatureLines.Count > 0)
                    {
                        //Error catches
                        bool CanRun = true;
                        // hasParent marks the one failure that still allows breaklines to be
                        // added: the family has parents but defines no children.
                        bool hasParent = false;
                        // A family with parents but no children cannot be graded. This case alone
                        // sets hasParent, which later lets its breaklines be added to the surface.
                        if (this.SelectedFamily.ChildFeatureLines.Count == 0)
                        {
                            CanRun = false;
                            hasParent = true;
                            MessageBox.Show("No child entities are defined or referenced in the family. No feature lines were created or edited.");
                        }
                        
                        //check for child lines for perpendicular selected child lines only
                        //do not check for child lines on family run (need to allow family to run to
                        //create perpendicular template)
                        if (this.SelectedFamily.GradingType == GradingTypeEnum.Perpendicular && 
                            this.SelectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting &&
                            this.SelectedFamily.SelectedChildFeatureLines.Count == 0)
                        {
                            // Grading existing lines needs at least one child handle after
                            // filtering. Perpendicular families that create their lines from a
                            // template are exempt.
                            CanRun = false;
                            MessageBox.Show("No child entities are defined or referenced in the family. No feature lines were created or edited.");
                        }

                        foreach (var childFeatureLine in this.SelectedFamily.ChildFeatureLines)
                        {
                            // Surface-based children need a surface, and it must differ from the
                            // family's breakline surface. The first failure shows its message and
                            // stops checking the remaining children.
                            if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface || childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                // The default handle means no surface is selected for the child.
                                if (childFeatureLine.SelectedSurface == default(Handle))
                                {
                                    CanRun = false;
                                    MessageBox.Show("No surface selected for Distance to Surface or Slope to Surface method. Please select a surface.");
                                    break;
                                }

                                // Using the same surface for the child and for the family's
                                // breaklines is rejected, and the user is asked to reselect.
                                if (childFeatureLine.SelectedSurface == this.SelectedFamily.SelectedSurface)
                                {
                                    CanRun = false;
                                    MessageBox.Show("The families selected breakline surface matches a child line selected surface. Please reselect a surface.");
                                    break;
                                }

                                if (childFeatureLine.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                {
                                    FilterObjectUpdater filterTargetObjectUpdater = new FilterObjectUpdater();
                                    filterObjectUpdater.UpdateFilterObjects(childFeatureLine.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                                    childFeatureLine.FilterSettings = new FilterSettingsWrapper(childFeatureLine.FilterSettings.Model);
                                    childFeatureLine.TargetLines = new ObservableCollection<Handle>(childFeatureLine.FilterSettings.ManuallySelectedFeatureLines.Concat(childFeatureLine.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                                else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                {
                                    FilterObjectUpdater filterPolylineObjectUpdater = new FilterObjectUpdater();
                                    filterObjectUpdater.UpdateFilterObjects(childFeatureLine.FilterSettings.Model, new List<Type> { typeof(Polyline) });
                                    childFeatureLine.FilterSettings = new FilterSettingsWrapper(childFeatureLine.FilterSettings.Model);
                                    childFeatureLine.TargetLines = new ObservableCollection<Handle>(childFeatureLine.FilterSettings.ManuallySelectedFeatureLines.Concat(childFeatureLine.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                            }
                        }

                        // Only a family that passed every check is graded. The buttons are
                        // disabled first, so Run All and Close cannot be pressed during the run.
                        if (CanRun)
                        {
                            window.btnRunAll.IsEnabled = false;
                            window.btnClose.IsEnabled = false;

                            //Get breakline surface settings
                            SurfaceManagementSettingsWrapper breaklineSurfaceSettings = null;
                            // Breakline settings are passed only when the family has a surface
                            // that also has an entry in SurfaceManagementSettingsCollection;
                            // otherwise the run receives null.
                            if (this.SelectedFamily.SelectedSurface != default(Handle) && this.SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == this.SelectedFamily.SelectedSurface))
                            {
                                breaklineSurfaceSettings = this.SurfaceManagementSettingsCollection.Where(s => s.SurfaceHandle == this.SelectedFamily.SelectedSurface).FirstOrDefault();
                            }

                            if (this.SelectedFamily.GradingType == GradingTypeEnum.Parallel)
                            {
                                // Parallel families go straight to the run, with no extra station
                                // or target refresh.
                                AutoGrader.RunParallelCommand(this.SelectedFamily, breaklineSurfaceSettings);
                            }
                            else if (this.SelectedFamily.GradingType == GradingTypeEnum.Perpendicular)
                            {
                                // update filter settings below; the child feature line objects should refresh
                                // based on the current selection filters before running the perpendicular lines. 
                                filterObjectUpdater.UpdateFilterObjects(this.SelectedFamily.PerpChildFilterOptionSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc), typeof(Autodesk.Civil.DatabaseServices.ParcelSegment) });
                                // The child filter is refreshed again just before the run, and the
                                // pre-run handle list is kept for comparison after grading.
                                this.SelectedFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.SelectedFamily.PerpChildFilterOptionSettings.Model);
                                var selectedChildFeatureLinesBeforeUpdateModel = new ObservableCollection<Handle>(this.SelectedFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(this.SelectedFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                                this.SelectedFamily.SelectedChildFeatureLines = selectedChildFeatureLinesBeforeUpdateModel;
                                this.SelectedFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(this.SelectedFamily);

                                // grading lines at intersections updates the child line filters
                                // re-apply the named filter to account for modifications in child lines
                                if (this.SelectedFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                                {
                                    // Grading existing lines may change the child lines, so after
                                    // the run the child filter is evaluated once more and its
                                    // result replaces SelectedChildFeatureLines.
                                    var modelChildBeforeRun = selectedChildFeatureLinesBeforeUpdateModel;
                                    AutoGrader.RunPerpendicularCommand(this.SelectedFamily, breaklineSurfaceSettings);
                                    filterObjectUpdater.UpdateFilterObjects(this.SelectedFamily.PerpChildFilterOptionSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc), typeof(Autodesk.Civil.DatabaseServices.ParcelSegment) });
                                    this.SelectedFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(this.SelectedFamily.PerpChildFilterOptionSettings.Model);

                                    ObservableCollection<Handle> modelChildAfterRun = new ObservableCollection<Handle>(this.SelectedFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(this.SelectedFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                                    this.SelectedFamily.SelectedChildFeatureLines = modelChildAfterRun;

                                    // A different number of child handles before and after the
                                    // run, for example 5 before and 3 after, triggers a warning
                                    // that the formatting settings removed lines from the filter.
                                    if (modelChildBeforeRun.Count != modelChildAfterRun.Count)
                                    {
                                        MessageBox.Show("The number of referenced child feature lines has been reduced due to the formatting settings applied. Ensure that formatting settings don't accidentally remove child feature lines from the grading family filter settings.");
                                    }
                                }
                                else
                                {
                                    //Use Range to reduce parent line stations if the range values are reversed
                                    if (this.SelectedFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                    {
                                        // Range stationing trims station values per parent line
                                        // before the run. With MinRange 10 and MaxRange 50,
                                        // stations 5 and 60 are removed and 30 stays.
                                        foreach (var parentLineStationObject in this.SelectedFamily.StationOptionSettings.ParentLineStationObjects)
                                        {
                                            if (this.SelectedFamily.MinRange < this.SelectedFamily.MaxRange)
                                            {
                                                // Indices run backwards so that removing a value
                                                // does not skip the next one.
                                                for (int i = parentLineStationObject.StationValues.Count - 1; i >= 0; i--)
                                                {
                                                    var station = parentLineStationObject.StationValues[i];
                                                    if (station < this.SelectedFamily.MinRange || station > this.SelectedFamily.MaxRange)
                                                    {
                                                        parentLineStationObject.StationValues.Remove(station);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // When MinRange is not below MaxRange, only stations
                                                // strictly between MaxRange and MinRange are
                                                // removed. With MinRange 50 and MaxRange 10, station
                                                // 30 is removed while 5 and 60 stay; with equal
                                                // bounds nothing is removed.
                                                for (int i = parentLineStationObject.StationValues.Count - 1; i >= 0; i--)
                                                {
                                                    var station = parentLineStationObject.StationValues[i];
                                                    
                                                    if (station < this.SelectedFamily.MinRange && station > this.SelectedFamily.MaxRange)
                                                    {
                                                        parentLineStationObject.StationValues.Remove(station);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //figure out how many lines we are going to create
                                    foreach (var wrapperChild in this.SelectedFamily.ChildFeatureLines)
                                    {
                                        // Each child's target lines are refreshed from its filter
                                        // before the model update, so the run reads the current
                                        // selections.
                                        if (wrapperChild.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                        {
                                            FilterObjectUpdater filterTargetObjectUpdater = new FilterObjectUpdater();
                                            filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                                            wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                            wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                                        }
                                        else if (wrapperChild.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                        {
                                            FilterObjectUpdater filterPolylineObjectUpdater = new FilterObjectUpdater();
                                            filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(Polyline) });
                                            wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                            wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                                        }
                                    }

                                    // The wrapper's edits, including the trimmed station values,
                                    // are pushed into the model before the run reads it.
                                    GradingFamilyWrapper.UpdateFamilyModel(this.SelectedFamily);
                                    AutoGrader.RunPerpendicularCommand(this.SelectedFamily, breaklineSurfaceSettings);
                                }
                            }
                            else if (this.SelectedFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                            {
                                //need calculate station points every time because they can automatically been changed due
                                //to NaN values
                                if (this.SelectedFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                                {
                                    // Full stationing passes NaN for both bounds, and the station
                                    // points are recalculated on every run rather than reused.
                                    this.SelectedFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(this.SelectedFamily.StationOptionSettings, double.NaN, double.NaN);
                                }
                                else if (this.SelectedFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                {
                                    // Range stationing recalculates the points with the bounds,
                                    // then trims the values outside them using the same rules as
                                    // the perpendicular branch.
                                    this.SelectedFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(this.SelectedFamily.StationOptionSettings, this.SelectedFamily.MinRange, this.SelectedFamily.MaxRange);

                                    //because stationing tolerance will return stations just slightly outside of specified range, need to remove all station values outside range here also
                                    foreach (var parentLineStationObject in this.SelectedFamily.StationOptionSettings.ParentLineStationObjects)
                                    {
                                        if (this.SelectedFamily.MinRange < this.SelectedFamily.MaxRange)
                                        {
                                            for (int i = parentLineStationObject.StationValues.Count - 1; i >= 0; i--)
                                            {
                                                var station = parentLineStationObject.StationValues[i];
                                                if (station < this.SelectedFamily.MinRange || station > this.SelectedFamily.MaxRange)
                                                {
                                                    parentLineStationObject.StationValues.Remove(station);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i = parentLineStationObject.StationValues.Count - 1; i >= 0; i--)
                                            {
                                                var station = parentLineStationObject.StationValues[i];
                                                if (station < this.SelectedFamily.MinRange && station > this.SelectedFamily.MaxRange)
                                                {
                                                    parentLineStationObject.StationValues.Remove(station);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The model is updated with the recalculated station objects
                                // before RunTemplateCommand reads the family.
                                GradingFamilyWrapper.UpdateFamilyModel(this.SelectedFamily);
                                AutoGrader.RunTemplateCommand(this.SelectedFamily, breaklineSurfaceSettings);
                            }
                        }

                        // A family that failed only because it has no children still has its
                        // breaklines added, provided its surface has a management entry.
                        if (!CanRun && hasParent)
                        {
                            if (this.SelectedFamily.SelectedSurface != default(Handle) && this.SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == this.SelectedFamily.SelectedSurface))
                            {
                                SurfaceManagementSettingsWrapper breaklineSurfaceSettings = null;
                                breaklineSurfaceSettings = this.SurfaceManagementSettingsCollection.Where(s => s.SurfaceHandle == this.SelectedFamily.SelectedSurface).FirstOrDefault();
                                AutoGrader.AddChildlessFamilyBreaklines(this.SelectedFamily, breaklineSurfaceSettings);
                            }
                        }
                    }
                    else
                    {
                        // A family without parents is never graded, and no breaklines are added
                        // for it.
                        MessageBox.Show("No parent line selected. Please select a parent feature line for this family.");
                    }
                }

                // Reached on every path that throws no exception, including when nothing was
                // selected or validation failed.
                window.btnRunAll.IsEnabled = true;
                window.btnClose.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Failures are shown through the add-in's exception handler with a short context
                // phrase, and then the buttons are enabled again.
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "running grading family");

                window.btnRunAll.IsEnabled = true;
                window.btnClose.IsEnabled = true;
            }
        }

        private void ZoomToGradingFamily(Object obj)
        {
            // A family without parent lines leaves the view unchanged; otherwise the extents
            // computed by GetExtentPoints are zoomed to.
            if (this.SelectedFamily.ParentFeatureLines.Count > 0)
            {
                AutoGrader.GetExtentPoints(this.SelectedFamily, out Point3d minPoint, out Point3d maxPoint, false);
                ZoomUtils.ZoomExtents(minPoint, maxPoint);
            }            
        }

        /// <summary>
        /// Shows the new-family dialog. On confirmation a family with a unique name, a new GUID and
        /// fresh filter, breakline and station settings is appended and selected. It then gets the
        /// grading type chosen by the radio buttons and is opened for edit.
        /// </summary>
        private void AddFamily(object obj)
        {
            try
            {
                //open new window to provide for the family name and then to select the type of grading
                NewGradingFamilyWindow myUI = new NewGradingFamilyWindow();
                var result = myUI.ShowDialog();
                if (result == true)
                {
                    string gradingFamilyName = "New Grading Family";
                    GradingFamilyWrapper wrapper;

                    // The base name is tried first, then numeric suffixes starting at 2. With "New
                    // Grading Family" and "New Grading Family2" both taken, the loop tries 2 and
                    // then 3, and settles on "New Grading Family3".
                    var familyCount = 0;
                    var nameCheck = GradingFamilies.Any(family => family.FamilyName == gradingFamilyName);
                    if (nameCheck)
                    {
                        //set new family name to unique
                        do
                        {
                            familyCount++;
                            gradingFamilyName = "New Grading Family" + (familyCount + 1).ToString();
                            nameCheck = GradingFamilies.Any(family => family.FamilyName == gradingFamilyName);
                        } while (nameCheck);
                    }

                    // setup filter object manual selection
                    wrapper = new GradingFamilyWrapper( new GradingFamily() {
                        FamilyName = gradingFamilyName,
                        FamilyGuid = Guid.NewGuid(),
                        BreaklineSettings = new BreaklineSettings(),
                        SelectedFilterOption = FilterSelectionEnum.SelectInDrawing,
                        FilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings(),
                        StationOptionSettings = new StationOptionSettings(),
                        SelectedPerpChildFilterOption = FilterSelectionEnum.SelectInDrawing,
                        PerpChildFilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings(),
                    });
                    // The family is appended and selected before the edit window opens, because
                    // OpenEditFamily works on SelectedFamily.
                    GradingFamilies.Add(wrapper);
                    SelectedFamily = wrapper;

                    //edit grading family window
                    if (myUI.rdParallel.IsChecked == true)
                    {
                        // The grading type is set before OpenEditFamily runs, because that method
                        // chooses the edit window from it. With no radio button checked, the
                        // family stays in the list without being opened for edit.
                        wrapper.GradingType = GradingTypeEnum.Parallel;
                        OpenEditFamily(new object());
                    }
                    else if (myUI.rdPerpendicular.IsChecked == true)
                    {
                        wrapper.GradingType = GradingTypeEnum.Perpendicular;
                        OpenEditFamily(new object());
                    }
                    else if (myUI.rdTemplate.IsChecked == true)
                    {
                        wrapper.GradingType = GradingTypeEnum.TemplateInsertion;
                        OpenEditFamily(new object());
                    }
                }               
                // Duplicate names and surface conflicts are checked again even when the dialog was
                // cancelled.
                CheckForFamilyErrors(GradingFamilies);                
            } 
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "adding grading family");
            }
        }

        private void RemoveFamily(object obj)
        {
            try
            {
                if (this.SelectedFamily != null)
                {
                    // Progress arguments are created once and passed to the child-line search in
                    // either branch.
                    var progressArgs = new ProgressEventArgs(true, false);

                    var wrapper = GradingFamilies.Where(family => family == SelectedFamily).FirstOrDefault();

                    // The dialog's result string selects the branch: "Save" exports the family
                    // before removing it, "Delete" removes it, and "Cancel" keeps it.
                    var myUI = new DeleteGradingFamilyWindow("");
                    myUI.ShowDialog();

                    if (myUI.result == "Save")
                    {
                        //save the family to a json file, then remove it
                        SaveFamilyToFile(new object());

                        int index = GradingFamilies.IndexOf(wrapper);

                        // A family already run in this session is taken to have child lines;
                        // otherwise the drawing is searched for them.
                        bool childLinesFound = wrapper.HasBeenRun;
                        if (!wrapper.HasBeenRun)
                        {
                            childLinesFound = AutoGrader.DetermineIfFamilyChildLinesFound(wrapper, progressArgs, false);
                        }
                        
                        // The created lines are deleted only after the user agrees, and the prompt
                        // is skipped when no child lines were found.
                        if (childLinesFound && MessageBox.Show("Delete all feature lines created by this family?", "Remove child lines?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            AutoGrader.ClearPreviouslyCreatedFamilyChildLines(SelectedFamily);
                        }
                           
                        GradingFamilies.Remove(wrapper);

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

                        GradingFamilies.Remove(wrapper);

                        //select previous index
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
                    else if (myUI.result == "Delete")
                    {
                        // The index is read before removal, because it decides which family
                        // becomes selected afterwards.
                        int index = GradingFamilies.IndexOf(wrapper);

                        bool childLinesFound = wrapper.HasBeenRun;
                        if (!wrapper.HasBeenRun)
                        {
                            childLinesFound = AutoGrader.DetermineIfFamilyChildLinesFound(wrapper, progressArgs, false);
                        }
                        
                        if (childLinesFound && MessageBox.Show("Delete all feature lines created by this family?", "Remove child lines?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            AutoGrader.ClearPreviouslyCreatedFamilyChildLines(SelectedFamily);
                        }

                        
                        GradingFamilies.Remove(wrapper);

                        //select previous index
                        if (GradingFamilies.Count == 0)
                        {
                            // After removal the selection moves to the entry now at the old index,
                            // or to the new last entry when the removed family was last. With five
                            // families, removing index 2 selects the new item 2, removing index 4
                            // selects index 3, and removing the only family clears the selection.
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
                    else if (myUI.result == "Cancel")
                    {
                        //Do nothing
                    }
                }
                // Surface management entries are pruned after any removal, so a surface referenced
                // only by the removed family loses its settings entry.
                CheckForFamilyErrors(GradingFamilies);
                UpdateSurfaceManagement();
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "removing grading family");
            }
        }
        /// <summary>
        /// Opens the edit window for the selected family's grading type. Filters are refreshed
        /// first, and older families without a default child template get one. The window edits a
        /// deep copy. On true the copy is converted to a model, wrapped again and placed at the
        /// original index; on cancel the original is selected again and its parent list restored.
        /// </summary>
        public void OpenEditFamily(Object obj)
        {
            try
            {
                if (this.SelectedFamily != null)
                {
                    //Get the wrapper based on index, We cannot fall back on the wrapper because the ViewModel passes
                    //a copy of the Family onto the child window that is then editted and saved into that copy
                    var indexer = GradingFamilies.IndexOf(SelectedFamily);
                    // The wrapper is taken from the collection at the index of the selected item,
                    // so the code below works on the list entry itself.
                    var wrapper = GradingFamilies[indexer];

                    //define the parent lines
                    FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();
                    filterObjectUpdater.UpdateFilterObjects(wrapper.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                    wrapper.FilterSettings = new FilterSettingsWrapper(wrapper.FilterSettings.Model);
                    ObservableCollection<Handle> modelFL = new ObservableCollection<Handle>(wrapper.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapper.FilterSettings.FilterSelectedFeatureLines).ToList());
                    AutoGrader.RemoveSelectedFeatureLinesThatWereCreatedByFamily(modelFL, wrapper.FamilyName, wrapper.FamilyGuid);
                    wrapper.ParentFeatureLines = modelFL;

                    // Without parents, stationing falls back to Full with a zero range.
                    if (wrapper.ParentFeatureLines.Count == 0)
                    {
                        wrapper.SelectedStationingOption = StationingSelectionEnum.Full;
                        wrapper.MinRange = 0;
                        wrapper.MaxRange = 0;
                    }

                    //if there are more than one parent lines,show station range and revise "click to select" prompt


                    if (wrapper.ParentFeatureLines.Count > 1)
                    {
                        wrapper.HasMultipleParentLines = true;
                    }
                    else
                    {
                        wrapper.HasMultipleParentLines = false;
                    }

                    // Breakline settings for the edit window are found the same way as for a run.
                    // They stay null when the family's surface has no management entry.
                    SurfaceManagementSettingsWrapper breaklineSurfaceSettings = null;
                    if (wrapper.SelectedSurface != default(Handle) && this.SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == wrapper.SelectedSurface))
                    {
                        breaklineSurfaceSettings = this.SurfaceManagementSettingsCollection.Where(s => s.SurfaceHandle == wrapper.SelectedSurface).FirstOrDefault();
                    }
                    

                    if (wrapper.GradingType == GradingTypeEnum.Parallel)
                    {
                        //Default template can be null in the event this is a prior family (parallel lines never had a default family template line setup) and this 
                        //is being opened for edit
                        if (wrapper.DefaultChildLineTemplate == null)
                        {
                            var civilDoc = CivilApplication.ActiveDocument;
                            var currentLayer = "0";
                            string controlDefaultAlignmentStyle;
                            //check usersettings
                            if (UserSettings.Default.FeatureLineStyle != null)
                            {
                                if (AutoGrader.GetAllStylesAsStringList().Contains(UserSettings.Default.FeatureLineStyle))
                                {
                                    controlDefaultAlignmentStyle = UserSettings.Default.FeatureLineStyle;
                                }
                                else
                                {
                                    controlDefaultAlignmentStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                }
                            }
                            else
                            {
                                controlDefaultAlignmentStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                            }

                            //build alignment layer default template
                            var allFormattingSettingLayers = AutoGrader.GetAllLayers();

                            if (UserSettings.Default.FeatureLineLayer != null)
                            {
                                var found = false;
                                foreach (var layerName in allFormattingSettingLayers)
                                {
                                    if (layerName == UserSettings.Default.FeatureLineLayer)
                                    {
                                        currentLayer = UserSettings.Default.FeatureLineLayer;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    currentLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                                }
                            }
                            else
                            {
                                currentLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                            }
                            //check usersettings
                            var currentSite = "0";
                            if (UserSettings.Default.FeatureLineSite != null)
                            {
                                if (AutoGrader.GetAllSitesAsStringList().Contains(UserSettings.Default.FeatureLineSite))
                                {
                                    currentSite = UserSettings.Default.FeatureLineSite;
                                }
                                else
                                {
                                    currentSite = "<none>";
                                }
                            }
                            else
                            {
                                currentSite = "<none>";
                            }

                            //add default template
                            var defaultChildLineTemplate = new ChildFeatureLine()
                            {
                                GradingChildName = "Family Default",
                                MatchDefault = false,
                                Style = controlDefaultAlignmentStyle,
                                Layer = currentLayer,
                                Site = currentSite
                            };

                            var defaultChildLineTemplateWrapper = new ChildFeatureLineWrapper(defaultChildLineTemplate, wrapper);
                            wrapper.DefaultChildLineTemplate = defaultChildLineTemplateWrapper;
                        }


                        // need to re-build the parent feature lines into a unique observable collection in case
                        // the user cancels the family edits; revert back to the newWrapper below
                        ObservableCollection<Handle> originalFamilyParentFeatureLines = new ObservableCollection<Handle>();
                        // Parent handles are copied into a new collection so that the original
                        // list can be restored if the edit is cancelled.
                        foreach (Handle line in wrapper.ParentFeatureLines)
                        {
                            originalFamilyParentFeatureLines.Add(line);
                        }

                        //Open window using copy since cancel cannot roll back after changes to family are made even with EndEdit
                        var myObject = CopyGradingFamilyWrapper(wrapper);
                        // The index is captured before the window opens; an accepted copy is put
                        // back at exactly this position.
                        var defaultIndexer = GradingFamilies.IndexOf(wrapper);
                        // The edit view model receives this view model, the copy, the Civil
                        // document and the breakline settings, but not the original wrapper.
                        var editParallelViewModel = new EditParallelViewModel(this, myObject, this.CivilDoc, breaklineSurfaceSettings);
                        // ShowModalWindow blocks until the window closes, and only a result of
                        // true counts as accepted.
                        var resultParallel = Application.ShowModalWindow(new ParallelGradingFamilyWindow(editParallelViewModel));
                        if (resultParallel == true)
                        {
                            //Need to replace
                            GradingFamilyWrapper newWrapper = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(editParallelViewModel.GradingFamily));
                            // The family is replaced at the same index: the old wrapper is
                            // removed, the new one appended and then moved from the end back to
                            // the saved index. With A, B, C and B at index 1 edited into B2, the
                            // list goes A, C, then A, C, B2, then A, B2, C.
                            GradingFamilies.RemoveAt(defaultIndexer);
                            GradingFamilies.Add(newWrapper);
                            GradingFamilies.Move(GradingFamilies.Count - 1, defaultIndexer);
                            // Errors are recomputed before the new wrapper is selected, so the
                            // selected family already shows its name and surface errors.
                            CheckForFamilyErrors(GradingFamilies);
                            SelectedFamily = newWrapper;
                        }
                        else
                        {
                            //User cancelled, reset selectedfamily
                            SelectedFamily = GradingFamilies[defaultIndexer];
                            // On cancel, the saved parent handles replace whatever the filter
                            // refresh above assigned to the family.
                            SelectedFamily.ParentFeatureLines = originalFamilyParentFeatureLines;
                        }
                    }
                    else if (wrapper.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        //Default template can be null in the event this is a prior family (perpendicular lines never had a default family template line setup) and this 
                        //is being opened for edit
                        if (wrapper.DefaultChildLineTemplate == null)
                        {
                            // A perpendicular family without a default template gets one named
                            // "Perpendicular" with MatchDefault false, built with the same style,
                            // layer and site fallbacks as the parallel case.
                            var civilDoc = CivilApplication.ActiveDocument;
                            var currentLayer = "0";
                            string controlDefaultAlignmentStyle;
                            //check usersettings
                            if (UserSettings.Default.FeatureLineStyle != null)
                            {
                                if (AutoGrader.GetAllStylesAsStringList().Contains(UserSettings.Default.FeatureLineStyle))
                                {
                                    controlDefaultAlignmentStyle = UserSettings.Default.FeatureLineStyle;
                                }
                                else
                                {
                                    controlDefaultAlignmentStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                }
                            }
                            else
                            {
                                controlDefaultAlignmentStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                            }

                            //build alignment layer default template
                            var allFormattingSettingLayers = AutoGrader.GetAllLayers();

                            if (UserSettings.Default.FeatureLineLayer != null)
                            {
                                var found = false;
                                foreach (var layerName in allFormattingSettingLayers)
                                {
                                    if (layerName == UserSettings.Default.FeatureLineLayer)
                                    {
                                        currentLayer = UserSettings.Default.FeatureLineLayer;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    currentLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                                }
                            }
                            else
                            {
                                currentLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                            }
                            //check usersettings
                            var currentSite = "0";
                            if (UserSettings.Default.FeatureLineSite != null)
                            {
                                if (AutoGrader.GetAllSitesAsStringList().Contains(UserSettings.Default.FeatureLineSite))
                                {
                                    currentSite = UserSettings.Default.FeatureLineSite;
                                }
                                else
                                {
                                    currentSite = "<none>";
                                }
                            }
                            else
                            {
                                currentSite = "<none>";
                            }

                            //add default template
                            var defaultChildLineTemplate = new ChildFeatureLine()
                            {
                                GradingChildName = "Perpendicular",
                                MatchDefault = false,
                                Style = controlDefaultAlignmentStyle,
                                Layer = currentLayer,
                                Site = currentSite
                            };

                            var defaultChildLineTemplateWrapper = new ChildFeatureLineWrapper(defaultChildLineTemplate, wrapper);
                            wrapper.DefaultChildLineTemplate = defaultChildLineTemplateWrapper;
                        }
                        // Perpendicular families grading existing lines refresh their child filter
                        // before the copy is taken, so the window starts from the current child
                        // handles.
                        if (wrapper.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            FilterObjectUpdater filterChildObjectUpdater = new FilterObjectUpdater();
                            //define the perpendicular child lines
                            filterObjectUpdater.UpdateFilterObjects(wrapper.PerpChildFilterOptionSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc), typeof(Autodesk.Civil.DatabaseServices.ParcelSegment) });
                            wrapper.PerpChildFilterOptionSettings = new FilterSettingsWrapper(wrapper.PerpChildFilterOptionSettings.Model);
                            var modelChild = new ObservableCollection<Handle>(wrapper.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(wrapper.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                            //add a feature line to the document (designed to prevent), so a filter is applied
                            wrapper.SelectedChildFeatureLines = modelChild;

                            //reapply filter; we should have ununsed polylines and ununsed lines here
                            wrapper.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(wrapper);

                        }
                        //update matching perpendicular template lines
                        else
                        {
                            // Otherwise the target filters of feature-line and polyline children
                            // are refreshed before the copy is made.
                            foreach (var wrapperChild in wrapper.ChildFeatureLines)
                            {
                                if (wrapperChild.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                {
                                    FilterObjectUpdater filterObjectUpdaterMatch = new FilterObjectUpdater();
                                    filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                                    wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                    wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                                else if (wrapperChild.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                {
                                    FilterObjectUpdater filterPolylineObjectUpdater = new FilterObjectUpdater();
                                    filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(Polyline) });
                                    wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                    wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                            }
                        }

                        // need to re-build the parent feature lines into a unique observable collection in case
                        // the user cancels the family edits; revert back to the newWrapper below
                        ObservableCollection<Handle> originalFamilyParentFeatureLines = new ObservableCollection<Handle>();
                        foreach (Handle line in wrapper.ParentFeatureLines)
                        {
                            originalFamilyParentFeatureLines.Add(line);
                        }

                        //Open window using copy since cancel cannot roll back after changes to family are made even with EndEdit
                        var myObject = CopyGradingFamilyWrapper(wrapper);
                        var defaultIndexer = GradingFamilies.IndexOf(wrapper);
                        var editPerpendicularViewModel = new EditPerpendicularViewModel(this, myObject, this.CivilDoc, breaklineSurfaceSettings);
                        // The perpendicular window follows the same accept-or-restore handling as
                        // the parallel window above.
                        var resultPerpendicular = Application.ShowModalWindow(new CIM.AutoGrader.Windows.PerpendicularGradingFamilyWindow(editPerpendicularViewModel));
                        if (resultPerpendicular == true)
                        {
                            //Need to replace
                            GradingFamilyWrapper newWrapper = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(editPerpendicularViewModel.GradingFamily));
                            GradingFamilies.RemoveAt(defaultIndexer);
                            GradingFamilies.Add(newWrapper);
                            GradingFamilies.Move(GradingFamilies.Count - 1, defaultIndexer);
                            CheckForFamilyErrors(GradingFamilies);
                            SelectedFamily = newWrapper;
                        }
                        else
                        {
                            //User cancelled, reset selectedfamily
                            SelectedFamily = GradingFamilies[defaultIndexer];
                            SelectedFamily.ParentFeatureLines = originalFamilyParentFeatureLines;
                        }
                    }
                    else if (wrapper.GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        //Default template can be null in the event this is a prior family (perpendicular lines never had a default family template line setup) and this 
                        //is being opened for edit
                        if (wrapper.DefaultChildLineTemplate == null)
                        {
                            // A template family without a default template gets one named "Family
                            // Default" with MatchDefault false, using the same fallbacks.
                            var civilDoc = CivilApplication.ActiveDocument;
                            var currentLayer = "0";
                            string controlDefaultAlignmentStyle;

                            //check usersettings
                            if (UserSettings.Default.FeatureLineStyle != null)
                            {
                                if (AutoGrader.GetAllStylesAsStringList().Contains(UserSettings.Default.FeatureLineStyle))
                                {
                                    controlDefaultAlignmentStyle = UserSettings.Default.FeatureLineStyle;
                                }
                                else
                                {
                                    controlDefaultAlignmentStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                }
                            }
                            else
                            {
                                controlDefaultAlignmentStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                            }

                            //build alignment layer default template
                            var allFormattingSettingLayers = AutoGrader.GetAllLayers();

                            if (UserSettings.Default.FeatureLineLayer != null)
                            {
                                var found = false;
                                foreach (var layerName in allFormattingSettingLayers)
                                {
                                    if (layerName == UserSettings.Default.FeatureLineLayer)
                                    {
                                        currentLayer = UserSettings.Default.FeatureLineLayer;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    currentLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                                }
                            }
                            else
                            {
                                currentLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                            }
                            //check usersettings
                            var currentSite = "0";
                            if (UserSettings.Default.FeatureLineSite != null)
                            {
                                if (AutoGrader.GetAllSitesAsStringList().Contains(UserSettings.Default.FeatureLineSite))
                                {
                                    currentSite = UserSettings.Default.FeatureLineSite;
                                }
                                else
                                {
                                    currentSite = "<none>";
                                }
                            }
                            else
                            {
                                currentSite = "<none>";
                            }

                            //add default template
                            var defaultChildLineTemplate = new ChildFeatureLine()
                            {
                                GradingChildName = "Family Default",
                                MatchDefault = false,
                                Style = controlDefaultAlignmentStyle,
                                Layer = currentLayer,
                                Site = currentSite
                            };

                            var defaultChildLineTemplateWrapper = new ChildFeatureLineWrapper(defaultChildLineTemplate, wrapper);
                            wrapper.DefaultChildLineTemplate = defaultChildLineTemplateWrapper;
                        }

                        FilterObjectUpdater filterStationObjectUpdater = new FilterObjectUpdater();
                        //define the station options
                        filterObjectUpdater.UpdateFilterObjects(wrapper.StationOptionSettings.FilterSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc) });
                        // The station filter is refreshed over feature lines, polylines, lines and
                        // arcs before the station points are calculated from it.
                        wrapper.StationOptionSettings.FilterSettings = new FilterSettingsWrapper(wrapper.StationOptionSettings.FilterSettings.Model);

                        if (wrapper.SelectedStationingOption == StationingSelectionEnum.Full)
                        {
                            // Station points are recomputed before the copy is made. Full
                            // stationing passes NaN bounds, range stationing passes MinRange and
                            // MaxRange, and any other option keeps the stored station objects.
                            wrapper.StationOptionSettings.ParentLineStationObjects = wrapper.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(wrapper.StationOptionSettings, Double.NaN, Double.NaN);
                        }
                        else if (wrapper.SelectedStationingOption == StationingSelectionEnum.Range)
                        {
                            wrapper.StationOptionSettings.ParentLineStationObjects = wrapper.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(wrapper.StationOptionSettings, wrapper.MinRange, wrapper.MaxRange);
                        }

                        // need to re-build the parent feature lines into a unique observable collection in case
                        // the user cancels the family edits; revert back to the newWrapper below
                        ObservableCollection<Handle> originalFamilyParentFeatureLines = new ObservableCollection<Handle>();
                        foreach (Handle line in wrapper.ParentFeatureLines)
                        {
                            originalFamilyParentFeatureLines.Add(line);
                        }

                        //Open window using copy since cancel cannot roll back after changes to family are made even with EndEdit
                        var myObject = CopyGradingFamilyWrapper(wrapper);
                        var defaultIndexer = GradingFamilies.IndexOf(wrapper);
                        var editTemplateViewModel = new EditTemplateViewModel(this, myObject, this.CivilDoc, breaklineSurfaceSettings);
                        // The template window is handled like the other two: an accepted copy
                        // replaces the family at its index, and a cancel restores the parent list.
                        var resultTemplate = Application.ShowModalWindow(new CIM.AutoGrader.Windows.TemplateGradingFamilyWindow(editTemplateViewModel));
                        if (resultTemplate == true)
                        {
                            //Need to replace
                            GradingFamilyWrapper newWrapper = new GradingFamilyWrapper(GradingFamilyWrapper.ConvertFromGradingFamilyWrapperToModel(editTemplateViewModel.GradingFamily));
                            GradingFamilies.RemoveAt(defaultIndexer);
                            GradingFamilies.Add(newWrapper);
                            GradingFamilies.Move(GradingFamilies.Count - 1, defaultIndexer);
                            CheckForFamilyErrors(GradingFamilies);
                            SelectedFamily = newWrapper;
                        }
                        else
                        {
                            //User cancelled, reset selectedfamily
                            SelectedFamily = GradingFamilies[defaultIndexer];
                            SelectedFamily.ParentFeatureLines = originalFamilyParentFeatureLines;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while refreshing, copying or showing the window is reported, and the
                // list is left in whatever state it had reached.
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening grading family for edit");
            }
        }

        private void CopyFamily(Object obj)
        {
            try
            {
                if (this.SelectedFamily != null)
                {
                    // The lookup returns the collection entry equal to SelectedFamily, or null if
                    // the selection is not in the list.
                    var wrapper = GradingFamilies.Where(family => family == SelectedFamily).FirstOrDefault();

                    // need to update the model first so we can copy the wrapper and all of its elements
                    GradingFamilyWrapper.UpdateFamilyModel(wrapper);

                    // UpdateFamilyModel has already pushed the edits into the model, so the copy
                    // made by CopyGradingFamilyWrapper starts from the current state.
                    GradingFamilyWrapper wrapperCopy = CopyGradingFamilyWrapper(wrapper);

                    // The copy gets "(Copy)" appended with no space, a new GUID and LastRun set to
                    // "Never"; "Road" becomes "Road(Copy)". Copying "Road" twice gives two
                    // families named "Road(Copy)", which CheckForFamilyErrors then flags.
                    wrapperCopy.FamilyName = wrapperCopy.FamilyName + "(Copy)";
                    wrapperCopy.FamilyGuid = Guid.NewGuid();
                    wrapperCopy.LastRun = "Never";

                    GradingFamilies.Add(wrapperCopy);
                    SelectedFamily = wrapperCopy;
                }
                // Errors are recomputed because the copy may share a name or a surface conflict
                // with an existing family.
                CheckForFamilyErrors(GradingFamilies);

            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "copying grading family");
            }
        }

        /// <summary>
        /// Writes the selected family's model as indented JSON. Surface handles are given their
        /// names first, and the parent lines, selected child lines and run flag of the model are
        /// cleared before writing, because handles belong to one drawing.
        /// </summary>
        private void SaveFamilyToFile(Object obj)
        {
            try
            {
                if (this.SelectedFamily != null)
                {
                    GradingFamilyWrapper.UpdateFamilyModel(this.SelectedFamily);
                    
                    var Model = this.SelectedFamily.Model;

                    // Surface names are stored next to the handles, so LoadFamilyFromFile can find
                    // the same surfaces by name in another drawing.
                    if (Model.SelectedSurface != default(Handle))
                    {
                        Model.SelectedSurfaceName = AutoGrader.GetSurfaceName(Model.SelectedSurface);
                    }
                    
                    // Each child's surface gets its name the same way; children without a surface
                    // are skipped.
                    foreach (var childLine in Model.ChildFeatureLines)
                    {
                        if (childLine.SelectedSurface != default(Handle))
                        {
                            childLine.SelectedSurfaceName = AutoGrader.GetSurfaceName(childLine.SelectedSurface);
                        }

                    }

                    Model.ParentFeatureLines.Clear();
                    Model.SelectedChildFeatureLines.Clear();
                    Model.HasBeenRun = false;

                    //Open a save file dialog
                    Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                    // The dialog proposes .ag files and starts in the user's default family folder
                    // when one is set.
                    saveFileDialog.DefaultExt = ".ag";
                    saveFileDialog.Filter = "Auto Grader Family (*.ag)|*.ag";

                    if (UserSettings.Default.GradingFamilyDefaultPath != null)
                    {
                        saveFileDialog.InitialDirectory = UserSettings.Default.GradingFamilyDefaultPath;
                    }


                    var result = saveFileDialog.ShowDialog();
                    // Nothing is written when the dialog is cancelled.
                    if (result == true)
                    {
                        //Write files here
                        File.WriteAllText(saveFileDialog.FileName, JsonConvert.SerializeObject(Model, Newtonsoft.Json.Formatting.Indented));
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "saving grading family to file");
            }
        }

        /// <summary>
        /// Imports families from a chosen file. The file is first read as one family, and if that
        /// fails it is read again as a list of families. Every imported family gets a new GUID.
        /// Single-family imports also resolve surface names, receive a default template when
        /// missing and become the selection.
        /// </summary>
        private void LoadFamilyFromFile(Object obj)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
                openFileDialog.DefaultExt = ".ag";
                openFileDialog.Filter = "Auto Grader Family (*.ag)|*.ag|Json file (.json)|*.json";

                if (UserSettings.Default.GradingFamilyDefaultPath != null)
                {
                    openFileDialog.InitialDirectory = UserSettings.Default.GradingFamilyDefaultPath;
                }

                var result = openFileDialog.ShowDialog();
                if (result == true)
                {
                    var myPath = openFileDialog.FileName;

                    if (File.Exists(myPath))
                    {
                        //Catch empty files
                        FileStream stream = File.OpenRead(myPath);
                        // An empty file throws, the outer catch reports the failure, and no family
                        // is added.
                        if (stream == null || stream.Length == 0)
                        {
                            throw new ArgumentNullException(myPath);
                        }

                        //read .ag files
                        //catch invalid .ag files with a try/catch; it should continue to read .json file instead
                        bool complete = false;
                        using (StreamReader file = File.OpenText(myPath))
                        {
                            JsonSerializer serializer = new JsonSerializer();
                            try
                            {
                                // Any exception while deserializing or processing the single
                                // family is swallowed and leaves complete false, so the list
                                // format is tried next.
                                GradingFamily family = (GradingFamily)serializer.Deserialize(file, typeof(GradingFamily));

                                //Set new GradingFamily Guid
                                family.FamilyGuid = Guid.NewGuid();
                                //resolve stored surface names to the surfaces of the current drawing
                                if (!string.IsNullOrEmpty(family.SelectedSurfaceName))
                                {
                                    // When several surfaces share the stored name, the last match
                                    // wins. With no match, the handle stored in the file is kept.
                                    foreach (var entry in AllSurfaces)
                                    {
                                        if (entry.SurfaceName == family.SelectedSurfaceName)
                                        {
                                            family.SelectedSurface = entry.SurfaceHandle;
                                        }
                                    }
                                }

                                // Child surface names are resolved the same way, one child at a
                                // time.
                                foreach (var childLine in family.ChildFeatureLines)
                                {
                                    if (!string.IsNullOrEmpty(childLine.SelectedSurfaceName))
                                    {
                                        foreach (var entry in AllSurfaces)
                                        {
                                            if (entry.SurfaceName == childLine.SelectedSurfaceName)
                                            {
                                                childLine.SelectedSurface = entry.SurfaceHandle;
                                            }
                                        }
                                    }
                                }

                                //Check to add Default Child Line Template for legacy families that did not add this during file creation
                                var wrapper = new GradingFamilyWrapper(family);
                                // Families saved without a default child line template get one
                                // with MatchDefault true, built from the user settings with the
                                // drawing fallbacks.
                                if (wrapper.DefaultChildLineTemplate == null)
                                {
                                    var civilDoc = CivilApplication.ActiveDocument;
                                    var currentSite = "0";
                                    var currentLayer = "<none>";

                                    string controlDefaultAlignmentStyle;
                                    //check usersettings
                                    if (UserSettings.Default.FeatureLineStyle != null)
                                    {
                                        if (AutoGrader.GetAllStylesAsStringList().Contains(UserSettings.Default.FeatureLineStyle))
                                        {
                                            controlDefaultAlignmentStyle = UserSettings.Default.FeatureLineStyle;
                                        }
                                        else
                                        {
                                            controlDefaultAlignmentStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                        }
                                    }
                                    else
                                    {
                                        controlDefaultAlignmentStyle = civilDoc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;
                                    }

                                    //build alignment layer default template
                                    var allFormattingSettingLayers = AutoGrader.GetAllLayers();

                                    if (UserSettings.Default.FeatureLineLayer != null)
                                    {
                                        var found = false;
                                        foreach (var layerName in allFormattingSettingLayers)
                                        {
                                            if (layerName == UserSettings.Default.FeatureLineLayer)
                                            {
                                                currentLayer = UserSettings.Default.FeatureLineLayer;
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (!found)
                                        {
                                            currentLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                                        }
                                    }
                                    else
                                    {
                                        currentLayer = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.FeatureLine).LayerName;
                                    }
                                    //check usersettings
                                    if (UserSettings.Default.FeatureLineSite != null)
                                    {
                                        if (AutoGrader.GetAllSitesAsStringList().Contains(UserSettings.Default.FeatureLineSite))
                                        {
                                            currentSite = UserSettings.Default.FeatureLineSite;
                                        }
                                        else
                                        {
                                            currentSite = "<none>";
                                        }
                                    }
                                    else
                                    {
                                        currentSite = "<none>";
                                    }

                                    //add default template
                                    var defaultChildLineTemplate = new ChildFeatureLine()
                                    {
                                        GradingChildName = "Family Default",
                                        MatchDefault = true,
                                        Style = controlDefaultAlignmentStyle,
                                        Layer = currentLayer,
                                        Site = currentSite
                                    };

                                    var defaultChildLineTemplateWrapper = new ChildFeatureLineWrapper(defaultChildLineTemplate, wrapper);
                                    wrapper.DefaultChildLineTemplate = defaultChildLineTemplateWrapper;
                                }
                                //Check for stored styles and remove formatting if style doesn't exist
                                var tempList = new List<GradingFamilyWrapper> { wrapper };
                                // VerifyDrawingSpecificProperties takes a list, so the single
                                // wrapper is passed in a one-element list and read back from it.
                                VerifyDrawingSpecificProperties(tempList);
                                wrapper = tempList[0];

                                GradingFamilies.Add(wrapper);

                                //set wrapper as selected
                                SelectedFamily = wrapper;
                                // complete is set only after the family has been added and
                                // selected, so any earlier failure leads to the list-format
                                // attempt.
                                complete = true;
                            }
                            catch
                            {
                                //reading a legacy .ag file as an exported C# object for backwards compatibility did not work
                            }
                        }

                        //Backup attempt at reading a .json ag fle
                        if (!complete)
                        {
                            //backup attempt to read a .json ag file, we have probably made changes in the family properties at this point
                            using (StreamReader file = File.OpenText(myPath))
                            {
                                JsonSerializer serializer = new JsonSerializer();
                                try
                                {
                                    // The second attempt reads the same file as a JSON array of
                                    // families. These families are verified but get no surface
                                    // name resolution, no default template and no change of
                                    // selection.
                                    List<GradingFamily> familyList = (List<GradingFamily>)serializer.Deserialize(file, typeof(List<GradingFamily>));
                                    foreach (var family in familyList)
                                    {
                                        //Set new GradingFamily Guid
                                        family.FamilyGuid = Guid.NewGuid();
                                    }

                                    List<GradingFamilyWrapper> wrapperList = new List<GradingFamilyWrapper>();
                                    // Wrappers are built for every family in the list; each was
                                    // given a new GUID in the loop above.
                                    if (familyList != null)
                                    {
                                        foreach (var family in familyList)
                                        {
                                            var wrapper = new GradingFamilyWrapper(family);
                                            wrapperList.Add(wrapper);
                                        }
                                    }

                                    //Check for stored styles and remove formatting if style doesn't exist
                                    VerifyDrawingSpecificProperties(wrapperList);

                                    foreach (var wrapper in wrapperList)
                                    {
                                        GradingFamilies.Add(wrapper);
                                    }
                                }
                                catch
                                {
                                    //reading a legacy .json file for backwards compatibility did not wrok
                                }
                            }
                        }
                        stream.Close();
                    }
                }
                // Errors are recomputed after any import, including a failed one, so duplicate
                // names from imported families are flagged at once.
                CheckForFamilyErrors(GradingFamilies);
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "loading grading family from file");
            }
        }

        private void MoveUpFamily(object obj)
        {
            try
            {
                if (this.SelectedFamily != null)
                {
                    // Index 0 is the top of the list and cannot move further up.
                    if (GradingFamilies.IndexOf(this.SelectedFamily) != 0)
                    {
                        // Move keeps the same wrapper object, so SelectedFamily still refers to it
                        // after the swap.
                        GradingFamilies.Move(GradingFamilies.IndexOf(this.SelectedFamily), GradingFamilies.IndexOf(this.SelectedFamily) - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "moving grading family up");
            }
        }

        private void MoveDownFamily(object obj)
        {
            try
            {
                if (this.SelectedFamily != null)
                {
                    // The last index cannot move further down.
                    if (GradingFamilies.IndexOf(this.SelectedFamily) != GradingFamilies.Count - 1)
                    {
                        GradingFamilies.Move(GradingFamilies.IndexOf(this.SelectedFamily), GradingFamilies.IndexOf(this.SelectedFamily) + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "moving grading family down");
            }
        }

        private void OpenCreateSurface(object obj)
        {
            //open a new window
            try
            {
                var createSurfaceWindow = new CreateSurfaceWindow();
                var result = createSurfaceWindow.ShowDialog();
                if (result == true)
                {
                    // The surface list is reloaded and every family raises a SelectedSurface
                    // change, so bound surface pickers read the new list again.
                    LoadSurfaces();
                    foreach (var gradingFamily in GradingFamilies)
                    {
                        gradingFamily.RaisePropertyChanged("SelectedSurface");
                    }
                }
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "opening create surface window");
            }
        }

        /// <summary>
        /// Runs every family in list order with the same refresh, validation and dispatch as
        /// RunGradingFamily, but messages name the family. Same-surface conflicts are collected and
        /// reported in one message after the loop. The Run All and Close buttons stay disabled for
        /// the whole loop.
        /// </summary>
        private void RunAllGradingFamilies(object obj)
        {
            var window = obj as MainWindow;

            try
            {
                window.btnRunAll.IsEnabled = false;
                window.btnClose.IsEnabled = false;

                // Families skipped because their child and breakline surfaces are the same are
                // collected here and reported together at the end, instead of showing one message
                // each.
                List<string> noSurfaceFamiliesAsList = new List<string>();
                // One updater serves every family and every child filter in the loop.
                FilterObjectUpdater filterObjectUpdater = new FilterObjectUpdater();

                foreach (var gradingFamily in this.GradingFamilies)
                {
                    // since the text property is not directly bound to the grading family
                    // check the values of the selection filters before grading
                    filterObjectUpdater.UpdateFilterObjects(gradingFamily.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                    gradingFamily.FilterSettings = new FilterSettingsWrapper(gradingFamily.FilterSettings.Model);
                    ObservableCollection<Handle> modelFL = new ObservableCollection<Handle>(gradingFamily.FilterSettings.ManuallySelectedFeatureLines.Concat(gradingFamily.FilterSettings.FilterSelectedFeatureLines).ToList());
                    AutoGrader.RemoveSelectedFeatureLinesThatWereCreatedByFamily(modelFL, gradingFamily.FamilyName, gradingFamily.FamilyGuid);
                    gradingFamily.ParentFeatureLines = modelFL;

                    if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            filterObjectUpdater.UpdateFilterObjects(gradingFamily.PerpChildFilterOptionSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc), typeof(Autodesk.Civil.DatabaseServices.ParcelSegment) });
                            gradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(gradingFamily.PerpChildFilterOptionSettings.Model);
                            var modelChild = new ObservableCollection<Handle>(gradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(gradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                            gradingFamily.SelectedChildFeatureLines = modelChild;

                            // the order of feature lines may change each time as they are re-ordered on file load;
                            // this is fine but any difference between the number of filtered lines at this point 
                            // and the number originally selected points to modified child lines being included 
                            //add a feature line to the document (designed to prevent), so a filter is applied
                            gradingFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(gradingFamily);
                        }
                        else
                        {
                            foreach (var wrapperChild in gradingFamily.ChildFeatureLines)
                            {
                                if (wrapperChild.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                {
                                    filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                                    wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                    wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                                else if (wrapperChild.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                {
                                    FilterObjectUpdater filterObjectUpdater2 = new FilterObjectUpdater();
                                    filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(Polyline) });
                                    wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                    wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                                }
                            }
                        }
                    }
                    else if (gradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                    {
                        filterObjectUpdater.UpdateFilterObjects(gradingFamily.StationOptionSettings.FilterSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc) });
                        gradingFamily.StationOptionSettings.FilterSettings = new FilterSettingsWrapper(gradingFamily.StationOptionSettings.FilterSettings.Model);
                    }

                    //Check for parents
                    if (gradingFamily.ParentFeatureLines.Count > 0)
                    {
                        //Error catches
                        bool CanRun = true;
                        bool hasParent = false;
                        if (gradingFamily.ChildFeatureLines.Count == 0)
                        {
                            CanRun = false;
                            hasParent = true;
                            // The family name is included in the message, so with many families
                            // the user can see which one was skipped.
                            MessageBox.Show("No child entities are defined or referenced in " + gradingFamily.FamilyName + ". No feature lines were created or edited.");
                        }

                        //check for child lines for perpendicular selected child lines only
                        //do not check for child lines on family run (need to allow family to run to
                        //create perpendicular template)
                        if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular &&
                            gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting &&
                            gradingFamily.SelectedChildFeatureLines.Count == 0)
                        {
                            CanRun = false;
                            MessageBox.Show("No child entities are defined or referenced in " + gradingFamily.FamilyName + ". No feature lines were created or edited.");
                        }

                        foreach (var childFeatureLine in gradingFamily.ChildFeatureLines)
                        {
                            if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface || childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                if (childFeatureLine.SelectedSurface == default(Handle))
                                {
                                    CanRun = false;
                                    MessageBox.Show(gradingFamily.FamilyName + " has no surface selected for Distance to Surface or Slope to Surface method. Please select a surface.");
                                    break;
                                }
                                // A same-surface conflict only records the family name; the
                                // summary after the loop reports it.
                                if (childFeatureLine.SelectedSurface == gradingFamily.SelectedSurface)
                                {
                                    CanRun = false;
                                    noSurfaceFamiliesAsList.Add(gradingFamily.FamilyName);
                                    break;
                                }
                            }
                            // Template families need template objects on every child. The first
                            // child without them stops the checks with a message naming the child.
                            if (gradingFamily.GradingType == GradingTypeEnum.TemplateInsertion && childFeatureLine.TemplateObjects.Count == 0)
                            {
                                CanRun = false;
                                MessageBox.Show(gradingFamily.FamilyName + " has no source template for child instance " + childFeatureLine.GradingChildName);
                                break;
                            }
                        }
                        
                        // A failed check skips only this family; the loop continues with the next
                        // one.
                        if (CanRun)
                        {
                            //Get breakline surface settings
                            SurfaceManagementSettingsWrapper breaklineSurfaceSettings = null;
                            if (gradingFamily.SelectedSurface != default(Handle) && this.SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == gradingFamily.SelectedSurface))
                            {
                                breaklineSurfaceSettings = this.SurfaceManagementSettingsCollection.Where(s => s.SurfaceHandle == gradingFamily.SelectedSurface).FirstOrDefault();
                            }

                            if (gradingFamily.GradingType == GradingTypeEnum.Parallel)
                            {
                                AutoGrader.RunParallelCommand(gradingFamily, breaklineSurfaceSettings);
                            }
                            else if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                            {
                                // update filter settings below; the child feature line objects should refresh
                                // based on the current selection filters before running the perpendicular lines. 
                                filterObjectUpdater.UpdateFilterObjects(gradingFamily.PerpChildFilterOptionSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc), typeof(Autodesk.Civil.DatabaseServices.ParcelSegment) });
                                gradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(gradingFamily.PerpChildFilterOptionSettings.Model);
                                var selectedChildFeatureLinesBeforeUpdateModel = new ObservableCollection<Handle>(gradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(gradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                                gradingFamily.SelectedChildFeatureLines = selectedChildFeatureLinesBeforeUpdateModel;
                                gradingFamily.SelectedChildFeatureLines = AutoGrader.FilterSelectedChildFeatureLines(gradingFamily);

                                // grading lines at intersections updates the child line filters
                                // re-apply the named filter to account for modifications in child lines
                                if (gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                                {
                                    var modelChildBeforeRun = selectedChildFeatureLinesBeforeUpdateModel;
                                    // As in RunGradingFamily, the child filter is evaluated again
                                    // after the run, and a changed count triggers the formatting
                                    // warning.
                                    AutoGrader.RunPerpendicularCommand(gradingFamily, breaklineSurfaceSettings);
                                    filterObjectUpdater.UpdateFilterObjects(gradingFamily.PerpChildFilterOptionSettings.Model, new List<Type> { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc), typeof(Autodesk.Civil.DatabaseServices.ParcelSegment) });
                                    gradingFamily.PerpChildFilterOptionSettings = new FilterSettingsWrapper(gradingFamily.PerpChildFilterOptionSettings.Model);

                                    ObservableCollection<Handle> modelChildAfterRun = new ObservableCollection<Handle>(gradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(gradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines).ToList());
                                    gradingFamily.SelectedChildFeatureLines = modelChildAfterRun;

                                    if (modelChildBeforeRun.Count != modelChildAfterRun.Count)
                                    {
                                        MessageBox.Show("The number of referenced child feature lines has been reduced due to the formatting settings applied. Ensure that formatting settings don't accidentally remove child feature lines from the grading family filter settings.");
                                    }
                                }
                                else
                                {
                                    //Use Range to reduce parent line stations if the range values are reversed
                                    if (gradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                    {
                                        // Range trimming follows the same rules as in
                                        // RunGradingFamily, including the reversed-bounds case.
                                        foreach (var parentLineStationObject in gradingFamily.StationOptionSettings.ParentLineStationObjects)
                                        {
                                            if (gradingFamily.MinRange < gradingFamily.MaxRange)
                                            {
                                                for (int i = parentLineStationObject.StationValues.Count - 1; i >= 0; i--)
                                                {
                                                    var station = parentLineStationObject.StationValues[i];
                                                    if (station < gradingFamily.MinRange || station > gradingFamily.MaxRange)
                                                    {
                                                        parentLineStationObject.StationValues.Remove(station);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                for (int i = parentLineStationObject.StationValues.Count - 1; i >= 0; i--)
                                                {
                                                    var station = parentLineStationObject.StationValues[i];

                                                    if (station < gradingFamily.MinRange && station > gradingFamily.MaxRange)
                                                    {
                                                        parentLineStationObject.StationValues.Remove(station);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //figure out how many lines we are going to create
                                    foreach (var wrapperChild in gradingFamily.ChildFeatureLines)
                                    {
                                        if (wrapperChild.SelectedMethod == MethodSelectionEnum.TargetFeatureLines)
                                        {
                                            FilterObjectUpdater filterObjectUpdater2 = new FilterObjectUpdater();
                                            filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(FeatureLine) });
                                            wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                            wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                                        }
                                        else if (wrapperChild.SelectedMethod == MethodSelectionEnum.SlopeToPolyline)
                                        {
                                            FilterObjectUpdater filterPolylineObjectUpdater2 = new FilterObjectUpdater();
                                            filterObjectUpdater.UpdateFilterObjects(wrapperChild.FilterSettings.Model, new List<Type> { typeof(Polyline) });
                                            wrapperChild.FilterSettings = new FilterSettingsWrapper(wrapperChild.FilterSettings.Model);
                                            wrapperChild.TargetLines = new ObservableCollection<Handle>(wrapperChild.FilterSettings.ManuallySelectedFeatureLines.Concat(wrapperChild.FilterSettings.FilterSelectedFeatureLines).ToList());
                                        }
                                    }

                                    // The model is updated after the station trimming and target
                                    // refresh, so the run reads both.
                                    GradingFamilyWrapper.UpdateFamilyModel(gradingFamily);
                                    AutoGrader.RunPerpendicularCommand(gradingFamily, breaklineSurfaceSettings);
                                }
                            }
                            else if (gradingFamily.GradingType == GradingTypeEnum.TemplateInsertion)
                            {
                                if (gradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                                {
                                    // Full stationing recalculates with NaN bounds; range
                                    // stationing recalculates with the bounds and then trims the
                                    // results.
                                    gradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(gradingFamily.StationOptionSettings, Double.NaN, Double.NaN);
                                }
                                else if (gradingFamily.SelectedStationingOption == StationingSelectionEnum.Range)
                                {
                                    gradingFamily.StationOptionSettings.ParentLineStationObjects = AutoGrader.CalculateStationPoints(gradingFamily.StationOptionSettings, gradingFamily.MinRange, gradingFamily.MaxRange);

                                    //because stationing tolerance will return stations just slightly outside of specified range, need to remove all station values outside range here also
                                    foreach (var parentLineStationObject in gradingFamily.StationOptionSettings.ParentLineStationObjects)
                                    {
                                        if (gradingFamily.MinRange < gradingFamily.MaxRange)
                                        {
                                            for (int i = parentLineStationObject.StationValues.Count - 1; i >= 0; i--)
                                            {
                                                var station = parentLineStationObject.StationValues[i];
                                                if (station < gradingFamily.MinRange || station > gradingFamily.MaxRange)
                                                {
                                                    parentLineStationObject.StationValues.Remove(station);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i = parentLineStationObject.StationValues.Count - 1; i >= 0; i--)
                                            {
                                                var station = parentLineStationObject.StationValues[i];
                                                if (station < gradingFamily.MinRange && station > gradingFamily.MaxRange)
                                                {
                                                    parentLineStationObject.StationValues.Remove(station);
                                                }
                                            }
                                        }
                                    }
                                }
                                GradingFamilyWrapper.UpdateFamilyModel(gradingFamily);
                                AutoGrader.RunTemplateCommand(gradingFamily, breaklineSurfaceSettings);
                            }
                        }

                        // Childless families with a managed breakline surface still have their
                        // breaklines added, as in RunGradingFamily.
                        if (!CanRun && hasParent)
                        {
                            if (gradingFamily.SelectedSurface != default(Handle) && this.SurfaceManagementSettingsCollection.Any(s => s.SurfaceHandle == gradingFamily.SelectedSurface))
                            {
                                SurfaceManagementSettingsWrapper breaklineSurfaceSettings = null;
                                breaklineSurfaceSettings = this.SurfaceManagementSettingsCollection.Where(s => s.SurfaceHandle == gradingFamily.SelectedSurface).FirstOrDefault();
                                AutoGrader.AddChildlessFamilyBreaklines(gradingFamily, breaklineSurfaceSettings);
                            }
                        }
                    }
                    else
                    {
                        // A family without parents is reported by name and skipped, and the loop
                        // continues.
                        MessageBox.Show(gradingFamily.FamilyName + " has no parent line selected. Please select a parent feature line for this family.");
                    }
                }

                // Names are joined one per line: with families A and B the message lists A and
                // then B on separate lines.
                if (noSurfaceFamiliesAsList.Count > 0)
                {
                    string noSurfaceFamilyString = "";
                    for (int i = 0; i < noSurfaceFamiliesAsList.Count; i++)
                    {
                        var family = noSurfaceFamiliesAsList[i];
                        if (i == 0)
                        {
                            noSurfaceFamilyString = family;
                        }
                        else
                        {
                            noSurfaceFamilyString = noSurfaceFamilyString + "\r\n" + family;
                        }                            
                    }
                    MessageBox.Show("The following grading families could not be run because the grading surface matches the target surface. Please select two different surfaces: \r\n" + noSurfaceFamilyString, "Same surface selected");
                }

                // The buttons are enabled again only after every family has been processed.
                window.btnRunAll.IsEnabled = true;
                window.btnClose.IsEnabled = true;
            }
            catch (Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "running all grading families");

                window.btnRunAll.IsEnabled = true;
                window.btnClose.IsEnabled = true;
            }
        }

        /// <summary>
        /// Update the surface management surfaces based on selected surfaces in the grading families
        /// </summary>
        public void UpdateSurfaceManagement()
        {
            // Surfaces are keyed by name, so two families whose handles resolve to the same name
            // count once, and the first family's handle is kept.
            Dictionary<string, Handle> surfaceReferences = new Dictionary<string, Handle>();
            foreach (var gradingFamily in GradingFamilies)
            {
                if (gradingFamily.SelectedSurface != default(Handle))
                {
                    var surfaceName = AutoGrader.GetSurfaceName(gradingFamily.SelectedSurface);
                    if (!surfaceReferences.Keys.Contains(surfaceName))
                    {
                        surfaceReferences.Add(surfaceName, gradingFamily.SelectedSurface);
                    }
                }
            }

            //start adding surfaces
            for (int i = 0; i < surfaceReferences.Count; i++)
            {
                // Keys and values are read by position from a dictionary that is not changed in
                // this loop, so index i pairs each name with its handle.
                var surfaceName = surfaceReferences.Keys.ElementAt(i);

                // New entries are created only for surfaces not already managed, with boundary
                // creation off and the user's boundary line layer. A blank layer setting is first
                // assigned "Drawing Settings" in the user settings.
                if (!SurfaceManagementSettingsCollection.Any(s => s.SurfaceName == surfaceName))
                {
                    var surfaceHandle = surfaceReferences.Values.ElementAt(i);

                    if (string.IsNullOrWhiteSpace(UserSettings.Default.BoundaryLineLayer))
                    {
                        UserSettings.Default.BoundaryLineLayer = "Drawing Settings";
                    }

                    SurfaceManagementSettingsWrapper sms = new SurfaceManagementSettingsWrapper(new SurfaceManagementSettings() { SurfaceName = surfaceName, SurfaceHandle = surfaceHandle, SelectedBoundaryMethod = SurfaceBoundaryCreationEnum.DontCreate, LayerName = UserSettings.Default.BoundaryLineLayer});
                    SurfaceManagementSettingsCollection.Add(sms);
                }
            }

            //start removing surfaces
            for (int i = SurfaceManagementSettingsCollection.Count - 1; i >= 0; i--)
            {
                // Removal runs backwards. Entries whose surface name no family references any more
                // are dropped, so afterwards the collection holds exactly the referenced surfaces.
                var surfaceEntry = SurfaceManagementSettingsCollection[i];
                if (!surfaceReferences.Keys.Contains(surfaceEntry.SurfaceName))
                {
                    SurfaceManagementSettingsCollection.Remove(surfaceEntry);
                }
            }
        }

        /// <summary>
        /// Pushes the wrapper's edits into its model, then wraps the model's DeepClone result in a
        /// new wrapper. OpenEditFamily and CopyFamily use this to get a wrapper distinct from the
        /// source.
        /// </summary>
        public GradingFamilyWrapper CopyGradingFamilyWrapper(GradingFamilyWrapper familyToCopy)
        {
            //Get wrapper of actual object
            GradingFamilyWrapper.UpdateFamilyModel(familyToCopy);


            //Create family from wrapper
            var model = new GradingFamily();
            var familyToCopy2 = familyToCopy.Model;
            // DeepClone is called on a fresh GradingFamily with the source model as argument, and
            // the object it returns is what gets wrapped.
            var familyCopy = model.DeepClone(familyToCopy2);

            //Make wrapper and CopyUI
            GradingFamilyWrapper newObject = new GradingFamilyWrapper(familyCopy);
            return newObject;
        }

        /// <summary>
        /// Clears or replaces drawing-specific values that this drawing cannot satisfy. A breakline
        /// surface that cannot be opened or is not in the surface list is reset to the default
        /// handle. The default template, every child and, for perpendicular families, every
        /// parallel connecting line are checked for surface, style, layer and site.
        /// </summary>
        private void VerifyDrawingSpecificProperties(List<GradingFamilyWrapper> wrapperList)
        {
            List<string> allFormattingSettingStyles = AutoGrader.GetAllStylesAsStringList();
            allFormattingSettingStyles.Sort();
            List<string> allFormattingSettingLayers = AutoGrader.GetAllLayers();
            allFormattingSettingLayers.Sort();
            // Layers are sorted, and then "Current" and "Drawing Settings" are put in front, so
            // both are accepted as layers and "Current" becomes the fallback. For example, B and A
            // become Current, Drawing Settings, A, B.
            allFormattingSettingLayers.Insert(0, "Current");
            allFormattingSettingLayers.Insert(1, "Drawing Settings");
            List<string> allSiteNames = AutoGrader.GetAllSitesAsStringList();
            allSiteNames.Sort();
            allSiteNames.Insert(0, "<none>");
            ObservableCollection <ComboBoxItemSurface> allSurfaces = AutoGrader.GetAllSurfacesAsComboBoxItemSurfaces();

            foreach (var wrapper in wrapperList)
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                Handle surfaceHandleRef = wrapper.SelectedSurface;
                if (surfaceHandleRef != default(Handle))
                {
                    //Check that surfaces still exist
                    //Check surfaces, if surface doesn't exist, remove surface
                    var surfaceId = new ObjectId();
                    TinSurface surface = null;
                    bool found = false;
                    try
                    {
                        // Any failure to resolve the handle or open the object is caught and
                        // leaves found false, including a handle whose object is not a TIN
                        // surface. The surface is then cleared instead of the load failing.
                        surfaceId = db.GetObjectId(false, wrapper.SelectedSurface, 0);
                        using (Transaction tr = db.TransactionManager.StartOpenCloseTransaction())
                        using (surface = tr.GetObject(surfaceId, OpenMode.ForRead) as TinSurface)
                        {
                            // The opened surface counts as found only if its name appears in the
                            // drawing's surface list.
                            foreach (var entry in allSurfaces)
                            {
                                if (surface.Name == entry.SurfaceName)
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                    catch
                    {
                        //eat the exception, we will reset it.
                    }
                    if (!found)
                    {
                        wrapper.SelectedSurface = default(Handle);
                    }
                    
                }
                
                if (wrapper.DefaultChildLineTemplate != null)
                {
                    // Families without a default template skip this check; their children are
                    // still checked below.
                    VerifyChildLineFormattingSettings(wrapper.DefaultChildLineTemplate, allSurfaces, allFormattingSettingStyles, allFormattingSettingLayers, allSiteNames);
                }

                foreach (var childLine in wrapper.ChildFeatureLines)
                {
                    VerifyChildLineFormattingSettings(childLine, allSurfaces, allFormattingSettingStyles, allFormattingSettingLayers, allSiteNames);
                }

                if (wrapper.GradingType == GradingTypeEnum.Perpendicular)
                {
                    // Only perpendicular families have their parallel connecting lines checked.
                    foreach (var childLine in wrapper.ParallelConnectingLines)
                    {
                        VerifyChildLineFormattingSettings(childLine, allSurfaces, allFormattingSettingStyles, allFormattingSettingLayers, allSiteNames);
                    }
                }
            }
        }

        /// <summary>
        /// Repairs one child line against the drawing's lists. A surface handle that is not listed
        /// is reset to the default handle. A style, layer or site that is not listed is replaced by
        /// the user-setting value if that is listed, otherwise by the first entry of the list. The
        /// literal "Keep source" is always kept.
        /// </summary>
        private void VerifyChildLineFormattingSettings(ChildFeatureLineWrapper childFeatureLine, ObservableCollection<ComboBoxItemSurface> surfaces, List<string> styles, List<string> layers, List<string> sites)
        {
            var surfaceFound = false;
            foreach (var surface in surfaces)
            {
                if (childFeatureLine.SelectedSurface == surface.SurfaceHandle)
                {
                    surfaceFound = true;
                    break;
                }
            }
            if (!surfaceFound)
            {
                childFeatureLine.SelectedSurface = default(Handle);
            }

            // Example: style "Old", not in Basic and Grading, becomes "Grading" when the user
            // setting is "Grading", or "Basic" when the user setting is not listed. With an empty
            // style list it stays "Old".
            if (!styles.Contains(childFeatureLine.Style) && childFeatureLine.Style != "Keep source")
            {
                if (styles.Contains(UserSettings.Default.FeatureLineStyle))
                {
                    childFeatureLine.Style = UserSettings.Default.FeatureLineStyle;
                }
                else
                {
                    if (styles.Count > 0)
                    {
                        childFeatureLine.Style = styles[0];
                    }
                }
            }

            // Because VerifyDrawingSpecificProperties puts "Current" first, an unknown layer with
            // no valid user setting becomes "Current".
            if (!layers.Contains(childFeatureLine.Layer) && childFeatureLine.Layer != "Keep source")
            {
                if (layers.Contains(UserSettings.Default.FeatureLineLayer))
                {
                    childFeatureLine.Layer = UserSettings.Default.FeatureLineLayer;
                }
                else
                {
                    childFeatureLine.Layer = layers[0];
                }
            }

            if (!sites.Contains(childFeatureLine.Site) && childFeatureLine.Site != "Keep source")
            {
                if (sites.Contains(UserSettings.Default.FeatureLineSite))
                {
                    childFeatureLine.Site = UserSettings.Default.FeatureLineSite;
                }
                else
                {
                    childFeatureLine.Site = sites[0];
                }
            }
        }

        /// <summary>
        /// Recomputes the validation errors of every family. A FamilyName error is added when
        /// another family has the same name, and a SelectedSurface error when any surface-based
        /// child uses the family's breakline surface. Errors are cleared first, so a fixed conflict
        /// loses its error on the next call.
        /// </summary>
        internal void CheckForFamilyErrors(ObservableCollection<GradingFamilyWrapper> wrapperList)
        {
            foreach (var wrapper in wrapperList)
            {
                //Check for family name errors
                wrapper.ClearErrors("FamilyName");
                // Positions are compared rather than names alone. The inner loop stops at the
                // first other index with the same name, so with names A, B, A both A entries get
                // the error and B gets none.
                var wrapperIndex = wrapperList.IndexOf(wrapper);
                foreach (var wrapper2 in wrapperList)
                {
                    if (wrapper.FamilyName == wrapper2.FamilyName)
                    {
                        var wrapper2Index = wrapperList.IndexOf(wrapper2);
                        if (wrapperIndex != wrapper2Index)
                        {
                            wrapper.AddError("FamilyName", "Grading Family Name can not be the same as another family");
                            break;
                        }
                    }
                }

                //Check for Selected surface errors
                wrapper.ClearErrors("SelectedSurface");
                if (wrapper.ChildFeatureLines != null && wrapper.ChildFeatureLines.Count > 0)
                {
                    foreach (var child in wrapper.ChildFeatureLines)
                    {
                        if (child.SelectedMethod == MethodSelectionEnum.DistanceToSurface || child.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                        {
                            // Every matching child adds the same error text again to the family's
                            // SelectedSurface errors.
                            if (child.SelectedSurface == wrapper.SelectedSurface)
                            {
                                wrapper.AddError("SelectedSurface", "Selected Breakline Surface can not be the same as a Child Line Daylight Surface");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the current user defaults for style, layer and site to every family whose
        /// default template has MatchDefault set, then asks each child of that family to update its
        /// match-default formats. Families whose template has MatchDefault false, or that have no
        /// template, are left alone.
        /// </summary>
        public void UpdateMatchDefaultFamilyFormatting()
        {
            //Loop through each family and update all match default values with matching default values
            foreach (var family in GradingFamilies)
            {
                if (family.DefaultChildLineTemplate != null && family.DefaultChildLineTemplate.MatchDefault)
                {
                    family.DefaultChildLineTemplate.Style = UserSettings.Default.FeatureLineStyle;
                    family.DefaultChildLineTemplate.Layer = UserSettings.Default.FeatureLineLayer;
                    family.DefaultChildLineTemplate.Site = UserSettings.Default.FeatureLineSite;

                    if (family.ChildFeatureLines != null && family.ChildFeatureLines.Count > 0)
                    {
                        foreach (var child in family.ChildFeatureLines)
                        {
                            child.UpdateAllMatchDefaultFormats();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Handler for the Help routed command. It forwards to Help with a null argument and
        /// ignores the event data.
        /// </summary>
        void HelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.Help(null);
        }
        #endregion
    }
}
