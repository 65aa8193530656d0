/*
 * Adds one row to the Change table of the shared ImportResultDS held on Common and returns it, so
 * callers can read or adjust it. A blank sKind or sParameter throws ArgumentNullException before
 * any row is added. Optional values that are null, empty or whitespace are stored as database
 * nulls rather than as blank text.
 */
using System;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class ChangeTableFunctions
    {
        internal static ImportResultDS.ChangeRow Common_AddChange(string sKind, string sParameter, string sCellAddress,
            int? nElementId, string sUnits = null, string sOldValue = null, string sNewValue = null)
        {
            if (string.IsNullOrWhiteSpace(sKind))
                throw new ArgumentNullException(nameof(sKind));

            if (string.IsNullOrWhiteSpace(sParameter))
                throw new ArgumentNullException(nameof(sParameter));

            // The row is created with int.MinValue for the element column, and the next step then
            // sets or clears ElementId.
            ImportResultDS.ChangeRow ret = Common.ImportResultDS.Change.AddChangeRow(sKind, int.MinValue, sUnits, sOldValue, sNewValue, sCellAddress, sParameter);

            // An nElementId of null or int.MinValue both leave ElementId null; for example 42 is
            // stored as 42.
            if (nElementId.HasValue && nElementId.Value != int.MinValue)
                ret.ElementId = nElementId.Value;
            else
                ret.SetElementIdNull();

            if (string.IsNullOrWhiteSpace(sUnits))
                ret.SetParameterNameNull();

            // Whitespace-only values such as "  " become null here, so readers of the table see no
            // value instead of blank text.
            if (string.IsNullOrWhiteSpace(sOldValue))
                ret.SetOldValueNull();

            if (string.IsNullOrWhiteSpace(sNewValue))
                ret.SetNewValueNull();

            if (string.IsNullOrWhiteSpace(sCellAddress))
                ret.SetCellAddressNull();

            return ret;
        }
    }
}
