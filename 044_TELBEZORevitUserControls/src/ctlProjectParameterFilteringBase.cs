using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Util.LoggingTools;


namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// User control. Serves as a base class for parameter filtering user controls.
    /// </summary>
    public partial class ctlProjectParameterFilteringBase : UserControl
    {
        /// <summary>
        /// Initial object of known DashboardDS types
        /// </summary>
        internal DashboardDS pDashboardDS;
        /// <summary>
        /// Reference to the Revit document
        /// </summary>
        internal object pDocument;
        /// <summary>
        /// Table of all current settings for parameter filtering (used to limit parameter choices)
        /// </summary>
        internal ParameterFilteringSettingsForProjectsDS pParameterFilteringSettingsForProjectsDS;
        /// <summary>
        /// Table with all built-in and user-defined parameters that exist in the current Revit project
        /// </summary>
        internal ParameterChoicesDS pParameterDefinitionsDS;
        /// <summary>
        /// List of initial CTL lists to show as parameter names.
        /// </summary>
        internal ParameterChoicesDS pParameterListTypesInitialDS;
        /// <summary>
        /// List of even-less-parameters to show as parameter names in the combobox.
        /// </summary>
        internal ParameterChoicesDS pParameterListTypesNewDS;
        /// <summary>
        /// Parameter choices DataSet created when the control is constructed.
        /// </summary>
        internal ParameterChoicesDS pParameterChoicesDS;
        /// <summary>
        /// Not used any more. String to add on to the filtering UserControl group box caption.
        /// </summary>
        internal string pCaptionSuffix;
        /// <summary>
        /// Contains the names of the parameters to ignore.
        /// </summary>
        internal PersistentListOfStrings pParameterNamesToIgnore;
        /// <summary>
        /// List of supplemental built-in parameters to show as parameter names in the combobox.
        /// </summary>
        internal List<int> pParameterTypesDesignatedListIncluded;
        /// <summary>
        /// List of supplemental built-in parameters to show as the VALUES ONLY of the filtering checkbox opjects.
        /// </summary>
        internal List<int> pParameterTypesListValuesOnly;
        /// <summary>
        /// True by default; when true, validation warns about plain numeric values
        ///  entered for parameters that have symbol type IDs.
        /// </summary>
        internal bool pPickingCategories;
        /// <summary>
        /// Set to true when the control is initialized. If false, then that means that we need to propose to the user that they
        ///  use a different project in which to comprehensively develop the filtering experession(s).
        /// </summary>
        internal bool pShowedSampleFamiliesWorkedContinueRequested;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="ctlProjectParameterFilteringBase" /> class.
        /// This is usually called from the design view.
        /// </summary>
        public ctlProjectParameterFilteringBase()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // Add any initialization after the InitializeComponent() call.
            this.pParameterChoicesDS = new ParameterChoicesDS();

            this.pPickingCategories = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ctlProjectParameterFilteringBase" /> class.
        /// This is usually not called from the design view.
        /// </summary>
        /// <param name="strUniqueDashboardID">String uniquely describes the data region of the Dashboard. For error logging.</param>
        /// <param name="objFilteringDoc">Reference to the Revit document</param>
        /// <param name="objDS">Initial object of known DashboardDS types</param>
        /// <param name="objSettingsDS">Specifics about how filtering is applied</param>
        /// <param name="booAllActiveFiltersRequired">Stored as the setting that enables the numeric-value warning during validation.</param>
        /// <param name="booIncludeAdditionalParameters">Not used any more.</param>
        /// <param name="strCaptionSuffix">Not used any more. String to add on to the filtering UserControl group box caption</param>
        /// <param name="objParameterNamesToIgnore">List strings of parameters to specifically ignore when showing lists of parameters
        ///  for the user to select from, or showing pars[ed lists of substantive parameters that the user has filtered and designated</param>
        /// <param name="objIncludedBuiltInParameterTypes">List of Enumeration values corresponding to built-in Parameter Types
        ///  to include in the list when showing lists of parameters
        ///  for the user to select from, or showing pars[ed lists of substantive parameters that the user has filtered and designated.
        /// </param>
        /// <param name="objParameterTypesListValuesOnly">List of Enumeration values corresponding to built-in Parameter Types
        ///  to include but without description of IDs when showing lists of parameters
        ///  for the user to select from, or showing pars[ed lists of substantive parameters that the user has filtered and designated.
        /// </param>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="Exception">Revit document is a family document or the settings have not been initialized.</exception>
        internal void Initialize(string strUniqueDashboardID,
                                Document objFilteringDoc,
                                DashboardDS objDS,
                                ParameterFilteringSettingsForProjectsDS objSettingsDS,
                                bool booAllActiveFiltersRequired,
                                bool booIncludeAdditionalParameters,
                                string strCaptionSuffix,
                                PersistentListOfStrings objParameterNamesToIgnore,
                                List<BuiltInParameter> objIncludedBuiltInParameterTypes,
                                List<BuiltInParameter> objParameterTypesListValuesOnly)
        {
            // This call runs before any argument is checked, so it is the first place an invalid
            // unique ID is rejected.
            Common.EnsureValidUniqueString(strUniqueDashboardID);
            // Set true on every initialization; within this class nothing sets it false, so the
            // warning in ContinueAfterSampleFamiliesCheck appears only if another member clears
            // it.
            this.pShowedSampleFamiliesWorkedContinueRequested = true;

            #region Validate arguments passed in, then store the reference to the project file and the Dashboard settings in this instance of the user control's settings
            if (objDS == null)
            {
                throw new System.ArgumentNullException("objDS");
            }
            if (objFilteringDoc == null)
            {
                throw new System.ArgumentNullException("objFilteringDoc");
            }
            Common.EnsureValidDocument(objFilteringDoc);
            if (objFilteringDoc.IsFamilyDocument)
            {
                throw new System.Exception("Parameter filtering not for use via click of Applications driven from the Family Editor, only Project Files.");
            }
            if (objSettingsDS == null)
            {
                throw new System.ArgumentNullException("objSettingsDS");
            }
            if (!objSettingsDS.HasBeenInitialized)
            {
                throw new System.Exception("Project-level parameter filtering settings have not been initialized.");
            }

            this.Document = objFilteringDoc;
            this.pCaptionSuffix = strCaptionSuffix;
            this.pDashboardDS = objDS;
            this.pParameterFilteringSettingsForProjectsDS = objSettingsDS;
            this.pPickingCategories = booAllActiveFiltersRequired;
            if (objParameterNamesToIgnore == null)
            {
                this.pParameterNamesToIgnore = new PersistentListOfStrings();
            }
            else
            {
                this.pParameterNamesToIgnore = objParameterNamesToIgnore;
            }
            if (objIncludedBuiltInParameterTypes == null)
            {
                this.pParameterTypesDesignatedListIncluded = new System.Collections.Generic.List<int>();
            }
            else
            {
                // Cast<int> works on the enum values because a boxed enum unboxes to its
                // underlying int, so each entry keeps its numeric built-in parameter value.
                this.pParameterTypesDesignatedListIncluded = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Cast<int>(objIncludedBuiltInParameterTypes));
            }
            if (objParameterTypesListValuesOnly == null)
            {
                this.pParameterTypesListValuesOnly = new System.Collections.Generic.List<int>();
            }
            else
            {
                this.pParameterTypesListValuesOnly = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Cast<int>(objParameterTypesListValuesOnly));
            }
            // Must run after the ignore list and both built-in lists are stored, because the build
            // reads all three.
            this.pParameterListTypesInitialDS = this.BuildParameterListTypesInitialDS(this.pParameterFilteringSettingsForProjectsDS);
            #endregion
        }


        /// <summary>
        /// Initializes and refreshes reference to the Revit document
        /// </summary>
        /// <param name="strUniqueDashboardID">String uniquely describes the data region of the Dashboard. For error logging.</param>
        /// <param name="objFilteringDoc">Reference to the Revit document</param>
        /// <param name="objDS">Initial object of known DashboardDS types</param>
        /// <param name="objCategoriesToFilter">List of Enumeration values corresponding to categories to filter.</param>
        /// <param name="booAllActiveFiltersRequired">If true, then all filter experessions should pass after being evaluated;
        /// if false, then any passing filters expression lets a family be included in the change list.</param>
        /// <param name="booCaseSensitiveStringCompares">Is case important when evaluating string expressions?</param>
        /// <param name="booIncludeNonParameterFilters">Stored as the setting that enables the numeric-value warning during validation.</param>
        /// <param name="booIncludeDesignOption">Not used any more.</param>
        /// <param name="strCaptionSuffix">Not used any more. String to add on to the filtering UserControl group box caption</param>
        /// <param name="booIncludeAdditionalParameters">If true, then there are additional parameters (such as Design Option) to include if filtering objects;
        /// if false, then filtering only occurs which defined and active parameters that are not built-in.</param>
        /// <param name="objParameterNamesToIgnore">List strings of parameters to specifically ignore when showing lists of parameters
        ///  for the user to select from, or showing pars[ed lists of substantive parameters that the user has filtered and designated</param>
        /// <param name="objIncludedBuiltInParameterTypes">List of Enumeration values corresponding to built-in Parameter Types
        ///  to include in the list when showing lists of parameters
        ///  for the user to select from, or showing pars[ed lists of substantive parameters that the user has filtered and designated.
        /// </param>
        /// <param name="objParameterTypesListValuesOnly">List of Enumeration values corresponding to built-in Parameter Types
        ///  to include but without description of IDs when showing lists of parameters
        ///  for the user to select from, or showing pars[ed lists of substantive parameters that the user has filtered and designated.
        /// </param>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        /// <exception cref="Exception">Revit document is a family document.</exception>
        internal void Initialize(string strUniqueDashboardID,
                                Document objFilteringDoc,
                                DashboardDS objDS,
                                List<BuiltInCategory> objCategoriesToFilter,
                                bool booAllActiveFiltersRequired,
                                bool booCaseSensitiveStringCompares,
                                bool booIncludeNonParameterFilters,
                                bool booIncludeDesignOption,
                               string strCaptionSuffix,
                                bool booIncludeAdditionalParameters,
                                PersistentListOfStrings objParameterNamesToIgnore,
                                List<BuiltInParameter> objIncludedBuiltInParameterTypes,
                                List<BuiltInParameter> objParameterTypesListValuesOnly)
        {
            // Unlike the other overload, this one does not call EnsureValidDocument, and it takes
            // its settings from the arguments.
            Common.EnsureValidUniqueString(strUniqueDashboardID);
            this.pShowedSampleFamiliesWorkedContinueRequested = true;

            #region Validate arguments passed in, then store the reference to the project file and the Dashboard settings in this instance of the user control's settings
            if (objDS == null)
            {
                throw new System.ArgumentNullException("objDS");
            }
            if (objFilteringDoc == null)
            {
                throw new System.ArgumentNullException("objFilteringDoc");
            }
            if (objFilteringDoc.IsFamilyDocument)
            {
                throw new System.Exception("Parameter filtering not for use via click of Applications driven from the Family Editor, only Project Files.");
            }
            if (objCategoriesToFilter == null)
            {
                // A null category list becomes empty, so the settings get no FilterForCategories
                // rows.
                objCategoriesToFilter = new System.Collections.Generic.List<BuiltInCategory>();
            }
            this.Document = objFilteringDoc;
            this.pCaptionSuffix = strCaptionSuffix;
            this.pDashboardDS = objDS;
            this.pPickingCategories = booIncludeNonParameterFilters;
            if (objParameterNamesToIgnore == null)
            {
                this.pParameterNamesToIgnore = new PersistentListOfStrings();
            }
            else
            {
                this.pParameterNamesToIgnore = objParameterNamesToIgnore;
            }
            if (objIncludedBuiltInParameterTypes == null)
            {
                this.pParameterTypesDesignatedListIncluded = new System.Collections.Generic.List<int>();
            }
            else
            {
                this.pParameterTypesDesignatedListIncluded = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Cast<int>(objIncludedBuiltInParameterTypes));
            }
            if (objParameterTypesListValuesOnly == null)
            {
                this.pParameterTypesListValuesOnly = new System.Collections.Generic.List<int>();
            }
            else
            {
                this.pParameterTypesListValuesOnly = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Cast<int>(objParameterTypesListValuesOnly));
            }
            // A fresh settings set is built here, replacing any earlier one for this control.
            this.pParameterFilteringSettingsForProjectsDS = new ParameterFilteringSettingsForProjectsDS();
            this.pParameterFilteringSettingsForProjectsDS.Initialize();
            // Initialize is expected to create the single ApplicationLevel row; index 0 fails if
            // it is missing, and BuildFilteringParameterValueChoices later calls Single() on that
            // table, so exactly one row must exist.
            this.pParameterFilteringSettingsForProjectsDS.ApplicationLevel[0].AllActiveFiltersRequired = booAllActiveFiltersRequired;
            this.pParameterFilteringSettingsForProjectsDS.ApplicationLevel[0].CaseSensitiveStringCompares = booCaseSensitiveStringCompares;
            this.pParameterFilteringSettingsForProjectsDS.ApplicationLevel[0].IncludeAdditionalParameters = booIncludeAdditionalParameters;
            foreach (BuiltInCategory enmBuiltInCategory in objCategoriesToFilter)
            {
                this.pParameterFilteringSettingsForProjectsDS.FilterForCategories.AddFilterForCategoriesRow(((int)enmBuiltInCategory));
            }
            // Marks the seeded rows as Unchanged, so later change tracking on this set shows only
            // edits made after initialization.
            this.pParameterFilteringSettingsForProjectsDS.AcceptChanges();
            // Runs after the categories are added, since the initial parameter list is limited to
            // families in those categories.
            this.pParameterListTypesInitialDS = this.BuildParameterListTypesInitialDS(this.pParameterFilteringSettingsForProjectsDS);
            #endregion
        }


        /// <summary>
        /// Build up a list of parameters for the user to choose from.
        /// Subclasses might have a more complex method from this.
        /// </summary>
        internal void BuildParameterListTypesNewDS()
        {
            // start with a copy of the set of parameters built up during initialization.
            this.pParameterListTypesNewDS = ((ParameterChoicesDS)(this.pParameterListTypesInitialDS.Copy()));
            // add any parameters that are included in this list and are not already included in the list
            foreach (ParameterChoicesDS.ParameterChoiceRow drCandidate in this.pParameterDefinitionsDS.ParameterChoice)
            {
                // A candidate is skipped only when both its name and its parameter type ID already
                // exist, so one name with two type IDs gives two choices.
                if ((this.pParameterListTypesNewDS.ParameterChoice.FindByParameterNameParameterTypeID(drCandidate.ParameterName, drCandidate.ParameterTypeID) == null))
                {
                    this.pParameterListTypesNewDS.ParameterChoice.ImportRow(drCandidate);
                }
            }
        }


        /// <summary>
        /// Reference to the Revit document
        /// </summary>
        internal Autodesk.Revit.DB.Document Document
        {
            get
            {
                // The document is held as object, so this cast assumes only a Document, or null,
                // is ever stored.
                return ((Autodesk.Revit.DB.Document)(this.pDocument));
            }
            set
            {
                this.pDocument = value;
            }
        }


        /// <summary>
        /// Clears the parameter filtering controls.
        /// </summary>
        /// <param name="objCheckboxUse">Parameter Filtering Use Checkbox</param>
        /// <param name="objComboboxName">Parameter Filtering Name Combobox</param>
        /// <param name="objComboboxClass">Parameter Filtering Class Combobox</param>
        /// <param name="objComboboxValue">Parameter Filtering Value Combobox</param>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        internal void ResetControls(CheckBox objCheckboxUse, ComboBox objComboboxName, ComboBox objComboboxClass, ComboBox objComboboxValue)
        {
            if (objCheckboxUse == null)
            {
                throw new System.ArgumentNullException("objCheckboxUse");
            }
            if (objComboboxName == null)
            {
                throw new System.ArgumentNullException("objStringParameterFunctions");
            }
            if (objComboboxClass == null)
            {
                throw new System.ArgumentNullException("objComboboxValueTypes");
            }
            if (objComboboxValue == null)
            {
                throw new System.ArgumentNullException("Parameter Filtering Value Combobox");
            }
            // Order matters little here, but the value box goes back to DropDown so typed values
            // are accepted again after a Yes/No parameter set it to DropDownList.
            objCheckboxUse.Checked = false;
            objComboboxName.Items.Clear();
            objComboboxName.Text = string.Empty;
            objComboboxClass.Items.Clear();
            objComboboxClass.Text = string.Empty;
            objComboboxValue.DropDownStyle = ComboBoxStyle.DropDown;
            objComboboxValue.Items.Clear();
            objComboboxValue.Text = string.Empty;
        }


        /// <summary>
        /// If checkbox is true, check for a valid parameter name, class,
        /// and value for settings.
        /// </summary>
        /// <param name="strCaption">Caption to add to beginning of message string if there is an error in project file</param>
        /// <param name="strFilterCaption">Caption for parameter filtering</param>
        /// <param name="objCheckboxUse">Filtering use checkbox</param>
        /// <param name="objComboboxName">Filtering parameter Name</param>
        /// <param name="objComboboxClass">Filtering parameter function</param>
        /// <param name="objComboboxValue">Filtering value</param>
        /// <returns>An EventLoggingDS DataSet object containing signaled errors
        /// that occurred during the attempt.</returns>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        internal EventLoggingDS ValidateParameterFilterSettings(string strCaption, string strFilterCaption, CheckBox objCheckboxUse, ComboBox objComboboxName, ComboBox objComboboxClass, ComboBox objComboboxValue)
        {
            if (objCheckboxUse == null)
            {
                throw new System.ArgumentNullException("objCheckboxUse");
            }
            if (objComboboxName == null)
            {
                throw new System.ArgumentNullException("objStringParameterFunctions");
            }
            if (objComboboxClass == null)
            {
                throw new System.ArgumentNullException("objComboboxValueTypes");
            }
            if (objComboboxValue == null)
            {
                throw new System.ArgumentNullException("Parameter Filtering Value Combobox");
            }
            string strMessage = string.Empty;
            // If blank text, then no... no parameter name.
            string strParameterName = objComboboxName.Text;
            DashboardDS.ParameterTypeRow drParameterType = null;
            // a list of symbol type rows for the parameter type
            List<DashboardDS.SymbolTypeIdRow> lstSymbolTypeIdRows = null;
            // copy to a local string useful for displaying error messages if that comes to that
            string strConcatenatedSymbolTypeStrings = null;
            // A new event set is made per call, so the result holds only this call's messages;
            // when the checkbox is clear it is returned empty.
            EventLoggingDSFunctions objEventLoggingDSFunctions = new EventLoggingDSFunctions(Common.GetApplicationName(), true, false, false);
            if (objCheckboxUse.Checked)
            {
                // Both tests are needed: typed text gives SelectedIndex -1, and the blank first
                // item (index 0) gives an index with empty text.
                if (objComboboxName.SelectedIndex < 0 || string.IsNullOrWhiteSpace(strParameterName))
                {
                    strMessage = string.Format("There is no selection for a {0} parameter to use for filtering; clear that selection or pick something.", strFilterCaption);
                    // These messages are wordy and they need to be.
                    objEventLoggingDSFunctions.AddEvent(SeverityLevel.Error, strMessage, strCaption);
                }
                if (objComboboxClass.SelectedIndex < 0 || string.IsNullOrWhiteSpace(objComboboxClass.Text))
                {
                    strMessage = string.Format("There is no selection for a {0} parameter value type to use for filtering parameter  '{1}'.", strFilterCaption, strParameterName);
                    objEventLoggingDSFunctions.AddEvent(SeverityLevel.Error, strMessage, strCaption);
                }
                string strSecondValue = objComboboxValue.Text;
                // The type row is found from the combo box text, so it must match a name known to
                // the dashboard data.
                drParameterType = ParameterUtils.GetParameterTypeRowFromSymbol(strParameterName);
                if (drParameterType == null)
                {
                    strMessage = string.Format("Dashboard data could not locate the '{0}' parameter type.", strParameterName);
                    objEventLoggingDSFunctions.AddEvent(SeverityLevel.Error, strMessage, strCaption);
                    #region Check for errors
                }
                else
                {
                    // The storage type decides which value checks apply; None is reported as an
                    // error.
                    StorageType enmStorageType = StorageTypeFunctions.GetStorageType(((ParameterType)(drParameterType.ID)));
                    switch (enmStorageType)
                    {
                        case (StorageType.None):
                            strMessage = string.Format("Dashboard data could not locate a storage type for the '{0}' parameter.", strParameterName);
                            objEventLoggingDSFunctions.AddEvent(SeverityLevel.Error, strMessage, strCaption);
                            break;
                        case (StorageType.String):
                        case (StorageType.ElementId):
                            // For String and ElementId an empty value is only a warning, and
                            // whitespace counts as a value here, unlike the default case.
                            if (string.IsNullOrEmpty(strSecondValue))
                            {
                                strMessage = string.Format("No value is specified for the '{0}' string value. Specify a value or clear the checkbox to the left of this area.", strParameterName);
                                objEventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, strMessage, strCaption);
                            }
                            break;

                        default:
                            // For every other storage type a blank or whitespace-only value is an
                            // error.
                            if (string.IsNullOrWhiteSpace(strSecondValue))
                            {
                                // Error... we don't know what to search for.
                                strMessage = string.Format("No value is specified for the '{0}' element ID value. Specify a value or clear the checkbox to the left of this area.", strParameterName);
                                objEventLoggingDSFunctions.AddEvent(SeverityLevel.Error, strMessage, strCaption);
                            }
                            else if (drParameterType.ID == ((int)ParameterType.YesNo))
                            {
                                // Only the two entries offered for Yes/No in
                                // UpdateCriteriaAndValueChoices are accepted, trimmed and compared
                                // in upper invariant form, so "none " passes.
                                if ((strSecondValue.ToUpperInvariant().Trim() != "NONE")
                                            && (strSecondValue.ToUpperInvariant().Trim() != Properties.Resources.ALL_IMAGES.ToUpperInvariant()))
                                {
                                    strMessage = string.Format("Specified filtering value '{0}' will not match objects for a image parameter", strParameterName);
                                    objEventLoggingDSFunctions.AddEvent(SeverityLevel.Error, strMessage, strCaption);
                                }
                                // Since it's a known special case there's nothing more we can check.
                            }
                            else
                            {
                                DashboardDS.SpecTypeIdRow drSpecTypeId = drParameterType.GetSpecTypeIdRow();
                                if (drSpecTypeId == null)
                                {
                                    strMessage = string.Format("Dashboard data could not obtain a forge type ID for the Spec Type ID value for the '{0}' parameter.", strParameterName);
                                    objEventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, strMessage, strCaption);
                                }
                                else
                                {
                                    // Parsing uses the document's units, so the same text can pass
                                    // in one project and fail in another.
                                    Units objUnits = this.Document.GetUnits();
                                    lstSymbolTypeIdRows = drParameterType.GetSymbolTypeIdRows();
                                    strConcatenatedSymbolTypeStrings = ParameterUtils.GetSymbolsAsCommaList(lstSymbolTypeIdRows);
                                    double dblTest;
                                    ForgeTypeId objSpecTypeId = drSpecTypeId.GetSpecTypeId();
                                    bool booParsedOk = false;
                                    // With no spec type ID, booParsedOk stays false and the value
                                    // is reported as not valid.
                                    if (objSpecTypeId != null)
                                    {
                                        booParsedOk = UnitFormatUtils.TryParse(objUnits, objSpecTypeId, strSecondValue, out dblTest);
                                    }
                                    if (!booParsedOk)
                                    {
                                        strMessage = string.Format("String '{1}' is not a valid value for the '{0}' parameter type{2}.", strParameterName, strSecondValue, strConcatenatedSymbolTypeStrings);
                                        objEventLoggingDSFunctions.AddEvent(SeverityLevel.Error, strMessage, strCaption);
                                    }
                                    else
                                    {
                                        // Runs only after the unit-aware parse passed; a value
                                        // that is also a plain number, under the current culture,
                                        // draws a warning when the flag is on and the type has
                                        // symbol type IDs.
                                        if (this.pPickingCategories && lstSymbolTypeIdRows.Count > 0 && (double.TryParse(strSecondValue, out dblTest)))
                                        {
                                            strMessage = string.Format("Function is not supported for grading parameter '{0}' By {1}{2}. You can still use the parameter, but you will not be able to designate fixed decisions.", strParameterName, strSecondValue, strConcatenatedSymbolTypeStrings);
                                            objEventLoggingDSFunctions.AddEvent(SeverityLevel.Warning, strMessage, strCaption);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            return objEventLoggingDSFunctions.EventLoggingDS;
            #endregion
        }

        /// <summary>
        /// Fill settings dataset with settings for parameter filtering
        /// for this User Control object.
        /// </summary>
        /// <param name="objSettingsDS">The settings DataSet to modify.</param>
        /// <param name="objCheckboxUse">Filtering use checkbox</param>
        /// <param name="objComboboxName">Filtering parameter Name</param>
        /// <param name="objComboboxClass">Filtering parameter function</param>
        /// <param name="objComboboxValue">Filtering value</param>
        internal void FillParameterFilterSettings(ParameterFilteringSettingsForProjectsDS objSettingsDS, CheckBox objCheckboxUse, ComboBox objComboboxName, ComboBox objComboboxClass, ComboBox objComboboxValue)
        {
            // A row is added even when the box is unchecked, so the settings keep the user's
            // entries.
            bool booUse = objCheckboxUse.Checked;
            // Get parameter internal name and parameter type ID if there is
            //  any text... without these pieces we have a name, but not an actual parameter.
            ParameterChoicesDS.ParameterChoiceRow drParameterChoice = this.pParameterListTypesNewDS.ParameterChoice.FindByDisplayText(objComboboxName.Text);
            string strParameterName;
            int intParameterTypeID;
            if (drParameterChoice == null)
            {
                strParameterName = string.Empty;
                intParameterTypeID = 0;
            }
            else
            {
                strParameterName = drParameterChoice.ParameterName;
                intParameterTypeID = drParameterChoice.ParameterTypeID;
            }
            // The operator is derived from the operator combo box text, so it must be one of the
            // display texts that BuildParameterCriteriaForComboBox offers.
            int intParameterFilterOperator = ((int)(ParameterFilterOperatorUtils.GetParameterFilterOperator(objComboboxClass.Text)));
            string strComboboxValue = objComboboxValue.Text;

            string strSpecTypeIdString = string.Empty;
            string strParameterTypeIdString = string.Empty;
            DashboardDS drDashboardDS = Common.GetDashboardDS();
            // With no matching choice this looks up legacy value 0, and an empty spec type string
            // is stored if nothing is found.
            DashboardDS.SpecTypeIdRow drSpecTypeId = drDashboardDS.SpecTypeId.FindByLegacyParameterTypeEnumValue(intParameterTypeID);
            if (drSpecTypeId != null)
            {
                strSpecTypeIdString = drSpecTypeId.TypeId;
            }

            ParameterFilteringSettingsForProjectsDS.ParameterFilterRow drParameterFilterRow = objSettingsDS.ParameterFilter.AddParameterFilterRow(booUse, strParameterName, intParameterTypeID, intParameterFilterOperator, strComboboxValue, 0, strSpecTypeIdString, strParameterTypeIdString);
            // An empty string is turned into a DB null so readers can test for "no value" with the
            // Is...Null methods.
            if (string.IsNullOrWhiteSpace(strSpecTypeIdString))
            {
                drParameterFilterRow.SetSpecTypeIdTypeIdVersionlessNull();
            }
            if (string.IsNullOrWhiteSpace(strParameterTypeIdString))
            {
                drParameterFilterRow.SetParameterTypeIdTypeIdVersionlessNull();
            }
            // Both IDs are cleared first; they are set again below only for a choice that carries
            // a built-in parameter ID.
            drParameterFilterRow.SetBuiltInParameterIDNull();
            drParameterFilterRow.SetParameterTypeIdTypeIdVersionlessNull();
            // Only values-only built-in parameters carry a built-in ID on their choice row, so
            // only they get one here.
            if ((drParameterChoice != null) && (!drParameterChoice.IsBuiltInParameterIDNull()))
            {
                drParameterFilterRow.BuiltInParameterID = drParameterChoice.BuiltInParameterID;
                DashboardDS.ParameterTypeIdRow drParameterTypeIdRow = drDashboardDS.ParameterTypeId.FindByLegacyBuiltInParameterEnumValue(drParameterChoice.BuiltInParameterID);
                if (drParameterTypeIdRow != null)
                {
                    drParameterFilterRow.ParameterTypeIdTypeIdVersionless = drParameterTypeIdRow.TypeId;
                }
            }
        }

        /// <summary>
        /// Populates combo box with parameters that have been cached to pParameterListTypesNewDS
        /// </summary>
        /// <param name="objPopulateMe">Combo box to populate</param>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        internal void PopulateParameterNamesOffNewDS(ComboBox objPopulateMe)
        {
            if (objPopulateMe == null)
            {
                throw new System.ArgumentNullException("objPopulateMe");
            }
            // The new list must be built by BuildParameterListTypesNewDS before this is called.
            if (this.pParameterListTypesNewDS == null)
            {
                throw new System.ArgumentNullException("pParameterDefinitionsDS");
            }
            string strHoldText = null;
            // Text is kept only when an item is selected; typed text that matches no item is
            // dropped on repopulation.
            if (objPopulateMe.SelectedIndex >= 0)
            {
                strHoldText = objPopulateMe.Text;
            }
            objPopulateMe.Items.Clear();
            // The blank first item lets the user pick "no parameter"; the choices then start at
            // index 1.
            objPopulateMe.Items.Add(string.Empty);
            bool booSelectIndexCopied = false;
            foreach (ParameterChoicesDS.ParameterChoiceRow drRow in this.pParameterListTypesNewDS.ParameterChoice)
            {
                // Display texts are compared exactly (case-sensitive, invariant), so a change in
                // letter case loses the selection.
                if ((strHoldText != null) && !booSelectIndexCopied && drRow.GetDisplayText().Equals(strHoldText, StringComparison.InvariantCulture))
                {
                    booSelectIndexCopied = true;
                }
                // The row itself is added as the item, so its shown text comes from the row
                // object.
                objPopulateMe.Items.Add(drRow);
            }
            if (booSelectIndexCopied)
            {
                // The text is restored only if an item with the same display text still exists.
                objPopulateMe.Text = strHoldText;
            }
        }

        /// <summary>
        /// Refreshes the criteria and value choices after the parameter name selection changes.
        /// </summary>
        /// <param name="objComboboxName">Filtering parameter Name</param>
        /// <param name="objComboboxClass">Filtering parameter function</param>
        /// <param name="objComboboxValue">Filtering value</param>
        internal void UpdateCriteriaAndValueChoices(ComboBox objComboboxName, ComboBox objComboboxClass, ComboBox objComboboxValue)
        {
            bool booClearCriteria = false;
            // No selected item, or blank text, clears the operator list; the value list is left as
            // it is.
            if (string.IsNullOrWhiteSpace(objComboboxName.Text) || objComboboxName.SelectedIndex < 0)
            {
                // The selection is reset before Clear so no stale selected item remains.
                objComboboxClass.SelectedIndex = -1;
                objComboboxClass.Items.Clear();
            }
            else
            {
                ParameterChoicesDS.ParameterChoiceRow drParameterChoice = this.pParameterListTypesNewDS.ParameterChoice.FindByDisplayText(objComboboxName.Text);
                if (drParameterChoice == null)
                {
                    // Text that matches no choice clears the operator list below.
                    booClearCriteria = true;
                }
                else
                {
                    // The operator list is rebuilt before the values so both follow the newly
                    // chosen parameter.
                    this.BuildParameterCriteriaForComboBox(objComboboxClass, ((ParameterType)(drParameterChoice.ParameterTypeID)));
                    this.BuildFilteringParameterValueChoices(objComboboxValue, drParameterChoice);
                    if (drParameterChoice.ParameterTypeID == ((int)ParameterType.YesNo))
                    {
                        // Held before the style change and Clear, which can reset the text, so a
                        // previous Yes/No pick can be restored.
                        string strHoldText = objComboboxValue.Text;
                        // DropDownList limits the value to the two entries checked in
                        // ValidateParameterFilterSettings.
                        objComboboxValue.DropDownStyle = ComboBoxStyle.DropDownList;
                        objComboboxValue.Sorted = false;
                        objComboboxValue.Items.Clear();
                        objComboboxValue.Items.Add("None");
                        objComboboxValue.Items.Add(Properties.Resources.ALL_IMAGES);
                        // Held text is matched case-insensitively; anything else leaves no value
                        // selected.
                        if (strHoldText.ToUpperInvariant() == "None".ToUpperInvariant())
                        {
                            objComboboxValue.SelectedIndex = 0;
                        }
                        else if (strHoldText.ToUpperInvariant() == Properties.Resources.ALL_IMAGES.ToUpperInvariant())
                        {
                            objComboboxValue.SelectedIndex = 1;
                        }
                        else
                        {
                            objComboboxValue.SelectedIndex = -1;
                        }
                    }
                    else
                    {
                        // Other types get a sorted, editable list so the user can type a value not
                        // found in the project.
                        objComboboxValue.Sorted = true;
                        objComboboxValue.DropDownStyle = ComboBoxStyle.DropDown;
                    }
                }
            }
            if (booClearCriteria)
            {
                objComboboxClass.SelectedIndex = -1;
                objComboboxClass.Items.Clear();
            }
        }

        /// <summary>
        /// Indicates whether to continue; optionally tells the user when continuing is not advised.
        /// </summary>
        /// <param name="objOwner">Owner window of the message box.</param>
        /// <param name="booShowMessage">If true, a message is shown when continuing is not advised.</param>
        /// <returns>True if continuing is advised.</returns>
        internal bool ContinueAfterSampleFamiliesCheck(IWin32Window objOwner, bool booShowMessage)
        {
            // The message is shown only when asked; the return value does not depend on
            // booShowMessage.
            if (!this.pShowedSampleFamiliesWorkedContinueRequested && booShowMessage)
            {
                MessageBox.Show(objOwner, "The filtering could not be confirmed with the families in this project. Consider using a different project to develop the filtering expressions.", "Parameter Filtering", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return this.pShowedSampleFamiliesWorkedContinueRequested;
        }

        /// <summary>
        /// Populates parameter criteria (functions) combo box's available choices from the
        /// specified parameter type.
        /// </summary>
        /// <param name="objPopulateMe">Parmeter criteria combo box to populate.</param>
        /// <param name="enmParameterType">Parameter type specifying what the criteria operations are.</param>
        /// <exception cref="ArgumentNullException">Argument is null.</exception>
        private void BuildParameterCriteriaForComboBox(ComboBox objPopulateMe, ParameterType enmParameterType)
        {
            List<ParameterFilterOperator> lstCriteriaStringParameterFunctions = ParameterFilterOperatorTools.GetParameterFilterOperatorsForParameterType(enmParameterType);
            BuildParameterCriteriaForComboBox(objPopulateMe, lstCriteriaStringParameterFunctions);
        }


        /// <summary>
        /// Updates all the options available for parameter criteria/function comboboxes.
        /// </summary>
        /// <param name="objPopulateMe">Parameter criteria/function combobox.</param>
        /// <param name="lstParameterFilterOperators">List of specified parameter criteria/functions and their enumeration values.</param>
        ///<exception cref="ArgumentNullException">Arguments are null.</exception>
        private void BuildParameterCriteriaForComboBox(ComboBox objPopulateMe, List<ParameterFilterOperator> lstParameterFilterOperators)
        {
            if (objPopulateMe == null)
            {
                throw new System.ArgumentNullException("objPopulateMe");
            }
            if (lstParameterFilterOperators == null)
            {
                throw new System.ArgumentNullException("lstCriteriaStringParameterFunctions");
            }
            string strHoldText = null;
            // Text is kept only when an item is selected, and is restored only if the same display
            // text is still offered.
            if (objPopulateMe.SelectedIndex >= 0)
            {
                strHoldText = objPopulateMe.Text;
            }
            objPopulateMe.Items.Clear();
            bool booSelectIndexCopied = false;
            foreach (ParameterFilterOperator enmParameterFilterOperator in lstParameterFilterOperators)
            {
                string strDisplayValue = ParameterFilterOperatorUtils.GetDisplayText(enmParameterFilterOperator);
                if ((strHoldText != null) && !booSelectIndexCopied && strDisplayValue.Equals(strHoldText, StringComparison.InvariantCulture))
                {
                    booSelectIndexCopied = true;
                }
                objPopulateMe.Items.Add(strDisplayValue);
            }
            if (booSelectIndexCopied)
            {
                objPopulateMe.Text = strHoldText;
            }
        }


        /// <summary>
        /// Indicates if a given item is in a given list of strings.
        /// </summary>
        /// <param name="lstStrings">List of string to search in</param>
        /// <param name="strItem">String to test.</param>
        /// <param name="booCultureCompare">If true, compare with the invariant culture; otherwise use the list's own equality.</param>
        /// <returns>True if the item is contained in the list of strings.</returns>
        private bool ListContainsString(List<string> lstStrings, string strItem, bool booCultureCompare)
        {
            if (!booCultureCompare)
            {
                // List.Contains uses the default string equality, which is ordinal and
                // case-sensitive.
                return lstStrings.Contains(strItem);
            }
            foreach (string strCandidate in lstStrings)
            {
                // Invariant-culture comparison is still case-sensitive, so "Width" and "width" are
                // different names.
                if (strCandidate.Equals(strItem, StringComparison.InvariantCulture))
                {
                    return true;
                }
            }
            return false;
        }// end function


        /// <summary>
        /// Create a ParameterChoices DataSet from the parameters of the project families
        ///  in the categories to filter.
        /// </summary>
        /// <param name="objSettingsDS">The ParameterFilteringForSettingsDS object on which to perform the operation</param>
        /// <returns>A new ParameterChoicesDS DataSet instance.</returns>
        /// <exception cref="ArgumentNullException">The ParameterFilteringSettingsDS parameter was null.</exception>
        private ParameterChoicesDS BuildParameterListTypesInitialDS(ParameterFilteringSettingsForProjectsDS objSettingsDS)
        {
            if (objSettingsDS == null)
            {
                throw new System.ArgumentNullException("objSettingsDS");
            }
            string strPossibleDisplayName = string.Empty;
            ParameterChoicesDS.ParameterChoiceRow objParameterChoice = null;
            ParameterChoicesDS retVal = new ParameterChoicesDS();
            // Families are found by category for each filter category; with no category rows the
            // result is empty.
            foreach (ParameterFilteringSettingsForProjectsDS.FilterForCategoriesRow objCategory in objSettingsDS.FilterForCategories)
            {
                foreach (DashboardDS.ProjectFamilyRow objProjectFamily in this.pDashboardDS.ProjectFamily)
                {
                    if (objProjectFamily.CategoryID == objCategory.CategoryID)
                    {
                        #region Let's process parameters from a family belonging to the current category being examined
                        foreach (DashboardDS.ProjectFamilyParameterDefinitionRow objProjectFamilyParameterDefinition in objProjectFamily.GetProjectFamilyParameterDefinitionRows())
                        {
                            // The ignore list is compared case-sensitively, so its names must
                            // match the parameter names exactly.
                            if (!ListContainsString(this.pParameterNamesToIgnore.ListOfStrings, objProjectFamilyParameterDefinition.Name, true))
                            {
                                // No name to ignore
                                if (!objProjectFamilyParameterDefinition.IsBuiltIn || objProjectFamilyParameterDefinition.IsBuiltInParameterIDNull() || !this.pParameterTypesDesignatedListIncluded.Contains(objProjectFamilyParameterDefinition.BuiltInParameterID))
                                {
                                    /* Skip only built-in parameters whose built-in parameter ID
                                     * is on the designated list.
                                     */
                                    if (!objProjectFamilyParameterDefinition.IsFamily)
                                    {
                                        /* There could be two matching display names, so look up
                                         * the existing choice by display text before adding one.
                                         */
                                        strPossibleDisplayName = ParameterUtils.GetDisplayNameAndSymbol(objProjectFamilyParameterDefinition.Name, objProjectFamilyParameterDefinition.ParameterTypeID);
                                        // When two definitions give the same display text, the
                                        // first one seen keeps its type ID, unless it is a
                                        // values-only built-in parameter.
                                        objParameterChoice = retVal.ParameterChoice.FindByDisplayText(strPossibleDisplayName);
                                        if (objParameterChoice == null)
                                        {
                                            // Create a new row
                                            ParameterChoicesDS.ParameterChoiceRow newRow = retVal.ParameterChoice.AddParameterChoiceRow(objProjectFamilyParameterDefinition.Name, objProjectFamilyParameterDefinition.ParameterTypeID, 0);
                                            if (!objProjectFamilyParameterDefinition.IsBuiltInParameterIDNull() && this.pParameterTypesListValuesOnly.Contains(objProjectFamilyParameterDefinition.BuiltInParameterID))
                                            {
                                                // Yes, this is one of the supplemental parameters we want to include
                                                newRow.BuiltInParameterID = objProjectFamilyParameterDefinition.BuiltInParameterID;
                                            }
                                            else
                                            {
                                                // No, this is not one of the supplemental parameters
                                                newRow.SetBuiltInParameterIDNull();
                                            }
                                        }
                                        else
                                        {
                                            // A values-only built-in parameter overwrites an
                                            // earlier choice with the same display text, so its
                                            // IDs win.
                                            if (!objProjectFamilyParameterDefinition.IsBuiltInParameterIDNull() && this.pParameterTypesListValuesOnly.Contains(objProjectFamilyParameterDefinition.BuiltInParameterID))
                                            {
                                                /* This update refreshes the type ID and built-in ID on the choices.
                                                 */
                                                objParameterChoice.ParameterTypeID = objProjectFamilyParameterDefinition.ParameterTypeID;
                                                objParameterChoice.BuiltInParameterID = objProjectFamilyParameterDefinition.BuiltInParameterID;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
            return retVal;
        }


        /// <summary>
        /// Builds the list of parameter values (with no parameter IDs) for this Dashboard data
        /// associated with the selected indices
        /// </summary>
        /// <param name="objPopulateMe">Parameter value combo box to populate.</param>
        /// <param name="objParameterChoice">A row of ParameterChoicesDS specifying which parameter values we want to show.</param>
        ///<exception cref="ArgumentNullException">Passed-in object is null.</exception>
        private void BuildFilteringParameterValueChoices(ComboBox objPopulateMe, ParameterChoicesDS.ParameterChoiceRow objParameterChoice)
        {
            if (objPopulateMe == null)
            {
                throw new System.ArgumentNullException("objPopulateMe");
            }
            if (objParameterChoice == null)
            {
                throw new System.ArgumentNullException("objParameterChoice");
            }
            // Held before Clear so the user's value can be put back after the list is rebuilt.
            string strHoldText = objPopulateMe.Text;
            objPopulateMe.Items.Clear();

            List<string> lstTempValues = new List<string>();

            // Gather all the parameter VALUES which are in our project, associated with category filters...
            List<int> lstCategoryIDs = new System.Collections.Generic.List<int>();
            // With no category filters, every dashboard category is used, so values come from all
            // families.
            if (this.pParameterFilteringSettingsForProjectsDS.FilterForCategories.Count > 0)
            {
                foreach (ParameterFilteringSettingsForProjectsDS.FilterForCategoriesRow drFilterForCategories in this.pParameterFilteringSettingsForProjectsDS.FilterForCategories)
                {
                    lstCategoryIDs.Add(drFilterForCategories.CategoryID);
                }
            }
            else
            {
                foreach (DashboardDS.CategoryRow drCategory in Common.GetDashboardDS().Category)
                {
                    lstCategoryIDs.Add(drCategory.ID);
                }
            }
            List<DashboardDS.ProjectFamilyRow> lstProjectFamilyRows = new System.Collections.Generic.List<DashboardDS.ProjectFamilyRow>();
            foreach (DashboardDS.ProjectFamilyRow drProjectFamily in this.pDashboardDS.ProjectFamily)
            {
                if (lstCategoryIDs.Contains(drProjectFamily.CategoryID))
                {
                    lstProjectFamilyRows.Add(drProjectFamily);
                }
            }
            // must only be one application level row
            ParameterFilteringSettingsForProjectsDS.ApplicationLevelRow drApplicationLevel = this.pParameterFilteringSettingsForProjectsDS.ApplicationLevel.Single();
            foreach (DashboardDS.ProjectFamilyRow drProjectFamilyFiltered in lstProjectFamilyRows)
            {
                foreach (DashboardDS.ProjectFamilyParameterDefinitionRow drProjectFamilyParameterDefinition in drProjectFamilyFiltered.GetProjectFamilyParameterDefinitionRows())
                {
                    // only the parameter definitions matching the chosen parameter type ID and name
                    if (drProjectFamilyParameterDefinition.ParameterTypeID == objParameterChoice.ParameterTypeID && drProjectFamilyParameterDefinition.Name.Equals(objParameterChoice.ParameterName, StringComparison.InvariantCulture))
                    {
                        foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow drProjectFamilyInstanceParameterValue in drProjectFamilyParameterDefinition.GetProjectFamilyInstanceParameterValueRows())
                        {
                            if (drProjectFamilyInstanceParameterValue.HasValue)
                            {
                                // Values are deduplicated case-sensitively and kept in first-seen
                                // order: instance, then type, then phase values, for each family
                                // in turn.
                                if (!lstTempValues.Contains(drProjectFamilyInstanceParameterValue.ValueAsString))
                                {
                                    lstTempValues.Add(drProjectFamilyInstanceParameterValue.ValueAsString);
                                }
                            }
                        }
                        foreach (DashboardDS.ProjectFamilyTypeParameterValueRow drProjectFamilyTypeParameterValue in drProjectFamilyParameterDefinition.GetProjectFamilyTypeParameterValueRows())
                        {
                            if (drProjectFamilyTypeParameterValue.HasValue)
                            {
                                if (!lstTempValues.Contains(drProjectFamilyTypeParameterValue.ValueAsString))
                                {
                                    lstTempValues.Add(drProjectFamilyTypeParameterValue.ValueAsString);
                                }
                            }
                        }
                        foreach (DashboardDS.ProjectFamilyInstancePhaseParameterValueRow drProjectPhaseParameterValue in drProjectFamilyParameterDefinition.GetProjectFamilyInstancePhaseParameterValueRows())
                        {
                            if (drProjectPhaseParameterValue.HasValue)
                            {
                                if (!lstTempValues.Contains(drProjectPhaseParameterValue.ValueAsString))
                                {
                                    lstTempValues.Add(drProjectPhaseParameterValue.ValueAsString);
                                }
                            }
                        }
                    }
                }
            }
            // Now moving those collected result values into the combo box.
            bool found = false;
            // A held value is looked for case-insensitively, but the original text is what is put
            // back.
            foreach (string strValue in lstTempValues)
            {
                objPopulateMe.Items.Add(strValue);
                if (!found && !string.IsNullOrEmpty(strHoldText) && strValue.Equals(strHoldText, StringComparison.InvariantCultureIgnoreCase))
                {
                    found = true;
                }
            }
            // The selection is cleared first, so only the text restore below sets the shown value.
            objPopulateMe.SelectedIndex = -1;
            if (strHoldText != null)
            {
                // A fixed list takes the old text back only if a matching item exists; an editable
                // box always keeps it.
                if (objPopulateMe.DropDownStyle == ComboBoxStyle.DropDownList && found)
                {
                    objPopulateMe.Text = strHoldText;
                }
                else if (objPopulateMe.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    /* In an editable combo box keep whatever text was there before,
                     * even if it is not in the new list.
                     */
                    objPopulateMe.Text = strHoldText;
                }
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is set only by designer code, so it can be null when no components
                // were created.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout; the sizes and scaling are set by the Windows Forms designer.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //ctlProjectParameterFilteringBase
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlProjectParameterFilteringBase";
            this.Size = new System.Drawing.Size(477, 167);
            this.ResumeLayout(false);
        }
    }
}
