using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>What the windows call on the main view model and ViewModelMain doesn't hold (written from them).</summary>
    internal partial class ViewModelMain
    {
        /// <summary>Set by a window's Cancel button while a step runs.</summary>
        internal bool _cancelling;

        internal void SetXrefDrawings(List<DatabaseInfo> xrefDrawings) => XrefDrawings = xrefDrawings;

        /// <summary>Updates a legend table (its id the command's argument) from the drawing's objects, with these settings.</summary>
        internal RelayCommand GetUpdateTableCommand() =>
            new RelayCommand(this, "Update Table", false, false, tableId =>
            {
                DataWizard.CollectObjectTypes(GetSettings(), new ProgressEventArgs(true, false));
                DataWizard.RedrawAcadTable(GetSettings(), (ObjectId)tableId);
            });
    }
}
