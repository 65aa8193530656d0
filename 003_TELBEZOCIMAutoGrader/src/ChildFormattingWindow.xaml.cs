/*
 * Modal dialog over a ChildFormattingViewModel that the caller supplies and that becomes the
 * DataContext. OK and Cancel set DialogResult and close. A combo box selection change on the first
 * entry of ChildFeatureLines makes the view model call SyncWithFirstChild. Text boxes take
 * keyboard focus and select their text when loaded. Handler errors go to the add-in's exception
 * handler.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
	public partial class ChildFormattingWindow : Window
	{
		private readonly ChildFormattingViewModel _viewModel;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ChildFormattingWindow(ChildFormattingViewModel viewModel)
		{
			InitializeComponent();
			_viewModel = viewModel;
			base.DataContext = _viewModel;
			base.WindowStartupLocation = WindowStartupLocation.CenterScreen;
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
		private void btnOK_Click(object c, RoutedEventArgs e)
		{
			try
			{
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
		private void ComboBox_SelectionChanged(object c, SelectionChangedEventArgs e)
		{
			try
			{
				// The sender's DataContext is the row item it belongs to. A change on the row at
				// index 0 triggers the sync, while a change on the row at index 2 does nothing.
				ChildFeatureLineWrapper childFeatureLineWrapper = (c as ComboBox).DataContext as ChildFeatureLineWrapper;
				if (_viewModel.ChildFeatureLines.IndexOf(childFeatureLineWrapper) == 0)
				{
					_viewModel.SyncWithFirstChild();
				}
			}
			catch (Exception ex)
			{
				((AddIn)Commands.GetAddIn()).ExceptionHandler.Show
				(
					ex,
					EncryptedStrings.Get(16124)
				);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TextBox_Loaded(object c, RoutedEventArgs e)
		{
			// Selecting all text after placing the caret lets typing replace the whole value at
			// once.
			TextBox textBox = c as TextBox;
			Keyboard.Focus(textBox);
			textBox.CaretIndex = textBox.Text.Length;
			textBox.SelectAll();
		}
	}
}
