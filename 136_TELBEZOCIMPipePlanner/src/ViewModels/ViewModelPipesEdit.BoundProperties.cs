/*
 * Holds the bindable state and command handlers of a pipe-network editing view-model that shows
 * network data in a spreadsheet workbook view beside a property grid. View-side objects (workbook
 * view, data grid, worksheet, selected range) are stored through plain accessor pairs, while the
 * dialog's flags, paths and sheet settings are properties that raise PropertyChanged. Switching
 * the selected sheet saves edits and settings of the outgoing sheet before loading the incoming
 * one. A session starts with licensing and then analytics. The Apply and OK commands share one
 * flow: lock the form, show progress, apply workbook changes, report any error, then unlock.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Util.DebugTools;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using DataGrid = System.Windows.Controls.DataGrid;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.Accounts.Shared.Models;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Licensing;
using TELBEZO.Licensing.Client;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        /// <summary>
        /// Plain get/set pairs for objects the view hands over; unlike the properties further down
        /// they raise no PropertyChanged, so bindings are not told when these fields change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorkbookView GetWorkbookView() => _workbookView;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetWorkbookView(WorkbookView workbookView) => _workbookView = workbookView;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataGrid GetDataGrid() => _dataGrid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDataGrid(DataGrid dataGrid) => _dataGrid = dataGrid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IWorksheet GetWorksheet() => _worksheet;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetWorksheet(IWorksheet worksheet) => _worksheet = worksheet;

        /// <summary>
        /// Auto-property without change notification; replacing the collection instance after
        /// binding is not reported to the view.
        /// </summary>
        public ObservableCollection<string> Templatefiles { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetOldPath() => _oldPath;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetOldPath(string oldPath) => _oldPath = oldPath;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IRange GetSelectedRange() => _selectedRange;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSelectedRange(IRange range) => _selectedRange = range;

        /// <summary>
        /// Stores the given list reference as is, then notifies bindings.
        /// </summary>
        public IList SelectedPipeNetworkElements
        {
            get => _selectedPipeNetworkElements;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _selectedPipeNetworkElements = value;
                RaisePropertyChanged(nameof(SelectedPipeNetworkElements));
            }
        }

        /// <summary>
        /// The setter runs its full save-and-load sequence on every assignment, even when the new
        /// sheet equals the current one, and raises no change notification for this property
        /// itself.
        /// </summary>
        public WorkbookSheet SelectedTabIndex
        {
            get => _selectedTabIndex;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                // Pending cell edits are committed first so the settings saved next reflect what
                // the user last typed.
                CommitWorkbookEdits();
                SaveColumnSettings();
                SaveSelectedPropertyItems();
                // Receives the field before it is overwritten, so the expander state is stored
                // under the outgoing sheet; moving this below the assignment would save it under
                // the new sheet.
                SavePropertyGroupExpanderState(_selectedTabIndex);
                _selectedTabIndex = value;
                LoadSelectedSheet();
                LoadPropertyItems();
                // Expander state is read only after LoadPropertyItems, so it is applied to the
                // item list of the newly loaded sheet.
                var propertyGroupExpanderState = GetPropertyGroupExpanderState();
                ApplyPropertyGroupExpanderState(propertyGroupExpanderState);
                // These are derived from the new sheet's state; FilterTextBoxWidth has no backing
                // field and only refreshes through this notification.
                RaisePropertyChanged(nameof(PropertiesGridVisibility));
                RaisePropertyChanged(nameof(FilterTextBoxWidth));
                RaisePropertyChanged(nameof(PropertyGridListItemSource));
                // All three buttons follow one HasEditableData check, so they are always enabled
                // or disabled together after a sheet switch.
                IsOkButtonEnabled = HasEditableData();
                IsApplyButtonEnabled = IsOkButtonEnabled;
                IsExportButtonEnabled = IsOkButtonEnabled;
            }
        }

        /// <summary>
        /// Builds the expander state only from items shown in the property grid and stores it in
        /// the per-sheet user setting; with a null item list it returns early and the stored
        /// setting keeps its previous value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SavePropertyGroupExpanderState(WorkbookSheet workbookSheet)
        {
            if (PropertyItemList == null)
            {
                return;
            }

            // A fresh list each time, so the stored setting is replaced, not merged; what is added
            // per item is decided by AddPropertyGroupExpanderState.
            var propertyGroupExpanderState = new List<PropertyGroupExpanderState>();
            PropertyItemList
                .Where(element => element.ShowInPropertyGrid)
                .ToList()
                .ForEach(items =>
                        AddPropertyGroupExpanderState(propertyGroupExpanderState, items)
                    );
            // Only All, Structure and Pipe have a setting slot; for any other sheet value the list
            // is built and then dropped.
            switch (workbookSheet)
            {
                case WorkbookSheet.All:
                    UserSettings.Default.AllTabPropertyGroupExpanderState = propertyGroupExpanderState;
                    break;
                case WorkbookSheet.Structure:
                    UserSettings.Default.StructureTabPropertyGroupExpanderState = propertyGroupExpanderState;
                    break;
                case WorkbookSheet.Pipe:
                    UserSettings.Default.PipeTabPropertyGroupExpanderState = propertyGroupExpanderState;
                    break;
                default:
                    break;
            }
        }

        public bool IsNetworkSelected
        {
            get => _isNetworkSelected;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _isNetworkSelected = value;
                RaisePropertyChanged(nameof(IsNetworkSelected));
            }
        }

        /// <summary>
        /// Set together with the Apply and Export flags from the SelectedTabIndex setter.
        /// </summary>
        public bool IsOkButtonEnabled
        {
            get => _isOkButtonEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _isOkButtonEnabled = value;
                RaisePropertyChanged(nameof(IsOkButtonEnabled));
            }
        }

        public bool IsApplyButtonEnabled
        {
            get => _isApplyButtonEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _isApplyButtonEnabled = value;
                RaisePropertyChanged(nameof(IsApplyButtonEnabled));
            }
        }

        public bool IsExportButtonEnabled
        {
            get => _isExportButtonEnabled;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _isExportButtonEnabled = value;
                RaisePropertyChanged(nameof(IsExportButtonEnabled));
            }
        }

        /// <summary>
        /// Lazily seeded from the user setting on the first read while the field is null; if the
        /// setting is null too, the getter returns null and reads the setting again on the next
        /// call.
        /// </summary>
        public string TemplateFolderPath
        {
            get
            {
                if (_templateFolderPath == null)
                {
                    _templateFolderPath = UserSettings.Default.TemplatePath;
                }
                return _templateFolderPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                // Assigning null makes the next read fall back to the user setting again.
                _templateFolderPath = value;
                // Template files are reloaded before bindings hear of the new path.
                LoadTemplateFiles();
                RaisePropertyChanged(nameof(TemplateFolderPath));
            }
        }

        public string PipeSheetName
        {
            get => _pipeSheetName;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _pipeSheetName = value;
                RaisePropertyChanged(nameof(PipeSheetName));
            }
        }

        public string StructureSheetName
        {
            get => _structureSheetName;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _structureSheetName = value;
                RaisePropertyChanged(nameof(StructureSheetName));
            }
        }

        public string StructureStartCell
        {
            get => _structureStartCell;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _structureStartCell = value;
                RaisePropertyChanged(nameof(StructureStartCell));
            }
        }

        public string PipeStartCell
        {
            get => _pipeStartCell;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _pipeStartCell = value;
                RaisePropertyChanged(nameof(PipeStartCell));
            }
        }

        public bool IsSplitSheetControlActive
        {
            get => _isSplitSheetControlActive;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _isSplitSheetControlActive = value;
                RaisePropertyChanged(nameof(IsSplitSheetControlActive));
            }
        }

        /// <summary>
        /// Besides its own notification, this setter also drives IsPipeControlActive.
        /// </summary>
        public bool IsStructureOrPipeChecked
        {
            get => _isStructureOrPipeChecked;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _isStructureOrPipeChecked = value;
                RaisePropertyChanged(nameof(IsStructureOrPipeChecked));
                // With the Combined writing option the pipe controls stay inactive whatever the
                // value; otherwise they follow it, e.g. Combined and true gives false, any other
                // option and true gives true.
                IsPipeControlActive = SelectedSheetWritingOption == SplitSheetWritingOption.Combined ? false : value;
            }
        }

        public bool IsExportHeader
        {
            get => _isExportHeader;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _isExportHeader = value;
                RaisePropertyChanged(nameof(IsExportHeader));
            }
        }

        public bool IsFormEnable
        {
            get => _isFormEnable;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _isFormEnable = value;
                RaisePropertyChanged(nameof(IsFormEnable));
            }
        }

        public bool IsPipeControlActive
        {
            get => _isPipeControlActive;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _isPipeControlActive = value;
                RaisePropertyChanged(nameof(IsPipeControlActive));
            }
        }

        public bool IsStructureControlActive
        {
            get => _isStructureControlActive;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _isStructureControlActive = value;
                RaisePropertyChanged(nameof(IsStructureControlActive));
            }
        }

        public string SelectedTemplate
        {
            get => _selectedTemplate;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _selectedTemplate = value;
                RaisePropertyChanged(nameof(SelectedTemplate));
            }
        }

        public string TemplateFileName
        {
            get => _templateFileName;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _templateFileName = value;
                RaisePropertyChanged(nameof(TemplateFileName));
            }
        }

        /// <summary>
        /// Notifies bindings first, then passes the stored path on to OnExcelExportFilePathChanged.
        /// </summary>
        public string ExcelExportFilePath
        {
            get => _excelExportFilePath;
            [MethodImpl(MethodImplOptions.NoInlining)] set
            {
                _excelExportFilePath = value;
                RaisePropertyChanged(nameof(ExcelExportFilePath));

                OnExcelExportFilePathChanged(_excelExportFilePath);
            }
        }

        /// <summary>
        /// Computed on each read: with the properties grid visible and a column value of 300 the
        /// width is 273, with the grid not visible it is 0.
        /// </summary>
        public double FilterTextBoxWidth { [MethodImpl(MethodImplOptions.NoInlining)] get =>
                PropertiesGridVisibility == Visibility.Visible ? PropertiesGridColumnDefinition.Value - 27d : 0;
        }

        /// <summary>
        /// Licensing runs first; InitializeLicense throws when no license is acquired, so analytics
        /// is then never started and the exception reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitializeSession()
        {
            InitializeLicense();

            StartAnalytics();
        }

        /// <summary>
        /// Gathers application, product, host application and user information and starts an
        /// analytics session; no failure in here reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartAnalytics()
        {
            // One version lookup serves both the application and the product record.
            var installedVersion = ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);

            var applicationData = new TelbezoAppInfo
                (
                AddIn.Environment.ToolId,
                AddIn.Environment.ApplicationDisplayName,
                installedVersion
            );

            var productData = new TelbezoProductInfo
                (
                AddIn.Environment.ProductData.Id,
                AddIn.Environment.ProductData.Name,
                installedVersion
            );

            var autodeskApplicationData = new AutodeskAppInfo
                (
                AddIn.AutodeskEnvironment.VersionNumber,
                AddIn.AutodeskEnvironment.SubVersionNumber,
                AddIn.AutodeskEnvironment.VersionBuild,
                AddIn.AutodeskEnvironment.Language
                );

            // User data is best effort: any exception while reading the signed-in user leaves it
            // null, and the session is still started with null user data.
            TelbezoUserInfo userData;
            try
            {
                // Authentication is always created against the Production environment.
                var addInAuthentication = new AddInAuthentication(Common.GetAddInTypeName(), AuthenticationEnvironment.Production);
                var signedInUser = addInAuthentication.GetSignedInUser();

                var organizationInfo = new TelbezoOrganizationInfo(organizationId: signedInUser.OrganizationId,
                                                               organizationName: signedInUser.OrganizationName);

                userData = new TelbezoUserInfo
                    (
                        signedInUser.Id,
                        signedInUser.Email,
                        signedInUser.DisplayName,
                        organizationInfo
                    );
            }
            catch (Exception)
            {
                userData = null;
            }

            // Exceptions from starting the session are swallowed, so analytics can never stop the
            // dialog from opening.
            try
            {
                StartAnalyticsSession(applicationData, productData, autodeskApplicationData, userData);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a licensing request from the host's language, build and version, this assembly,
        /// the window handle, the add-in directory and the tool id, plus three flags passed as
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeLicense()
        {
            var initializeLicensingRequest = new InitializeLicensingRequest
                (
                AddIn.AutodeskEnvironment.Language,
                AddIn.AutodeskEnvironment.VersionBuild,
                AddIn.AutodeskEnvironment.VersionNumber,
                Assembly.GetExecutingAssembly(),
                WindowHandle,
                AddIn.Environment.AddInAssemblyDirectory,
                AddIn.Environment.ToolId,
                true,
                true,
                true
                );

            // Only LicenseAcquired is checked on the result; when it is false a
            // LicenseNotFoundException is thrown to abort session start.
            if (!InitializeLicensing(initializeLicensingRequest).LicenseAcquired)
            {
                throw new TELBEZO.Licensing.Client2.LicenseNotFoundException();
            }
        }

        /// <summary>
        /// Applies workbook changes with false as the argument; the OK command runs the same flow
        /// with true, and what that argument changes lives in ApplyWorkbookChanges.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteApplyCommand(object obj)
        {
            UpdateProgressState(-1, Messages.MCLAEOLANPLHPKCCKKFDLJFHHLAAIOGBNCMK, Messages.NEGCKANAJOBLLNOAFOHENDFFOCIDFJFFIHLA, false, false);
            // The form is disabled for the duration so the user cannot start a second apply while
            // one is running.
            IsFormEnable = false;
            try
            {
                ApplyWorkbookChanges(false);
            }
            catch (System.Exception e)
            {
                // Errors are reported to the user with the dialog's window handle instead of
                // propagating to the command binding.
                ExceptionHandler.Show(e, Messages.MPANGHJPFKJFIKFOCKOGBDLEECJFABFKEBLE, WindowHandle);
            }
            finally
            {
                // Runs on success and failure alike, so progress is always ended and the form
                // re-enabled.
                FinishProgress();
                IsFormEnable = true;
            }
        }

        /// <summary>
        /// Shared guard for the workbook commands: they can run only once SetWorkbookView has
        /// stored a non-null view; the command parameter is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanExecuteWorkbookCommand(object obj)
        {
            if (GetWorkbookView() == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same flow as ExecuteApplyCommand but passes true to ApplyWorkbookChanges and uses its
        /// own progress and error texts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteOkCommand(object obj)
        {
            UpdateProgressState(-1, Messages.CGNAIEENBGMJDFHAMOBPGGKKNFJGOLIIDAAL, Messages.NEGCKANAJOBLLNOAFOHENDFFOCIDFJFFIHLA, false, false);
            IsFormEnable = false;
            try
            {
                ApplyWorkbookChanges(true);
            }
            catch (System.Exception e)
            {
                ExceptionHandler.Show(e, Messages.MKCAALLEHHGIHGOFGDGMBNIAGDHPPCBPHODF, WindowHandle);
            }
            finally
            {
                // Ends progress and unlocks the form even when applying failed.
                FinishProgress();
                IsFormEnable = true;
            }
        }
    }
}
