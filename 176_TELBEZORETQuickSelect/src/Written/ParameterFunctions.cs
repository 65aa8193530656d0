using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>Reads parameters and compares their values with a search value. Written from its callers.</summary>
    internal static class ParameterFunctions
    {
        /// <summary>The operators that compare text, for which the match-case box applies.</summary>
        internal static List<ComparisonOperator> GetCaseSensitiveOperators() => new List<ComparisonOperator>
        {
            ComparisonOperator.Equal, ComparisonOperator.DoesNotEqual, ComparisonOperator.Contains, ComparisonOperator.DoesNotContain,
            ComparisonOperator.BeginsWith, ComparisonOperator.DoesNotBeginWith, ComparisonOperator.EndsWith, ComparisonOperator.DoesNotEndWith,
        };

        internal static bool IsNumeric(Parameter parameter) => parameter.StorageType == StorageType.Integer || parameter.StorageType == StorageType.Double;

        /// <summary>
        /// The element's parameter of that built-in id (by name for one that is not built in), read from the
        /// element's type for a type parameter; null when it has none.
        /// </summary>
        internal static Parameter GetParameter(Element element, int builtInParameterId, string name, bool isInstanceParameter, Document document)
        {
            Element owner = isInstanceParameter ? element : document.GetElement(element.GetTypeId());
            if (owner == null) return null;
            return builtInParameterId != (int)BuiltInParameter.INVALID || name == null
                ? owner.get_Parameter((BuiltInParameter)builtInParameterId)
                : owner.LookupParameter(name);
        }

        /// <summary>A number's value in Revit's own units; none for text and element ids.</summary>
        internal static decimal? GetValueInSystemUnit(Parameter parameter)
        {
            switch (parameter.StorageType)
            {
                case StorageType.Integer: return parameter.AsInteger();
                case StorageType.Double: return (decimal)parameter.AsDouble();
                default: return null;
            }
        }

        /// <summary>
        /// Whether the parameter's value passes the comparison: numbers are compared as numbers (the search value in
        /// Revit's units, or the search text read as a number), all else as the text Revit shows. Text comparisons
        /// ignore case unless matchCase is set.
        /// </summary>
        internal static bool Matches(Parameter parameter, ComparisonOperator comparisonOperator, bool matchCase, string valueAsString, decimal? valueInSystemUnit)
        {
            valueAsString = valueAsString ?? string.Empty;
            decimal? actual = GetValueInSystemUnit(parameter);
            if (actual.HasValue && valueInSystemUnit == null && decimal.TryParse(valueAsString, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal typed)) valueInSystemUnit = typed;
            if (actual.HasValue && valueInSystemUnit.HasValue)
            {
                decimal difference = actual.Value - valueInSystemUnit.Value;
                bool equal = Math.Abs(difference) <= 0.000001m;
                switch (comparisonOperator)
                {
                    case ComparisonOperator.Equal: return equal;
                    case ComparisonOperator.DoesNotEqual: return !equal;
                    case ComparisonOperator.GreaterThan: return !equal && difference > 0;
                    case ComparisonOperator.GreaterThanOrEqualTo: return equal || difference > 0;
                    case ComparisonOperator.LessThan: return !equal && difference < 0;
                    case ComparisonOperator.LessThanOrEqualTo: return equal || difference < 0;
                }
            }
            string text = parameter.AsValueString() ?? parameter.AsString() ?? string.Empty;
            StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (comparisonOperator)
            {
                case ComparisonOperator.Equal: return string.Equals(text, valueAsString, comparison);
                case ComparisonOperator.DoesNotEqual: return !string.Equals(text, valueAsString, comparison);
                case ComparisonOperator.Contains: return text.IndexOf(valueAsString, comparison) >= 0;
                case ComparisonOperator.DoesNotContain: return text.IndexOf(valueAsString, comparison) < 0;
                case ComparisonOperator.BeginsWith: return text.StartsWith(valueAsString, comparison);
                case ComparisonOperator.DoesNotBeginWith: return !text.StartsWith(valueAsString, comparison);
                case ComparisonOperator.EndsWith: return text.EndsWith(valueAsString, comparison);
                case ComparisonOperator.DoesNotEndWith: return !text.EndsWith(valueAsString, comparison);
                default: return false;
            }
        }
    }
}
