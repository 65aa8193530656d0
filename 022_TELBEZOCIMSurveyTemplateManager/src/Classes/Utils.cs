/*
 * Turns raw text values into typed results: a case-insensitive match against one looked-up string
 * gives a bool, an exact match against another picks a rotation direction, and a prefixed name
 * becomes its integer index. The three static methods share no state.
 */
using System;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    class Utils
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsExpectedValue(string value)
        {
            // Case is ignored here, and a null value throws because Equals is called on it.
            if (value.Equals(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4476), System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Autodesk.Civil.RotationDirType ParseRotationDirection(string value)
        {
            // This match is case-sensitive, so any other text, including an empty string, falls
            // through to Counterclockwise.
            if (value.Equals(StringResources.StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3840)))
            {
                return Autodesk.Civil.RotationDirType.Clockwise;
            }
            else
            {
                return Autodesk.Civil.RotationDirType.Counterclockwise;
            }
        }
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ParseParameterIndex(string value, string prefix = "Parameter")
        {
            // Every occurrence of prefix is removed, so "Parameter3" becomes "3".
            string digits = value.Replace(prefix, "");
            int index = 1;
            if (int.TryParse(digits, out index))
            {
                return index;
            }
            // When the remainder is not an integer, as with "ParameterX", the result is 1.
            return 1;
        }
    }
}
