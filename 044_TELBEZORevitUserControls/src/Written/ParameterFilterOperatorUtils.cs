using System;
using System.Collections.Generic;

namespace TELBEZO.Revit.DashboardData
{
    /// <summary>
    /// Written from its callers (no folder holds it; callers name it in TELBEZO.Revit.DashboardData): the filter
    /// operators offered for each kind of stored value, and the text a combo box shows for each (a blank box: Unknown).
    /// </summary>
    public static class ParameterFilterOperatorUtils
    {
        private static readonly Dictionary<ParameterFilterOperator, string> displayTexts = new Dictionary<ParameterFilterOperator, string>
        {
            { ParameterFilterOperator.Unknown, "" },
            { ParameterFilterOperator.Equals, "equals" },
            { ParameterFilterOperator.DoesNotEqual, "does not equal" },
            { ParameterFilterOperator.Contains, "contains" },
            { ParameterFilterOperator.DoesNotContain, "does not contain" },
            { ParameterFilterOperator.BeginsWith, "begins with" },
            { ParameterFilterOperator.DoesNotBeginWith, "does not begin with" },
            { ParameterFilterOperator.EndsWith, "ends with" },
            { ParameterFilterOperator.DoesNotEndWith, "does not end with" },
            { ParameterFilterOperator.GreaterThan, "is greater than" },
            { ParameterFilterOperator.GreaterThanOrEqualTo, "is greater than or equal to" },
            { ParameterFilterOperator.LessThan, "is less than" },
            { ParameterFilterOperator.LessThanOrEqualTo, "is less than or equal to" },
        };

        public static List<ParameterFilterOperator> GetParameterFilterOperatorsForBooleanStorageTypes()
        {
            return new List<ParameterFilterOperator> { ParameterFilterOperator.Equals, ParameterFilterOperator.DoesNotEqual };
        }

        public static List<ParameterFilterOperator> GetParameterFilterOperatorsForNumericStorageTypes()
        {
            return new List<ParameterFilterOperator>
            {
                ParameterFilterOperator.Equals, ParameterFilterOperator.DoesNotEqual,
                ParameterFilterOperator.GreaterThan, ParameterFilterOperator.GreaterThanOrEqualTo,
                ParameterFilterOperator.LessThan, ParameterFilterOperator.LessThanOrEqualTo
            };
        }

        /// <summary>The text operators (values 0 to 7).</summary>
        public static List<ParameterFilterOperator> GetParameterFilterOperatorsForStringStorageTypes()
        {
            List<ParameterFilterOperator> operators = new List<ParameterFilterOperator>();
            for (int i = (int)ParameterFilterOperator.Equals; i <= (int)ParameterFilterOperator.DoesNotEndWith; i++)
            {
                operators.Add((ParameterFilterOperator)i);
            }
            return operators;
        }

        public static string GetDisplayText(ParameterFilterOperator parameterFilterOperator)
        {
            string text;
            if (!displayTexts.TryGetValue(parameterFilterOperator, out text))
            {
                throw new ArgumentOutOfRangeException("parameterFilterOperator", parameterFilterOperator, "No display text for this operator.");
            }
            return text;
        }

        /// <summary>The operator a display text stands for; Unknown for any other text.</summary>
        public static ParameterFilterOperator GetParameterFilterOperator(string displayText)
        {
            foreach (KeyValuePair<ParameterFilterOperator, string> pair in displayTexts)
            {
                if (string.Equals(pair.Value, displayText, StringComparison.InvariantCultureIgnoreCase)) { return pair.Key; }
            }
            return ParameterFilterOperator.Unknown;
        }
    }
}
