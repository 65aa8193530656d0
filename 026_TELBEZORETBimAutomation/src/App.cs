/*
 * Registers the add-in with Revit at startup and, when the signed-in user's organization has the
 * service switched on, starts the BIM Automation API and stops it again at shutdown. OnStartup
 * first builds the shared RevitEnvironment. The parameterless InitializeAddIn then creates the
 * RevitAddIn whose file logger every later step writes to. Next the Revit context is handed to
 * RevitTask, and only after that is the accounts service asked whether to run the API. The static
 * fields are shared by startup, shutdown and command entry points, and the flag set after a
 * successful start decides whether OnShutdown stops the API.
 */
using Autodesk.Revit.UI;
using TELBEZO.Authentication.AddIns;
using TELBEZO.RET.BIMAutomation.Api;
using TELBEZO.Revit.Shared;
using TELBEZO.Revit.Shared.Handlers;
using TELBEZO.Revit.Shared.Tasks;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using TELBEZO.Wpf.Shared.Logging;
using Microsoft.Owin.Hosting;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.BIMAutomation
{
    public class App : IExternalApplication
    {
        /// <summary>
        /// Created once by InitializeAddInEnvironment and reused by every later initialization.
        /// </summary>
        private static AddInEnvironment _addInEnvironment;
        /// <summary>
        /// Set from the UIControlledApplication at startup; command entry points add their
        /// ExternalCommandData to it instead of replacing it.
        /// </summary>
        private static RevitEnvironment _revitEnvironment;

        private static BimAutomationApiInstancesLogger _bimAutomationApiInstancesLogger;
        /// <summary>
        /// Becomes true only when Start returns without throwing, so a failed or skipped start is
        /// never followed by a Stop call.
        /// </summary>
        private static bool _isServiceEnabled;

        /// <summary>
        /// Replaced on each InitializeAddIn call, so callers should read it fresh rather than keep
        /// an earlier instance.
        /// </summary>
        internal static RevitAddIn RevitAddIn { get; private set; }
        internal static App Instance;

        public Result OnShutdown(UIControlledApplication application)
        {
            // Stop needs the same logger instance that Start used, and that logger exists only
            // when the flag is set.
            if (_isServiceEnabled)
            {
                BIMAutomationApi.Stop(RevitAddIn, _bimAutomationApiInstancesLogger);
            }

            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication application)
        {
            Instance = this;
            // Must be assigned before InitializeAddIn, which passes _revitEnvironment to the
            // exception handler and the RevitAddIn.
            _revitEnvironment = new RevitEnvironment(application);
            // Must run before ShouldEnableService, which logs through RevitAddIn.FileLogger.
            InitializeAddIn();

            RevitTask.SetRevitContext(AuthKeys.GetSharedRevitAuthenticationKey(), _revitEnvironment.UiApplication);

            if (ShouldEnableService())
            {
                try
                {
                    var portBuilder = new BimAutomationApiPortBuilder();
                    _bimAutomationApiInstancesLogger = new BimAutomationApiInstancesLogger(RevitAddIn);
                    BIMAutomationApi.Start(RevitAddIn, portBuilder, _bimAutomationApiInstancesLogger);
                    // Not reached if Start throws, so the catch below leaves the service marked as
                    // disabled.
                    _isServiceEnabled = true;
                }
                catch (Exception e)
                {
                    // A start failure is only logged; startup still reports success, so Revit
                    // keeps the add-in loaded.
                    RevitAddIn.FileLogger.LogError(string.Format("[Revit {0}] Error starting the BIM Automation API - {1}", _revitEnvironment.VersionNumber, e));
                }
            }

            return Result.Succeeded;
        }

        // This should be invoked when a IExternalCommand is executed. While commands are executing they
        // will stay loaded for the duration of the command execution.

        internal static void InitializeAddIn(ExternalCommandData commandData)
        {
            if (commandData == null)
            {
                throw new ArgumentNullException(nameof(commandData));
            }

            // Runs first because the event handler, logger and exception handler below all take
            // _addInEnvironment.
            InitializeAddInEnvironment();
            InitializeRevitEnvironment(commandData);

            var externalEventHandler = new RevitExternalEventHandler(new RevitCommandHandler(), _addInEnvironment);
            var fileLogger = new AddInFileLogger(_addInEnvironment);
            var exceptionHandler = new AddInExceptionHandler(_addInEnvironment, _revitEnvironment, fileLogger);
            // Commands accept only the InProject context, which is narrower than the three
            // contexts allowed at startup.
            var revitAddInCanRun = new List<RevitAddInCanRun>
                                       {
                                           RevitAddInCanRun.InProject
                                       };

            RevitAddIn = new RevitAddIn(_addInEnvironment, _revitEnvironment, exceptionHandler, fileLogger, externalEventHandler, revitAddInCanRun);
            // Validation runs only on this command path; the startup path builds RevitAddIn
            // without validating it.
            RevitAddIn.ValidateEnvironment();
        }

        // This should be invoked when Revit loads, otherwise Revit will encounter issues executing the add-in.
        // Although the add-in will not be able to do anything almost until a command is executed because there could be various documents open.
        // (There will be no default active document)
        private static void InitializeAddIn()
        {
            InitializeAddInEnvironment();

            var externalEventHandler = new RevitExternalEventHandler(new RevitCommandHandler(), _addInEnvironment);
            var fileLogger = new AddInFileLogger(_addInEnvironment);
            var exceptionHandler = new AddInExceptionHandler(_addInEnvironment, _revitEnvironment, fileLogger);
            // These three contexts apply to the add-in created at load time, before any command
            // has supplied its own data.
            var revitAddInCanRun = new List<RevitAddInCanRun>
                                       {
                                           RevitAddInCanRun.InProject,
                                           RevitAddInCanRun.InProjectOrFamilyEditor,
                                           RevitAddInCanRun.InProjectWithOpenViews
                                       };
            RevitAddIn = new RevitAddIn(_addInEnvironment, _revitEnvironment, exceptionHandler, fileLogger, externalEventHandler, revitAddInCanRun);
        }

        private static void InitializeRevitEnvironment(ExternalCommandData commandData)
        {
            // The first call creates the environment from the command data, and later calls add to
            // the existing one.
            if (_revitEnvironment == null)
            {
                _revitEnvironment = new RevitEnvironment(commandData);
                return;
            }

            _revitEnvironment.Add(commandData);
        }

        private static void InitializeAddInEnvironment()
        {
            // Idempotent, so both InitializeAddIn overloads can call it on every invocation.
            if (_addInEnvironment != null)
            {
                return;
            }

            // Product data is kept in the folder that holds the executing assembly.
            string addInLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            _addInEnvironment = new AddInEnvironment(
                isReleaseBuild: true,
                isModelessApplication: true,
                applicationDisplayName: "BIM Automation",
                applicationNameSpace: "TELBEZO.RET.BIMAutomation",
                executingAssembly: Assembly.GetExecutingAssembly(),
                productDataDirectory: addInLocation,
                toolId: new System.Guid("b14340be-744f-4632-94e8-cc6cbc63e309"));
        }

        /// <summary>
        /// Returns true only when silent sign-in succeeds with a user, the request returns a
        /// success status, and its body parses as a boolean true. Every other outcome, including
        /// any exception, yields false.
        /// </summary>
        private static bool ShouldEnableService()
        {
            try
            {
                RevitAddIn.FileLogger.LogInfo("[Revit " + _revitEnvironment.VersionNumber + "] Checking if the user is logged in...");

                var authenticationEnvironment = TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production;
                // The accounts service's address is a setting, TELBEZO_ACCOUNTS_API_URL (as the accounts client reads it).
                var serviceEnableUrl = (Environment.GetEnvironmentVariable("TELBEZO_ACCOUNTS_API_URL") ?? "https://api.accounts.example/accounts/v1/")
                                       + "organizations/bim-automation/enabled";
                // Silent sign-in shows no prompt, so a user who is not already signed in simply
                // gets a failed result here.
                var authenticationResult = new AddInAuthentication(AuthKeys.GetAddInAuthenticationKey(), authenticationEnvironment).SignIn(Authentication.Shared.AuthenticationMethod.SilentSignIn);

                if (!(authenticationResult.Succeeded && authenticationResult.LoggedInUser != null))
                {
                    RevitAddIn.FileLogger.LogInfo("[Revit " + _revitEnvironment.VersionNumber + "] The user is not logged in.");
                    return false;
                }

                RevitAddIn.FileLogger.LogInfo("[Revit " + _revitEnvironment.VersionNumber + "] User is logged in.");
                var user = authenticationResult.LoggedInUser;
                var client = new HttpClient();
                // The signed-in user's access token is sent as a bearer token to the enablement
                // endpoint.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", user.AccessToken);
                RevitAddIn.FileLogger.LogInfo("[Revit " + _revitEnvironment.VersionNumber + "] Checking if the BIM Automation API should be enabled...");
                // Blocks on the request, and startup waits until the response arrives.
                var response = client.GetAsync(serviceEnableUrl).Result;

                if (response.IsSuccessStatusCode)
                {
                    bool isEnabled;
                    // The body must be a plain boolean string such as "true" or "False". Any other
                    // body falls through to the final return false without a log entry.
                    if (bool.TryParse(response.Content.ReadAsStringAsync().Result, out isEnabled))
                    {
                        RevitAddIn.FileLogger.LogInfo($"[Revit {_revitEnvironment.VersionNumber}] BIM Automation API should be enable = {isEnabled}");
                        return isEnabled;
                    }
                }
                else
                {
                    RevitAddIn.FileLogger.LogError("[Revit " + _revitEnvironment.VersionNumber + "] Error asking whether to enable BIM Automation API.");
                    return false;
                }
            }
            catch (Exception e)
            {
                // Sign-in or network exceptions are logged and then end in the false below.
                RevitAddIn.FileLogger.LogException(e);
            }

            return false;
        }
    }
}
