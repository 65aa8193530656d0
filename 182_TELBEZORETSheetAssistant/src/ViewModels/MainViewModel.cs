using Autodesk.Revit.DB;
using TELBEZO.Analytics.Shared.Models;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Authentication.Shared;
using TELBEZO.RET.SheetAssistant.Enums;
using TELBEZO.RET.SheetAssistant.Helpers;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.RET.SheetAssistant.Settings;
using TELBEZO.RET.SheetAssistant.Views;
using TELBEZO.Revit.Shared.ViewModels;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared.Licensing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json;
using MessageBox = System.Windows.MessageBox;
using Newtonsoft.Json.Linq;
using System.Windows.Media;
using System.Windows.Data;
using TELBEZO.RET.SheetAssistant.Properties;
using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.SheetAssistant.ViewModels
{
  internal class MainViewModel : RevitMainViewModelBase
  {
    private PageType _pageTypeSection = PageType.Page_LoadConfiguration;
    private List<ViewDropdownType> _viewDropdownData;
    private List<UnPlacedViewType> _unPlacedViews;
    private ObservableCollection<string> _hAlignmentDataLoadConfig;
    private string _hAlignmentSelectedLoadConfig;
    private ObservableCollection<string> _vAlignmentDataLoadConfig;
    private string _vAlignmentSelectedLoadConfig;
    private ObservableCollection<string> _hAlignmentDataSourceSheets;
    private string _hAlignmentSelectedSourceSheets;
    private ObservableCollection<string> _vAlignmentDataSourceSheets;
    private string _vAlignmentSelectedSourceSheets;
    private string _txtLoadConfigFileName;
    private string _txtSearchSheetsTextBoxNewSheets;
    private string _txtSearchSheetsTextBoxTargetSheets;
    private SheetType _mySelectedTarget;
    private string _txtSearchSheetViewsTextBoxTargetSheets;
    private SheetViewType _mySelectedTargetSheetViews;
    private string _txtSearchSheetsTextBoxSourceSheets;
    private SheetType _selectedSourceSheetType;
    private ObservableCollection<NewSheetType> _newSheetTypes;
    private ObservableCollection<DuplicateSheetType> _duplicateSheetTypes;

    // Starts the MVVM command for applying the selected properties to the target sheets.
    private ICommand _applyCommand;
    public ICommand ApplyCommand
    {
      get => _applyCommand;
      set => _applyCommand = value;
    }
    // Ends the MVVM command for applying the selected properties to the target sheets.
    

    // Starts the MVVM command for launching the create new sheet types and viewport types Dialog Box.
    private ICommand _newSheetCommand;
    public ICommand NewSheetCommand
    {
      get => _newSheetCommand;
      set => _newSheetCommand = value;
    }
    // Ends the MVVM command for launching the create new sheet types and viewport types Dialog Box.
    

    // Starts the MVVM function that sets the propery to define the current page from Load to Source to Target Sheets and to allow for early versions features for this add-in.
    public PageType PageTypeSection
    {
      get => _pageTypeSection;
      set => _pageTypeSection = value;
    }
    // Ends the MVVM function that sets the propery to define the current page from Load to Source to Target Sheets and to allow for early versions features for this add-in.


    // Starts the MVVM code of to initialize all the functionality when the Main Window is opened.
    internal void InitializeViewModel()
    {
      // Licensing runs first. If no license is acquired it throws, so analytics never start
      // without a license.
      InitializeLicensing();
      StartAnalytics();
    }
    // Ends the MVVM code of to initialize all the functionality when the Main Window is opened.
    
    // Starts the MVVM code of to start analytics for the launch of this tool.
    private void StartAnalytics()
    {
      string telbezoProductVersion = ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);
      var telbezoAppInfo = new TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, telbezoProductVersion);
      var telbezoProductInfo = new TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, telbezoProductVersion);
      var autodeskAppInfo = new AutodeskAppInfo(AddIn.AutodeskEnvironment.VersionNumber, AddIn.AutodeskEnvironment.SubVersionNumber, AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.Language);

      TelbezoUserInfo telbezoUserInfo;
      try
      {
        // If the signed-in user cannot be read, the session is started with a null user instead of
        // failing the launch.
        var user = new AddInAuthentication(AuthKeys.ManagedAccountsPublicApi, AuthenticationEnvironment.Production).GetSignedInUser();
        var telbezoOrganizationInfo = new TelbezoOrganizationInfo(user.OrganizationId, user.OrganizationName);
        telbezoUserInfo = new TelbezoUserInfo(user.Id, user.Email, user.DisplayName, telbezoOrganizationInfo);
      }
      catch
      {
        telbezoUserInfo = null;
      }

      try
      {
        // Any exception from the analytics session is swallowed, so the add-in keeps running.
        base.StartAnalyticsSession(telbezoAppInfo, telbezoProductInfo, autodeskAppInfo, telbezoUserInfo);
      }
      catch
      {
        //Avoid any errors thrown by the analytics code because it interrupts the RET add-in.
      }

    }
    // Ends the MVVM code of to start analytics for the launch of this tool.
    

    // Starts the MVVM code of to initialize the license session for the active launch of the add-in.
    private void InitializeLicensing()
    {
      // These default to true and keep that value if the suite settings cannot be read, because
      // the catch below leaves them unchanged.
      bool borrowingIsAllowed = true;
      bool changingLicenseSettingsIsAllowed = true;
      bool buyNowIsAllowed = true;
      try
      {
        SuiteSettingsDAL.SuiteSettingsDAL settings = SuiteSettings.GlobalSettings;
        changingLicenseSettingsIsAllowed = settings.CurrentUserIsAllowedToChangeLicenseSettings();
        borrowingIsAllowed = settings.CurrentUserIsAllowedToBorrowAFloatingLicense();
        buyNowIsAllowed = settings.CurrentUserIsAllowedToBuyNow();
      }
      catch
      {
        //Do nothing
      }

      var licensingRequest = new InitializeLicensingRequest(
        AddIn.AutodeskEnvironment.Language, 
        AddIn.AutodeskEnvironment.VersionBuild, 
        AddIn.AutodeskEnvironment.VersionNumber, 
        Assembly.GetExecutingAssembly(), 
        base.WindowHandle, 
        AddIn.Environment.AddInAssemblyDirectory,
        AddIn.Environment.ToolId,
        changingLicenseSettingsIsAllowed,
        borrowingIsAllowed,
        buyNowIsAllowed);
      
      var result = base.InitializeLicensing(licensingRequest);
      // Without an acquired license the window must not open, so this throws
      // LicenseNotFoundException for the caller to handle.
      if (!result.LicenseAcquired)
      {
        throw new LicenseNotFoundException();
      }
      bool isTrialLicense = result.IsTrialLicense;
    }
    // Ends the MVVM code of to initialize the license session for the active launch of the add-in.



    // Starts the MVVM function to start the keywords serch for New Sheets, Existing Sheets and Source Sheets  tabs.
    private void StartKeywordsSearch(string itext, SearchSection sSection)
    {
      // This only stores the text in user settings. The refresh reads it back from there, and any
      // other section value is ignored.
      if (sSection == SearchSection.Search_NewSheets)
      {
        UserSettings.Default.SearchTextNewSheets = itext;
      }
      else if (sSection == SearchSection.Search_TargetSheets)
      {
        UserSettings.Default.SearchTextTargetSheets = itext;
      }
      else if(sSection == SearchSection.Search_TargetSheetViews )
      {
        UserSettings.Default.SearchTextTargetSheetViews = itext;
      }
      else if (sSection == SearchSection.Search_SourceSheets)
      {
        UserSettings.Default.SearchTextSourceSheets = itext;
      }
    }
    // Ends the MVVM function to start the keywords serch for New Sheets, Existing Sheets and Source Sheets  tabs.
    

    // Starts the MVVM function to populate lists with Sheets and Existing New Views on the selected Existing Target Sheets once the base data have been changed to reflect the drop down selection on the Load Config tab.
    private void SetSourceViewDropdownData()
    {
      _viewDropdownData = RevitService.ReadInDropDownData();
      _unPlacedViews = RevitService.CheckForUnPlacedViews();
    }
    // Ends the MVVM function to populate lists with Sheets and Existing New Views on the selected Existing Target Sheets once the base data have been changed to reflect the drop down selection on the Load Config tab.

    // Starts the MVVM function to store Key User settings for later use in form of a JSON file content.
    public void SaveNewSheetTypesToSettings()
    {
      // Starts the Settings code of to serialize the new sheet types list to JSON.
      var tmsData = SheetsHandler.Instance.NewSheetTypesData;
      var tmoData = JsonConvert.SerializeObject(tmsData);
      UserSettings.Default.SelectedSheetsNewSheets = tmoData;
      // Ends the Settings code of to serialize the new sheet types list to JSON.

      // Starts the Settings code of to serialize the existing sheets list to JSON.
      var tasData = SheetsHandler.Instance.TargetSheetTypesData;
      var tasoData = JsonConvert.SerializeObject(tasData);
      UserSettings.Default.SelectedSheetsTargetSheets = tasoData;
      // Ends the Settings code of to serialize the existing sheets list to JSON.

      SetSourceViewDropdownData();
    }
    // Ends the MVVM function to store Key User settings for later use in form of a JSON file content.

    // Starts the MVVM function to clear all current target sheets from the list for the start of a new configuration.
    public void ClearSelectedSheetTypesFromSettings()
    {

      // The lists are refreshed with the saved search texts before the saved selections are
      // restored. Lookups only find sheets that are in the freshly filtered lists.
      this.RefreshNewSheetsData(SearchSection.Search_TargetSheets);
      this.RefreshNewSheetsData(SearchSection.Search_TargetSheetViews);
      this.RefreshNewSheetsData(SearchSection.Search_NewSheets);

      this.NewSheetTypes.Clear();
      this.ResetAlignmentDropdownBoxes(PageType.Page_LoadConfiguration);
      this.ResetAlignmentDropdownBoxes(PageType.Page_SourceSheets);

      // These shared lists are cleared in place, unlike in ResetDynamidViewPorts, where they are
      // replaced with new instances.
      SheetsHandler.Instance.NewSheetTypesData.Clear();
      SheetsHandler.Instance.TargetSheetTypesData.Clear();
      SheetsHandler.Instance.TargetSheetViewTypesData.Clear();
      SheetsHandler.Instance.NewSheetViewTypesData.Clear();

      // An empty string means nothing was saved for this list. A non-empty value must be a JSON
      // array, or JArray.Parse throws and the restore stops part way through.
      if (UserSettings.Default.SelectedSheetsTargetSheets.Length > 0)
      {
        var obj = JArray.Parse(UserSettings.Default.SelectedSheetsTargetSheets);
        foreach (JToken token in obj)
        {
          var data = (JObject)(token);
          string sheetID = "";
          ElementId elementId = null;
          foreach (var property in data)
          {
            string key = property.Key;
            // The element ID is read but not used here. Sheets are matched back by their sheet ID
            // string alone.
            if (key == TELBEZOLocale.Sheet_Type_Sheets_E_ID) //Assigned as 1 ID Property
            {
              elementId = new ElementId((int)property.Value[TELBEZOLocale.Data_Id]);
            }
            else if (key == TELBEZOLocale.Code_SheetID) //Assigned as new ID Property
            {
              sheetID = (string)property.Value;
            }
          }

          // A saved sheet that is no longer in the current list is skipped without notice. This
          // happens when it was deleted or filtered out by the search text.
          var sheet = this.TargetSheetType(sheetID, PageType.Page_TargetSheets);
          if (sheet != null)
          {
            sheet.IsSelected = true;
            sheet.BgColor = Brushes.BlanchedAlmond;
            // Re-adding through AddToNewSheets also reloads the sheet's views and rebuilds its
            // entries, just as a manual pick would.
            AddToNewSheets(sheet, PageType.Page_TargetSheets);
          }
        }
      }


      if (UserSettings.Default.SelectedSheetsNewSheets.Length > 0)
      {
        var obj = JArray.Parse(UserSettings.Default.SelectedSheetsNewSheets);
        foreach (JToken token in obj)
        {
          var data = (JObject)(token);
          string sheetID = "";
          ElementId elementId = null;
          foreach (var property in data)
          {
            string key = property.Key;
            if (key == TELBEZOLocale.Sheet_Type_Sheets_E_ID) //Assigned as 1 ID Property
            {
              elementId = new ElementId((int)property.Value[TELBEZOLocale.Data_Id]);
            }
            else if (key == TELBEZOLocale.Code_SheetID) //Assigned as new ID Property
            {
              sheetID = (string)property.Value;
            }
          }

          var sheet = this.TargetSheetType(sheetID, PageType.Page_NewSheets);
          if (sheet != null)
          {
            sheet.IsSelected = true;
            sheet.BgColor = Brushes.BlanchedAlmond;
            AddToNewSheets(sheet, PageType.Page_NewSheets);
          }
        }
      }


      // Saved views are matched by element ID, and only on the target sheets page.
      if (UserSettings.Default.SelectedSheetViewsTargetSheets.Length > 0)
      {
        var obj = JArray.Parse(UserSettings.Default.SelectedSheetViewsTargetSheets);
        foreach (JToken token in obj)
        {
          var data = (JObject)(token);
          ElementId elementId = null;
          foreach (var property in data)
          {
            if (property.Key == TELBEZOLocale.Sheet_View_Type_View_Element_ID)
            {
              elementId = new ElementId((int)property.Value[TELBEZOLocale.Data_Id]);
            }
          }
          var sheet = this.TargetSheetViewType(elementId, PageType.Page_TargetSheets);
          if (sheet != null)
          {
            sheet.IsSelected = true;
            sheet.BgColor = Brushes.BlanchedAlmond;
            AddNewViewportType(sheet, PageType.Page_TargetSheets);
          }
        }
      }

      // Source sheets are refreshed last, after all restored selections are in place.
      this.RefreshNewSheetsData(SearchSection.Search_SourceSheets);
    }
    // Ends the MVVM function to clear all current target sheets from the list for the start of a new configuration.

    // Starts the MVVM function to check the data in the list for a value.
    public SheetType TargetSheetType(string sheetID, PageType _pageType)
    {
      // Returns the first sheet with a matching sheet ID in that page's list. Other page types, or
      // a list with no match, give null.
      if (_pageType == PageType.Page_TargetSheets)
      {
        return TargetSheetsData.FirstOrDefault(i => i.SheetID == sheetID);
      }
      else if (_pageType == PageType.Page_SourceSheets)
      {
        return SourceSheetsData.FirstOrDefault(i => i.SheetID == sheetID);
      }
      else if (_pageType == PageType.Page_NewSheets)
      {
        return NewSheetsData.FirstOrDefault(i => i.SheetID == sheetID);
      }
      return null;
    }
    // Ends the MVVM function to check the data in the list for a value.
    
    // Starts the MVVM function to check the data in the list for a value.
    private SheetViewType TargetSheetViewType(ElementId viewElementID, PageType _pageType)
    {
      // Views are looked up only for the target sheets page. Every other page returns null.
      if (_pageType == PageType.Page_TargetSheets)
      {
        return TargetSheetsViewData.FirstOrDefault(i => i.ViewElementID == viewElementID);
      }
      return null;
    }
    // Ends the MVVM function to check the data in the list for a value.

    // Starts the MVVM function to start the data refresh and link process for the New Sheets  and Target Sheets  Lists whenever there is a change.
    private void RefreshNewSheetsData(SearchSection sSection)
    {
      if (sSection == SearchSection.Search_TargetSheets)
      {
        _txtSearchSheetsTextBoxTargetSheets = UserSettings.Default.SearchTextTargetSheets;
        SheetsHandler.Instance.TargetSheetsList = RevitService.CreateListOfSheetsToGiveToBaseData(_txtSearchSheetsTextBoxTargetSheets);
        SheetsHandler.Instance.RefreshSheetsList(PageType.Page_TargetSheets);
        RaisePropertyChanged("TxtSearchSheetsTextBoxTargetSheets");
        RaisePropertyChanged("TargetSheetsData");
      }
      else if (sSection == SearchSection.Search_NewSheets)
      {
        _txtSearchSheetsTextBoxNewSheets = UserSettings.Default.SearchTextNewSheets;
        SheetsHandler.Instance.NewSheetsList = RevitService.CreateListOfSheetsToGiveToBaseData(_txtSearchSheetsTextBoxNewSheets);
        SheetsHandler.Instance.RefreshSheetsList(PageType.Page_NewSheets);
        RaisePropertyChanged("TxtSearchSheetsTextBoxNewSheets");
        RaisePropertyChanged("NewSheetsData");
      }
      else if (sSection == SearchSection.Search_TargetSheetViews)
      {
        _txtSearchSheetViewsTextBoxTargetSheets = UserSettings.Default.SearchTextTargetSheetViews;
        SheetsHandler.Instance.FilterSheetViewsList(_txtSearchSheetViewsTextBoxTargetSheets, PageType.Page_TargetSheets);
        RaisePropertyChanged("TxtSearchSheetViewsTextBoxTargetSheets");
        RaisePropertyChanged("TargetSheetsViewData");

        // The grouping is rebuilt each time because the default view belongs to the list instance
        // now returned by TargetSheetsViewData. Clearing first keeps the sheet ID grouping from
        // being added twice.
        var dataView = (CollectionView)CollectionViewSource.GetDefaultView(TargetSheetsViewData);
        var groupDescription = new PropertyGroupDescription(TELBEZOLocale.Code_SheetID);
        dataView.GroupDescriptions.Clear();
        dataView.GroupDescriptions.Add(groupDescription);
      }
      else if (sSection == SearchSection.Search_SourceSheets)
      { 
        // This goes through the property setter, not the field. If the saved text differs, the
        // setter saves it and runs this refresh once more. On that inner pass the value already
        // matches, so the recursion stops.
        TxtSearchSheetsTextBoxSourceSheets = UserSettings.Default.SearchTextSourceSheets;
        SheetsHandler.Instance.SourceSheetsList = RevitService.CreateListOfSheetsToGiveToBaseData(TxtSearchSheetsTextBoxSourceSheets);
        RaisePropertyChanged("TxtSearchSheetsTextBoxSourceSheets");
        RaisePropertyChanged("SourceSheetsData");
      }
    }
    // Ends the MVVM function to start the data refresh and link process for the New Sheets  and Target Sheets  Lists whenever there is a change.

    // Starts the MVVM function to display the CreateNewSheetsDialogBox.
    public void CreateNewSheetsDialog(object obj)
    {
      try
      {
        var tasData = SheetsHandler.Instance.NewSheetTypesData;
        var tasoData = JsonConvert.SerializeObject(tasData);
        UserSettings.Default.SelectedSheetsNewSheets = tasoData;
        // The new sheet selections are saved before the dialog opens, and the dialog gets its own
        // copy of NewSheetTypes through ToList.
        Properties.Settings.Default.Save();

        RevitService.NewSheetTypes = this.NewSheetTypes.ToList();

        // If the argument is not a MainWindow, the dialog opens with no owner.
        var mw = obj as MainWindow;
        var cntsw = new Views.CreateNewSheetsWindow
        {
          Owner = mw
        };
        cntsw.ShowDialog();
      }
      catch (Exception e)
      {
        // Any failure while preparing or showing the dialog is reported to the user, not rethrown.
        ExceptionHandler.Show(e, TELBEZOLocale.Misc_Error_CreatingNewSheetType, WindowHandle);
      }
    }

    // Ends the MVVM function to display the CreateNewSheetsDialogBox.

    // Starts the MVVM function to check the New Sheet for duplicates before starting the duplicate event.
    public void CheckForDuplicatesAndStartEvent(object obj)
    {
      if (CheckIfEmpty())
        return;

      // If the same unplaced view was picked twice, the run stops here after showing the message.
      // Nothing is renamed, duplicated or created, and selections are kept so the user can correct
      // them.
      if (CheckForAnyDynamidViewPorts())
      {
        MessageBox.Show(TELBEZOLocale.Misc_Error_Empty_Fields_In_Event);
        return;
      }
      else
      {
           // Renaming views on empty target sheets runs before duplication and sheet creation, so
           // those later steps see the renamed views.
           if (SheetsHandler.Instance.IsAnyTargetSheetsInLoadConfigPanel(PageType.Page_TargetSheets))
        {
          var elementData = SheetsHandler.Instance.TargetSheetViewTypesData;
          RevitService.RenameViewsInEmptyTargetSheets(elementData, this.PageTypeSection);
        }
      }


      // Duplication needs both a duplicate list and a source sheet. Without a source sheet the
      // duplicate rows are kept for a later run.
      if (DuplicateSheetTypes != null && SelectedSourceSheetType != null)
      {
        if(DuplicateSheetTypes.Count > 0)
        {
          RevitService.DuplicateSheets(DuplicateSheetTypes, SelectedSourceSheetType);
        }
        // The duplicate list is replaced with an empty one after every run that has a source
        // sheet, even when it held no rows. Setting it through the property notifies the bound
        // grid.
        DuplicateSheetTypes = new ObservableCollection<DuplicateSheetType>();
      }


      if (NewSheetTypes != null)
      {
        if (NewSheetTypes.Count > 0)
        {
          int r = 0;
          foreach (var item in NewSheetTypes)
          {
            // On the target sheets page, an item is created only when a source sheet is chosen. On
            // the load configuration page it is created with no source. On any other page, no new
            // sheet is created.
            if (this.PageTypeSection == PageType.Page_TargetSheets && SelectedSourceSheetType != null)
            {
              RevitService.CreateNewSheet(item, item.NewViewTypes, SelectedSourceSheetType, PageType.Page_NewSheets);
              r++;
            }
            else if (this.PageTypeSection == PageType.Page_LoadConfiguration)
            {
              RevitService.CreateNewSheet(item, item.NewViewTypes, null, PageType.Page_LoadConfiguration);
              r++;
            }
          }
        }
      }


      // After a run, selections and the saved selection settings are always cleared. Passing false
      // keeps the search texts the user typed.
      this.ResetDynamidViewPorts(false);
    }
    // Ends the MVVM function to check the New Sheet for duplicates before starting the duplicate event.

    // Starts the MVVM function to reset the source sheet selection and the alignment dropdowns.
    public void ResetSourceData()
    {
      this.SelectedSourceSheetType = null;
      this.RaisePropertyChanged("SelectedSourceSheetType");
      UserSettings.Default.LoadConfigFileName = "";
      UserSettings.Default.SelectedSourceSheetID = "";
      Properties.Settings.Default.Save();

      RevitService.SourceViewDropdownDataTargetSheets = new List<SheetViewType>();
      RevitService.SourceViewDropdownDataLoadConfig = new List<SheetViewType>();

      // Each alignment list is left with a single "no data loaded" entry, which the selection is
      // then set to match.
      this.HAlignmentDataLoadConfig.Clear();
      this.HAlignmentDataLoadConfig.Add(TELBEZOLocale.Misc_Error_No_Data_Loaded);

      this.HAlignmentDataSourceSheets.Clear();
      this.HAlignmentDataSourceSheets.Add(TELBEZOLocale.Misc_Error_No_Data_Loaded);

      this.VAlignmentDataLoadConfig.Clear();
      this.VAlignmentDataLoadConfig.Add(TELBEZOLocale.Misc_Error_No_Data_Loaded);

      this.VAlignmentDataSourceSheets.Clear();
      this.VAlignmentDataSourceSheets.Add(TELBEZOLocale.Misc_Error_No_Data_Loaded);

      this.HAlignmentSelectedLoadConfig = TELBEZOLocale.Misc_Error_No_Data_Loaded;
      this.VAlignmentSelectedLoadConfig = TELBEZOLocale.Misc_Error_No_Data_Loaded;

      this.HAlignmentSelectedSourceSheets = TELBEZOLocale.Misc_Error_No_Data_Loaded;
      this.VAlignmentSelectedSourceSheets = TELBEZOLocale.Misc_Error_No_Data_Loaded;

      this.TxtLoadConfigFileName = "";

      this.RaisePropertyChanged(this.TxtLoadConfigFileName);
      this.RaisePropertyChanged("HAlignmentSelectedLoadConfig");
      this.RaisePropertyChanged("VAlignmentSelectedLoadConfig");
      this.RaisePropertyChanged("HAlignmentSelectedSourceSheets");
      this.RaisePropertyChanged("VAlignmentSelectedSourceSheets");
    }
    // Ends the MVVM function to reset the source sheet selection and the alignment dropdowns.
    

    // Starts the MVVM function to reset the dynamid ViewPorts to it's original settings.
    public void ResetDynamidViewPorts(bool resetAll)
    {
        // Each list is checked for null on its own, so a reset works even if only one list was
        // ever loaded.
        if (SheetsHandler.Instance.NewSheetsList != null)
        {
          foreach (SheetType item in SheetsHandler.Instance.NewSheetsList)
          {
            item.IsSelected = false;
            item.BgColor = Brushes.White;
          }
          if (SheetsHandler.Instance.SheetsListViewNewSheets != null && SheetsHandler.Instance.SheetsListViewNewSheets.Items != null)
            SheetsHandler.Instance.SheetsListViewNewSheets.Items.Refresh();
        }

        if (SheetsHandler.Instance.TargetSheetsList != null)
        {
          foreach (SheetType item in SheetsHandler.Instance.TargetSheetsList)
          {
            item.IsSelected = false;
            item.BgColor = Brushes.White;
          }

          if (SheetsHandler.Instance.SheetsListViewTargetSheets != null && SheetsHandler.Instance.SheetsListViewTargetSheets.Items != null)
            SheetsHandler.Instance.SheetsListViewTargetSheets.Items.Refresh();
        }

      if (resetAll)
      {
        // Setting these through their properties runs a refresh for every changed search box
        // before the settings are blanked.
        this.TxtSearchSheetsTextBoxSourceSheets = "";
        this.TxtSearchSheetViewsTextBoxTargetSheets = "";
        this.TxtSearchSheetsTextBoxNewSheets = "";
        this.TxtSearchSheetsTextBoxTargetSheets = "";

        this.RaisePropertyChanged("TxtSearchSheetsTextBoxTargetSheets");
        this.RaisePropertyChanged("TxtSearchSheetsTextBoxNewSheets");
        this.RaisePropertyChanged("TxtSearchSheetsTextBoxSourceSheets");
        this.RaisePropertyChanged("TxtSearchSheetViewsTextBoxTargetSheets");

        UserSettings.Default.SearchTextNewSheets = "";
        UserSettings.Default.SearchTextTargetSheets = "";
        UserSettings.Default.SearchTextTargetSheetViews = "";
        UserSettings.Default.SearchTextSourceSheets = "";
      }

      // The saved selections are always cleared, whether or not resetAll is set, so the next
      // restore starts empty.
      UserSettings.Default.SelectedSheetsTargetSheets = "";
      UserSettings.Default.SelectedSheetViewsTargetSheets = "";
      UserSettings.Default.SelectedSheetsNewSheets = "";
      Properties.Settings.Default.Save();

      // New list instances replace the old ones, so any code still holding an old list keeps its
      // stale contents.
      SheetsHandler.Instance.NewSheetViewTypesData = new List<SheetViewType>();
      SheetsHandler.Instance.TargetSheetTypesData = new List<SheetType>();
      SheetsHandler.Instance.TargetSheetViewTypesData = new List<SheetViewType>();
      SheetsHandler.Instance.FilteredTargetSheetViews = new List<SheetViewType>();
      SheetsHandler.Instance.NewSheetTypesData = new List<SheetType>();

      this.NewSheetTypes.Clear();

      this.RaisePropertyChanged("TargetSheetsData");
      this.RaisePropertyChanged("TargetSheetsViewData");
      this.RaisePropertyChanged("NewSheetsData");

      // The view dropdown data and unplaced views are read again from the model after the reset.
      this.SetSourceViewDropdownData();
    }
    // Ends the MVVM function to reset the dynamid ViewPorts to it's original settings.

    // Starts the MVVM function to check if the event data is empty.
    public bool CheckIfEmpty()
    {
      return false;
    }
    // Ends the MVVM function to check if the event data is empty.
    
    // Starts the MVVM function to check for event data and to store the current selections in the settings.
    public bool CheckForEmptyEventData()
    {
      // Despite the name, true means there is work to do: a target sheet is loaded or at least one
      // duplicate row exists. The method also saves all current selections as a side effect.
      bool empty = false;

      if(SheetsHandler.Instance.IsAnyTargetSheetsInLoadConfigPanel(PageType.Page_TargetSheets))
      {
        empty = true;
      }

      if (DuplicateSheetTypes != null)
      {
        if(DuplicateSheetTypes.Count > 0)
        {
          empty = true;
        }
      }

      SaveNewSheetTypesToSettings();

      var tasData = SheetsHandler.Instance.GetSelectedSheetViewTypes(PageType.Page_TargetSheets);
      // If no selected views come back, the previously saved view selection is left in settings
      // unchanged.
      if (tasData != null)
      {
        var tasoData = JsonConvert.SerializeObject(tasData);
        UserSettings.Default.SelectedSheetViewsTargetSheets = tasoData;
      }
      Properties.Settings.Default.Save();

      return empty;
    }
    // Ends the MVVM function to check for event data and to store the current selections in the settings.

    // Starts the MVVM events that ask the window to close, hide or show itself.
    public event Action RequestClose;
    public event Action RequestHide;
    public event Action RequestShow;

    public virtual void Close()
    {
      if (RequestClose != null)
      {
        RequestClose.Invoke();
      }
    }

    public virtual void HideWindow()
    {
      if (RequestHide != null)
      {
        RequestHide.Invoke();
      }
    }

    public virtual void ShowWindow()
    {
      if (RequestShow != null)
      {
        RequestShow.Invoke();
      }
    }
    // Ends the MVVM events that ask the window to close, hide or show itself.

    // Starts the MVVM function to select all the views of the page in the base data class.
    public void SelectAllSheetViews(PageType _pageType)
    {
      SheetsHandler.Instance.SelectAllSheetViews(_pageType);
      if (_pageType == PageType.Page_TargetSheets)
      {
        RaisePropertyChanged("TargetSheetsViewData");
      }
    }
    // Ends the MVVM function to select all the views of the page in the base data class.

    // Starts the MVVM function to deselect all the views of the page in the base data class.
    public void DeselectAllSheetViews(PageType _pageType)
    {
      SheetsHandler.Instance.DeselectAllSheetViews(_pageType);
      if (_pageType == PageType.Page_TargetSheets)
      {
        RaisePropertyChanged("TargetSheetsViewData");
      }
    }
    // Ends the MVVM function to deselect all the views of the page in the base data class.

    // Starts the MVVM function to populate dropdowns for horizontal and vertical alignments on the source sheet and the view ports on the load config page.
    private void PopulateAlignmentDropdownBoxes(PageType _pageType)
    {
      if (_pageType == PageType.Page_LoadConfiguration)
      {
        // Only the placeholder entry is added, so a reset list shows "no data loaded" until it is
        // filled with real alignments.
        HAlignmentDataLoadConfig.Add(TELBEZOLocale.Misc_Error_No_Data_Loaded);
        VAlignmentDataLoadConfig.Add(TELBEZOLocale.Misc_Error_No_Data_Loaded);
      }
      else if (_pageType == PageType.Page_SourceSheets)
      {
        HAlignmentDataSourceSheets.Add(TELBEZOLocale.Misc_Error_No_Data_Loaded);
        VAlignmentDataSourceSheets.Add(TELBEZOLocale.Misc_Error_No_Data_Loaded);
      }
    }
    // Ends the MVVM function to populate dropdowns for horizontal and vertical alignments on the source sheet and the view ports on the load config page.
    

    // Starts the MVVM function to clear and populate the dropdowns for horizontal alignments on the source sheet and the view ports on the load config page.
    public void ResetPopulateAlignmentDropdownBoxes(PageType _pageType)
    {
      if (_pageType == PageType.Page_LoadConfiguration)
      {
        HAlignmentDataLoadConfig.Clear();
        // The horizontal options are always Left, Center and Right, in that order, and any
        // previous entries are removed first.
        HAlignmentDataLoadConfig.Add(TELBEZOLocale.Align_Left);
        HAlignmentDataLoadConfig.Add(TELBEZOLocale.Align_Center);
        HAlignmentDataLoadConfig.Add(TELBEZOLocale.Align_Right);
      }
      else if (_pageType == PageType.Page_SourceSheets)
      {
        HAlignmentDataSourceSheets.Clear();
        HAlignmentDataSourceSheets.Add(TELBEZOLocale.Align_Left);
        HAlignmentDataSourceSheets.Add(TELBEZOLocale.Align_Center);
        HAlignmentDataSourceSheets.Add(TELBEZOLocale.Align_Right);
      }
    }
    // Ends the MVVM function to clear and populate the dropdowns for horizontal alignments on the source sheet and the view ports on the load config page.
    
    // Starts the MVVM function to clear and populate the dropdowns for vertical alignments on the source sheet and the view ports on the load config page.
    public void SetAlignmentDropdownBoxesDefaultText(bool includeKeepConfig, PageType _pageType)
    {
      if (_pageType == PageType.Page_LoadConfiguration)
      {
        VAlignmentDataLoadConfig.Clear();
        VAlignmentDataLoadConfig.Add(TELBEZOLocale.Align_Top);
        VAlignmentDataLoadConfig.Add(TELBEZOLocale.Align_Middle);
        VAlignmentDataLoadConfig.Add(TELBEZOLocale.Align_Bottom);
        // "Keep configuration" is added as a fourth vertical option only when asked for.
        if (includeKeepConfig)
        {
          VAlignmentDataLoadConfig.Add(TELBEZOLocale.Align_Keep_Config);
        }
      }
      else if (_pageType == PageType.Page_SourceSheets)
      {
        VAlignmentDataSourceSheets.Clear();
        VAlignmentDataSourceSheets.Add(TELBEZOLocale.Align_Top);
        VAlignmentDataSourceSheets.Add(TELBEZOLocale.Align_Middle);
        VAlignmentDataSourceSheets.Add(TELBEZOLocale.Align_Bottom);
        if (includeKeepConfig)
        {
          VAlignmentDataSourceSheets.Add(TELBEZOLocale.Align_Keep_Config);
        }
      }
    }
    // Ends the MVVM function to clear and populate the dropdowns for vertical alignments on the source sheet and the view ports on the load config page.

    // Starts the MVVM function to reset the dropdowns for horizontal and vertical alignments on the source sheet and the view ports on the load config page.
    public void ResetAlignmentDropdownBoxes(PageType _pageType)
    {
      // Clearing is followed by the placeholder in PopulateAlignmentDropdownBoxes. For other page
      // types, nothing is cleared and nothing is added.
      if(_pageType == PageType.Page_LoadConfiguration)
      {
        HAlignmentDataLoadConfig.Clear();
        VAlignmentDataLoadConfig.Clear();

        HAlignmentSelectedLoadConfig = TELBEZOLocale.Misc_Error_No_Data_Loaded;
        VAlignmentSelectedLoadConfig = TELBEZOLocale.Misc_Error_No_Data_Loaded;

      }
      else if (_pageType == PageType.Page_SourceSheets)
      {
        HAlignmentDataSourceSheets.Clear();
        VAlignmentDataSourceSheets.Clear();

        HAlignmentSelectedSourceSheets = TELBEZOLocale.Misc_Error_No_Data_Loaded;
        VAlignmentSelectedSourceSheets = TELBEZOLocale.Misc_Error_No_Data_Loaded;
      }
      PopulateAlignmentDropdownBoxes(_pageType);
    }
    // Ends the MVVM function to reset the dropdowns for horizontal and vertical alignments on the source sheet and the view ports on the load config page.

    // Starts the MVVM getter and settings to configure the HAlignmentDataLoadConfig required event behaviour.
    public ObservableCollection<string> HAlignmentDataLoadConfig
    {
      get => _hAlignmentDataLoadConfig;
      set
      {
        _hAlignmentDataLoadConfig = value;
        RaisePropertyChanged("HAlignmentDataLoadConfig");
      }
    }
    // Ends the MVVM getter and settings to configure the HAlignmentDataLoadConfig required event behaviour.
    
    // Starts the MVVM getter and settings to configure the HAlignmentSelectedLoadConfig required event behaviour.
    public string HAlignmentSelectedLoadConfig
    {
      get => _hAlignmentSelectedLoadConfig;
      set
      {
        _hAlignmentSelectedLoadConfig = value;
        RaisePropertyChanged("HAlignmentSelectedLoadConfig");
      }
    }
    // Ends the MVVM getter and settings to configure the HAlignmentSelectedLoadConfig required event behaviour.
    
    // Starts the MVVM getter and settings to configure the VAlignmentDataLoadConfig required event behaviour.
    public ObservableCollection<string> VAlignmentDataLoadConfig
    {
      get => _vAlignmentDataLoadConfig;
      set
      {
        _vAlignmentDataLoadConfig = value;
        RaisePropertyChanged("VAlignmentDataLoadConfig");
      }
    }
    // Ends the MVVM getter and settings to configure the VAlignmentDataLoadConfig required event behaviour.
    
    // Starts the MVVM getter and settings to configure the VAlignmentSelectedLoadConfig required event behaviour.
    public string VAlignmentSelectedLoadConfig
    {
      get => _vAlignmentSelectedLoadConfig;
      set
      {
        _vAlignmentSelectedLoadConfig = value;
        RaisePropertyChanged("VAlignmentSelectedLoadConfig");
      }
    }
    // Ends the MVVM getter and settings to configure the VAlignmentSelectedLoadConfig required event behaviour.
    
    // Starts the MVVM getter and settings to configure the HAlignmentDataSourceSheets required event behaviour.
    public ObservableCollection<string> HAlignmentDataSourceSheets
    {
      get => _hAlignmentDataSourceSheets;
      set
      {
        _hAlignmentDataSourceSheets = value;
        RaisePropertyChanged("HAlignmentDataSourceSheets");
      }
    }
    // Ends the MVVM getter and settings to configure the HAlignmentDataSourceSheets required event behaviour.
    
    // Starts the MVVM getter and settings to configure the HAlignmentSelectedSourceSheets required event behaviour.
    public string HAlignmentSelectedSourceSheets
    {
      get => _hAlignmentSelectedSourceSheets;
      set
      {
        _hAlignmentSelectedSourceSheets = value;
        RaisePropertyChanged("HAlignmentSelectedSourceSheets");
      }
    }
    // Ends the MVVM getter and settings to configure the HAlignmentSelectedSourceSheets required event behaviour.
    
    // Starts the MVVM getter and settings to configure the VAlignmentDataSourceSheets required event behaviour.
    public ObservableCollection<string> VAlignmentDataSourceSheets
    {
      get => _vAlignmentDataSourceSheets;
      set
      {
        _vAlignmentDataSourceSheets = value;
        RaisePropertyChanged("VAlignmentDataSourceSheets");
      }
    }
    // Ends the MVVM getter and settings to configure the VAlignmentDataSourceSheets required event behaviour.
    
    // Starts the MVVM getter and settings to configure the VAlignmentSelectedSourceSheets required event behaviour.
    public string VAlignmentSelectedSourceSheets
    {
      get => _vAlignmentSelectedSourceSheets;
      set
      {
        _vAlignmentSelectedSourceSheets = value;
        RaisePropertyChanged("VAlignmentSelectedSourceSheets");
      }
    }
    // Ends the MVVM getter and settings to configure the VAlignmentSelectedSourceSheets required event behaviour.
    
    // Starts the MVVM getter and settings to configure the TxtLoadConfigFileName required event behaviour.
    public string TxtLoadConfigFileName
    {
      get => _txtLoadConfigFileName;
      set
      {
        // The change notification is raised only when the value really changes.
        if (_txtLoadConfigFileName != value)
        {
          _txtLoadConfigFileName = value;
          RaisePropertyChanged("TxtLoadConfigFileName");
        }
      }
    }
    // Ends the MVVM getter and settings to configure the TxtLoadConfigFileName required event behaviour.


    // Starts the MVVM getter and settings to configure the TxtSearchSheetsTextBoxNewSheets required event behaviour.
    public string TxtSearchSheetsTextBoxNewSheets
    {
      get => _txtSearchSheetsTextBoxNewSheets;
      set
      {
        // The setter acts only on a real change. It saves the text first, then refreshes the list,
        // which reads the saved text back.
        if (_txtSearchSheetsTextBoxNewSheets != value)
        {
          _txtSearchSheetsTextBoxNewSheets = value;
          this.StartKeywordsSearch(value, SearchSection.Search_NewSheets);
          this.RefreshNewSheetsData(SearchSection.Search_NewSheets);
        }
      }
    }
    // Ends the MVVM getter and settings to configure the TxtSearchSheetsTextBoxNewSheets required event behaviour.

    // Starts the MVVM function to get the list of New Sheets  to display from the base data class.
    public List<SheetType> NewSheetsData
    {
      get => SheetsHandler.Instance.NewSheetsList;
    }
    // Ends the MVVM function to get the list of New Sheets  to display from the base data class.

    // Starts the MVVM function to add the New Sheet to the base data class.
    public void AddToNewSheets(SheetType x, PageType _pageType)
    {
      // The handler is updated first, then the row is marked and colored. After that, target
      // sheets load their views, and new sheets get a NewSheetType entry built against the current
      // source.
      SheetsHandler.Instance.AddToNewSheets(x, _pageType);
      x.IsSelected = true;
      x.BgColor = Brushes.BlanchedAlmond;

      if (_pageType == PageType.Page_TargetSheets)
      {
        NewSheetTypeToTargetSheets(x, _pageType);
        RaisePropertyChanged("TargetSheetsData");
        RaisePropertyChanged("TargetSheetsViewData");
      }
      else if (_pageType == PageType.Page_NewSheets)
      {
        UpdateNewSheetWithSelectedSourcesheet(x);
        RaisePropertyChanged("NewSheetsData");
      }
    }
    // Ends the MVVM function to add the New Sheet to the base data class.

    // Starts the MVVM function to select the New Sheets listed in the loaded configuration data.
    public void SelectNewSheetsFromConfiguration()
    {
      var configSheetIDs = new List<string>();
      // The first column of each row is read as a sheet ID. A table with no columns or no rows
      // selects nothing.
      if (RevitService.LoadConfigDataTable != null && RevitService.LoadConfigDataTable.Columns.Count > 0 && RevitService.LoadConfigDataTable.Rows.Count > 0)
      {
        foreach (DataRow row in RevitService.LoadConfigDataTable.Rows)
        {
          string sheetID = row[0].ToString();
          configSheetIDs.Add(sheetID);
        }
      }

      if (NewSheetsData != null && NewSheetsData.Count > 0)
      {
        foreach (SheetType sheet in NewSheetsData)
        {
          foreach (string sheetID in configSheetIDs)
          {
            if (sheet.SheetID == sheetID)
            {
              // A sheet is added once for every matching ID in the table, so a repeated ID in the
              // configuration adds it more than once.
              SheetsHandler.Instance.AddToNewSheets(sheet, PageType.Page_NewSheets);
              sheet.IsSelected = true;
              sheet.BgColor = Brushes.BlanchedAlmond;
              UpdateNewSheetWithSelectedSourcesheet(sheet);
            }
          }
        }
        // This is raised only when the new sheets list has items.
        RaisePropertyChanged("NewSheetsData");
      }
    }
    // Ends the MVVM function to select the New Sheets listed in the loaded configuration data.
    

    // Starts the MVVM function to remove the New Sheet from the base data class.
    public void RemoveFromNewSheets(SheetType x, PageType _pageType)
    {
      // This mirrors AddToNewSheets: it clears the mark and color, then removes the sheet's views
      // or its NewSheetType entry.
      SheetsHandler.Instance.RemoveFromNewSheets(x, _pageType);
      x.IsSelected = false;
      x.BgColor = Brushes.White;

      if (_pageType == PageType.Page_TargetSheets)
      {
        RemoveNewSheetTypeToTargetSheet(x, _pageType);
        RaisePropertyChanged("TargetSheetsData");
        RaisePropertyChanged("TargetSheetsViewData");
      }
      else if (_pageType == PageType.Page_NewSheets)
      {
        RemoveFromNewSheetTypes(x);
        RaisePropertyChanged("NewSheetsData");
      }
      

    }
    // Ends the MVVM function to remove the New Sheet from the base data class.
    
    // Starts the MVVM function to add the New View Port to the base data class.
    public void AddNewViewportType(SheetViewType x, PageType _pageType)
    {
      // The view is marked and colored after the handler records it, but only the target sheets
      // page raises a refresh.
      SheetsHandler.Instance.AddNewViewportType(x, _pageType);
      x.IsSelected = true;
      x.BgColor = Brushes.BlanchedAlmond;

      if(_pageType == PageType.Page_TargetSheets)
      {
        RaisePropertyChanged("TargetSheetsViewData");
      }
    }
    // Ends the MVVM function to add the New View Port to the base data class.
    
    // Starts the MVVM function to remove the New View Port from the base data class.
    public void RemoveNewViewportType(SheetViewType x, PageType _pageType)
    {
      SheetsHandler.Instance.RemoveNewViewportType(x, _pageType);
      x.IsSelected = false;
      x.BgColor = Brushes.White;

      if (_pageType == PageType.Page_TargetSheets)
      {
        RaisePropertyChanged("TargetSheetsViewData");
      }
    }
    // Ends the MVVM function to remove the New View Port from the base data class.
    
    // Starts the MVVM getter and settings to configure the TxtSearchSheetsTextBoxTargetSheets required event behaviour.
    public string TxtSearchSheetsTextBoxTargetSheets
    {
      get => _txtSearchSheetsTextBoxTargetSheets;
      set
      {
        if (_txtSearchSheetsTextBoxTargetSheets != value)
        {
          _txtSearchSheetsTextBoxTargetSheets = value;
          this.StartKeywordsSearch(value, SearchSection.Search_TargetSheets);
          this.RefreshNewSheetsData(SearchSection.Search_TargetSheets);
        }
      }
    }
    // Ends the MVVM getter and settings to configure the TxtSearchSheetsTextBoxTargetSheets required event behaviour.
    
    // Starts the MVVM function to get the list of Existing Sheets  to display from the base data class.
    public List<SheetType> TargetSheetsData
    {
      get => SheetsHandler.Instance.TargetSheetsList;
    }
    // Ends the MVVM function to get the list of Existing Sheets  to display from the base data class.
    
    // Starts the MVVM getter and settings to configure the MySelectedTarget required event behaviour to ensure dynamic UI updates.
    public SheetType MySelectedTarget
    {
      get => _mySelectedTarget;
      set
      {
        // Null is ignored, so when the list selection is cleared the last chosen sheet stays as it
        // was.
        if (value == null) return;
        _mySelectedTarget = value;

        // Choosing a row toggles it. An already selected sheet is removed together with its views,
        // and an unselected one is added along with the views read from the model.
        if (value.IsSelected)
        {
          SheetsHandler.Instance.RemoveFromNewSheets(value, PageType.Page_TargetSheets);
          value.IsSelected = false;
          RemoveNewSheetTypeToTargetSheet(value, PageType.Page_TargetSheets);
        }
        else
        {
          _mySelectedTarget = value;
          SheetsHandler.Instance.AddToNewSheets(value, PageType.Page_TargetSheets);
          value.IsSelected = true;
          NewSheetTypeToTargetSheets(value, PageType.Page_TargetSheets);
          
        }

        RaisePropertyChanged("TargetSheetsData");
        RaisePropertyChanged("TargetSheetsViewData");
      }
    }
    // Ends the MVVM getter and settings to configure the MySelectedTarget required event behaviour to ensure dynamic UI updates.
    
    // Starts the MVVM getter and settings to configure the TxtSearchSheetViewsTextBoxTargetSheets required event behaviour.
    public string TxtSearchSheetViewsTextBoxTargetSheets
    {
      get => _txtSearchSheetViewsTextBoxTargetSheets;
      set
      {
        if (_txtSearchSheetViewsTextBoxTargetSheets != value)
        {
          _txtSearchSheetViewsTextBoxTargetSheets = value;
          this.StartKeywordsSearch(value, SearchSection.Search_TargetSheetViews);
          this.RefreshNewSheetsData(SearchSection.Search_TargetSheetViews);
        }
      }
    }
    // Ends the MVVM getter and settings to configure the TxtSearchSheetViewsTextBoxTargetSheets required event behaviour.
    
    // Starts the MVVM function to get the list of New/Existing Views  to display from the base data class.
    public List<SheetViewType> TargetSheetsViewData
    {
      get
      {
        // The filtered view list is shown only while the view search text is non-empty. Null or
        // empty text shows the full list of added views.
        if (TxtSearchSheetViewsTextBoxTargetSheets != null)
        {
          if(TxtSearchSheetViewsTextBoxTargetSheets.Length > 0)
          {
            return SheetsHandler.Instance.FilteredTargetSheetViews;
          }
        }
        return SheetsHandler.Instance.NewSheetViewTypesData;
      }
    }
    // Ends the MVVM function to get the list of New/Existing Views  to display from the base data class.
    
    // Starts the MVVM getter and settings to configure the MySelectedTargetSheetViews required event behaviour to ensure dynamic UI updates.
    public SheetViewType MySelectedTargetSheetViews
    {
      get => _mySelectedTargetSheetViews;
      set
      {
        if (value == null) return;
        _mySelectedTargetSheetViews = value;    

        // This toggles the same way for views: choosing a selected view removes it, and choosing
        // an unselected one adds it.
        if (value.IsSelected)
        {
          SheetsHandler.Instance.RemoveNewViewportType(value, PageType.Page_TargetSheets);
          value.IsSelected = false;
        }
        else
        {
          SheetsHandler.Instance.AddNewViewportType(value, PageType.Page_TargetSheets);
          value.IsSelected = true;
        }
        RaisePropertyChanged("TargetSheetsViewData");
      }
    }
    // Ends the MVVM getter and settings to configure the MySelectedTargetSheetViews required event behaviour to ensure dynamic UI updates.
    
    // Starts the MVVM getter and settings to configure the TxtSearchSheetsTextBoxSourceSheets required event behaviour.
    public string TxtSearchSheetsTextBoxSourceSheets
    {
      get => _txtSearchSheetsTextBoxSourceSheets;
      set
      {
        if (_txtSearchSheetsTextBoxSourceSheets != value)
        {
          _txtSearchSheetsTextBoxSourceSheets = value;
          this.StartKeywordsSearch(value, SearchSection.Search_SourceSheets);
          this.RefreshNewSheetsData(SearchSection.Search_SourceSheets);
        }
      }
    }
    // Ends the MVVM getter and settings to configure the TxtSearchSheetsTextBoxSourceSheets required event behaviour.
    
    // Starts the MVVM function to get the list of Source Sheets  to display from the base data class.
    public List<SheetType> SourceSheetsData
    {
      get => SheetsHandler.Instance.SourceSheetsList;
    }
    // Ends the MVVM function to get the list of Source Sheets  to display from the base data class.
    
    // Starts the MVVM getter and settings to configure the SelectedSourceSheetType required event behaviour to ensure dynamic UI updates.
    public SheetType SelectedSourceSheetType
    {
      get => _selectedSourceSheetType;
      set
      {
        _selectedSourceSheetType = value;
        // The field is set before the null check. Null clears the selection, but it is neither
        // saved to settings nor followed by a rebuild.
        if (value == null) return;
        UserSettings.Default.SelectedSourceSheetID = _selectedSourceSheetType.SheetID;
        Properties.Settings.Default.Save();

        // Passing null rebuilds the viewport rows of every existing new sheet entry for the newly
        // chosen source. No entry is added.
        UpdateNewSheetWithSelectedSourcesheet(null);
      }
    }
    // Ends the MVVM getter and settings to configure the SelectedSourceSheetType required event behaviour to ensure dynamic UI updates.
    
    // Starts the MVVM function to run throug the source sheet controls on the New sheets page and update all critical controls for new data.
    public void UpdateNewSheetWithSelectedSourcesheet(SheetType uNew)
    {
      if (uNew != null)
      {
        if (uNew != null)
        {
          var vtn = GetNewViewListFromSheetID(uNew.SheetID);

          _newSheetTypes.Add(new NewSheetType
          {
            NewViewTypes = vtn,
            SheetID = uNew.SheetID,
            SheetName = uNew.SheetName,
            ElementId = uNew.eID,
            SheetType = uNew
          });
        }
      }
      else
      {
        if (_newSheetTypes != null)
        {
          if (_newSheetTypes.Count > 0)
          {
            // The entries are copied, the field is cleared, and then it is refilled with a new
            // collection built from the copy. The same NewSheetType objects are reused, and only
            // their NewViewTypes are rebuilt against the current source. Because the field now
            // points to a new instance, the notification at the end is what rebinds the UI.
            var iTempItems = new ObservableCollection<NewSheetType>(_newSheetTypes);
            _newSheetTypes.Clear();
            int i = 1;
            foreach (var item in iTempItems)
            {
              var vtn = GetNewViewListFromSheetID(item.SheetID);
              item.NewViewTypes = vtn;

              i++;
            }
            _newSheetTypes = new ObservableCollection<NewSheetType>(iTempItems);
          }
        }
      }
      RaisePropertyChanged("NewSheetTypes");
    }
    // Ends the MVVM function to run throug the source sheet controls on the New sheets page and update all critical controls for new data.
    
    // Starts the MVVM function to check if any of the new sheet configurations have dynamic viewports.
    private bool CheckForAnyDynamidViewPorts()
    {
      bool hasDynamicVP = false;

      List<UnPlacedViewType> uvTypes = new List<UnPlacedViewType>();

      if (NewSheetTypes != null)
      {
        if (NewSheetTypes.Count > 0)
        {

          foreach (var item in NewSheetTypes)
          {
            if (item.NewViewTypes != null)
            {
              if (item.NewViewTypes.Count > 0)
              {
                foreach (var vtty in item.NewViewTypes)
                {
                  // If no sub view radio is checked, the row counts as "ViewSheet". Only rows
                  // whose checked radio is named "Existing" take part in the repeat check.
                  string selectedRadioName = "ViewSheet";
                  foreach (SubViewTypeUIViewModel subView in vtty.SubViewTypes)
                  {
                    if (subView.IsRadioChecked)
                    {
                      selectedRadioName = subView.Name;
                      break;
                    }
                  }


                  if (vtty.ExistingUplacedViews != null)
                  {
                    if (selectedRadioName == "Existing")
                    {
                      if (vtty.ExistingUplacedViews.Count > 0)
                      {
                        // Only the first entry of ExistingUplacedViews is read; any further
                        // entries are never compared.
                        UnPlacedViewType uvt = vtty.ExistingUplacedViews[0].SelectedUnPlacedView;
                         
                        // The placeholder types "Null" and "NO VIEWS" are left out, so leaving
                        // several rows on a placeholder never counts as a repeat.
                        if (uvt.Type != "Null" && uvt.Type != "NO VIEWS")
                        {
                          uvTypes.Add(uvt);
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      // Grouping by the item itself and skipping the first of each group leaves only the repeats,
      // so the result is true only when one unplaced view is picked more than once. For example,
      // picks [A, B, A] give groups A:[A, A] and B:[B], which leave [A], a count of 1, so the
      // result is true. Equality here is whatever UnPlacedViewType defines.
      var distinctItems = uvTypes.GroupBy(x => x).Select(g => g.Skip(1)).SelectMany(x => x);
      if (distinctItems != null)
      {
        if (distinctItems.Count() > 0)
        {
          hasDynamicVP = true;
        }
      }

      return hasDynamicVP;
    }
    // Ends the MVVM function to check if any of the new sheet configurations have dynamic viewports.
    

    // Starts the MVVM function to get a list of new viewports for the new sheet.
    private ObservableCollection<NewViewType> GetNewViewListFromSheetID(string ID)
    {
      // The view list comes from the chosen source sheet on the target sheets page, or from the
      // loaded configuration on the load configuration page. Otherwise it stays null and an empty
      // collection is returned.
      List<SheetViewType> vTs = null;

      if (this.PageTypeSection == PageType.Page_TargetSheets && SelectedSourceSheetType != null)
      {
        vTs = RevitService.ReadInTargetSheetView(SelectedSourceSheetType);
      }
      else if (this.PageTypeSection == PageType.Page_LoadConfiguration && RevitService.SourceViewDropdownDataLoadConfig != null)
      {
        vTs = RevitService.SourceViewDropdownDataLoadConfig;
      }

      ObservableCollection<NewViewType> vtn = new ObservableCollection<NewViewType>();
      if (vTs != null)
      {
        if (vTs.Count > 0)
        {
          for (int i = 0; i < vTs.Count; i++)
          {
            List<DuplicateSourceUIViewModel> dsu = new List<DuplicateSourceUIViewModel>();
            // Each viewport row gets exactly one duplicate-source entry and one
            // existing-unplaced-view entry, and later code reads index 0 of each.
            DuplicateSourceUIViewModel dd1 = new DuplicateSourceUIViewModel();
            dsu.Add(dd1);

            List<ExistingUplacedViewUIViewModel> eup = new List<ExistingUplacedViewUIViewModel>();
            ExistingUplacedViewUIViewModel euu = new ExistingUplacedViewUIViewModel();
            eup.Add(euu);

            List<KeepOriginal> ko = new List<KeepOriginal>();
            // On the load configuration page the type name comes from GetViewTypeName, not from
            // the ViewType enum text. Templates are looked up by that name.
            string vtyName = vTs[i].ViewType.ToString();
            if (this.PageTypeSection == PageType.Page_LoadConfiguration)
            {
              vtyName = vTs[i].GetViewTypeName();
            }

            var vtys = RevitService.GetViewTemplatesForEachViewType(vtyName);
            foreach (ViewTemplateType item in vtys)
            {
              dd1.ViewTemplateDuplicateSourceDataSource.Add(item);
            }

            // The template combo is enabled only when at least one template exists for the view
            // type.
            if (vtys.Count() > 0)
            {
              dd1.ComboEnabled = true;
            }
            else
            {
              dd1.ComboEnabled = false;
            }


            foreach (UnPlacedViewType item in _unPlacedViews)
            {
              euu.UnPlacedViewsDataSource.Add(item);
            }

            // When unplaced views exist, the first one is preselected, which is why repeats of it
            // can show up in the duplicate check.
            if (_unPlacedViews != null && _unPlacedViews.Count > 0)
            {
              euu.SelectedUnPlacedView = _unPlacedViews.First();
              euu.ComboEnabled = true;
            }
            else
            {
              euu.ComboEnabled = false;
            }

            // The suggested name is the sheet ID, then the locale separator, then a one-based
            // index. The third view of sheet "A101" ends in "3".
            string viewportSuggestedName = ID + TELBEZOLocale.View_Sheet_Ref_Port + (i + 1).ToString();
            var nvt = new NewViewType(TELBEZOLocale.Misc_New_View_Title + (i + 1).ToString() + TELBEZOLocale.Misc_New_View_of_Type + vtyName + TELBEZOLocale.Misc_New_View_Label, dsu, eup, ko, viewportSuggestedName, this.PageTypeSection, vTs[i].ViewType);

            vtn.Add(nvt);
          }
        }
      }
      return vtn;
    }
    // Ends the MVVM function to get a list of new viewports for the new sheet.

    // Starts the MVVM function to remove the new sheet from the child list.
    private void RemoveFromNewSheetTypes(SheetType x)
    {
      // If no entry matches, Remove is given null, finds nothing and leaves the collection
      // unchanged.
      var result = NewSheetTypes.Where(i => i.SheetID == x.SheetID).FirstOrDefault();
      NewSheetTypes.Remove(result);
      RaisePropertyChanged("NewSheetTypes");
    }
    // Ends the MVVM function to remove the new sheet from the child list.
    
    // Starts the MVVM getter and settings to configure the NewSheetTypes required event behaviour to ensure dynamic UI updates.
    public ObservableCollection<NewSheetType> NewSheetTypes
    {
      get => _newSheetTypes;
      set
      {
        _newSheetTypes = value;
        RaisePropertyChanged("NewSheetTypes");
      }
    }
    // Ends the MVVM getter and settings to configure the NewSheetTypes required event behaviour to ensure dynamic UI updates.
    
    // Starts the MVVM getter and settings to configure the DuplicateSheetTypes required event behaviour to ensure dynamic UI updates.
    public ObservableCollection<DuplicateSheetType> DuplicateSheetTypes
    {
      get => _duplicateSheetTypes;
      set
      {
        _duplicateSheetTypes = value;
        RaisePropertyChanged("DuplicateSheetTypes");
      }
    }
    // Ends the MVVM getter and settings to configure the DuplicateSheetTypes required event behaviour to ensure dynamic UI updates.
    
    // Starts the MVVM function to add the new sheet to the child list.
    public void AddNewDuplicateSheetTypes()
    {
      DuplicateSheetType newDuplicateSheetType = new DuplicateSheetType();
      // The new row is added to the existing collection, so it relies on DuplicateSheetTypes
      // having been set beforehand.
      _duplicateSheetTypes.Add(newDuplicateSheetType);
      RaisePropertyChanged("DuplicateSheetTypes");
    }
    // Ends the MVVM function to add the new sheet to the child list.
    
    // Starts the MVVM function to remove the New Sheet to the base data class.
    private void RemoveNewSheetTypeToTargetSheet(SheetType x, PageType _pageType)
    {
      // The sheet's views are read from the model again to find which entries to remove from the
      // handler.
      var udt = RevitService.ReadInTargetSheetView(x);
      SheetsHandler.Instance.RemoveNewSheetType(udt, _pageType);
   
      // The grouping is re-applied because the bound list may now be a different instance.
      // Clearing first stops groupings from piling up.
      var dataView = (CollectionView)CollectionViewSource.GetDefaultView(TargetSheetsViewData);
      var groupDescription = new PropertyGroupDescription(TELBEZOLocale.Code_SheetID);
      dataView.GroupDescriptions.Clear();
      dataView.GroupDescriptions.Add(groupDescription);
    }
    // Ends the MVVM function to remove the New Sheet to the base data class.

    // Starts the MVVM function to add the New Sheet to the base data class.
    private void NewSheetTypeToTargetSheets(SheetType x, PageType _pageType)
    {
      // The sheet's views are read from the model and merged into the handler's list for that
      // page.
      var udt = RevitService.ReadInTargetSheetView(x);
      SheetsHandler.Instance.UpdateNewSheetViewTypes(udt, _pageType);

      // This re-applies the grouping the same way as on removal, for the same reason.
      var dataView = (CollectionView)CollectionViewSource.GetDefaultView(TargetSheetsViewData);
      var groupDescription = new PropertyGroupDescription(TELBEZOLocale.Code_SheetID);
      dataView.GroupDescriptions.Clear();
      dataView.GroupDescriptions.Add(groupDescription);
    }
    // Ends the MVVM function to add the New Sheet to the base data class.
    
  }
}
