using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static class EnumHelper
    {
        /// <summary>
        /// Returns the DescriptionAttribute text if the enum field has one. A value that names no
        /// declared field, such as combined flags, makes GetField return null.
        /// </summary>
        internal static string Description(this System.Enum value)
        {
            object[] attributes = value.GetType()
                                       .GetField(value.ToString())
                                       .GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Any())
            {
                return (attributes.First() as DescriptionAttribute).Description;
            }

            // If no description is found, the name is returned in title case with underscores replaced by spaces.
            TextInfo info = CultureInfo.CurrentCulture.TextInfo;
            // For example MATCH_LINE becomes "Match Line", using the current culture's casing
            // rules.
            return info.ToTitleCase(info.ToLower(value.ToString().Replace("_", " ")));
        }
    }
}
