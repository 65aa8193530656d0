/*
 * Dialog that adds or edits one wildcard search for sheets or views in the active Revit document:
 * search text, description, case sensitivity, view type and discipline, revision-sequence options,
 * and a parameter filter stored as XML. Either constructor puts a WildcardSearch into
 * m_wildcardSearch, but the controls are filled only when the Shown event calls SetWildcard, so
 * the getters give meaningful values only after the form has been displayed. One
 * parameter-filtering control serves both modes, and two settings datasets, one for sheets and one
 * for views, hold each mode's filter while the radio-button handlers swap them in and out of the
 * control. Search runs the current criteria against the document and lists the matches. Save
 * validates and closes with OK, after which the caller reads the result through GetWildcardSearch
 * or the separate getters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Revit.TaskDialogTools;
using TELBEZO.Revit.UserControls;


namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class frmAddEditWildcardViewSearch : System.Windows.Forms.Form
    {
        #region Constructors

        /// <summary>
        /// Edits an existing WildcardSearch object: GetWildcardSearch later writes the form values
        /// back into this same instance. Both arguments must be non-null, or ArgumentNullException
        /// is thrown before any control is created.
        /// </summary>
        public frmAddEditWildcardViewSearch(WildcardSearch oWildcardSearch, RevitDocumentFunctions oRevitDocumentFunctions, bool AddingNewWildcardSearch, bool MoveToSearchTextOnOpening)
        {
            if (oRevitDocumentFunctions == null)
                throw new ArgumentNullException("oRevitDocumentFunctions");
            if (oWildcardSearch == null)
                throw new ArgumentNullException("oWildcardSearch");

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Read by the Shown handler, which focuses the description box and selects its text
            // when this is true.
            m_bMoveToSearchTextOnOpening = MoveToSearchTextOnOpening;

            // The four parameter lists are static, so the first instance to run this code fills
            // them and later instances reuse them. The null checks keep the entries from being
            // appended again each time the dialog opens. The values are BuiltInParameter codes
            // given as raw negative integers and passed unchanged to the filtering control's
            // Initialize calls.
            if (m_OptionalIncludedSheetParameterCategories == null)
            {
                m_OptionalIncludedSheetParameterCategories = new List<BuiltInParameter>();
                m_OptionalIncludedSheetParameterCategories.Add(BuiltInParameter.SHEET_NUMBER);
                m_OptionalIncludedSheetParameterCategories.Add(BuiltInParameter.SHEET_NAME);
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007406));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007408));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007405));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007412));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007415));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007414));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007418));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007417));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007416));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1005182));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007407));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1006602));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007404));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1005171));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1005170));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007402));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007411));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1006322));
                m_OptionalIncludedSheetParameterCategories.Add((BuiltInParameter)(-1007410));
            }
            // Parameters the filtering control is told to leave out in sheet mode. Every
            // sheet-mode Initialize call in this form passes this list together with the optional
            // sheet list above.
            if (m_ExcludedSheetParameterCategories == null)
            {
                m_ExcludedSheetParameterCategories = new List<BuiltInParameter>();
                m_ExcludedSheetParameterCategories.Add((BuiltInParameter)(-1005206));
                m_ExcludedSheetParameterCategories.Add((BuiltInParameter)(-1006601));
                m_ExcludedSheetParameterCategories.Add((BuiltInParameter)(-1005207));
                m_ExcludedSheetParameterCategories.Add((BuiltInParameter)(-1005201));
                m_ExcludedSheetParameterCategories.Add((BuiltInParameter)(-1150500));
            }
            // View-mode counterpart of the sheet lists. Some codes appear both here and in the
            // sheet exclusions, so the same parameter can be offered for views while it is hidden
            // for sheets.
            if (m_OptionalIncludedViewParameterCategories == null)
            {
                m_OptionalIncludedViewParameterCategories = new List<BuiltInParameter>();
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1011002));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005201));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005050));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1012102));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005122));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1012202));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005207));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005206));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005166));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1008206));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1008208));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005182));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1008207));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005000));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005110));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1008203));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005184));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1008211));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1006612));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1012103));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005153));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005335));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005120));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005171));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005170));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005124));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005254));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005150));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005113));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1008205));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1006609));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005002));
                m_OptionalIncludedViewParameterCategories.Add((BuiltInParameter)(-1005114));
            }
            // SHEET_NAME and SHEET_NUMBER, which are offered in sheet mode, are kept out of the
            // view parameter list.
            if (m_ExcludedViewParameterCategories == null)
            {
                m_ExcludedViewParameterCategories = new List<BuiltInParameter>();
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1133753));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1006602));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1006614));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1006613));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1007004));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1007003));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1006639));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1006636));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1005168));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1001573));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1150320));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1140061));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1114326));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1012113));
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1012201));
                m_ExcludedViewParameterCategories.Add(BuiltInParameter.SHEET_NAME);
                m_ExcludedViewParameterCategories.Add(BuiltInParameter.SHEET_NUMBER);
                m_ExcludedViewParameterCategories.Add((BuiltInParameter)(-1006601));
            }


            m_wildcardSearch = oWildcardSearch;
            // This constructor always uses the coordination-review format. The format decides
            // which view types SetWildcard lists and whether the Search in Sheets option stays
            // visible.
            m_CurrentFormat = ExportFormat.SheetSetsExportedForCoordinationReview;
            m_oRevitDocumentFunctions = oRevitDocumentFunctions;
            m_bAddingNewWildcardSearch = AddingNewWildcardSearch;
            if (AddingNewWildcardSearch)
            {
                this.Text = "Add Wildcard Search";
                // A new search with no stored filter gets a default filter dataset serialized to
                // XML. SetWildcard then takes its branch that loads the filter from XML instead of
                // building one from the control.
                if (string.IsNullOrWhiteSpace(m_wildcardSearch.wildcardParameterFilterSettings))
                {
                    ParameterFilteringSettingsForProjectsDS oDS = new ParameterFilteringSettingsForProjectsDS();
                    oDS.Initialize();
                    m_wildcardSearch.wildcardParameterFilterSettings = oDS.SaveToXMLString();
                }
            }
            else
            {
                this.Text = "Edit Wildcard Search";
            }
        }

        /// <summary>
        /// Builds a fresh WildcardSearch for the given export format from separate values.
        /// SearchForSheets and CaseSensitiveSearch keep the WildcardSearch defaults when they carry
        /// no value, while ViewType and ViewDiscipline are copied even when null. Only the document
        /// functions argument is checked for null.
        /// </summary>
        public frmAddEditWildcardViewSearch(ExportFormat CurrentFormat, RevitDocumentFunctions oRevitDocumentFunctions,
            bool AddingNewWildcardSearch, string SearchText, Nullable<bool> SearchForSheets,
            Nullable<int> ViewType, Nullable<int> ViewDiscipline, Nullable<bool> CaseSensitiveSearch, string Description,
            bool WildcardFilterByRevisionSequences, string WildcardRevisionCustomSequences, bool WildcardRevisionHighestIssued, bool WildcardRevisionHighestDefined, string WildcardFilterByParameters_Searching)
        {
            if (oRevitDocumentFunctions == null)
                throw new ArgumentNullException("oRevitDocumentFunctions");

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            DialogResult = DialogResult.Cancel;
            m_CurrentFormat = CurrentFormat;
            m_oRevitDocumentFunctions = oRevitDocumentFunctions;
            m_bAddingNewWildcardSearch = AddingNewWildcardSearch;
            if (AddingNewWildcardSearch)
            {
                this.Text = string.Format("Add Wildcard Search for {0} Firms ", ExportFormatUtils.GetDisplayName(m_CurrentFormat));
            }
            else
            {
                this.Text = string.Format("Edit Wildcard Search for {0} Firms ", ExportFormatUtils.GetDisplayName(m_CurrentFormat));
            }

            // The new object is owned by this form, so GetWildcardSearch returns an instance the
            // caller has not seen before.
            m_wildcardSearch = new WildcardSearch();
            m_wildcardSearch.SearchText = SearchText;
            if (SearchForSheets.HasValue)
                m_wildcardSearch.SearchForSheets = SearchForSheets.Value;
            m_wildcardSearch.ViewType = ViewType;
            m_wildcardSearch.ViewDiscipline = ViewDiscipline;
            if (CaseSensitiveSearch.HasValue)
                m_wildcardSearch.CaseSensitiveSearch = CaseSensitiveSearch.Value;
            m_wildcardSearch.Description = Description;
            m_wildcardSearch.WildcardFilterByRevisionSequences = WildcardFilterByRevisionSequences;
            m_wildcardSearch.WildcardRevisionCustomSequences = WildcardRevisionCustomSequences;
            m_wildcardSearch.WildcardRevisionHighestIssued = WildcardRevisionHighestIssued;
            m_wildcardSearch.WildcardRevisionHighestDefined = WildcardRevisionHighestDefined;
            // The filter XML is kept as given; blank XML makes SetWildcard build a default filter
            // from the control instead.
            m_wildcardSearch.wildcardParameterFilterSettings = WildcardFilterByParameters_Searching;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the controls from the given values and prepares both parameter-filter datasets;
        /// the Shown handler calls it with the contents of m_wildcardSearch. Both combos are filled
        /// from the dashboard dataset's tables and matched by display name, because the designer
        /// sets them to Sorted and item positions then differ from table order.
        /// </summary>
        private void SetWildcard
            (bool ForSheets, string SearchText,
            Nullable<bool> SearchForSheets, Nullable<int> ViewType,
            Nullable<int> ViewDiscipline, Nullable<bool> CaseSensitiveSearch,
            string Description, bool WildcardFilterByRevisionSequences, string WildcardRevisionCustomSequences, 
            bool WildcardRevisionHighestIssued, bool WildcardRevisionHighestDefined, string WildcardFilterByParameters_Searching)
        {
            TELBEZO.Revit.DashboardData.DashboardDS DS = Common.GetRevitPrintSchedulingDashboardDS();

            cboViewType.Items.Clear();
            int nSelectedIndex = 0;
            string SelectedDisplayName = string.Empty;
            // A null SearchForSheets is treated as a views search.
            bool _bSearchForSheets = false;
            if (SearchForSheets != null)
            {
                _bSearchForSheets = SearchForSheets.Value;
            }
            // The view types allowed for the current format shape the list. With more than one, an
            // [Any] entry is added and index 0 is the fallback. With exactly one, index 0 is
            // preselected. With none, the combo stays empty and nSelectedIndex is -1. Example:
            // with three allowed types and a null ViewType, SelectedDisplayName stays empty, no
            // item matches, and index 0 is selected.
            List<ViewType> lstTypesToIncludeInList = ViewTypeFunctions.GetViewTypesToIncludeInList(m_CurrentFormat, false, true);
            if (lstTypesToIncludeInList.Count > 1)
            {
                cboViewType.Items.Add("[Any]");
            }
            else if (lstTypesToIncludeInList.Count == 1)
            {
                nSelectedIndex = 0;
            }
            else
            {
                nSelectedIndex = -1;
            }
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ViewTypeRow DSRow in DS.ViewType)
            {
                ViewType oViewType = (ViewType)DSRow.ID;
                if (!lstTypesToIncludeInList.Contains(oViewType))
                    continue;
                // Sheets are never offered as a view type, even when the format allows them; sheet
                // searches go through the Search in Sheets option.
                if (oViewType == Autodesk.Revit.DB.ViewType.DrawingSheet)
                    continue;
                cboViewType.Items.Add(DSRow.DisplayName);
                if (ViewType != null)
                {
                    if (DSRow.ID == ViewType.Value)
                    {
                        SelectedDisplayName = DSRow.DisplayName;
                    }
                }
            }
            // n starts at -1 so that, after each increment, it equals the position of the item
            // being compared in the sorted list. The first item whose text equals
            // SelectedDisplayName sets the index.
            int n = -1;
            foreach (string o in cboViewType.Items)
            {
                n++;
                if (o == SelectedDisplayName)
                {
                    nSelectedIndex = n;
                    break;
                }
            }
            // A negative index arises only when the format allows no view types, and the empty
            // combo is then left without a selection.
            if (nSelectedIndex >= 0)
            {
                cboViewType.SelectedIndex = nSelectedIndex;
            }

            // Every discipline row from the dashboard table is listed after [Any], with no
            // filtering by export format.
            cboViewDiscipline.Items.Clear();
            cboViewDiscipline.Items.Add("[Any]");
            int nTempIndex = 0;
            SelectedDisplayName = string.Empty;
            // n stays 0 unless the wanted discipline is found. In that case it is reset to -1, so
            // the next loop counts item positions from 0. If no item text equals
            // SelectedDisplayName, nTempIndex keeps 0.
            n = 0;
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ViewDisciplineRow DSRow in DS.ViewDiscipline)
            {
                cboViewDiscipline.Items.Add(DSRow.DisplayName);
                if (ViewDiscipline != null)
                {
                    if (DSRow.ID == ViewDiscipline.Value)
                    {
                        SelectedDisplayName = DSRow.DisplayName;
                        n = -1;
                    }
                }
            }
            foreach (string o in cboViewDiscipline.Items)
            {
                n++;
                if (o == SelectedDisplayName)
                {
                    nTempIndex = n;
                    break;
                }
            }
            cboViewDiscipline.SelectedIndex = nTempIndex;

            // Blank values leave the text boxes as they are, so a blank description can later be
            // filled from the search text by the Shown handler.
            if (!string.IsNullOrWhiteSpace(SearchText))
                txtSearchText.Text = SearchText;

            if (!string.IsNullOrWhiteSpace(Description))
                txtDescription.Text = Description;

            // A null CaseSensitiveSearch leaves the checkbox at its designer default.
            if (CaseSensitiveSearch != null)
            {
                if (CaseSensitiveSearch.Value == true)
                {
                    chkCaseSensitiveSearch.Checked = true;
                }
                else
                {//false
                    chkCaseSensitiveSearch.Checked = false;
                }
            }

            // Both filter datasets start as an Initialize()d default restricted to a single
            // category row, OST_Sheets or OST_Views. Every later path that replaces one of them
            // re-applies that single row, so each dataset keeps targeting its own category.
            List<BuiltInCategory> CategoriesToExcludeFromList = new List<BuiltInCategory>();
            bool IncludeSharedParameters = false;
            bool IncludeDefaultParameters = false;
            EventLoggingDS oEvents;
            m_BasicFilterForParametersSettings_Sheets = new ParameterFilteringSettingsForProjectsDS();
            m_BasicFilterForParametersSettings_Sheets.Initialize();
            m_BasicFilterForParametersSettings_Sheets.FilterForCategories.Clear();
            m_BasicFilterForParametersSettings_Sheets.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Sheets);
            m_BasicFilterForParametersSettings_Views = new ParameterFilteringSettingsForProjectsDS();
            m_BasicFilterForParametersSettings_Views.Initialize();
            m_BasicFilterForParametersSettings_Views.FilterForCategories.Clear();
            m_BasicFilterForParametersSettings_Views.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Views);
            m_oMiscFilteringInReviseDialog_Views = new PersistentListOfStrings();
            // Optional list files named in the default settings are loaded into the per-mode
            // PersistentListOfStrings passed to the filtering control. A missing file skips the
            // load. A failed Load is swallowed, so the dialog still opens with the list as it was
            // constructed.
            if (!string.IsNullOrWhiteSpace(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedViewParametersListFileName) && System.IO.File.Exists(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedViewParametersListFileName))
            {
                try
                {
                    m_oMiscFilteringInReviseDialog_Views.Load(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedViewParametersListFileName, true, true);
                }
                catch
                {
                }
            }
            m_oMiscFilteringInReviseDialog_Sheets = new PersistentListOfStrings();
            if (!string.IsNullOrWhiteSpace(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedSheetParametersListFileName) && System.IO.File.Exists(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedSheetParametersListFileName))
            {
                try
                {
                    m_oMiscFilteringInReviseDialog_Sheets.Load(Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringExcludedSheetParametersListFileName, true, true);
                }
                catch
                {
                }
            }
            if (_bSearchForSheets)
            {
                // A stored filter is loaded from XML, and its category row is forced back to
                // OST_Sheets before the control is initialized from it. The suite setting for
                // additional parameters is applied only when adding, so an edited search keeps its
                // saved choice.
                if (!string.IsNullOrWhiteSpace(WildcardFilterByParameters_Searching))
                {
                    m_BasicFilterForParametersSettings_Sheets.LoadFromXMLString(WildcardFilterByParameters_Searching);
                    m_BasicFilterForParametersSettings_Sheets.FilterForCategories.Clear();
                    m_BasicFilterForParametersSettings_Sheets.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Sheets);
                    // The suite setting turns additional parameters on for a new search only; an
                    // edited search keeps the choice it was saved with.
                    if (m_bAddingNewWildcardSearch && Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringIncludeAdditionalParametersByDefault == true)
                    {
                        m_BasicFilterForParametersSettings_Sheets.ApplicationLevel.Single().IncludeAdditionalParameters = true;
                    }

                    ProjectParameterFiltering4Horiz_Wildcard.Initialize(Common.GetRevitApplicationFunctions(), m_oRevitDocumentFunctions.GetProjectUnits(), m_oRevitDocumentFunctions.GetAvailableSheetParameters(), m_BasicFilterForParametersSettings_Sheets, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringWarnIfUnitSymbolsMissing, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAllowUsingAdditionalParameters, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAdditionalParametersLibraryFileName, m_oMiscFilteringInReviseDialog_Sheets, m_ExcludedSheetParameterCategories, m_OptionalIncludedSheetParameterCategories);
                }
                else
                {
                    // Without stored XML, the control is initialized from the sheet parameter list
                    // with OST_Sheets in the category exclusion list, both include flags false,
                    // and the suite's additional-parameters default. The dataset is then read back
                    // from the control so that it holds exactly what the control shows.
                    CategoriesToExcludeFromList.Add(BuiltInCategory.OST_Sheets);
                    ProjectParameterFiltering4Horiz_Wildcard.Initialize(Common.GetRevitApplicationFunctions(), m_oRevitDocumentFunctions.GetProjectUnits(), m_oRevitDocumentFunctions.GetAvailableSheetParameters(), CategoriesToExcludeFromList, IncludeSharedParameters, IncludeDefaultParameters, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringWarnIfUnitSymbolsMissing, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAllowUsingAdditionalParameters, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAdditionalParametersLibraryFileName, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringIncludeAdditionalParametersByDefault, m_oMiscFilteringInReviseDialog_Sheets, m_ExcludedSheetParameterCategories, m_OptionalIncludedSheetParameterCategories);
                    // GetSettingsFromUI runs without validation here and its events are not
                    // inspected, so an untouched default filter is accepted.
                    m_BasicFilterForParametersSettings_Sheets = ProjectParameterFiltering4Horiz_Wildcard.GetSettingsFromUI(out oEvents, false);
                    m_BasicFilterForParametersSettings_Sheets.FilterForCategories.Clear();
                    m_BasicFilterForParametersSettings_Sheets.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Sheets);
                }
            }
            else if (!string.IsNullOrWhiteSpace(WildcardFilterByParameters_Searching))
            {
                // Views counterpart of the sheet branch that loads from XML: the category row is
                // forced to OST_Views, and the additional-parameters default is applied only for a
                // new search.
                m_BasicFilterForParametersSettings_Views.LoadFromXMLString(WildcardFilterByParameters_Searching);
                m_BasicFilterForParametersSettings_Views.FilterForCategories.Clear();
                m_BasicFilterForParametersSettings_Views.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Views);
                if (m_bAddingNewWildcardSearch && Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringIncludeAdditionalParametersByDefault == true)
                {
                    m_BasicFilterForParametersSettings_Views.ApplicationLevel.Single().IncludeAdditionalParameters = true;
                }

                ProjectParameterFiltering4Horiz_Wildcard.Initialize(Common.GetRevitApplicationFunctions(), m_oRevitDocumentFunctions.GetProjectUnits(), m_oRevitDocumentFunctions.GetAvailableViewParameters(), m_BasicFilterForParametersSettings_Views, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringWarnIfUnitSymbolsMissing, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAllowUsingAdditionalParameters, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAdditionalParametersLibraryFileName, m_oMiscFilteringInReviseDialog_Views, m_ExcludedViewParameterCategories, m_OptionalIncludedViewParameterCategories);
            }
            else
            {
                // Views counterpart of the sheet default branch: the control builds the filter
                // from the view parameters, and the dataset is read back from the control.
                CategoriesToExcludeFromList.Clear();
                CategoriesToExcludeFromList.Add(BuiltInCategory.OST_Views);
                ProjectParameterFiltering4Horiz_Wildcard.Initialize(Common.GetRevitApplicationFunctions(), m_oRevitDocumentFunctions.GetProjectUnits(), m_oRevitDocumentFunctions.GetAvailableViewParameters(), CategoriesToExcludeFromList, IncludeSharedParameters, IncludeDefaultParameters, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringWarnIfUnitSymbolsMissing, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAllowUsingAdditionalParameters, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAdditionalParametersLibraryFileName, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringIncludeAdditionalParametersByDefault, m_oMiscFilteringInReviseDialog_Views, m_ExcludedViewParameterCategories, m_OptionalIncludedViewParameterCategories);
                m_BasicFilterForParametersSettings_Views = ProjectParameterFiltering4Horiz_Wildcard.GetSettingsFromUI(out oEvents, false);
                m_BasicFilterForParametersSettings_Views.FilterForCategories.Clear();
                m_BasicFilterForParametersSettings_Views.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Views);
            }

            // Changing a radio's Checked value raises its CheckedChanged handler, which reads the
            // control's current settings into a dataset and initializes the control from the other
            // dataset.
            if (_bSearchForSheets)
            {
                radSearchInSheets.Checked = true;
            }
            else
            {
                radSearchInViews.Checked = true;
            }

            chkWildcardRevisionHighestIssued.Checked = WildcardRevisionHighestIssued;
            chkWildcardRevisionHighestDefined.Checked = WildcardRevisionHighestDefined;
            // Set after its dependent controls. When this turns revision filtering on, its
            // CheckedChanged handler enables them; when it stays off, they remain disabled as the
            // designer left them.
            chkWildcardFilterByRevisionSequences.Checked = WildcardFilterByRevisionSequences;

            txtWildcardRevisionCustomSequences.Text = WildcardRevisionCustomSequences;

            // Issue formats hide the sheet option and force a views search, whatever the stored
            // SearchForSheets says; other formats show the option.
            switch (m_CurrentFormat)
            {
                case ExportFormat.SheetSetsExportedForIssue:
                case ExportFormat.SheetSetsExportedForIssueWithStandardRevisions:
                case ExportFormat.SheetSetsExportedIndividuallyForIssueWithStandardRevisions:
                    radSearchInSheets.Visible = false;
                    radSearchInViews.Checked = true;
                    break;
                default:
                    radSearchInSheets.Visible = true;
                    break;
            }

            // Runs last so that visibility reflects the radio state after the format switch above.
            DoVisibilityOrUsabilitySettings();
        }

        internal string GetSearchText()
        {
            return txtSearchText.Text;
        }

        /// <summary>
        /// Any state other than the sheets radio being checked counts as a views search, including
        /// when that radio is hidden.
        /// </summary>
        internal bool GetSearchForSheets()
        {
            if (radSearchInSheets.Checked)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null for a sheets search, for [Any], or when the combo text matches no dashboard
        /// row's display name. The text is used instead of the index because the list is sorted and
        /// its positions do not follow the table.
        /// </summary>
        internal int? GetViewType()
        {
            //0 = [ANY]
            int? retval = null;
            if (GetSearchForSheets())
                return null;
            if (cboViewType.Text != "[Any]")
            {
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ViewTypeRow DSRow in Common.GetRevitPrintSchedulingDashboardDS().ViewType)
                {
                    if (DSRow.DisplayName == cboViewType.Text)
                    {
                        retval = DSRow.ID;
                        break;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Unlike GetViewType, this reads SelectedIndex: index 0 means no discipline, and any other
        /// selection is mapped back to an ID by its display name.
        /// </summary>
        internal int? GetViewDiscipline()
        {
            //0 = [ANY]
            int? retval = null;
            if (GetSearchForSheets())
                return null;
            if (cboViewDiscipline.SelectedIndex > 0)
            {
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ViewDisciplineRow DSRow in Common.GetRevitPrintSchedulingDashboardDS().ViewDiscipline)
                {
                    if (DSRow.DisplayName == cboViewDiscipline.Text)
                    {
                        retval = DSRow.ID;
                        break;
                    }
                }
            }
            return retval;
        }

        internal bool GetCaseSensitiveSearch()
        {
            return chkCaseSensitiveSearch.Checked;
        }

        internal string GetSearchTextDescription()
        {
            return txtDescription.Text;
        }

        internal bool GetWildcardFilterByRevisionSequences()
        {
            return chkWildcardFilterByRevisionSequences.Checked;
        }

        internal bool GetWildcardRevisionHighestDefined()
        {
            return chkWildcardRevisionHighestDefined.Checked;
        }

        internal bool GetWildcardRevisionHighestIssued()
        {
            return chkWildcardRevisionHighestIssued.Checked;
        }

        internal string GetWildcardRevisionCustomSequences()
        {
            return txtWildcardRevisionCustomSequences.Text;
        }

        /// <summary>
        /// Reads the filter directly from the control, so it reflects whichever mode is currently
        /// shown. The returned events are not inspected, and a null dataset yields an empty string.
        /// </summary>
        internal string GetWildcardFilterByParameters_searching(bool PerformValidation)
        {
            ParameterFilteringSettingsForProjectsDS oDS;
            EventLoggingDS oEvents;
            oDS = ProjectParameterFiltering4Horiz_Wildcard.GetSettingsFromUI(out oEvents,PerformValidation);
            if (oDS != null)
                return oDS.SaveToXMLString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Copies the form values back into m_wildcardSearch and returns that same object, so in
        /// edit mode the caller's instance is updated in place. The filter is read without
        /// validation; btnOK_Click validates it before closing with OK.
        /// </summary>
        internal WildcardSearch GetWildcardSearch()
        {
            m_wildcardSearch.CaseSensitiveSearch = GetCaseSensitiveSearch();
            m_wildcardSearch.SearchText = GetSearchText();
            m_wildcardSearch.SearchForSheets = GetSearchForSheets();
            m_wildcardSearch.ViewDiscipline = GetViewDiscipline();
            m_wildcardSearch.ViewType = GetViewType();
            m_wildcardSearch.Description = GetSearchTextDescription();
            m_wildcardSearch.WildcardFilterByRevisionSequences = GetWildcardFilterByRevisionSequences();
            m_wildcardSearch.WildcardRevisionCustomSequences = GetWildcardRevisionCustomSequences();
            m_wildcardSearch.WildcardRevisionHighestDefined = GetWildcardRevisionHighestDefined();
            m_wildcardSearch.WildcardRevisionHighestIssued = GetWildcardRevisionHighestIssued();
            m_wildcardSearch.wildcardParameterFilterSettings = GetWildcardFilterByParameters_searching(false);
            return m_wildcardSearch;
        }

        /// <summary>
        /// Shows the view type and discipline combos and their labels only in views mode. Any
        /// exception while updating them is swallowed.
        /// </summary>
        private void DoVisibilityOrUsabilitySettings()
        {
            try
            {
                cboViewType.Visible = radSearchInViews.Checked;
                label1.Visible = radSearchInViews.Checked;
                cboViewDiscipline.Visible = radSearchInViews.Checked;
                lblViewDiscipline.Visible = radSearchInViews.Checked;
            }
            catch { }
        }

        #endregion

        #region GUI Event Handlers

        /// <summary>
        /// Also runs when views becomes unchecked; only the visibility update happens then. When
        /// views becomes checked, the control still shows the sheet filter, so it is saved into the
        /// sheets dataset, but only if reading it produced no errors; otherwise the previous sheets
        /// dataset is kept. The control is then initialized from the views dataset, and the
        /// captions switch to the views wording.
        /// </summary>
        private void radSearchInViews_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radSearchInViews.Checked)
                {
                    EventLoggingDS oEvents;
                    ParameterFilteringSettingsForProjectsDS oDS = ProjectParameterFiltering4Horiz_Wildcard.GetSettingsFromUI(out oEvents, false);
                    if (oEvents.GetEventCount(SeverityLevel.Error) == 0)
                    {
                        m_BasicFilterForParametersSettings_Sheets = oDS;
                        m_BasicFilterForParametersSettings_Sheets.FilterForCategories.Clear();
                        m_BasicFilterForParametersSettings_Sheets.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Sheets);
                    }
                    chkWildcardFilterByRevisionSequences.Text = "Search for Sheets with following Revision Sequences in the Set Sheet List parameters: Description, Revisions and Issues";
                    groupBox1.Text = "Parameter filtering of Views (used when exported by using Criteria)";

                    ProjectParameterFiltering4Horiz_Wildcard.Initialize(Common.GetRevitApplicationFunctions(), m_oRevitDocumentFunctions.GetProjectUnits(), m_oRevitDocumentFunctions.GetAvailableViewParameters(), m_BasicFilterForParametersSettings_Views, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringWarnIfUnitSymbolsMissing, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAllowUsingAdditionalParameters, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAdditionalParametersLibraryFileName, m_oMiscFilteringInReviseDialog_Views, m_ExcludedViewParameterCategories, m_OptionalIncludedViewParameterCategories);
                }
                DoVisibilityOrUsabilitySettings();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in plugin while handling event.", this);
            }
        }

        /// <summary>
        /// Mirror of radSearchInViews_CheckedChanged. The control's current view filter is saved
        /// into the views dataset when it reads without errors, and the control is then initialized
        /// from the sheets dataset with the sheet parameter lists.
        /// </summary>
        private void radSearchInSheets_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radSearchInSheets.Checked)
                {
                    EventLoggingDS oEvents;
                    ParameterFilteringSettingsForProjectsDS oDS = ProjectParameterFiltering4Horiz_Wildcard.GetSettingsFromUI(out oEvents, false);
                    if (oEvents.GetEventCount(SeverityLevel.Error) == 0)
                    {
                        m_BasicFilterForParametersSettings_Views = oDS;
                        m_BasicFilterForParametersSettings_Views.FilterForCategories.Clear();
                        m_BasicFilterForParametersSettings_Views.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Views);
                    }
                    chkWildcardFilterByRevisionSequences.Text = "Search for Sheets with following Revision Sequences in the Sheet Information parameters: Current Revision Description and Current Revisions";
                    groupBox1.Text = "Parameter filtering of Sheets (used when exported by using Criteria)";

                    ProjectParameterFiltering4Horiz_Wildcard.Initialize(Common.GetRevitApplicationFunctions(), m_oRevitDocumentFunctions.GetProjectUnits(), m_oRevitDocumentFunctions.GetAvailableSheetParameters(), m_BasicFilterForParametersSettings_Sheets, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringWarnIfUnitSymbolsMissing, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAllowUsingAdditionalParameters, Common.GetPlotterAndExporterDefaultSettings().WildcardFilteringAdditionalParametersLibraryFileName, m_oMiscFilteringInReviseDialog_Sheets, m_ExcludedSheetParameterCategories, m_OptionalIncludedSheetParameterCategories);
                }
                DoVisibilityOrUsabilitySettings();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in plugin while handling event.", this);
            }
        }

        /// <summary>
        /// Closes with Cancel. As in the other handlers, exceptions go to
        /// Common.HandleUnanticipatedException with this form as owner.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in plugin while handling event.", this);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure. First comes blank search text. Next
        /// is revision filtering turned on with neither highest option checked and no custom
        /// sequences. Last is the filtering control's own validation. Warnings can be accepted in
        /// the errors-or-warnings dialog, but any error keeps this dialog open even when that
        /// dialog is not cancelled, so only a clean pass or accepted warnings close with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txtSearchText.Text))
                {
                    MessageBox.Show(this, "Error: The search text is blank.  Enter the search text first.", "Invalid input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtSearchText.Focus();
                    return;
                }
                if (chkWildcardFilterByRevisionSequences.Checked && chkWildcardRevisionHighestDefined.Checked == false && chkWildcardRevisionHighestIssued.Checked == false && string.IsNullOrWhiteSpace(txtWildcardRevisionCustomSequences.Text))
                {
                    MessageBox.Show(this, "Error: The purpose is blank.  Enter the purpose first.", "Invalid input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtWildcardRevisionCustomSequences.Focus();
                    return;
                }
                EventLoggingDS oEvents = ProjectParameterFiltering4Horiz_Wildcard.ValidateSettingsInUI();
                if (oEvents.GetEventCount(SeverityLevel.Error) > 0 || oEvents.GetEventCount(SeverityLevel.Warning) > 0)
                {
                    frmErrorsOrWarnings frm = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(oEvents, "Parameter Filtering Errors or Warnings", "There are Errors or Warnings in the Parameter Filtering settings below, which you can ignore at your own risk or Cancel and fix them before proceeding.", false, false, false, true, false, null));
                    DialogResult dr = frm.ShowDialog(this);
                    if (dr == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                    if (oEvents.GetEventCount(SeverityLevel.Error) > 0)
                    {
                        return;
                    }
                }

                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error in plugin while handling event.", this);
            }
        }

        /// <summary>
        /// Runs the search against the document with the current form values and shows the matches
        /// without closing the dialog. The filter is read with validation, and the search is
        /// abandoned on any error or a null dataset. Before the search, the dataset's category row
        /// is forced to match the selected mode.
        /// </summary>
        void btnTest_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSearchText.Text))
            {
                MessageBox.Show(this, "Error: The search text is blank.  Enter the search text first.", "Invalid input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSearchText.Focus();
                return;
            }
            List<DashboardDS.ProjectViewRow> Result = null;
            EventLoggingDS oEvents = null;
            ParameterFilteringSettingsForProjectsDS oParaFilt = null;
            oParaFilt = ProjectParameterFiltering4Horiz_Wildcard.GetSettingsFromUI(out oEvents, true);
            if (oEvents.GetEventCount(SeverityLevel.Error) > 0 || oParaFilt == null)
            {
                return;
            }
            if (GetSearchForSheets())
            {
                oParaFilt.FilterForCategories.Clear();
                oParaFilt.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Sheets);
                // GetViewDiscipline returns null while sheets are selected, so the sheet search
                // always receives a null discipline here.
                Result = m_oRevitDocumentFunctions.SheetsCalledBy(m_CurrentFormat, GetSearchText(), GetViewDiscipline(), GetCaseSensitiveSearch(), true, GetWildcardFilterByRevisionSequences(), GetWildcardRevisionCustomSequences(), GetWildcardRevisionHighestIssued(), GetWildcardRevisionHighestDefined(), oParaFilt, m_oRevitDocumentFunctions.GetProjectUnits());
            }
            else
            {
                oParaFilt.FilterForCategories.Clear();
                oParaFilt.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Views);
                Result = m_oRevitDocumentFunctions.WorkingViewsCalledBy(m_CurrentFormat, GetSearchText(), GetViewType(), GetViewDiscipline(), GetCaseSensitiveSearch(), true, GetWildcardFilterByRevisionSequences(), GetWildcardRevisionCustomSequences(), GetWildcardRevisionHighestIssued(), GetWildcardRevisionHighestDefined(), oParaFilt, m_oRevitDocumentFunctions.GetProjectUnits());
            }
            // An empty result gets a message that names the search text; otherwise the matches
            // open modally in frmWildcardSearchResults.
            if (Result.Count == 0)
            {
                string message = string.Empty;
                if (GetSearchForSheets())
                {
                    message = string.Format("No Sheets matched the search criteria and other filtering criteria below.\r\n\r\nSearch Text: {0}", GetSearchText());
                }
                else
                {
                    message = string.Format("No Views matched the search criteria and other filtering criteria below.\r\n\r\nSearch Text: {0}", GetSearchText());
                }
                MessageBox.Show(this, message, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                frmWildcardSearchResults frm = new frmWildcardSearchResults(Result, GetSearchForSheets(), GetSearchText(), m_oRevitDocumentFunctions.GetProjectUnits());
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// While m_bSettingTextFromTextBox1 is set, each edit of the search text is copied into the
        /// description. m_bSettingMyselfToCommaDelimitedList marks that copy so
        /// txtDescription_TextChanged does not treat it as a user edit.
        /// </summary>
        private void txtSearchText_TextChanged(object sender, EventArgs e)
        {
            if (m_bSettingTextFromTextBox1)
            {
                m_bSettingMyselfToCommaDelimitedList = true;
                txtDescription.Text = txtSearchText.Text;
                m_bSettingMyselfToCommaDelimitedList = false;
            }
        }

        private void frmWildcardSearch_Shown(object sender, EventArgs e)
        {
            // The controls are filled only here, after the form is shown, from the values held in
            // m_wildcardSearch by either constructor.
            SetWildcard(m_bAddingNewWildcardSearch, m_wildcardSearch.SearchText, m_wildcardSearch.SearchForSheets, m_wildcardSearch.ViewType, m_wildcardSearch.ViewDiscipline, m_wildcardSearch.CaseSensitiveSearch, m_wildcardSearch.Description, m_wildcardSearch.WildcardFilterByRevisionSequences, m_wildcardSearch.WildcardRevisionCustomSequences, m_wildcardSearch.WildcardRevisionHighestIssued, m_wildcardSearch.WildcardRevisionHighestDefined, m_wildcardSearch.wildcardParameterFilterSettings);
            // When the search text is also blank, this assignment raises no TextChanged, so the
            // flag stays set and typing in the search text is copied into the description.
            if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                m_bSettingTextFromTextBox1 = true;
                txtDescription.Text = txtSearchText.Text;
            }
            if (m_bMoveToSearchTextOnOpening)
            {
                txtDescription.Focus();
                txtDescription.SelectAll();
            }
        }

        /// <summary>
        /// Any description change not made by the mirroring copy turns mirroring off, so a
        /// description the user types is not overwritten later.
        /// </summary>
        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            if (m_bSettingMyselfToCommaDelimitedList == false)
            {
                m_bSettingTextFromTextBox1 = false;
            }
        }

        /// <summary>
        /// The highest-issued, highest-defined and custom-sequence controls are usable only while
        /// revision filtering is on. Their values are kept, not cleared, when it is turned off, and
        /// the getters still return them.
        /// </summary>
        private void chkWildcardFilterByRevisionSequences_CheckedChanged(object sender, EventArgs e)
        {
            chkWildcardRevisionHighestIssued.Enabled = chkWildcardFilterByRevisionSequences.Checked;
            chkWildcardRevisionHighestDefined.Enabled = chkWildcardFilterByRevisionSequences.Checked;
            lblWildcardRevisionCustomSequences.Enabled = chkWildcardFilterByRevisionSequences.Checked;
            txtWildcardRevisionCustomSequences.Enabled = chkWildcardFilterByRevisionSequences.Checked;
        }

        /// <summary>
        /// Designer disposal: the components container is disposed on an explicit dispose, then the
        /// base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        #region InitializeComponent

        /// <summary>
        /// Designer layout. radSearchInViews starts checked, so views is the default mode. Both
        /// combos are Sorted, which is why SetWildcard and the getters match items by display name.
        /// The revision checkboxes, label and custom-sequence box start disabled until
        /// chkWildcardFilterByRevisionSequences_CheckedChanged enables them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddEditWildcardViewSearch));
            this.label8 = new System.Windows.Forms.Label();
            this.radSearchInViews = new System.Windows.Forms.RadioButton();
            this.radSearchInSheets = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cboViewType = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSearchText = new System.Windows.Forms.TextBox();
            this.lblViewDiscipline = new System.Windows.Forms.Label();
            this.cboViewDiscipline = new System.Windows.Forms.ComboBox();
            this.chkCaseSensitiveSearch = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.chkWildcardFilterByRevisionSequences = new System.Windows.Forms.CheckBox();
            this.txtWildcardRevisionCustomSequences = new System.Windows.Forms.TextBox();
            this.lblWildcardRevisionCustomSequences = new System.Windows.Forms.Label();
            this.chkWildcardRevisionHighestDefined = new System.Windows.Forms.CheckBox();
            this.chkWildcardRevisionHighestIssued = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ProjectParameterFiltering4Horiz_Wildcard = new TELBEZO.Revit.UserControls.ctlProjectParameterFiltering4Horiz();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.Location = new System.Drawing.Point(12, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(654, 34);
            this.label8.TabIndex = 0;
            this.label8.Text = "Specify the [*] wildcard format that should be searched for in view names or shee" +
                "t names, and optionally filter the found items by Discipline.";
            // 
            // radSearchInViews
            // 
            this.radSearchInViews.AutoSize = true;
            this.radSearchInViews.Checked = true;
            this.radSearchInViews.Location = new System.Drawing.Point(16, 189);
            this.radSearchInViews.Name = "radSearchInViews";
            this.radSearchInViews.Size = new System.Drawing.Size(104, 17);
            this.radSearchInViews.TabIndex = 7;
            this.radSearchInViews.TabStop = true;
            this.radSearchInViews.Text = "Search in Views";
            this.radSearchInViews.UseVisualStyleBackColor = true;
            this.radSearchInViews.CheckedChanged += new System.EventHandler(this.radSearchInViews_CheckedChanged);
            // 
            // radSearchInSheets
            // 
            this.radSearchInSheets.AutoSize = true;
            this.radSearchInSheets.Location = new System.Drawing.Point(16, 162);
            this.radSearchInSheets.Name = "radSearchInSheets";
            this.radSearchInSheets.Size = new System.Drawing.Size(108, 17);
            this.radSearchInSheets.TabIndex = 6;
            this.radSearchInSheets.Text = "Search in Sheets";
            this.radSearchInSheets.UseVisualStyleBackColor = true;
            this.radSearchInSheets.CheckedChanged += new System.EventHandler(this.radSearchInSheets_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(156, 191);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "View Type";
            // 
            // cboViewType
            // 
            this.cboViewType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboViewType.FormattingEnabled = true;
            this.cboViewType.Location = new System.Drawing.Point(217, 188);
            this.cboViewType.Name = "cboViewType";
            this.cboViewType.Size = new System.Drawing.Size(447, 21);
            this.cboViewType.Sorted = true;
            this.cboViewType.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(13, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(194, 19);
            this.label9.TabIndex = 1;
            this.label9.Text = "Search text [*]:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSearchText
            // 
            this.txtSearchText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchText.Location = new System.Drawing.Point(217, 75);
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.Size = new System.Drawing.Size(447, 20);
            this.txtSearchText.TabIndex = 2;
            this.txtSearchText.TextChanged += new System.EventHandler(this.txtSearchText_TextChanged);
            // 
            // lblViewDiscipline
            // 
            this.lblViewDiscipline.AutoSize = true;
            this.lblViewDiscipline.Location = new System.Drawing.Point(120, 218);
            this.lblViewDiscipline.Name = "lblViewDiscipline";
            this.lblViewDiscipline.Size = new System.Drawing.Size(92, 13);
            this.lblViewDiscipline.TabIndex = 10;
            this.lblViewDiscipline.Text = "View Discipline [*]:";
            // 
            // cboViewDiscipline
            // 
            this.cboViewDiscipline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboViewDiscipline.FormattingEnabled = true;
            this.cboViewDiscipline.Location = new System.Drawing.Point(217, 215);
            this.cboViewDiscipline.Name = "cboViewDiscipline";
            this.cboViewDiscipline.Size = new System.Drawing.Size(447, 21);
            this.cboViewDiscipline.Sorted = true;
            this.cboViewDiscipline.TabIndex = 11;
            // 
            // chkCaseSensitiveSearch
            // 
            this.chkCaseSensitiveSearch.AutoSize = true;
            this.chkCaseSensitiveSearch.Location = new System.Drawing.Point(216, 101);
            this.chkCaseSensitiveSearch.Name = "chkCaseSensitiveSearch";
            this.chkCaseSensitiveSearch.Size = new System.Drawing.Size(129, 17);
            this.chkCaseSensitiveSearch.TabIndex = 3;
            this.chkCaseSensitiveSearch.Text = "Case-sensitive Search";
            this.chkCaseSensitiveSearch.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(508, 567);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "&Save";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(589, 567);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTest.Location = new System.Drawing.Point(10, 567);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 17;
            this.btnTest.Text = "Sea&rch";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(58, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 23);
            this.label2.TabIndex = 4;
            this.label2.Text = "Name Purpose for Manager :";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(217, 124);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(447, 20);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // chkWildcardFilterByRevisionSequences
            // 
            this.chkWildcardFilterByRevisionSequences.AutoSize = true;
            this.chkWildcardFilterByRevisionSequences.Location = new System.Drawing.Point(16, 255);
            this.chkWildcardFilterByRevisionSequences.Name = "chkWildcardFilterByRevisionSequences";
            this.chkWildcardFilterByRevisionSequences.Size = new System.Drawing.Size(358, 17);
            this.chkWildcardFilterByRevisionSequences.TabIndex = 12;
            this.chkWildcardFilterByRevisionSequences.Text = "Search for Sheets with specified Revision Sequence at end of Sheet Name";
            this.chkWildcardFilterByRevisionSequences.UseVisualStyleBackColor = true;
            this.chkWildcardFilterByRevisionSequences.CheckedChanged += new System.EventHandler(this.chkWildcardFilterByRevisionSequences_CheckedChanged);
            // 
            // txtWildcardRevisionCustomSequences
            // 
            this.txtWildcardRevisionCustomSequences.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWildcardRevisionCustomSequences.Enabled = false;
            this.txtWildcardRevisionCustomSequences.Location = new System.Drawing.Point(216, 324);
            this.txtWildcardRevisionCustomSequences.Name = "txtWildcardRevisionCustomSequences";
            this.txtWildcardRevisionCustomSequences.Size = new System.Drawing.Size(447, 20);
            this.txtWildcardRevisionCustomSequences.TabIndex = 16;
            // 
            // lblWildcardRevisionCustomSequences
            // 
            this.lblWildcardRevisionCustomSequences.Enabled = false;
            this.lblWildcardRevisionCustomSequences.Location = new System.Drawing.Point(17, 327);
            this.lblWildcardRevisionCustomSequences.Name = "lblWildcardRevisionCustomSequences";
            this.lblWildcardRevisionCustomSequences.Size = new System.Drawing.Size(194, 17);
            this.lblWildcardRevisionCustomSequences.TabIndex = 15;
            this.lblWildcardRevisionCustomSequences.Text = "Highest of these Revision Sequences:";
            this.lblWildcardRevisionCustomSequences.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkWildcardRevisionHighestDefined
            // 
            this.chkWildcardRevisionHighestDefined.AutoSize = true;
            this.chkWildcardRevisionHighestDefined.Enabled = false;
            this.chkWildcardRevisionHighestDefined.Location = new System.Drawing.Point(216, 301);
            this.chkWildcardRevisionHighestDefined.Name = "chkWildcardRevisionHighestDefined";
            this.chkWildcardRevisionHighestDefined.Size = new System.Drawing.Size(181, 17);
            this.chkWildcardRevisionHighestDefined.TabIndex = 14;
            this.chkWildcardRevisionHighestDefined.Text = "Defined for this discipline:";
            this.chkWildcardRevisionHighestDefined.UseVisualStyleBackColor = true;
            // 
            // chkWildcardRevisionHighestIssued
            // 
            this.chkWildcardRevisionHighestIssued.AutoSize = true;
            this.chkWildcardRevisionHighestIssued.Enabled = false;
            this.chkWildcardRevisionHighestIssued.Location = new System.Drawing.Point(216, 278);
            this.chkWildcardRevisionHighestIssued.Name = "chkWildcardRevisionHighestIssued";
            this.chkWildcardRevisionHighestIssued.Size = new System.Drawing.Size(194, 17);
            this.chkWildcardRevisionHighestIssued.TabIndex = 13;
            this.chkWildcardRevisionHighestIssued.Text = "Issued to other disciplines";
            this.chkWildcardRevisionHighestIssued.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(654, 18);
            this.label3.TabIndex = 0;
            this.label3.Text = "Wildcard search for the Sheets or Views to be exported.";
            // 
            // ProjectParameterFiltering4Horiz_Wildcard
            // 
            this.ProjectParameterFiltering4Horiz_Wildcard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProjectParameterFiltering4Horiz_Wildcard.Location = new System.Drawing.Point(6, 20);
            this.ProjectParameterFiltering4Horiz_Wildcard.Name = "ProjectParameterFiltering4Horiz_Wildcard";
            this.ProjectParameterFiltering4Horiz_Wildcard.Size = new System.Drawing.Size(641, 167);
            this.ProjectParameterFiltering4Horiz_Wildcard.TabIndex = 20;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ProjectParameterFiltering4Horiz_Wildcard);
            this.groupBox1.Location = new System.Drawing.Point(10, 364);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(653, 192);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parameter filtering of Views (used when exported by using Criteria)";
            // 
            // frmAddEditWildcardViewSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 598);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkWildcardRevisionHighestIssued);
            this.Controls.Add(this.chkWildcardRevisionHighestDefined);
            this.Controls.Add(this.lblWildcardRevisionCustomSequences);
            this.Controls.Add(this.chkWildcardFilterByRevisionSequences);
            this.Controls.Add(this.txtWildcardRevisionCustomSequences);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboViewDiscipline);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.chkCaseSensitiveSearch);
            this.Controls.Add(this.lblViewDiscipline);
            this.Controls.Add(this.txtSearchText);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cboViewType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radSearchInSheets);
            this.Controls.Add(this.radSearchInViews);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label8);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(692, 637);
            this.Name = "frmAddEditWildcardViewSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add/Edit Wildcard View Search";
            this.Shown += new System.EventHandler(this.frmWildcardSearch_Shown);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Variables

        /// <summary>
        /// Shared by all instances and filled once by the WildcardSearch constructor. Each list is
        /// passed to the filtering control alongside its mode's PersistentListOfStrings.
        /// </summary>
        private static List<BuiltInParameter> m_OptionalIncludedSheetParameterCategories;
        private static List<BuiltInParameter> m_ExcludedSheetParameterCategories;
        private static List<BuiltInParameter> m_OptionalIncludedViewParameterCategories;
        private static List<BuiltInParameter> m_ExcludedViewParameterCategories;

        /// <summary>
        /// Chooses the allowed view types, the title text, whether sheets are offered, and the
        /// format passed to the document searches.
        /// </summary>
        ExportFormat m_CurrentFormat;
        RevitDocumentFunctions m_oRevitDocumentFunctions;
        /// <summary>
        /// Either the caller's object or one built by the second constructor; the Shown handler
        /// reads it, and GetWildcardSearch writes back into it.
        /// </summary>
        WildcardSearch m_wildcardSearch;
        /// <summary>
        /// True when adding. It sets the title and decides whether the suite default for additional
        /// parameters is applied to a loaded filter.
        /// </summary>
        bool m_bAddingNewWildcardSearch;
        /// <summary>
        /// Both flags drive the copying of search text into the description; see
        /// txtSearchText_TextChanged and txtDescription_TextChanged.
        /// </summary>
        bool m_bSettingTextFromTextBox1;
        bool m_bSettingMyselfToCommaDelimitedList;
        bool m_bMoveToSearchTextOnOpening;

        /// <summary>
        /// Per-mode filter datasets. The one for the mode currently shown can be older than the
        /// control's contents, which hold the live values.
        /// </summary>
        ParameterFilteringSettingsForProjectsDS m_BasicFilterForParametersSettings_Views;
        ParameterFilteringSettingsForProjectsDS m_BasicFilterForParametersSettings_Sheets;
        /// <summary>
        /// Lists loaded from the files named in the default settings and passed to the filtering
        /// control for views and for sheets respectively.
        /// </summary>
        PersistentListOfStrings m_oMiscFilteringInReviseDialog_Views;
        PersistentListOfStrings m_oMiscFilteringInReviseDialog_Sheets;

        #endregion

        #region Controls

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton radSearchInViews;
        private System.Windows.Forms.RadioButton radSearchInSheets;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblViewDiscipline;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnTest;
        /// <summary>
        /// Several input controls are public fields, so code outside the form can read or set them
        /// directly.
        /// </summary>
        public System.Windows.Forms.ComboBox cboViewType;
        public System.Windows.Forms.TextBox txtSearchText;
        public System.Windows.Forms.ComboBox cboViewDiscipline;
        public System.Windows.Forms.CheckBox chkCaseSensitiveSearch;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.CheckBox chkWildcardFilterByRevisionSequences;
        public System.Windows.Forms.TextBox txtWildcardRevisionCustomSequences;
        private System.Windows.Forms.CheckBox chkWildcardRevisionHighestIssued;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkWildcardRevisionHighestDefined;
        private System.Windows.Forms.Label lblWildcardRevisionCustomSequences;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// One filtering control shared by the sheet and view modes and re-initialized on each
        /// switch.
        /// </summary>
        private TELBEZO.Revit.UserControls.ctlProjectParameterFiltering4Horiz ProjectParameterFiltering4Horiz_Wildcard;
        #endregion
    }
}
