/*
 * Logs an exception when a logger is present and shows it in a modal ExceptionDialog, without
 * add-in environment data. Action text is wrapped into the message the same way as in the add-in
 * handler, and a blank title falls back to the application name.
 */
using System;
using System.Windows.Forms;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared.ViewModels.Windows;
using TELBEZO.Wpf.Shared.Views.Windows;


namespace TELBEZO.Wpf.Shared.Exceptions
{
    public class ExceptionHandler : IExceptionHandler
	{
		private readonly string _appName;
		private readonly IFileLogger _fileLogger;

		/// <summary>
		/// Neither argument is checked: a null logger skips logging, and a blank name makes
		/// "Exception" the fallback title.
		/// </summary>
		public ExceptionHandler(IFileLogger fileLogger, string appName)
		{
			_fileLogger = fileLogger;
			_appName = appName;
		}

		public void Show(Exception ex, string actionBeingTaken = null, IWin32Window ownerWindow = null)
		{
			Show(ex, actionBeingTaken, _appName, ownerWindow);
		}

		public void Show(Exception ex, string actionBeingTaken, string title, IWin32Window ownerWindow = null)
		{
			if (string.IsNullOrWhiteSpace(title))
			{
				title = !string.IsNullOrWhiteSpace(_appName) ? _appName : "Exception";
			}
			// A null, empty or whitespace-only action leaves the exception unwrapped, so the
			// dialog shows its own message.
			Exception innerException;

			// If someone throws an exception that just has a helpful message, but no context, 
			// then build a message here that includes some context

			if (string.IsNullOrEmpty(actionBeingTaken) || string.IsNullOrEmpty(actionBeingTaken.Trim()))
			{
				innerException = ex;
			}
			else
			{
				innerException = new Exception("Exception occurred while " + actionBeingTaken + ". Error: " + ex.Message, ex);
			}
			
			_fileLogger?.LogException(ex);

			var viewModel = new ExceptionViewModel(innerException, title, ownerWindow);

			var showDialog = new ExceptionDialog(viewModel);

			showDialog.ShowDialog();
		}
	}
}
