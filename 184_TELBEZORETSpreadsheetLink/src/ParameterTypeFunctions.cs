/*
 * Builds a label-sorted list of Revit ParameterType values for display, skipping Invalid.
 * FormattedToString turns each enum name into a spaced label, which becomes the SortedList key, so
 * the list is ordered alphabetically by label.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterTypeFunctions
    {
        internal static SortedList<string, ParameterType> GetSortedParameterTypes()
        {
            var paramTypes = new SortedList<string, ParameterType>();
            foreach (var paramTypeEnum in Enum.GetValues(typeof(ParameterType)))
            {
                ParameterType paramType = (ParameterType)paramTypeEnum;
                if (paramType != ParameterType.Invalid)
                {
                    var formattedToString = FormattedToString(paramType);
                    // SortedList.Add throws ArgumentException if two types produce the same label.
                    paramTypes.Add(formattedToString, paramType);
                }
            }

            return paramTypes;
        }

        private static string FormattedToString(ParameterType stringInput)
        {
            string toString = stringInput.ToString();

            if (toString.Equals("Text", StringComparison.InvariantCulture))
            {
                return toString;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(toString[0]);
            const int offset = 1;
            int i = offset;

            // If the string starts with 'HVAC', copy the first 4 characters without inserting spaces.
            if (toString.StartsWith("HVAC", StringComparison.InvariantCulture))
            {
                // For a name such as "HVACDensity", this keeps "HVAC" intact and the loop starts
                // at index 4, yielding "HVAC Density". Without this step each of those capitals
                // would get its own space, giving "H V A C Density".
                i = 4;
                sb.Append(toString[1]);
                sb.Append(toString[2]);
                sb.Append(toString[3]);
            }

            for (; i < toString.Length; i++)
            {
                // If capital letter && previous character is not a space
                if (Char.IsUpper(toString[i]) && toString[i - 1] != ' ')
                {
                    sb.Append(' ');
                }
                sb.Append(toString[i]);
            }

            return sb.ToString();
        }
    }
}
