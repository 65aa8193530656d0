// The import's change and error logs under the names the import calls them by (LogChangedRecord, LogRevitError): the
// same rows Common_AddChange and Common_AddError add.
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ErrorTableFunctions
    {
        internal static ImportResultDS.ErrorRow LogRevitError(string sDescription, string sParameter, string sCellAddress = null, int? nElementId = null, string sParameterName = null)
            => Common_AddError(sDescription, sParameter, sCellAddress, nElementId, sParameterName);
    }

    partial class ChangeTableFunctions
    {
        internal static ImportResultDS.ChangeRow LogChangedRecord(string sKind, string sParameter, string sCellAddress, int? nElementId, string sUnits = null, string sOldValue = null, string sNewValue = null)
            => Common_AddChange(sKind, sParameter, sCellAddress, nElementId, sUnits, sOldValue, sNewValue);
    }
}
