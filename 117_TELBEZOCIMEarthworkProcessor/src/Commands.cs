/*
 * Registers the EARTHPROC and REGIONOFFSET AutoCAD commands and, when the extension loads, builds
 * the shared add-in object (environment, file logger, exception handler) that other code reads
 * through the static accessors. Each command runs PreExecution to validate the environment and
 * authenticate, then opens its WPF window owned by the AutoCAD main window and reports any error
 * through the add-in's exception handler. PostExecution then clears the stored instances of both
 * windows. Initialize must run before any command or accessor, because all of them read the add-in
 * it sets.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using WinForm = System.Windows.Forms;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.Logging;
using TELBEZO.AutoCAD.Storage;
using System.Windows.Interop;
using TELBEZO.C3D.Shared;

namespace TELBEZO.CIM.EarthworkProcessor
{
    public class Commands : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        /// <summary>
        /// Set to the loaded extension object in Initialize.
        /// </summary>
        private static Commands instance;
        /// <summary>
        /// Built once in Initialize and null before that, so GetAddIn and the aliases below return
        /// null until AutoCAD has loaded the extension.
        /// </summary>
        private static CivilAddIn addIn;

        internal static Commands GetInstance() => instance;
        private static void SetCommands(Commands value) { instance = value; }
        internal static CivilAddIn GetAddIn() => addIn;
        private static void SetAddIn(CivilAddIn value) { addIn = value; }
        // The callers read the add-in under these names too.
        internal static CivilAddIn AddIn => addIn;
        internal static CivilAddIn Environment => addIn;
        internal static CivilAddIn Instance => addIn;
        internal static CivilAddIn GetConfiguration() => addIn;

        #region 
        [CommandMethod("EARTHPROC", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void EarthworkProcessor()
        {
            // A failure here ends the command before any window opens, and PostExecution is not
            // reached.
            try { PreExecution(); } catch (System.Exception ex) { GetAddIn().ExceptionHandler.Show(ex, "EarthworkProcessor: Loading...", null); return; }

            try
            {
                MainWindow window = new MainWindow();
                var windowInteropHelper = new WindowInteropHelper(window);
                // Setting the owner handle makes the AutoCAD main window the parent of this WPF
                // window.
                windowInteropHelper.Owner = Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle;

                // Show returns at once, so the finally block runs while a modeless window is still
                // open; ShowDialog blocks until the window closes.
                if (GetAddIn().Environment.IsModelessApplication)
                    window.Show();
                else
                    window.ShowDialog();
            }
            catch (System.Exception ex)
            {
                GetAddIn().ExceptionHandler.Show(ex, "Error - Application: " + GetAddIn().Environment.ApplicationDisplayName, null);
            }
            finally
            {
                // Runs on success and on failure alike once the window step has started.
                PostExecution();
            }
        }
        [CommandMethod("REGIONOFFSET", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void RegionOffset()
        {
            // Same flow as EARTHPROC, but it opens the region creation window instead.
            try { PreExecution(); } catch (System.Exception ex) { GetAddIn().ExceptionHandler.Show(ex, "EarthworkProcessor: Loading...", null); return; }

            try
            {
                RegionCreationWindow window = new RegionCreationWindow();
                var windowInteropHelper = new WindowInteropHelper(window);
                windowInteropHelper.Owner = Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle;

                if (GetAddIn().Environment.IsModelessApplication)
                    window.Show();
                else
                    window.ShowDialog();
            }
            catch (System.Exception ex)
            {
                GetAddIn().ExceptionHandler.Show(ex, "Error - Application: " + GetAddIn().Environment.ApplicationDisplayName, null);
            }
            finally
            {
                PostExecution();
            }
        }

        string GetSendCommandString(string commandName, string globalName, string methodName)
        {
            var global = globalName ?? "";
            // With commandName "EARTHPROC" and a null globalName this gives "-EARTHPROC
            // :EarthworkProcessor\n"; the trailing newline ends the command-line entry.
            return string.Format("-{0} {1}:{2}\n", commandName, global, methodName);
        }
        void SendCommandString(string commandName, string globalName = null)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var commandString = GetSendCommandString(commandName, globalName, "EarthworkProcessor");
            // Queues the string on the active document; the flags activate that document, leave
            // inactive documents as they are, and turn off command echo.
            doc.SendStringToExecute(commandString, true, false, false);
        }
        #endregion

        #region IExtensionApplication Members
        public void Initialize()
        {
            SetCommands(this);
            bool isModelessApplication = true;
            var location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var addInEnvironment = new AddInEnvironment(isModelessApplication, false, "EarthworkProcessor", "1.0.0.0", Assembly.GetExecutingAssembly(), location, new Guid("{22E03EEB-7CE5-44FB-8E86-D1655F027F9C}"));
            var addInFileLogger = new AddInFileLogger(addInEnvironment);
            var civilEnvironment = new CivilEnvironment(Autodesk.AutoCAD.ApplicationServices.Application.Version);
            var addInExceptionHandler = new AddInExceptionHandler(addInEnvironment, civilEnvironment, addInFileLogger);
            SetAddIn(new CivilAddIn(addInEnvironment, civilEnvironment, addInExceptionHandler, addInFileLogger));

            // Opens the storage bag named "EarthworkProcessor" and keeps it in the static
            // EarthworkProcessor.Setting for later use.
            CIM.EarthworkProcessor.EarthworkProcessor.Setting = TELBEZO.AutoCAD.Storage.Common.GetStorageBag("EarthworkProcessor");
        }

        private void PreExecution()
        {
            PreQueueExecution();
            // The environment check runs before authentication; either one can throw, and the
            // calling command catches it.
            GetAddIn().ValidateEnvironment();

            TELBEZO.C3D.Shared.Authenticator.Authentication(Common.GetAuthenticationProductId());
        }

        private void PreQueueExecution()
        {
        }
        public void Terminate()
        {
        }

        private void PostExecution()
        {
            // Clears the static window instances so the next command starts with none stored.
            MainWindow.SetInstance(null);
            RegionCreationWindow.SetInstance(null);
        }
        #endregion
    }
}
