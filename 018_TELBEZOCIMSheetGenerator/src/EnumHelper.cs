/*
 * Turns an enum value into display text: the field's DescriptionAttribute text if it has one,
 * otherwise the member name with one string replaced by another, lowercased, then title-cased in
 * the current culture.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static class EnumHelper
    {
        internal static string GetDescription(this Enum value)
        {
            // The value must be a single named member, since its name selects the field.
            var enumInfos = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (enumInfos.Any())
                return ((DescriptionAttribute)enumInfos.First()).Description;
            else
            {
                TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;
                // Lowercasing first lets ToTitleCase capitalize all-uppercase words, which it
                // would otherwise leave unchanged.
                return textInfo.ToTitleCase(textInfo.ToLower(value.ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5764), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5770))));
            }
        }
    }
}
