// The add-ins' commands ask whether a message contains a text in a given comparison (string.Contains with a
// StringComparison, which .NET Framework's string lacks). Declared in the namespace TELBEZO.CIM, like ModelWrapper<T>,
// so that the CIM add-ins' commands find it through their enclosing namespace. Written from those callers.
using System;

namespace TELBEZO.CIM
{
    public static class StringExtensions
    {
        public static bool Contains(this string value, string part, StringComparison comparisonType)
        {
            return value.IndexOf(part, comparisonType) >= 0;
        }
    }
}
