/*
 * Defines the PIPESEDIT and PIPESIMPORT AutoCAD commands, which open a pipe network edit window or
 * import window, plus the add-in's load-time setup. Each command validates the environment and
 * product key, stores the active Civil and AutoCAD documents in the shared Common statics and
 * checks that at least one network exists. It then shows the window modeless or modal, depending
 * on the environment flag. Reset clears both window singletons and the shared documents. It runs
 * in finally for modal windows, early returns and errors, or on Closed for a modeless window.
 * Initialize builds CivilAddInInstance, which every command uses to report errors, so it has to
 * run before any command.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Interop;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.PipePlanner.Classes;
using static TELBEZO.API.CIM.Commands.Lib.Common;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.PipePlanner
{
    public partial class Commands : IExtensionApplication
    {
        /// <summary>
        /// Set to the loaded extension object in Initialize.
        /// </summary>
        internal static Commands Instance { get; private set; }
        /// <summary>
        /// Assigned in Initialize; a command reaching the catch while this is still null would
        /// throw inside its own handler.
        /// </summary>
        internal static CivilAddIn CivilAddInInstance { get; private set; }

        [CommandMethod("PIPESEDIT")]
        public
 void 
PIPESEDIT()

        {
            // A validation failure returns before the Common documents are set, so nothing needs
            // resetting on this path.
            try

            {
                ValidateEnvironment();
            }

            catch (System.Exception exception)

            {
                CivilAddInInstance.ExceptionHandler.Show(exception, TELBEZO.CIM.PipePlanner.Strings.EnvironmentValidationError);

                return ;
            }




            PropUnitConverter.SetUnit();

            // The chained assignment fills the locals and the shared Common statics, which stay
            // set while the window is open and are nulled by Reset.
            CivilDocument document = Common.CivilDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            Document activePipeDocument = Common.ACADDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;


            // True only when cleanup is handed off to the window's Closed event.
            bool resetOnClose = false;
            try {

                // With zero networks the user sees a message and the command returns, and finally
                // still resets.
                if (PipeNetworkUtility.GetNetworks(document, activePipeDocument).Count()==0)
                {
                    MessageHandler.ShowMessage(Strings.MessageStrings.NoNetwork, MessageBoxIcon.Asterisk);
                    return;
                }

                PipePlannerEditWindow window = new PipePlannerEditWindow(Common.ACADDocument, Common.CivilDocument);
                WindowInteropHelper helper = new WindowInteropHelper(window);
                // Parents the WPF window to the AutoCAD main window through its native handle.
                helper.Owner = Application.MainWindow.Handle;
                // Show returns at once, so Reset has to wait for Closed. ShowDialog blocks until
                // the window closes, so finally can reset right after.
                if (CivilAddInInstance.Environment.IsModelessApplication)

                {
                    window.Closed += (s, e) => Reset();
                    window.Show();
                    // Set only after Show succeeds; if Show throws, the flag stays false and
                    // finally resets immediately.
                    resetOnClose = true;
                }
                else

                {
                    window.ShowDialog();
                }
            }

            catch (System.Exception exception)

            {
                CivilAddInInstance.ExceptionHandler.Show(exception, Strings.EditPipeNetworkMessageBoxTitle + CivilAddInInstance.Environment.ApplicationDisplayName);
            }



            finally

            {
                // Runs on every path past validation: normal close, the no-network early return
                // and handled exceptions. A modeless window is still open here, so it resets when
                // it closes instead.
                if (!resetOnClose)
                    Reset();
            }
        }

        /// <summary>
        /// Follows the same flow as PIPESEDIT but opens the import window, and its error title
        /// reuses the edit title string.
        /// </summary>
        [CommandMethod("PIPESIMPORT")]
        public
 void 
PIPESIMPORT() 
        {
            try

            {
                ValidateEnvironment();
            }

            catch (System.Exception exception)

            {
                CivilAddInInstance.ExceptionHandler.Show(exception, TELBEZO.CIM.PipePlanner.Strings.EnvironmentValidationError);

                return ;
            }



            PropUnitConverter.SetUnit();

            CivilDocument document = Common.CivilDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            Document activePipeDocument = Common.ACADDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;


            bool resetOnClose = false;
            try {

                if (PipeNetworkUtility.GetNetworks(document, activePipeDocument).Count()==0)
                {
                    MessageHandler.ShowMessage(Strings.MessageStrings.NoNetwork, MessageBoxIcon.Asterisk);
                    return;
                }

                // Unlike the edit window, this one is built without the document arguments.
                PipePlannerImportWindow window = new PipePlannerImportWindow();
                WindowInteropHelper helper = new WindowInteropHelper(window);
                helper.Owner = Application.MainWindow.Handle;
                if (CivilAddInInstance.Environment.IsModelessApplication)

                {
                    window.Closed += (s, e) => Reset();
                    window.Show();
                    resetOnClose = true;
                }
                else

                {
                    window.ShowDialog();
                }
            }

            catch (System.Exception exception)

            {
                CivilAddInInstance.ExceptionHandler.Show(exception, Strings.EditPipeNetworkMessageBoxTitle + CivilAddInInstance.Environment.ApplicationDisplayName);
            }



            finally

            {
                if (!resetOnClose)
                    Reset();
            }
        }

        /// <summary>
        /// A null alt becomes empty, and a null add interpolates as empty. For example, ("NAME",
        /// null, "X") gives "_-NAME  X" with two spaces.
        /// </summary>
        string GetConcatComandName(string pCommandName, string pCommandNameAlt = null, string pCommandNameAdd = "")
        {
            string sCommandNameAlt = pCommandNameAlt == null ? string.Empty : pCommandNameAlt;
            return $"_-{pCommandName} {sCommandNameAlt} {pCommandNameAdd}";
        }

        void SendCommandString(string pCommandName, string pCommandNameAlt, string pCommandNameAdd = null)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            // The add value fills the middle slot of the string and the alt value the last.
            string sCommandString = GetConcatComandName(pCommandName, pCommandNameAdd, pCommandNameAlt);

            // Queues the string to run in the document, activating it without echoing the command.
            doc.SendStringToExecute(sCommandString, true, false, false);
        }

        /// <summary>
        /// Builds the environment, logger, host environment and exception handler in order, since
        /// each later object takes the earlier ones, then combines them into CivilAddInInstance.
        /// </summary>
        public
 void 
Initialize()

        {
            Instance = this;

            bool isModelless = true;
            // Holds the assembly's directory, not a file name.
            string fileLoggerFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Strings.ApplicationId must parse as a GUID, or the Guid constructor throws and setup
            // stops.
            var environment = new TELBEZO.Wpf.Shared.AddInEnvironment(isModelless, false, Strings.ApplicationDisplayName, Strings.ApplicationRegistryName, Assembly.GetExecutingAssembly(), fileLoggerFileName, new Guid(Strings.ApplicationId));
            var fileLogger = new TELBEZO.Wpf.Shared.Logging.AddInFileLogger(environment);
            var autodeskEnvironment = new TELBEZO.C3D.Shared.CivilEnvironment(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version);
            var exceptionHandler = new TELBEZO.Wpf.Shared.Exceptions.AddInExceptionHandler(environment, autodeskEnvironment, fileLogger);
            CivilAddInInstance = new TELBEZO.C3D.Shared.CivilAddIn(environment, autodeskEnvironment, exceptionHandler, fileLogger);

            // The storage bag is fetched once at load and kept in a static for PipePlanner.
            PipePlanner.StorageBag = TELBEZO.AutoCAD.Storage.Common.GetStorageBag(Strings.GuidKeyName);

        }

        /// <summary>
        /// Throws on failure; both commands catch it and stop before touching any document state.
        /// </summary>
        void ValidateEnvironment()

        {
            CivilAddInInstance.ValidateEnvironment();

            TELBEZO.C3D.Shared.Authenticator.Authentication(ProductKey());
        }

        /// <summary>
        /// Clears both window instances whichever command ran, so a later command starts without a
        /// stale window or document.
        /// </summary>
        void Reset()
        {


            PipePlannerEditWindow.s_Instance = null;
            PipePlannerImportWindow.s_Instance = null;
            Common.CivilDocument = null;
            Common.ACADDocument = null;


        }

        public
 void 
Terminate()

        {
        }
    }

    partial class PipePlanner : TELBEZO.Wpf.Shared.ProgressReporter

    {
        /// <summary>
        /// Shared by all PipePlanner code and set once in Initialize.
        /// </summary>
        internal static TELBEZO.AutoCAD.Storage.Models.StorageBag StorageBag;

    }
}
