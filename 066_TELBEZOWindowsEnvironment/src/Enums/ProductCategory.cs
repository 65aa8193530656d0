/*
 * Flag values for product categories that combine by bitwise OR, e.g. Revit | HIVE = 5.
 */
namespace TELBEZO.Windows.Environment.Enums
{
    using System;

    [Flags]
    public enum ProductCategory
    {
        /// <summary>
        /// Zero means no flag is set, so HasFlag(Unknown) is true for every value.
        /// </summary>
        Unknown = 0,
        Revit = 1,
        Civil = 2,
        HIVE = 4
    }
}
