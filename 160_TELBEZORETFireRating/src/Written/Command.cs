using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// The Fire Rating command: opens the main form over the active document; the form runs each job.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Common.RevitVersionNumber = commandData.Application.Application.VersionNumber;
                using (MainForm form = new MainForm(commandData.Application.ActiveUIDocument))
                {
                    form.ShowDialog();
                }

                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }
        }
    }
}
