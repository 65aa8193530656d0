/*
 * Drives a multi-step WPF wizard that gathers Civil 3D and AutoCAD objects from the active
 * drawing, and optionally from external references or other drawings, then filters them and writes
 * them out as an AutoCAD table, a spreadsheet, or both. Nearly every bound property reads and
 * writes a single DataWizardSettings object, so all wizard state lives there and this class mostly
 * raises change notifications. Initialize must run first: it acquires a license, throwing if none
 * is granted, and then starts analytics. The static DataWizard helpers do the extraction and
 * output. The refresh handler fills and sorts the data and clears the outdated flag, and the
 * create and update handlers refresh first when that flag is set. Paired column-width properties
 * keep nested grid columns aligned with their outer grids.
 */
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Licensing.Client2;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Licensing;
using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;


namespace TELBEZO.CIM.DataWizard
{
    internal class ViewModelMain : CivilMainViewModelBase
    {

        #region Fields

        /// <summary>
        /// Backing store for DataWizardSettings. It is replaced as a whole through that property's
        /// setter, for example when a template is loaded, and almost every bound property below
        /// reads through it, so it must be set before the view binds.
        /// </summary>
        private DataWizardSettings _DataWizardSettings;
        /// <summary>
        /// Source list for XrefNames. It must be assigned before XrefNames is read, because that
        /// getter enumerates it with no null check.
        /// </summary>
        private List<DatabaseInfo> _Xrefs;
        /// <summary>
        /// Keeps one collection instance for the life of the view model. The Layouts setter clears
        /// and refills it instead of replacing it, so a control bound to it keeps the same
        /// collection and sees the new items through its change events.
        /// </summary>
        private readonly ObservableCollection<string> _Layouts;

        //Lazy loaded:
        private List<string> _PointGroups;
        /// <summary>
        /// These three caches are filled together by one DataWizard.GetSitesAndPointGroups call.
        /// Null means "not loaded yet", so whichever list is read first loads all three.
        /// ResetExtractedData nulls _PointGroups and _Sites but leaves _TableStyles as it is.
        /// </summary>
        private List<string> _Sites;
        private List<string> _TableStyles;

        /// <summary>
        /// Set to true by ResetExtractedData and back to false at the end of RefreshSourceData. The
        /// create, update and filter-group handlers check it and refresh before using stale data.
        /// It starts as false.
        /// </summary>
        private bool _DataIsOutdated;

        /// <summary>
        /// Zero-based index of the current wizard page. The proceed logic treats 3 and above as the
        /// last page, where Next becomes Finish.
        /// </summary>
        private int _Step;

        /// <summary>
        /// Stored widths for each column of the object-data grid. Each one has a property below
        /// that stores it and also raises change notifications for the width of its nested-grid
        /// counterpart.
        /// </summary>
        public DataGridLength _ColumnWidth_ObjData_Object;
        private DataGridLength _ColumnWidth_ObjData_Graphic;
        private DataGridLength _ColumnWidth_ObjData_LayerName;
        private DataGridLength _ColumnWidth_ObjData_LayerDescription;
        private DataGridLength _ColumnWidth_ObjData_RawDescription;
        private DataGridLength _ColumnWidth_ObjData_FullDescription;
        private DataGridLength _ColumnWidth_ObjData_StyleName;
        private DataGridLength _ColumnWidth_ObjData_StyleDescription;
        private DataGridLength _ColumnWidth_ObjData_Area;
        private DataGridLength _ColumnWidth_ObjData_LinetypeName;
        private DataGridLength _ColumnWidth_ObjData_2DLength;
        private DataGridLength _ColumnWidth_ObjData_3DLength;
        private DataGridLength _ColumnWidth_ObjData_HatchPatternName;
        private DataGridLength _ColumnWidth_ObjData_Material;
        private DataGridLength _ColumnWidth_ObjData_Volume;
        private DataGridLength _ColumnWidth_ObjData_Northing;
        private DataGridLength _ColumnWidth_ObjData_Easting;
        private DataGridLength _ColumnWidth_ObjData_Elevation;
        private DataGridLength _ColumnWidth_ObjData_Perimeter;
        private DataGridLength _ColumnWidth_ObjData_ParcelNumber;
        private DataGridLength _ColumnWidth_ObjData_SiteName;
        private DataGridLength _ColumnWidth_ObjData_RotationAngle;
        public DataGridLength _ColumnWidth_ObjData_ObjectName;
        private DataGridLength _ColumnWidth_ObjData_Count;
        private DataGridLength _ColumnWidth_ObjData_CustomDescription;

        /// <summary>
        /// Stored widths for each column of the sort/export grid. They follow the same pattern as
        /// the object-data widths, except that the Object column feeds three nested levels instead
        /// of two.
        /// </summary>
        public DataGridLength _ColumnWidth_SortExport_Object;
        private DataGridLength _ColumnWidth_SortExport_Graphic;
        private DataGridLength _ColumnWidth_SortExport_LayerName;
        private DataGridLength _ColumnWidth_SortExport_LayerDescription;
        private DataGridLength _ColumnWidth_SortExport_RawDescription;
        private DataGridLength _ColumnWidth_SortExport_FullDescription;
        private DataGridLength _ColumnWidth_SortExport_StyleName;
        private DataGridLength _ColumnWidth_SortExport_StyleDescription;
        private DataGridLength _ColumnWidth_SortExport_Area;
        private DataGridLength _ColumnWidth_SortExport_LinetypeName;
        private DataGridLength _ColumnWidth_SortExport_2DLength;
        private DataGridLength _ColumnWidth_SortExport_3DLength;
        private DataGridLength _ColumnWidth_SortExport_HatchPatternName;
        private DataGridLength _ColumnWidth_SortExport_Material;
        private DataGridLength _ColumnWidth_SortExport_Volume;
        private DataGridLength _ColumnWidth_SortExport_Northing;
        private DataGridLength _ColumnWidth_SortExport_Easting;
        private DataGridLength _ColumnWidth_SortExport_Elevation;
        private DataGridLength _ColumnWidth_SortExport_Perimeter;
        private DataGridLength _ColumnWidth_SortExport_ParcelNumber;
        private DataGridLength _ColumnWidth_SortExport_SiteName;
        private DataGridLength _ColumnWidth_SortExport_RotationAngle;
        public DataGridLength _ColumnWidth_SortExport_ObjectName;
        private DataGridLength _ColumnWidth_SortExport_Count;
        private DataGridLength _ColumnWidth_SortExport_CustomDescription;

        #endregion // Fields

        #region Initialization

        /// <summary>
        /// Every assignment calls MakeCompatible on the incoming settings, so a null value fails at
        /// that call. It then raises PropertyChanged with a null name, which WPF treats as "all
        /// properties changed", so every binding re-reads from the new settings.
        /// </summary>
        internal DataWizardSettings DataWizardSettings
        {
            get => _DataWizardSettings;
            set
            {
                _DataWizardSettings = value;
                _DataWizardSettings.MakeCompatible();
                RaisePropertyChanged(null);
            }
        }

        /// <summary>
        /// Initialize the main view model for the dialog window.
        /// </summary>
        internal void Initialize()
        {
            // Licensing comes first. If no license is acquired, the exception propagates out of
            // Initialize and analytics is never started.
            InitializeAndAcquireLicense();
            InitializeAnalytics();
        }

        /// <summary>
        /// Initializes analytics for the current AutoCAD session.
        /// </summary>
        private void InitializeAnalytics()
        {
            // Builds the app, product and host-application descriptions from the add-in
            // environment. All three share the installed product version read from the add-in
            // directory.
            var productVersion = ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);
            TelbezoAppInfo appInfo = new TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, productVersion);
            TelbezoProductInfo productInfo = new TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, productVersion);
            AutodeskAppInfo autodeskAppInfo = new AutodeskAppInfo(AddIn.AutodeskEnvironment.VersionNumber ,AddIn.AutodeskEnvironment.SubVersionNumber, AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.Language);

            // Stays null when the signed-in user cannot be read. Analytics then starts without
            // user or organization details instead of failing.
            TelbezoUserInfo userInfo;
            try
            {
                // Any exception from creating the authentication client or reading the user,
                // including a null user when reading its fields, is caught below and turned into a
                // null userInfo.
                var authentication = new AddInAuthentication(Common.GetAddInAuthenticationKey(), TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production);
                User user = authentication.GetSignedInUser();
                TelbezoOrganizationInfo organizationInfo = new TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
                userInfo = new TelbezoUserInfo(user.Id, user.Email, user.DisplayName, organizationInfo);
            }
            catch
            {
                userInfo = null;
            }

            // Failures to start the analytics session are swallowed, so analytics problems never
            // stop the wizard from opening.
            try
            {
                StartAnalyticsSession(appInfo, productInfo, autodeskAppInfo, userInfo);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Initializes the licensing session for the current AutoCAD drawing.
        /// </summary>
        private void InitializeAndAcquireLicense()
        {
            // Describes this add-in to the licensing service: host version and language, the
            // executing assembly, this view model's window handle, the add-in directory and tool
            // id, and three flags marking it as a Civil, form-based, consumption add-in.
            InitializeLicensingRequest initializeLicensingRequest = new InitializeLicensingRequest(
                                        language: AddIn.AutodeskEnvironment.Language,
                                        versionBuild: AddIn.AutodeskEnvironment.VersionBuild,
                                        versionNumber: AddIn.AutodeskEnvironment.VersionNumber,
                                        executingAssembly: Assembly.GetExecutingAssembly(),
                                        windowHandle: this.WindowHandle,
                                        addInAssemblyDirectory: AddIn.Environment.AddInAssemblyDirectory,
                                        toolId: AddIn.Environment.ToolId,
                                        isCivilAddIn: true,
                                        isFormAddIn: true,
                                        isConsumptionAddIn: true);

            InitializeLicensingResponse initializeLicensingResponse = InitializeLicensing(initializeLicensingRequest);
            // A response without an acquired license becomes a LicenseNotFoundException, so
            // callers of Initialize must be ready to catch it and close the dialog.
            if (!initializeLicensingResponse.LicenseAcquired)
            {
                throw new LicenseNotFoundException();
            }
        }

        #endregion // Initialization

        #region Commands
        /// <summary>
        /// Commands bound by the view. CreateOrUpdateTables and UpdateFilteredObjectGroups also
        /// call them through Execute instead of calling the private handlers directly, so these
        /// must be assigned before either of those methods runs.
        /// </summary>
        public Wpf.Shared.Commands.LicensedAddInRelayCommand RefreshSourceDataCommand { get; set; }
        public Wpf.Shared.Commands.LicensedAddInRelayCommand CreateTablesCommand { get; set; }
        public Wpf.Shared.Commands.LicensedAddInRelayCommand UpdateTableCommand { get; set; }

        /// <summary>
        /// Re-extracts the source objects into DataWizardSettings, sorts them and marks the data
        /// current. It then raises a null-name change so every grid, visibility and list binding
        /// re-reads.
        /// </summary>
        private void RefreshSourceData(object parameter)
        {
            var progress = new ProgressEventArgs(true, false);
            DataWizard.RefreshSourceData(DataWizardSettings, progress);
            DataWizardSettings.SortData();
            _DataIsOutdated = false;
            RaisePropertyChanged(null);
        }

        private void CreateTables(object parameter)
        {
            // Stale data is refreshed first. RefreshSourceData already sorts, so the tables are
            // built from sorted data. The parameter must be a boxed Point3d; anything else,
            // including null, fails at the unboxing cast.
            if (_DataIsOutdated) { RefreshSourceData(null); }
            DataWizard.CreateTables(DataWizardSettings, (Point3d)parameter);
            RaisePropertyChanged(null);
        }

        private void UpdateTable(object parameter)
        {
            // Refreshes when the data is outdated and sorts before rewriting the table. The
            // parameter must be the boxed ObjectId of an existing AutoCAD table, otherwise the
            // cast fails.
            if (_DataIsOutdated) { RefreshSourceData(null); DataWizardSettings.SortData(); }
            DataWizard.UpdateAutoCADTable(DataWizardSettings, (ObjectId)parameter);
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Create or update the data external table with the specified settings.
        /// </summary>
        /// <param name="window">The open Data Wizard window from which to request the table insertion point.</param>
        /// <param name="refreshReadData">True to refresh the read data before creating tables, false to use existing data.</param>
        internal bool CreateOrUpdateTables(IAutoCADAddinWindow window, bool refreshReadData)
        {
            // Only asks for confirmation when spreadsheet export is on and the chosen file already
            // exists. Answering No ends the whole operation with false before any data is read.
            if (ExportSpreadsheet && System.IO.File.Exists(SpreadsheetFilePath))
            {
                var promptResult = MessageBox.Show("The output spreadsheet file already exists. This command will update the file, and the changes cannot be undone. Do you want to continue?", "Confirm File Update", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (promptResult == MessageBoxResult.No)
                {
                    return false;
                }
            }

            // Refreshing goes through the command object rather than the private handler, so any
            // checks made by that command type run first.
            if (refreshReadData)
            {
                RefreshSourceDataCommand.Execute(null);
            }

            // The empty-data check comes after the optional refresh, so it judges the freshly
            // extracted data. With nothing to export the user is told and the method returns
            // false.
            if (DataWizard.IsObjectDataFoundToExport(DataWizardSettings) == false)
            {
                MessageBox.Show("There is no data to tabulate. Please change settings to include data.", Commands.CivilAddIn.Environment.ApplicationDisplayName, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // Origin stays the insertion point when ExportTable is off. A spreadsheet-only export
            // still runs the create command, but with this unused default point.
            Point3d insertionPoint = Point3d.Origin;
            var canceled = false;
            if (ExportTable)
            {
                // The point prompt runs inside a callback handed to the helper together with the
                // wizard window. The locals insertionPoint and canceled are written from that
                // lambda and read afterwards, so the callback has to finish before the helper
                // returns.
                ControlsHelpers.PerformDWGUserInteraction(window, () =>
                {
                    // Prompt user to specify the starting point of the table
                    PromptPointResult ppr = Application.DocumentManager.MdiActiveDocument.Editor.GetPoint("\nEnter table insertion point:");

                    if (ppr.Status == PromptStatus.OK)
                    {
                        Point3d viewDir = (Point3d)Application.GetSystemVariable("VIEWDIR");
                        // Editor.GetPoint returns coordinates in the current UCS, and transforming
                        // by CurrentUserCoordinateSystem converts them to WCS. For example, with
                        // the UCS origin at (100,50,0) and no rotation, a pick at UCS (10,0,0)
                        // becomes WCS (110,50,0).
                        insertionPoint = ppr.Value.TransformBy(Application.DocumentManager.MdiActiveDocument.Editor.CurrentUserCoordinateSystem);
                    }
                    else
                    {
                        // Any status other than OK, such as Escape, counts as a cancel. The create
                        // command is then skipped and the method returns false.
                        canceled = true;
                    }
                });
            }

            // True means the create command ran. False covers a declined overwrite, no data, or a
            // cancelled point prompt.
            if (!canceled)
            {
                CreateTablesCommand.Execute(insertionPoint);
            }

            return !canceled;
        }

        /// <summary>
        /// Update the object groups based on the selected filters.
        /// </summary>
        internal void UpdateFilteredObjectGroups(object parameter)
        {
            // A full re-extraction is needed when data is outdated or when any checked type filter
            // has not had its filters applied yet. In that case the refresh does the notifying and
            // the method returns early. Otherwise bindings only need to re-read.
            if (_DataIsOutdated || DataWizardSettings.ObjectTypeFilters.Any(filter => filter.IsChecked == true && filter.FiltersApplied == false))
            {
                RefreshSourceDataCommand.Execute(null);
                return;
            }

            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Marks the extracted data stale without re-reading anything now. The next PointGroups or
        /// Sites read reloads all three lazy lists, and the next create, update or filter-group
        /// call refreshes the source data.
        /// </summary>
        internal void ResetExtractedData()
        {
            _PointGroups = null;
            _Sites = null;
            _DataIsOutdated = true;
        }

        internal void UpdateFilteredObjects()
        {
            // Re-applies the current filters to the data already held in the settings, without a
            // new extraction.
            DataWizard.UpdateFilteredObjects(DataWizardSettings, true);
        }

        #endregion // Commands

        #region File System Commands

        /// <summary>
        /// Load a template of settings from a file.
        /// </summary>
        /// <returns>The file name of the loaded settings.</returns>
        internal string LoadTemplate()
        {
            // The dialog is opened in single-select mode. Single() throws unless exactly one name
            // came back. Loading goes through the DataWizardSettings setter, so the loaded
            // template is made compatible and every binding refreshes.
            string[] fileNames;
            if (ControlsHelpers.OpenFile("Data Wizard Templates (*.DWizTemplate)|*.DWizTemplate", false, out fileNames))
            {
                DataWizardSettings = DataWizardSettings.Load(fileNames.Single());
                // Returns only the file name, for display. Cancelling returns an empty string and
                // leaves the current settings as they are.
                return Path.GetFileName(fileNames.Single());
            }

            return string.Empty;
        }

        /// <summary>
        /// Save a template of settings to a file.
        /// </summary>
        /// <returns>The file name of the saved template.</returns>
        internal string SaveTemplate(string defaultFileName)
        {
            // A blank or whitespace default name falls back to a generic template name. The
            // settings are written to the chosen path and its bare file name is returned, or an
            // empty string on cancel.
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Data Wizard Templates (*.DWizTemplate)|*.DWizTemplate",
                FileName = String.IsNullOrWhiteSpace(defaultFileName) ? "Data Wizard Template" : defaultFileName
            };
            if (saveFileDialog.ShowDialog() == true)
            {
                DataWizardSettings.Save(saveFileDialog.FileName);
                return Path.GetFileName(saveFileDialog.FileName);
            }

            return string.Empty;
        }

        internal string SelectSpreadsheet()
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "Spreadsheet Files (*.xlsx)|*.xlsx",
                FileName = "Data Wizard Table"
            };
            if (saveFileDialog.ShowDialog() == true)
            {
                // Sets the path through the property rather than the settings object, so
                // SpreadsheetFilePath and CanProceed notifications fire and the Finish button can
                // re-evaluate.
                SpreadsheetFilePath = saveFileDialog.FileName;
                return Path.GetFileName(saveFileDialog.FileName);
            }

            return string.Empty;
        }
        #endregion // File System Commands
        /// <summary>
        /// Lets the view ask for a refresh. The default null name makes every binding re-read.
        /// </summary>
        public void ForceRaisePropertyChanged(string prop = null)
        {
            RaisePropertyChanged(prop);
        }

        #region Bound Model

        /// <summary>
        /// Builds a new collection from the settings' column list on every read. Adding to or
        /// removing from the returned collection therefore does not change
        /// DataWizardSettings.DataColumns.
        /// </summary>
        internal ObservableCollection<DataColumn> DataColumns => new ObservableCollection<DataColumn>(DataWizardSettings.DataColumns);

        internal List<DatabaseInfo> Xrefs
        {
            get { return _Xrefs; }
            // Raises XrefNames rather than Xrefs, because the checklist shown to the user is
            // rebuilt from this list.
            set { _Xrefs = value; RaisePropertyChanged(nameof(XrefNames)); }
        }

        public ObservableCollection<string> Layouts
        {
            get { return _Layouts; }
            set
            {
                // Copies the incoming names into the existing collection. A null value fails at
                // the foreach.
                _Layouts.Clear();
                foreach (var layout in value)
                {
                    _Layouts.Add(layout);
                }

                // Keeps the selected layout valid by picking the first layout when the selection
                // is empty or no longer listed. An empty incoming list makes First() throw here.
                if (string.IsNullOrEmpty(SelectedLayout) || (!_Layouts.Contains(SelectedLayout)))
                {
                    SelectedLayout = _Layouts.First();
                }

            }
        }

        /// <summary>
        /// Keeps IncludedXRefNames in step with the checklist. Only IsChecked changes matter, and
        /// the Contains checks stop a name from being added twice or removed when it is absent.
        /// </summary>
        private void XrefDisplay_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CheckedListItem<string>.IsChecked))
            {
                CheckedListItem<string> item = (CheckedListItem<string>)sender;
                if (item.IsChecked && !DataWizardSettings.SourceSettings.IncludedXRefNames.Contains(item.Item))
                {
                    DataWizardSettings.SourceSettings.IncludedXRefNames.Add(item.Item);
                }
                else if (!item.IsChecked && DataWizardSettings.SourceSettings.IncludedXRefNames.Contains(item.Item))
                {
                    DataWizardSettings.SourceSettings.IncludedXRefNames.Remove(item.Item);
                }
            }
        }

        /// <summary>
        /// Loads on first read and then serves the cache. Loading also refills _Sites and
        /// _TableStyles, because all three come from the same call.
        /// </summary>
        public List<string> PointGroups
        {
            get
            {
                if (_PointGroups == null)
                {
                    DataWizard.GetSitesAndPointGroups(DataWizardSettings, out _TableStyles,  out _Sites, out _PointGroups);
                }
                return _PointGroups;
            }
        }

        public List<string> Sites
        {
            get
            {
                // Same shared load as PointGroups. For example, after ResetExtractedData, reading
                // Sites reloads point groups, sites and table styles together.
                if (_Sites == null)
                {
                    DataWizard.GetSitesAndPointGroups(DataWizardSettings, out _TableStyles, out _Sites, out _PointGroups);
                }
                return _Sites;
            }
        }

        public List<string> TableStyles
        {
            get
            {
                // Loads through the shared call only when table styles have never been loaded.
                // ResetExtractedData does not clear them.
                if (_TableStyles == null)
                {
                    DataWizard.GetSitesAndPointGroups(DataWizardSettings, out _TableStyles,out _Sites, out _PointGroups);
                }

                // If the chosen style is not in the drawing and at least one style exists, the
                // first style is chosen. Because this goes through the TableStyle setter, reading
                // this getter can raise TableStyle and CanProceed notifications.
                if (!_TableStyles.Contains(TableStyle) && _TableStyles.Count > 0)
                {
                    TableStyle = _TableStyles.First();
                }

                return _TableStyles;
            }

        }

        /// <summary>
        /// Looks a column up by its display name. Both an unknown name and a column that is not
        /// displayed give Collapsed, which removes the column's space entirely instead of leaving a
        /// blank gap.
        /// </summary>
        private Visibility GetColumnVisibility(string columnName)
        {
            DataColumn col = DataWizardSettings.GetDataColumn(columnName);
            if (col == null || !col.IsDisplayed) { return Visibility.Collapsed; }
            return Visibility.Visible;
        }

        #endregion // Bound Model

        #region Selection of Display Settings -- All View

        /// <summary>
        /// Pages 0 to 2 always allow moving on. From page 3 on, proceeding needs a valid export
        /// setup. For example, at Step 3 with only table export on and no table style, this is
        /// false.
        /// </summary>
        public bool CanProceed
        {
            get
            {
                return Step < 3 || CanCreateTables;
            }
        }

        /// <summary>
        /// At least one output must be on, spreadsheet export needs a non-blank file path, and
        /// table export needs a non-blank table style. With both outputs on, both conditions must
        /// hold.
        /// </summary>
        public bool CanCreateTables
        {
            get
            {
                if (DataWizardSettings.ExportSpreadsheet == false && DataWizardSettings.ExportTable == false) { return false; }
                if (DataWizardSettings.ExportSpreadsheet && String.IsNullOrWhiteSpace(DataWizardSettings.SpreadsheetFilePath)) { return false; }
                if (DataWizardSettings.ExportTable && String.IsNullOrWhiteSpace(DataWizardSettings.TableStyle)) { return false; }
                return true;
            }
        }

        public int Step
        {
            get { return _Step; }
            set
            {
                // Every property derived from the page index is re-raised here, because none of
                // them has a setter of its own that could notify.
                _Step = value;
                RaisePropertyChanged(nameof(Step));
                RaisePropertyChanged(nameof(CanProceed));
                RaisePropertyChanged(nameof(ProceedName));
                RaisePropertyChanged(nameof(GoBackVisibility));
            }
        }

        public string ProceedName
        {
            get
            {
                // Switches the button text to "Finish" from page 3 onward, the same threshold
                // CanProceed uses.
                return Step >= 3 ? "Finish" : "Next";
            }
        }

        public Visibility GoBackVisibility
        {
            get
            {
                // Hidden rather than Collapsed keeps the Back button's layout space on the first
                // page while making it invisible.
                return Step > 0 ? Visibility.Visible : Visibility.Hidden;
            }
        }

        public ObservableCollection<string> SortOptions
        {
            get
            {
                // Rebuilt on every read from the displayed columns in their sorted order. "<None>"
                // is put at index 0 so no sort column can be chosen.
                var options = new ObservableCollection<string>(DataWizardSettings.SortedDisplayedColumns);
                options.Insert(0, "<None>");
                return options;
            }
        }

        /// <summary>
        /// Reads the backing field directly, so it depends on _DataWizardSettings already being
        /// set.
        /// </summary>
        internal List<string> DisplayedAdditionalColumnHeaders => _DataWizardSettings.GetAdditionalColumnHeaders();

        /// <summary>
        /// Plain pass-through with no notification. Controls that depend on it refresh only on a
        /// full refresh.
        /// </summary>
        public bool SortObjectGroups
        {
            get => DataWizardSettings.SortObjectGroups;
            set => DataWizardSettings.SortObjectGroups = value;
        }
        public string ViewportName
        {
            get => DataWizardSettings.SourceSettings.ViewportName;
            // Writes straight into the source settings and notifies only for itself.
            set { DataWizardSettings.SourceSettings.ViewportName = value; RaisePropertyChanged(nameof(ViewportName)); }
        }

        public ObservableCollection<CheckedListItem<string>> XrefNames
        {
            get
            {
                // Builds new checklist items on every read, so any change to Xrefs or to the
                // included names is shown once XrefNames is raised.
                ObservableCollection<CheckedListItem<string>> result = new ObservableCollection<CheckedListItem<string>>();
                foreach (DatabaseInfo xref in Xrefs)
                {
                    // The object initializer sets IsChecked from the saved included names before
                    // the handler is attached. Setting the initial state therefore does not fire
                    // XrefDisplay_PropertyChanged or change IncludedXRefNames.
                    var item = new CheckedListItem<string>(xref.Name, false)
                    {
                        IsChecked = DataWizardSettings.SourceSettings.IncludedXRefNames.Contains(xref.Name)
                    };
                    // Each new item is wired to the sync handler, so user toggles update
                    // IncludedXRefNames at once.
                    item.PropertyChanged += XrefDisplay_PropertyChanged;
                    result.Add(item);
                }
                return result;
            }
        }

        public string SelectedLayout
        {
            get { return DataWizardSettings.SourceSettings.LayoutName; }
            // Stores the layout name in the source settings. The Layouts setter also writes
            // through here when it has to replace an invalid selection.
            set { DataWizardSettings.SourceSettings.LayoutName = value; RaisePropertyChanged(nameof(SelectedLayout)); }
        }

        public bool IncludeCurrentDrawingDirectly
        {
            // Plain pass-throughs to the source settings, without notification.
            get => DataWizardSettings.SourceSettings.IncludeCurrentDrawingDirectlyHostedObjects;
            set => DataWizardSettings.SourceSettings.IncludeCurrentDrawingDirectlyHostedObjects = value;
        }

        public bool IncludeExternalReferences
        {
            get => DataWizardSettings.SourceSettings.IncludeXRefs;
            set => DataWizardSettings.SourceSettings.IncludeXRefs = value;
        }

        public bool LimitToLayout
        {
            // This and IncludeOtherDrawings are two radio-style views of one SearchMethod value.
            // Setting one to true raises the other so its button unchecks. Any false assignment
            // sets Normal, whichever mode is current at the time.
            get => DataWizardSettings.SourceSettings.SearchMethod == SearchMethod.LimitToLayout;
            set
            {
                if (value == true)
                {
                    DataWizardSettings.SourceSettings.SearchMethod = SearchMethod.LimitToLayout;
                    // Raises the opposite option because that option's getter now returns false.
                    RaisePropertyChanged(nameof(IncludeOtherDrawings));
                }
                else { DataWizardSettings.SourceSettings.SearchMethod = SearchMethod.Normal; }
            }
        }

        public bool IncludePartiallyVisible
        {
            // Plain pass-throughs to the layout-related source settings, without notification.
            get => DataWizardSettings.SourceSettings.LayoutPartiallyVisibleObjects;
            set => DataWizardSettings.SourceSettings.LayoutPartiallyVisibleObjects = value;
        }

        public bool IncludePaperSpaceObjects
        {
            get => DataWizardSettings.SourceSettings.IncludePaperSpaceObjects;
            set => DataWizardSettings.SourceSettings.IncludePaperSpaceObjects = value;
        }

        public bool IncludeOtherDrawings
        {
            // True only when the search mode is IncludeOtherDrawings. Setting it to true switches
            // the mode and re-raises LimitToLayout.
            get => DataWizardSettings.SourceSettings.SearchMethod == SearchMethod.IncludeOtherDrawings;
            set
            {
                if (value == true)
                {
                    DataWizardSettings.SourceSettings.SearchMethod = SearchMethod.IncludeOtherDrawings;
                    // Raises the opposite option because that option's getter now returns false.
                    RaisePropertyChanged(nameof(LimitToLayout));
                }
                else { DataWizardSettings.SourceSettings.SearchMethod = SearchMethod.Normal; }
            }
        }

        public ObservableCollection<string> AdditionalDrawings
        {
            // Exposes the settings' own collection instead of a copy, so edits in the bound list
            // change the included drawings directly.
            get => DataWizardSettings.SourceSettings.IncludedOtherDrawings;
            set => DataWizardSettings.SourceSettings.IncludedOtherDrawings = value;
        }

        /// <summary>
        /// Returns the settings' own filter collection. Checking a filter here changes what
        /// UpdateFilteredObjectGroups sees as applied or unapplied.
        /// </summary>
        public ObservableCollection<ObjectTypeFilter> ObjectTypeFilters => DataWizardSettings.ObjectTypeFilters;

        public bool ExcludeLockedLayers
        {
            get => DataWizardSettings.ExcludeLockedLayers;
            set
            {
                // Re-applies the filters before notifying, so bindings read object lists that
                // already exclude objects on locked layers.
                DataWizardSettings.ExcludeLockedLayers = value;
                UpdateFilteredObjects();
                RaisePropertyChanged(nameof(ExcludeLockedLayers));
            }
        }

        public bool ExcludeNoPlotLayers
        {
            get => DataWizardSettings.ExcludeNoPlotLayers;
            set
            {
                // Same order as the locked-layer option: store the flag, re-filter, then notify.
                DataWizardSettings.ExcludeNoPlotLayers = value;
                UpdateFilteredObjects();
                RaisePropertyChanged(nameof(ExcludeNoPlotLayers));
            }
        }
        public bool ExcludeOffLayers
        {
            get => DataWizardSettings.ExcludeOffLayers;
            set
            {
                // Same store, re-filter, notify order, for layers that are turned off.
                DataWizardSettings.ExcludeOffLayers = value;
                UpdateFilteredObjects();
                RaisePropertyChanged(nameof(ExcludeOffLayers));
            }
        }
        public bool ExcludeFrozenLayers
        {
            get => DataWizardSettings.ExcludeFrozenLayers;
            set
            {
                // Same store, re-filter, notify order, for frozen layers.
                DataWizardSettings.ExcludeFrozenLayers = value;
                UpdateFilteredObjects();
                RaisePropertyChanged(nameof(ExcludeFrozenLayers));
            }
        }

        /// <summary>
        /// Each visibility is recomputed on every read from the column with exactly this name, so a
        /// name that does not match a stored column hides that grid column. These refresh only
        /// through a null-name change, such as the one RefreshSourceData raises.
        /// </summary>
        public Visibility ColumnVisibility_Graphic => GetColumnVisibility("Graphic");
        public Visibility ColumnVisibility_LayerName => GetColumnVisibility("Layer");
        public Visibility ColumnVisibility_LayerDescription => GetColumnVisibility("Layer Description");
        public Visibility ColumnVisibility_RawDescription => GetColumnVisibility("Raw Description");
        public Visibility ColumnVisibility_FullDescription => GetColumnVisibility("Full Description");
        public Visibility ColumnVisibility_StyleName => GetColumnVisibility("Style Name");
        public Visibility ColumnVisibility_StyleDescription => GetColumnVisibility("Style Description");
        public Visibility ColumnVisibility_Area => GetColumnVisibility("Area");
        public Visibility ColumnVisibility_LinetypeName => GetColumnVisibility("Linetype");
        public Visibility ColumnVisibility_2DLength => GetColumnVisibility("2D Length");
        public Visibility ColumnVisibility_3DLength => GetColumnVisibility("3D Length");
        public Visibility ColumnVisibility_HatchPatternName => GetColumnVisibility("Hatch Pattern");
        public Visibility ColumnVisibility_Material => GetColumnVisibility("Material");
        public Visibility ColumnVisibility_Volume => GetColumnVisibility("Volume");
        public Visibility ColumnVisibility_Northing => GetColumnVisibility("Northing");
        public Visibility ColumnVisibility_Easting => GetColumnVisibility("Easting");
        public Visibility ColumnVisibility_Elevation => GetColumnVisibility("Elevation");
        public Visibility ColumnVisibility_Perimeter => GetColumnVisibility("Perimeter");
        public Visibility ColumnVisibility_ParcelNumber => GetColumnVisibility("Parcel Number");
        public Visibility ColumnVisibility_SiteName => GetColumnVisibility("Site Name");
        public Visibility ColumnVisibility_RotationAngle => GetColumnVisibility("Rotation Angle");
        public Visibility ColumnVisibility_ObjectName => GetColumnVisibility("Object Name");
        public Visibility ColumnVisibility_Count => GetColumnVisibility("Count");
        public Visibility ColumnVisibility_AdditionalData => GetColumnVisibility("Additional Data");
        public Visibility ColumnVisibility_CustomDescription => GetColumnVisibility("Custom Description");


        /// <summary>
        /// Flattens every object group of every type filter into its custom description, removes
        /// duplicates and sorts with the default string comparer. For example, descriptions "B",
        /// "A", "B" give "A", "B". The result is lazy and is re-evaluated each time it is
        /// enumerated.
        /// </summary>
        public IEnumerable<string> CustomDescriptions => _DataWizardSettings.ObjectTypeFilters.SelectMany(filter => filter.ObjectInfoGroups, (filter, oig) => oig.AdditionalData.CustomDescription).Distinct().OrderBy(s => s);

        /// <summary>
        /// Fixed header texts. Apart from "Object", each one matches the name passed to
        /// GetColumnVisibility, so renaming a header without also renaming its lookup name would
        /// hide that column.
        /// </summary>
        public string ColumnHeader_Object => "Object";
        public string ColumnHeader_Graphic => "Graphic";
        public string ColumnHeader_LayerName => "Layer";
        public string ColumnHeader_LayerDescription => "Layer Description";
        public string ColumnHeader_RawDescription => "Raw Description";
        public string ColumnHeader_FullDescription => "Full Description";
        public string ColumnHeader_StyleName => "Style Name";
        public string ColumnHeader_StyleDescription => "Style Description";
        public string ColumnHeader_Area => "Area";
        public string ColumnHeader_LinetypeName => "Linetype";
        public string ColumnHeader_2DLength => "2D Length";
        public string ColumnHeader_3DLength => "3D Length";
        public string ColumnHeader_HatchPatternName => "Hatch Pattern";
        public string ColumnHeader_Material => "Material";
        public string ColumnHeader_Volume => "Volume";
        public string ColumnHeader_Northing => "Northing";
        public string ColumnHeader_Easting => "Easting";
        public string ColumnHeader_Elevation => "Elevation";
        public string ColumnHeader_Count => "Count";
        public string ColumnHeader_AdditionalData => "Additional Data";
        public string ColumnHeader_CustomDescription => "Custom Description";
        public string ColumnHeader_Perimeter => "Perimeter";
        public string ColumnHeader_ParcelNumber => "Parcel Number";
        public string ColumnHeader_SiteName => "Site Name";
        public string ColumnHeader_RotationAngle => "Rotation Angle";
        public string ColumnHeader_ObjectName => "Object Name";

        #region Views for Expander Column Widths

        /// <summary>
        /// Changing the outer Object width notifies both nested levels that are derived from it, so
        /// the inner grids re-read their narrowed widths.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_Object
        {
            get => _ColumnWidth_ObjData_Object;
            set
            {
                _ColumnWidth_ObjData_Object = value;
                RaisePropertyChanged(nameof(ColumnWidth_ObjData_Object));
                RaisePropertyChanged(nameof(ColumnWidth_ObjData_Object_Nested));
                RaisePropertyChanged(nameof(ColumnWidth_ObjData_SummaryAndObjects_Object_Nested));
            }
        }

        /// <summary>
        /// Narrow the column width to fit within the nested DataGrid.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_Object_Nested
        {
            // A NaN DisplayValue (no measured width yet) passes the original length through
            // unchanged. Otherwise the measured width minus 30 becomes a fixed pixel width. For
            // example, 200 becomes 170.
            get => double.IsNaN(ColumnWidth_ObjData_Object.DisplayValue) ? ColumnWidth_ObjData_Object : (DataGridLength)(ColumnWidth_ObjData_Object.DisplayValue - 30); //on level of embeddedness left in, any size should work; it fills up to the containing object, so this wo't be noticeable; but in the future if one will be expected to exactly fill things up, keep this in mind
        }
        /// <summary>
        /// Narrow the column width to fit within the nested DataGrid.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_SummaryAndObjects_Object_Nested
        {
            // Narrows the nested width by a further 33 on the same NaN rule. Following the example
            // above, 200 becomes 170, and then 137 at this level.
            get => double.IsNaN(ColumnWidth_ObjData_Object_Nested.DisplayValue) ? ColumnWidth_ObjData_Object_Nested : (DataGridLength)(ColumnWidth_ObjData_Object_Nested.DisplayValue - 33); //on level of embeddedness left in, any size should work; it fills up to the containing object, so this wo't be noticeable; but in the future if one will be expected to exactly fill things up, keep this in mind
        }

        /// <summary>
        /// Stores the outer Graphic width and notifies its nested counterpart, which depends on it.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_Graphic
        {
            get => _ColumnWidth_ObjData_Graphic;
            set { _ColumnWidth_ObjData_Graphic = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_Graphic)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_Graphic_Nested)); }
        }
        /// <summary>
        /// Narrow the column width to fit within the nested DataGrid.
        /// </summary>
        /// <remarks>
        /// BUG: if this is not set to a single star, then the column will leave an equal sized space before the next column
        /// </remarks>
        public DataGridLength ColumnWidth_ObjData_Graphic_Nested => double.IsNaN(ColumnWidth_ObjData_Graphic.DisplayValue) ? ColumnWidth_ObjData_Graphic : (DataGridLength)ColumnWidth_ObjData_Graphic.DisplayValue;

        /// <summary>
        /// Stores the outer Layer width and notifies its nested counterpart.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_LayerName
        {
            get => _ColumnWidth_ObjData_LayerName;
            set { _ColumnWidth_ObjData_LayerName = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_LayerName)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_LayerName_Nested)); }
        }
        /// <summary>
        /// Narrow the column width to fit within the nested DataGrid.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_LayerName_Nested => double.IsNaN(ColumnWidth_ObjData_LayerName.DisplayValue) ? ColumnWidth_ObjData_LayerName : (DataGridLength)ColumnWidth_ObjData_LayerName.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_LayerDescription
        {
            get => _ColumnWidth_ObjData_LayerDescription;
            set { _ColumnWidth_ObjData_LayerDescription = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_LayerDescription)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_LayerDescription_Nested)); }
        }
        /// <summary>
        /// Same NaN pass-through and fixed-pixel conversion as the other nested widths, for the
        /// Layer Description column.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_LayerDescription_Nested => double.IsNaN(ColumnWidth_ObjData_LayerDescription.DisplayValue) ? ColumnWidth_ObjData_LayerDescription : (DataGridLength)ColumnWidth_ObjData_LayerDescription.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_RawDescription
        {
            get => _ColumnWidth_ObjData_RawDescription;
            set { _ColumnWidth_ObjData_RawDescription = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_RawDescription)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_RawDescription_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_RawDescription_Nested => double.IsNaN(ColumnWidth_ObjData_RawDescription.DisplayValue) ? ColumnWidth_ObjData_RawDescription : (DataGridLength)ColumnWidth_ObjData_RawDescription.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_FullDescription
        {
            get => _ColumnWidth_ObjData_FullDescription;
            set { _ColumnWidth_ObjData_FullDescription = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_FullDescription)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_FullDescription_Nested)); }
        }
        /// <summary>
        /// The nested Full Description width follows the outer column's measured width exactly.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_FullDescription_Nested => double.IsNaN(ColumnWidth_ObjData_FullDescription.DisplayValue) ? ColumnWidth_ObjData_FullDescription : (DataGridLength)ColumnWidth_ObjData_FullDescription.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_StyleName
        {
            get => _ColumnWidth_ObjData_StyleName;
            set { _ColumnWidth_ObjData_StyleName = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_StyleName)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_StyleName_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_StyleName_Nested => double.IsNaN(ColumnWidth_ObjData_StyleName.DisplayValue) ? ColumnWidth_ObjData_StyleName : (DataGridLength)ColumnWidth_ObjData_StyleName.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_StyleDescription
        {
            get => _ColumnWidth_ObjData_StyleDescription;
            set { _ColumnWidth_ObjData_StyleDescription = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_StyleDescription)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_StyleDescription_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_StyleDescription_Nested => double.IsNaN(ColumnWidth_ObjData_StyleDescription.DisplayValue) ? ColumnWidth_ObjData_StyleDescription : (DataGridLength)ColumnWidth_ObjData_StyleDescription.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_Area
        {
            get => _ColumnWidth_ObjData_Area;
            set { _ColumnWidth_ObjData_Area = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_Area)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_Area_Nested)); }
        }
        /// <summary>
        /// The nested Area width takes the measured outer width as fixed pixels, or passes the
        /// length through while it is still NaN.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_Area_Nested => double.IsNaN(ColumnWidth_ObjData_Area.DisplayValue) ? ColumnWidth_ObjData_Area : (DataGridLength)ColumnWidth_ObjData_Area.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_LinetypeName
        {
            get => _ColumnWidth_ObjData_LinetypeName;
            set { _ColumnWidth_ObjData_LinetypeName = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_LinetypeName)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_LinetypeName_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_LinetypeName_Nested => double.IsNaN(ColumnWidth_ObjData_LinetypeName.DisplayValue) ? ColumnWidth_ObjData_LinetypeName : (DataGridLength)ColumnWidth_ObjData_LinetypeName.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_2DLength
        {
            get => _ColumnWidth_ObjData_2DLength;
            set { _ColumnWidth_ObjData_2DLength = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_2DLength)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_2DLength_Nested)); }
        }
        /// <summary>
        /// The nested 2D Length width mirrors the outer column with no subtraction.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_2DLength_Nested => double.IsNaN(ColumnWidth_ObjData_2DLength.DisplayValue) ? ColumnWidth_ObjData_2DLength : (DataGridLength)ColumnWidth_ObjData_2DLength.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_3DLength
        {
            get => _ColumnWidth_ObjData_3DLength;
            set { _ColumnWidth_ObjData_3DLength = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_3DLength)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_3DLength_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_3DLength_Nested => double.IsNaN(ColumnWidth_ObjData_3DLength.DisplayValue) ? ColumnWidth_ObjData_3DLength : (DataGridLength)ColumnWidth_ObjData_3DLength.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_HatchPatternName
        {
            get => _ColumnWidth_ObjData_HatchPatternName;
            set { _ColumnWidth_ObjData_HatchPatternName = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_HatchPatternName)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_HatchPatternName_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_HatchPatternName_Nested => double.IsNaN(ColumnWidth_ObjData_HatchPatternName.DisplayValue) ? ColumnWidth_ObjData_HatchPatternName : (DataGridLength)ColumnWidth_ObjData_HatchPatternName.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_Material
        {
            get => _ColumnWidth_ObjData_Material;
            set { _ColumnWidth_ObjData_Material = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_Material)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_Material_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_Material_Nested => double.IsNaN(ColumnWidth_ObjData_Material.DisplayValue) ? ColumnWidth_ObjData_Material : (DataGridLength)ColumnWidth_ObjData_Material.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_Volume
        {
            get => _ColumnWidth_ObjData_Volume;
            set { _ColumnWidth_ObjData_Volume = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_Volume)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_Volume_Nested)); }
        }
        /// <summary>
        /// The nested Volume width mirrors the outer column in fixed pixels once it has been
        /// measured.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_Volume_Nested => double.IsNaN(ColumnWidth_ObjData_Volume.DisplayValue) ? ColumnWidth_ObjData_Volume : (DataGridLength)ColumnWidth_ObjData_Volume.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_Northing
        {
            get => _ColumnWidth_ObjData_Northing;
            set { _ColumnWidth_ObjData_Northing = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_Northing)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_Northing_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_Northing_Nested => double.IsNaN(ColumnWidth_ObjData_Northing.DisplayValue) ? ColumnWidth_ObjData_Northing : (DataGridLength)ColumnWidth_ObjData_Northing.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_Easting
        {
            get => _ColumnWidth_ObjData_Easting;
            set { _ColumnWidth_ObjData_Easting = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_Easting)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_Easting_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_Easting_Nested => double.IsNaN(ColumnWidth_ObjData_Easting.DisplayValue) ? ColumnWidth_ObjData_Easting : (DataGridLength)ColumnWidth_ObjData_Easting.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_Elevation
        {
            get => _ColumnWidth_ObjData_Elevation;
            set { _ColumnWidth_ObjData_Elevation = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_Elevation)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_Elevation_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_Elevation_Nested => double.IsNaN(ColumnWidth_ObjData_Elevation.DisplayValue) ? ColumnWidth_ObjData_Elevation : (DataGridLength)ColumnWidth_ObjData_Elevation.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_Perimeter
        {
            get => _ColumnWidth_ObjData_Perimeter;
            set { _ColumnWidth_ObjData_Perimeter = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_Perimeter)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_Perimeter_Nested)); }
        }
        /// <summary>
        /// The nested Perimeter width mirrors the outer column.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_Perimeter_Nested => double.IsNaN(ColumnWidth_ObjData_Perimeter.DisplayValue) ? ColumnWidth_ObjData_Perimeter : (DataGridLength)ColumnWidth_ObjData_Perimeter.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_ParcelNumber
        {
            get => _ColumnWidth_ObjData_ParcelNumber;
            set { _ColumnWidth_ObjData_ParcelNumber = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_ParcelNumber)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_ParcelNumber_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_ParcelNumber_Nested => double.IsNaN(ColumnWidth_ObjData_ParcelNumber.DisplayValue) ? ColumnWidth_ObjData_ParcelNumber : (DataGridLength)ColumnWidth_ObjData_ParcelNumber.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_SiteName
        {
            get => _ColumnWidth_ObjData_SiteName;
            set { _ColumnWidth_ObjData_SiteName = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_SiteName)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_SiteName_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_SiteName_Nested => double.IsNaN(ColumnWidth_ObjData_SiteName.DisplayValue) ? ColumnWidth_ObjData_SiteName : (DataGridLength)ColumnWidth_ObjData_SiteName.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_RotationAngle
        {
            get => _ColumnWidth_ObjData_RotationAngle;
            set { _ColumnWidth_ObjData_RotationAngle = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_RotationAngle)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_RotationAngle_Nested)); }
        }
        /// <summary>
        /// The nested Rotation Angle width mirrors the outer column.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_RotationAngle_Nested => double.IsNaN(ColumnWidth_ObjData_RotationAngle.DisplayValue) ? ColumnWidth_ObjData_RotationAngle : (DataGridLength)ColumnWidth_ObjData_RotationAngle.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_ObjectName
        {
            get => _ColumnWidth_ObjData_ObjectName;
            set { _ColumnWidth_ObjData_ObjectName = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_ObjectName)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_ObjectName_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_ObjectName_Nested => double.IsNaN(ColumnWidth_ObjData_ObjectName.DisplayValue) ? ColumnWidth_ObjData_ObjectName : (DataGridLength)ColumnWidth_ObjData_ObjectName.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_Count
        {
            get => _ColumnWidth_ObjData_Count;
            set { _ColumnWidth_ObjData_Count = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_Count)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_Count_Nested)); }
        }
        public DataGridLength ColumnWidth_ObjData_Count_Nested => double.IsNaN(ColumnWidth_ObjData_Count.DisplayValue) ? ColumnWidth_ObjData_Count : (DataGridLength)ColumnWidth_ObjData_Count.DisplayValue;

        public DataGridLength ColumnWidth_ObjData_CustomDescription
        {
            get => _ColumnWidth_ObjData_CustomDescription;
            set { _ColumnWidth_ObjData_CustomDescription = value; RaisePropertyChanged(nameof(ColumnWidth_ObjData_CustomDescription)); RaisePropertyChanged(nameof(ColumnWidth_ObjData_CustomDescription_Nested)); }
        }
        /// <summary>
        /// The last object-data pair: the nested Custom Description width mirrors its outer column
        /// in the same way.
        /// </summary>
        public DataGridLength ColumnWidth_ObjData_CustomDescription_Nested => double.IsNaN(ColumnWidth_ObjData_CustomDescription.DisplayValue) ? ColumnWidth_ObjData_CustomDescription : (DataGridLength)ColumnWidth_ObjData_CustomDescription.DisplayValue;





        /// <summary>
        /// The sort/export Object width feeds three nested levels, so all three derived widths are
        /// raised together with it.
        /// </summary>
        public DataGridLength ColumnWidth_SortExport_Object
        {
            get => _ColumnWidth_SortExport_Object;
            set
            {
                _ColumnWidth_SortExport_Object = value;
                RaisePropertyChanged(nameof(ColumnWidth_SortExport_Object));
                RaisePropertyChanged(nameof(ColumnWidth_SortExport_Object_Nested));
                RaisePropertyChanged(nameof(ColumnWidth_SortExport_SummaryAndObjects_Object_Nested));
                RaisePropertyChanged(nameof(ColumnWidth_SortExport_Object_Double_Nested));

            }
        }

        /// <summary>
        /// Narrow the column width to fit within the nested DataGrid.
        /// </summary>
        public DataGridLength ColumnWidth_SortExport_Object_Nested
        {
            // Subtracts 5 for the first nesting level. The next level takes 33 more and the
            // deepest takes another 5. For example, 200 becomes 195, then 162, then 157. A NaN
            // width is passed through unchanged at every level.
            get => double.IsNaN(ColumnWidth_SortExport_Object.DisplayValue) ? ColumnWidth_SortExport_Object : (DataGridLength)(ColumnWidth_SortExport_Object.DisplayValue - 5);
        }
        /// <summary>
        /// Narrow the column width to fit within the nested DataGrid.
        /// </summary>
        public DataGridLength ColumnWidth_SortExport_SummaryAndObjects_Object_Nested
        {
            // Derived from the first nested level rather than from the outer column, so the two
            // subtractions add up.
            get => double.IsNaN(ColumnWidth_SortExport_Object_Nested.DisplayValue) ? ColumnWidth_SortExport_Object_Nested : (DataGridLength)(ColumnWidth_SortExport_Object_Nested.DisplayValue - 33);
        }
        /// <summary>
        /// Narrow the column width to fit within the nested DataGrid.
        /// </summary>
        /// <remarks>
        /// BUG: if this is not set to a single star, then the column will leave an equal sized space before the next column
        /// </remarks>
        public DataGridLength ColumnWidth_SortExport_Object_Double_Nested => double.IsNaN(ColumnWidth_SortExport_SummaryAndObjects_Object_Nested.DisplayValue) ? ColumnWidth_SortExport_SummaryAndObjects_Object_Nested : (DataGridLength)(ColumnWidth_SortExport_SummaryAndObjects_Object_Nested.DisplayValue - 5);

        /// <summary>
        /// Stores the sort/export Graphic width and notifies its nested counterpart.
        /// </summary>
        public DataGridLength ColumnWidth_SortExport_Graphic
        {
            get => _ColumnWidth_SortExport_Graphic;
            set { _ColumnWidth_SortExport_Graphic = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_Graphic)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_Graphic_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_Graphic_Nested => double.IsNaN(ColumnWidth_SortExport_Graphic.DisplayValue) ? ColumnWidth_SortExport_Graphic : (DataGridLength)ColumnWidth_SortExport_Graphic.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_LayerName
        {
            get => _ColumnWidth_SortExport_LayerName;
            set { _ColumnWidth_SortExport_LayerName = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_LayerName)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_LayerName_Nested)); }
        }
        /// <summary>
        /// The nested Layer width on the sort/export page uses the same NaN-or-fixed-pixel rule as
        /// the object-data page, with no subtraction.
        /// </summary>
        public DataGridLength ColumnWidth_SortExport_LayerName_Nested => double.IsNaN(ColumnWidth_SortExport_LayerName.DisplayValue) ? ColumnWidth_SortExport_LayerName : (DataGridLength)ColumnWidth_SortExport_LayerName.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_LayerDescription
        {
            get => _ColumnWidth_SortExport_LayerDescription;
            set { _ColumnWidth_SortExport_LayerDescription = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_LayerDescription)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_LayerDescription_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_LayerDescription_Nested => double.IsNaN(ColumnWidth_SortExport_LayerDescription.DisplayValue) ? ColumnWidth_SortExport_LayerDescription : (DataGridLength)ColumnWidth_SortExport_LayerDescription.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_RawDescription
        {
            get => _ColumnWidth_SortExport_RawDescription;
            set { _ColumnWidth_SortExport_RawDescription = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_RawDescription)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_RawDescription_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_RawDescription_Nested => double.IsNaN(ColumnWidth_SortExport_RawDescription.DisplayValue) ? ColumnWidth_SortExport_RawDescription : (DataGridLength)ColumnWidth_SortExport_RawDescription.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_FullDescription
        {
            get => _ColumnWidth_SortExport_FullDescription;
            set { _ColumnWidth_SortExport_FullDescription = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_FullDescription)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_FullDescription_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_FullDescription_Nested => double.IsNaN(ColumnWidth_SortExport_FullDescription.DisplayValue) ? ColumnWidth_SortExport_FullDescription : (DataGridLength)ColumnWidth_SortExport_FullDescription.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_StyleName
        {
            get => _ColumnWidth_SortExport_StyleName;
            set { _ColumnWidth_SortExport_StyleName = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_StyleName)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_StyleName_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_StyleName_Nested => double.IsNaN(ColumnWidth_SortExport_StyleName.DisplayValue) ? ColumnWidth_SortExport_StyleName : (DataGridLength)ColumnWidth_SortExport_StyleName.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_StyleDescription
        {
            get => _ColumnWidth_SortExport_StyleDescription;
            set { _ColumnWidth_SortExport_StyleDescription = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_StyleDescription)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_StyleDescription_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_StyleDescription_Nested => double.IsNaN(ColumnWidth_SortExport_StyleDescription.DisplayValue) ? ColumnWidth_SortExport_StyleDescription : (DataGridLength)ColumnWidth_SortExport_StyleDescription.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_Area
        {
            get => _ColumnWidth_SortExport_Area;
            set { _ColumnWidth_SortExport_Area = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_Area)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_Area_Nested)); }
        }
        /// <summary>
        /// The nested sort/export Area width mirrors its outer column.
        /// </summary>
        public DataGridLength ColumnWidth_SortExport_Area_Nested => double.IsNaN(ColumnWidth_SortExport_Area.DisplayValue) ? ColumnWidth_SortExport_Area : (DataGridLength)ColumnWidth_SortExport_Area.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_LinetypeName
        {
            get => _ColumnWidth_SortExport_LinetypeName;
            set { _ColumnWidth_SortExport_LinetypeName = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_LinetypeName)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_LinetypeName_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_LinetypeName_Nested => double.IsNaN(ColumnWidth_SortExport_LinetypeName.DisplayValue) ? ColumnWidth_SortExport_LinetypeName : (DataGridLength)ColumnWidth_SortExport_LinetypeName.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_2DLength
        {
            get => _ColumnWidth_SortExport_2DLength;
            set { _ColumnWidth_SortExport_2DLength = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_2DLength)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_2DLength_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_2DLength_Nested => double.IsNaN(ColumnWidth_SortExport_2DLength.DisplayValue) ? ColumnWidth_SortExport_2DLength : (DataGridLength)ColumnWidth_SortExport_2DLength.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_3DLength
        {
            get => _ColumnWidth_SortExport_3DLength;
            set { _ColumnWidth_SortExport_3DLength = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_3DLength)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_3DLength_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_3DLength_Nested => double.IsNaN(ColumnWidth_SortExport_3DLength.DisplayValue) ? ColumnWidth_SortExport_3DLength : (DataGridLength)ColumnWidth_SortExport_3DLength.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_HatchPatternName
        {
            get => _ColumnWidth_SortExport_HatchPatternName;
            set { _ColumnWidth_SortExport_HatchPatternName = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_HatchPatternName)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_HatchPatternName_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_HatchPatternName_Nested => double.IsNaN(ColumnWidth_SortExport_HatchPatternName.DisplayValue) ? ColumnWidth_SortExport_HatchPatternName : (DataGridLength)ColumnWidth_SortExport_HatchPatternName.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_Material
        {
            get => _ColumnWidth_SortExport_Material;
            set { _ColumnWidth_SortExport_Material = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_Material)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_Material_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_Material_Nested => double.IsNaN(ColumnWidth_SortExport_Material.DisplayValue) ? ColumnWidth_SortExport_Material : (DataGridLength)ColumnWidth_SortExport_Material.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_Volume
        {
            get => _ColumnWidth_SortExport_Volume;
            set { _ColumnWidth_SortExport_Volume = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_Volume)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_Volume_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_Volume_Nested => double.IsNaN(ColumnWidth_SortExport_Volume.DisplayValue) ? ColumnWidth_SortExport_Volume : (DataGridLength)ColumnWidth_SortExport_Volume.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_Northing
        {
            get => _ColumnWidth_SortExport_Northing;
            set { _ColumnWidth_SortExport_Northing = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_Northing)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_Northing_Nested)); }
        }
        /// <summary>
        /// The nested sort/export Northing width mirrors its outer column.
        /// </summary>
        public DataGridLength ColumnWidth_SortExport_Northing_Nested => double.IsNaN(ColumnWidth_SortExport_Northing.DisplayValue) ? ColumnWidth_SortExport_Northing : (DataGridLength)ColumnWidth_SortExport_Northing.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_Easting
        {
            get => _ColumnWidth_SortExport_Easting;
            set { _ColumnWidth_SortExport_Easting = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_Easting)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_Easting_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_Easting_Nested => double.IsNaN(ColumnWidth_SortExport_Easting.DisplayValue) ? ColumnWidth_SortExport_Easting : (DataGridLength)ColumnWidth_SortExport_Easting.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_Elevation
        {
            get => _ColumnWidth_SortExport_Elevation;
            set { _ColumnWidth_SortExport_Elevation = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_Elevation)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_Elevation_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_Elevation_Nested => double.IsNaN(ColumnWidth_SortExport_Elevation.DisplayValue) ? ColumnWidth_SortExport_Elevation : (DataGridLength)ColumnWidth_SortExport_Elevation.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_Perimeter
        {
            get => _ColumnWidth_SortExport_Perimeter;
            set { _ColumnWidth_SortExport_Perimeter = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_Perimeter)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_Perimeter_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_Perimeter_Nested => double.IsNaN(ColumnWidth_SortExport_Perimeter.DisplayValue) ? ColumnWidth_SortExport_Perimeter : (DataGridLength)ColumnWidth_SortExport_Perimeter.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_ParcelNumber
        {
            get => _ColumnWidth_SortExport_ParcelNumber;
            set { _ColumnWidth_SortExport_ParcelNumber = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_ParcelNumber)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_ParcelNumber_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_ParcelNumber_Nested => double.IsNaN(ColumnWidth_SortExport_ParcelNumber.DisplayValue) ? ColumnWidth_SortExport_ParcelNumber : (DataGridLength)ColumnWidth_SortExport_ParcelNumber.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_SiteName
        {
            get => _ColumnWidth_SortExport_SiteName;
            set { _ColumnWidth_SortExport_SiteName = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_SiteName)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_SiteName_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_SiteName_Nested => double.IsNaN(ColumnWidth_SortExport_SiteName.DisplayValue) ? ColumnWidth_SortExport_SiteName : (DataGridLength)ColumnWidth_SortExport_SiteName.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_RotationAngle
        {
            get => _ColumnWidth_SortExport_RotationAngle;
            set { _ColumnWidth_SortExport_RotationAngle = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_RotationAngle)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_RotationAngle_Nested)); }
        }
        /// <summary>
        /// The nested sort/export Rotation Angle width mirrors its outer column.
        /// </summary>
        public DataGridLength ColumnWidth_SortExport_RotationAngle_Nested => double.IsNaN(ColumnWidth_SortExport_RotationAngle.DisplayValue) ? ColumnWidth_SortExport_RotationAngle : (DataGridLength)ColumnWidth_SortExport_RotationAngle.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_ObjectName
        {
            get => _ColumnWidth_SortExport_ObjectName;
            set { _ColumnWidth_SortExport_ObjectName = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_ObjectName)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_ObjectName_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_ObjectName_Nested => double.IsNaN(ColumnWidth_SortExport_ObjectName.DisplayValue) ? ColumnWidth_SortExport_ObjectName : (DataGridLength)ColumnWidth_SortExport_ObjectName.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_Count
        {
            get => _ColumnWidth_SortExport_Count;
            set { _ColumnWidth_SortExport_Count = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_Count)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_Count_Nested)); }
        }
        public DataGridLength ColumnWidth_SortExport_Count_Nested => double.IsNaN(ColumnWidth_SortExport_Count.DisplayValue) ? ColumnWidth_SortExport_Count : (DataGridLength)ColumnWidth_SortExport_Count.DisplayValue;

        public DataGridLength ColumnWidth_SortExport_CustomDescription
        {
            get => _ColumnWidth_SortExport_CustomDescription;
            set { _ColumnWidth_SortExport_CustomDescription = value; RaisePropertyChanged(nameof(ColumnWidth_SortExport_CustomDescription)); RaisePropertyChanged(nameof(ColumnWidth_SortExport_CustomDescription_Nested)); }
        }
        /// <summary>
        /// The last sort/export pair: the nested Custom Description width mirrors its outer column.
        /// </summary>
        public DataGridLength ColumnWidth_SortExport_CustomDescription_Nested => double.IsNaN(ColumnWidth_SortExport_CustomDescription.DisplayValue) ? ColumnWidth_SortExport_CustomDescription : (DataGridLength)ColumnWidth_SortExport_CustomDescription.DisplayValue;


        #endregion // Views for Expander Column Widths





        public bool PreserveColumns
        {
            // PreserveColumns and MinimizeColumns are inverse views of the single MinimizeColumns
            // setting. Each setter raises only its own name.
            get => !DataWizardSettings.MinimizeColumns;
            set { DataWizardSettings.MinimizeColumns = !value; RaisePropertyChanged(nameof(PreserveColumns)); }
        }

        public bool MinimizeColumns
        {
            get => DataWizardSettings.MinimizeColumns;
            set { DataWizardSettings.MinimizeColumns = value; RaisePropertyChanged(nameof(MinimizeColumns)); }
        }

        public bool CapitalizationNone
        {
            // Radio-style options over one Capitalization value. A false assignment is ignored, so
            // unchecking the previous button leaves the new choice in place. No notification is
            // raised.
            get => DataWizardSettings.Capitalization == Capitalization.None;
            set { if (value == true) { DataWizardSettings.Capitalization = Capitalization.None; } }
        }

        public bool CapitalizationUpper
        {
            get => DataWizardSettings.Capitalization == Capitalization.UpperCase;
            set { if (value == true) { DataWizardSettings.Capitalization = Capitalization.UpperCase; } }
        }

        public bool CapitalizationLower
        {
            get => DataWizardSettings.Capitalization == Capitalization.LowerCase;
            set { if (value == true) { DataWizardSettings.Capitalization = Capitalization.LowerCase; } }
        }

        public bool CapitalizationSentence
        {
            get => DataWizardSettings.Capitalization == Capitalization.Sentence;
            set { if (value == true) { DataWizardSettings.Capitalization = Capitalization.Sentence; } }
        }

        public bool CapitalizationTitle
        {
            get => DataWizardSettings.Capitalization == Capitalization.Title;
            set { if (value == true) { DataWizardSettings.Capitalization = Capitalization.Title; } }
        }

        public bool ExportSpreadsheet
        {
            // Raises CanProceed because CanCreateTables depends on whether spreadsheet export is
            // on.
            get => DataWizardSettings.ExportSpreadsheet;
            set { DataWizardSettings.ExportSpreadsheet = value; RaisePropertyChanged(nameof(CanProceed)); }
        }

        public bool ExportTable
        {
            get => DataWizardSettings.ExportTable;
            // Raises CanProceed because turning table export on also makes a table style required.
            set { DataWizardSettings.ExportTable = value; ; RaisePropertyChanged(nameof(CanProceed)); }
        }

        public string SpreadsheetFilePath
        {
            get => DataWizardSettings.SpreadsheetFilePath;
            // A blank path blocks Finish while spreadsheet export is on, so CanProceed is
            // re-raised together with the path.
            set { DataWizardSettings.SpreadsheetFilePath = value; RaisePropertyChanged(nameof(SpreadsheetFilePath)); RaisePropertyChanged(nameof(CanProceed)); }
        }

        public string TableStyle
        {
            get => DataWizardSettings.TableStyle;
            // A blank style blocks Finish while table export is on, so CanProceed is re-raised.
            set { DataWizardSettings.TableStyle = value; ; RaisePropertyChanged(nameof(TableStyle)); RaisePropertyChanged(nameof(CanProceed)); }
        }

        public string ColumnWidth
        {
            get => DataWizardSettings.ColumnWidth;
            set
            {
                // A positive number is stored in normalized form and the method returns with no
                // notification. For example, "2.50" is stored as "2.5", while the box keeps
                // showing "2.50". Parsing uses the current culture.
                if (double.TryParse(value, out var val) && val > 0)
                {
                    DataWizardSettings.ColumnWidth = val.ToString();
                    return;
                }
                else if (String.IsNullOrWhiteSpace(value) || "<Default>".ToLower().Contains(value.ToLower()))
                {
                    DataWizardSettings.ColumnWidth = "<Default>";
                }
                // Reached for every non-numeric input, so the box re-reads the stored value.
                // Rejected text is replaced by the previous value.
                RaisePropertyChanged(nameof(ColumnWidth));
            }
        }

        public string SymbolHeight
        {
            get => DataWizardSettings.SymbolObjectHeight;
            set
            {
                // Same rules as ColumnWidth: a positive number is stored normalized and returns
                // early without notifying, and blank text or a "<default>" fragment stores
                // "<Default>".
                if (double.TryParse(value, out var val) && val > 0)
                {
                    DataWizardSettings.SymbolObjectHeight = val.ToString();
                    return;
                }
                else if (String.IsNullOrWhiteSpace(value) || "<Default>".ToLower().Contains(value.ToLower()))
                {
                    DataWizardSettings.SymbolObjectHeight = "<Default>";
                }

                // Reached only for non-numeric input, so rejected or default-like text is replaced
                // by the stored value.
                RaisePropertyChanged(nameof(SymbolHeight));
            }
        }

        public string SymbolScale
        {
            get => DataWizardSettings.SymbolScale;
            set
            {
                // Same parsing rules as ColumnWidth, but there is no early return. A number is
                // also re-raised, so the box shows the normalized text, for example "0.50" shown
                // as "0.5".
                if (double.TryParse(value, out var val) && val > 0)
                {
                    DataWizardSettings.SymbolScale = val.ToString();
                }
                else if (String.IsNullOrWhiteSpace(value) || "<Default>".ToLower().Contains(value.ToLower()))
                {
                    DataWizardSettings.SymbolScale = "<Default>";
                }

                RaisePropertyChanged(nameof(SymbolScale));
            }
        }

        public string LinetypeScale
        {
            get => DataWizardSettings.LinetypeScale;
            set
            {
                // Same as SymbolScale: positive numbers are normalized, blank or "<default>"
                // fragments become "<Default>", anything else is kept, and every path notifies.
                if (double.TryParse(value, out var val) && val > 0)
                {
                    DataWizardSettings.LinetypeScale = val.ToString();
                }
                else if (String.IsNullOrWhiteSpace(value) || "<Default>".ToLower().Contains(value.ToLower()))
                {
                    DataWizardSettings.LinetypeScale = "<Default>";
                }

                RaisePropertyChanged(nameof(LinetypeScale));
            }
        }

        public string HatchScale
        {
            get => DataWizardSettings.HatchScale;
            set
            {
                // Same validation and notification as SymbolScale and LinetypeScale, applied to
                // the hatch scale.
                if (double.TryParse(value, out var val) && val > 0)
                {
                    DataWizardSettings.HatchScale = val.ToString();
                }
                else if (String.IsNullOrWhiteSpace(value) || "<Default>".ToLower().Contains(value.ToLower()))
                {
                    DataWizardSettings.HatchScale = "<Default>";
                }

                RaisePropertyChanged(nameof(HatchScale));
            }
        }

        public bool IncludeTitleRow
        {
            // Plain pass-throughs for the table layout options, without notification.
            get => DataWizardSettings.IncludeTitleRow;
            set => DataWizardSettings.IncludeTitleRow = value;
        }

        public bool IncludeHeaderRow
        {
            get => DataWizardSettings.IncludeHeaderRow;
            set => DataWizardSettings.IncludeHeaderRow = value;
        }

        public bool IncludeObjectsColumn
        {
            get => DataWizardSettings.IncludeObjectsColumn;
            set => DataWizardSettings.IncludeObjectsColumn = value;
        }

        public bool IncludeLegendTitle
        {
            // Stored without notification, so other bindings that depend on the title option
            // refresh only on a full refresh.
            get => DataWizardSettings.IncludeLegendTitle;
            set => DataWizardSettings.IncludeLegendTitle = value;
        }

        public string LegendTitle
        {
            // Stores the title text as entered, with no trimming or validation.
            get => DataWizardSettings.LegendTitle;
            set => DataWizardSettings.LegendTitle = value;
        }

        #endregion // Selection of Display Settings
    }
}
