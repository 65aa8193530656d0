using System.Windows;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;

namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Other names the callers give the open main window and its view model.
    /// </summary>
    public partial class MainWindow
    {
        internal static MainWindow GetInstance() => Instance;
        internal static void SetInstance(MainWindow window) => Instance = window;
        internal static Window Root => Instance;
        internal ViewModelMain LicensedViewModel => ViewModel;
        internal ViewModelMain GetViewModel() => ViewModel;
    }
}
