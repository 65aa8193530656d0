using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
	public partial class MainViewModel : CivilMainViewModelBase
	{
	}
}
