/*
 * Modal dialog that collects a layer name and passes it to AutoGrader.CreateNewLayer when OK is
 * clicked. OK stays disabled while the text box is empty. A preview mouse-down on OK first checks
 * AutoGrader.IsValidLayerName. For an invalid name it marks the event handled and shows a message,
 * so that mouse click never reaches the Click handler.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
	public partial class CreateLayerWindow : Window
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CreateLayerWindow()
		{
			InitializeComponent();
			base.ResizeMode = ResizeMode.NoResize;
			base.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			btnOk.IsEnabled = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnOk_Click(object c, RoutedEventArgs e)
		{
			try
			{
				// The layer is created before DialogResult is set. If creation throws, the dialog
				// stays open and the error is shown.
				AutoGrader.CreateNewLayer(txtLayerName.Text);
				base.DialogResult = true;
				Close();
			}
			catch (Exception ex)
			{
				((AddIn)Commands.GetAddIn()).ExceptionHandler.Show
				(
					ex,
					EncryptedStrings.Get(15948)
				);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCancel_Click(object c, RoutedEventArgs e)
		{
			try
			{
				base.DialogResult = false;
				Close();
			}
			catch (Exception ex)
			{
				((AddIn)Commands.GetAddIn()).ExceptionHandler.Show
				(
					ex,
					EncryptedStrings.Get(15914)
				);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtLayerName_TextChanged(object c, TextChangedEventArgs e)
		{
			// Null and empty text both disable OK. Whitespace-only text still enables it, which
			// leaves rejection to IsValidLayerName.
			btnOk.IsEnabled = !string.IsNullOrEmpty(txtLayerName.Text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnOk_PreviewMouseDown(object c, MouseButtonEventArgs e)
		{
			try
			{
				if (!AutoGrader.IsValidLayerName(txtLayerName.Text))
				{
					// Handling the preview event stops the button from seeing the mouse-down, so
					// no Click follows.
					e.Handled = true;
					MessageBox.Show
					(
						EncryptedStrings.Get(16292)
					);
				}
			}
			catch (Exception ex)
			{
				((AddIn)Commands.GetAddIn()).ExceptionHandler.Show
				(
					ex,
					EncryptedStrings.Get(15948)
				);
			}
		}
	}
}
