// ParameterFunctions' members under the other names the pieces call them by: whether a parameter name is one the
// add-in handles natively for a category (IsParameterOverridable), and whether an id names a built-in parameter.
using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterFunctions
    {
        internal static bool ParameterExistsForCategory(Category category, string parameterName) => IsParameterOverridable(category, parameterName);

        internal static string GetParameterAsString(Parameter parameter, TELBEZO.Revit.DashboardData.DashboardDS unitTypeValues, bool useUnitTypeValues, out bool isLinkedUnitTypeValue)
            => GetParameterValueAsString(parameter, unitTypeValues, useUnitTypeValues, out isLinkedUnitTypeValue);

        // A column's row-1 text marks an instance parameter with "YES" (as SpreadsheetFunctions.IsInstanceRow reads it).
        internal static bool IsInstanceParameter(string instanceRowText) => instanceRowText.Contains("YES");

        internal static bool IsBuiltInParameter(BuiltInParameter parameter)
            => parameter != BuiltInParameter.INVALID && Enum.IsDefined(typeof(BuiltInParameter), parameter);
            // The import's names. A column's block (its row-1 text, as FormatParameterDefinition writes it) says "Instance" or
        // "Shared" for an instance parameter; a block holding a parameter definition ("[type]group!" or the built-in
        // marker) names a parameter the import creates in the project first (CreateNewProjectSharedParameter).
        internal static bool IsInstanceParamterForStringType(string block)
            => block.StartsWith("Instance", StringComparison.Ordinal) || block.StartsWith("Shared", StringComparison.Ordinal);

        internal static bool IsSystemParamterForStringType(string block)
            => block.Contains(Common.DefinitionLeftBracket) || ContainsBuiltInParameterPrefix(block);

        internal static void SetSystemParameterValue(string name, string block, Category category, Document doc, Transaction transaction, ref bool isInstance)
            => CreateNewProjectSharedParameter(name, block, category, doc, transaction, ref isInstance);

        internal static Parameter GetRevitParameterForString(Element instance, Element type, string name, bool isInstance, BuiltInParameter? builtInParameter)
            => GetParameter(type, instance, name, !isInstance, builtInParameter);

        internal static bool ParameterIsKnowedIdParameter(BuiltInParameter parameter) => IsBuiltInParameter(parameter);

        /// <summary>Renames an element (a type's name) when the name differs, in a step of the open transaction.</summary>
        internal static void RenameElement(Document doc, Transaction transaction, Element element, string name, out bool changed)
        {
            changed = false;
            if (element.Name.Equals(name, StringComparison.CurrentCulture)) return;
            SubTransaction subTransaction = null;
            try
            {
                TransactionFunctions.StartTransaction(doc, "Renaming Element", ref transaction, ref subTransaction);
                element.Name = name;
                TransactionFunctions.CommitTransaction(transaction, subTransaction);
                changed = true;
            }
            catch
            {
                TransactionFunctions.RollBackTransaction(transaction, subTransaction);
                throw;
            }
        }

        // The rows the category's parameter filters let through (SortItems), and one filter rule evaluated.
        internal static System.Collections.Generic.List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow> getFilteredList(System.Collections.Generic.List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow> rows, UserSettings2DS.CategoryRow categoryRow, TELBEZO.Revit.DashboardData.DashboardDS ds, bool logicalAnd)
            => SortItems(rows, categoryRow, ds, logicalAnd);

        internal static System.Collections.Generic.List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow> getFilteredList(System.Collections.Generic.List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow> rows, UserSettings2DS.CategoryRow categoryRow, TELBEZO.Revit.DashboardData.DashboardDS ds, bool logicalAnd)
            => SortItems(rows, categoryRow, ds, logicalAnd);

        internal static void FilterParameterListByOperator(UserSettings2DS.ParameterFilterRow filter, string value, decimal? valueAsDecimal, bool sheetInherentlyMatches, ref bool found, ref bool doesMatch)
            => EvaluateParameterFilter(filter, value, valueAsDecimal, sheetInherentlyMatches, ref found, ref doesMatch);

        internal static System.Collections.Generic.Dictionary<string, decimal?> GetBackgroundValues(TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow definition, CategoryItem item)
            => GetComparisonData(definition, item);
    }
}
