/*
 * Registers an AutoCAD extension application. When it loads, it builds the add-in environment, the
 * file logger, the Civil environment and the exception handler, wraps them in a shared CivilAddIn
 * and binds the AutoGrader storage bag. The AUTOGRADER command then validates the environment and
 * authenticates before it opens the main window inside a transaction on the active drawing's
 * database. Initialize must run before the command, because the command reads the static
 * _CivilAddIn that Initialize sets. Setup failures are reported through the add-in's exception
 * handler and end the command, and a failure while showing the window also aborts the transaction.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Interop;

using TELBEZO.C3D.Shared;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.Logging;
using Autodesk.AutoCAD.Runtime;
using Exception = System.Exception;

namespace TELBEZO.CIM.AutoGrader
{
   
    public class Commands : IExtensionApplication
    {
        #region Private Methods

        /// <summary>
        /// AutoCAD calls this when the extension loads, and it fills the static instance and
        /// _CivilAddIn fields that the command reads later.
        /// </summary>
        public void Initialize()
        {
            instance = this;

            // This is passed as useServerEnvironment, so the server environment is always selected
            // and the local development environment is always off.
            const bool noUi = true;

            // The folder of the loaded assembly is handed to the environment as its assembly path.
            var assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var environment = new AddInEnvironment(useServerEnvironment: noUi, useLocalDevelEnvironment: false,
                                                        applicationName: "TELBEZO.CIM.AutoGrader",
                                                        applicationDisplayName: "AutoGrader",
                                                        assembly: Assembly.GetExecutingAssembly(),
                                                        assemblyPath: assemblyPath,
                                                        windowsPlatformGuid: Guid.Parse("B80964DD-E37D-47BD-93C0-DA7399204DE6"));

            IFileLogger fileLogger = new AddInFileLogger(environment);
            CivilEnvironment autoDeskEnv = new CivilEnvironment(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version);
            // The command reports its errors through this handler by way of
            // _CivilAddIn.ExceptionHandler.
            IExceptionHandler exceptionHandler = new AddInExceptionHandler(environment, autoDeskEnv, fileLogger);

            _CivilAddIn = new CivilAddIn(environment, autoDeskEnv, exceptionHandler, fileLogger);

            // Binds the AutoGrader's shared storage bag under the "TELBEZOAddInState" key before
            // any command runs.
            TELBEZO.CIM.AutoGrader.AutoGrader.StorageBag = TELBEZO.AutoCAD.Storage.Common.GetStorageBag("TELBEZOAddInState");
        }

        /// <summary>  
        ///Step 1: Validate the environment. 
        ///Step 2: Perform authentication.
        /// </summary>  
        private void Initialize_old()
        {
            NotIstantiableFoo();

            _CivilAddIn.ValidateEnvironment();

            // Authentication receives the text returned by Common.WriteBail.
            Authenticator.Authentication(Common.WriteBail());
        }

        void NotIstantiableFoo()
        {
        }

        #endregion

        /// <summary>
        /// UsePickSet lets the command reach the objects picked before it started.
        /// </summary>
        [CommandMethod("AUTOGRADER", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void AutoGrader()
        {
            try
            {
                // A validation or authentication failure is shown, and the command ends before any
                // transaction starts.
                Initialize_old();
            }
            catch (Exception ex)
            {
                _CivilAddIn.ExceptionHandler.Show(ex, "Error Initializing Add-In: ", null);
                return;
            }

            // The using block disposes the transaction on every path, including the early return
            // after an abort.
            using (var trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                bool bIsTransOK = true;

                try
                {
                    var mainWindow = new MainWindow();
                    var wih = new WindowInteropHelper(mainWindow);
                    // Making AutoCAD's main window the owner keeps this WPF window above it.
                    wih.Owner = Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle;

                    // In modeless mode Show returns at once, so the transaction commits while the
                    // window is still open; ShowModalWindow blocks until the window closes.
                    if (_CivilAddIn.Environment.IsModelessApplication)
                    {
                        mainWindow.Show();
                    }
                    else
                    {
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowModalWindow(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle,
                                                                                                mainWindow, false);
                    }
                }
                catch (Exception ex)
                {
                    // Errors whose message contains "_modeless flag not implemented" are not
                    // shown, but the transaction is still aborted.
                    if (!ex.Message.Contains("_modeless flag not implemented"))
                    {
                        _CivilAddIn.ExceptionHandler.Show(ex, "Error Initializing Add-In: " + _CivilAddIn.Environment.ApplicationDisplayName, null);
                    }
                    trans.Abort();
                    return;
                }

                // Check if everything is created correctly. If not,do not commit and Abort the transaction.
                if (bIsTransOK)
                {
                    // This is reached only when showing the window threw nothing.
                    trans.Commit();
                }
                else
                {
                    trans.Abort();
                }
            }
        }

        public void Terminate()
        {

        }

        private static Commands _instance;
        internal static Commands instance { get => _instance; private set => _instance = value; }

        /// <summary>
        /// The field is static, so whichever Commands object runs the command sees what Initialize
        /// set.
        /// </summary>
        private static CivilAddIn __CivilAddIn;

        internal static CivilAddIn _CivilAddIn { get => __CivilAddIn; private set => __CivilAddIn = value; }
    }
}
