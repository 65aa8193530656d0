using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.ProjectActivityLogger {
    /// <summary>
    /// This class retrieves the data from the Revit journal.
    /// </summary>
    /// <remarks>
    /// To learn more about using the 'Journal' data, see 'Details of the journal file format' in CHM.
    /// </remarks>
    [Transaction(TransactionMode.Manual)]
    public class JournalCommand : IExternalCommand {
        public Result Execute(ExternalCommandData commandData,
                              ref string message,
                              ElementSet elements) {
            try {
                WriteJournalData(commandData, Guid.NewGuid());

                return Result.Succeeded;
            } catch {
                return Result.Failed;
            }
        }

        /// <summary>
        /// Clears any journal data first so only the PAL_DocSessionID entry is recorded; a new GUID
        /// is made on each run of the command, so replaying it does not reuse an older ID.
        /// </summary>
        private void WriteJournalData(ExternalCommandData commandData, Guid guid) {
            #region
            IDictionary<String, String> data = commandData.JournalData;
            data.Clear();
            data.Add("PAL_DocSessionID=", guid.ToString());
            #endregion

        }
    }
}
