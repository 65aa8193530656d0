/*
 * A dialog that shows the linetypes needing rotation correction through
 * ViewModelCorrectionLinetype. Only OK sets DialogResult to true.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.LinetypeManager.Windows
{
    /// <summary> Interaction logic for LinetypeCorrectionWindow.xaml </summary>
    internal partial class LinetypeCorrectionWindow : System.Windows.Window
    {
        internal LinetypeCorrectionWindow(System.Collections.Generic.IEnumerable<ImportedLinetype> linetypes)
        {
            this.InitializeComponent();
			{
				this.DataContext = new TELBEZO.CIM.LinetypeManager.ViewModels.ViewModelCorrectionLinetype(linetypes);
			}
        }

		/// <summary>
		/// A null property name tells bindings that every property changed, so values that depend
		/// on the selection are re-read.
		/// </summary>
		private void Datagrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			(this.DataContext as TELBEZO.CIM.LinetypeManager.ViewModels.ViewModelCorrectionLinetype).OnPropertyChanged(null);
		}

		private void Ok_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}
		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			// DialogResult is left unset, so the dialog's result is not true.
			Close();
		}
	}
}
