/*
 * Loads an AutoCAD add-in and registers two commands that open WPF windows for editing and
 * importing pipes. Initialize runs once at load and builds the shared environment, logger,
 * exception handler and storage bag. Both commands depend on that, because they use mAddIn. Each
 * command runs the access checks, sets the document precision and opens its window, owned by the
 * AutoCAD main window. The window is shown modeless or as a modal dialog, depending on the
 * environment flag. The static window instances and the cached document state in Common are
 * cleared by WinDispose, either after the dialog returns or when a modeless window closes.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.AutoCAD.Storage.Exceptions;
using TELBEZO.AutoCAD.Storage.Fields;
using TELBEZO.AutoCAD.Storage.Forms;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.C3D.Shared;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Windows.Interop;

namespace TELBEZO.CIM.PipePlanner
{
    public class Commands : IExtensionApplication
    {
        /// <summary>
        /// Set by Initialize so static code can reach the loaded extension instance.
        /// </summary>
        internal static Commands _Instance { get; private set; }
        /// <summary>
        /// Null until Initialize runs; every command reads it, even in its validation catch block.
        /// </summary>
        internal static CivilAddIn mAddIn { get; private set; }

        [CommandMethod("PIPESEDIT")]
        public void PIPESEDIT()
        {
            // A failed check returns before any shared state is set, so nothing needs clearing on
            // this path.
            try
            {
                Validater();
            }
            catch (Exception ex)
            {
                mAddIn.ExceptionHandler.Show(ex, "There is something wrong with the acces right.\nPlease check again.", null);
                return;
            }

            // Set up unit stuff
            PropUnitConverter.SetDocPrecision();

            // Get stylesheets
            Common.PS = Common.GetPipeSizeSS();
            // Both stylesheets are cached in static fields for the edit window and cleared again
            // by WinDispose when the command finishes or its modeless window closes.
            Common.PSP = Common.GetPlanStyleSS();

            // True once cleanup is handed to the window's Closed event, so the finally block does
            // not clear state that a still-open modeless window uses.
            bool disposeOnClose = false;
            try
            {
                PipePlannerEditWindow winAbout = new PipePlannerEditWindow(Common.ActiveDoc, Common.CurDBBag);
                WindowInteropHelper helper = new WindowInteropHelper(winAbout);
                // Setting the owner keeps the WPF window tied to the AutoCAD main window; it is
                // set before Show or ShowDialog.
                helper.Owner = Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle;

                // Modeless windows return at once from Show, so the window clears the state when it
                // closes instead of the finally block below.
                if (mAddIn.Environment.IsModelessApplication)
                {
                    winAbout.Closed += (s, e) => WinDispose();
                    winAbout.Show();
                    disposeOnClose = true;
                }
                else
                {
                    winAbout.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Exceptions whose message contains this fixed text are dropped silently; all
                // others are reported through the add-in exception handler.
                if (!ex.Message.Contains("PipePlannerEdit转移线优化设计（线型）"))
                {
                    mAddIn.ExceptionHandler.Show(ex, "An exception has occurred. Please contact our support email: " + mAddIn.Environment.ApplicationDisplayName, null);
                }
            }
            finally
            {
                // Clears the static window instances and cached document state whether the window
                // opened or the constructor threw; a modeless window clears them when it closes.
                if (!disposeOnClose)
                    WinDispose();
            }
        }

        /// <summary>
        /// Follows the same flow as PIPESEDIT, but loads no stylesheets, so WinDispose here only
        /// resets PS and PSP that stay null.
        /// </summary>
        [CommandMethod("PIPESIMPORT")]
        public void PIPESIMPORT()
        {
            try
            {
                Validater();
            }
            catch (Exception ex)
            {
                mAddIn.ExceptionHandler.Show(ex, "There is something wrong with the acces right.\nPlease check again.", null);
                return;
            }

            // Set up unit stuff
            PropUnitConverter.SetDocPrecision();

            bool disposeOnClose = false;
            try
            {
                // The constructor takes no document or storage bag, unlike the edit window.
                PipePlannerImportWindow winAbout = new PipePlannerImportWindow();
                WindowInteropHelper helper = new WindowInteropHelper(winAbout);
                helper.Owner = Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle;

                if (mAddIn.Environment.IsModelessApplication)
                {
                    winAbout.Closed += (s, e) => WinDispose();
                    winAbout.Show();
                    disposeOnClose = true;
                }
                else
                {
                    winAbout.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                if (!ex.Message.Contains("PipePlannerEdit转移线优化设计（线型）"))
                {
                    mAddIn.ExceptionHandler.Show(ex, "An exception has occurred. Please contact our support email: " + mAddIn.Environment.ApplicationDisplayName, null);
                }
            }
            finally
            {
                // Same rule as in PIPESEDIT: a modal dialog has already closed here, so its state
                // is cleared now.
                if (!disposeOnClose)
                    WinDispose();
            }
        }

        public void Initialize()
        {
            // Stored first so the instance is reachable even if a later setup step throws.
            _Instance = this;

            //set up environment for this add-in
            bool isModalessApplication = true;
            // The folder of the running assembly is passed on to the add-in environment.
            string addInDevAssemblyLocation = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var addInEnvironment = new TELBEZO.Wpf.Shared.AddInEnvironment(isModalessApplication, false, "PipePlanner",
                "TELBEZO.CIM.PipePlanner.Commands", System.Reflection.Assembly.GetExecutingAssembly(),
                addInDevAssemblyLocation, new Guid("00000000-0000-0000-0000-000000000000"));

            var logger = new TELBEZO.Wpf.Shared.Logging.AddInFileLogger(addInEnvironment);

            var civilEnvironment = new TELBEZO.C3D.Shared.CivilEnvironment(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version);
            // The exception handler gets the same environment and logger, so the messages the
            // commands report go through one shared setup.
            var exceptionHandler = new TELBEZO.Wpf.Shared.Exceptions.AddInExceptionHandler(addInEnvironment, civilEnvironment, logger);

            mAddIn = new TELBEZO.C3D.Shared.CivilAddIn(addInEnvironment, civilEnvironment, exceptionHandler, logger);
            // The static storage bag is opened once per load under a fixed name, before any
            // command can run.
            PipePlanner.DbStorageBag = TELBEZO.AutoCAD.Storage.Common.GetStorageBag("bbppl_dbcl");
        }

        /// <summary>
        /// Runs three checks in order. Any exception they throw propagates to the calling command,
        /// which shows the access-right message and stops.
        /// </summary>
        private void Validater()
        {
            ValidateEnvironment();
            mAddIn.ValidateEnvironment();
            Authenticator.Authentication(Common.Authenticator);
        }

        private void ValidateEnvironment()
        {
        }

        public void Terminate()
        {
        }

        /// <summary>
        /// Sets every shared static back to null so the next run starts fresh. It is called exactly
        /// once per command run, from finally or from the Closed event.
        /// </summary>
        private void WinDispose()
        {
            PipePlannerEditWindow._Instance = null;
            PipePlannerImportWindow._Instance = null;
            Common.ActiveDoc = null;
            Common.CurDBBag = null;
            Common.PS = null;
            Common.PSP = null;
        }
    }
}
