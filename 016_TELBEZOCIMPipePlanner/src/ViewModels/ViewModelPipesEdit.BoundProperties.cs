/*
 * Holds the WPF-bound state of the pipe network editing view model, and each setter raises a
 * property-change notification. Changing the workbook sheet first saves column visibility and
 * expander states for the old sheet, then prepares the new sheet's data and restores its states.
 * Changing the network type turns the OK, Apply and Export buttons on or off, depending on whether
 * the matching workbook view has a loaded workbook. The template folder path is read lazily from
 * user settings, and setting it reloads the template list, which is shared with the pressure
 * network child view model. Starting analytics gathers app, product, host and signed-in user
 * details and discards any failure.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.ViewModels.UserControls;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.Shared.Models;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
    internal partial class ViewModelPipesEdit : CivilMainViewModelBase
    {
        public DataGrid EventGridForPropertiesGrid { get; set; }

        public SpreadsheetGear.Windows.Controls.WorkbookView PipeWorkbookView { get; set; }

        public DataGrid EventGridForPipesGrid { get; set; }

        public SpreadsheetGear.IWorksheet PipeWorksheet { get; set; }

        public ObservableCollection<string> TemplateFiles { get; set; }

        public SpreadsheetGear.IRange PipeSheetSelectedRange { get; set; }

        /// <summary>
        /// The setter stores and notifies on every assignment, even when the same list instance is
        /// set again.
        /// </summary>
        public IList SelectedPipeNetworkElements
        {
            get => selectedPipeNetworkElements;
            set
            {
                selectedPipeNetworkElements = value;
                RaisePropertyChanged(nameof(SelectedPipeNetworkElements));
            }
        }

        /// <summary>
        /// The setter works in three phases: save states under the old sheet, switch, then rebuild
        /// and restore for the new sheet.
        /// </summary>
        public WorkbookSheet SelectedTabIndex
        {
            get
            {
                return selectedTabIndex;
            }
            set
            {
                //save cv for restoring
                SaveColumnVisibility();
                SaveExapnderGroupState();
                SaveExpanderMorState();
                // This runs before the assignment so that it still receives the previous sheet; if
                // it ran later, the old sheet's expander states would be written into the new
                // sheet's settings slot.
                SaveTabPropertyGroupExpanderStates(selectedTabIndex);
                selectedTabIndex = value;

                // Loads the new sheet's data; the restores below rely on the state this step
                // produces.
                PrepareSelectedSheetData();

                //Restore the cv
                RestoreColumnVisibility();
                // The states are read only after the new sheet has been prepared, so the restore
                // uses the values that belong to the selected sheet.
                var saveSelectedsheetIndex = PropertyGroupExpanderStates;
                RestorePropertyGroupExpanderStates(saveSelectedsheetIndex);
                RaisePropertyChanged(nameof(SelectedTabIndex));
                RaisePropertyChanged(nameof(PropertyGroupExpanderStates));
                // These extra notifications make bindings re-read values that depend on the
                // selected sheet but have no setter call of their own here.
                RaisePropertyChanged(nameof(ShowMoreOptions));

                // Runs last so the button states reflect the workbook of the newly selected sheet.
                SwitchControlVisibility();
            }
        }

        /// <summary>
        /// The three buttons always share one flag. The Pipe network type checks this view model's
        /// PipeWorkbookView, and every other type checks the pressure network child's view. The
        /// relevant WorkbookView must be set before this runs, or the call on it throws
        /// NullReferenceException.
        /// </summary>
        internal void SwitchControlVisibility()
        {
            if (SelectedNetworkTabIndex == PipeNetworkType.Pipe)
            {
                IsOkButtonEnabled = PipeWorkbookView.isWorkbookLoaded();
                IsApplyButtonEnabled = IsOkButtonEnabled;
                IsExportButtonEnabled = IsOkButtonEnabled;
            }
            else
            {
                IsOkButtonEnabled = PressureNetworkEditUserControlViewModel.PipeWorkbookView.isWorkbookLoaded();
                IsApplyButtonEnabled = IsOkButtonEnabled;
                IsExportButtonEnabled = IsOkButtonEnabled;
            }
        }

        public PipeNetworkType SelectedNetworkTabIndex
        {
            get
            {
                return selectedNetworkTabIndex;
            }
            set
            {
                // The getter is read before the assignment, so this field keeps the previous
                // network type rather than the new one.
                savedPipeTabPropertyGridVisibility = SelectedNetworkTabIndex;

                selectedNetworkTabIndex = value;
                RaisePropertyChanged(nameof(SelectedNetworkTabIndex));

                // Re-evaluated on each network switch, because each network type has its own
                // workbook view.
                SwitchControlVisibility();
            }
        }

        public bool AnyPipeNetworkAvailable
        {
            get { return anyPipeNetworkAvailable; }
            set
            {
                anyPipeNetworkAvailable = value;
                RaisePropertyChanged(nameof(AnyPipeNetworkAvailable));
            }
        }

        /// <summary>
        /// Takes a snapshot of the group, name and IsShow flag of every item whose IsPipeProperty
        /// is true, then writes it into the user-settings slot for the given sheet. For example,
        /// with 5 items of which 3 are pipe properties and the Structure sheet, those 3 states
        /// replace StructureTabPropertyGroupExpanderState.
        /// </summary>
        private void SaveTabPropertyGroupExpanderStates(WorkbookSheet workbookSheet)
        {
            var oldTabshowColumnsInfo = new List<PropertyGroupExpanderState>();

            // When the list is null, the method returns before touching any settings. A non-null
            // list with no pipe properties writes an empty list, which replaces the saved one.
            if (PropertyItemList != null)
            {
                var propertyGroupExpanderStates = new List<PropertyGroupExpanderState>();
                PropertyItemList.Where(x => x.IsPipeProperty == true).ToList().ForEach(x =>
                {
                    propertyGroupExpanderStates.Add(new PropertyGroupExpanderState()
                    {
                        PropertyGroup = x.PropertyGroup,
                        PropertyName = x.PropertyName,
                        IsShow = x.IsShow
                    });
                });

                oldTabshowColumnsInfo = propertyGroupExpanderStates;
            }
            else
            {
                return;
            }

            // Sheet values other than All, Structure and Pipe match no case, so nothing is saved
            // for them.
            switch (workbookSheet)
            {
                case WorkbookSheet.All:
                    {
                        UserSettings.Default.AllTabPropertyGroupExpanderState = oldTabshowColumnsInfo;
                        break;
                    }
                case WorkbookSheet.Structure:
                    {
                        UserSettings.Default.StructureTabPropertyGroupExpanderState = oldTabshowColumnsInfo;
                        break;
                    }
                case WorkbookSheet.Pipe:
                    {
                        UserSettings.Default.PipeTabPropertyGroupExpanderState = oldTabshowColumnsInfo;
                        break;
                    }
            }
        }

        public bool IsNetworkSelected
        {
            get
            {
                return isNetworkSelected;
            }
            set
            {
                isNetworkSelected = value;
                RaisePropertyChanged(nameof(IsNetworkSelected));
            }
        }

        public bool IsOkButtonEnabled
        {
            get { return isOkButtonEnabled; }
            set
            {
                isOkButtonEnabled = value;
                RaisePropertyChanged(nameof(IsOkButtonEnabled));
            }
        }

        public bool IsApplyButtonEnabled
        {
            get { return isApplyButtonEnabled; }
            set
            {
                isApplyButtonEnabled = value;
                RaisePropertyChanged(nameof(IsApplyButtonEnabled));
            }
        }

        public bool IsExportButtonEnabled
        {
            get { return isExportButtonEnabled; }
            set
            {
                isExportButtonEnabled = value;
                RaisePropertyChanged(nameof(IsExportButtonEnabled));
            }
        }

        public string TemplateFolderPath
        {
            get
            {
                // The value is filled from the settings only while the field is null. If the
                // setting itself is null, the settings are read again on every get.
                if (templateFolderPath == null)
                {
                    templateFolderPath = UserSettings.Default.TemplatePath;
                }
                return templateFolderPath;
            }
            set
            {
                templateFolderPath = value;

                // Reloads the template list from the new folder before notifying, so listeners see
                // a consistent list.
                UpdateSelectedTemplateIndexAndPath();

                RaisePropertyChanged(nameof(TemplateFolderPath));
                RaisePropertyChanged(nameof(TemplateFolderPath));
            }
        }

        /// <summary>
        /// Both view models receive the same collection instance, and both template indexes are
        /// reset to 0, the first file found. Because this reads the TemplateFolderPath getter, a
        /// null field is filled from the settings first.
        /// </summary>
        internal void UpdateSelectedTemplateIndexAndPath()
        {
            TemplateFiles = Common.GetTemplateFiles(TemplateFolderPath);
            PressureNetworkEditUserControlViewModel.TemplateFiles = TemplateFiles;
            SelectedTemplateIndex = PressureNetworkEditUserControlViewModel.SelectedTemplateIndex = 0;
        }

        public string PipeSheetName
        {
            get { return pipeSheetName; }
            set
            {
                pipeSheetName = value;
                RaisePropertyChanged(nameof(PipeSheetName));
            }
        }

        public string StructureSheetName
        {
            get { return structureSheetName; }
            set
            {
                structureSheetName = value;
                RaisePropertyChanged(nameof(StructureSheetName));
            }
        }

        public string StructureStartCell
        {
            get { return structureStartCell; }
            set
            {
                structureStartCell = value;
                RaisePropertyChanged(nameof(StructureStartCell));
            }
        }

        public string PipeStartCell
        {
            get { return pipeStartCell; }
            set
            {
                pipeStartCell = value;
                RaisePropertyChanged(nameof(PipeStartCell));
            }
        }

        public bool IsSplitSheetControlActive
        {
            get { return isSplitSheetControlActive; }
            set
            {
                isSplitSheetControlActive = value;
                RaisePropertyChanged(nameof(IsSplitSheetControlActive));
            }
        }

        public bool IsStructureOrPipeChecked
        {
            get { return isStructureOrPipeChecked; }
            set
            {
                isStructureOrPipeChecked = value;
                RaisePropertyChanged(nameof(IsStructureOrPipeChecked));
                // IsPipeControlActive follows the new value unless SelectedSheetWritingOption is
                // 0. For example, option 0 with true gives false, and option 1 with true gives
                // true.
                IsPipeControlActive = SelectedSheetWritingOption == 0 ? false : value;
            }
        }

        public bool IsExportHeader
        {
            get
            {
                return isExportHeader;
            }
            set
            {
                isExportHeader = value;
                RaisePropertyChanged(nameof(IsExportHeader));
            }
        }

        public bool IsFormEnable
        {
            get { return isFormEnable; }
            set
            {
                isFormEnable = value;
                RaisePropertyChanged(nameof(IsFormEnable));
            }
        }

        public bool IsPipeControlActive
        {
            get { return isPipeControlActive; }
            set
            {
                isPipeControlActive = value;
                RaisePropertyChanged(nameof(IsPipeControlActive));
            }
        }

        public bool IsStructureControlActive
        {
            get { return isStructureControlActive; }
            set
            {
                isStructureControlActive = value;
                RaisePropertyChanged(nameof(IsStructureControlActive));
            }
        }

        public string SelectedTemplate
        {
            get { return selectedTemplate; }
            set
            {
                selectedTemplate = value;
                RaisePropertyChanged(nameof(SelectedTemplate));
            }
        }

        public string TemplateFileName
        {
            get
            {
                return templateFileName;
            }
            set
            {
                templateFileName = value;
                RaisePropertyChanged(nameof(TemplateFileName));
            }
        }

        public string ExcelExportFilePath
        {
            get
            {
                return excelExportFilePath;
            }
            set
            {
                excelExportFilePath = value;
                RaisePropertyChanged(nameof(ExcelExportFilePath));
                // The change handler runs after the notification and receives the value that was
                // just stored.
                OnExcelExportFilePathChanged(excelExportFilePath);
            }
        }

        /// <summary>
        /// This is a computed, read-only value with no notification of its own. While the
        /// properties grid is visible it is the column width minus 27, so a width of 300 gives 273;
        /// otherwise it is 0.
        /// </summary>
        public double FilterTextBoxWidth
        {
            get
            {
                if (PropertiesGridVisibility == Visibility.Visible)
                {
                    return PropertiesGridColumnDefinition.Value - 27;
                }
                return 0;
            }
        }

        /// <summary>
        /// Get-only, so the child view model instance is fixed once set; SwitchControlVisibility
        /// and UpdateSelectedTemplateIndexAndPath both go through it.
        /// </summary>
        public PressureNetworkEditUserControlViewModel PressureNetworkEditUserControlViewModel { get; }
        
        public DisplayNoNetworkFoundUserControlViewModel DisplayNoNetworkFoundUserControlViewModel { get; }

        /// <summary>
        /// PrepareAnalytics runs before StartAnalytics, so any preparation is in place before the
        /// session starts.
        /// </summary>
        internal void InitializeAnalytics()
        {
            PrepareAnalytics();
            StartAnalytics();
        }

        private void StartAnalytics()
        {
            // The same installed version is passed to both the app info and the product info
            // below.
            var appVersion = ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);
            var appInfo = new Analytics.Shared.Models.TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, appVersion);

            var productInfo = new Analytics.Shared.Models.TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, appVersion);
            // Host application details: version number, sub-version, build and language.
            var autodeskAppInfo = new Analytics.Shared.Models.AutodeskAppInfo(AddIn.AutodeskEnvironment.VersionNumber, AddIn.AutodeskEnvironment.SubVersionNumber, AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.Language);

            Analytics.Shared.Models.TelbezoUserInfo user;
            // Any exception while building the authenticator or reading the signed-in user leaves
            // user null, and the session is still started with that null user.
            try
            {
                var authenticator = new AddInAuthentication(
                    Common.GetAuthenticationSettings(),
                    AuthenticationEnvironment.Production
                );

                var signedInUser = authenticator.GetSignedInUser();
                var userOrganizationInfo = new Analytics.Shared.Models.TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);
                user = new Analytics.Shared.Models.TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, userOrganizationInfo);
            }
            catch
            {
                user = null;
            }

            // Any exception from starting the session is discarded, so initialization continues
            // whether or not analytics started.
            try
            {
                base.StartAnalyticsSession(appInfo, productInfo, autodeskAppInfo, user);
            }
            catch
            {

            }
        }
    }
}
