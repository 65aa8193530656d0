/*
 * Backs a fixed-size modal settings dialog bound to a PerpendicularGradeExistingViewModel. Its two
 * buttons only set DialogResult, true for OK and false for Cancel, and close the window. Any
 * exception goes to the add-in's exception handler with a message specific to that button.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader.Windows
{
	public partial class PerpendicularGradeExistingSettingsWindow : Window
	{
		readonly PerpendicularGradeExistingViewModel viewModel;
		
		internal PerpendicularGradeExistingSettingsWindow(PerpendicularGradeExistingViewModel viewModel)
		{
			InitializeComponent();

			this.viewModel = viewModel;
			// DataContext is set after InitializeComponent, so the XAML bindings resolve against
			// the supplied view model.
			this.DataContext = this.viewModel;

			this.ResizeMode = ResizeMode.NoResize;
			this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
		}

		void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Setting DialogResult throws if the window was not opened with ShowDialog; that
				// exception is reported through the catch below.
				this.DialogResult = false;
				this.Close();
			}
			catch(Exception exc)
			{
				Commands.AddIn.ExceptionHandler.Show(exc, Constants.STR_PerpendicularGradingWindow_Exception_btnCancel_Click);
			}
		}

		void btnOK_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.DialogResult = true;
				this.Close();
			}
			catch(Exception exc)
			{
				Commands.AddIn.ExceptionHandler.Show(exc, Constants.STR_PerpendicularGradingWindow_Exception_btnOK_Click);
			}
		}
	}
}
