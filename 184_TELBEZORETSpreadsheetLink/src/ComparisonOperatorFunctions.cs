namespace TELBEZO.RET.SpreadsheetLink
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using TELBEZO.Revit.DashboardData;

    /// <summary>
    /// A collection of functions for working with <see cref="ComparisonOperator"/> values.
    /// </summary>
    internal partial class ComparisonOperatorFunctions
    {
        /// <summary>
        /// Generates a <see cref="string"/> representation of the supplied <see cref="ComparisonOperator"/>.
        /// </summary>
        /// <param name="operator">The <see cref="ComparisonOperator"/> whose <see cref="string"/> representation to return.</param>
        /// <returns>A <see cref="string"/> representation of the provided <see cref="ComparisonOperator"/>.</returns>
        internal static string ComparisonOperatorString(ComparisonOperator @operator)
        {
            // Stays empty for any operator without a case below, including Invalid, so callers may
            // get an empty string rather than an exception.
            string result = string.Empty;

            switch (@operator)
            {
                case ComparisonOperator.Equal:
                    result = "=";
                    break;
                case ComparisonOperator.DoesNotEqual:
                    result = "≠";
                    break;
                case ComparisonOperator.Contains:
                    // The localised word plus the bracketed illustrative text must match the
                    // comparison in ComparisonOperatorFromString exactly, or a round trip through
                    // the text form yields Invalid.
                    result = $"{ProductStrings.StringTable_ContainsString} ({Strings.AS_Illustrative_Text})";
                    break;
                case ComparisonOperator.DoesNotContain:
                    result = $"{ProductStrings.StringTable_DoesNotContainString} ({Strings.AS_Illustrative_Text})";
                    break;
                case ComparisonOperator.GreaterThan:
                    result = ">";
                    break;
                case ComparisonOperator.GreaterThanOrEqualTo:
                    result = "≥";
                    break;
                case ComparisonOperator.LessThan:
                    result = "<";
                    break;
                case ComparisonOperator.LessThanOrEqualTo:
                    result = "≤";
                    break;
                case ComparisonOperator.TrueFalse:
                    // TrueFalse is shown as the bare localised word with no illustrative text,
                    // unlike the other word-based operators.
                    result = $"{ProductStrings.FiltersGridView_IsString}";
                    break;
                case ComparisonOperator.BeginsWith:
                    result = $"{ProductStrings.StringTable_BeginsWithString} ({Strings.AS_Illustrative_Text})";
                    break;
                case ComparisonOperator.DoesNotBeginsWith:
                    result = $"{ProductStrings.StringTable_DoesNotBeginWithString} ({Strings.AS_Illustrative_Text})";
                    break;
                case ComparisonOperator.EndsWith:
                    result = $"{ProductStrings.StringTable_EndsWithString} ({Strings.AS_Illustrative_Text})";
                    break;
                case ComparisonOperator.DoesNotEndsWith:
                    result = $"{ProductStrings.StringTable_DoesNotEndWithString} ({Strings.AS_Illustrative_Text})";
                    break;
                default:
                    break;
            }

            // Each string produced here must stay distinct from every other, because
            // ComparisonOperatorFromString picks the first exact match.
            return result;
        }

        /// <summary>
        /// Generates a <see cref="ComparisonOperator"/> corresponding to the provided <see cref="string"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <param name="string">The <see cref="string"/> with which to find a corresponding <see cref="ComparisonOperator"/>.</param>
        /// <returns>A <see cref="ComparisonOperator"/> corresponding to the provided <see cref="string"/>.</returns>
        internal static ComparisonOperator ComparisonOperatorFromString(string @string)
        {
            // Whitespace-only text is rejected as well as null and empty, since no operator string
            // is blank.
            if (string.IsNullOrWhiteSpace(@string))
            {
                // The argument passed here is the rejected text itself, so the exception's
                // parameter name is that text rather than a name.
                throw new ArgumentNullException(@string);
            }

            // Any text matching none of the branches below falls through and returns Invalid
            // instead of throwing.
            ComparisonOperator result = ComparisonOperator.Invalid;

            // Comparisons are ordinal and case-sensitive, so the text must be exactly what
            // ComparisonOperatorString produces in the current UI language; text saved under
            // another language returns Invalid.
            if (@string == "=")
            {
                result = ComparisonOperator.Equal;
            }
            else if (@string == "≠")
            {
                result = ComparisonOperator.DoesNotEqual;
            }
            else if (@string == $"{ProductStrings.StringTable_ContainsString} ({Strings.AS_Illustrative_Text})")
            {
                result = ComparisonOperator.Contains;
            }
            else if (@string == $"{ProductStrings.StringTable_DoesNotContainString} ({Strings.AS_Illustrative_Text})")
            {
                result = ComparisonOperator.DoesNotContain;
            }
            else if (@string == ">")
            {
                result = ComparisonOperator.GreaterThan;
            }
            else if (@string == "≥")
            {
                result = ComparisonOperator.GreaterThanOrEqualTo;
            }
            else if (@string == "<")
            {
                result = ComparisonOperator.LessThan;
            }
            else if (@string == "≤")
            {
                result = ComparisonOperator.LessThanOrEqualTo;
            }
            else if (@string == $"{ProductStrings.FiltersGridView_IsString}")
            {
                result = ComparisonOperator.TrueFalse;
            }
            else if (@string == $"{ProductStrings.StringTable_BeginsWithString} ({Strings.AS_Illustrative_Text})")
            {
                result = ComparisonOperator.BeginsWith;
            }
            else if (@string == $"{ProductStrings.StringTable_DoesNotBeginWithString} ({Strings.AS_Illustrative_Text})")
            {
                result = ComparisonOperator.DoesNotBeginsWith;
            }
            else if (@string == $"{ProductStrings.StringTable_EndsWithString} ({Strings.AS_Illustrative_Text})")
            {
                result = ComparisonOperator.EndsWith;
            }
            else if (@string == $"{ProductStrings.StringTable_DoesNotEndWithString} ({Strings.AS_Illustrative_Text})")
            {
                result = ComparisonOperator.DoesNotEndsWith;
            }

            return result;
        }

        /// <summary>
        /// Generates all valid <see cref="ComparisonOperator"/>s for the provided data, in the form of
        /// a <see cref="List{ComparisonOperator}"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <param name="row">The <see cref="DashboardDS.ProjectFamilyParameterDefinitionRow"/> for which to find
        /// any valid <see cref="ComparisonOperator"/>s.  Only required if <paramref name="param"/> is <code>null</code>.</param>
        /// <param name="param">The <see cref="Parameter"/> for which to find any valid <see cref="ComparisonOperator"/>s.
        /// Only required if <paramref name="row"/> is <code>null</code>.</param>
        /// <returns>A <see cref="List{ComparisonOperator}"/> containing all valid <see cref="ComparisonOperator"/>s.
        /// Note that an empty <see cref="List{ComparisonOperator}"/> may be returned if no valid
        /// <see cref="ComparisonOperator"/>s were found.</returns>
        internal static List<ComparisonOperator> ValidComparisonOperators(DashboardDS.ProjectFamilyParameterDefinitionRow row, Parameter param = null)
        {
            // At least one source is required; when both are given, param wins and row is ignored.
            if (param == null && row == null)
            {
                throw new ArgumentNullException($"{Common.CurrentMethod}: {nameof(row)} and {nameof(param)} may not both be null!");
            }

            List<ComparisonOperator> result = new List<ComparisonOperator>();

            StorageType storageType;
            ParameterType parameterType;

            if (param != null)
            {
                storageType = param.StorageType;
                // Reads the type from the live model parameter; the branch below instead casts the
                // stored integer IDs, which must hold values of the same enums.
                parameterType = param.Definition.ParameterType;
            }
            else
            {
                storageType = (StorageType)row.StorageTypeID;
                parameterType = (ParameterType)row.ParameterTypeID;
            }

            // Yes/No parameters are checked before storage type, so they only ever get TrueFalse
            // even though they are stored as integers.
            if (parameterType == ParameterType.YesNo)
            {
                result.Add(ComparisonOperator.TrueFalse);
                return result;
            }

            // A parameter with no stored value cannot be compared, so an empty list is returned
            // rather than an exception.
            if (storageType == StorageType.None)
            {
                return result;
            }

            // Equality and the text-matching operators are offered for every storage type,
            // including ElementId and numeric ones.
            result.Add(ComparisonOperator.Equal);
            result.Add(ComparisonOperator.DoesNotEqual);

            result.Add(ComparisonOperator.Contains);
            result.Add(ComparisonOperator.DoesNotContain);

            result.Add(ComparisonOperator.BeginsWith);
            result.Add(ComparisonOperator.DoesNotBeginsWith);

            result.Add(ComparisonOperator.EndsWith);
            result.Add(ComparisonOperator.DoesNotEndsWith);

            // Ordering operators are added last and only for numeric storage, so the list order is
            // equality, text matches, then ordering.
            if (storageType == StorageType.Double || storageType == StorageType.Integer)
            {
                result.Add(ComparisonOperator.GreaterThan);
                result.Add(ComparisonOperator.GreaterThanOrEqualTo);

                result.Add(ComparisonOperator.LessThan);
                result.Add(ComparisonOperator.LessThanOrEqualTo);
            }

            return result;
        }

        /// <summary>
        /// Generates a <see cref="ComparisonOperator"/> corresponding to the selected item in
        /// the provided <see cref="ComboBoxItem"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <param name="comboBoxItem">The <see cref="ComboBoxItem"/> for which to generate a corresponding
        /// <see cref="ComparisonOperator"/>.</param>
        /// <returns>A <see cref="ComparisonOperator"/> corresponding to the provided <see cref="ComboBoxItem"/>.</returns>
        internal static ComparisonOperator ComparisonOperatorFromComboItem(ComboBoxItem comboBoxItem)
        {
            if (comboBoxItem == null)
            {
                throw new ArgumentNullException($"{Common.CurrentMethod}: {nameof(comboBoxItem)} may not be null!");
            }

            // Assumes ObjectValue holds a boxed ComparisonOperator; any other type makes the cast
            // throw InvalidCastException.
            return (ComparisonOperator)comboBoxItem.ObjectValue;
        }
    }
}
