/*
 * Modal dialog that edits one boolean flag. The constructor wraps the caller's value in a nested
 * view model and sets it as DataContext. OK and Cancel set DialogResult to true or false and close
 * the window. Any exception while closing goes to the add-in's exception handler with a message
 * looked up by number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
	public partial class AddTargetAsBreaklineWindow : Window
	{
		/// <summary>
		/// Plain property holder with no change notification, so values set from code after binding
		/// do not refresh the view.
		/// </summary>
		public class AddTargetAsBreaklineViewModel
		{
			private bool _addTargetAsBreakline;

			public bool AddTargetAsBreakline
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return _addTargetAsBreakline;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					_addTargetAsBreakline = value;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public AddTargetAsBreaklineViewModel(bool addTargetAsBreakline)
			{
				this.AddTargetAsBreakline = addTargetAsBreakline;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AddTargetAsBreaklineWindow(bool addTargetAsBreakline)
		{
			InitializeComponent();
			WindowStartupLocation = WindowStartupLocation.CenterScreen;
			ResizeMode = ResizeMode.NoResize;
			// The window keeps no other reference to this instance, so the edited flag is
			// reachable only through DataContext.
			DataContext = new AddTargetAsBreaklineViewModel(addTargetAsBreakline);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CancelButton_Click(object c, RoutedEventArgs e)
		{
			try
			{
				// WPF throws InvalidOperationException here if the window was not opened with
				// ShowDialog, and the catch below reports it.
				DialogResult = false;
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
		private void OkButton_Click(object c, RoutedEventArgs e)
		{
			try
			{
				DialogResult = true;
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
	}
}
