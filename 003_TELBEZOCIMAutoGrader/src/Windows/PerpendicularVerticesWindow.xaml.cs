/*
 * Backs a modal vertices dialog bound to PerpendicularVerticesViewModel. OK sets DialogResult true
 * and then calls UpdateVerticesDictionary before closing, while Cancel sets DialogResult false and
 * skips that update.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader.Windows
{
	public partial class PerpendicularVerticesWindow : Window
	{
		readonly PerpendicularVerticesViewModel viewModel;
		
		public PerpendicularVerticesWindow(PerpendicularVerticesViewModel viewModel)
		{
			InitializeComponent();

			this.viewModel = viewModel;
			this.DataContext = this.viewModel;

			this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
		}

		void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.DialogResult = false;

				this.Close();
			}
			catch(Exception exc)
			{
				Commands.AddIn.ExceptionHandler.Show(exc, Constants.STR_SimplePerpendicularGradingWindow_Exception_btnCancel_Click);
			}
		}

		void btnOK_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.DialogResult = true;

				// The view model's vertices dictionary is updated only on the OK path; any
				// exception it throws is reported through the catch below.
				this.viewModel.UpdateVerticesDictionary();

				this.Close();
			}
			catch(Exception exc)
			{
				Commands.AddIn.ExceptionHandler.Show(exc, Constants.STR_SimplePerpendicularGradingWindow_Exception_btnOK_Click);
			}
		}
	}
}
