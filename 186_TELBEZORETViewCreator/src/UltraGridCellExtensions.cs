/*
 * Extension helpers that read and write the boolean state of Infragistics grid cells. Reading
 * parses the displayed text, and writing assigns the typed Value.
 */
using Autodesk.Revit.Creation;
using Autodesk.Revit.DB;
using Infragistics.Win.UltraWinGrid;
using System;

namespace TELBEZO.RET.ViewCreator
{
    internal static class UltraGridCellExtensions
    {
        internal static bool GetBooleanValue(this UltraGridCell uuc)
        {
            if (uuc == null)
            {
                throw new ArgumentNullException("uuc");
            }

            bool returnValue = false;

            // TryParse leaves false on failure: "True" and "true" give true, while "", "1" or
            // "yes" give false.
            bool.TryParse(uuc.Text, out returnValue);

            return returnValue;
        }

        internal static bool IsReadOnly(this UltraGridCell uuc)
        {
            if (uuc == null)
            {
                throw new ArgumentNullException("uuc");
            }

            // Gives true exactly when Activation equals AllowEdit and false for every other
            // activation.
            return uuc.Activation == Activation.AllowEdit;
        }

        internal static bool IsEditableBooleanCell(this UltraGridCell uuc)
        {
            if (uuc == null)
            {
                throw new ArgumentNullException("uuc");
            }

            // True only for a cell whose text parses as true and whose Activation is AllowEdit.
            return uuc.GetBooleanValue() && uuc.IsReadOnly();
        }

        internal static void SetBooleanValue(this UltraGridCell uuc, bool value)
        {
            if (uuc == null)
            {
                throw new ArgumentNullException("uuc");
            }

            if (uuc != null)
            {
                // Assigns the bool to Value rather than to Text.
                uuc.Value = value;
            }
        }
    }
}
