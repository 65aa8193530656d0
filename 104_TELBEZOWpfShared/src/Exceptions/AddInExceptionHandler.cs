/*
 * Logs an exception and reports it to the user in a modal ExceptionDialog for the add-in. The
 * overload without a title uses the add-in's display name. The other overload adds context from
 * the action text and builds an ExceptionViewModel that also carries both environment objects.
 */
using System;
using System.Windows.Forms;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared.ViewModels.Windows;
using TELBEZO.Wpf.Shared.Views.Windows;


namespace TELBEZO.Wpf.Shared.Exceptions
{
    public class AddInExceptionHandler : IExceptionHandler
	{
		private readonly AddInEnvironment _addInEnvironment;
		private readonly AutodeskEnvironment _autodeskEnvironment;
		private readonly IFileLogger _fileLogger;

		public AddInExceptionHandler(AddInEnvironment addInEnvironment, AutodeskEnvironment autodeskEnvironment, IFileLogger fileLogger)
		{
			// All three dependencies are required, because Show uses each of them without a null
			// check.
			_addInEnvironment = addInEnvironment ?? throw new ArgumentNullException(nameof(addInEnvironment));
			_autodeskEnvironment = autodeskEnvironment ?? throw new ArgumentNullException(nameof(autodeskEnvironment));
			_fileLogger = fileLogger ?? throw new ArgumentNullException(nameof(fileLogger));
		}

		public void Show(Exception ex, string actionBeingTaken = null, IWin32Window ownerWindow = null)
		{
			Show(ex, actionBeingTaken, _addInEnvironment.ApplicationDisplayName, ownerWindow);
		}

		public void Show(Exception ex, string actionBeingTaken, string title, IWin32Window ownerWindow = null)
		{
			if (string.IsNullOrWhiteSpace(title))
			{
				title = _addInEnvironment.ApplicationDisplayName;
			}

			Exception innerException;

			// If someone throws an exception that just has a helpful message, but no context, 
			// then build a message here that includes some context

			if (string.IsNullOrEmpty(actionBeingTaken) || string.IsNullOrEmpty(actionBeingTaken.Trim()))
			{
				innerException = ex;
			}
			else
			{
				// For the action "saving" and the message "Disk full", the text becomes "Exception
				// occurred while saving. Error: Disk full", and the original is kept as
				// InnerException.
				innerException = new Exception("Exception occurred while " + actionBeingTaken + ". Error: " + ex.Message, ex);
			}


			// The original exception is logged, not the wrapper.
			_fileLogger.LogException(ex);

			var viewModel = new ExceptionViewModel(innerException, _addInEnvironment, _autodeskEnvironment, title, ownerWindow);

			var showDialog = new ExceptionDialog(viewModel);

			showDialog.ShowDialog();
		}
	}
}
