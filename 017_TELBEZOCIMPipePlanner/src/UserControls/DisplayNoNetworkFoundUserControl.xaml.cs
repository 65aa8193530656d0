/*
 * Code-behind for a WPF user control that only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace TELBEZO.CIM.PipePlanner.UserControls
{
    public partial class DisplayNoNetworkFoundUserControl : UserControl
	{
        public DisplayNoNetworkFoundUserControl()
        {
            // Builds the elements declared in XAML, which do not exist before this call.
            InitializeComponent();
        }
	}
}
