/*
 * Base WinForms user control that holds the shared logic behind project-level parameter filter
 * panels for a Revit project document. It builds the list of parameters the user may filter on
 * from dashboard data, fills and resets a panel's parameter, operator and value combo boxes,
 * checks the entries, and writes them as filter rows. One of the two Initialize overloads must run
 * first: each stores the document, dashboard and skip and process lists, then calls
 * CalculateDisplayedParameterChoices to fill mAvailableParameterChoices.
 * SupplementAvailableParameterChoicesWithExtras then merges mExtraParameterChoices into
 * mDisplayedParameterChoices, which the populate, update and store methods all read. Every panel
 * method takes the panel's controls as arguments: an active check box plus parameter-name,
 * operator and value combo boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// Provides Parameter Filtering at the project scope
    /// </summary>
    public class ctlProjectParameterFilteringBase : UserControl
    {
        //Fields
        internal DashboardDS? mDashboard;
        /// <summary>
        /// Held as object and exposed through CurrentDocument, which casts it back to a Revit
        /// Document.
        /// </summary>
        internal object? mDocument;
        /// <summary>
        /// Filter settings in use: the caller's object in the first Initialize overload, a newly
        /// built one in the second. Update_ValueChoices reads its categories and its
        /// ApplicationLevel row.
        /// </summary>
        internal ParameterFilteringSettingsForProjectsDS? mParameterFilterDS;
        //Populated by CalculateDisplayedParameterChoices()
        internal ParameterChoicesDS mAvailableParameterChoices;
        internal ParameterChoicesDS mParameterChoices;
        //stores the Extra Parameter Choices
        internal ParameterChoicesDS mExtraParameterChoices;
        //the actual choices being displayed
        internal ParameterChoicesDS mDisplayedParameterChoices;
        /// <summary>
        /// Both Initialize overloads store subCategorySuffixAlias here; the subCategorySuffix
        /// argument itself is only passed to Common.CheckSubCategorySuffix.
        /// </summary>
        internal string? mSubCategorySuffix;

        /// <summary>
        /// Names matched case-sensitively against parameter definition names; a definition with a
        /// listed name never becomes a choice. The caller's object is stored by reference, not
        /// copied.
        /// </summary>
        internal PersistentListOfStrings mSkippedParameterNames;
        /// <summary>
        /// Built-in parameter type ids whose definitions are left out of the choices; copied from
        /// the caller's list, so later changes to that list have no effect here.
        /// </summary>
        internal List<string> mBuiltInParametersToSkip;
        /// <summary>
        /// Built-in parameter type ids whose choice rows keep their ParameterTypeId, which
        /// StoreParametersFromPanel later turns into ParameterTypeIdTypeIdVersionless and
        /// BuiltInParameterID on the filter row.
        /// </summary>
        internal List<string> mBuiltInParametersToProcess;
        /// <summary>
        /// When true, ValidatePanel warns about a bare number such as 12 entered for a spec that
        /// has unit symbols.
        /// </summary>
        internal bool mRestrictToDoubleCheck;
        /// <summary>
        /// Set by either Initialize overload and returned by EscapeWithoutSaveCheck.
        /// </summary>
        internal bool mbInitialized;

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary>
        /// Default constructor required for proper layout in Visual Designer.
        /// </summary>
        public ctlProjectParameterFilteringBase()
        {
            // mAvailableParameterChoices and the other choice sets stay unset here; an Initialize
            // overload must run before any method that reads them.
            mParameterChoices = new ParameterChoicesDS();
            // The double check defaults to on until Initialize replaces it with the caller's
            // value.
            mRestrictToDoubleCheck = true;
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the current document.
        /// </summary>
        internal Document CurrentDocument
        {
            get
            {
                // The null-forgiving cast returns null while no document has been stored yet;
                // Initialize sets it through the setter below.
                return (Document)this.mDocument!;
            }
            set
            {
                this.mDocument = value;
            }
        }

        /// <summary>
        /// Initializes with the parameter filtering settings for projects.
        /// </summary>
        /// <param name="subCategorySuffix">The required subcategory suffix.</param>
        /// <param name="document">The document.</param>
        /// <param name="dashboard">The dashboard DS.</param>
        /// <param name="parameterFilteringSettingsForProjectsDS">The parameter filtering settings for projects DS.</param>
        /// <param name="restrictNumericTypesToDoubleCheck">if set to <c>true</c> [restrict numeric types to double check].</param>
        /// <param name="initParameters">if set to <c>true</c> [init parameters].</param>
        /// <param name="subCategorySuffixAlias">An alias for the subcategory suffix (used for display only).</param>
        /// <param name="skippedParameterNames">The skipped parameter names.</param>
        /// <param name="builtInParametersToSkip">The built in parameters to skip.</param>
        /// <param name="builtInParametersToProcess">The built in parameters to process.</param>
        internal void Initialize(
                                  string subCategorySuffix,
                                  Document document,
                                  DashboardDS dashboard,
                                  ParameterFilteringSettingsForProjectsDS? parameterFilteringSettingsForProjectsDS,
                                  bool restrictNumericTypesToDoubleCheck,
                                  bool initParameters,
                                  string? subCategorySuffixAlias,
                                  PersistentListOfStrings? skippedParameterNames,
                                  List<string>? builtInParametersToSkip,
                                  List<string>? builtInParametersToProcess
                                )
        {
            // The suffix is validated, but only the alias is stored further down.
            Common.CheckSubCategorySuffix(subCategorySuffix);
            this.mbInitialized = true;
            _ = dashboard ?? throw new ArgumentNullException(nameof(dashboard));
            _ = document ?? throw new ArgumentNullException(nameof(document));
            Common.CheckDocument(document);

            // Only project documents are accepted; a family document raises a plain Exception.
            if (document.IsFamilyDocument)
            {
                throw new System.Exception("Is family document.");
            }
            _ = parameterFilteringSettingsForProjectsDS ?? throw new ArgumentNullException(nameof(parameterFilteringSettingsForProjectsDS));
            // The caller's settings must already be initialized, because
            // CalculateDisplayedParameterChoices reads their FilterForCategories and
            // Update_ValueChoices calls Single on their ApplicationLevel table.
            if (!parameterFilteringSettingsForProjectsDS.HasBeenInitialized)
            {
                throw new System.Exception("The Project Parameter Filtering Settings objct passed to Initialize() has not been initalized.");
            }

            // Store passed properties (after verifying they are valid)
            this.CurrentDocument = document;
            this.mSubCategorySuffix = subCategorySuffixAlias;

            // mDashboard must be stored before the last line, because
            // CalculateDisplayedParameterChoices walks its ProjectFamily table.
            this.mDashboard = dashboard;
            this.mParameterFilterDS = parameterFilteringSettingsForProjectsDS;
            this.mRestrictToDoubleCheck = restrictNumericTypesToDoubleCheck;

            // A null skip list becomes an empty one, so later lookups need no null checks.
            if (null == skippedParameterNames)
            {
                this.mSkippedParameterNames = new PersistentListOfStrings();
            }
            else
            {
                this.mSkippedParameterNames = skippedParameterNames;
            }

            if (builtInParametersToSkip is null)
            {
                this.mBuiltInParametersToSkip = [];
            }
            else
            {
                // The collection spread copies the caller's list, so the control keeps its own
                // snapshot.
                this.mBuiltInParametersToSkip = [.. builtInParametersToSkip];
            }

            if (builtInParametersToProcess is null)
            {
                this.mBuiltInParametersToProcess = [];
            }
            else
            {
                this.mBuiltInParametersToProcess = [.. builtInParametersToProcess];
            }

            // Builds the base choice set from the settings' categories. mDisplayedParameterChoices
            // is not touched here; SupplementAvailableParameterChoicesWithExtras builds it later.
            this.mAvailableParameterChoices = CalculateDisplayedParameterChoices(this.mParameterFilterDS);
        }

        /// <summary>
        /// Initializes with the parameter filtering settings for projects.
        /// </summary>
        /// <param name="subCategorySuffix">The required subcategory suffix.</param>
        /// <param name="document">The document.</param>
        /// <param name="dashboard">The dashboard DS.</param>
        /// <param name="builtInCategories">The built in categories.</param>
        /// <param name="requireAllActiveFiltersToBeValidated">if set to <c>true</c> [require all active filters to be validated].</param>
        /// <param name="caseSensitiveStringCompares">if set to <c>true</c> [case sensitive string compares].</param>
        /// <param name="restrictNumericTypesToDoubleCheck">if set to <c>true</c> [restrict numeric types to double check].</param>
        /// <param name="initParameters">if set to <c>true</c> [init parameters].</param>
        /// <param name="subCategorySuffixAlias">An alias for the subcategory suffix (used for display only).</param>
        /// <param name="includeAdditionalParameters">if set to <c>true</c> [include additional parameters].</param>
        /// <param name="skippedParameterNames">The skipped parameter names.</param>
        /// <param name="builtInParametersToSkip">The built in parameters to skip.</param>
        /// <param name="builtInParametersToProcess">The built in parameters to process.</param>
        /// <exception cref="System.Exception">
        /// Is family document.
        /// </exception>
        internal void Initialize(
                                  string subCategorySuffix,
                                  Document document,
                                  DashboardDS dashboard,
                                  List<BuiltInCategory> builtInCategories,
                                  bool requireAllActiveFiltersToBeValidated,
                                  bool caseSensitiveStringCompares,
                                  bool restrictNumericTypesToDoubleCheck,
                                  bool initParameters,
                                  string? subCategorySuffixAlias,
                                  bool includeAdditionalParameters,
                                  PersistentListOfStrings? skippedParameterNames,
                                  List<string>? builtInParametersToSkip,
                                  List<string>? builtInParametersToProcess
                                )
        {

            // This overload makes the same entry checks as the other, but it builds the settings
            // object here from separate flags and a category list instead of taking one in.
            Common.CheckSubCategorySuffix(subCategorySuffix);
            this.mbInitialized = true;
            _ = dashboard ?? throw new ArgumentNullException(nameof(dashboard));
            _ = document ?? throw new ArgumentNullException(nameof(document));

            if (document.IsFamilyDocument)
            {
                throw new System.Exception("Is family document.");
            }
            // A null category list is treated as empty. That leaves FilterForCategories empty, and
            // CalculateDisplayedParameterChoices then yields no choices.
            if (builtInCategories == null)
            {
                builtInCategories = [];
            }


            // Store passed properties (after verifying they are valid)
            this.CurrentDocument = document;
            this.mSubCategorySuffix = subCategorySuffixAlias;

            this.mDashboard = dashboard;
            this.mRestrictToDoubleCheck = restrictNumericTypesToDoubleCheck;
            if (skippedParameterNames == null)
            {
                this.mSkippedParameterNames = new PersistentListOfStrings();
            }
            else
            {
                this.mSkippedParameterNames = skippedParameterNames;
            }

            if (builtInParametersToSkip == null)
            {
                this.mBuiltInParametersToSkip = [];
            }
            else
            {
                this.mBuiltInParametersToSkip = [.. builtInParametersToSkip];
            }

            if (builtInParametersToProcess == null)
            {
                this.mBuiltInParametersToProcess = [];
            }
            else
            {
                this.mBuiltInParametersToProcess = [.. builtInParametersToProcess];
            }

            //Initialize() creates a mPFS
            this.mParameterFilterDS = new ParameterFilteringSettingsForProjectsDS();
            // Indexing ApplicationLevel[0] below needs at least one ApplicationLevel row to exist
            // after this call; otherwise those lines throw.
            this.mParameterFilterDS.Initialize();

            this.mParameterFilterDS.ApplicationLevel[0].AllActiveFiltersRequired = requireAllActiveFiltersToBeValidated;
            this.mParameterFilterDS.ApplicationLevel[0].CaseSensitiveStringCompares = caseSensitiveStringCompares;
            this.mParameterFilterDS.ApplicationLevel[0].IncludeAdditionalParameters = includeAdditionalParameters;
            // Each category becomes one FilterForCategories row holding the BuiltInCategory's
            // integer value, which is later compared with ProjectFamily CategoryID.
            foreach (BuiltInCategory builtInCategory in builtInCategories)
            {
                this.mParameterFilterDS.FilterForCategories.AddFilterForCategoriesRow((int)builtInCategory);
            }
            // AcceptChanges commits the new rows, so the settings start with no pending changes.
            this.mParameterFilterDS.AcceptChanges();

            //Do after setting up parameterFilteringSettingsForProjects
            this.mAvailableParameterChoices = CalculateDisplayedParameterChoices(this.mParameterFilterDS);
        }

        /// <summary>
        /// Needs mAvailableParameterChoices, set by Initialize, and mExtraParameterChoices to be
        /// assigned first. Copy duplicates both schema and rows, so adding extras leaves the
        /// available set unchanged.
        /// </summary>
        internal void SupplementAvailableParameterChoicesWithExtras()
        {
            //mDisplayedParameterChoices built here: the available choices plus the extra ones
            this.mDisplayedParameterChoices = (ParameterChoicesDS)this.mAvailableParameterChoices.Copy();

            foreach (ParameterChoicesDS.ParameterChoiceForgeRow row in this.mExtraParameterChoices.ParameterChoiceForge)
            {
                // An extra row is imported only when no row has the same parameter name and spec
                // id. For example, an extra matching an available row on both is dropped, while
                // the same name with a different spec is added.
                if (this.mDisplayedParameterChoices.ParameterChoiceForge.FindByParameterNameSpecTypeIdTypeIdVersionless(row.ParameterName, row.SpecTypeIdTypeIdVersionless) is null)
                {
                    this.mDisplayedParameterChoices.ParameterChoiceForge.ImportRow(row);
                }
            }
        }

        /// <summary>
        /// Resets the panel for new parameter filter.
        /// </summary>
        /// <param name="checkBoxIsFilterActive">The check box is filter active.</param>
        /// <param name="comboBoxParameterName">Name of the combo box parameter.</param>
        /// <param name="comboBoxOperator">The combo box operator.</param>
        /// <param name="textBoxValue">The text box value.</param>
        internal void ResetPanelForNewParameterFilter(CheckBox checkBoxIsFilterActive, ComboBox comboBoxParameterName, ComboBox comboBoxOperator,
            ComboBox textBoxValue)
        {
            _ = checkBoxIsFilterActive ?? throw new ArgumentNullException(nameof(checkBoxIsFilterActive));
            _ = comboBoxParameterName ?? throw new ArgumentNullException(nameof(comboBoxParameterName));
            _ = comboBoxOperator ?? throw new ArgumentNullException(nameof(comboBoxOperator));
            _ = textBoxValue ?? throw new ArgumentNullException(nameof(textBoxValue));

            // All four controls are cleared, so the panel starts as an inactive filter with no
            // choices.
            checkBoxIsFilterActive.Checked = false;
            comboBoxParameterName.Items.Clear();
            comboBoxParameterName.Text = string.Empty;
            comboBoxOperator.Items.Clear();
            comboBoxOperator.Text = string.Empty;
            // The value combo goes back to the editable DropDown style because
            // OperatorChoices_Update switches it to DropDownList for Yes/No parameters.
            textBoxValue.DropDownStyle = ComboBoxStyle.DropDown;
            textBoxValue.Items.Clear();
            textBoxValue.Text = string.Empty;
        }

        /// <summary>
        /// Validates the panel.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="panelTitle">The panel title.</param>
        /// <param name="checkBoxIsFilterActive">The check box is filter active.</param>
        /// <param name="comboBoxParameterName">Name of the combo box parameter.</param>
        /// <param name="comboBoxOperator">The combo box operator.</param>
        /// <param name="textBoxValue">The text box value.</param>
        /// <returns>EventLoggingDS.</returns>
        /// <exception cref="System.ArgumentNullException">checkBoxIsFilterActive
        /// or
        /// comboBoxParameterName
        /// or
        /// comboBoxOperator
        /// or
        /// textBoxValue</exception>
        internal EventLoggingDS ValidatePanel(string parent, string panelTitle, CheckBox checkBoxIsFilterActive, ComboBox comboBoxParameterName, ComboBox comboBoxOperator,
                     ComboBox textBoxValue)
        {
            _ = checkBoxIsFilterActive ?? throw new ArgumentNullException(nameof(checkBoxIsFilterActive));
            _ = comboBoxParameterName ?? throw new ArgumentNullException(nameof(comboBoxParameterName));
            _ = comboBoxOperator ?? throw new ArgumentNullException(nameof(comboBoxOperator));
            _ = textBoxValue ?? throw new ArgumentNullException(nameof(textBoxValue));

            string errorMessage = string.Empty;
            string? value = null;
            string? parameterName = comboBoxParameterName.Text;
            TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow? specTypeIdRow = null;
            List<TELBEZO.Revit.DashboardData.DashboardDS.SymbolTypeIdRow>? symbolTypeIdRows = null;
            string? connectedChoices = null;

            // Problems are collected in one event log instead of stopping at the first, so a
            // single call can report several errors and warnings; the log dataset is returned to
            // the caller.
            EventLoggingDSFunctions eventLogging = new(Common.GetEventLogName(), true, false, false);

            // An inactive filter is not checked, and no events are added for it.
            if (checkBoxIsFilterActive.Checked)
            {
                // A SelectedIndex below zero means the text is not one of the list items, so free
                // text that only resembles a parameter is rejected.
                if (comboBoxParameterName.SelectedIndex < 0 || string.IsNullOrWhiteSpace(parameterName))
                {
                    errorMessage = $"{panelTitle}: operator, or parameter name is null.";
                    _ = eventLogging.AddEvent(SeverityLevel.Error, errorMessage, parent);
                }

                // The operator must also be a real list selection, not typed text.
                if (comboBoxOperator.SelectedIndex < 0 || string.IsNullOrWhiteSpace(comboBoxOperator.Text))
                {
                    errorMessage = $"{panelTitle}: value, or value for parameter: {parameterName}, is null.";
                    _ = eventLogging.AddEvent(SeverityLevel.Error, errorMessage, parent);
                }

                // Checking continues after the failures above, so one panel can report a missing
                // name, a missing operator and an unknown parameter together.
                value = textBoxValue.Text;
                // The name is resolved through its display text to a dashboard spec row, and that
                // row's storage type decides which value check applies.
                specTypeIdRow = ParameterUtils.FindSpecTypeIdRowByDisplayText(parameterName);
                if (specTypeIdRow is null)
                {
                    errorMessage = $"ParameterName: {parameterName}, could not be found.";
                    _ = eventLogging.AddEvent(SeverityLevel.Error, errorMessage, parent);
                }
                else
                {
                    ForgeTypeId forgeTypeId = specTypeIdRow.GetSpecTypeId();
                    Autodesk.Revit.DB.StorageType storageType = StorageTypeFunctions.GetStorageType(forgeTypeId);
                    // The checks run in this order: no storage type is an error; string and
                    // ElementId values only warn when empty; every other value must be non-blank;
                    // Yes/No values must then be YES or NO; and the rest must parse as a number.
                    if (storageType == Autodesk.Revit.DB.StorageType.None)
                    {
                        errorMessage = $"ParameterName: {parameterName}, does not work with filtering.";
                        _ = eventLogging.AddEvent(SeverityLevel.Error, errorMessage, parent);
                    }
                    else if (storageType == Autodesk.Revit.DB.StorageType.String || storageType == Autodesk.Revit.DB.StorageType.ElementId)
                    {
                        // For these storage types an empty value gives a warning, not an error.
                        if (string.IsNullOrEmpty(value))
                        {
                            errorMessage = $"ParameterName: {parameterName}, does not allow empty values.";
                            _ = eventLogging.AddEvent(SeverityLevel.Warning, errorMessage, parent);
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(value))
                    {
                        errorMessage = $"Value for parameter: {parameterName}, is null.";
                        _ = eventLogging.AddEvent(SeverityLevel.Error, errorMessage, parent);
                    }
                    else if (forgeTypeId == SpecTypeId.Boolean.YesNo)
                    {
                        // Case and surrounding blanks of the typed value are removed before it is
                        // compared with the two constants.
                        if (value.ToUpperInvariant().Trim() != StorageTypeFunctions.strYES && value.ToUpperInvariant().Trim() != StorageTypeFunctions.strNO)
                        {
                            errorMessage = $"Value for parameter: {parameterName}, must be YES or NO.";
                            _ = eventLogging.AddEvent(SeverityLevel.Error, errorMessage, parent);
                        }
                    }
                    else
                    {
                        // Parsing uses the document's unit settings. connectedChoices lists the
                        // spec's unit symbols so that the messages can show them.
                        Units units = CurrentDocument.GetUnits();
                        symbolTypeIdRows = specTypeIdRow.GetSymbolTypeIdRows();
                        connectedChoices = ParameterUtils.GetSymbolTypeIdChoices(symbolTypeIdRows);
                        // Trace: "12" parses with the units and also as a plain double, so if the
                        // spec has symbol rows and the double check is on, a warning asks for
                        // units. "12 mm" fails double.TryParse and passes with no warning.
                        if (!UnitFormatUtils.TryParse(units, forgeTypeId, value, out double _))
                        {
                            errorMessage = $"Value: {value}, for Parameter: {parameterName}, could not be parsed as a number. Choices are {connectedChoices}.";
                            _ = eventLogging.AddEvent(SeverityLevel.Error, errorMessage, parent);
                        }
                        else if (this.mRestrictToDoubleCheck && symbolTypeIdRows.Count > 0 && double.TryParse(value, out double _))
                        {
                            errorMessage = $"Value: {value}, for Parameter: {parameterName}, please check that this value includes units. Choices are {connectedChoices}.";
                            _ = eventLogging.AddEvent(SeverityLevel.Warning, errorMessage, parent);
                        }
                    }
                }
            }
            return eventLogging.EventLoggingDS;
        }

        /// <summary>
        /// Stores the panel parameters in the given parameter filtering settings.
        /// </summary>
        /// <param name="mParameterFilterDS">The parameter filtering settings.</param>
        /// <param name="checkBoxIsFilterActive">The check box is filter active.</param>
        /// <param name="comboBoxParameterName">Name of the combo box parameter.</param>
        /// <param name="comboBoxOperator">The combo box operator.</param>
        /// <param name="textBoxValue">The text box value.</param>
        internal void StoreParametersFromPanel(ParameterFilteringSettingsForProjectsDS mParameterFilterDS, CheckBox checkBoxIsFilterActive, ComboBox comboBoxParameterName,
                                ComboBox comboBoxOperator, ComboBox textBoxValue)
        {
            // Appends one ParameterFilter row to the settings passed in, which here is the
            // parameter named mParameterFilterDS, not the field of that name.
            bool IsFilterActive = checkBoxIsFilterActive.Checked;

            // The parameter is found by matching the combo text against display texts in
            // mDisplayedParameterChoices, so that set must be built first. Text with no match
            // stores an empty name and spec id.
            ParameterChoicesDS.ParameterChoiceForgeRow? selectedRow = this.mDisplayedParameterChoices.ParameterChoiceForge.FindByDisplayText(comboBoxParameterName.Text);

            string ParameterName;
            string specTypeIdTypeIdVersionless;
            if (selectedRow is null)
            {
                ParameterName = string.Empty;
                specTypeIdTypeIdVersionless = string.Empty;
            }
            else
            {
                ParameterName = selectedRow.ParameterName;
                specTypeIdTypeIdVersionless = selectedRow.SpecTypeIdTypeIdVersionless;
            }

            // The operator is stored as the integer value of the enum chosen from the combo's
            // display text.
            int ParameterFilterOperatorEnumValue = (int)ParameterFilterOperatorUtils.GetParameterFilterOperator(comboBoxOperator.Text);
            string Value = textBoxValue.Text;

            // This local mDashboard hides the field and comes from Common.GetDashboard.
            DashboardDS mDashboard = Common.GetDashboard();
            TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow? theSpecTypeIdRow = mDashboard.SpecTypeId.FindByTypeId(specTypeIdTypeIdVersionless);
            // int.MinValue marks "no legacy parameter type"; it is passed to AddParameterFilterRow
            // and then replaced by a database null below.
            int ParameterTypeEnumValue = int.MinValue;
            if (theSpecTypeIdRow is TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow && !theSpecTypeIdRow.IsLegacyParameterTypeEnumValueNull())
            {
                ParameterTypeEnumValue = (int)(theSpecTypeIdRow.LegacyParameterTypeEnumValue);
            }

            ParameterFilteringSettingsForProjectsDS.ParameterFilterRow parameterFilter =
                    mParameterFilterDS.ParameterFilter.AddParameterFilterRow(IsFilterActive, ParameterName, ParameterTypeEnumValue, ParameterFilterOperatorEnumValue, Value,
                                                  0, specTypeIdTypeIdVersionless, string.Empty);

            // Example: a spec row with no legacy enum value leaves the marker in place, so
            // ParameterTypeID ends up null rather than int.MinValue.
            if (ParameterTypeEnumValue == int.MinValue) { parameterFilter.SetParameterTypeIDNull(); }

            // A blank spec id is stored as null, not as an empty string.
            if (string.IsNullOrWhiteSpace(specTypeIdTypeIdVersionless))
            {
                parameterFilter.SetSpecTypeIdTypeIdVersionlessNull();
            }
            // Both built-in columns start as null and are filled below only when the chosen row
            // carries a parameter type id that the dashboard knows.
            parameterFilter.SetBuiltInParameterIDNull();
            parameterFilter.SetParameterTypeIdTypeIdVersionlessNull();


            if (selectedRow is not null)
            {
                // Only choices from the built-in process list have this id, so every other
                // parameter keeps both columns null.
                if (!selectedRow.IsParameterTypeIdTypeIdVersionlessNull())
                {
                    var parameterTypeIdRow = mDashboard.ParameterTypeId.FindByTypeId(selectedRow.ParameterTypeIdTypeIdVersionless);
                    if (parameterTypeIdRow is not null)
                    {
                        parameterFilter.ParameterTypeIdTypeIdVersionless = parameterTypeIdRow.TypeId;
                        if (!parameterTypeIdRow.IsLegacyBuiltInParameterEnumValueNull())
                        {
                            parameterFilter.BuiltInParameterID = parameterTypeIdRow.LegacyBuiltInParameterEnumValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Populates the parameter name combo box with the displayed parameter choices.
        /// </summary>
        /// <param name="comboBoxParameterName">Name of the combo box parameter.</param>
        /// <exception cref="System.ArgumentNullException">
        /// comboBoxParameterName
        /// or
        /// mDisplayedParameterChoices
        /// </exception>
        internal void PopulateAvailableParameterChoices(ComboBox comboBoxParameterName)
        {
            if (comboBoxParameterName == null)
            {
                throw new ArgumentNullException(nameof(comboBoxParameterName));
            }
            if (this.mDisplayedParameterChoices == null)
            {
                throw new ArgumentNullException(nameof(mDisplayedParameterChoices));
            }

            // The current name is remembered only when an item is actually selected, so typed text
            // that is not in the list is dropped.
            string? oldName = null;
            if (comboBoxParameterName.SelectedIndex >= 0)
            {
                oldName = comboBoxParameterName.Text;
            }
            comboBoxParameterName.Items.Clear();

            // Index 0 is a blank entry that lets the user clear the choice, so the choice rows
            // start at index 1.
            _ = comboBoxParameterName.Items.Add(string.Empty);

            bool foundIt = false;
            foreach (ParameterChoicesDS.ParameterChoiceForgeRow row in this.mDisplayedParameterChoices.ParameterChoiceForge)
            {
                // The old name is compared with each row's GetDisplayText using a culture-aware,
                // case-sensitive comparison; the rows themselves are added as items.
                if (oldName is not null && !foundIt && row.GetDisplayText().Equals(oldName, StringComparison.InvariantCulture))
                {
                    foundIt = true;
                }
                _ = comboBoxParameterName.Items.Add(row);
            }
            // If the old name is no longer among the choices, the combo is left with no selection.
            if (foundIt) { comboBoxParameterName.Text = oldName; }
        }

        /// <summary>
        /// Populates the operator choices for the chosen parameter (parameterName).
        /// </summary>
        /// <param name="comboBoxParameterName">Name of the combo box parameter.</param>
        /// <param name="comboBoxOperator">The combo box operator.</param>
        /// <param name="comboBoxValue">The combo box value.</param>
        /// <exception cref="System.ArgumentNullException">
        /// comboBoxParameterName
        /// or
        /// comboBoxOperator
        /// or
        /// comboBoxValue
        /// </exception>
        internal void OperatorChoices_Update(ComboBox? comboBoxParameterName, ComboBox? comboBoxOperator, ComboBox? comboBoxValue)
        {
            _ = comboBoxParameterName ?? throw new ArgumentNullException(nameof(comboBoxParameterName));
            _ = comboBoxOperator ?? throw new ArgumentNullException(nameof(comboBoxOperator));
            _ = comboBoxValue ?? throw new ArgumentNullException(nameof(comboBoxValue));

            bool displayingMessage = false;
            // With no selected parameter there are no operators, so the operator list is emptied.
            if (string.IsNullOrWhiteSpace(comboBoxParameterName.Text) || comboBoxParameterName.SelectedIndex < 0)
            {
                comboBoxOperator.SelectedIndex = -1;
                comboBoxOperator.Items.Clear();
            }
            else
            {
                // A display text that is missing from mDisplayedParameterChoices is handled after
                // this branch by the same clearing as an empty selection.
                ParameterChoicesDS.ParameterChoiceForgeRow? parameterChoiceRow = this.mDisplayedParameterChoices.ParameterChoiceForge.FindByDisplayText(comboBoxParameterName.Text);
                if (parameterChoiceRow == null)
                {
                    displayingMessage = true;
                }
                else
                {
                    // forgeTypeId stays null when the choice's spec id has no dashboard row, and
                    // that null is passed to GetParameterFilterOperators.
                    ForgeTypeId? forgeTypeId = null;
                    DashboardDS mDashboard = Common.GetDashboard();
                    DashboardDS.SpecTypeIdRow? specTypeIdRow = mDashboard.SpecTypeId.FindByTypeId(parameterChoiceRow.SpecTypeIdTypeIdVersionless);
                    if (specTypeIdRow is not null)
                    {
                        forgeTypeId = specTypeIdRow.GetSpecTypeId();
                    }

                    // Operators are refreshed before values, and values before the Yes/No
                    // override, which replaces whatever Update_ValueChoices loaded.
                    Update_OperatorChoices(comboBoxOperator, forgeTypeId);

                    // Update_ValueChoices still sees the previous DropDownStyle, so after a switch
                    // away from a Yes/No parameter the old value is kept only if it matches one of
                    // the new choices.
                    Update_ValueChoices(comboBoxValue, parameterChoiceRow);

                    // Every parameter that is not Yes/No then gets a sorted, editable value list.
                    comboBoxValue.Sorted = true;
                    comboBoxValue.DropDownStyle = ComboBoxStyle.DropDown;

                    if (forgeTypeId is not null && forgeTypeId == SpecTypeId.Boolean.YesNo)
                    {
                        string oldValue = comboBoxValue.Text;
                        // Sorting is turned off before the items are added, so YES stays at index
                        // 0 and NO at index 1, which the SelectedIndex values below rely on.
                        comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxValue.Sorted = false;
                        comboBoxValue.Items.Clear();
                        _ = comboBoxValue.Items.Add(StorageTypeFunctions.strYES);
                        _ = comboBoxValue.Items.Add(StorageTypeFunctions.strNO);
                        // The earlier text is kept when it matches YES or NO ignoring case. For
                        // example, "no" selects index 1, and any other text leaves nothing
                        // selected.
                        if (oldValue.ToUpperInvariant() == StorageTypeFunctions.strYES.ToUpperInvariant())
                        {
                            comboBoxValue.SelectedIndex = 0;
                        }
                        else if (oldValue.ToUpperInvariant() == StorageTypeFunctions.strNO.ToUpperInvariant())
                        {
                            comboBoxValue.SelectedIndex = 1;
                        }
                        else
                        {
                            comboBoxValue.SelectedIndex = -1;
                        }
                    }
                }
            }
            if (displayingMessage)
            {
                comboBoxOperator.SelectedIndex = -1;
                comboBoxOperator.Items.Clear();
            }
        }

        /// <summary>
        /// Warns the user when the control has not been initialized and an exit without save is requested.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="exitWithoutSave">if set to <c>true</c> [exit without save].</param>
        /// <returns><c>true</c> if the control has been initialized; otherwise <c>false</c>.</returns>
        internal bool EscapeWithoutSaveCheck(IWin32Window owner, bool exitWithoutSave)
        {
            // The warning appears only when the caller asks to exit without saving and the control
            // was never initialized; the initialized flag is returned in either case.
            if (!this.mbInitialized & exitWithoutSave)
            {
                _ = System.Windows.Forms.MessageBox.Show(owner, "Please make a notation and REDO!", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return this.mbInitialized;
        }


        /// <summary>
        /// Rebuilds the operator combo from the given list as display strings from
        /// ParameterFilterOperatorUtils.GetDisplayText, which StoreParametersFromPanel turns back
        /// into the enum with GetParameterFilterOperator.
        /// </summary>
        private void Update_OperatorChoices(System.Windows.Forms.ComboBox comboBoxOperator, List<ParameterFilterOperator> forgeType)
        {
            if (comboBoxOperator == null)
            {
                throw new ArgumentNullException(nameof(comboBoxOperator));
            }
            if (forgeType == null)
            {
                throw new ArgumentNullException(nameof(forgeType));
            }

            // Only a real selection is remembered; typed text is dropped.
            string? oldOperator = null;
            if (comboBoxOperator.SelectedIndex >= 0)
            {
                oldOperator = comboBoxOperator.Text;
            }
            comboBoxOperator.Items.Clear();

            bool foundIt = false;
            string row;
            foreach (ParameterFilterOperator enumValue in forgeType)
            {
                row = ParameterFilterOperatorUtils.GetDisplayText(enumValue);
                if (oldOperator is not null && !foundIt && row.Equals(oldOperator, StringComparison.InvariantCulture))
                {
                    foundIt = true;
                }
                _ = comboBoxOperator.Items.Add(row);
            }
            // A previous operator that the new parameter no longer allows is not restored.
            if (foundIt) { comboBoxOperator.Text = oldOperator; }
        }

        /// <summary>
        /// Maps a spec, which may be null, to its allowed operators and hands them to the list
        /// overload.
        /// </summary>
        private void Update_OperatorChoices(ComboBox comboBoxOperator, ForgeTypeId? forgeTypeId)
        {
            List<ParameterFilterOperator> properOperators = ParameterFilterOperatorTools.GetParameterFilterOperators(forgeTypeId);
            Update_OperatorChoices(comboBoxOperator, properOperators);
        }

        /// <summary>
        /// With caseSensitive true, each entry is compared using InvariantCulture, which is
        /// case-sensitive; the only caller in this class passes true.
        /// </summary>
        private bool IsInValueIsInList(List<string> haystack, string needle, bool caseSensitive)
        {
            if (!caseSensitive)
            {
                return haystack.Contains(needle);
            }
            foreach (string hay in haystack)
            {
                if (hay.Equals(needle, StringComparison.InvariantCulture))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the set of parameters the user may filter on. For each category in the settings,
        /// it walks every dashboard ProjectFamily of that category and each of that family's
        /// parameter definitions. It reads mDashboard, mSkippedParameterNames and both built-in
        /// lists, so those fields must be set first, as both Initialize overloads do. An empty
        /// category list gives an empty result.
        /// </summary>
        private ParameterChoicesDS CalculateDisplayedParameterChoices(ParameterFilteringSettingsForProjectsDS pFs)
        {

            if (null == pFs)
            {
                throw new ArgumentNullException(nameof(pFs));
            }

            string displayText = string.Empty;
            ParameterChoicesDS.ParameterChoiceForgeRow? displayRow = null;
            ParameterChoicesDS availableParameterSpace = new();
            foreach (ParameterFilteringSettingsForProjectsDS.FilterForCategoriesRow categoryRow in pFs.FilterForCategories)
            {
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyRow projectFamilyRow in this.mDashboard.ProjectFamily)
                {
                    if (projectFamilyRow.CategoryID == categoryRow.CategoryID)
                    {
                        foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow familyParameterDefnRow in
                                            projectFamilyRow.GetProjectFamilyParameterDefinitionRows())
                        {

                            // Three filters apply in order: skipped names, built-ins on the skip
                            // list, then family parameters. A definition that passes all three
                            // either becomes a new choice or updates an existing one.
                            if (this.IsInValueIsInList(this.mSkippedParameterNames.ListOfStrings, familyParameterDefnRow.Name, true))
                            {
                                continue;
                            }
                            // A built-in is skipped only when it has a parameter type id listed in
                            // mBuiltInParametersToSkip; a built-in without that id is kept.
                            if ((familyParameterDefnRow.IsBuiltIn && !familyParameterDefnRow.IsParameterTypeIdTypeIDNull()) &&
                                this.mBuiltInParametersToSkip.Contains(familyParameterDefnRow.ParameterTypeIdTypeID))
                            {
                                continue;
                            }

                            if (familyParameterDefnRow.IsFamily)
                            {
                                continue;
                            }

                            // The display text prefers the spec id, then the legacy parameter
                            // type, then the bare name. Definitions from several families that
                            // give the same text merge into one choice.
                            if (!familyParameterDefnRow.IsSpecTypeIdTypeIdNull())
                            {
                                displayText = ParameterUtils.GetDisplayText(familyParameterDefnRow.Name, familyParameterDefnRow.SpecTypeIdTypeId);
                            }
                            else if (!familyParameterDefnRow.IsParameterTypeIDNull())
                            {
                                displayText = ParameterUtils.GetDisplayText(familyParameterDefnRow.Name, familyParameterDefnRow.ParameterTypeID);
                            }
                            else
                            {
                                displayText = familyParameterDefnRow.Name;
                            }

                            displayRow = availableParameterSpace.ParameterChoiceForge.FindByDisplayText(displayText);
                            // The first time a display text is seen, a new choice row is created.
                            if (null == displayRow) // NEW
                            {
                                string specTypeIdTypeIdVersionless = string.Empty;
                                if (!familyParameterDefnRow.IsSpecTypeIdTypeIdNull())
                                {
                                    specTypeIdTypeIdVersionless = familyParameterDefnRow.SpecTypeIdTypeId;
                                }
                                else if (!familyParameterDefnRow.IsParameterTypeIDNull())
                                {
                                    // When the spec is known only through the legacy enum, the
                                    // spec id of the matching row is stored. If the lookup fails,
                                    // the stored spec id stays empty, and later lookups by spec id
                                    // will not find such choices.
                                    TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow? specTypeIdWithLEGACYEnum = Common.GetDashboard().SpecTypeId.FindByLegacyParameterTypeEnumValue(familyParameterDefnRow.ParameterTypeID);
                                    if (specTypeIdWithLEGACYEnum is not null)
                                    {
                                        specTypeIdTypeIdVersionless = specTypeIdWithLEGACYEnum.TypeId;
                                    }
                                }
                                string forgeTypeIdString = string.Empty;

                                // Rows are keyed by name and spec id. Example: one family defines
                                // a parameter by spec id and another only by the legacy enum that
                                // maps to the same spec; their display texts may differ, but the
                                // second is not added.
                                if (availableParameterSpace.ParameterChoiceForge.FindByParameterNameSpecTypeIdTypeIdVersionless(familyParameterDefnRow.Name, specTypeIdTypeIdVersionless) is null)
                                {
                                    ParameterChoicesDS.ParameterChoiceForgeRow newRow = availableParameterSpace.ParameterChoiceForge.AddParameterChoiceForgeRow(familyParameterDefnRow.Name, specTypeIdTypeIdVersionless, forgeTypeIdString);

                                    // Only built-ins on the process list keep their parameter type
                                    // id; for all other rows the column is set to null.
                                    if (!familyParameterDefnRow.IsParameterTypeIdTypeIDNull() && this.mBuiltInParametersToProcess.Contains(familyParameterDefnRow.ParameterTypeIdTypeID))
                                    {
                                        newRow.ParameterTypeIdTypeIdVersionless = familyParameterDefnRow.ParameterTypeIdTypeID;
                                    }
                                    else
                                    {
                                        newRow.SetParameterTypeIdTypeIdVersionlessNull();
                                    }
                                }

                            }
                            else // displayRow exists
                            {
                                // A later definition with the same display text overwrites the
                                // existing choice's spec and parameter type ids, but only when it
                                // is a built-in on the process list.
                                if (!familyParameterDefnRow.IsParameterTypeIdTypeIDNull() && this.mBuiltInParametersToProcess.Contains(familyParameterDefnRow.ParameterTypeIdTypeID))
                                {
                                    displayRow.SpecTypeIdTypeIdVersionless = familyParameterDefnRow.SpecTypeIdTypeId;
                                    displayRow.ParameterTypeIdTypeIdVersionless = familyParameterDefnRow.ParameterTypeIdTypeID;
                                }
                            }
                        }
                    }
                }
            }
            return availableParameterSpace;
        }

        /// <summary>
        /// Refills the value combo with the distinct values that the dashboard records for the
        /// chosen parameter. The values come from the instance, type and instance phase value rows
        /// of families in the filtered categories, and the method then tries to keep the text the
        /// user had.
        /// </summary>
        private void Update_ValueChoices(ComboBox comboBoxValue, ParameterChoicesDS.ParameterChoiceForgeRow chosenParameter)
        {
            if (comboBoxValue is null)
            {
                throw new ArgumentNullException(nameof(comboBoxValue));
            }
            if (chosenParameter is null)
            {
                throw new ArgumentNullException(nameof(chosenParameter));
            }

            string oldValue = comboBoxValue.Text;
            comboBoxValue.Items.Clear();
            List<string> choicesForValue = [];
            List<int> categories = [];
            List<DashboardDS.ProjectFamilyRow> projectFamilyRows;

            // With no category filter the search covers every dashboard category, unlike
            // CalculateDisplayedParameterChoices, which yields no choices in that case.
            if (this.mParameterFilterDS.FilterForCategories.Count > 0)
            {
                foreach (ParameterFilteringSettingsForProjectsDS.FilterForCategoriesRow row in this.mParameterFilterDS.FilterForCategories)
                {
                    categories.Add(row.CategoryID);
                }
            }
            else
            {
                foreach (DashboardDS.CategoryRow row in Common.GetDashboard().Category)
                {
                    categories.Add(row.ID);
                }
            }

            projectFamilyRows = [];

            foreach (DashboardDS.ProjectFamilyRow projectFamilyRow in this.mDashboard.ProjectFamily)
            {
                if (categories.Contains(projectFamilyRow.CategoryID))
                {
                    projectFamilyRows.Add(projectFamilyRow);
                }
            }
            // Single throws InvalidOperationException unless the settings hold exactly one
            // ApplicationLevel row; the row itself is not used.
            _ = this.mParameterFilterDS.ApplicationLevel.Single();

            foreach (DashboardDS.ProjectFamilyRow projectFamilyRow in projectFamilyRows)
            {
                foreach (DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefnRow in projectFamilyRow.GetProjectFamilyParameterDefinitionRows())
                {
                    // A definition matches when its spec id equals the choice's spec id ignoring
                    // case and its name equals the choice's name case-sensitively. Definitions
                    // with no spec id never match, so a choice stored with an empty spec id gets
                    // no values.
                    if ((projectFamilyParameterDefnRow.IsSpecTypeIdTypeIdNull() == false) &&
                        (projectFamilyParameterDefnRow.SpecTypeIdTypeId.Equals(chosenParameter.SpecTypeIdTypeIdVersionless, StringComparison.InvariantCultureIgnoreCase)) &&
                         (projectFamilyParameterDefnRow.Name.Equals(chosenParameter.ParameterName, StringComparison.InvariantCulture)))
                    {
                        foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceParameterValueRow valueRow in
                            projectFamilyParameterDefnRow.GetProjectFamilyInstanceParameterValueRows())
                        {
                            // Rows without a value are skipped, and duplicates are removed by
                            // exact string match, so "Red" and "red" both appear.
                            if (valueRow.HasValue && !choicesForValue.Contains(valueRow.ValueAsString))
                            {
                                choicesForValue.Add(valueRow.ValueAsString);
                            }
                        }

                        foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeParameterValueRow valueRow in projectFamilyParameterDefnRow.GetProjectFamilyTypeParameterValueRows())
                        {
                            if (valueRow.HasValue && !choicesForValue.Contains(valueRow.ValueAsString))
                            {
                                choicesForValue.Add(valueRow.ValueAsString);
                            }
                        }

                        foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstancePhaseParameterValueRow valueRow in
                            projectFamilyParameterDefnRow.GetProjectFamilyInstancePhaseParameterValueRows())
                        {
                            if (valueRow.HasValue && !choicesForValue.Contains(valueRow.ValueAsString))
                            {
                                choicesForValue.Add(valueRow.ValueAsString);
                            }
                        }
                    }
                }
            }
            // Unlike the duplicate check, the match against the old text ignores case.
            bool foundMatch = false;
            foreach (string str in choicesForValue)
            {
                _ = comboBoxValue.Items.Add(str);
                if (!foundMatch && !string.IsNullOrEmpty(oldValue))
                {
                    if (str.Equals(oldValue, StringComparison.InvariantCultureIgnoreCase))
                    {
                        foundMatch = true;
                    }
                }
            }

            // The selection is cleared first; the text is then restored depending on the combo's
            // style.
            comboBoxValue.SelectedIndex = -1;
            if (oldValue is not null)
            {
                // In DropDownList style the old text is put back only when it matched a listed
                // value. In DropDown style it is always put back, so a typed value survives a
                // change of parameter.
                if ((comboBoxValue.DropDownStyle == ComboBoxStyle.DropDownList) & foundMatch)
                {
                    comboBoxValue.Text = oldValue;
                }
                else if (comboBoxValue.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    comboBoxValue.Text = oldValue;
                }
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, before the base control
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ctlProjectParameterFilteringBase
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "ctlProjectParameterFilteringBase";
            Size = new System.Drawing.Size(477, 167);
            ResumeLayout(false);

        }
        #endregion
    }
}
