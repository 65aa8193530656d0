using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>
    /// The add-in's command (the tree has none): keeps the Revit session for Common and shows the main form modal
    /// on the active document. The view commands of the form open their own transactions.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Common.UIApplication = commandData.Application;
                using (MainForm form = new MainForm(commandData.Application))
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
