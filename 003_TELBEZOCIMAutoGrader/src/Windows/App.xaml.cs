using System.Windows;

namespace TELBEZO.CIM.AutoGrader.Windows;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
}
