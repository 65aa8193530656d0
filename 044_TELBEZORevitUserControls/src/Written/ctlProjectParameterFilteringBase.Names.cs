using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// Written from the callers: the names the 4Vert and 4Horiz filtering controls call the base's members by (one thing,
    /// several names). Each hands on to the base's own; the library file name of the additional parameters is what the
    /// base keeps as its caption suffix, and the additional parameters are the choices it makes when constructed.
    /// </summary>
    public partial class ctlProjectParameterFilteringBase
    {
        internal void InitFilteringSettings(string authorizationKey, Document projectDocument, DashboardDS projectData, ParameterFilteringSettingsForProjectsDS existingFilterSettings, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude, List<BuiltInParameter> builtInParameterIDsToIncludeIfFound)
            => Initialize(authorizationKey, projectDocument, projectData, existingFilterSettings, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, parameterNamesToExclude, builtInParameterIDsToExclude, builtInParameterIDsToIncludeIfFound);

        internal void InitFilteringSettings(string authorizationKey, Document projectDocument, DashboardDS projectData, List<BuiltInCategory> filterForCategories, bool defaultToRequiringAllSelectedFilters, bool defaultToCaseSensitiveStringCompares, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, bool defaultToIncludeAdditionalParameters, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude, List<BuiltInParameter> builtInParameterIDsToIncludeIfFound)
            => Initialize(authorizationKey, projectDocument, projectData, filterForCategories, defaultToRequiringAllSelectedFilters, defaultToCaseSensitiveStringCompares, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, defaultToIncludeAdditionalParameters, parameterNamesToExclude, builtInParameterIDsToExclude, builtInParameterIDsToIncludeIfFound);

        internal void InitializeBase(string authorizationKey, Document projectDocument, DashboardDS projectData, ParameterFilteringSettingsForProjectsDS existingFilterSettings, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude, List<BuiltInParameter> builtInParameterIDsToIncludeIfFound)
            => Initialize(authorizationKey, projectDocument, projectData, existingFilterSettings, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, parameterNamesToExclude, builtInParameterIDsToExclude, builtInParameterIDsToIncludeIfFound);

        internal void InitializeBase(string authorizationKey, Document projectDocument, DashboardDS projectData, List<BuiltInCategory> filterForCategories, bool defaultToRequiringAllSelectedFilters, bool defaultToCaseSensitiveStringCompares, bool warnIfUnitSymbolsMissing, bool allowAdditionalParameters, string additionalParameterLibraryFileName, bool defaultToIncludeAdditionalParameters, PersistentListOfStrings parameterNamesToExclude, List<BuiltInParameter> builtInParameterIDsToExclude, List<BuiltInParameter> builtInParameterIDsToIncludeIfFound)
            => Initialize(authorizationKey, projectDocument, projectData, filterForCategories, defaultToRequiringAllSelectedFilters, defaultToCaseSensitiveStringCompares, warnIfUnitSymbolsMissing, allowAdditionalParameters, additionalParameterLibraryFileName, defaultToIncludeAdditionalParameters, parameterNamesToExclude, builtInParameterIDsToExclude, builtInParameterIDsToIncludeIfFound);

        /// <summary>True once Initialize has gone through (it builds the initial parameter list last).</summary>
        internal bool IsScreenEnabled() => pParameterListTypesInitialDS != null;

        internal Document ProjectDocument => Document;
        internal Document GetMainConnection() => Document;

        internal string AdditionalCustomParametersLibraryPath => pCaptionSuffix;
        internal string m_AdditionalParameterLibraryFileName => pCaptionSuffix;

        internal ParameterChoicesDS mdstCustomParametersLibrary { get => pParameterChoicesDS; set => pParameterChoicesDS = value; }
        internal ParameterChoicesDS m_AdditionalParameters { get => pParameterChoicesDS; set => pParameterChoicesDS = value; }

        internal ParameterFilteringSettingsForProjectsDS mdstFilterSettingsFromCallerSoft => pParameterFilteringSettingsForProjectsDS;
        internal ParameterFilteringSettingsForProjectsDS m_FilterSettings => pParameterFilteringSettingsForProjectsDS;

        internal ParameterChoicesDS mdstAllowableProjectFilterableParameters => pParameterListTypesInitialDS;
        internal ParameterChoicesDS m_UIParameterChoices => pParameterListTypesInitialDS;

        internal ParameterChoicesDS mdstParameterChoicesFromCallerSoft { get => pParameterListTypesNewDS; set => pParameterListTypesNewDS = value; }
        internal ParameterChoicesDS m_UIShouldIncludeTheseParameters { get => pParameterListTypesNewDS; set => pParameterListTypesNewDS = value; }

        internal ParameterChoicesDS mdstProjectParameters { get => pParameterDefinitionsDS; set => pParameterDefinitionsDS = value; }
        internal ParameterChoicesDS m_TempForAddingMissingSettings { get => pParameterDefinitionsDS; set => pParameterDefinitionsDS = value; }

        internal void ResetParameterNameChoices() => BuildParameterListTypesNewDS();
        internal void InitializeParameterChoicesToInclude() => BuildParameterListTypesNewDS();

        internal void PopulateDropDown(ComboBox comboBox) => PopulateParameterNamesOffNewDS(comboBox);
        internal void PopulateParameterTypeSelectionDropDownMenu(ComboBox comboBox) => PopulateParameterNamesOffNewDS(comboBox);

        internal void PopulatePropertyComparisonOperatorDropDown(ComboBox name, ComboBox comparison, ComboBox value) => UpdateCriteriaAndValueChoices(name, comparison, value);
        internal void PopulateParameterValueSelectionDropDownMenu(ComboBox name, ComboBox comparison, ComboBox value) => UpdateCriteriaAndValueChoices(name, comparison, value);

        internal void ResetIndividualFilter(CheckBox use, ComboBox name, ComboBox comparison, ComboBox value) => ResetControls(use, name, comparison, value);
        internal void ResetControl(CheckBox use, ComboBox name, ComboBox comparison, ComboBox value) => ResetControls(use, name, comparison, value);

        internal EventLoggingDS ValidateIndividualFilter(string caption, string filterCaption, CheckBox use, ComboBox name, ComboBox comparison, ComboBox value)
            => ValidateParameterFilterSettings(caption, filterCaption, use, name, comparison, value);
        internal EventLoggingDS ValidateParameterTypeSelection(string caption, string filterCaption, CheckBox use, ComboBox name, ComboBox comparison, ComboBox value)
            => ValidateParameterFilterSettings(caption, filterCaption, use, name, comparison, value);

        internal void addFilterToDatasetIfApplicable(ParameterFilteringSettingsForProjectsDS settings, CheckBox use, ComboBox name, ComboBox comparison, ComboBox value)
            => FillParameterFilterSettings(settings, use, name, comparison, value);
        internal void CreateFilter(ParameterFilteringSettingsForProjectsDS settings, CheckBox use, ComboBox name, ComboBox comparison, ComboBox value)
            => FillParameterFilterSettings(settings, use, name, comparison, value);
    }
}
