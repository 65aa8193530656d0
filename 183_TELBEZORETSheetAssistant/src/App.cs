/*
 * Sets up and keeps shared state for a Revit external application. OnStartup registers the
 * instance and builds the add-in and Revit environments. ExecuteCommand runs on each command
 * invocation: it creates the add-in environment if needed, refreshes the Revit data from the
 * command, and builds a new RevitAddIn with its handlers and logger. The static fields carry this
 * state between calls. OnShutdown closes the main window if one is open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

using TELBEZO.RET.SheetAssistant.Views;
using TELBEZO.Revit.Shared;
using TELBEZO.Revit.Shared.Handlers;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.Logging;

using Document = Autodesk.Revit.DB.Document;
using TransactionMode = Autodesk.Revit.Attributes.TransactionMode;

namespace TELBEZO.RET.SheetAssistant
{
	public partial class App : IExternalApplication
	{
		/// <summary>
		/// Created once by CreateCommonAddInEnvironment and reused by startup and every later
		/// command.
		/// </summary>
		private static AddInEnvironment _addInEnvironment;
		/// <summary>
		/// Set at startup; if startup did not set it, the first command creates it, and later
		/// commands add their data to it.
		/// </summary>
		private static RevitEnvironment _revitEnvironment;

		public Result OnStartup(UIControlledApplication application)
		{
			// Exposes this instance through the static Default field.
			Default = this;

			CreateCommonAddInEnvironment();
			_revitEnvironment = new RevitEnvironment(application);

			return Result.Succeeded;
		}

		/// <summary>
		/// Must run before App.AddIn is read, because each call replaces AddIn with a new instance
		/// and then calls ValidateEnvironment on it.
		/// </summary>
		internal static void ExecuteCommand(ExternalCommandData commandData)
		{
			if (commandData == null)
			{
				throw new ArgumentNullException("commandData");
			}

			// Make sure all initial app settings have been created
			CreateCommonAddInEnvironment();
			// Update command data references
			UpdateApplicationData(commandData);
			RevitCommandHandler commandHandler = new RevitCommandHandler();
			RevitExternalEventHandler externalHandler = new RevitExternalEventHandler(commandHandler, _addInEnvironment);
			AddInFileLogger logger = new AddInFileLogger(_addInEnvironment);
			AddInExceptionHandler exceptionHandler = new AddInExceptionHandler(_addInEnvironment, _revitEnvironment, logger);

			// The list holds a single allowed context: a project document.
			List<RevitAddInCanRun> addInCanRun = new List<RevitAddInCanRun>
			{
				RevitAddInCanRun.InProjectDocument
			};

			AddIn = new RevitAddIn(_addInEnvironment, _revitEnvironment, exceptionHandler, logger, externalHandler, addInCanRun);
			AddIn.ValidateEnvironment();
		}

		private static void UpdateApplicationData(ExternalCommandData commandData)
		{
			// Update reference to data
			if (_revitEnvironment == null)
			{
				// Handles the case where startup did not create the environment.
				_revitEnvironment = new RevitEnvironment(commandData);
			}
			else
			{
				_revitEnvironment.Add(commandData);
			}
		}

		private static void CreateCommonAddInEnvironment()
		{
			// This guard keeps the environment from being rebuilt, so startup and all commands
			// share one instance.
			if (_addInEnvironment != null)
			{
				return;
			}

			string addInFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			// The identifier string from AuthKeys is parsed into a Guid here.
			_addInEnvironment = new AddInEnvironment(true, true, ORGANIZATION, PACKAGE, Assembly.GetExecutingAssembly(), addInFolder, new Guid(AuthKeys.AddInIdentifierString));
		}

		public Result OnShutdown(UIControlledApplication application)
		{
			// Close main window, if necessary
			if (MainWindow.Instance != null)
			{
				MainWindow.Instance.Close();
			}

			return Result.Succeeded;
		}

		private static RevitAddIn _revitAddIn;

		/// <summary>
		/// Revit add-in encapsulating all main responsibilities of the add-in
		/// </summary>
		internal static RevitAddIn AddIn
		{
			get { return _revitAddIn; }
			private set { _revitAddIn = value; }
		}

		internal static App Default;

		/// <summary>
		/// If the resource is missing or cannot be decoded, the exception is caught and null is
		/// returned.
		/// </summary>
		private static BitmapSource ReadBitmap(string streamName)
		{
			try
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				Stream stream = executingAssembly.GetManifestResourceStream(streamName);
				return BitmapFrame.Create(stream);
			}
			catch
			{
				return null;
			}
		}
	}
}
