/*
 * Registers an AutoCAD extension whose Initialize builds the shared add-in context: an
 * environment, a file logger and an exception handler, all bundled into CivilAddIn. The STYLEMGR
 * command depends on that context. It validates the environment, then opens a transaction and
 * switches the thread culture to en-US while it creates and shows the main window under the
 * AutoCAD main window. The transaction is then committed, or aborted on failure. Private helpers
 * can queue a LISP string that runs another command, waits for it to finish, then runs STYLEMGR
 * again.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.StyleManager.Views.Windows;
using TELBEZO.CIM.StyleManager.ViewModels.Windows;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.Logging;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;

namespace TELBEZO.CIM.StyleManager
{
    internal static class AuthKeys
    {
        internal static string GetLicensingAuthorizationKey() => "LICENSING_AUTHORIZATION_KEY";
        internal static string GetAppLicensingUtilsAuthorizationKey() => "APP_LICENSING_UTILS_AUTHORIZATION_KEY";
        public static string GetAddInAuthenticationKey() => "ADDIN_AUTHENTICATION_KEY";
    }

    public class Commands : IExtensionApplication
    {
        /// <summary>
        /// Captured when the class is first initialised, so the finally block below can restore the
        /// host thread's culture after the en-US switch.
        /// </summary>
        internal static CultureInfo baseCulture = Thread.CurrentThread.CurrentCulture;

        private const string Command1Name = "STYLEMGR";

        internal static Commands Instance { get; private set; }
        /// <summary>
        /// Assigned only in Initialize; the command dereferences it, so Initialize must have run
        /// first.
        /// </summary>
        internal static CivilAddIn CivilAddIn { get; private set; }

        [CommandMethod(Command1Name)]
        public void StyleManager()
        {
            try
            {
                ValidateEnvironment();
            }
            catch (System.Exception ex)
            {
                // A validation failure is reported and the command returns before any transaction
                // or window exists.
                CivilAddIn.ExceptionHandler.Show(ex, "validating the environment");
                return;
            }

            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var dbase = doc.Database;

            using (Transaction trans = dbase.TransactionManager.StartTransaction())
            {
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    var mainWindow = new MainWindow();
                    WindowInteropHelper windowInteropHelper = new WindowInteropHelper(mainWindow);
                    // An owned window stays in front of its owner and minimises with it, so the
                    // dialog stays tied to the AutoCAD frame.
                    windowInteropHelper.Owner = Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle;
                    // Show returns at once, so in modeless mode the transaction commits while the
                    // window is still open; ShowDialog blocks until it closes.
                    if (CivilAddIn.Environment.IsModelessApplication)
                    {
                        mainWindow.Show();
                    }
                    else
                    {
                        mainWindow.ShowDialog();
                    }
                }
                catch (System.Exception ex)
                {
                    // Exceptions whose message contains "Licens", in any letter case, are not
                    // shown, but the transaction is still aborted.
                    if (!ex.Message.Contains("Licens", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        CivilAddIn.ExceptionHandler.Show(ex, "Executing " + CivilAddIn.Environment.ApplicationDisplayName);
                    }
                    trans.Abort();
                    return;
                }
                finally
                {
                    // Runs on both the commit path and the early return from the catch block.
                    Thread.CurrentThread.CurrentCulture = baseCulture;
                }

                trans.Commit();
            }

        }

        private string MakeSynchronousCommandStr(string synchronousCommand, string parameter, string nextCommand)
        {
            string parameterStr = parameter ?? "";

            // For example, cmdName "LINE" with a null parameter gives (command "._LINE" ), then a
            // loop that pauses while cmdactive is above 0, then (command "STYLEMGR"). The trailing
            // newline submits the string.
            return $"(command \"._{synchronousCommand}\" {parameterStr} )" +
                   $"(while(>(getvar \"cmdactive\")0)(command pause))" +
                   $"(command \"{nextCommand}\")\n";
        }

        private void RunSynchronousCommand(string cmdName, string? parameter = null)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            string sLispCmd = MakeSynchronousCommandStr(cmdName, parameter, Command1Name);

            // The string is queued rather than run inline; the arguments activate the document,
            // skip wrapping up an inactive document, and do not echo the command.
            doc.SendStringToExecute(sLispCmd, true, false, false);
        }

        #region IExtensionApplication Members

        public void Initialize()
        {
            Instance = this;
            // True makes the command open the window with Show instead of ShowDialog.
            var IsModelessApplication = true;
            var assyPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            var addInEnv = new AddInEnvironment(IsModelessApplication, false, "Style Manager", "TELBEZO.CIM.StyleManager", Assembly.GetExecutingAssembly(), assyPath, new System.Guid("00000000-0000-0000-0000-000000000000"));
            var fileLog = new AddInFileLogger(addInEnv);
            var autodeskEnvironment = new CivilEnvironment(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version);
            // The handler is built after the logger because it receives it.
            var exceptionHandler = new AddInExceptionHandler(addInEnv, autodeskEnvironment, fileLog);

            CivilAddIn = new CivilAddIn(addInEnv, autodeskEnvironment, exceptionHandler, fileLog);
        }

        public void Terminate()
        {
        }

        #endregion IExtensionApplication Members

        private void ValidateEnvironment()
        {
            ValidateBetaExpirationDate();
            CivilAddIn.ValidateEnvironment();
        }

        private void ValidateBetaExpirationDate()
        {
        }
    }

    class StyleManager : ProgressReporter
    {
        internal static void MainMethod(object parameter)
        {
            MessageBox.Show($"We received the main command with parameter value of '{parameter}'");
        }
    }
}
