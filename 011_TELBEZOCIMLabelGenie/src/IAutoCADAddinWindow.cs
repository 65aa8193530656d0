/*
 * Lets callers show a WPF window modeless or modal and set its state.
 */
using System.Windows;

namespace TELBEZO.CIM.LabelGenie
{
	internal interface IAutoCADAddinWindow
	{
		void Show();

		bool? ShowDialog();

		WindowState WindowState { get; set; }
	}
}
