/*
 * Backs the sheet assistant window in Revit: it starts licensing and analytics, remembers search
 * text and selected sheets and views between sessions, and turns those selections into Revit sheet
 * and view operations. Each search text setter stores the text through SaveSearchText and then
 * calls HandleSearch, which re-queries RevitService and refreshes the lists in the shared
 * SheetsHandler.Instance before raising change notifications. Selection state lives in
 * SheetsHandler.Instance and on each SheetType or SheetViewType item (IsSelected, BgColor).
 * SaveSelection writes that state to settings as JSON and LoadSearchTextPublic2 restores it.
 * OnApplyDropClick reads NewSheetTypes, DuplicateSheetTypes and PageNumber to call the
 * RevitService handlers, then ClearSheetSelectedStatus resets everything.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Revit.Shared.ViewModels;
using TELBEZO.RET.SheetAssistant.Enums;
using TELBEZO.RET.SheetAssistant.Helpers;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.RET.SheetAssistant.Properties;
using TELBEZO.RET.SheetAssistant.Settings;
using TELBEZO.RET.SheetAssistant.Views;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared.Licensing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TELBEZO.RET.SheetAssistant.ViewModels {
    /// <summary>
    /// Main view-model.
    /// </summary>
    internal partial class MainViewModel : RevitMainViewModelBase {

        /// <summary>
        /// The setter raises no change notification, so a binding only sees a command that is
        /// assigned before the binding first reads this property.
        /// </summary>
        public ICommand ApplyCommand {
            get { return _applyCommand; }
            set { _applyCommand = value; }
        }

        public ICommand NewSheetCommand {
            get { return _newSheetCommand; }
            set { _newSheetCommand = value; }
        }

        /// <summary>
        /// Picks the creation path. Page_TargetSheets builds view rows from the views on
        /// SelectedSourceSheetType. Page_LoadConfiguration builds them from
        /// RevitService.sourceSheetViewTypes. Any other value makes DuplicateWindowTableMappingData
        /// return no rows and makes OnApplyDropClick skip every NewSheetType.
        /// </summary>
        public PageType PageNumber { get; set; }

        private ICommand _applyCommand;
        private ICommand _newSheetCommand;
        /// <summary>
        /// Filled by RefreshViewTypeLists with the view types RevitService reports as existing.
        /// </summary>
        private List<ViewDropdownType> _renameViewTypes;
        /// <summary>
        /// Source for the unplaced-view combo in every row that DuplicateWindowTableMappingData
        /// builds. RefreshViewTypeLists must fill it before rows are built, because that loop
        /// enumerates it directly.
        /// </summary>
        private List<UnPlacedViewType> unPlacedViewTypesList;

        /// <summary>
        /// Licensing runs first. If no license is acquired, InitializeLicenseManager throws
        /// LicenseNotFoundException out of this method, so analytics never starts and the caller
        /// must handle that exception.
        /// </summary>
        internal void InitializeGlobal() {
            InitializeLicenseManager();
            InitializeAnalytics();
        }

        private void InitializeAnalytics() {

            // One version value, read from the installed product in the add-in's assembly
            // directory, is reported for both the app and the product.
            var addInVersion = ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);

            var appInfo = new TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, addInVersion);
            var productInfo = new TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, addInVersion);
            
            AutodeskAppInfo autodeskAppInfo = new AutodeskAppInfo(AddIn.AutodeskEnvironment.VersionNumber, AddIn.AutodeskEnvironment.SubVersionNumber,
                AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.Language);
            
            TelbezoUserInfo telbezoUserInfo;
            // Any exception while creating the authentication client or reading the signed-in user
            // leaves the user info null. The analytics session then still starts, just without
            // user details.
            try {

                AddInAuthentication authClient = new AddInAuthentication(AuthKeys.TelbezoAccountsClientIdProd(), AuthenticationEnvironment.Production);
                
                var signedInUser = authClient.GetSignedInUser();

                var userOrg = new TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);

                telbezoUserInfo = new TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, userOrg);
                
            }
            catch {
                telbezoUserInfo = null;
            }
            // Any failure to start the session is swallowed, so an analytics problem never stops
            // initialization.
            try {
                StartAnalyticsSession(appInfo, productInfo, autodeskAppInfo, telbezoUserInfo);   
            }
            catch {
               
            }
        }

        private void InitializeLicenseManager() {
           
            // All three permissions default to true. If reading suite settings throws partway, the
            // flags already read keep their read values and the rest stay true. For example, a
            // throw from the borrow check keeps the real change-settings flag, while borrow and
            // buy-now stay true.
            bool pAllowedChangeLicenseSettings = true;
            bool pAllowedBorrow = true;
            bool pAllowedBuyNow = true;
            
            try {
                TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL suiteSettings = Settings.SuiteSettings.GetSuiteSettingsDal();
                
                pAllowedChangeLicenseSettings = suiteSettings.CurrentUserIsAllowedToChangeLicenseSettings();
                pAllowedBorrow = suiteSettings.CurrentUserIsAllowedToBorrowAFloatingLicense();
                pAllowedBuyNow = suiteSettings.CurrentUserIsAllowedToBuyNow();
            }
            catch {
                
            }
            
            InitializeLicensingRequest pRequest;
            // The request carries the host language, build and version, the executing assembly,
            // this view-model's WindowHandle, the add-in directory, the tool id and the three
            // permission flags gathered above.
            pRequest = new InitializeLicensingRequest(AddIn.AutodeskEnvironment.Language, AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.VersionNumber, Assembly.GetExecutingAssembly(),
                WindowHandle, AddIn.Environment.AddInAssemblyDirectory, AddIn.Environment.ToolId, pAllowedChangeLicenseSettings, pAllowedBorrow, pAllowedBuyNow);
            InitializeLicensingResult pResult = InitializeLicensing(pRequest);

            // A failed acquisition ends initialization with an exception instead of returning a
            // status.
            if (!pResult.LicenseAcquired) {
                throw new TELBEZO.Licensing.Client2.LicenseNotFoundException();
            }
        }

        /// <summary>
        /// Writes the text into the UserSettings field for the given section, only when it differs
        /// from the stored value. Unknown sections are ignored. No save happens here; callers that
        /// need persistence follow up with Properties.Settings.Default.Save().
        /// </summary>
        private void SaveSearchText(string text, SearchSection searchType) {

            if (searchType == SearchSection.Search_NewSheets) {

                if (UserSettings.Default.SearchTextNewSheets != text) {

                    UserSettings.Default.SearchTextNewSheets = text;
                }

            }
            else if (searchType == SearchSection.Search_TargetSheets) {
                if (UserSettings.Default.SearchTextTargetSheets != text) {
                    UserSettings.Default.SearchTextTargetSheets = text;
                }
                
            }
            else if (searchType == SearchSection.Search_TargetSheetViews) {
                if (UserSettings.Default.SearchTextTargetSheetViews != text) {
                    UserSettings.Default.SearchTextTargetSheetViews = text;
                }
            }
            else if (searchType == SearchSection.Search_SourceSheets) {
                if (UserSettings.Default.SearchTextSourceSheets != text) {
                    UserSettings.Default.SearchTextSourceSheets = text;
                }
            }
        }

        /// <summary>
        /// Called after selections are saved or cleared, so rows built afterwards see the current
        /// set of unplaced views.
        /// </summary>
        private void RefreshViewTypeLists()
        {
            _renameViewTypes = RevitService.AllExistingViewType();
            unPlacedViewTypesList = RevitService.AllExistingUnPlacedViewTypes();
        }

        /// <summary>
        /// Despite its name, this stores selections rather than search text. It writes two JSON
        /// arrays that LoadSearchTextPublic2 later reads back.
        /// </summary>
        public void SaveSearchTextPublic()
        {
            // The whole SheetType list is serialized, but on reload only each element's SheetName
            // property is read.
            string searchJsonNewSheets = JsonConvert.SerializeObject(SheetsHandler.Instance.SheetsAsNewSheets);

            UserSettings.Default.SelectedSheetsNewSheets = searchJsonNewSheets;


            // The NewSheets list is what is stored as the target-sheet selection.
            string searchJsonTargetSheets = JsonConvert.SerializeObject(SheetsHandler.Instance.NewSheets);

            UserSettings.Default.SelectedSheetsTargetSheets = searchJsonTargetSheets;

            // Nothing is saved to disk here; SaveSelection calls
            // Properties.Settings.Default.Save() afterwards.
            RefreshViewTypeLists();
        }

        public void LoadSearchTextPublic2()
        {

            // The searches run first, so the page lists hold the current filtered sheets. Saved
            // sheets are matched only against these lists, so an item hidden by the saved filter
            // is not restored, because GetSheetType returns null for it.
            HandleSearch(SearchSection.Search_TargetSheets);
            HandleSearch(SearchSection.Search_TargetSheetViews);
            HandleSearch(SearchSection.Search_NewSheets);

            // Existing rows and handler selections are cleared before re-checking items. Otherwise
            // HandleSheetItemCheck would append a second NewSheetType for each new sheet that is
            // already selected.
            NewSheetTypes.Clear();
            ClearControlPri2(PageType.Page_LoadConfiguration);
            ClearControlPri2(PageType.Page_SourceSheets);

            SheetsHandler.Instance.TargetSheetViews.Clear();
            SheetsHandler.Instance.NewSheets.Clear();
            SheetsHandler.Instance.SheetViewsAsNewSheetViews.Clear();
            SheetsHandler.Instance.SheetsAsNewSheets.Clear();

            // ClearSheetSelectedStatus writes empty strings to mean nothing is saved, so parsing
            // is skipped in that case.
            if (UserSettings.Default.SelectedSheetsTargetSheets.Length > 0)
            {
                JArray searchJsonArray = JArray.Parse(UserSettings.Default.SelectedSheetsTargetSheets);

                foreach (var item in searchJsonArray)
                {

                    JObject index = (JObject)item;

                    string sheetID = "";

                    foreach (var nb in index)
                    {
                        string key = nb.Key;

                        // The value stored under SheetName is compared with SheetType.SheetID in
                        // GetSheetType. If an element has no SheetName key, the lookup uses the
                        // initial value of sheetID instead.
                        if (key == "SheetName")
                        {
                            sheetID = (string)nb.Value;
                        }
                    }

                    var sheetType = GetSheetType(sheetID, PageType.Page_TargetSheets);

                    if (sheetType != null)
                    {
                        sheetType.IsSelected = true;
                        sheetType.BgColor = Brushes.BlanchedAlmond;

                        // Checking a target sheet also pulls its views into the view list through
                        // OnTargetSheetListViewItemChecked. That is why target sheets are restored
                        // before the saved views below.
                        HandleSheetItemCheck(sheetType, PageType.Page_TargetSheets);

                    }

                }

            }

            if (UserSettings.Default.SelectedSheetsNewSheets.Length > 0)
            {
                JArray searchJsonArray = JArray.Parse(UserSettings.Default.SelectedSheetsNewSheets);

                foreach (var item in searchJsonArray)
                {

                    JObject index = (JObject)item;

                    string sheetID = "";

                    foreach (var nb in index)
                    {
                        string key = nb.Key;

                        if (key == "SheetName")
                        {
                            sheetID = (string)nb.Value;
                        }
                    }

                    var sheetType = GetSheetType(sheetID, PageType.Page_NewSheets);

                    if (sheetType != null)
                    {
                        sheetType.IsSelected = true;
                        sheetType.BgColor = Brushes.BlanchedAlmond;

                        HandleSheetItemCheck(sheetType, PageType.Page_NewSheets);

                    }

                }

            }

            // The saved views come from the SheetViewType list serialized in SaveSelection. Their
            // ViewName entry holds a serialized ElementId object, whose IntegerValue field is read
            // back to rebuild the id.
            if (UserSettings.Default.SelectedSheetViewsTargetSheets.Length > 0)
            {

                JArray searchJsonArray = JArray.Parse(UserSettings.Default.SelectedSheetViewsTargetSheets);

                foreach (var item in searchJsonArray)
                {

                    JObject index = (JObject)item;

                    ElementId eid = null;

                    foreach (var nb in index)
                    {
                        string key = nb.Key;

                        if (key == "ViewName")
                        {
                            int id = (int)nb.Value["IntegerValue"];

                            eid = new ElementId(id);
                        }
                    }

                    // The lookup searches TargetSheetsViewData, whose source depends on the view
                    // search text restored by HandleSearch above. A view that no restored target
                    // sheet contributed yields null and is skipped.
                    var sheetViewType = GetNewViewSheetViewType(eid, PageType.Page_TargetSheets);

                    if (sheetViewType != null)
                    {
                        sheetViewType.IsSelected = true;
                        sheetViewType.BgColor = Brushes.BlanchedAlmond;

                        HandleSheetViewItemCheckPri(sheetViewType, PageType.Page_TargetSheets);

                    }

                }

            }

            // The source-sheet filter is rerun last from its saved text. Source selections are not
            // restored here.
            HandleSearch(SearchSection.Search_SourceSheets);
        }


        /// <summary>
        /// Returns the first sheet in that page's current, filtered list whose SheetID matches. It
        /// returns null for no match or for any other page type.
        /// </summary>
        public SheetType GetSheetType(string sheetID, PageType pType)
        {

            if (pType == PageType.Page_TargetSheets)
            {
                var sheetType = TargetSheetsData.FirstOrDefault(i => i.SheetID == sheetID);
                return sheetType;
            }
            else if (pType == PageType.Page_SourceSheets)
            {
                var sheetType = SourceSheetsData.FirstOrDefault(i => i.SheetID == sheetID);
                return sheetType;
            }
            else if (pType == PageType.Page_NewSheets)
            {
                var sheetType = NewSheetsData.FirstOrDefault(i => i.SheetID == sheetID);
                return sheetType;
            }

            return null;
        }

        /// <summary>
        /// Only the target-sheets page is handled; every other page type returns null.
        /// </summary>
        SheetViewType GetNewViewSheetViewType(ElementId viewElementID, PageType pType)
        {


            if (pType == PageType.Page_TargetSheets)
            {
                var sheetViewType = TargetSheetsViewData.FirstOrDefault(i => i.ViewElementID == viewElementID);
                return sheetViewType;
            }


            return null;
        }

        /// <summary>
        /// Reads the search text from UserSettings rather than from a parameter. The text setters
        /// therefore call SaveSearchText before this method, or the old text would be searched.
        /// </summary>
        void HandleSearch(SearchSection pType)
        {

            if (pType == SearchSection.Search_TargetSheets)
            {

                // The backing field is written directly. Using the property setter would call
                // SaveSearchText and HandleSearch again.
                this._txtSearchSheetsTextBoxTargetSheets = UserSettings.Default.SearchTextTargetSheets;
                // The search results replace the filter list, then sheets that are already
                // selected are re-highlighted in it.
                SheetsHandler.Instance.PopulateTargetSheetsFilter(RevitService.SearchExistingSheet(this._txtSearchSheetsTextBoxTargetSheets));
                SheetsHandler.Instance.HighlightSelectedSheets(PageType.Page_TargetSheets);

                RaisePropertyChanged(nameof(TxtSearchSheetsTextBoxTargetSheets));
                RaisePropertyChanged(nameof(TargetSheetsData));
            }
            else if (pType == SearchSection.Search_NewSheets)
            {
                this._txtSearchSheetsTextBoxNewSheets = UserSettings.Default.SearchTextNewSheets;
                SheetsHandler.Instance.PopulateNewSheetsFilter(RevitService.SearchExistingSheet(this._txtSearchSheetsTextBoxNewSheets));
                SheetsHandler.Instance.HighlightSelectedSheets(PageType.Page_NewSheets);
                RaisePropertyChanged(nameof(TxtSearchSheetsTextBoxNewSheets));
                RaisePropertyChanged(nameof(NewSheetsData));

            }
            else if (pType == SearchSection.Search_TargetSheetViews)
            {
                this._txtSearchSheetViewsTextBox = UserSettings.Default.SearchTextTargetSheetViews;

                SheetsHandler.Instance.FilterSheetViews(this._txtSearchSheetViewsTextBox, PageType.Page_TargetSheets);

                RaisePropertyChanged(nameof(TxtSearchSheetViewsTextBoxTargetSheets));
                RaisePropertyChanged(nameof(TargetSheetsViewData));

                // The default view is per source collection and the filter may have produced a
                // different list. The SheetName grouping is therefore reapplied so views stay
                // grouped under their sheet.
                var defaultView = (CollectionView)CollectionViewSource.GetDefaultView(TargetSheetsViewData);
                var groupDescription = new PropertyGroupDescription("SheetName");
                defaultView.GroupDescriptions.Clear();
                defaultView.GroupDescriptions.Add(groupDescription);

            }
            else if (pType == SearchSection.Search_SourceSheets)
            {
                // This branch goes through the property setter. If the field differs from the
                // setting, the setter calls HandleSearch once more, and that nested call returns
                // early on equality. In that case the source filter runs twice.
                this.TxtSearchSheetsTextBoxSourceSheets = UserSettings.Default.SearchTextSourceSheets;

                SheetsHandler.Instance.PopulateSourceSheetsFilter(RevitService.SearchExistingSheet(this.TxtSearchSheetsTextBoxSourceSheets));

                RaisePropertyChanged(nameof(TxtSearchSheetsTextBoxSourceSheets));
                RaisePropertyChanged(nameof(SourceSheetsData));
            }
        }

        /// <summary>
        /// Stores the new-sheet selection, hands a copy of the NewSheetTypes rows to
        /// RevitService.tileSheets, and opens the creation dialog modally.
        /// </summary>
        public void OnNewSheet(object commandParameter) {

            try
            {
                string searchJson = JsonConvert.SerializeObject(SheetsHandler.Instance.SheetsAsNewSheets);
                UserSettings.Default.SelectedSheetsNewSheets = searchJson;
                Properties.Settings.Default.Save();

                // ToList copies the list of row references, so later changes to the NewSheetTypes
                // collection do not change the list the dialog reads.
                RevitService.tileSheets = NewSheetTypes.ToList<NewSheetType>();

                // If the parameter is not a MainWindow, the dialog opens with no owner.
                var window = commandParameter as MainWindow;
                CreateNewSheetsWindow dialog = new CreateNewSheetsWindow { Owner = window };
                dialog.ShowDialog();

            }
            catch (Exception ex)
            {
                // Any exception is shown through the base ExceptionHandler and does not propagate
                // out of the command.
                base.ExceptionHandler.Show(ex, Properties.Resources.MsgBoxDefaultCaption, WindowHandle);
            }

        }

        public void OnApplyDropClick(object commandParameter)
        {


            if (IsInputAsExpected())
            {

            }
            else if (HasDuplicateUnplacedViews())
            {
                MessageBox.Show("The same unplaced view is selected more than once.");
            }
            else {


                // Selected target-sheet views are pasted onto the new-sheet views using the
                // current PageNumber.
                if (SheetsHandler.Instance.HasSelectedSheetViews(PageType.Page_TargetSheets))
                {
                    RevitService.PasteActionsEqual_Handler(SheetsHandler.Instance.SheetViewsAsNewSheetViews, PageNumber);
                }

                // Duplicating sheets needs both a row collection and a chosen source sheet. The
                // rows are dropped afterwards through the field, so no DuplicateSheetTypes change
                // notification is raised here.
                if (DuplicateSheetTypes != null && SelectedSourceSheetType != null)
                {
                    if (DuplicateSheetTypes.Count > 0)
                    {
                        RevitService.CreateMultipleSheets_Handler(DuplicateSheetTypes, SelectedSourceSheetType);
                    }

                    _duplicateSheetTypes = new ObservableCollection<DuplicateSheetType>();
                }

                if (NewSheetTypes != null)
                {
                    if (NewSheetTypes.Count > 0)
                    {
                        foreach (NewSheetType newSheetTypeItem in NewSheetTypes)
                        {
                            // On the target page each row is created from the chosen source sheet.
                            // On the load-configuration page no source sheet is passed. Rows on
                            // any other page are skipped.
                            if (PageNumber == PageType.Page_TargetSheets && SelectedSourceSheetType!=null)
                            {
                                RevitService.CreateNewSheetViews_Handler(newSheetTypeItem, newSheetTypeItem.NewViewTypes, SelectedSourceSheetType, PageType.Page_NewSheets);
                            }
                            else if (PageNumber == PageType.Page_LoadConfiguration)
                            {
                                RevitService.CreateNewSheetViews_Handler(newSheetTypeItem, newSheetTypeItem.NewViewTypes, null, PageType.Page_LoadConfiguration);
                            }
                        }
                    }

                }

                // Selections are reset, but the search texts are kept because false is passed.
                ClearSheetSelectedStatus(false);
            }
        }

        /// <summary>
        /// Returns the load-configuration page to its empty state. It clears the chosen source
        /// sheet, the persisted config name and source-sheet id, and the loaded source views.
        /// </summary>
        public void ResetLoadConfiguration()
        {
            SelectedSourceSheetType = null;
            RaisePropertyChanged(nameof(SelectedSourceSheetType));

            UserSettings.Default.LoadConfigFileName = "";
            UserSettings.Default.SelectedSourceSheetID = "";
            Properties.Settings.Default.Save();

            // With no loaded views, DuplicateWindowTableMappingData builds no rows on the
            // load-configuration page.
            RevitService.sourceSheetViewTypes = new List<SheetViewType>();
            RevitService.sourceSheetViewTypes = new List<SheetViewType>();

            // Each alignment list is left with only the "-Select-" placeholder, and each selection
            // is set to that placeholder so the combos show it.
            HAlignmentDataLoadConfig.Clear();
            HAlignmentDataLoadConfig.Add("-Select-");
            HAlignmentDataSourceSheets.Clear();
            HAlignmentDataSourceSheets.Add("-Select-");
            VAlignmentDataLoadConfig.Clear();
            VAlignmentDataLoadConfig.Add("-Select-");
            VAlignmentDataSourceSheets.Clear();
            VAlignmentDataSourceSheets.Add("-Select-");

            HAlignmentSelectedLoadConfig = "-Select-";
            VAlignmentSelectedLoadConfig = "-Select-";
            HAlignmentSelectedSourceSheets = "-Select-";
            VAlignmentSelectedSourceSheets = "-Select-";

            TxtLoadConfigFileName = "";
            RaisePropertyChanged(TxtLoadConfigFileName);
            RaisePropertyChanged(nameof(HAlignmentSelectedLoadConfig));
            RaisePropertyChanged(nameof(VAlignmentSelectedLoadConfig));
            RaisePropertyChanged(nameof(HAlignmentSelectedSourceSheets));
            RaisePropertyChanged(nameof(VAlignmentSelectedSourceSheets));
        }

        /// <summary>
        /// Resets the selection flags and colours on the new-sheet and target-sheet lists, wipes
        /// the saved selections, and replaces the handler's selection lists with new empty ones.
        /// </summary>
        public void ClearSheetSelectedStatus(bool clearSearchText)
        {
            // NewSheetsData returns this same SheetsAsSource list. Items.Refresh regenerates the
            // list view rows from their source so the reset colours show.
            if (SheetsHandler.Instance.SheetsAsSource != null)
            {
                foreach (SheetType sheetType in SheetsHandler.Instance.SheetsAsSource)
                {
                    sheetType.IsSelected = false;
                    sheetType.BgColor = Brushes.White;
                }

                if (SheetsHandler.Instance.SheetsListViewNewSheets != null && SheetsHandler.Instance.SheetsListViewNewSheets.Items != null)
                {
                    SheetsHandler.Instance.SheetsListViewNewSheets.Items.Refresh();
                }
            }

            if (SheetsHandler.Instance.TargetSheets != null)
            {
                foreach (SheetType sheetType in SheetsHandler.Instance.TargetSheets)
                {
                    sheetType.IsSelected = false;
                    sheetType.BgColor = Brushes.White;
                }

                if (SheetsHandler.Instance.SheetsListViewTargetSheets != null && SheetsHandler.Instance.SheetsListViewTargetSheets.Items != null)
                {
                    SheetsHandler.Instance.SheetsListViewTargetSheets.Items.Refresh();
                }
            }

            // Each setter call below saves and reruns its search with empty text. The settings are
            // then blanked explicitly as well, which covers a field that was already empty while
            // its setting still held text.
            if (clearSearchText)
            {
                TxtSearchSheetsTextBoxSourceSheets = "";
                TxtSearchSheetViewsTextBoxTargetSheets = "";
                TxtSearchSheetsTextBoxNewSheets = "";
                TxtSearchSheetsTextBoxTargetSheets = "";

                RaisePropertyChanged(nameof(TxtSearchSheetsTextBoxTargetSheets));
                RaisePropertyChanged(nameof(TxtSearchSheetsTextBoxNewSheets));
                RaisePropertyChanged(nameof(TxtSearchSheetsTextBoxSourceSheets));
                RaisePropertyChanged(nameof(TxtSearchSheetViewsTextBoxTargetSheets));

                UserSettings.Default.SearchTextNewSheets = "";
                UserSettings.Default.SearchTextTargetSheets = "";
                UserSettings.Default.SearchTextTargetSheetViews = "";
                UserSettings.Default.SearchTextSourceSheets = "";
            }

            // After this save, the next LoadSearchTextPublic2 finds empty strings and restores no
            // selections.
            UserSettings.Default.SelectedSheetsTargetSheets = "";
            UserSettings.Default.SelectedSheetViewsTargetSheets = "";
            UserSettings.Default.SelectedSheetsNewSheets = "";
            Properties.Settings.Default.Save();

            // The handler lists are replaced with new lists rather than cleared, so anything still
            // holding the old lists keeps their contents.
            SheetsHandler.Instance.TargetSheetViews = new List<SheetViewType>();
            SheetsHandler.Instance.NewSheets = new List<SheetType>();
            SheetsHandler.Instance.SourceSheetViews = new List<SheetViewType>();
            SheetsHandler.Instance.SheetViewsAsNewSheetViews = new List<SheetViewType>();
            SheetsHandler.Instance.SheetsAsNewSheets = new List<SheetType>();

            NewSheetTypes.Clear();

            RaisePropertyChanged(nameof(TargetSheetsData));
            RaisePropertyChanged(nameof(TargetSheetsViewData));
            RaisePropertyChanged(nameof(NewSheetsData));

            RefreshViewTypeLists();
        }

        /// <summary>
        /// Check the input parameters if they are as expected.
        /// </summary>
        /// <returns></returns>
        public bool IsInputAsExpected()
        {
            bool isok = false;

            return isok;
        }

        /// <summary>
        /// Returns true when target-sheet views are selected or any duplicate-sheet row exists. The
        /// selections are persisted in either case.
        /// </summary>
        public bool SaveSelection()
        {
            bool hasSelection = false;

            if (SheetsHandler.Instance.HasSelectedSheetViews(PageType.Page_TargetSheets))
            {
                hasSelection = true;
            }

            if (DuplicateSheetTypes != null)
            {
                if (DuplicateSheetTypes.Count > 0)
                {
                    hasSelection = true;
                }
            }

            // Sheet selections are written without saving. The single Save below persists them
            // together with the view selection.
            SaveSearchTextPublic();

            List<SheetViewType> selectedSheetViews = SheetsHandler.Instance.GetSelectedSheetViewIds(PageType.Page_TargetSheets);
            // A null result leaves the previously saved view selection in settings unchanged.
            if (selectedSheetViews != null)
            {
                string searchJson = JsonConvert.SerializeObject(selectedSheetViews);
                UserSettings.Default.SelectedSheetViewsTargetSheets = searchJson;
            }

            Properties.Settings.Default.Save();

            return hasSelection;
        }

        /// <summary>
        /// Raised by Close for whichever subscriber handles closing the window. Nothing happens
        /// when no handler is attached.
        /// </summary>
        public event Action RequestClose;

        public virtual void Close()
        {
            RequestClose?.Invoke();
        }

        /// <summary>
        /// Raised by FireMessageActions; invoking it without subscribers does nothing.
        /// </summary>
        public event Action SendUpdateManagerClose;

        public virtual void FireMessageActions()
        {
            SendUpdateManagerClose?.Invoke();
        }

        /// <summary>
        /// Raised by FireResetSettingsActions; invoking it without subscribers does nothing.
        /// </summary>
        public event Action SendResetSettingsClose;

        public virtual void FireResetSettingsActions()
        {
            SendResetSettingsClose?.Invoke();
        }

        /// <summary>
        /// Clears the handler's view selection for the page. Only the target page raises a
        /// notification; this body matches ClearViewControlPri.
        /// </summary>
        public void ClearControlPri(PageType ptype)
        {
            SheetsHandler.Instance.ClearSheetViewSelection(ptype);


            if (ptype == PageType.Page_TargetSheets)
            {
                RaisePropertyChanged(nameof(TargetSheetsViewData));
            }
        }

        public void ClearViewControlPri(PageType ptype)
        {
            SheetsHandler.Instance.ClearSheetViewSelection(ptype);

            if (ptype == PageType.Page_TargetSheets)
            {
                RaisePropertyChanged(nameof(TargetSheetsViewData));
            }
        }

        /// <summary>
        /// Adds only the "-Select-" placeholder to both the horizontal and vertical lists of the
        /// page. It does not clear first, so calling it twice leaves two placeholders.
        /// </summary>
        private void InitializeHAlignmentPage(PageType ptype)
        {

            if (ptype == PageType.Page_LoadConfiguration)
            {
                _HAlignmentDataLoadConfig.Add("-Select-");
                _vAlignmentDataLoadConfig.Add("-Select-");

            }
            else if (ptype == PageType.Page_SourceSheets)
            {
                _HAlignmentDataSourceSheets.Add("-Select-");
                _vAlignmentDataSourceSheets.Add("-Select-");
            }



        }

        /// <summary>
        /// Replaces the page's horizontal list with Left, Absolute and Right, with no placeholder.
        /// The selected-value property is not touched here.
        /// </summary>
        public void InitializeHAlignmentPage2(PageType ptype)
        {
            if (ptype == PageType.Page_LoadConfiguration)
            {
                _HAlignmentDataLoadConfig.Clear();
                _HAlignmentDataLoadConfig.Add("Left");
                _HAlignmentDataLoadConfig.Add("Absolute");
                _HAlignmentDataLoadConfig.Add("Right");
            }
            else if (ptype == PageType.Page_SourceSheets)
            {
                _HAlignmentDataSourceSheets.Clear();
                _HAlignmentDataSourceSheets.Add("Left");
                _HAlignmentDataSourceSheets.Add("Absolute");
                _HAlignmentDataSourceSheets.Add("Right");
            }
        }

        /// <summary>
        /// Replaces the page's vertical list with three options. When isSelect is true, a fourth
        /// "As Selected" option is added, so the list has 3 or 4 items.
        /// </summary>
        public void InitializeVAlignmentPage(bool isSelect, PageType ptype)
        {
            if (ptype == PageType.Page_LoadConfiguration)
            {
                _vAlignmentDataLoadConfig.Clear();
                _vAlignmentDataLoadConfig.Add("Top");
                _vAlignmentDataLoadConfig.Add("Aboslute");
                _vAlignmentDataLoadConfig.Add("Bottom");
                if (isSelect)
                {
                    _vAlignmentDataLoadConfig.Add("As Selected");
                }
            }
            else if (ptype == PageType.Page_SourceSheets)
            {
                _vAlignmentDataSourceSheets.Clear();
                _vAlignmentDataSourceSheets.Add("Top");
                _vAlignmentDataSourceSheets.Add("Aboslute");
                _vAlignmentDataSourceSheets.Add("Bottom");
                if (isSelect)
                {
                    _vAlignmentDataSourceSheets.Add("As Selected");
                }
            }
        }

        //Clear page
        public void ClearControlPri2(PageType ptype)
        {

            // Both lists are emptied and both selections set to "-Select-".
            // InitializeHAlignmentPage then adds the placeholder back, leaving one item per list.
            // Other page types change nothing.
            if (ptype == PageType.Page_LoadConfiguration)
            {
                _HAlignmentDataLoadConfig.Clear();
                _vAlignmentDataLoadConfig.Clear();

                HAlignmentSelectedLoadConfig = "-Select-";
                VAlignmentSelectedLoadConfig = "-Select-";

            }
            else if (ptype == PageType.Page_SourceSheets)
            {
                _HAlignmentDataSourceSheets.Clear();
                _vAlignmentDataSourceSheets.Clear();


                HAlignmentSelectedSourceSheets = "-Select-";
                VAlignmentSelectedSourceSheets = "-Select-";
            }

            InitializeHAlignmentPage(ptype);
        }

        /// <summary>
        /// These alignment setters replace the whole collection and notify. The methods above
        /// instead mutate the backing collections in place, which ObservableCollection reports
        /// itself.
        /// </summary>
        public ObservableCollection<string> HAlignmentDataLoadConfig
        {
            get => this._HAlignmentDataLoadConfig;
            set
            {
                this._HAlignmentDataLoadConfig = value;
                RaisePropertyChanged(nameof(HAlignmentDataLoadConfig));
            }
        }
        /// <summary>
        /// The alignment selection setters notify even when the value is unchanged, unlike the text
        /// properties below, which return early on equality.
        /// </summary>
        public string HAlignmentSelectedLoadConfig
        {
            get => this._HAlignmentSelectedLoadConfig;
            set
            {
                this._HAlignmentSelectedLoadConfig = value;
                RaisePropertyChanged(nameof(HAlignmentSelectedLoadConfig));
            }
        }


        public ObservableCollection<string> VAlignmentDataLoadConfig
        {
            get => this._vAlignmentDataLoadConfig;
            set
            {
                this._vAlignmentDataLoadConfig = value;
                RaisePropertyChanged(nameof(VAlignmentDataLoadConfig));
            }
        }

        public string VAlignmentSelectedLoadConfig
        {
            get => this._vAlignmentSelectedLoadConfig;
            set
            {
                this._vAlignmentSelectedLoadConfig = value;
                RaisePropertyChanged(nameof(VAlignmentSelectedLoadConfig));
            }
        }

        public ObservableCollection<string> HAlignmentDataSourceSheets
        {
            get => this._HAlignmentDataSourceSheets;
            set
            {
                this._HAlignmentDataSourceSheets = value;
                RaisePropertyChanged(nameof(HAlignmentDataSourceSheets));
            }
        }

        public string HAlignmentSelectedSourceSheets
        {
            get => this._HAlignmentSelectedSourceSheets;
            set
            {
                this._HAlignmentSelectedSourceSheets = value;
                RaisePropertyChanged(nameof(HAlignmentSelectedSourceSheets));
            }
        }



        public ObservableCollection<string> VAlignmentDataSourceSheets
        {
            get => this._vAlignmentDataSourceSheets;
            set
            {
                this._vAlignmentDataSourceSheets = value;
                RaisePropertyChanged(nameof(VAlignmentDataSourceSheets));
            }
        }

        public string VAlignmentSelectedSourceSheets
        {
            get => this._VAlignmentSelectedSourceSheets;
            set
            {
                this._VAlignmentSelectedSourceSheets = value;
                RaisePropertyChanged(nameof(VAlignmentSelectedSourceSheets));
            }
        }

        public string TxtLoadConfigFileName
        {
            get => this._txtLoadConfigFileName;
            set
            {
                if (this._txtLoadConfigFileName == value)
                {
                    return;
                }

                this._txtLoadConfigFileName = value;
                RaisePropertyChanged(nameof(TxtLoadConfigFileName));
            }
        }

        /// <summary>
        /// Stores the text, persists it to UserSettings and reruns the new-sheets search.
        /// HandleSearch raises this property's change notification itself.
        /// </summary>
        public string TxtSearchSheetsTextBoxNewSheets
        {
            get => this._txtSearchSheetsTextBoxNewSheets;
            set
            {
                if (this._txtSearchSheetsTextBoxNewSheets == value)
                {
                    return;
                }

                this._txtSearchSheetsTextBoxNewSheets = value;

                SaveSearchText(value, SearchSection.Search_NewSheets);
                HandleSearch(SearchSection.Search_NewSheets);
            }
        }

        /// <summary>
        /// Returns the handler's live SheetsAsSource list rather than a copy.
        /// </summary>
        public List<SheetType> NewSheetsData
        {
            get
            {
                return SheetsHandler.Instance.SheetsAsSource;
            }
        }
        /// <summary>
        /// Registers the selection in the handler and marks the item. A target sheet then adds its
        /// views to the view list, and a new sheet appends a NewSheetType row. Checking the same
        /// new sheet twice appends two rows, because GetNewSheetTypes does not de-duplicate.
        /// </summary>
        public void HandleSheetItemCheck(SheetType sheetType, PageType pType)
        {



            SheetsHandler.Instance.SelectSheet(sheetType, pType);




            sheetType.IsSelected = true;
            sheetType.BgColor = Brushes.BlanchedAlmond;

            if (pType == PageType.Page_TargetSheets)
            {
                OnTargetSheetListViewItemChecked(sheetType, pType);

                RaisePropertyChanged(nameof(TargetSheetsData));
                RaisePropertyChanged(nameof(TargetSheetsViewData));
            }
            else if (pType == PageType.Page_NewSheets)
            {
                GetNewSheetTypes(sheetType);

                RaisePropertyChanged(nameof(NewSheetsData));

            }
        }

        /// <summary>
        /// Selects every new-sheet entry whose SheetID appears in the first column of
        /// RevitService.sheetParamTable. For example, rows "A101" and "A102" with only A101 in
        /// NewSheetsData add one row. A repeated id in the table selects the sheet again and adds
        /// another row.
        /// </summary>
        public void SelectNewSheetsFromTable()
        {
            List<string> sheetIds = new List<string>();

            // A table with no columns or no rows gives an empty id list, so nothing is selected.
            if (RevitService.sheetParamTable != null && RevitService.sheetParamTable.Columns.Count > 0 && RevitService.sheetParamTable.Rows.Count > 0)
            {
                foreach (DataRow row in RevitService.sheetParamTable.Rows)
                {
                    string sheetId = row[0].ToString();
                    sheetIds.Add(sheetId);
                }
            }

            if (NewSheetsData != null && NewSheetsData.Count > 0)
            {
                foreach (SheetType sheetType in NewSheetsData)
                {
                    foreach (string sheetId in sheetIds)
                    {
                        if (sheetType.SheetID == sheetId)
                        {
                            SheetsHandler.Instance.SelectSheet(sheetType, PageType.Page_NewSheets);
                            sheetType.IsSelected = true;
                            sheetType.BgColor = Brushes.BlanchedAlmond;
                            GetNewSheetTypes(sheetType);
                        }
                    }
                }

                RaisePropertyChanged(nameof(NewSheetsData));
            }
        }

        /// <summary>
        /// Mirrors HandleSheetItemCheck. A target sheet removes its views from the view list; a new
        /// sheet drops its NewSheetType row.
        /// </summary>
        public void HandleSheetItemUnCheck(SheetType sheetType, PageType pType)
        {


            SheetsHandler.Instance.DeselectSheet(sheetType, pType);

            sheetType.IsSelected = false;
            sheetType.BgColor = Brushes.White;

            if (pType == PageType.Page_TargetSheets)
            {
                OnTargetSheetListViewItemUnChecked(sheetType, pType);

                RaisePropertyChanged(nameof(TargetSheetsData));
                RaisePropertyChanged(nameof(TargetSheetsViewData));
            }
            else if (pType == PageType.Page_NewSheets)
            {
                UpdateNewSheetDataSource(sheetType);

                RaisePropertyChanged(nameof(NewSheetsData));
            }


        }

        /// <summary>
        /// Changes only the handler selection and the item's visual state. A notification is raised
        /// only for the target page.
        /// </summary>
        public void HandleSheetViewItemCheckPri(SheetViewType sheetViewType, PageType pType)
        {


            SheetsHandler.Instance.SelectSheetView(sheetViewType, pType);

            sheetViewType.IsSelected = true;
            sheetViewType.BgColor = Brushes.BlanchedAlmond;

            if (pType == PageType.Page_TargetSheets)
            {
                RaisePropertyChanged(nameof(TargetSheetsViewData));
            }

        }

        public void HandleSheetViewItemUnCheckPri(SheetViewType sheetViewType, PageType pType)
        {
            SheetsHandler.Instance.DeselectSheetView(sheetViewType, pType);
            sheetViewType.IsSelected = false;
            sheetViewType.BgColor = Brushes.White;
            if (pType == PageType.Page_TargetSheets)
            {
                RaisePropertyChanged(nameof(TargetSheetsViewData));
            }
        }
        /// <summary>
        /// Stores the text, persists it and reruns the target-sheet search, which re-highlights the
        /// selected sheets.
        /// </summary>
        public string TxtSearchSheetsTextBoxTargetSheets {
            get => this._txtSearchSheetsTextBoxTargetSheets;
            set {
                if (this._txtSearchSheetsTextBoxTargetSheets == value) {
                    return;
                }

                this._txtSearchSheetsTextBoxTargetSheets = value;

                SaveSearchText(value, SearchSection.Search_TargetSheets);
                HandleSearch(SearchSection.Search_TargetSheets);
            }
        }



        /// <summary>
        /// Returns the handler's live TargetSheets list.
        /// </summary>
        public List<SheetType> TargetSheetsData {
            get {
                return SheetsHandler.Instance.TargetSheets;
            }
        }





        /// <summary>
        /// Acts as a toggle: choosing an item flips its selection and adds or removes its views.
        /// Null is ignored. Unlike HandleSheetItemCheck, BgColor is not changed here.
        /// </summary>
        public SheetType ComboBoxSelectedTargetSheetType {
            get => this._selectedTargetSheetType;
            set {
                if (value == null) {
                    return;
                }

                this._selectedTargetSheetType = value;
                if (value.IsSelected) {

                    SheetsHandler.Instance.DeselectSheet(value, PageType.Page_TargetSheets);

                    value.IsSelected = false;

                    OnTargetSheetListViewItemUnChecked(value, PageType.Page_TargetSheets);
                }
                else {

                    this._selectedTargetSheetType = value;


                    SheetsHandler.Instance.SelectSheet(value, PageType.Page_TargetSheets);

                    value.IsSelected = true;


                    OnTargetSheetListViewItemChecked(value, PageType.Page_TargetSheets);
                }


                RaisePropertyChanged(nameof(TargetSheetsData));
                RaisePropertyChanged(nameof(TargetSheetsViewData));
            }
        }

        /// <summary>
        /// Stores the text, persists it and reruns the view filter, which also reapplies grouping
        /// by SheetName.
        /// </summary>
        public string TxtSearchSheetViewsTextBoxTargetSheets {
            get => this._txtSearchSheetViewsTextBox;
            set {
                if (this._txtSearchSheetViewsTextBox == value) {
                    return;
                }

                this._txtSearchSheetViewsTextBox = value;
                SaveSearchText(value, SearchSection.Search_TargetSheetViews);
                HandleSearch(SearchSection.Search_TargetSheetViews);
            }
        }

        /// <summary>
        /// A non-empty view search text returns SourceSheetViews; null or empty returns
        /// TargetSheetViews. For example, the text "Plan" returns SourceSheetViews. Every caller
        /// that reads this list gets whichever one the current text selects.
        /// </summary>
        public List<SheetViewType> TargetSheetsViewData {
            get {


                if (this._txtSearchSheetViewsTextBox != null && this._txtSearchSheetViewsTextBox.Length > 0) {

                    return SheetsHandler.Instance.SourceSheetViews;
                }
                else {
                    return SheetsHandler.Instance.TargetSheetViews;
                }

            }

        }

        /// <summary>
        /// Acts as a toggle for one view in the target page. Null is ignored and BgColor is left
        /// unchanged.
        /// </summary>
        public SheetViewType ComboBoxSelectedTargetSheetViewType {
            get => this._selectedTargetSheetViewType;
            set {
                if (value == null) {
                    return;
                }

                this._selectedTargetSheetViewType = value;
                if (value.IsSelected) {

                    SheetsHandler.Instance.DeselectSheetView(value, PageType.Page_TargetSheets);

                    value.IsSelected = false;

                }
                else {

                    SheetsHandler.Instance.SelectSheetView(value, PageType.Page_TargetSheets);
                    value.IsSelected = true;

                }


                RaisePropertyChanged(nameof(TargetSheetsViewData));
            }
        }

        /// <summary>
        /// Stores the text, persists it and repopulates the source-sheet list from a fresh search.
        /// </summary>
        public string TxtSearchSheetsTextBoxSourceSheets
        {
            get => this._txtSearchSheetsTextBoxSourceSheets;
            set
            {
                if (this._txtSearchSheetsTextBoxSourceSheets == value)
                {
                    return;
                }

                this._txtSearchSheetsTextBoxSourceSheets = value;

                SaveSearchText(value, SearchSection.Search_SourceSheets);
                HandleSearch(SearchSection.Search_SourceSheets);
            }
        }

        public List<SheetType> SourceSheetsData
        {
            get
            {
                return SheetsHandler.Instance.SourceSheets;
            }
        }
        /// <summary>
        /// The field is set even for null, which lets ResetLoadConfiguration clear the choice. Only
        /// a non-null sheet is persisted and triggers a rebuild of the rows.
        /// </summary>
        public SheetType SelectedSourceSheetType
        {
            get
            {
                return this._SelectedSourceSheetType;
            }
            set
            {
                this._SelectedSourceSheetType = value;

                if (value == null)
                {
                    return;
                }

                UserSettings.Default.SelectedSourceSheetID = _SelectedSourceSheetType.SheetID;
                Properties.Settings.Default.Save();

                // The view rows depend on the source sheet's views, so every existing NewSheetType
                // is rebuilt for the new source.
                GetNewSheetTypes(null);

            }
        }



        /// <summary>
        /// With a sheet, one row is appended, holding view rows built for that sheet's id. With
        /// null, the view rows of every existing row are rebuilt.
        /// </summary>
        public void GetNewSheetTypes(SheetType selectedType)
        {
            if (selectedType != null)
            {
                ObservableCollection<NewViewType> newviews = DuplicateWindowTableMappingData(selectedType.SheetID);

                NewSheetTypes.Add(new NewSheetType { NewViewTypes = newviews, SheetID = selectedType.SheetID, SheetName = selectedType.SheetName, ElementId = selectedType.eID, SheetType = selectedType });
            }
            else
            {
                if (NewSheetTypes != null && NewSheetTypes.Count > 0)
                {
                    // A copy is taken first, because clearing NewSheetTypes next would otherwise
                    // leave nothing to loop over.
                    ObservableCollection<NewSheetType> newSheetTypes = new ObservableCollection<NewSheetType>(NewSheetTypes);

                    NewSheetTypes.Clear();
                    foreach (NewSheetType newSheetType in newSheetTypes)
                    {


                        ObservableCollection<NewViewType> newviews = DuplicateWindowTableMappingData(newSheetType.SheetID);

                        newSheetType.NewViewTypes = newviews;
                    }
                    // The same NewSheetType objects, with new NewViewTypes, go into a fresh
                    // collection set through the field. The notification below makes bindings pick
                    // up the new instance.
                    _newSheetTypes = new ObservableCollection<NewSheetType>(newSheetTypes);
                }

            }

            RaisePropertyChanged(nameof(NewSheetTypes));
        }

        /// <summary>
        /// Collects the unplaced view chosen in each "Existing_On_Sheet" row across all new sheets.
        /// It reports whether any view appears more than once.
        /// </summary>
        public bool HasDuplicateUnplacedViews()
        {
            bool hasDuplicates = false;
            List<UnPlacedViewType> selectedUnplacedViews = new List<UnPlacedViewType>();

            if (NewSheetTypes != null && NewSheetTypes.Count > 0)
            {
                foreach (NewSheetType newSheetType in NewSheetTypes)
                {
                    if (newSheetType.NewViewTypes != null && newSheetType.NewViewTypes.Count > 0)
                    {
                        foreach (NewViewType newViewType in newSheetType.NewViewTypes)
                        {
                            // A row with no checked radio option counts as "Duplicate" and is
                            // therefore not collected.
                            string finalType = "Duplicate";
                            foreach (SubViewTypeUIViewModel subType in newViewType.SubViewTypes)
                            {
                                if (subType.IsRadioChecked)
                                {
                                    finalType = subType.Name;
                                    break;
                                }
                            }

                            if (newViewType.ExistingUplacedViews != null && finalType == "Existing_On_Sheet" && newViewType.ExistingUplacedViews.Count > 0)
                            {
                                // Only the first entry's selection is read, and "-Select-" or
                                // "None" types are ignored.
                                UnPlacedViewType selectedView = newViewType.ExistingUplacedViews[0].SelectedUnPlacedView;
                                if (selectedView.Type != "-Select-" && selectedView.Type != "None")
                                {
                                    selectedUnplacedViews.Add(selectedView);
                                }
                            }
                        }
                    }
                }
            }

            // The grouping uses UnPlacedViewType's own equality. Skip(1) keeps every repeat after
            // the first, so [V1, V2, V1] yields one V1 and the method returns true.
            var duplicates = selectedUnplacedViews.GroupBy(x => x).SelectMany(g => g.Skip(1));
            if (duplicates != null && duplicates.Count() > 0)
            {
                hasDuplicates = true;
            }

            return hasDuplicates;
        }

        /// <summary>
        /// Builds one NewViewType per view on the source, numbered from 1. Sources are the selected
        /// source sheet's views on the target page, or the loaded views on the load-configuration
        /// page. Otherwise an empty collection is returned.
        /// </summary>
        private ObservableCollection<NewViewType> DuplicateWindowTableMappingData(string sheetID)
        {
            List<SheetViewType> existingViewsOnSheets = null;


            if (PageNumber == PageType.Page_TargetSheets && SelectedSourceSheetType != null)
            {
                existingViewsOnSheets = RevitService.GetSheetViewTypes(SelectedSourceSheetType);
            }
            else if (PageNumber == PageType.Page_LoadConfiguration)
            {
                if (RevitService.sourceSheetViewTypes != null)
                {
                    existingViewsOnSheets = RevitService.sourceSheetViewTypes;
                }

            }



            ObservableCollection<NewViewType> newViewTypes = new ObservableCollection<NewViewType>();
            if (existingViewsOnSheets != null && existingViewsOnSheets.Count > 0)
            {

                for (int i = 0; i < existingViewsOnSheets.Count; i++)
                {



                    // Each row gets a one-element list for the template combo and one for the
                    // unplaced-view combo. Its KeepOriginal list stays empty.
                    List<DuplicateSourceUIViewModel> DuplicateSourceTableDataSource = new List<DuplicateSourceUIViewModel>();

                    DuplicateSourceUIViewModel duplicateSourceUIViewItem = new DuplicateSourceUIViewModel();

                    DuplicateSourceTableDataSource.Add(duplicateSourceUIViewItem);




                    List<ExistingUplacedViewUIViewModel> existingUplacedViews = new List<ExistingUplacedViewUIViewModel>();

                    ExistingUplacedViewUIViewModel existingUplacedView = new ExistingUplacedViewUIViewModel();


                    existingUplacedViews.Add(existingUplacedView);

                    List<KeepOriginal> KeepOriginalTableDataSource = new List<KeepOriginal>();

                    var viewType = existingViewsOnSheets[i].ViewType.ToString();

                    // Views from a loaded configuration report their type through ViewTypeString
                    // instead of the ViewType enum text, and that string is what
                    // GetAllViewTemplates is matched against.
                    if (PageNumber == PageType.Page_LoadConfiguration)
                    {
                        viewType = existingViewsOnSheets[i].ViewTypeString;

                    }

                    // Only templates matching the row's view type are offered, and the combo is
                    // disabled when there are none.
                    List<ViewTemplateType> viewTemplatesType = RevitService.GetAllViewTemplates(viewType);
                    foreach (ViewTemplateType item in viewTemplatesType)
                    {
                        duplicateSourceUIViewItem.ViewTemplateDuplicateSourceDataSource.Add(item);
                    }

                    if (viewTemplatesType.Count() > 0)
                    {
                        duplicateSourceUIViewItem.ComboEnabled = true;
                    }
                    else
                    {
                        duplicateSourceUIViewItem.ComboEnabled = false;
                    }



                    // Every unplaced view is offered. The first one becomes the default selection,
                    // which HasDuplicateUnplacedViews later reads.
                    foreach (UnPlacedViewType e in this.unPlacedViewTypesList)
                    {
                        existingUplacedView.UnPlacedViewsDataSource.Add(e);
                    }
                    if (this.unPlacedViewTypesList != null && this.unPlacedViewTypesList.Count > 0)
                    {
                        existingUplacedView.SelectedUnPlacedView = this.unPlacedViewTypesList.First();

                        existingUplacedView.ComboEnabled = true;
                    }
                    else
                    {
                        existingUplacedView.ComboEnabled = false;
                    }



                    // For sheet "A101" with three views, the ids are "A101-1" to "A101-3". A
                    // FloorPlan view at index 0 is named "New-1-FloorPlan-ss", and the enum
                    // ViewType is passed even when the name used ViewTypeString.
                    string newSheetID = sheetID + "-" + (i + 1).ToString();

                    NewViewType newViewtype = new NewViewType("New-" + (i + 1).ToString() + "-" + viewType + "-ss", DuplicateSourceTableDataSource, existingUplacedViews, KeepOriginalTableDataSource, newSheetID, PageNumber, existingViewsOnSheets[i].ViewType);

                    newViewTypes.Add(newViewtype);

                }

            }


            return newViewTypes;
        }

        /// <summary>
        /// Removes the first row whose SheetID matches. With no match, Remove receives null and
        /// changes nothing. A sheet added twice keeps one row.
        /// </summary>
        private void UpdateNewSheetDataSource(SheetType selectedType)
        {
            NewSheetType sheetItem = NewSheetTypes.Where(i => i.SheetID == selectedType.SheetID).FirstOrDefault();


            NewSheetTypes.Remove(sheetItem);
            RaisePropertyChanged(nameof(NewSheetTypes));
        }

        public ObservableCollection<NewSheetType> NewSheetTypes
        {
            get => this._newSheetTypes;
            set
            {
                this._newSheetTypes = value;
                RaisePropertyChanged(nameof(NewSheetTypes));
            }
        }

        public ObservableCollection<DuplicateSheetType> DuplicateSheetTypes
        {
            get => this._duplicateSheetTypes;
            set
            {
                this._duplicateSheetTypes = value;
                RaisePropertyChanged(nameof(DuplicateSheetTypes));
            }
        }

        /// <summary>
        /// Appends a blank duplicate-sheet row directly to the backing collection, so
        /// DuplicateSheetTypes must already hold a collection.
        /// </summary>
        public void AddDuplicateSheetType()
        {
            DuplicateSheetType duplicateSheetType = new DuplicateSheetType();
            _duplicateSheetTypes.Add(duplicateSheetType);
            RaisePropertyChanged(nameof(DuplicateSheetTypes));
        }

        /// <summary>
        /// Asks Revit for the views on the sheet and adds them to the handler list for the page.
        /// Grouping by SheetName is then reapplied to whichever list TargetSheetsViewData currently
        /// returns.
        /// </summary>
        private void OnTargetSheetListViewItemChecked(SheetType selectedType, PageType pType)
        {


            SheetsHandler.Instance.AddSheetViews(RevitService.GetSheetViewTypes(selectedType), pType);

            CollectionView defaultView = (CollectionView)CollectionViewSource.GetDefaultView(TargetSheetsViewData);
            var groupDescription = new PropertyGroupDescription("SheetName");
            defaultView.GroupDescriptions.Clear();
            defaultView.GroupDescriptions.Add(groupDescription);
        }

        /// <summary>
        /// Removes the sheet's views from the handler list and reapplies the SheetName grouping to
        /// the current view list.
        /// </summary>
        private void OnTargetSheetListViewItemUnChecked(SheetType selectedType, PageType pType)
        {
            SheetsHandler.Instance.RemoveSheetViews(RevitService.GetSheetViewTypes(selectedType), pType);

            CollectionView defaultView = (CollectionView)CollectionViewSource.GetDefaultView(TargetSheetsViewData);
            var groupDescription = new PropertyGroupDescription("SheetName");
            defaultView.GroupDescriptions.Clear();
            defaultView.GroupDescriptions.Add(groupDescription);

        }

        /// <summary>
        /// The alignment collections are used without null checks, so they must be assigned before
        /// any alignment method runs.
        /// </summary>
        private ObservableCollection<string> _HAlignmentDataLoadConfig;
        private string _HAlignmentSelectedLoadConfig;
        private ObservableCollection<string> _vAlignmentDataLoadConfig;
        private string _vAlignmentSelectedLoadConfig;
        private ObservableCollection<string> _HAlignmentDataSourceSheets;
        private string _HAlignmentSelectedSourceSheets;
        private ObservableCollection<string> _vAlignmentDataSourceSheets;
        private string _VAlignmentSelectedSourceSheets;
        private string _txtLoadConfigFileName;
        /// <summary>
        /// HandleSearch writes these search text fields directly, bypassing their property setters.
        /// </summary>
        string _txtSearchSheetsTextBoxNewSheets;
        string _txtSearchSheetsTextBoxTargetSheets;
        SheetType _selectedTargetSheetType;
        string _txtSearchSheetViewsTextBox;
        private SheetViewType _selectedTargetSheetViewType;
        string _txtSearchSheetsTextBoxSourceSheets;
        private SheetType _SelectedSourceSheetType;
        /// <summary>
        /// Replaced wholesale by GetNewSheetTypes(null) and mutated in place everywhere else.
        /// </summary>
        private ObservableCollection<NewSheetType> _newSheetTypes;
        private ObservableCollection<DuplicateSheetType> _duplicateSheetTypes;
    }
}
