/*
 * Edits up to four parameter filter rows for a Revit project. Each row is a checkbox, a parameter
 * name, a comparison operator and a value; the control also holds an All/Any choice, a
 * case-sensitivity flag and an option to include parameters from an additional library file.
 * Initialize runs InitFilteringSettings, loads the library and writes it back when
 * AdditionalCustomParametersLibraryPath names an existing file, then fills the controls from
 * mdstFilterSettingsFromCallerSoft. GetSettingsFromUI validates the rows through
 * ValidateSettingsInUI and builds a new settings dataset from the controls. ValidateSettingsInUI,
 * GetSettingsFromUI and PopulateControlsWithSettings each throw while IsScreenEnabled() returns
 * false, so Initialize must run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.UserControls
{
    public partial class ctlProjectParameterFiltering4Vert : ctlProjectParameterFilteringBase
    {
        #region Initialization and Data-Reading Methods

        /// <summary>
        /// Only builds the child controls. The designer leaves every name, operator and value box
        /// disabled and every row checkbox unchecked until Initialize loads settings.
        /// </summary>
        public ctlProjectParameterFiltering4Vert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Kept for older callers. It forwards to the newer overload with a null
        /// builtInParameterIDsToIncludeIfFound list.
        /// </summary>
        [Obsolete("This method is obsolete.  Please use an overload which allows specifying builtInParameterIDsToIncludeIfFound")]
        public void Initialize(string authorizationKey, Autodesk.Revit.DB.Document projectDocument, DashboardDS projectData, ParameterFilteringSettingsForProjectsDS existingFilterSettings, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude)
        {
            this.Initialize(authorizationKey, projectDocument, projectData, existingFilterSettings, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, parameterNamesToExclude, builtInParameterIDsToExclude, null);
        }


        /// <summary>
        /// Overload that starts from an existing settings dataset. InitFilteringSettings must run
        /// first, because the library path and the datasets used below are read after it returns.
        /// </summary>
        public void Initialize(string authorizationKey, Autodesk.Revit.DB.Document projectDocument, DashboardDS projectData, ParameterFilteringSettingsForProjectsDS existingFilterSettings, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude, List<BuiltInParameter> builtInParameterIDsToIncludeIfFound)
        {
            //intialize filtering settings
            InitFilteringSettings(authorizationKey, projectDocument, projectData, existingFilterSettings, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, parameterNamesToExclude, builtInParameterIDsToExclude, builtInParameterIDsToIncludeIfFound);

            // Only visibility follows allowAdditionalParameters. PopulateControlsWithSettings can
            // still set the hidden include checkbox to checked from stored settings.
            this.btnManageAdditionalParameters.Visible = allowAdditionalParameters;
            this.chkIncludeAdditionalParameters.Visible = allowAdditionalParameters;

            // The library is loaded only when the path is non-blank and the file exists. Otherwise
            // mdstCustomParametersLibrary is left as it was.
            if (!string.IsNullOrWhiteSpace(AdditionalCustomParametersLibraryPath) && File.Exists(AdditionalCustomParametersLibraryPath) == true)
            {
                bool libraryLoaded = false;
                try
                {
                    // Any exception from Clear or LoadFromFile is swallowed and leaves
                    // libraryLoaded false. That skips the write-back below.
                    mdstCustomParametersLibrary.Clear();
                    mdstCustomParametersLibrary.LoadFromFile(AdditionalCustomParametersLibraryPath);
                    libraryLoaded = true;
                }
                catch { }

                // The write-back runs only after a successful load. If SaveToFile throws, the
                // manage button is hidden even when allowAdditionalParameters is true.
                if (libraryLoaded)
                try
                {
                    mdstCustomParametersLibrary.SaveToFile(AdditionalCustomParametersLibraryPath);
                }
                catch { btnManageAdditionalParameters.Visible = false; }
            }

            // The controls are filled from mdstFilterSettingsFromCallerSoft, not directly from the
            // existingFilterSettings argument.
            PopulateControlsWithSettings(mdstFilterSettingsFromCallerSoft);
        }


        /// <summary>
        /// Kept for older callers. It forwards to the newer category-based overload with a null
        /// builtInParameterIDsToIncludeIfFound list.
        /// </summary>
        [Obsolete("This method is obsolete.  Please use an overload which allows specifying builtInParameterIDsToIncludeIfFound")]
        public void Initialize(string authorizationKey, Autodesk.Revit.DB.Document projectDocument, DashboardDS projectData, List<Autodesk.Revit.DB.BuiltInCategory> filterForCategories, bool defaultToRequiringAllSelectedFilters, bool defaultToCaseSensitiveStringCompares, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, bool defaultToIncludeAdditionalParameters, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude)
        {
            this.Initialize(authorizationKey, projectDocument, projectData, filterForCategories, defaultToRequiringAllSelectedFilters, defaultToCaseSensitiveStringCompares, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, defaultToIncludeAdditionalParameters, parameterNamesToExclude, builtInParameterIDsToExclude, null);
        }


        /// <summary>
        /// Overload that starts from a category list and default flags instead of an existing
        /// settings dataset. After InitFilteringSettings it takes the same library and population
        /// steps as the other overload.
        /// </summary>
        public void Initialize(string authorizationKey, Autodesk.Revit.DB.Document projectDocument, DashboardDS projectData, List<Autodesk.Revit.DB.BuiltInCategory> filterForCategories, bool defaultToRequiringAllSelectedFilters, bool defaultToCaseSensitiveStringCompares, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, bool defaultToIncludeAdditionalParameters, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude, List<BuiltInParameter> builtInParameterIDsToIncludeIfFound)
        {
            //intialize filtering settings
            InitFilteringSettings(authorizationKey, projectDocument, projectData, filterForCategories, defaultToRequiringAllSelectedFilters, defaultToCaseSensitiveStringCompares, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, defaultToIncludeAdditionalParameters, parameterNamesToExclude, builtInParameterIDsToExclude, builtInParameterIDsToIncludeIfFound);

            this.btnManageAdditionalParameters.Visible = allowAdditionalParameters;
            this.chkIncludeAdditionalParameters.Visible = allowAdditionalParameters;

            // Same rule as the other overload: the library is loaded and saved back only when a
            // non-blank path names an existing file.
            if (!string.IsNullOrWhiteSpace(AdditionalCustomParametersLibraryPath) && File.Exists(AdditionalCustomParametersLibraryPath) == true)
            {
                bool libraryLoaded = false;
                try
                {
                    mdstCustomParametersLibrary.Clear();
                    mdstCustomParametersLibrary.LoadFromFile(AdditionalCustomParametersLibraryPath);
                    libraryLoaded = true;
                }
                catch { }

                if (libraryLoaded)
                try
                {
                    mdstCustomParametersLibrary.SaveToFile(AdditionalCustomParametersLibraryPath);
                }
                catch { btnManageAdditionalParameters.Visible = false; }
            }

            // As in the other overload, the controls come from mdstFilterSettingsFromCallerSoft.
            PopulateControlsWithSettings(mdstFilterSettingsFromCallerSoft);
        }
        #endregion
        #region Process Methods
        /// <summary>
        /// Checks each of the four rows in screen order through ValidateIndividualFilter and merges
        /// every row's log into one fresh EventLoggingDS. The ordinal word passed for each row lets
        /// its messages name the row.
        /// </summary>
        public EventLoggingDS ValidateSettingsInUI()
        {
            // This label is passed unchanged into every row check.
            const string routineName = "frmMain.tabFiltering.ValidateSettingsInUI";
            EventLoggingDS ParameterFilteringLog = null;

            EventLoggingDS sessionLog = new EventLoggingDS();
            // Throws before any row is checked, so a partial log is never returned.
            if (IsScreenEnabled() == false)
            {
                throw new Exception("The user control has not yet been enabled.  Has it been initialized?");
            }

            ParameterFilteringLog = ValidateIndividualFilter(routineName, "first", chParameterFilter1, cbParameterNameFilter1, cbParameterComparisonOperator1, cbParameterValueFilter1);
            sessionLog.Merge(ParameterFilteringLog);


            ParameterFilteringLog = ValidateIndividualFilter(routineName, "second", chParameterFilter2, cbParameterNameFilter2, cbParameterComparisonOperator2, cbParameterValueFilter2);
            sessionLog.Merge(ParameterFilteringLog);


            ParameterFilteringLog = ValidateIndividualFilter(routineName, "third", chParameterFilter3, cbParameterNameFilter3, cbParameterComparisonOperator3, cbParameterValueFilter3);
            sessionLog.Merge(ParameterFilteringLog);


            ParameterFilteringLog = ValidateIndividualFilter(routineName, "fourth", chParameterFilter4, cbParameterNameFilter4, cbParameterComparisonOperator4, cbParameterValueFilter4);
            sessionLog.Merge(ParameterFilteringLog);

            return sessionLog;
        }


        /// <summary>
        /// Returns null in two cases: the user cancels the error viewer, or the log holds any
        /// SevereError. validationLog is assigned before either null return, so callers can inspect
        /// it even when no settings come back.
        /// </summary>
        public ParameterFilteringSettingsForProjectsDS GetSettingsFromUI(out EventLoggingDS validationLog, bool showValidationLogWarningsAndErrors)
        {
            if (IsScreenEnabled() == false)
            {
                throw new Exception("The user control has not yet been enabled.  Has it been initialized?");
            }

            ParameterFilteringSettingsForProjectsDS ReturnValue = null;


            //first let's make sure that everything is in order
            validationLog = ValidateSettingsInUI();
            // The viewer opens only when the flag is true and the log holds at least one Error or
            // SevereError. For example, a log with two warnings and no errors shows nothing, and
            // the settings are built.
            if (showValidationLogWarningsAndErrors)
            {
                if (validationLog.GetEventCount(SeverityLevel.Error) > 0 || validationLog.GetEventCount(SeverityLevel.SevereError) > 0)
                {
                    ErrorsOrWarningsViewerSettings myEyesSettings = 
                        new ErrorsOrWarningsViewerSettings(validationLog, "Validation Log", "The following parameter-filter settings need to be corrected:", false, false, false, true, false, null);
                    frmErrorsOrWarnings eyes = new frmErrorsOrWarnings(myEyesSettings);

                    DialogResult eyesResult = eyes.ShowDialog(this);
                    // Any result other than Cancel carries on. With one Error and no SevereError,
                    // clicking OK still yields a settings dataset.
                    if (eyesResult == DialogResult.Cancel)
                    {
                        //Let the user the opportunity to fix what they need to fix before trying to close the form.
                        return null;
                    }
                }
            }

            // This check ignores showValidationLogWarningsAndErrors. A single SevereError returns
            // null even after the user accepted the viewer.
            if (validationLog.GetEventCount(SeverityLevel.SevereError) > 0)
            {
                return null;
            }


            //erase any existing filtering rows
            ReturnValue = new ParameterFilteringSettingsForProjectsDS();
            // The ApplicationLevel.Single() calls below throw unless this dataset holds exactly
            // one ApplicationLevel row at that point.
            ReturnValue.Initialize();


            bool blnAllFiltersRequired = true;
            // Index 1 is "Any" in the designer's item list. Index 0 or -1 (no selection) both
            // leave all filters required.
            if (cbLogicalFilter.SelectedIndex == 1)
            {
                blnAllFiltersRequired = false;
            }

            ReturnValue.ApplicationLevel.Single().AllActiveFiltersRequired = blnAllFiltersRequired;
            ReturnValue.ApplicationLevel.Single().CaseSensitiveStringCompares = chkCaseSensitiveCompares.Checked;
            ReturnValue.ApplicationLevel.Single().IncludeAdditionalParameters = chkIncludeAdditionalParameters.Checked;

            // The control has no category inputs, so the categories are copied unchanged from
            // mdstFilterSettingsFromCallerSoft.
            foreach (ParameterFilteringSettingsForProjectsDS.FilterForCategoriesRow uiCategoryRow in mdstFilterSettingsFromCallerSoft.FilterForCategories)
            {
                ReturnValue.FilterForCategories.AddFilterForCategoriesRow(uiCategoryRow.CategoryID);
            }

            //Now go back through the UI controls to add the filtering rows
            addFilterToDatasetIfApplicable(ReturnValue, chParameterFilter1, cbParameterNameFilter1, cbParameterComparisonOperator1, cbParameterValueFilter1);
            addFilterToDatasetIfApplicable(ReturnValue, chParameterFilter2, cbParameterNameFilter2, cbParameterComparisonOperator2, cbParameterValueFilter2);
            addFilterToDatasetIfApplicable(ReturnValue, chParameterFilter3, cbParameterNameFilter3, cbParameterComparisonOperator3, cbParameterValueFilter3);
            addFilterToDatasetIfApplicable(ReturnValue, chParameterFilter4, cbParameterNameFilter4, cbParameterComparisonOperator4, cbParameterValueFilter4);

            // AcceptChanges marks every added row as unchanged, so the returned dataset carries no
            // pending row states.
            ReturnValue.AcceptChanges();


            return ReturnValue;
        }

        #endregion
        #region Filtering Options Tab-Management Methods

        /// <summary>
        /// Resets all four rows, rebuilds the parameter choice datasets and name lists, then writes
        /// each stored filter row into its slot. Order matters: the name lists must be filled
        /// before the names are written back.
        /// </summary>
        public void PopulateControlsWithSettings(ParameterFilteringSettingsForProjectsDS existingFilterSettings)
        {

            if (IsScreenEnabled() == false)
            {
                throw new Exception("The user control has not yet been enabled.  Has it been initialized?");
            }


            if (existingFilterSettings == null)
            {
                throw new ArgumentNullException("Passed-in existing filter settings dataset has not been instantiated.");
            }

            if (existingFilterSettings.HasBeenInitialized == false)
            {
                throw new Exception("The existing filter settings dataset has not been initialized by the designated initialization method for that dataset.");
            }

            // All four slots are reset first, so slots past the number of stored rows stay empty.
            // A dataset with two filter rows leaves slots three and four reset.
            ResetIndividualFilter(chParameterFilter1, cbParameterNameFilter1, cbParameterComparisonOperator1, cbParameterValueFilter1);
            ResetIndividualFilter(chParameterFilter2, cbParameterNameFilter2, cbParameterComparisonOperator2, cbParameterValueFilter2);
            ResetIndividualFilter(chParameterFilter3, cbParameterNameFilter3, cbParameterComparisonOperator3, cbParameterValueFilter3);
            ResetIndividualFilter(chParameterFilter4, cbParameterNameFilter4, cbParameterComparisonOperator4, cbParameterValueFilter4);

            chkCaseSensitiveCompares.Checked = false;
            // Changing Checked raises CheckedChanged. If this box was checked, the handler
            // rebuilds the name lists here, before the choice copy below.
            chkIncludeAdditionalParameters.Checked = false;

            //now we must populate the dropdowns with the available filtering parameters i.e. currently excluded and the additional parameters are not included.
            mdstParameterChoicesFromCallerSoft = mdstAllowableProjectFilterableParameters.Copy() as ParameterChoicesDS;

            // Rebuilt from the stored rows whose name and type ID are not among the allowable
            // parameters. Blank names are skipped, and a pair seen twice adds only one choice row,
            // with the built-in ID copied or left null to match the stored row.
            mdstProjectParameters = new ParameterChoicesDS();

            foreach (ParameterFilteringSettingsForProjectsDS.ParameterFilterRow uiFilterRow in existingFilterSettings.ParameterFilter)
            {
                if (string.IsNullOrWhiteSpace(uiFilterRow.ParameterName) == false)
                {
                    if (mdstAllowableProjectFilterableParameters.ParameterChoice.FindByParameterNameParameterTypeID(uiFilterRow.ParameterName, uiFilterRow.ParameterTypeID) == null)
                    {
                        if (mdstProjectParameters.ParameterChoice.FindByParameterNameParameterTypeID(uiFilterRow.ParameterName, uiFilterRow.ParameterTypeID) == null)
                        {
                            ParameterChoicesDS.ParameterChoiceRow newProjectChoiceRow = mdstProjectParameters.ParameterChoice.AddParameterChoiceRow(uiFilterRow.ParameterName, uiFilterRow.ParameterTypeID, 0);
                            if (uiFilterRow.IsBuiltInParameterIDNull())
                            {
                                newProjectChoiceRow.SetBuiltInParameterIDNull();
                            }
                            else
                            {
                                newProjectChoiceRow.BuiltInParameterID = uiFilterRow.BuiltInParameterID;
                            }
                        }
                    }
                }
            }

            mdstProjectParameters.AcceptChanges();


            // Defaults to "Any" and switches to "All" only when AllActiveFiltersRequired is true.
            cbLogicalFilter.SelectedIndex = 1;
            if (existingFilterSettings.ApplicationLevel.Single().AllActiveFiltersRequired == true)
            {
                cbLogicalFilter.SelectedIndex = 0;
            }

            // When this assignment changes the box, its CheckedChanged handler runs
            // setupParameterNameList as well.
            chkIncludeAdditionalParameters.Checked = existingFilterSettings.ApplicationLevel.Single().IncludeAdditionalParameters;

            chkCaseSensitiveCompares.Checked = existingFilterSettings.ApplicationLevel.Single().CaseSensitiveStringCompares;

            // The name and operator boxes are DropDownList boxes, so setting their Text can only
            // pick an existing item. The name lists must be filled before the loop below writes
            // names back.
            setupParameterNameList(true);

            //now that we have all those items again, we can
            //finally add the values back into the drop-downs
            int iFilterNumber = 0;
            String strParameterComparisonOperator = null;

            // Only the first four stored rows reach a slot. A fifth row is counted but matches no
            // case and is ignored.
            foreach (ParameterFilteringSettingsForProjectsDS.ParameterFilterRow rowFilter in existingFilterSettings.ParameterFilter)
            {
                iFilterNumber++;

                // The stored OperatorID is cast to ParameterFilterOperator and turned into the
                // display text used to select the operator item.
                strParameterComparisonOperator = TELBEZO.Revit.DashboardData.ParameterFilterOperatorUtils.GetDisplayText((ParameterFilterOperator)rowFilter.OperatorID);

                switch (iFilterNumber)
                {
                    case 1:
                        // Checked is set first so the row's CheckedChanged handler enables its
                        // boxes. Setting the name then raises SelectedIndexChanged, which fills
                        // the operator list before the operator text is matched.
                        chParameterFilter1.Checked = rowFilter.Include;

                        // The name text depends on Common.IsDebugging, so it must match the text
                        // the name list was filled with under the same flag.
                        cbParameterNameFilter1.Text = rowFilter.GetDisplayText(Common.IsDebugging);
                        cbParameterComparisonOperator1.Text = strParameterComparisonOperator;
                        // The value box is an editable combo, so any stored string is shown even
                        // when it is not in the box's list.
                        cbParameterValueFilter1.Text = rowFilter.ComparisonValueAsString;
                        break;
                    case 2:
                        chParameterFilter2.Checked = rowFilter.Include;
                        cbParameterNameFilter2.Text = rowFilter.GetDisplayText(Common.IsDebugging);
                        cbParameterComparisonOperator2.Text = strParameterComparisonOperator;
                        cbParameterValueFilter2.Text = rowFilter.ComparisonValueAsString;
                        break;
                    case 3:
                        chParameterFilter3.Checked = rowFilter.Include;
                        cbParameterNameFilter3.Text = rowFilter.GetDisplayText(Common.IsDebugging);
                        cbParameterComparisonOperator3.Text = strParameterComparisonOperator;
                        cbParameterValueFilter3.Text = rowFilter.ComparisonValueAsString;
                        break;
                    case 4:
                        chParameterFilter4.Checked = rowFilter.Include;
                        cbParameterNameFilter4.Text = rowFilter.GetDisplayText(Common.IsDebugging);
                        cbParameterComparisonOperator4.Text = strParameterComparisonOperator;
                        cbParameterValueFilter4.Text = rowFilter.ComparisonValueAsString;
                        break;
                }


            }
        }


        /// <summary>
        /// Resets the name choices, then, when additional parameters are included, imports each
        /// library row whose name and type ID pair is not already a choice. allowRefresh controls
        /// whether the four name dropdowns are refilled. Every call in this file passes true.
        /// </summary>
        private void setupParameterNameList(bool allowRefresh)
        {
            ResetParameterNameChoices();

            if (chkIncludeAdditionalParameters.Checked == true)
            {
                foreach (ParameterChoicesDS.ParameterChoiceRow rowCustomParameter in mdstCustomParametersLibrary.ParameterChoice)
                {
                    // A library row whose name and type ID already exist among the choices is
                    // skipped, so a parameter present in both sources appears once.
                    if (mdstParameterChoicesFromCallerSoft.ParameterChoice.FindByParameterNameParameterTypeID(rowCustomParameter.ParameterName, rowCustomParameter.ParameterTypeID) == null)
                    {
                        mdstParameterChoicesFromCallerSoft.ParameterChoice.ImportRow(rowCustomParameter);
                    }
                }
            }

            if (allowRefresh == true)
            {
                // All four name boxes are refilled from the same choices, so each row offers the
                // same parameters.
                PopulateDropDown(cbParameterNameFilter1);
                PopulateDropDown(cbParameterNameFilter2);
                PopulateDropDown(cbParameterNameFilter3);
                PopulateDropDown(cbParameterNameFilter4);
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Wired to the first row's CheckedChanged. It enables or disables that row's name,
        /// operator and value boxes together to match the checkbox. The handlers for rows two to
        /// four below apply the same rule.
        /// </summary>
        private void cbApplicableParameters1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.cbParameterNameFilter1.Enabled = this.chParameterFilter1.Checked;
                this.cbParameterComparisonOperator1.Enabled = this.chParameterFilter1.Checked;
                this.cbParameterValueFilter1.Enabled = this.chParameterFilter1.Checked;
            }
            catch (Exception er)
            {
                Common.LogException(er, "chkAttribute1_CheckedChanged", this);
            }
        }

        private void chkAttribute2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.cbParameterNameFilter2.Enabled = this.chParameterFilter2.Checked;
                this.cbParameterComparisonOperator2.Enabled = this.chParameterFilter2.Checked;
                this.cbParameterValueFilter2.Enabled = this.chParameterFilter2.Checked;
            }
            catch (Exception er)
            {
                Common.LogException(er, "chkAttribute2_CheckedChanged", this);
            }
        }

        private void chkAttribute3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.cbParameterNameFilter3.Enabled = this.chParameterFilter3.Checked;
                this.cbParameterComparisonOperator3.Enabled = this.chParameterFilter3.Checked;
                this.cbParameterValueFilter3.Enabled = this.chParameterFilter3.Checked;
            }
            catch (Exception er)
            {
                Common.LogException(er, "chkAttribute3_CheckedChanged", this);
            }
        }

        private void chkAttribute4_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.cbParameterNameFilter4.Enabled = this.chParameterFilter4.Checked;
                this.cbParameterComparisonOperator4.Enabled = this.chParameterFilter4.Checked;
                this.cbParameterValueFilter4.Enabled = this.chParameterFilter4.Checked;
            }
            catch (Exception er)
            {
                Common.LogException(er, "chkAttribute4_CheckedChanged", this);
            }
        }


        /// <summary>
        /// A new name refreshes the operator and value boxes for that row through
        /// PopulatePropertyComparisonOperatorDropDown. Exceptions are logged rather than raised out
        /// of the event.
        /// </summary>
        private void cbParameterNameFilter1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulatePropertyComparisonOperatorDropDown(this.cbParameterNameFilter1, this.cbParameterComparisonOperator1, this.cbParameterValueFilter1);
            }
            catch (Exception er)
            {
                Common.LogException(er, "cbParameterNameFilter1_SelectedIndexChanged", this);
            }
        }

        private void cbParameterNameFilter2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulatePropertyComparisonOperatorDropDown(this.cbParameterNameFilter2, this.cbParameterComparisonOperator2, this.cbParameterValueFilter2);
            }
            catch (Exception er)
            {
                Common.LogException(er, "cbParameterNameFilter2_SelectedIndexChanged", this);
            }
        }

        private void cbParameterNameFilter3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulatePropertyComparisonOperatorDropDown(this.cbParameterNameFilter3, this.cbParameterComparisonOperator3, this.cbParameterValueFilter3);
            }
            catch (Exception er)
            {
                Common.LogException(er, "cbParameterNameFilter3_SelectedIndexChanged", this);
            }
        }

        private void cbParameterNameFilter4_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulatePropertyComparisonOperatorDropDown(this.cbParameterNameFilter4, this.cbParameterComparisonOperator4, this.cbParameterValueFilter4);
            }
            catch (Exception er)
            {
                Common.LogException(er, "cbParameterNameFilter4_SelectedIndexChanged", this);
            }


        }

        /// <summary>
        /// Opens the library editor on the current library. Cancel leaves everything untouched.
        /// Otherwise the edited library replaces the in-memory one, is saved when a path is set,
        /// and the name lists are rebuilt.
        /// </summary>
        private void btnManageAdditionalParameters_Click(object sender, EventArgs e)
        {
            try
            {
                frmManageAdditionalParameters manageThem = new frmManageAdditionalParameters(Common.AuthorizationKey, this.ProjectDocument, this.mdstCustomParametersLibrary);
                DialogResult manageResult = manageThem.ShowDialog(this);

                if (manageResult == DialogResult.Cancel)
                {
                    //they must have changed their mind.
                    return;
                }

                // The replacement happens before the save, so the edited library stays in use for
                // this session even if the save fails.
                this.mdstCustomParametersLibrary = manageThem.GetUpdatedParametersList();

                if (!string.IsNullOrWhiteSpace(AdditionalCustomParametersLibraryPath))
                {
                    // Unlike Initialize, no File.Exists check is made here, and a failed save is
                    // swallowed without hiding any control.
                    try
                    {
                        this.mdstCustomParametersLibrary.SaveToFile(this.AdditionalCustomParametersLibraryPath);
                    }
                    catch { }
                }


                // The edited library shows in the name lists only while the include-additional box
                // is checked.
                setupParameterNameList(true);
            }
            catch (Exception er)
            {
                Common.LogException(er, "btnManageAdditionalParameters", this);
            }
        }

        /// <summary>
        /// Runs on user clicks and also when PopulateControlsWithSettings assigns Checked, so each
        /// change of the box rebuilds the name lists.
        /// </summary>
        private void chkIncludeAdditionalParameters_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.setupParameterNameList(true);
            }
            catch (Exception er)
            {
                Common.LogException(er, "chkIncludeAdditionalParameters_CheckedChanged", this);
            }
        }

        #endregion
    }
}
