using System.Windows;

namespace TELBEZO.CIM.PointFileConverter
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
    {
    }
}
