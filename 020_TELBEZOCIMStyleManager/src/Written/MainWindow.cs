namespace TELBEZO.CIM.StyleManager.Views.Windows
{
    /// <summary>The main window's members its view model names (written from their callers).</summary>
    public partial class MainWindow
    {
        internal static MainWindow GetInstance() => _instance;

        internal static void FocusMainWindow(object parameter) => _instance?.Focus();
    }
}
