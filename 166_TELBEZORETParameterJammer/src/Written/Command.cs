// The Parameter Jammer command (the tree has none): opens the wizard modeless over the active document with the
// external event its commands run through.
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.ParameterJammer
{
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Common.PassedInCommandData = commandData;
                MainForm form = new MainForm();
                form.MainUIExternalEvent = ExternalEvent.Create(form.GetExternalEventHandler());
                form.Show(new RevitWindowHandle(commandData.Application));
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
