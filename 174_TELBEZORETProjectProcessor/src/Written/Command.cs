using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The add-in's command (the tree has none, only its ButtonAvailability): keeps the Revit session for Common and
    /// shows the main window, modal.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Common.SetExternalCommandData(commandData);
            new MainWindow().ShowDialog();
            return Result.Succeeded;
        }
    }
}
