/*
 * Registers the AUTOGRADER command and the add-in's load-time setup. When the assembly loads,
 * Initialize builds the shared CivilAddIn from an add-in environment, a file logger, an
 * application environment and an exception handler, and attaches the "AutoGrader" storage bag. The
 * command uses that CivilAddIn for validation and error display, so Initialize must have run
 * first. Each run of the command validates the environment, opens a transaction on the active
 * drawing and shows MainWindow, owned by the AutoCAD main window, either modeless or modal. A
 * helper can also queue a LISP string that runs another command and then restarts AUTOGRADER.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.C3D.Shared;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Logging;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Exception = System.Exception;

namespace TELBEZO.CIM.AutoGrader
{
    public class Commands : IExtensionApplication
    {
        /// <summary>
        /// Set to the loaded instance in Initialize; it is null until AutoCAD has loaded the
        /// add-in.
        /// </summary>
        static internal Commands Instance { get; private set; }

        /// <summary>
        /// Built once in Initialize and read by the command, by the validation step and by the
        /// aliases below.
        /// </summary>
        internal static CivilAddIn CivilAddIn { get; private set; }

        // Other names the windows, view models and data providers use for CivilAddIn.
        internal static CivilAddIn AddIn => CivilAddIn;
        internal static CivilAddIn App => CivilAddIn;
        internal static CivilAddIn CimAddin => CivilAddIn;
        internal static CivilAddIn ThisAddIn => CivilAddIn;
        internal static CivilAddIn GetAddIn() => CivilAddIn;

        private const string Command1Name = "AUTOGRADER";

        [CommandMethod(Command1Name, CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void AutoGrader()
        {
            try
            {
                // Any exception from validation is shown through the add-in's handler, and the
                // command ends before a transaction is opened.
                this.ValidateEnvironment();
            }
            catch (Exception ex)
            {
                CivilAddIn.ExceptionHandler.Show(ex, "validating the environment");
                return;
            }

            // In modeless mode Show returns at once, so this transaction is committed while the
            // window is still open. In modal mode the transaction stays open until the window
            // closes.
            using (var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                bool result = true;

                try
                {
                    var mainWindow = new MainWindow();
                    new WindowInteropHelper(mainWindow).Owner = Application.MainWindow.Handle;
                    if (CivilAddIn.Environment.IsModelessApplication)
                    {
                        mainWindow.Show();
                    }
                    else
                    {
                        Application.ShowModalWindow(Application.MainWindow.Handle, mainWindow, false);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions whose message contains "Licens", in any letter case, are not
                    // shown here, but the transaction is still aborted.
                    if (!ex.Message.Contains("Licens", StringComparison.InvariantCultureIgnoreCase))
                    {
                        CivilAddIn.ExceptionHandler.Show(ex, "Executing " + CivilAddIn.Environment.ApplicationDisplayName);
                    }

                    tr.Abort();
                    return;
                }

                if (result)
                    tr.Commit();
                else
                    tr.Abort();
            }
        }

        private string MakeSynchronousCommandStr(string synchronousCommand, string parameter, string nextCommand)
        {
            string parameterStr = (parameter == null) ? "" : parameter;
            // The LISP runs the named command with its parameters, then feeds pause while
            // cmdactive is above zero so that command can finish, and then runs nextCommand. With
            // cmdName "LINE" and no parameter, the string starts (command "._LINE"  ) and ends
            // (command "AUTOGRADER").
            string command = string.Format("(command \"._{0}\" {1} )(while(>(getvar \"cmdactive\")0)(command pause))(command \"{2}\")\n",
            synchronousCommand, parameterStr, nextCommand);
            return command;
        }


        private void RunSynchronousCommand(string cmdName, string parameter = null)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            string command = MakeSynchronousCommandStr(cmdName, parameter, Command1Name);
            // The string is queued on the active document's command line rather than run at once,
            // and echo is off.
            doc.SendStringToExecute(command, true, false, false);
        }

        public void Initialize()
        {
            Commands.Instance = this;

            // Create add-in environment.
            var addInEnvironment = new AddInEnvironment(true, false, "Auto Grader", "TELBEZO.CIM.AutoGrader", Assembly.GetExecutingAssembly(), Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                new Guid("00000000-0000-0000-0000-000000000000"));

            // Create an add-in file logger.
            var fileLogger = new AddInFileLogger(addInEnvironment);

            // Create app environment.
            var appEnvironment = new CivilEnvironment(Application.Version);

            // Create exception handler.
            var exceptionHandler = new TELBEZO.Wpf.Shared.Exceptions.AddInExceptionHandler(addInEnvironment, appEnvironment, fileLogger);

            // Create add-in.
            CivilAddIn = new CivilAddIn(addInEnvironment, appEnvironment, exceptionHandler, fileLogger);

            // This runs after CivilAddIn exists. The storage bag is stored statically on
            // AutoGrader under the name "AutoGrader".
            TELBEZO.CIM.AutoGrader.AutoGrader.AGAutoCadStorageBag = TELBEZO.AutoCAD.Storage.Common.GetStorageBag("AutoGrader");
        }

        private void ValidateEnvironment()
        {
            // Order matters: the first check that throws stops the rest, and authentication runs
            // last.
            this.ValidateBetaExpirationDate();
            Commands.CivilAddIn.ValidateEnvironment();
            Authenticator.Authentication(Common.GetC3DSharedAuthorizationKey());
        }

        private void ValidateBetaExpirationDate()
        {
            // No Beta Expires!
        }

        public void Terminate()
        {
        }
    }
}
