using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// The ribbon button's command (written: the tree has none): keeps the command data for Common and shows the main
    /// form, whose constructor checks the licence; modeless through the external event when the application started,
    /// modal otherwise.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Common.CommandData = commandData;
                Common.UseExternalEvent = App.ThisApp != null;
                MainForm form = new MainForm();
                var handler = new AddInRevitCommandHandler { Form = form };
                form._myExternalEvent = ExternalEvent.Create(handler);
                if (Common.UseExternalEvent)
                {
                    form.Show(new RevitWindowHandle(commandData.Application));
                }
                else
                {
                    using (form)
                    {
                        form.ShowDialog(new RevitWindowHandle(commandData.Application));
                    }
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
