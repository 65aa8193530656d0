using System;
using System.Windows.Interop;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.AutoCAD.Storage;
using Microsoft.Win32;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.AutoCAD.Storage.DataStorageClasses;

[assembly: CommandClass(typeof(Commands))]
[assembly: ExtensionApplication(typeof(Commands))]

namespace TELBEZO.CIM.AutoGrader
{
    //The Autodesk Assembly Loader looks at the CommandClass and all other displayed entry points and allows the module loading.
    //All additional command and lisp functions must go on the Commands class.
    public class Commands : IExtensionApplication
    {
        /// <summary>
        /// Assigned only in Initialize, so it stays null until AutoCAD loads the add-in.
        /// </summary>
        internal static Commands Instance { get; private set; }

        //Agnostic add-in members.
        internal static CivilAddIn civilAddIn { get; private set; }


        //Plugin start method.
        //We can't add parameters to this method like command arguments, only environment variables.
        [CommandMethod("AUTOGRADER", CommandFlags.Redraw | CommandFlags.Session)]
        public void AutoGrader()
        {
            // If any check fails, the command returns before a transaction is opened or a window
            // is created.
            try
            {
                //Requesting the environment creates all the required objects if this is the first time the environment is accessed
                InitializeApplication();
            }
            catch (System.Exception e)
            {
                //This ExceptionHandler configuration might generate message boxes without a main window so we need to pass a null parent pointer to
                //prevent the message box from going to the AutoCAD backgorund when an exception occurs.
                civilAddIn.ExceptionHandler.Show(e, "Exception during plugin initialization.");
                return;
            }

            //A new transaction must be opened for a new modeless dialog execution.
            //AutoCAD supports only single transaction at any given time and will immediately complete a pending transaction of any kind before it executes the new command.
            //This means that the entire modeless dialog execution must be in one transaction to prevent a new thread of transactions every time the user interacts with the addin.
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                bool processSuccessful = true;
                try
                {
                    //This modeless dialog instantiation is placed after the environment initialization to ensure that the environment is ready when the dialog needs it.
                    //Otherwise the AutoCAD environment might not be ready to accept the plugin yet and the plugin will try to intialize the window before the
                    //combine surface combobox is even populated and the new item will not be able to be selected because it doesn't exist yet.

                    MainWindow mw = new MainWindow();

                    // Owning the window with AutoCAD's main window keeps it above AutoCAD and
                    // minimizes it along with AutoCAD.
                    WindowInteropHelper helper = new WindowInteropHelper(mw);
                    helper.Owner = Application.MainWindow.Handle;

                    if (civilAddIn.Environment.IsModelessApplication)
                    {
                        // Show returns at once, so the transaction is committed while the window
                        // is still open; the modal call below returns only after the window
                        // closes.
                        mw.Show();
                    }
                    else
                    {
                        Application.ShowModalWindow(Application.MainWindow.Handle, mw, false);
                    }
                }
                catch (System.Exception e)
                {
                    //This ExceptionHandler configuration might generate message boxes without a main window so we need to pass a null parent pointer to
                    //prevent the message box from going to the AutoCAD backgorund when an exception occurs.
                    civilAddIn.ExceptionHandler.Show(e, "Exception during " + civilAddIn.Environment.ApplicationDisplayName);

                    //Transactions that have errors must be aborted so the next transaction will be able to start without a manual abort.
                    //This must happen immediately, because other functions might interject before the using statement finalizes.
                    //We could use this exception handling block with a modal window to display the message box with a justification parent.
                    tr.Abort();
                    // Returning skips the Commit below; the using block still disposes the aborted
                    // transaction.
                    return;
                }

                if (processSuccessful)
                {
                    tr.Commit();
                }
                else
                {
                    tr.Abort();
                }
            }
        }

        //Builds the command line string for a light command.
        private string CreateLightCommand(string command, string exportFilePath, string aaeRegEx)
        {
            //Use quotes to encapsulate a file path with spaces in it.
            //AutoCAD doesn't accept a null string properly, it uses the current value. nulls must be converted to empty string.
            if (exportFilePath == null) { exportFilePath = ""; }

            // The trailing newline submits the line. Example: command "A", path "C:\x y.xml" and
            // aaeRegEx "" give _-LANDXMLEXPORT "A" "C:\x y.xml" followed by two spaces and a
            // newline.
            string returnString = string.Format(@"_-LANDXMLEXPORT ""{0}"" ""{1}"" {2} " + "\n", command, exportFilePath, aaeRegEx);
            
            return returnString;
        }

        //Uses AutoCAD's command line to invoke a light command.
        private void RunLightCommand(string command, string exportFilePath = null)
        {
            Autodesk.AutoCAD.ApplicationServices.Document dwg = Application.DocumentManager.MdiActiveDocument;
            string strCommand = CreateLightCommand(command, exportFilePath, "");
            // The string is queued and runs after the current command ends, not before this method
            // returns, and it is not echoed on the command line.
            dwg.SendStringToExecute(strCommand, true, false, false);
        }

        #region Plugin Initialization and Termination

        //Initialize runs when the plugin is loaded.
        public void Initialize()
        {
            // Set first so that Commands.Instance already refers to this object while the rest of
            // the setup runs.
            Instance = this;

            //Account for the application being modeless if required
            bool modelessApp = true;
            // Folder of this add-in's DLL, not of the AutoCAD executable.
            string hostAssemblyDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            //Construct the AddIn environment variables.
            AddInEnvironment addInEnvironment = new AddInEnvironment(modelessApp, false, "AutoGrader", "TELBEZO.CIM.AutoGrader",
                System.Reflection.Assembly.GetExecutingAssembly(), hostAssemblyDirectory, new Guid("2AC1D7DE-9570-421F-8DEA-F3A89D66E4EB"));

            //Instantiate this addIn's logger.
            TELBEZO.Util.LoggingTools.IFileLogger logger = new TELBEZO.Wpf.Shared.Logging.AddInFileLogger(addInEnvironment);

            //Construct the AutoCAD environment.
            CivilEnvironment autodeskEnvironment = new CivilEnvironment(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version);

            //Initialize Exception Handler.
            TELBEZO.Wpf.Shared.Exceptions.AddInExceptionHandler exceptionHandler = new AddInExceptionHandler(addInEnvironment, autodeskEnvironment, logger);

            //Instantiate the add-in.
            civilAddIn = new CivilAddIn(addInEnvironment, autodeskEnvironment, exceptionHandler, logger);
            // Fetched once at load under the "AutoGrader" key and kept in a static property for
            // later launches.
            TELBEZO.CIM.AutoGrader.AutoGrader.StorageBag = TELBEZO.AutoCAD.Storage.Common.GetStorageBag("AutoGrader");
        }

        //Pre-launch initialization method that runs immediately before every launch of the addIn.
        //Errors thrown here prevent the launch of the addIn.
        private void InitializeApplication()
        {
            // Steps run in this order and the first exception skips the rest, so sign-in is
            // checked only after the environment passes validation.
            PrepareLaunch();
            civilAddIn.ValidateEnvironment();
            // Runs on every AUTOGRADER launch, not once at load.
            Authenticator.Authentication(Common.AuthenticationProductId());
        }

        private void PrepareLaunch()
        {
        }

        //Plugin unload method.
        public void Terminate()
        {
        }
        #endregion
    }
}
