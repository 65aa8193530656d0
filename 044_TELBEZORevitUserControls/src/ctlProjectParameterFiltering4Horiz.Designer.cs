using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using TELBEZO;
using TELBEZO.Util.LoggingTools;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.SharedParametersFileTools;
namespace TELBEZO.Revit.UserControls
{
    /// <summary>Horizontally oriented control for a user to specify project parameter filters</summary>
    /// <remarks>This control is meant to filter Revit projects or the data associated with them
    /// (such as the project's Warning Messages (WARNING_MESSAGE_ROW), ViewNames (VIEW_NAME_ROW), 
    /// SheetNames (SHEET_NAME_ROW), and other project (not Revit element) related data
    /// (whether rows or cells).</remarks>
    public class ctlProjectParameterFiltering4Horiz : ctlProjectParameterFilteringBase
    {
        public ctlProjectParameterFiltering4Horiz()
        {
            InitializeComponent();
            m_LayoutComponents();
        }

        /// <summary>Initialize the control with all of the information necessary for the user to set the filtering parameters for this project</summary>
        /// <param name="authorizationKey">A value used to verify whether or not certain users are authorized to do certain actions (EXAMPLE:A developer mode).  Typically, this value is sent to the function by GetHashCodeForAuthorizationKey function.</param>
        /// <param name="projectDocument">The parameter database should be pulled from this project's document</param>
        /// <param name="projectData">The TELBEZO.Revit.Project data from which the data in this control can be derived (populated) is passed here</param>
        /// <param name="existingFilterSettings">Settings for parameter filtering for the entire dashboard project may be passed here.  These are typically used to set the initial state of the UI control</param>
        /// <param name="warnIfUnitSymbolsMissing">Should we warn (at the top of the screen) if the unit symbols are missing?</param>  
        /// <param name="allowAdditionalParameters">Allow selection of additional parameters (not in the database)</param>
        /// <param name="additionalParameterLibraryFileName">The XML library file that contains settings passed to the Shared Parameter Viewer for including additional parameters in the selection choices</param>
        /// <param name="parameterNamesToExclude">A persistent set of strings that should be excluded from the parameter name selection (typically Parameter names to be excluded from filtering since they do not contain useful data)</param>
        /// <param name="builtInParameterIDsToExclude">A generic list of built in parameter IDs indicating parameters to exclude from filtering (typically Parameter names to be excluded from filtering since they do not contain useful data)</param>
        [Obsolete("This method is obsolete.  Please use an overload which allows specifying builtInParameterIDsToIncludeIfFound")]
        public void Initialize(string authorizationKey, Autodesk.Revit.DB.Document projectDocument, DashboardDS projectData, ParameterFilteringSettingsForProjectsDS existingFilterSettings, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude)
        {
            this.Initialize(authorizationKey, projectDocument, projectData, existingFilterSettings, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, parameterNamesToExclude, builtInParameterIDsToExclude, null);
        }

        /// <summary>Initialize the control with all of the information necessary for the user to set the filtering parameters for this project</summary>
        /// <param name="authorizationKey">A value used to verify whether or not certain users are authorized to do certain actions (EXAMPLE:A developer mode).  Typically, this value is sent to the function by GetHashCodeForAuthorizationKey function.</param>
        /// <param name="projectDocument">The parameter database should be pulled from this project's document</param>
        /// <param name="projectData">The TELBEZO.Revit.Project data from which the data in this control can be derived (populated) is passed here</param>
        /// <param name="existingFilterSettings">Settings for parameter filtering for the entire dashboard project may be passed here.  These are typically used to set the initial state of the UI control</param>
        /// <param name="warnIfUnitSymbolsMissing">Should we warn (at the top of the screen) if the unit symbols are missing?</param>  
        /// <param name="allowAdditionalParameters">Allow selection of additional parameters (not in the database)</param>
        /// <param name="additionalParameterLibraryFileName">The XML library file that contains settings passed to the Shared Parameter Viewer for including additional parameters in the selection choices</param>
        /// <param name="parameterNamesToExclude">A persistent set of strings that should be excluded from the parameter name selection (typically Parameter names to be excluded from filtering since they do not contain useful data)</param>
        /// <param name="builtInParameterIDsToExclude">A generic list of built in parameter IDs indicating parameters to exclude from filtering (typically Parameter names to be excluded from filtering since they do not contain useful data)</param>
        /// <param name="builtInParameterIDsToIncludeIfFound">A list of built in parameter IDs indicating parameters to specifically include for filtering (typically these are Parameter names I might otherwise want to exclude from filtering by virtue of placing into the builtInParameterIDsToExclude list parameter, but want to include because they have good data)</param>
        public void Initialize(string authorizationKey, Autodesk.Revit.DB.Document projectDocument, DashboardDS projectData, ParameterFilteringSettingsForProjectsDS existingFilterSettings, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude, List<BuiltInParameter> builtInParameterIDsToIncludeIfFound)
        {
            base.InitializeBase(authorizationKey, projectDocument, projectData, existingFilterSettings, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, parameterNamesToExclude, builtInParameterIDsToExclude, builtInParameterIDsToIncludeIfFound);

            btnManageAdditionalParameters.Visible = allowAdditionalParameters;
            chkIncludeAdditionalParameters.Visible = allowAdditionalParameters;

            if (!string.IsNullOrWhiteSpace(m_AdditionalParameterLibraryFileName))
            {
                if (System.IO.File.Exists(m_AdditionalParameterLibraryFileName))
                {
                    bool libraryLoaded = false;
                    try
                    {
                        m_AdditionalParameters.Clear();
                        m_AdditionalParameters.LoadFromFile(m_AdditionalParameterLibraryFileName);
                        libraryLoaded = true;
                    }
                    catch { }
                    if (libraryLoaded)
                    try
                    {
                        m_AdditionalParameters.SaveToFile(m_AdditionalParameterLibraryFileName);
                    }
                    catch
                    {
                        this.btnManageAdditionalParameters.Visible = false;
                    }
                }
            }

            PopulateControlsWithSettings(m_FilterSettings);
            m_LayoutComponents();
            return;
        }

        /// <summary>Initialize the control with all of the information necessary for the user to set the filtering parameters for this project</summary>
        /// <param name="authorizationKey">A value used to verify whether or not certain users are authorized to do certain actions (EXAMPLE:A developer mode).  Typically, this value is sent to the function by GetHashCodeForAuthorizationKey function.</param>
        /// <param name="projectDocument">The parameter database should be pulled from this project's document</param>
        /// <param name="projectData">The TELBEZO.Revit.Project data from which the data in this control can be derived (populated) is passed here</param>
        /// <param name="filterForCategories">The dashboard filtering function may filter projects based on a subset of the parameters that exist for different categories in a project.  This information is used to populate the parameter selection and exclusion lists</param>
        /// <param name="defaultToRequiringAllSelectedFilters">Require all filters to be met in any projects selected or rejected for inclusion in a MasterProject?</param>
        /// <param name="defaultToCaseSensitiveStringCompares">Case sensitive string comparisons for parameters will be done?</param>
        /// <param name="warnIfUnitSymbolsMissing">Should we warn (at the top of the screen) if the unit symbols are missing?</param>  
        /// <param name="allowAdditionalParameters">Allow selection of additional parameters (not in the database)</param>
        /// <param name="additionalParameterLibraryFileName">The XML library file that contains settings passed to the Shared Parameter Viewer for including additional parameters in the selection choices</param>
        /// <param name="parameterNamesToExclude">A persistent set of strings that should be excluded from the parameter name selection (typically Parameter names to be excluded from filtering since they do not contain useful data)</param>
        /// <param name="builtInParameterIDsToExclude">A generic list of built in parameter IDs indicating parameters to exclude from filtering (typically Parameter names to be excluded from filtering since they do not contain useful data)</param>
        [Obsolete("This method is obsolete.  Please use an overload which allows specifying builtInParameterIDsToIncludeIfFound")]
        public void Initialize(string authorizationKey, Autodesk.Revit.DB.Document projectDocument, DashboardDS projectData, List<BuiltInCategory> filterForCategories, bool defaultToRequiringAllSelectedFilters, bool defaultToCaseSensitiveStringCompares, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, bool defaultToIncludeAdditionalParameters, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude)
        {
            this.Initialize(authorizationKey, projectDocument, projectData, filterForCategories, defaultToRequiringAllSelectedFilters, defaultToCaseSensitiveStringCompares, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, defaultToIncludeAdditionalParameters, parameterNamesToExclude, builtInParameterIDsToExclude,null);
        }


        /// <summary>Initialize the control with all of the information necessary for the user to set the filtering parameters for this project</summary>
        /// <param name="authorizationKey">A value used to verify whether or not certain users are authorized to do certain actions (EXAMPLE:A developer mode).  Typically, this value is sent to the function by GetHashCodeForAuthorizationKey function.</param>
        /// <param name="projectDocument">The parameter database should be pulled from this project's document</param>
        /// <param name="projectData">The TELBEZO.Revit.Project data from which the data in this control can be derived (populated) is passed here</param>
        /// <param name="filterForCategories">The dashboard filtering function may filter projects based on a subset of the parameters that exist for different categories in a project.  This information is used to populate the parameter selection and exclusion lists</param>
        /// <param name="defaultToRequiringAllSelectedFilters">Require all filters to be met in any projects selected or rejected for inclusion in a MasterProject?</param>
        /// <param name="defaultToCaseSensitiveStringCompares">Case sensitive string comparisons for parameters will be done?</param>
        /// <param name="warnIfUnitSymbolsMissing">Should we warn (at the top of the screen) if the unit symbols are missing?</param>  
        /// <param name="allowAdditionalParameters">Allow selection of additional parameters (not in the database)</param>
        /// <param name="additionalParameterLibraryFileName">The XML library file that contains settings passed to the Shared Parameter Viewer for including additional parameters in the selection choices</param>
        /// <param name="parameterNamesToExclude">A persistent set of strings that should be excluded from the parameter name selection (typically Parameter names to be excluded from filtering since they do not contain useful data)</param>
        /// <param name="builtInParameterIDsToExclude">A generic list of built in parameter IDs indicating parameters to exclude from filtering (typically Parameter names to be excluded from filtering since they do not contain useful data)</param>
        /// <param name="builtInParameterIDsToIncludeIfFound">A list of built in parameter IDs indicating parameters to specifically include for filtering (typically these are Parameter names I might otherwise want to exclude from filtering by virtue of placing into the builtInParameterIDsToExclude list parameter, but want to include because they have good data)</param>
        public void Initialize(string authorizationKey, Autodesk.Revit.DB.Document projectDocument, DashboardDS projectData, List<BuiltInCategory> filterForCategories, bool defaultToRequiringAllSelectedFilters, bool defaultToCaseSensitiveStringCompares, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, bool defaultToIncludeAdditionalParameters, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude, List<BuiltInParameter> builtInParameterIDsToIncludeIfFound)
        {
            base.InitializeBase(authorizationKey, projectDocument, projectData, filterForCategories, defaultToRequiringAllSelectedFilters, defaultToCaseSensitiveStringCompares, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, defaultToIncludeAdditionalParameters, parameterNamesToExclude, builtInParameterIDsToExclude,builtInParameterIDsToIncludeIfFound);

            btnManageAdditionalParameters.Visible = allowAdditionalParameters;
            chkIncludeAdditionalParameters.Visible = allowAdditionalParameters;

            if (!string.IsNullOrWhiteSpace(m_AdditionalParameterLibraryFileName))
            {
                if (System.IO.File.Exists(m_AdditionalParameterLibraryFileName))
                {
                    bool libraryLoaded = false;
                    try
                    {
                        m_AdditionalParameters.Clear();
                        m_AdditionalParameters.LoadFromFile(m_AdditionalParameterLibraryFileName);
                        libraryLoaded = true;
                    }
                    catch { }
                    if (libraryLoaded)
                    try
                    {
                        m_AdditionalParameters.SaveToFile(m_AdditionalParameterLibraryFileName);
                    }
                    catch
                    {
                        this.btnManageAdditionalParameters.Visible = false;
                    }
                }
            }

            PopulateControlsWithSettings(m_FilterSettings);
            return;

        }

        /// <summary>Validate the settings selected on the parameter filtering UI control</summary>
        /// <returns>An EventLoggingDS containing validation messages empty dataset indicates that everything is fine</returns>
        public EventLoggingDS ValidateSettingsInUI()
        {
            string validationSource = "Parameter filtering control validation";
            EventLoggingDS returnThis = null;
            EventLoggingDS allResults = new EventLoggingDS();

            if (this.InvokeRequired) throw new Exception("Cross thread operation not allowed");

            returnThis = ValidateParameterTypeSelection(validationSource, "Parameter filter 1", chParameterFilter1, cbParameterNameFilter1, cbParameterComparisonOperator1, cbParameterValueFilter1);
            allResults.Merge(returnThis);
            
            returnThis = ValidateParameterTypeSelection(validationSource, "Parameter filter 2", chParameterFilter2, cbParameterNameFilter2, cbParameterComparisonOperator2, cbParameterValueFilter2);
            allResults.Merge(returnThis);
           
            returnThis = ValidateParameterTypeSelection(validationSource, "Parameter filter 3", chParameterFilter3, cbParameterNameFilter3, cbParameterComparisonOperator3, cbParameterValueFilter3);
            allResults.Merge(returnThis);
           
            returnThis = ValidateParameterTypeSelection(validationSource, "Parameter filter 4", chParameterFilter4, cbParameterNameFilter4, cbParameterComparisonOperator4, cbParameterValueFilter4);
            allResults.Merge(returnThis);
           
            return allResults;
        }

        /// <summary>
        /// Get the filtering settings specified by the user on the UI
        /// </summary>
        /// <param name="validationLog">Information about validation errors, warnings, or other problems found when trying to collect settings (these may explain why the filtering settings were not able to be successfully collected</param>
        /// <param name="showValidationLogWarningsAndErrors">Should any validation warnings or errors encountered when attempting to get the settings, optionally let the user know?</param>
        /// <returns>A dataset containing filtering settings for projects</returns>
        public ParameterFilteringSettingsForProjectsDS GetSettingsFromUI(out EventLoggingDS validationLog, bool showValidationLogWarningsAndErrors)
        {
            if (this.InvokeRequired) throw new Exception("Cross thread operation not allowed");

            ParameterFilteringSettingsForProjectsDS returnThis = null;

            validationLog = this.ValidateSettingsInUI();
            
            if (showValidationLogWarningsAndErrors)
            {
                if (validationLog.GetEventCount(SeverityLevel.Warning) > 0 ||
                    validationLog.GetEventCount(SeverityLevel.Error) > 0)
                {
                    frmErrorsOrWarnings frm = new frmErrorsOrWarnings(new ErrorsOrWarningsViewerSettings(validationLog, "TELBEZO Dashboard", "Validation feedback (Parameter Filtering Control)", false, false, false, true, false));
                    if (frm.ShowDialog(this) == DialogResult.Cancel)
                        return null;
                }
            }
            if (validationLog.GetEventCount(SeverityLevel.Error) > 0) return null;

            returnThis = new ParameterFilteringSettingsForProjectsDS();
            returnThis.Initialize();

            bool allActiveFiltersRequired = true;
            if (cbLogicalFilter.SelectedIndex == 1) allActiveFiltersRequired = false;

            returnThis.ApplicationLevel.Single().AllActiveFiltersRequired = allActiveFiltersRequired;
            returnThis.ApplicationLevel.Single().CaseSensitiveStringCompares = this.chkCaseSensitiveCompares.Checked;
            returnThis.ApplicationLevel.Single().IncludeAdditionalParameters = this.chkIncludeAdditionalParameters.Checked;

            foreach (ParameterFilteringSettingsForProjectsDS.FilterForCategoriesRow row in m_FilterSettings.FilterForCategories)
            {
                returnThis.FilterForCategories.AddFilterForCategoriesRow(row.CategoryID);
            }

            CreateFilter(returnThis, chParameterFilter1, cbParameterNameFilter1, cbParameterComparisonOperator1, cbParameterValueFilter1);
            CreateFilter(returnThis, chParameterFilter2, cbParameterNameFilter2, cbParameterComparisonOperator2, cbParameterValueFilter2);
            CreateFilter(returnThis, chParameterFilter3, cbParameterNameFilter3, cbParameterComparisonOperator3, cbParameterValueFilter3);
            CreateFilter(returnThis, chParameterFilter4, cbParameterNameFilter4, cbParameterComparisonOperator4, cbParameterValueFilter4);

            returnThis.AcceptChanges();
            return returnThis;
        }

        /// <summary>
        /// Populate/Initialize the controls in the UI with the settings associated with the supplied DashboardDS
        /// </summary>
        /// <param name="existingFilterSettings">Existing filters to be inserted into the UI that might used as many of the settings as possible as starting points for the dialog</param>
        public void PopulateControlsWithSettings(ParameterFilteringSettingsForProjectsDS existingFilterSettings)
        {
            if (InvokeRequired) throw new Exception("Cross thread operation not allowed");

            if (existingFilterSettings == null) throw new ArgumentNullException("existingFilterSettings");
            if (!existingFilterSettings.HasBeenInitialized) throw new Exception("The parameter filtering settings needs to be initialized before calling this function.  Please call the Initialize function in your code, subsequently every time the data in the filter is changed, call the UpdateWarningMessageFilter function.");


            ResetControl(chParameterFilter1, cbParameterNameFilter1, cbParameterComparisonOperator1, cbParameterValueFilter1);
            ResetControl(chParameterFilter2, cbParameterNameFilter2, cbParameterComparisonOperator2, cbParameterValueFilter2);
            ResetControl(chParameterFilter3, cbParameterNameFilter3, cbParameterComparisonOperator3, cbParameterValueFilter3);
            ResetControl(chParameterFilter4, cbParameterNameFilter4, cbParameterComparisonOperator4, cbParameterValueFilter4);

            chkCaseSensitiveCompares.Checked = false;
            chkIncludeAdditionalParameters.Checked = false;


            //Setup an internal datatable to make sure that all parameters that may be relevant to this analysis are included
            m_UIShouldIncludeTheseParameters = (ParameterChoicesDS)m_UIParameterChoices.Copy();
            m_TempForAddingMissingSettings = new ParameterChoicesDS();


            int index = 0;
            string operatorDisplayText = null;
            foreach (ParameterFilteringSettingsForProjectsDS.ParameterFilterRow filterSetting in existingFilterSettings.ParameterFilter)
            {
                if (!string.IsNullOrWhiteSpace(filterSetting.ParameterName))
                {
                    if (m_UIParameterChoices.ParameterChoice.FindByParameterNameParameterTypeID(filterSetting.ParameterName, filterSetting.ParameterTypeID) == null)
                    {
                        if (m_TempForAddingMissingSettings.ParameterChoice.FindByParameterNameParameterTypeID(filterSetting.ParameterName, filterSetting.ParameterTypeID) == null)
                        {
                            var newRow = m_TempForAddingMissingSettings.ParameterChoice.AddParameterChoiceRow(filterSetting.ParameterName, filterSetting.ParameterTypeID, 0);
                            if (filterSetting.IsBuiltInParameterIDNull())
                                newRow.SetBuiltInParameterIDNull();
                            else
                                newRow.BuiltInParameterID = filterSetting.BuiltInParameterID;
                        }
                    }
                }
            }
            m_TempForAddingMissingSettings.AcceptChanges();


            cbLogicalFilter.SelectedIndex = 1; //False (OR)
            if (existingFilterSettings.ApplicationLevel.Single().AllActiveFiltersRequired) cbLogicalFilter.SelectedIndex = 0;//True (AND)
            chkIncludeAdditionalParameters.Checked = existingFilterSettings.ApplicationLevel.Single().IncludeAdditionalParameters;
            chkCaseSensitiveCompares.Checked = existingFilterSettings.ApplicationLevel.Single().CaseSensitiveStringCompares;

            UpdateParameterListControl(true);
            index = 0;
            foreach (ParameterFilteringSettingsForProjectsDS.ParameterFilterRow filterSetting in existingFilterSettings.ParameterFilter)
            {
                index++;
                operatorDisplayText = ParameterFilterOperatorUtils.GetDisplayText((ParameterFilterOperator)filterSetting.OperatorID);

                switch (index)
                {
                    case 1:
                        chParameterFilter1.Checked = filterSetting.Include;
                        cbParameterNameFilter1.Text = filterSetting.GetDisplayText(Common.GetOfferParameterTypesIDAsAppendedPostFix());
                        cbParameterComparisonOperator1.Text = operatorDisplayText;
                        cbParameterValueFilter1.Text = filterSetting.ComparisonValueAsString;
                        break;
                    case 2:
                        chParameterFilter2.Checked = filterSetting.Include;
                        cbParameterNameFilter2.Text = filterSetting.GetDisplayText(Common.GetOfferParameterTypesIDAsAppendedPostFix());
                        cbParameterComparisonOperator2.Text = operatorDisplayText;
                        cbParameterValueFilter2.Text = filterSetting.ComparisonValueAsString;
                        break;
                    case 3:
                        chParameterFilter3.Checked = filterSetting.Include;
                        cbParameterNameFilter3.Text = filterSetting.GetDisplayText(Common.GetOfferParameterTypesIDAsAppendedPostFix());
                        cbParameterComparisonOperator3.Text = operatorDisplayText;
                        cbParameterValueFilter3.Text = filterSetting.ComparisonValueAsString;
                        break;
                    case 4:
                        chParameterFilter4.Checked = filterSetting.Include;
                        cbParameterNameFilter4.Text = filterSetting.GetDisplayText(Common.GetOfferParameterTypesIDAsAppendedPostFix());
                        cbParameterComparisonOperator4.Text = operatorDisplayText;
                        cbParameterValueFilter4.Text = filterSetting.ComparisonValueAsString;
                        break;
                }
            }
        }

        /// <summary>Update the controls that let the user choose the name of the filtered parameter based on whether additional parameters are to be included or not</summary>
        /// <param name="repopulateLists">Should the underlying datasource lists be repopulated from the current databases, this wipes out ANY changes that have already been made in the user interface</param>
        private void UpdateParameterListControl(bool repopulateLists)
        {
            InitializeParameterChoicesToInclude();


            if (this.chkIncludeAdditionalParameters.Checked)
            {
                foreach (ParameterChoicesDS.ParameterChoiceRow row in this.m_AdditionalParameters.ParameterChoice)
                {
                    ParameterChoicesDS.ParameterChoiceRow alreadyUsedRow = this.m_UIShouldIncludeTheseParameters.ParameterChoice.FindByParameterNameParameterTypeID(row.ParameterName, row.ParameterTypeID);
                    if (alreadyUsedRow == null)
                    {
                        m_UIShouldIncludeTheseParameters.ParameterChoice.ImportRow(row);
                    }
                }
            }
            if (repopulateLists)
            {
                PopulateParameterTypeSelectionDropDownMenu(this.cbParameterNameFilter1);
                PopulateParameterTypeSelectionDropDownMenu(this.cbParameterNameFilter2);
                PopulateParameterTypeSelectionDropDownMenu(this.cbParameterNameFilter3);
                PopulateParameterTypeSelectionDropDownMenu(this.cbParameterNameFilter4);
            }
            return;
        }

        #region Control event handlers



        private void chParameterFilter1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.cbParameterNameFilter1.Enabled = chParameterFilter1.Checked;
                this.cbParameterComparisonOperator1.Enabled = chParameterFilter1.Checked;
                this.cbParameterValueFilter1.Enabled = chParameterFilter1.Checked;
            }
            catch (Exception ex)
            {
                Common.ReportError(ex, "Check state changed event handler", this);
            }
        }

        private void chParameterFilter2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.cbParameterNameFilter2.Enabled = chParameterFilter2.Checked;
                this.cbParameterComparisonOperator2.Enabled = chParameterFilter2.Checked;
                this.cbParameterValueFilter2.Enabled = chParameterFilter2.Checked;
            }
            catch (Exception ex)
            {
                Common.ReportError(ex, "Check state changed event handler", this);
            }
        }

        private void chParameterFilter3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.cbParameterNameFilter3.Enabled = chParameterFilter3.Checked;
                this.cbParameterComparisonOperator3.Enabled = chParameterFilter3.Checked;
                this.cbParameterValueFilter3.Enabled = chParameterFilter3.Checked;
            }
            catch (Exception ex)
            {
                Common.ReportError(ex, "Check state changed event handler", this);
            }
        }

        private void chParameterFilter4_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.cbParameterNameFilter4.Enabled = chParameterFilter4.Checked;
                this.cbParameterComparisonOperator4.Enabled = chParameterFilter4.Checked;
                this.cbParameterValueFilter4.Enabled = chParameterFilter4.Checked;
            }
            catch (Exception ex)
            {
                Common.ReportError(ex, "Check state changed event handler", this);
            }
        }

        private void cbParameterName1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulateParameterValueSelectionDropDownMenu(this.cbParameterNameFilter1, this.cbParameterComparisonOperator1, this.cbParameterValueFilter1);
            }
            catch (Exception ex)
            {
                Common.ReportError(ex, "Combobox select change event handler", this);
            }
        }

        private void cbParameterName2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulateParameterValueSelectionDropDownMenu(this.cbParameterNameFilter2, this.cbParameterComparisonOperator2, this.cbParameterValueFilter2);
            }
            catch (Exception ex)
            {
                Common.ReportError(ex, "Combobox select change event handler", this);
            }
        }

        private void cbParameterName3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulateParameterValueSelectionDropDownMenu(this.cbParameterNameFilter3, this.cbParameterComparisonOperator3, this.cbParameterValueFilter3);
            }
            catch (Exception ex)
            {
                Common.ReportError(ex, "Combobox select change event handler", this);
            }
        }

        private void cbParameterName4_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PopulateParameterValueSelectionDropDownMenu(this.cbParameterNameFilter4, this.cbParameterComparisonOperator4, this.cbParameterValueFilter4);
            }
            catch (Exception ex)
            {
                Common.ReportError(ex, "Combobox select change event handler", this);
            }
        }

        private void btnManageAdditionalParameters_Click(object sender, EventArgs e)
        {
            try
            {
                frmManageAdditionalParameters frm = new frmManageAdditionalParameters(Common.GetSpecialViewerSettings(), this.GetMainConnection(), this.m_AdditionalParameters);
               
                if (frm.ShowDialog(this) == DialogResult.Cancel) return;
                this.m_AdditionalParameters = frm.GetUpdatedParametersList();
                if (!string.IsNullOrWhiteSpace(this.m_AdditionalParameterLibraryFileName))
                {
                    try
                    {
                        this.m_AdditionalParameters.SaveToFile(this.m_AdditionalParameterLibraryFileName);
                    }
                    catch { }
                }
                UpdateParameterListControl(true);
            }
            catch (Exception ex)
            {
                Common.ReportError(ex, "Button click event handler", this);
            }
        }

        private void chkIncludeAdditionalParameters_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateParameterListControl(true);
            }
            catch (Exception ex)
            {
                Common.ReportError(ex, "Check state changed event handler", this);
            }
        }

        #endregion //Control event handlers
        private void m_LayoutComponents()
        {
            try
            {
                int spacing = 6;
                int compressedSpacing = 6;
                int countOfSideMarginSetcBlanks = 4;

                this.lblFilterBy.Location = new Point(countOfSideMarginSetcBlanks, 3);


                this.cbLogicalFilter.Location = new Point(this.lblFilterBy.Left + this.lblFilterBy.Width + 2, 1);

                this.chkIncludeAdditionalParameters.Location = new System.Drawing.Point(this.cbLogicalFilter.Left + this.cbLogicalFilter.Width + 4 * spacing, this.lblFilterBy.Top);


                this.btnManageAdditionalParameters.Location = new System.Drawing.Point(this.Width - this.btnManageAdditionalParameters.Width - countOfSideMarginSetcBlanks, 1);


                int parameterDropDownWidth = (this.Width - (countOfSideMarginSetcBlanks + this.chParameterFilter1.Width + spacing + spacing + this.cbParameterComparisonOperator1.Width + spacing + countOfSideMarginSetcBlanks)) / 2;

                this.chParameterFilter1.Location = new Point(countOfSideMarginSetcBlanks, this.btnManageAdditionalParameters.Top + this.btnManageAdditionalParameters.Height + compressedSpacing);

                this.cbParameterNameFilter1.Location = new Point(this.chParameterFilter1.Left + this.chParameterFilter1.Width + spacing, this.cbLogicalFilter.Top + this.cbLogicalFilter.Height + compressedSpacing);
                this.cbParameterNameFilter1.Width = parameterDropDownWidth;
                this.cbParameterComparisonOperator1.Location = new Point(this.cbParameterNameFilter1.Left + this.cbParameterNameFilter1.Width + spacing, this.cbParameterNameFilter1.Top);
                this.cbParameterValueFilter1.Location = new Point(this.cbParameterComparisonOperator1.Left + this.cbParameterComparisonOperator1.Width + spacing, this.cbParameterComparisonOperator1.Top);
                this.cbParameterValueFilter1.Width = parameterDropDownWidth;

                this.chParameterFilter1.Top = this.cbParameterNameFilter1.Top + (this.cbParameterNameFilter1.Height / 2) - (this.chParameterFilter1.Height / 2);
                this.chParameterFilter2.Location = new Point(countOfSideMarginSetcBlanks, this.cbParameterNameFilter1.Top + this.cbParameterNameFilter1.Height + compressedSpacing);
                this.cbParameterNameFilter2.Location = new Point(this.cbParameterNameFilter1.Left, this.cbParameterNameFilter1.Top + this.cbParameterNameFilter1.Height + compressedSpacing);
                this.cbParameterNameFilter2.Width = parameterDropDownWidth;
                this.cbParameterComparisonOperator2.Location = new Point(this.cbParameterComparisonOperator1.Left, this.cbParameterNameFilter2.Top);
                this.cbParameterValueFilter2.Location = new Point(this.cbParameterValueFilter1.Left, this.cbParameterComparisonOperator2.Top);
                this.cbParameterValueFilter2.Width = parameterDropDownWidth;

                this.chParameterFilter2.Top = this.cbParameterNameFilter2.Top + (this.cbParameterNameFilter2.Height / 2) - (this.chParameterFilter2.Height / 2);
                this.chParameterFilter3.Location = new Point(countOfSideMarginSetcBlanks, this.cbParameterNameFilter2.Top + this.cbParameterNameFilter2.Height + compressedSpacing);
                this.cbParameterNameFilter3.Location = new Point(this.cbParameterNameFilter2.Left, this.cbParameterNameFilter2.Top + this.cbParameterNameFilter2.Height + compressedSpacing);
                this.cbParameterNameFilter3.Width = parameterDropDownWidth;

                this.cbParameterComparisonOperator3.Location = new Point(this.cbParameterComparisonOperator2.Left, this.cbParameterNameFilter3.Top);
                this.cbParameterValueFilter3.Location = new Point(this.cbParameterValueFilter2.Left, this.cbParameterComparisonOperator3.Top);
                this.cbParameterValueFilter3.Width = parameterDropDownWidth;

                this.chParameterFilter3.Top = this.cbParameterNameFilter3.Top + (this.cbParameterNameFilter3.Height / 2) - (this.chParameterFilter3.Height / 2);
                this.chParameterFilter4.Location = new Point(countOfSideMarginSetcBlanks, this.cbParameterNameFilter3.Top + this.cbParameterNameFilter3.Height + compressedSpacing);
                this.cbParameterNameFilter4.Location = new Point(this.cbParameterNameFilter3.Left, this.cbParameterNameFilter3.Top + this.cbParameterNameFilter3.Height + compressedSpacing);
                this.cbParameterNameFilter4.Width = parameterDropDownWidth;

                this.cbParameterComparisonOperator4.Location = new Point(this.cbParameterComparisonOperator3.Left, this.cbParameterNameFilter4.Top);
                this.cbParameterValueFilter4.Location = new Point(this.cbParameterValueFilter3.Left, this.cbParameterComparisonOperator4.Top);
                this.cbParameterValueFilter4.Width = parameterDropDownWidth;

                this.chParameterFilter4.Top = this.cbParameterNameFilter4.Top + (this.cbParameterNameFilter4.Height / 2) - (this.chParameterFilter4.Height / 2);
                this.chkCaseSensitiveCompares.Left = this.Width - this.chkCaseSensitiveCompares.Width - 3;
                this.chkCaseSensitiveCompares.Top = this.cbParameterValueFilter4.Top + this.cbParameterValueFilter4.Height + compressedSpacing;
            }
            catch{}

            return;
        }

        private void ctlProjectParameterFiltering4Horiz_Resize(object sender, EventArgs e)
        {
            m_LayoutComponents();
        }
        #region Designer generated code


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbParameterComparisonOperator4 = new System.Windows.Forms.ComboBox();
            this.cbParameterComparisonOperator3 = new System.Windows.Forms.ComboBox();
            this.cbParameterComparisonOperator2 = new System.Windows.Forms.ComboBox();
            this.cbParameterComparisonOperator1 = new System.Windows.Forms.ComboBox();
            this.cbParameterValueFilter4 = new System.Windows.Forms.ComboBox();
            this.cbParameterValueFilter3 = new System.Windows.Forms.ComboBox();
            this.cbParameterValueFilter2 = new System.Windows.Forms.ComboBox();
            this.cbParameterValueFilter1 = new System.Windows.Forms.ComboBox();
            this.cbParameterNameFilter4 = new System.Windows.Forms.ComboBox();
            this.cbParameterNameFilter3 = new System.Windows.Forms.ComboBox();
            this.cbParameterNameFilter2 = new System.Windows.Forms.ComboBox();
            this.cbParameterNameFilter1 = new System.Windows.Forms.ComboBox();
            this.cbLogicalFilter = new System.Windows.Forms.ComboBox();
            this.lblFilterBy = new System.Windows.Forms.Label();
            this.chParameterFilter4 = new System.Windows.Forms.CheckBox();
            this.chParameterFilter3 = new System.Windows.Forms.CheckBox();
            this.chParameterFilter2 = new System.Windows.Forms.CheckBox();
            this.chParameterFilter1 = new System.Windows.Forms.CheckBox();
            this.btnManageAdditionalParameters = new System.Windows.Forms.Button();
            this.chkIncludeAdditionalParameters = new System.Windows.Forms.CheckBox();
            this.chkCaseSensitiveCompares = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbParameterComparisonOperator4
            // 
            this.cbParameterComparisonOperator4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterComparisonOperator4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterComparisonOperator4.Enabled = false;
            this.cbParameterComparisonOperator4.FormattingEnabled = true;
            this.cbParameterComparisonOperator4.Location = new System.Drawing.Point(174, 111);
            this.cbParameterComparisonOperator4.Name = "cbParameterComparisonOperator4";
            this.cbParameterComparisonOperator4.Size = new System.Drawing.Size(148, 21);
            this.cbParameterComparisonOperator4.TabIndex = 0;
            // 
            // cbParameterComparisonOperator3
            // 
            this.cbParameterComparisonOperator3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterComparisonOperator3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterComparisonOperator3.Enabled = false;
            this.cbParameterComparisonOperator3.FormattingEnabled = true;
            this.cbParameterComparisonOperator3.Location = new System.Drawing.Point(174, 84);
            this.cbParameterComparisonOperator3.Name = "cbParameterComparisonOperator3";
            this.cbParameterComparisonOperator3.Size = new System.Drawing.Size(148, 21);
            this.cbParameterComparisonOperator3.TabIndex = 3;
            // 
            // cbParameterComparisonOperator2
            // 
            this.cbParameterComparisonOperator2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterComparisonOperator2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterComparisonOperator2.Enabled = false;
            this.cbParameterComparisonOperator2.FormattingEnabled = true;
            this.cbParameterComparisonOperator2.Location = new System.Drawing.Point(174, 57);
            this.cbParameterComparisonOperator2.Name = "cbParameterComparisonOperator2";
            this.cbParameterComparisonOperator2.Size = new System.Drawing.Size(148, 21);
            this.cbParameterComparisonOperator2.TabIndex = 2;
            // 
            // cbParameterComparisonOperator1
            // 
            this.cbParameterComparisonOperator1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterComparisonOperator1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterComparisonOperator1.Enabled = false;
            this.cbParameterComparisonOperator1.FormattingEnabled = true;
            this.cbParameterComparisonOperator1.Location = new System.Drawing.Point(174, 30);
            this.cbParameterComparisonOperator1.Name = "cbParameterComparisonOperator1";
            this.cbParameterComparisonOperator1.Size = new System.Drawing.Size(148, 21);
            this.cbParameterComparisonOperator1.TabIndex = 1;
            // 
            // cbParameterValueFilter4
            // 
            this.cbParameterValueFilter4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterValueFilter4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbParameterValueFilter4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbParameterValueFilter4.Enabled = false;
            this.cbParameterValueFilter4.FormattingEnabled = true;
            this.cbParameterValueFilter4.Location = new System.Drawing.Point(329, 111);
            this.cbParameterValueFilter4.Name = "cbParameterValueFilter4";
            this.cbParameterValueFilter4.Size = new System.Drawing.Size(143, 21);
            this.cbParameterValueFilter4.Sorted = true;
            this.cbParameterValueFilter4.TabIndex = 3;
            // 
            // cbParameterValueFilter3
            // 
            this.cbParameterValueFilter3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterValueFilter3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbParameterValueFilter3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbParameterValueFilter3.Enabled = false;
            this.cbParameterValueFilter3.FormattingEnabled = true;
            this.cbParameterValueFilter3.Location = new System.Drawing.Point(329, 84);
            this.cbParameterValueFilter3.Name = "cbParameterValueFilter3";
            this.cbParameterValueFilter3.Size = new System.Drawing.Size(143, 21);
            this.cbParameterValueFilter3.Sorted = true;
            this.cbParameterValueFilter3.TabIndex = 2;
            // 
            // cbParameterValueFilter2
            // 
            this.cbParameterValueFilter2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterValueFilter2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbParameterValueFilter2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbParameterValueFilter2.Enabled = false;
            this.cbParameterValueFilter2.FormattingEnabled = true;
            this.cbParameterValueFilter2.Location = new System.Drawing.Point(329, 57);
            this.cbParameterValueFilter2.Name = "cbParameterValueFilter2";
            this.cbParameterValueFilter2.Size = new System.Drawing.Size(143, 21);
            this.cbParameterValueFilter2.Sorted = true;
            this.cbParameterValueFilter2.TabIndex = 1;
            // 
            // cbParameterValueFilter1
            // 
            this.cbParameterValueFilter1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterValueFilter1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbParameterValueFilter1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbParameterValueFilter1.Enabled = false;
            this.cbParameterValueFilter1.FormattingEnabled = true;
            this.cbParameterValueFilter1.Location = new System.Drawing.Point(329, 30);
            this.cbParameterValueFilter1.Name = "cbParameterValueFilter1";
            this.cbParameterValueFilter1.Size = new System.Drawing.Size(143, 21);
            this.cbParameterValueFilter1.Sorted = true;
            this.cbParameterValueFilter1.TabIndex = 0;
            // 
            // cbParameterNameFilter4
            // 
            this.cbParameterNameFilter4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterNameFilter4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterNameFilter4.Enabled = false;
            this.cbParameterNameFilter4.FormattingEnabled = true;
            this.cbParameterNameFilter4.Location = new System.Drawing.Point(21, 111);
            this.cbParameterNameFilter4.Name = "cbParameterNameFilter4";
            this.cbParameterNameFilter4.Size = new System.Drawing.Size(143, 21);
            this.cbParameterNameFilter4.Sorted = true;
            this.cbParameterNameFilter4.TabIndex = 7;
            this.cbParameterNameFilter4.SelectedIndexChanged += new System.EventHandler(this.cbParameterName4_SelectedIndexChanged);
            // 
            // cbParameterNameFilter3
            // 
            this.cbParameterNameFilter3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterNameFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterNameFilter3.Enabled = false;
            this.cbParameterNameFilter3.FormattingEnabled = true;
            this.cbParameterNameFilter3.Location = new System.Drawing.Point(21, 84);
            this.cbParameterNameFilter3.Name = "cbParameterNameFilter3";
            this.cbParameterNameFilter3.Size = new System.Drawing.Size(143, 21);
            this.cbParameterNameFilter3.Sorted = true;
            this.cbParameterNameFilter3.TabIndex = 5;
            this.cbParameterNameFilter3.SelectedIndexChanged += new System.EventHandler(this.cbParameterName3_SelectedIndexChanged);
            // 
            // cbParameterNameFilter2
            // 
            this.cbParameterNameFilter2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterNameFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterNameFilter2.Enabled = false;
            this.cbParameterNameFilter2.FormattingEnabled = true;
            this.cbParameterNameFilter2.Location = new System.Drawing.Point(21, 57);
            this.cbParameterNameFilter2.Name = "cbParameterNameFilter2";
            this.cbParameterNameFilter2.Size = new System.Drawing.Size(143, 21);
            this.cbParameterNameFilter2.Sorted = true;
            this.cbParameterNameFilter2.TabIndex = 3;
            this.cbParameterNameFilter2.SelectedIndexChanged += new System.EventHandler(this.cbParameterName2_SelectedIndexChanged);
            // 
            // cbParameterNameFilter1
            // 
            this.cbParameterNameFilter1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbParameterNameFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParameterNameFilter1.Enabled = false;
            this.cbParameterNameFilter1.FormattingEnabled = true;
            this.cbParameterNameFilter1.Location = new System.Drawing.Point(21, 30);
            this.cbParameterNameFilter1.Name = "cbParameterNameFilter1";
            this.cbParameterNameFilter1.Size = new System.Drawing.Size(143, 21);
            this.cbParameterNameFilter1.Sorted = true;
            this.cbParameterNameFilter1.TabIndex = 1;
            this.cbParameterNameFilter1.SelectedIndexChanged += new System.EventHandler(this.cbParameterName1_SelectedIndexChanged);
            // 
            // cbLogicalFilter
            // 
            this.cbLogicalFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbLogicalFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLogicalFilter.FormattingEnabled = true;
            this.cbLogicalFilter.Items.AddRange(new object[] {
            "and",
            "or"});
            this.cbLogicalFilter.Location = new System.Drawing.Point(52, 3);
            this.cbLogicalFilter.Name = "cbLogicalFilter";
            this.cbLogicalFilter.Size = new System.Drawing.Size(68, 21);
            this.cbLogicalFilter.TabIndex = 1;
            // 
            // lblFilterBy
            // 
            this.lblFilterBy.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFilterBy.AutoSize = true;
            this.lblFilterBy.Location = new System.Drawing.Point(0, 6);
            this.lblFilterBy.Name = "lblFilterBy";
            this.lblFilterBy.Size = new System.Drawing.Size(46, 13);
            this.lblFilterBy.TabIndex = 0;
            this.lblFilterBy.Text = "Filter By:";
            // 
            // chParameterFilter4
            // 
            this.chParameterFilter4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chParameterFilter4.AutoSize = true;
            this.chParameterFilter4.Location = new System.Drawing.Point(0, 113);
            this.chParameterFilter4.Name = "chParameterFilter4";
            this.chParameterFilter4.Size = new System.Drawing.Size(15, 14);
            this.chParameterFilter4.TabIndex = 6;
            this.chParameterFilter4.UseVisualStyleBackColor = true;
            this.chParameterFilter4.CheckedChanged += new System.EventHandler(this.chParameterFilter4_CheckedChanged);
            // 
            // chParameterFilter3
            // 
            this.chParameterFilter3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chParameterFilter3.AutoSize = true;
            this.chParameterFilter3.Location = new System.Drawing.Point(0, 86);
            this.chParameterFilter3.Name = "chParameterFilter3";
            this.chParameterFilter3.Size = new System.Drawing.Size(15, 14);
            this.chParameterFilter3.TabIndex = 4;
            this.chParameterFilter3.UseVisualStyleBackColor = true;
            this.chParameterFilter3.CheckedChanged += new System.EventHandler(this.chParameterFilter3_CheckedChanged);
            // 
            // chParameterFilter2
            // 
            this.chParameterFilter2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chParameterFilter2.AutoSize = true;
            this.chParameterFilter2.Location = new System.Drawing.Point(0, 59);
            this.chParameterFilter2.Name = "chParameterFilter2";
            this.chParameterFilter2.Size = new System.Drawing.Size(15, 14);
            this.chParameterFilter2.TabIndex = 2;
            this.chParameterFilter2.UseVisualStyleBackColor = true;
            this.chParameterFilter2.CheckedChanged += new System.EventHandler(this.chParameterFilter2_CheckedChanged);
            // 
            // chParameterFilter1
            // 
            this.chParameterFilter1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chParameterFilter1.AutoSize = true;
            this.chParameterFilter1.Location = new System.Drawing.Point(0, 33);
            this.chParameterFilter1.Name = "chParameterFilter1";
            this.chParameterFilter1.Size = new System.Drawing.Size(15, 14);
            this.chParameterFilter1.TabIndex = 0;
            this.chParameterFilter1.UseVisualStyleBackColor = true;
            this.chParameterFilter1.CheckedChanged += new System.EventHandler(this.chParameterFilter1_CheckedChanged);
            // 
            // btnManageAdditionalParameters
            // 
            this.btnManageAdditionalParameters.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnManageAdditionalParameters.Location = new System.Drawing.Point(301, 1);
            this.btnManageAdditionalParameters.Name = "btnManageAdditionalParameters";
            this.btnManageAdditionalParameters.Size = new System.Drawing.Size(171, 23);
            this.btnManageAdditionalParameters.TabIndex = 3;
            this.btnManageAdditionalParameters.Text = "Manage addl parameters";
            this.btnManageAdditionalParameters.UseVisualStyleBackColor = true;
            this.btnManageAdditionalParameters.Click += new System.EventHandler(this.btnManageAdditionalParameters_Click);
            // 
            // chkIncludeAdditionalParameters
            // 
            this.chkIncludeAdditionalParameters.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkIncludeAdditionalParameters.AutoSize = true;
            this.chkIncludeAdditionalParameters.Location = new System.Drawing.Point(134, 5);
            this.chkIncludeAdditionalParameters.Name = "chkIncludeAdditionalParameters";
            this.chkIncludeAdditionalParameters.Size = new System.Drawing.Size(164, 17);
            this.chkIncludeAdditionalParameters.TabIndex = 2;
            this.chkIncludeAdditionalParameters.Text = "Include additional parameters";
            this.chkIncludeAdditionalParameters.UseVisualStyleBackColor = true;
            this.chkIncludeAdditionalParameters.CheckedChanged += new System.EventHandler(this.chkIncludeAdditionalParameters_CheckedChanged);
            // 
            // chkCaseSensitiveCompares
            // 
            this.chkCaseSensitiveCompares.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkCaseSensitiveCompares.AutoSize = true;
            this.chkCaseSensitiveCompares.Location = new System.Drawing.Point(277, 135);
            this.chkCaseSensitiveCompares.Name = "chkCaseSensitiveCompares";
            this.chkCaseSensitiveCompares.Size = new System.Drawing.Size(197, 17);
            this.chkCaseSensitiveCompares.TabIndex = 5;
            this.chkCaseSensitiveCompares.Text = "Case sensitive comparing (of strings)";
            this.chkCaseSensitiveCompares.UseVisualStyleBackColor = true;
            // 
            // ctlProjectParameterFiltering4Horiz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbParameterValueFilter1);
            this.Controls.Add(this.cbParameterValueFilter2);
            this.Controls.Add(this.cbParameterComparisonOperator1);
            this.Controls.Add(this.cbParameterValueFilter3);
            this.Controls.Add(this.cbParameterComparisonOperator2);
            this.Controls.Add(this.cbParameterValueFilter4);
            this.Controls.Add(this.cbParameterNameFilter1);
            this.Controls.Add(this.cbParameterComparisonOperator3);
            this.Controls.Add(this.chParameterFilter1);
            this.Controls.Add(this.cbParameterComparisonOperator4);
            this.Controls.Add(this.chkCaseSensitiveCompares);
            this.Controls.Add(this.chParameterFilter2);
            this.Controls.Add(this.chParameterFilter3);
            this.Controls.Add(this.chkIncludeAdditionalParameters);
            this.Controls.Add(this.chParameterFilter4);
            this.Controls.Add(this.btnManageAdditionalParameters);
            this.Controls.Add(this.cbParameterNameFilter2);
            this.Controls.Add(this.cbLogicalFilter);
            this.Controls.Add(this.cbParameterNameFilter3);
            this.Controls.Add(this.lblFilterBy);
            this.Controls.Add(this.cbParameterNameFilter4);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ctlProjectParameterFiltering4Horiz";
            this.Size = new System.Drawing.Size(477, 151);
            this.Resize += new System.EventHandler(this.ctlProjectParameterFiltering4Horiz_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ComboBox cbParameterComparisonOperator4;
        public System.Windows.Forms.ComboBox cbParameterComparisonOperator3;
        public System.Windows.Forms.ComboBox cbParameterComparisonOperator2;
        public System.Windows.Forms.ComboBox cbParameterComparisonOperator1;
        public System.Windows.Forms.ComboBox cbParameterValueFilter4;
        public System.Windows.Forms.ComboBox cbParameterValueFilter3;
        public System.Windows.Forms.ComboBox cbParameterValueFilter2;
        public System.Windows.Forms.ComboBox cbParameterValueFilter1;
        public System.Windows.Forms.ComboBox cbParameterNameFilter4;
        public System.Windows.Forms.ComboBox cbParameterNameFilter3;
        public System.Windows.Forms.ComboBox cbParameterNameFilter2;
        public System.Windows.Forms.ComboBox cbParameterNameFilter1;
        public System.Windows.Forms.ComboBox cbLogicalFilter;
        public System.Windows.Forms.Label lblFilterBy;
        public System.Windows.Forms.CheckBox chParameterFilter4;
        public System.Windows.Forms.CheckBox chParameterFilter3;
        public System.Windows.Forms.CheckBox chParameterFilter2;
        public System.Windows.Forms.CheckBox chParameterFilter1;
        public System.Windows.Forms.Button btnManageAdditionalParameters;
        public System.Windows.Forms.CheckBox chkCaseSensitiveCompares;
        public System.Windows.Forms.CheckBox chkIncludeAdditionalParameters;
    }
    #endregion Designer generated code
}
