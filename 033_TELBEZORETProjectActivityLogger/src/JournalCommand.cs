/*
 * Revit external command that replaces the command's journal data with a single newly generated
 * GUID stored under one key.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.ProjectActivityLogger
{
    public class JournalCommand : Autodesk.Revit.UI.IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            try
            {

                ModuleDispatch(commandData, Guid.NewGuid());


                return Autodesk.Revit.UI.Result.Succeeded;
            }
            catch
            {

                // Any exception from the dispatch is swallowed and reported as Failed, and message
                // stays unchanged.
                return Autodesk.Revit.UI.Result.Failed;

            }
        }

        void ModuleDispatch(ExternalCommandData commandData, System.Guid versionGuid)
        {
            System.Collections.Generic.IDictionary<System.String, System.String> journalData = commandData.JournalData;
            // Clearing first discards earlier entries, so the following Add cannot hit an existing
            // key.
            journalData.Clear();
   
            journalData.Add("Version_Guid", versionGuid.ToString());
        }
    }

}
