using Autodesk.Revit.UI;
using TELBEZO.RET.RevitExternalAppTools;
using System;
using System.IO;
using System.Reflection;

namespace TELBEZO.RET.SuiteExternalApp
{
    /// <summary>
    /// Revit entry point: OnStartup validates the environment at most once per session, creates and
    /// starts the product, and journals start time, errors and total time; OnShutdown stops the
    /// product.
    /// </summary>
    public class App : IExternalApplication
    {
        /// <summary>
        /// Stays null if creation fails, so OnShutdown must check for null before calling
        /// ShutDownTheSuite.
        /// </summary>
        private TELBEZO.RET.ProductStartup.Startup m_SuiteStartup = null;

        public Autodesk.Revit.UI.Result OnStartup(Autodesk.Revit.UI.UIControlledApplication application)
        {
            // Save the time that startup began.
            DateTime startTime = DateTime.Now;

            // Get the suite DLL path.
            string SuiteDLLPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The first AddToLog call also creates the logger, so the log file name is fixed by
            // this assembly's folder from here on.
            Common.AddToLog("Suite folder:  " + SuiteDLLPath);

            // Get the TELBEZO suite product name.
            string TELBEZOProductName = PathTools.GetProductNameFromSuiteFolder(SuiteDLLPath);
            // The product name is used only for journal and log text; the journal writers replace
            // a blank name with a generic one.
            Common.AddToLog("Product name:  " + TELBEZOProductName);

            // Write the beginning startup time to the journal.
            WriteStartTimeToJournal(application, startTime, TELBEZOProductName);

            // Set up a string to identify the current method for logging purposes.
            string currentMethod = "OnStartup";

            Common.AddToLog($"{currentMethod} begins.");

            // Create the authentication data folder if it doesn't already exist.
            ExternalAppTools.Instance.CreateAuthenticationDataFolderAsNeeded(Common._logger);

            // Save the version of Revit that the suites were built for.
            int builtForRevitVersion = Common.GetBuiltForRevitVersion();

            // Load the common Revit DLLs into the environment.
            ExternalAppTools.Instance.LoadCommonRevitDLLs(Common._logger, TELBEZOProductName, builtForRevitVersion);

            // **************************************************************
            // Validate the environment and exit if it's not valid.
            //
            // Validate the environment only if this has not already been done.
            // Otherwise, it will be validated each time a suite starts up.
            // **************************************************************
            if (!ExternalAppTools.Instance.EnvironmentHasBeenValidated)
            {
                // Validate the environment.
                TELBEZO.RET.ProductStartup.Data.ValidateEnvironmentResult validateResult = new TELBEZO.RET.ProductStartup.Data.ValidateEnvironmentResult();
                // A throw from validation must not escape unlogged: the catch journals the error
                // and elapsed time before throwing again.
                try
                {
                    Common.AddToLog("Validating the environment.");

                    // Create the product startup object.
                    validateResult = (new TELBEZO.RET.ProductStartup.EnvironmentValidation(authorizationKey: TELBEZO.RET.SuiteExternalApp.Common.GetSuiteStartupAuthorizationKey())).ValidateEnvironment(new TELBEZO.RET.ProductStartup.Data.ValidateEnvironmentData());

                    Common.AddToLog("Environment validation complete.");
                }
                catch (Exception ex)
                {
                    string errMsg = "ERROR:  Unexpected environment validation error:  " + ex.Message;
                    Common.AddToLog(errMsg);
                    WriteStartupErrorToJournal(application, errMsg, TELBEZOProductName);
                    WriteTotalStartupTimeToJournal(application, startTime, TELBEZOProductName);
                    Common.AddToLog($"{currentMethod} ends.");
                    // Throwing from OnStartup reports the failure to Revit; the original exception
                    // is not kept as InnerException, only its message.
                    throw new Exception(errMsg);
                }

                // Check the validateResult and, if it's not valid, write an error to the journal and exit.
                if (validateResult != null && validateResult.AutoDeskResult != Autodesk.Revit.UI.Result.Succeeded)
                {
                    // A null result is treated as valid; only a non-null result with a
                    // non-Succeeded AutoDeskResult stops startup.
                    string errMsg = "ERROR:  Environment is not valid -- " + validateResult.ErrorMessage;
                    Common.AddToLog(errMsg);
                    WriteStartupErrorToJournal(application, errMsg, TELBEZOProductName);
                    WriteTotalStartupTimeToJournal(application, startTime, TELBEZOProductName);
                    Common.AddToLog($"{currentMethod} ends.");
                    // The validated flag is not set on this path, so another product in the same
                    // session will validate again.
                    throw new Exception(errMsg);
                }

                // The environment has been validated, so set this flag so that the environment doesn't get validated again during startup.
                ExternalAppTools.Instance.EnvironmentHasBeenValidated = true;
            }
            else
            {
                // The flag lives on the shared ExternalAppTools instance, so another product in
                // the suite may already have set it this session.
                Common.AddToLog("The environment has already been validated and doesn't need to be validated again by this product.");
            }

            // **************************************************************
            // Create the TELBEZO product startup object.
            // **************************************************************
            try
            {
                Common.AddToLog("Creating the product startup object");

                // Create the product startup object.
                m_SuiteStartup = new TELBEZO.RET.ProductStartup.Startup(authorizationKey: TELBEZO.RET.SuiteExternalApp.Common.GetSuiteStartupAuthorizationKey());

                Common.AddToLog("Product startup object was successfully created.");
            }
            catch (Exception ex)
            {
                // Every failure path below does the same steps in the same order: log, journal the
                // error, journal the elapsed time, log the end, throw.
                string errMsg = "ERROR creating the product startup object: " + ex.Message;
                Common.AddToLog(errMsg);
                WriteStartupErrorToJournal(application, errMsg, TELBEZOProductName);
                WriteTotalStartupTimeToJournal(application, startTime, TELBEZOProductName);
                Common.AddToLog($"{currentMethod} ends.");
                throw new Exception(errMsg);
            }

            // **************************************************************
            // Start the TELBEZO Suite.
            // **************************************************************
            Autodesk.Revit.UI.Result suiteStartupResult = Autodesk.Revit.UI.Result.Succeeded;
            // A non-Succeeded result without an exception is not treated as an error here; it is
            // returned to Revit as is.
            try
            {
                Common.AddToLog("Calling the product startup method");

                // Start the TELBEZO Suite.
                suiteStartupResult = m_SuiteStartup.StartTheSuite(application, SuiteDLLPath);

                // Reached only when StartTheSuite returns without throwing; the returned result
                // may still be a failure.
                Common.AddToLog("Product startup is complete");
            }
            catch (Exception ex)
            {
                // Save any exception message.
                string errMsg = Common.GetAllInnerExceptionMessages(ex, 0);

                // Set up the error message.
                errMsg = "ERROR starting the product:  " + errMsg;

                // Save the error for diagnostic purposes.
                Common.AddToLog(errMsg);

                // Write the error message to the journal file.
                WriteStartupErrorToJournal(application, errMsg, TELBEZOProductName);

                // Write the total startup time to the journal file.
                WriteTotalStartupTimeToJournal(application, startTime, TELBEZOProductName);

                // Log the end of this method.
                Common.AddToLog($"{currentMethod} ends.");

                // Re-throw the exception.
                throw new Exception(errMsg);
            }

            // Log the end of this method.
            Common.AddToLog($"{currentMethod} ends.");

            // Write the total startup time to the journal file.
            WriteTotalStartupTimeToJournal(application, startTime, TELBEZOProductName);

            // Return the startup result.
            return suiteStartupResult;
        }

        /// <summary>
        /// Write the time that startup began to the journal file.
        /// </summary>
        /// <param name="app"></param>
        /// <param name="startTime"></param>
        /// <param name="TELBEZOProductName"></param>
        private void WriteStartTimeToJournal(Autodesk.Revit.UI.UIControlledApplication app, DateTime startTime, string TELBEZOProductName)
        {
            // Set up a string to identify the current method for logging purposes.
            string currentMethod = "WriteStartTimeToJournal";

            Common.AddToLog($"{currentMethod} begins.");

            // Write the incoming input to the log file.
            Common.AddToLog($"{"startTime"} = {startTime}");
            Common.AddToLog("TELBEZOProductName = " + TELBEZOProductName);

            // Journal writing must never stop startup, so every failure is only logged and
            // swallowed.
            try
            {
                // Check the TELBEZOProductName and change it to a generic name if it's blank.
                if (string.IsNullOrWhiteSpace(TELBEZOProductName))
                {
                    TELBEZOProductName = "TELBEZO Suite";
                }

                // Set up the message to be written to the journal.
                string messageForJournal = TELBEZOProductName + " startup begins at " + startTime.ToString(@"MM/dd/yyyy HH:mm:ss.fff");

                // Write the message to the journal file.
                if (app != null)
                {
                    Common.AddToLog("Writing to journal file:  " + messageForJournal);
                    // The format gives e.g. "Casework 2026 startup begins at 03/14/2025
                    // 09:05:07.042"; HH makes it a 24-hour clock.
                    app.ControlledApplication.WriteJournalComment(messageForJournal, true);

                    Common.AddToLog("Writing to the journal file was successful.");
                }
                else
                {
                    Common.AddToLog("ERROR writing to the journal file:  No application object was provided.");
                }
            }
            catch (Exception ex)
            {
                Common.AddToLog("ERROR writing product startup time to the journal file:  " + ex.Message);
            }

            Common.AddToLog($"{currentMethod} ends.");
        }

        /// <summary>
        /// Write the total startup time to the journal file.
        /// </summary>
        /// <param name="app"></param>
        /// <param name="startTime"></param>
        /// <param name="TELBEZOProductName"></param>
        private void WriteTotalStartupTimeToJournal(Autodesk.Revit.UI.UIControlledApplication app, DateTime startTime, string TELBEZOProductName)
        {
            // Set up a string to identify the current method for logging purposes.
            string currentMethod = "WriteTotalStartupTimeToJournal";

            // Called on both success and failure paths, so the journal always records how long
            // startup took.
            Common.AddToLog($"{currentMethod} begins.");

            // Write the incoming input to the log file.
            Common.AddToLog($"{"startTime"} = {startTime}");
            Common.AddToLog("TELBEZOProductName = " + TELBEZOProductName);

            try
            {
                // Check the TELBEZOProductName and change it to a generic name if it's blank.
                if (string.IsNullOrWhiteSpace(TELBEZOProductName))
                {
                    TELBEZOProductName = "TELBEZO Suite";
                }

                // Calculate the total startup time.
                double totalStartupSeconds = (DateTime.Now - startTime).TotalSeconds;

                // Set up the message to be written to the journal.
                string messageForJournal = $"{TELBEZOProductName} total product startup time = {totalStartupSeconds} seconds";

                // Write the message to the journal file.
                if (app != null)
                {
                    Common.AddToLog("Writing to journal file:  " + messageForJournal);
                    // totalStartupSeconds is written unrounded, e.g. 2.3456789 seconds.
                    app.ControlledApplication.WriteJournalComment(messageForJournal, true);

                    Common.AddToLog("Writing to the journal file was successful.");
                }
                else
                {
                    Common.AddToLog("ERROR writing to the journal file:  No application object was provided.");
                }
            }
            catch (Exception ex)
            {
                Common.AddToLog("ERROR writing total product startup time to the journal file:  " + ex.Message);
            }

            Common.AddToLog($"{currentMethod} ends.");
        }

        /// <summary>
        /// Write a startup error to the journal file.
        /// </summary>
        /// <param name="app"></param>
        /// <param name="errorMessage"></param>
        /// <param name="TELBEZOProductName"></param>
        private void WriteStartupErrorToJournal(Autodesk.Revit.UI.UIControlledApplication app, string errorMessage, string TELBEZOProductName)
        {
            // Set up a string to identify the current method for logging purposes.
            string currentMethod = "WriteStartupErrorToJournal";

            Common.AddToLog($"{currentMethod} begins.");

            // Write the incoming input to the log file.
            Common.AddToLog("errorMessage = " + errorMessage);
            Common.AddToLog("TELBEZOProductName = " + TELBEZOProductName);

            // Failures are swallowed so that journaling an error never hides the exception
            // OnStartup throws next.
            try
            {
                // Check the TELBEZOProductName and change it to a generic name if it's blank.
                if (string.IsNullOrWhiteSpace(TELBEZOProductName))
                {
                    TELBEZOProductName = "TELBEZO Suite";
                }

                // Set up the full error message.
                string errMsg = "ERROR starting up " + TELBEZOProductName + ":  " + errorMessage;

                // Write the error message to the journal file.
                if (app != null)
                {
                    Common.AddToLog("Writing to journal file:  " + errMsg);
                    app.ControlledApplication.WriteJournalComment(errMsg, true);

                    Common.AddToLog("Writing to the journal file was successful.");
                }
                else
                {
                    Common.AddToLog("ERROR writing to the journal file:  No application object was provided.");
                }
            }
            catch (Exception ex)
            {
                Common.AddToLog("ERROR writing an error message to the journal file:  " + ex.Message);
            }

            Common.AddToLog($"{currentMethod} ends.");
        }

        /// <summary>
        /// Always reports Succeeded; any exception from ShutDownTheSuite is ignored so Revit can
        /// finish closing.
        /// </summary>
        public Autodesk.Revit.UI.Result OnShutdown(Autodesk.Revit.UI.UIControlledApplication application)
        {
            try
            {
                // Call the ShutDownTheSuite method on the startup object.
                if (m_SuiteStartup != null)
                {
                    m_SuiteStartup.ShutDownTheSuite();
                }
            }
            catch { }

            // Return the normal result.
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
