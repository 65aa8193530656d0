using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.FamilyLoader
{
    /// <summary>
    /// The loader's start (the tree holds no command or window): keeps the command data for Common, creates the
    /// loader over a status window (its constructor checks the file opener's key) and reloads the families of the
    /// open document that the loader lists.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Common.CommandData = commandData;
            using (StatusForm form = new StatusForm())
            {
                try
                {
                    Document document = commandData.Application.ActiveUIDocument.Document;
                    FamilyLoader loader = new FamilyLoader(form);
                    form.Show();
                    List<int> familyIds = FamilyLoader.GetFamilyDisplayInfos(document).Select(family => family.Id).ToList();
                    return loader.LoadFamiliesFromIds(document, familyIds, true, out EventLoggingDSFunctions eventLog) ? Result.Succeeded : Result.Failed;
                }
                catch (Exception ex)
                {
                    Common.ShowErrorAndLogForDebugging(ex, "Error occurred in the Family Loader: ", null);
                    message = ex.Message;
                    return Result.Failed;
                }
            }
        }
    }
}
