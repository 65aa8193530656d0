using System.Windows;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interaction logic for UpdateTableWindow.xaml
    /// </summary>
    public partial class UpdateTableWindow : Window, IAutoCADAddinWindow
    {
    }
}
