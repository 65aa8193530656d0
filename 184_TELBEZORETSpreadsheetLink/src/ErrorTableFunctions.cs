/*
 * Adds one row to the Error table of the shared ImportResultDS on Common and returns it. A blank
 * description or parameter throws ArgumentNullException, and optional values that are blank are
 * stored as database nulls.
 */
using System;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class ErrorTableFunctions
    {
        internal static ImportResultDS.ErrorRow Common_AddError(string sDescription, string sParameter, string sCellAddress = null, int? nElementId = null, string sParameterName = null)
        {
            if (string.IsNullOrWhiteSpace(sDescription))
                throw new ArgumentNullException(nameof(sDescription));

            if (string.IsNullOrWhiteSpace(sParameter))
                throw new ArgumentNullException(nameof(sParameter));

            // The element column starts as int.MinValue and is then either set to a real id or
            // cleared.
            ImportResultDS.ErrorRow ret = Common.ImportResultDS.Error.AddErrorRow(sDescription, int.MinValue, sParameterName, sCellAddress, sParameter);

            // A missing id and an id of int.MinValue are handled the same way: ElementId is set to
            // null.
            if (nElementId.HasValue && nElementId.Value != int.MinValue)
                ret.ElementId = nElementId.Value;
            else
                ret.SetElementIdNull();

            // A blank parameter name or cell address is nulled, so "" and "   " end up the same as
            // null.
            if (string.IsNullOrWhiteSpace(sParameterName))
                ret.SetParameterNameNull();

            if (string.IsNullOrWhiteSpace(sCellAddress))
                ret.SetCellAddressNull();

            return ret;
        }
    }
}
