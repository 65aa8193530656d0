using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.RevisionManager
{
    /// <summary>
    /// The ribbon button's command: keeps the command data for Common, then shows the main form
    /// (whose constructor checks the licence) modal over Revit.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Common.SetCommandData(commandData);
                using (MainForm form = new MainForm())
                {
                    AddInRevitCommandHandler handler = new AddInRevitCommandHandler { Form = form };
                    form.CommandEvent = ExternalEvent.Create(handler);
                    form.ShowDialog(new RevitWindowHandle(commandData.Application));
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
