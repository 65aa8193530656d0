/*
 * Registers three AutoCAD commands, and each one opens a WPF data wizard window owned by the
 * AutoCAD main window. AutoCAD calls Initialize when the assembly loads. Initialize builds the
 * static AddIn (environment, logger, exception handler) and fetches the legend storage bag, and
 * the commands rely on both. Every command goes through ExecuteCommand, which first runs the
 * installation, environment and authentication checks and then picks and shows a window. Once a
 * window has been attempted, the static window instances are cleared in a finally block.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.AutoCAD.Runtime;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

using TELBEZO.AutoCAD.Storage;
using TELBEZO.C3D.Shared;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.DataWizard {
    public class Commands : Autodesk.AutoCAD.Runtime.IExtensionApplication {
        #region Singleton
        internal static Commands Instance { get; private set; }
        /// <summary>
        /// Null until Initialize runs. ExecuteCommand and ControlsHelpers use it for error
        /// reporting and environment checks.
        /// </summary>
        internal static CivilAddIn AddIn { get; private set; }
        #endregion

        [Autodesk.AutoCAD.Runtime.CommandMethod("DATAWIZARD", CommandFlags.Modal)]
        public void DATAWIZARD() {
            ExecuteCommand(AddinCommand.MainCommand);
        }

        [Autodesk.AutoCAD.Runtime.CommandMethod("LEGENDTEMPLATE")]
        public void LEGENDTEMPLATE() {
            ExecuteCommand(AddinCommand.FromTemplate);
        }

        /// <summary>
        /// UsePickSet lets this command read objects selected before it started, so that selection
        /// can be there when GetSelection is called for the update window.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("LEGENDUPDATE", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void LEGENDUPDATE() {
            ExecuteCommand(AddinCommand.UpdateTable);
        }

        private static void ExecuteCommand(AddinCommand action) {
            // The checks have their own try block, so a failure shows the start error and returns
            // before any window exists. This return also skips the Cleanup in the later finally.
            try {
                ValidateSelection();
            } catch (System.Exception ex) {
                AddIn.ExceptionHandler.Show(ex, Strings.DataWizard.ErrorDataWizardCantStart);
                return;
            }

            try {

                Document doc = AcadApp.DocumentManager.CurrentDocument;
                Window window = null;

                if (action == AddinCommand.MainCommand) {
                    window = new MainWindow(doc);
                } else if (action == AddinCommand.UpdateTable) {
                    window = new UpdateTableWindow(doc, DataWizard.GetSelection(doc, true));
                } else if (action == AddinCommand.FromTemplate) {
                    window = new FromTemplateWindow(doc);
                }

                //Set window handle of our window as child of AutoCAD
                WindowInteropHelper interopWindow = new System.Windows.Interop.WindowInteropHelper(window);
                // Because AutoCAD's main window owns this window, it stays above AutoCAD and
                // minimizes along with it.
                interopWindow.Owner = AcadApp.MainWindow.Handle;

                // Show returns at once, while ShowDialog returns only when the window closes. In
                // the modeless case, Cleanup therefore runs while the window is still open.
                if (AddIn.Environment.IsModelessApplication) {
                    window.Show();
                } else {
                    window.ShowDialog();
                }
            } catch (System.Exception ex) {
                AddIn.ExceptionHandler.Show(ex, Strings.DataWizard.ErrorProblemWithDataWizard + " " + AddIn.Environment.ApplicationDisplayName);
            } finally {
                Cleanup();
            }
        }

        /// <summary>
        /// Message that will be display on prompt. Requires /t for external line all
        /// </summary>
        private string MakePromptMessage(string command, string information, string normalEnd) {
            string info = information == null ? "" : information;
            // The two \x03 characters cancel any running command, and the _. prefix calls the
            // command by its global built-in name. A null information becomes empty. For command
            // LEGENDUPDATE, no information and normalEnd E, the result is \x03\x03_.LEGENDUPDATE
            // /tE followed by two spaces.
            return String.Format("\x03\x03_.{0} /t{2} {1} ", command, info, normalEnd);
        }

        private void GeneratePrompt(string comand, string information = null) {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            string prompt = MakePromptMessage(comand, information, Strings.DataWizard.CommandPromptEnter);
            // The string goes to the active document and activates it, without wrapping up an
            // inactive document and without echoing the command.
            doc.SendStringToExecute(prompt, true, false, false);
        }

        public void Initialize() {
            // This is assigned before the setup below, so Instance stays set even if a later step
            // throws.
            Instance = this;
            // Set up Addin
            bool isModelessApp = true;
            String location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            AddInEnvironment environment = new AddInEnvironment(isModelessApp, false, Constants.AddinTitle, Constants.AddinVersion, Assembly.GetExecutingAssembly(), location, new Guid("4FE6E3B1-C32C-4195-9CAB-49023B51F236"));

            TELBEZO.Wpf.Shared.Logging.AddInFileLogger logger = new TELBEZO.Wpf.Shared.Logging.AddInFileLogger(environment);
            CivilEnvironment cenvironment = new CivilEnvironment(AcadApp.Version);
            TELBEZO.Wpf.Shared.Exceptions.AddInExceptionHandler exceptionHandler = new TELBEZO.Wpf.Shared.Exceptions.AddInExceptionHandler(environment, cenvironment, logger);

            AddIn = new CivilAddIn(environment, cenvironment, exceptionHandler, logger);

            // The legend section's storage bag is fetched once here and shared through the static
            // DataWizard.StorageBag.
            DataWizard.StorageBag = TELBEZO.AutoCAD.Storage.Common.GetStorageBag(Constants.LEGEND_SECTION);
        }

        private static void ValidateSelection() {
            // These run in order, and the first exception stops the rest. ExecuteCommand catches
            // it and reports that the wizard cannot start.
            CheckInstallation();
            AddIn.ValidateEnvironment();

            Authenticator.Authentication(Common.GetDefaultFile());
        }

        private static void CheckInstallation() {
        }

        public void Terminate() {
        }

        /// <summary>
        /// Called when the command is completet, clear all instances
        /// </summary>
        static void Cleanup() {
            MainWindow.Instance = null;
            UpdateTableWindow.Instance = null;
            FromTemplateWindow.Instance = null;
        }
    }
}
