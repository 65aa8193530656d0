using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// The add-in's start (no folder holds one): the command opens the main window on its view model, whose
    /// constructor checks the licence.
    /// </summary>
    public class Commands
    {
        [CommandMethod("LINETYPEMANAGER")]
        public void ShowLinetypeManager()
        {
            new MainWindow { DataContext = new ViewModelMain() }.ShowDialog();
        }
    }
}
