/*
 * Recovers a column's base caption by removing a trailing "(…)" abbreviation, the form
 * UpdateGridHeading writes after two line breaks.
 */
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Globalization;

namespace TELBEZO.RET.ViewCreator
{
    internal static class UltraGridColumnExtensions
    {
        internal static string GetTextFromHeader(this UltraGridColumn uuc)
        {
            if (uuc == null)
            {
                throw new ArgumentNullException("uuc");
            }

            string returnValue = string.Empty;

            // LastIndexOf means only the final parenthesised part is considered.
            int location = uuc.Header.Caption.LastIndexOf('(');

            // The abbreviation is stripped only when the parenthesis sits past index 2 and follows
            // a space or line break character.
            if (location > 2)
            {
                if (uuc.Header.Caption[location - 1].ToString(CultureInfo.InvariantCulture).Equals(" ")
                    || Environment.NewLine.IndexOf(uuc.Header.Caption[location - 1]) >= 0)
                {
                    // With Environment.NewLine as "\r\n", "Existing\r\n\r\n(EX)" becomes
                    // "Existing". Only line break characters are trimmed, so "Name (X)" becomes
                    // "Name " with its space kept.
                    returnValue = uuc.Header.Caption.Substring(0, location).TrimEnd(Environment.NewLine.ToCharArray());
                }
            }

            // Falls back to the full caption when nothing was stripped or the stripped text is
            // blank.
            if (string.IsNullOrWhiteSpace(returnValue))
            {
                returnValue = uuc.Header.Caption;
            }

            return returnValue;
        }
    }
}
