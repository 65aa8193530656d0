/*
 * Drives a dialog that gathers Civil 3D regions, either picked in the drawing or matched by a
 * filter, and passes them with the region creation settings to
 * EarthworkProcessor.GetLimitedRegions. Initialize must run first: it acquires a license, throwing
 * if none is granted, and then starts an analytics session. The command handlers share
 * SelectedRegions and FilterViewModel. OK merges the picked regions with the filter results,
 * limits them, closes the dialog through DialogResultFunctionHandle and shows a report of which
 * regions succeeded or failed. One helper builds every report and widens the extents of successful
 * regions by the settings offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.Comparer;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.Licensing.Client;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Licensing;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
	internal partial class RegionCreationViewModel : CivilMainViewModelBase
	{
		#region Properties

		public System.Windows.Window Owner { get; }
		public Action DialogResultFunctionHandle { get; set; }
		public RegionCreationSettings RegionCreationSettings { get; set; }
		public FilterViewModel FilterViewModel { get; private set; }
		public List<Region> SelectedRegions { get; private set; }
		
        /// <summary>
        /// Recomputed on every read from the filter view model, so bindings only update when a
        /// change notification for this name is raised, as OkCanExecute does.
        /// </summary>
        public int FilterSelectedRegionsCount => FilterViewModel.GetFilteredRegions().Count;
        
		#endregion

		#region Commands

		public ICommand OKCommand { get; private set; }
		public ICommand SelectInDrawingCommand { get; private set; }
		public ICommand ByFilterSelectionCommand { get; private set; }
		public ICommand ShowSelectedCommand { get; private set; }

		#endregion

		#region LifeCycle Methods

        /// <summary>
        /// Licensing runs before analytics, so a missing license throws out of here before any
        /// analytics session starts.
        /// </summary>
        internal void Initialize()
        {
            // Initialize Licensing
            InitializeLicensing();
            InitializeAnalytics();
        }

        private void InitializeAnalytics()
        {
            // Create App Info
            var productVersion = ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);
            var telbezoAppInfo = new TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, productVersion);
            var productAppInfo = new TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, productVersion);
            var autodeskAppInfo = new AutodeskAppInfo(AddIn.AutodeskEnvironment.VersionNumber, AddIn.AutodeskEnvironment.SubVersionNumber, AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.Language);

            // Create User Info
            TelbezoUserInfo userInfo;
            // A failed sign-in lookup is not fatal: the session is then started with null user
            // info.
            try
            {
                var addInAuthentication = new AddInAuthentication(Common.GetProductName(), AuthenticationEnvironment.Production);
                var user = addInAuthentication.GetSignedInUser();
                var telbezoOrganizationInfo = new TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
                userInfo = new TelbezoUserInfo(user.Id, user.Email, user.DisplayName, telbezoOrganizationInfo);
            }
            catch
            {
                userInfo = null;
            }

            // Analytics errors are swallowed so they do not propagate to whoever called
            // Initialize.
            try
            {
                StartAnalyticsSession(telbezoAppInfo, productAppInfo, autodeskAppInfo, userInfo);
            }
            catch
            {
                // Ignore Analytics exceptions
            }
        }

        private void InitializeLicensing()
        {
            var request = new InitializeLicensingRequest(
                AddIn.AutodeskEnvironment.Language,
                AddIn.AutodeskEnvironment.VersionBuild,
                AddIn.AutodeskEnvironment.VersionNumber,
                System.Reflection.Assembly.GetExecutingAssembly(),
                WindowHandle,
                AddIn.Environment.AddInAssemblyDirectory,
                AddIn.Environment.ToolId,
                true,
                true,
                true);
            var request2 = InitializeLicensing(request);
            // Without an acquired license this exception ends initialization and propagates to the
            // caller of Initialize.
            if(!request2.LicenseAcquired)
            {
                throw new TELBEZO.Licensing.Client2.LicenseNotFoundException();
            }
        }

        #endregion

        #region Support Methods

        /// <summary>
        /// Returns true when at least one of the ten include or exclude patterns (layer, layer
        /// description, object name, object style, site) is non-empty. When all ten are empty it
        /// has a side effect: it clears the list GetFilteredRegions returns and refreshes the count
        /// binding, so stale filter results are not counted. OKCommandCanExecute calls it, so this
        /// clearing can happen whenever WPF requeries that command.
        /// </summary>
        private bool OkCanExecute(object obj)
        {
            if (String.IsNullOrEmpty(FilterViewModel.Settings.Layer.Include) &&
                    String.IsNullOrEmpty(FilterViewModel.Settings.Layer.Exclude) &&
                    (String.IsNullOrEmpty(FilterViewModel.Settings.LayerDesc.Include) &&
                    String.IsNullOrEmpty(FilterViewModel.Settings.LayerDesc.Exclude)) &&
                    (String.IsNullOrEmpty(FilterViewModel.Settings.ObjectName.Include) &&
                    String.IsNullOrEmpty(FilterViewModel.Settings.ObjectName.Exclude)) &&
                    (String.IsNullOrEmpty(FilterViewModel.Settings.ObjectStyle.Include) &&
                    String.IsNullOrEmpty(FilterViewModel.Settings.ObjectStyle.Exclude)) &&
                    (String.IsNullOrEmpty(FilterViewModel.Settings.Site.Include) &&
                    String.IsNullOrEmpty(FilterViewModel.Settings.Site.Exclude)))
            {
                FilterViewModel.GetFilteredRegions().Clear();
                RaisePropertyChanged(nameof(FilterSelectedRegionsCount));

                return false;
            }

            return true;
        }
 
        private void ByFilterSelection(object obj)
        {
            FilterViewModel.ApplyFilters();
            // The message only informs; execution continues and the bindings are refreshed either
            // way.
            if (!FilterViewModel.IsValid())
            {
                System.Windows.MessageBox.Show("You must set at least one filter either per Layer, Description, or Name in order to perform a selection.",
                                                "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
            // A null property name raises change notification for every property, which refreshes
            // FilterSelectedRegionsCount among others.
            RaisePropertyChanged(null);
        }
        
        private void SelectInDrawingCommandExecute(object obj)
        {
            try
            {
                var db = EarthworkProcessor.GetCurrentDocument().Database;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    // selectedAnoRegion signals that some requested regions were held back by
                    // referenced regions; the user is told, but the regions that could be selected
                    // are still added.
                    var regions = new RegionInfoDataProvider().GetRegionsInfo(db, tr, SelectedRegions, out var selectedAnoRegion);
                    if (selectedAnoRegion)
                    {
                        System.Windows.MessageBox.Show("Some Regions you are trying to select are constraint by referenced regions, therefore they can not be selected. \n \n For more information, please refer to the Region Creation section in the User Guide",
                                                "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    }

                    // Returning here disposes the transaction without committing it, which aborts
                    // it, and skips the binding refresh.
                    if(regions == null)
                    {
                        return;
                    }
                    
                    foreach (var region in regions)
                    {
                        // Picked regions are appended to SelectedRegions, so repeated picks
                        // accumulate.
                        SelectedRegions.Add(region);
                    }

                    tr.Commit();
                }

                RaisePropertyChanged(null);
            }
            catch(Exception ex)
            {
                ExceptionHandler.Show(ex, Strings.MAIN_RULE_REGIONS_SELECT_ERROR, WindowHandle);
            }
        }

        private bool CanShowSelected(object param)
        {
            return SelectedRegions.Count > 0;
        }

        private void ShowSelected(object param)
        {
            try
            {
                // Rows use the success message, so each shown extent is widened by the settings
                // offset.
                var allSelectedRegionReport = GetRegionReportsByRegions(SelectedRegions, Strings.SUCCESS_MESSAGE);
                var reportResult = RegionReportWindow.ShowDialog(new RegionReportViewModel(allSelectedRegionReport), false, "", true);
                if (reportResult == true)
                {
                    // Keeps only the regions whose handle still appears in the report list after
                    // the dialog; for example, with three regions selected and two of their
                    // handles left in the list, the third region is removed. Nothing changes
                    // unless that same list was altered while the dialog was open.
                    SelectedRegions.RemoveAll(sr => !allSelectedRegionReport.Exists(rr => rr.Handle.Equals(sr.Handle)));
                    RaisePropertyChanged(nameof(SelectedRegions));
                }

                 // Restores the owner window after the report dialog, whatever the dialog result.
                 Owner.WindowState = System.Windows.WindowState.Normal;
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, Strings.MAIN_RULE_REGIONS_SELECTED_ERROR, WindowHandle);
            }
        }

        /// <summary>
        /// OK is enabled only when the settings have no validation errors and there is something to
        /// process: picked regions, or at least one filter pattern.
        /// </summary>
        private bool OKCommandCanExecute(object param)
        {
            return !RegionCreationSettings.HasErrors &&
                   (SelectedRegions.Count > 0 || OkCanExecute(null));
        }

        private void OKCommandExecute(object param)
        {
            try
            {
                // regionsToLimit starts as the same list as SelectedRegions, but the Union below
                // builds a new list, so SelectedRegions itself is not changed.
                var regionsToLimit = SelectedRegions;
                // Filters are re-applied only when some pattern is set; otherwise OkCanExecute has
                // already cleared the list GetFilteredRegions returns.
                if (OkCanExecute(null))
                {
                    FilterViewModel.ApplyFilters();
                }

                // RegionComparer drops duplicates, so a region that was both picked and matched by
                // the filter is limited once.
                regionsToLimit = regionsToLimit.Union(FilterViewModel.GetFilteredRegions(), new RegionComparer()).ToList();
                // With nothing to process, the dialog is closed and no report is shown.
                if (regionsToLimit.Count <= 0)
                {
                    DialogResultFunctionHandle.Invoke();
                    return;
                }

                var regions = EarthworkProcessor.GetLimitedRegions(regionsToLimit, RegionCreationSettings);
                // Regions that GetLimitedRegions does not return are reported as failed. For
                // example, five regions in and three returned give two failed rows followed by
                // three success rows. Except here uses Region's default equality, not
                // RegionComparer.
                var regionsExceptLimited = regionsToLimit.Except(regions).ToList();
                var allSelectedRegionReport = GetRegionReportsByRegions(regionsExceptLimited, Strings.FAILED_MESSAGE);
                allSelectedRegionReport.AddRange(GetRegionReportsByRegions(regions, Strings.SUCCESS_MESSAGE));

                // The creation dialog is closed before the modal report opens.
                DialogResultFunctionHandle.Invoke();
                RegionReportWindow.ShowDialog(new RegionReportViewModel(allSelectedRegionReport), true, Strings.REGION_REPORT_LABEL, false);
            }
            catch (Exception exception)
            {
                ExceptionHandler.Show(exception, Strings.MAIN_RULE_REGIONS_ERROR, WindowHandle);
            }
        }

        /// <summary>
        /// Builds one report row per region and copies its handle, display name, layer and name.
        /// Only rows marked with the success message get their extents grown by
        /// RegionCreationSettings.Offset on every axis: a min of (10, 20, 0) and a max of (30, 40,
        /// 5) with offset 2 become (8, 18, -2) and (32, 42, 7). All other rows keep the region's
        /// own extents.
        /// </summary>
        private List<RegionReport> GetRegionReportsByRegions(List<Region> regions, string successResult = "Success")
        {
            var regionReports = new List<RegionReport>();
            foreach (var region in regions)
            {
                var extents = region.Extents;
                if (successResult.Equals(Strings.SUCCESS_MESSAGE))
                {
                    extents = new Autodesk.AutoCAD.DatabaseServices.Extents3d(
                        new Point3d(region.Extents.MinPoint.X - RegionCreationSettings.Offset,
                                    region.Extents.MinPoint.Y - RegionCreationSettings.Offset,
                                    region.Extents.MinPoint.Z - RegionCreationSettings.Offset),
                        new Point3d(region.Extents.MaxPoint.X + RegionCreationSettings.Offset,
                                    region.Extents.MaxPoint.Y + RegionCreationSettings.Offset,
                                    region.Extents.MaxPoint.Z + RegionCreationSettings.Offset));
                }

                var regionReport = new RegionReport
                {
                    Handle = region.Handle,
                    DisplayName = region.DisplayName,
                    LayerName = region.LayerName,
                    ObjectName = region.Name
                };
                regionReport.SetExtents(extents);
                regionReport.SuccessResult = successResult;
                regionReports.Add(regionReport);
            }

            return regionReports;
        }

        #endregion

        #region General Methods

        /// <summary>
        /// Routed command handler that forwards to Help with a null argument.
        /// </summary>
        private void HelpCommandExecute(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {            
            Help(null);
        }
        
        #endregion
    }
}
