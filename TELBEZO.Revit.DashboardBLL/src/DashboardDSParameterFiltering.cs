using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.UserControls;

namespace TELBEZO.Revit.DashboardBLL
{
    /// <summary>
    /// Filters the views of a dashboard snapshot by the parameter criteria of a project filter (written from its caller):
    /// each included criterion compares the named parameter of the view's element in the document with its value by its
    /// operator; an element matches when all criteria hold, or any one when the settings do not require all.
    /// </summary>
    public class DashboardDSParameterFiltering
    {
        private readonly Document document;

        /// <summary>The data access the filters were loaded through, kept with the document they are run on.</summary>
        public DashboardDSParameterFiltering(object dataAccess, Document document)
        {
            DataAccess = dataAccess;
            this.document = document;
        }

        public object DataAccess { get; }

        public Results FilterProjectDataByParameterValues(DashboardDS projectData, ParameterFilteringSettingsForProjectsDS settings, Document documentToRead)
        {
            Document doc = documentToRead ?? document;
            List<ParameterFilteringSettingsForProjectsDS.ParameterFilterRow> criteria = settings.ParameterFilter.Rows.Cast<ParameterFilteringSettingsForProjectsDS.ParameterFilterRow>().Where(r => r.Include).ToList();
            bool all = settings.ApplicationLevel.Count == 0 || settings.ApplicationLevel[0].AllActiveFiltersRequired;
            bool caseSensitive = settings.ApplicationLevel.Count > 0 && settings.ApplicationLevel[0].CaseSensitiveStringCompares;
            Results results = new Results();
            HashSet<int> seen = new HashSet<int>();
            foreach (DashboardDS.ProjectViewRow row in projectData.ProjectView.Rows.Cast<DashboardDS.ProjectViewRow>())
            {
                Element element = doc?.GetElement(new ElementId(row.ElementID));
                bool matches = criteria.Count == 0 || (all ? criteria.All(c => Holds(element, c, caseSensitive)) : criteria.Any(c => Holds(element, c, caseSensitive)));
                if (matches && seen.Add(row.ElementID)) results.UniqueMatchingFamilyInstances.Add(row);
            }
            return results;
        }

        private static bool Holds(Element element, ParameterFilteringSettingsForProjectsDS.ParameterFilterRow criterion, bool caseSensitive)
        {
            Parameter parameter = element?.LookupParameter(criterion.ParameterName);
            string value = parameter == null ? string.Empty : (parameter.AsString() ?? parameter.AsValueString() ?? string.Empty);
            string target = criterion.ComparisonValueAsString ?? string.Empty;
            StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch ((ParameterFilterOperator)criterion.OperatorID)
            {
                case ParameterFilterOperator.Equals: return string.Equals(value, target, comparison);
                case ParameterFilterOperator.DoesNotEqual: return !string.Equals(value, target, comparison);
                case ParameterFilterOperator.Contains: return value.IndexOf(target, comparison) >= 0;
                case ParameterFilterOperator.DoesNotContain: return value.IndexOf(target, comparison) < 0;
                case ParameterFilterOperator.BeginsWith: return value.StartsWith(target, comparison);
                case ParameterFilterOperator.DoesNotBeginWith: return !value.StartsWith(target, comparison);
                case ParameterFilterOperator.EndsWith: return value.EndsWith(target, comparison);
                case ParameterFilterOperator.DoesNotEndWith: return !value.EndsWith(target, comparison);
            }
            double number, targetNumber;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || !double.TryParse(target, NumberStyles.Float, CultureInfo.InvariantCulture, out targetNumber))
            {
                int order = string.Compare(value, target, comparison);
                number = order; targetNumber = 0;
            }
            switch ((ParameterFilterOperator)criterion.OperatorID)
            {
                case ParameterFilterOperator.GreaterThan: return number > targetNumber;
                case ParameterFilterOperator.GreaterThanOrEqualTo: return number >= targetNumber;
                case ParameterFilterOperator.LessThan: return number < targetNumber;
                case ParameterFilterOperator.LessThanOrEqualTo: return number <= targetNumber;
                default: return false;
            }
        }

        /// <summary>The rows whose elements matched, each once.</summary>
        public class Results
        {
            public List<DashboardDS.ProjectViewRow> UniqueMatchingFamilyInstances { get; } = new List<DashboardDS.ProjectViewRow>();
        }
    }
}
