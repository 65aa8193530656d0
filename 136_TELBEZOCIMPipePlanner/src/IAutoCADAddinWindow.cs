/*
 * A window contract that can be shown modelessly or modally, with a write-only Ready flag.
 */
using System.Windows;

namespace TELBEZO.CIM.PipePlanner
{
	internal interface IAutoCADAddinWindow
	{
		void Show();

		bool? ShowDialog();

		WindowState WindowState { get; set; }

		bool Ready { set; }
	}
}
