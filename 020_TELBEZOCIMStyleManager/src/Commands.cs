/*
 * Hosts the Style Manager add-in inside AutoCAD. Initialize builds a shared CivilAddIn from an
 * environment description, a file logger and an exception handler, and keeps it in static fields.
 * The STYLEMGR command uses that add-in to validate first, then opens the main window inside a
 * transaction on the active drawing's database. While the window is created and shown, the thread
 * culture is switched to English and then restored. Because Validate and both error paths
 * dereference _addIn, Initialize must have run before the command is invoked.
 */
using System;
using System.Linq;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Interop;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.ViewModels;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.Logging;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.StyleManager.Views.Windows;

namespace TELBEZO.CIM.StyleManager
{
    public partial class Commands : IExtensionApplication
    {
        private static Commands _instance;
        private static CivilAddIn _addIn;
        /// <summary>
        /// Captured when the type is first initialized, on whichever thread first touches it; the
        /// command's finally block restores this value after forcing English.
        /// </summary>
        internal static CultureInfo _startingCulture = Thread.CurrentThread.CurrentCulture;

        internal static Commands Instance
        {
            get { return _instance; }
            private set { _instance = value; }
        }

        internal static CivilAddIn AddIn
        {
            get { return _addIn; }
            private set { _addIn = value; }
        }

        [CommandMethod("STYLEMGR")]
        public void StyleManager()
        {
            try
            {
                // If validation fails, the error is shown and the command returns before any
                // transaction is started.
                Validate();
            }
            catch (System.Exception ex)
            {
                _addIn.ExceptionHandler.Show(ex, "Error encountered loading Viewport Manager.");
                return;
            }

            // The transaction is committed only when the window is created and shown without
            // throwing; any exception aborts it instead.
            using (Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en");

                    MainWindow window = new MainWindow();
                    WindowInteropHelper interopHelper = new WindowInteropHelper(window);
                    // Setting the owner to AutoCAD's main window handle keeps the WPF window
                    // parented to the host application.
                    interopHelper.Owner = Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle;
                    // Show returns immediately, so in modeless mode the transaction commits while
                    // the window is still open; ShowDialog blocks until the window closes.
                    if (_addIn.Environment.IsModelessApplication)
                    {
                        window.Show();
                    }
                    else
                    {
                        window.ShowDialog();
                    }
                }
                catch (System.Exception ex)
                {
                    // An exception whose message contains "UserCanceled" counts as a cancellation,
                    // so no error is shown, but the transaction is still aborted.
                    if (!ex.Message.Contains("UserCanceled"))
                    {
                        _addIn.ExceptionHandler.Show(ex, "Error encountered in " + _addIn.Environment.ApplicationDisplayName, null);
                    }
                    transaction.Abort();
                    return;
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = _startingCulture;
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Builds the text of a Lisp command call. For example, ("_LINE", " 0,0", "x") gives
        /// "(command ^C^C_LINE 0,0", then a newline, then "x)". A null arguments value concatenates
        /// as empty text.
        /// </summary>
        private string GetFullCommand(string commandName, string arguments, string closeSequence)
        {
            string command = "(command " + "^C^C";

            command += commandName;
            command += arguments;

            command += Environment.NewLine + closeSequence + ")";

            return command;
        }

        private void ExecuteAutocadCommand(string commandName, string arguments = null)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            string autocadSentText = GetFullCommand(commandName, arguments, "^^^^^^^^(princ)");
            
            // The string is queued and activates the document without echoing; it runs only after
            // the current command finishes, not synchronously.
            doc.SendStringToExecute(autocadSentText, true, false, false);
        }
        public void Initialize()
        {
            _instance = this;

            bool IsModeless = true;

            string assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            AddInEnvironment environment = new AddInEnvironment(IsModeless,
                                                                false,
                                                                "Style Manager",
                                                                "Manage Civil 3D Styles in a Spreadsheet-like format.",
                                                                Assembly.GetExecutingAssembly(),
                                                                assemblyFolder,
                                                                new Guid("9BE8EE23-AE89-4BD4-A7F9-CE2EEDE8D4AB"));

            // The order matters here: the logger needs the environment, and the exception handler
            // needs both the environment and the logger, before all of them are bundled into the
            // add-in.
            IFileLogger logger = new AddInFileLogger(environment);
            CivilEnvironment autodeskEnvironment = new CivilEnvironment(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version);
            IExceptionHandler exceptionHandler = new AddInExceptionHandler(environment, autodeskEnvironment, logger);

            _addIn = new CivilAddIn(environment, autodeskEnvironment, exceptionHandler, logger);
        }

        public void Terminate()
        {
        }

        /// <summary>
        /// The license check runs before the environment check, and an exception from either one
        /// stops the command.
        /// </summary>
        private void Validate()
        {
            ValidateLicense();
            _addIn.ValidateEnvironment();
        }

        private void ValidateLicense()
        {
        }


    }
}
