/*
 * Boots a Revit add-in suite inside a running Revit session: after a key check in the constructor,
 * StartTheSuite sets up a log file, validates its arguments, opens an optional settings database,
 * loads the product's deployment data and rejects Revit versions outside the supported range. It
 * then builds the ribbon through CreateRibbonItems, which filters the product's commands by a
 * visible-button list, reads layout settings and places push buttons, pulldowns or stacked buttons
 * on a panel. The names of the buttons actually placed go to LoadApplications, which starts the
 * external applications of tools that got at least one button and keeps them for ShutDownTheSuite.
 * Fields set by StartTheSuite (suite folder, Revit app, deployment data, Revit version, logger)
 * are read by all later helpers, so StartTheSuite has to run before them and ShutDownTheSuite
 * after it.
 */
using Autodesk.Revit.UI;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Media.Imaging;
namespace TELBEZO.RET.ProductStartup
{
    /// <summary>
    /// One instance carries a single start-up and its later shutdown; its fields pass state from
    /// StartTheSuite to the ribbon, loading and shutdown helpers.
    /// </summary>
    public class Startup
    {
        /// <summary>
        /// Root folder of the installed suite; empty until StartTheSuite validates it. Command and
        /// application assemblies are looked up directly inside it, and the common-files and
        /// settings paths are derived from it.
        /// </summary>
        private string suiteFolder;
        /// <summary>
        /// Common-files folder derived from suiteFolder in StartTheSuite; command icon file names
        /// and the product-specific pulldown images are resolved against it.
        /// </summary>
        private string productCommonFilesFolder;
        /// <summary>
        /// Loaded in StartTheSuite: supported version range, panel name, help file and the tools
        /// with their commands and applications. Nearly every ribbon and loading helper reads it,
        /// so none of them can run before it is loaded.
        /// </summary>
        private ProductDeploymentData productDeploymentData;
        /// <summary>
        /// Revit application handle given to StartTheSuite; used to create tabs and panels and
        /// passed to OnStartup and OnShutdown of each external application.
        /// </summary>
        private UIControlledApplication currentRevitApp;
        /// <summary>
        /// Applications started with keepForShutdown set; stays null until the first one is kept,
        /// which is why ShutDownTheSuite checks for null.
        /// </summary>
        private List<IExternalApplication> externalAppsLoaded;
        /// <summary>
        /// Created at the very start of StartTheSuite; any WriteToLog call before that fails inside
        /// WriteToLog's own catch and writes nothing.
        /// </summary>
        private LoggingFunctions loggingFunctionality;
        /// <summary>
        /// Null when the database could not be opened; GetVisibleButtonNames then decides
        /// visibility from the config file alone.
        /// </summary>
        private TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL suiteSettingsDAL;
        /// <summary>
        /// Running Revit major version parsed in StartTheSuite, e.g. 2023. GetAssemblyFileName
        /// writes it into assembly names, so it is 0 until that parse has happened.
        /// </summary>
        private int currentRevitMajorVersion;

        /// <param name="authorizationKey">You must call TELBEZO.RET.ProductStartup.Common.GetAuthorizationKey() to get the required key and pass it to this constructor.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Startup(string authorizationKey)
        {
            // Both folders start as empty strings so they hold a value before StartTheSuite
            // assigns the real paths.
            this.suiteFolder = string.Empty;
            this.productCommonFilesFolder = string.Empty;

            // A null, empty or whitespace-only key, or any key that differs from
            // Common.GetAuthorizationKey(), aborts construction; the exception text is read from a
            // shared resource.
            if ((string.IsNullOrEmpty(authorizationKey)) ||
                (string.IsNullOrEmpty(authorizationKey.Trim())) ||
                (authorizationKey != Common.GetAuthorizationKey()))
            {
                // Throwing from the constructor leaves the caller with no instance, so no start-up
                // method can be reached without the key.
                throw new Exception(Common.ReadResourceStringFromSharedLibrary("CodeStrings.UnauthorizedException"));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result StartTheSuite(UIControlledApplication app, string suiteFolder)
        {
            // The logger is configured before any argument check so that the validation failures
            // below are already written; GetLogFilePath copes with an unusable suiteFolder by
            // logging beside this assembly instead.
            this.loggingFunctionality = new LoggingFunctions(GetLogFileBaseName(), LoggingType.ToFile, false);
            this.loggingFunctionality.PrependLogEntriesWithDateTimeStamp = true;
            this.loggingFunctionality.DeleteExistingLogFileOnFirstLogEntry = false;
            this.loggingFunctionality.AppendNewlineToLogEntries = true;
            this.loggingFunctionality.OnPermissionsErrorWriteLogFileToUserTempFolder = true;
            this.loggingFunctionality.LogFileName = GetLogFilePath(suiteFolder);

            // An existing log is deleted so each start begins a fresh file, since
            // DeleteExistingLogFileOnFirstLogEntry is switched off. If the deletion fails, logging
            // moves to the temp-folder path and any old file there is removed instead.
            if (File.Exists(this.loggingFunctionality.LogFileName))
            {
                try
                {
                    File.Delete(this.loggingFunctionality.LogFileName);
                }
                catch
                {
                    // The fallback path is under the user's temp folder, which
                    // GetFallbackLogFilePath computes from suiteFolder.
                    this.loggingFunctionality.LogFileName = GetFallbackLogFilePath(suiteFolder);

                    if (File.Exists(this.loggingFunctionality.LogFileName))
                    {
                        File.Delete(this.loggingFunctionality.LogFileName);
                    }
                }
            }
            else
            {
                // No log exists yet: writing and deleting a probe file tells early whether this
                // folder is writable; any failure switches to the temp-folder path before the
                // first real entry.
                try
                {
                    File.WriteAllText(this.loggingFunctionality.LogFileName, "Initial write to check for permissions issues.");
                    File.Delete(this.loggingFunctionality.LogFileName);
                }
                catch
                {
                    this.loggingFunctionality.LogFileName = GetFallbackLogFilePath(suiteFolder);
                    if (File.Exists(this.loggingFunctionality.LogFileName))
                    {
                        File.Delete(this.loggingFunctionality.LogFileName);
                    }
                }
            }

            // First real log entry; everything logged from here lands in whichever path survived
            // the checks above.
            WriteToLog("Starting TELBEZO Revit Suite");

            // A null app is rejected only after logging is ready, so the failure is recorded
            // before the exception leaves.
            if (app == null)
            {
                WriteToLog("The supplied argument is NULL");
                throw new Exception("The supplied argument is NULL");
            }

            // A whitespace-only folder counts as missing; the message is passed as
            // ArgumentNullException's parameter name.
            if (string.IsNullOrEmpty(suiteFolder) || string.IsNullOrEmpty(suiteFolder.Trim()))
            {
                WriteToLog("Please provide a valid suiteFolder arg to the Startup constructor!");
                throw new ArgumentNullException("Please provide a valid suiteFolder arg to the Startup constructor!");
            }

            // The folder must exist because command assemblies and the common-files folder are
            // resolved inside it later.
            if (!Directory.Exists(suiteFolder))
            {
                var msg = String.Format("Please provide a valid suiteFolder arg to the Startup constructor! Argument {0} passed in does NOT exist!", suiteFolder);
                WriteToLog(msg);
                throw new DirectoryNotFoundException(msg);
            }

            // Assigned only after validation; every later path helper combines with this field.
            this.suiteFolder = suiteFolder;

            // Store the currently running Revit app so it can be used when installing the ribbon interface.
            this.currentRevitApp = app;

            // Step 1 - Get the TELBEZO Suite Settings database setup so we can check app permissions FIRST
            try
            {
                // A failure here is logged but not fatal: suiteSettingsDAL stays null and button
                // visibility is then decided without the database.
                this.suiteSettingsDAL = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL(Common.GetProductTitle(), this.suiteFolder);
            }
            catch(Exception ex)
            {
                var msg = String.Format("Failed to open database connection to TELBEZORevitSuiteSettings.SQLite due to exception: {0}", ex.Message);
                WriteToLog(msg);
            }

            WriteToLog("Checking for TELBEZO Suite Revit Product Details...");

            // Deployment data is loaded before the version check because the supported range comes
            // from it.
            this.productDeploymentData = ProductDeploymentData.LoadFromProductFolder(StringResources.StringTable.GetString(1798), suiteFolder);
            // Computed once here and reused by the icon, image and pulldown helpers.
            this.productCommonFilesFolder = TELBEZORevitProductFolderUtils.GetProductCommonFilesFolder(suiteFolder);

            WriteToLog("Checking versions...");

            // int.Parse throws FormatException if either bound or Revit's VersionNumber is not a
            // plain integer, which aborts start-up. Example: a range of 2020 to 2024 with Revit
            // 2025 fails the check below and throws.
            int maxRevitMajorSupportedVersion = int.Parse(productDeploymentData.MaxSupportedVersion);
            int minRevitMajorSupportedVersion = int.Parse(productDeploymentData.MinSupportedVersion);
            // Stored in a field because GetAssemblyFileName needs it for every command and
            // application assembly name.
            this.currentRevitMajorVersion = int.Parse(currentRevitApp.ControlledApplication.VersionNumber);

            // Both bounds are inclusive: with 2020 to 2024, versions 2020 and 2024 are accepted.
            if ((this.currentRevitMajorVersion < minRevitMajorSupportedVersion) || (this.currentRevitMajorVersion > maxRevitMajorSupportedVersion))
            {
                var message = string.Format(string.Format("This version of the tools only supports Revit v{0} to v{1}.  The suite will be shut down.  The current Revit version is {2}.",
                                          minRevitMajorSupportedVersion, maxRevitMajorSupportedVersion, this.currentRevitMajorVersion), Array.Empty<object>());
                WriteToLog(message);
                throw new Exception(message);
            }

            try
            {
                // Any exception while reading these properties is logged and rethrown, ending
                // start-up before the ribbon is touched.
                WriteToLog("SUITE NAME: " + productDeploymentData.Name);
                WriteToLog("PANEL NAME: " + productDeploymentData.PanelName);
                WriteToLog("LICENSING NAME: " + productDeploymentData.LicensingName);
                WriteToLog("HELP FILE: " + productDeploymentData.HelpFilePath);
                WriteToLog("COMMON FOLDER: " + productDeploymentData.CommonFolder);
                // Each licensing line reports one flag of the SupportedLicensingTypes enum value.
                WriteToLog("WITH FLOATING LICENSING: " + productDeploymentData.SupportedLicensingTypes.HasFlag(LicensingType.FloatingNamedUser).ToString());
                WriteToLog("WITH CONCURRENT LICENSING: " + productDeploymentData.SupportedLicensingTypes.HasFlag(LicensingType.FloatingConcurrentSeat).ToString());
                WriteToLog("WITH NAMED USER LICENSING: " + productDeploymentData.SupportedLicensingTypes.HasFlag(LicensingType.StandaloneNamedUser).ToString());
            }
            catch (Exception ex)
            {
                WriteToLog(ex.ToString());
                throw ex;
            }

            // Step 3 - now that we know that we're designed for this version of Revit, deploy the ribbon
            try
            {
                // Ribbon creation has to come first: LoadApplications starts only applications of
                // tools whose commands got buttons, using the names collected here. If
                // CreateRibbonItems throws, the catch below rethrows and no application is loaded.
                WriteToLog("Attempting to install ribbon buttons for later loading...");
                List<string> buttonsLoaded;
                CreateRibbonItems(out buttonsLoaded);
                LoadApplications(buttonsLoaded);
            }
            catch (Exception ex)
            {
                WriteToLog(ex.ToString());
                throw ex;
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Logging must not break start-up, so any exception from the logger, including a null
        /// logger before StartTheSuite has run, is swallowed.
        /// </summary>
        private void WriteToLog(string textToWriteToLog)
        {
            try
            {
                this.loggingFunctionality.AddToLog(textToWriteToLog);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShutDownTheSuite()
        {
            // Shuts down only applications kept by StartExternalApplication, in start order, and
            // does nothing if none were kept. An exception from one OnShutdown leaves the loop and
            // skips the rest.
            if (this.externalAppsLoaded != null)
            {
                foreach (IExternalApplication externalApp in this.externalAppsLoaded)
                {
                    WriteToDebugTrace("Shutting down external app...");
                    externalApp.OnShutdown(this.currentRevitApp);
                    WriteToDebugTrace("Finished shutting down external app...");
                }
            }
        }

        internal string GetLogFileBaseName()
        {
            return StringResources.StringTable.GetString(2666);
        }

        internal string GetConfigFileName()
        {
            return StringResources.StringTable.GetString(2742);
        }

        /// <summary>
        /// ReadSuiteSettings uses this value as the ribbon tab name when the settings file gives
        /// none.
        /// </summary>
        internal string GetDefaultSettingValue()
        {
            return StringResources.StringTable.GetString(1090);
        }

        internal string GetDefaultSettingsText()
        {
            return StringResources.StringTable.GetString(2818);
        }

        /// <summary>
        /// Path of the file that lists visible button names, inside the product's common-files
        /// folder; read by GetVisibleButtonNames.
        /// </summary>
        internal string GetSuiteConfigPath()
        {
            return Path.Combine(TELBEZORevitProductFolderUtils.GetProductCommonFilesFolder(this.suiteFolder), StringResources.StringTable.GetString(2888));
        }

        /// <summary>
        /// Defaults to a file next to the executing assembly and switches to the given folder only
        /// when it is non-blank and exists, so even a bad suiteFolder still yields a usable path.
        /// </summary>
        internal string GetLogFilePath(string folder)
        {
            string logFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), StringResources.StringTable.GetString(2966));
            if (!string.IsNullOrEmpty(folder) && !string.IsNullOrEmpty(folder.Trim()) && Directory.Exists(folder))
            {
                logFilePath = Path.Combine(folder, StringResources.StringTable.GetString(2966));
            }
            return logFilePath;
        }

        /// <summary>
        /// Places the log under the user's temp folder, in a subfolder named after the last part of
        /// the folder's parent path. Example: C:\Apps\Suite\Bin gives &lt;temp&gt;\Suite\&lt;log
        /// file&gt;. If the subfolder can't be created, the file goes directly into the temp
        /// folder.
        /// </summary>
        internal string GetFallbackLogFilePath(string folder)
        {
            string logFilePath = Path.Combine(Path.GetTempPath(), StringResources.StringTable.GetString(2966));
            if (!string.IsNullOrEmpty(folder) && !string.IsNullOrEmpty(folder.Trim()))
            {
                // Path.GetDirectoryName drops the last path part and Path.GetFileName then keeps
                // only the last remaining part.
                string folderName = Path.GetDirectoryName(folder);
                folderName = Path.GetFileName(folderName);
                string tempFolder = Path.Combine(Path.GetTempPath(), folderName);
                try
                {
                    if (Directory.Exists(tempFolder))
                    {
                        logFilePath = Path.Combine(tempFolder, StringResources.StringTable.GetString(2966));
                    }
                    else
                    {
                        Directory.CreateDirectory(tempFolder);
                        logFilePath = Path.Combine(tempFolder, StringResources.StringTable.GetString(2966));
                    }
                }
                catch { }
            }
            return logFilePath;
        }

        /// <summary>
        /// Decides which commands get buttons and lays them out on the product panel, returning the
        /// names of placed buttons through buttonsLoaded. Commands are filtered by visibility and
        /// by whether their assembly exists; the layout then follows the suite settings.
        /// Per-command failures are collected and thrown together only after every other button has
        /// been added.
        /// </summary>
        internal void CreateRibbonItems(out List<string> buttonsLoaded)
        {
            WriteToLog(StringResources.StringTable.GetString(3016));
            WriteToDebugTrace(StringResources.StringTable.GetString(3016));
            // Assigned first so the out list exists even on the early return when no button is
            // visible.
            buttonsLoaded = new List<string>();

            WriteToLog(StringResources.StringTable.GetString(3054));
            // Names come back upper-cased; the visibility test below relies on that.
            List<string> visibleButtonNames = GetVisibleButtonNames(GetSuiteConfigPath());
            WriteToLog(StringResources.StringTable.GetString(3130));
            foreach (string visibleButtonName in visibleButtonNames)
            {
                WriteToLog(StringResources.StringTable.GetString(3182) + visibleButtonName);
            }

            List<Exception> errors = new List<Exception>();
            // These starting values are replaced, because ReadSuiteSettings assigns all four out
            // parameters.
            bool useLargeButtons = true;
            bool groupPrimaryCommands = true;
            bool groupOtherCommands = true;
            string ribbonTabName = string.Empty;

            WriteToLog(StringResources.StringTable.GetString(3188));
            ReadSuiteSettings(out useLargeButtons, out groupPrimaryCommands, out groupOtherCommands, out ribbonTabName);
            // Small buttons switch off both pulldown groups, so every command is laid out directly
            // on the panel, stacked in twos and threes below.
            if (!useLargeButtons)
            {
                groupPrimaryCommands = false;
                groupOtherCommands = false;
            }
            WriteToLog(StringResources.StringTable.GetString(3248) + useLargeButtons.ToString());
            WriteToLog(StringResources.StringTable.GetString(3288) + groupPrimaryCommands.ToString());
            WriteToLog(StringResources.StringTable.GetString(3326) + groupOtherCommands.ToString());
            WriteToLog(StringResources.StringTable.GetString(3370) + ribbonTabName);

            // availableCommands keeps deployment order and drives every layout loop;
            // primaryCommands marks the subset that belongs to tools of UsageType.Primary.
            List<CommandData> availableCommands = new List<CommandData>();
            HashSet<CommandData> primaryCommands = new HashSet<CommandData>();
            WriteToLog(StringResources.StringTable.GetString(3394));
            foreach (ToolData tool in this.productDeploymentData.Tools)
            {
                WriteToLog(StringResources.StringTable.GetString(3484) + tool.Name);
                WriteToLog(StringResources.StringTable.GetString(3500));
                foreach (CommandData command in tool.Commands)
                {
                    WriteToLog(StringResources.StringTable.GetString(3544) + command.Name);
                    WriteToLog(StringResources.StringTable.GetString(3578));
                    // Visibility matches against the trimmed, upper-cased command name, short name
                    // or tool name, because visibleButtonNames holds upper-case entries. Listing a
                    // tool's name therefore makes all its commands visible.
                    if (visibleButtonNames.Contains(command.Name.Trim().ToUpperInvariant()) ||
                        visibleButtonNames.Contains(command.ShortName.Trim().ToUpperInvariant()) ||
                        visibleButtonNames.Contains(tool.Name.Trim().ToUpperInvariant()))
                    {
                        WriteToLog(command.Name + StringResources.StringTable.GetString(3670));
                        WriteToLog(StringResources.StringTable.GetString(3706) + command.Name);
                        string assemblyFileName = GetAssemblyFileName(command);
                        WriteToLog(StringResources.StringTable.GetString(3780) + assemblyFileName);
                        // A visible command becomes available only if its version-specific
                        // assembly exists directly in the suite folder; otherwise it is logged and
                        // left off the ribbon.
                        string assemblyPath = Path.Combine(this.suiteFolder, assemblyFileName);
                        if (File.Exists(assemblyPath))
                        {
                            WriteToLog(StringResources.StringTable.GetString(3840) + assemblyFileName);
                            availableCommands.Add(command);
                            // Primary status is taken from the tool, so every command of a primary
                            // tool counts as primary.
                            if (tool.UsageType == UsageType.Primary)
                            {
                                primaryCommands.Add(command);
                            }
                        }
                        else
                        {
                            WriteToLog(string.Format(StringResources.StringTable.GetString(3884), command.Name, assemblyPath));
                        }
                    }
                    else
                    {
                        WriteToLog(StringResources.StringTable.GetString(4060) + command.Name);
                    }
                }
            }

            // Checked after the loop so each command's status is still logged. With no visible
            // names, no tab, panel or button is created and buttonsLoaded stays empty, so
            // LoadApplications starts no application.
            if (visibleButtonNames.Count == 0)
            {
                WriteToLog(StringResources.StringTable.GetString(4132));
                return;
            }

            WriteToLog(StringResources.StringTable.GetString(4188) + ribbonTabName);
            // A blank tab name creates nothing and panels then go on Revit's Add-Ins tab; any
            // error from creating the tab is ignored.
            CreateRibbonTab(ribbonTabName);

            RibbonPanel panel = null;
            string panelName = StringResources.StringTable.GetString(1118);
            bool panelExisted = false;
            string supportFolderSuffix = StringResources.StringTable.GetString(4242);
            // Roaming application-data folder used for the support assembly and the fallback
            // pulldown images.
            string appDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringResources.StringTable.GetString(4254));

            WriteToLog(StringResources.StringTable.GetString(4320));
            // Makes sure the per-user support settings exist before their visibility flag is read.
            TELBEZOSupport.CreateDefaultAppSettingsFileIfNeeded();
            // The support panel is looked up or created only when the support button is meant to
            // be visible.
            if (TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible)
            {
                WriteToLog(StringResources.StringTable.GetString(4422) + panelName + StringResources.StringTable.GetString(4652) + ribbonTabName);
                panel = GetOrCreateRibbonPanel(panelName, ribbonTabName, out panelExisted);
                if (panelExisted)
                {
                    WriteToLog(StringResources.StringTable.GetString(4688));
                }
                else
                {
                    WriteToLog(StringResources.StringTable.GetString(4758));
                }
            }

            if (TELBEZOSupportSettings.Default.TELBEZOSupportButtonVisible)
            {
                WriteToLog(StringResources.StringTable.GetString(4874));
                // The support button is added only to a panel this call created; a panel that
                // already existed is left as found.
                if (!panelExisted)
                {
                    WriteToLog(StringResources.StringTable.GetString(4968));
                    string supportButtonName = StringResources.StringTable.GetString(5042);
                    // The support assembly path is built under the roaming application-data folder
                    // from string-table parts joined with supportFolderSuffix.
                    string supportAssemblyPath = Path.Combine(Path.Combine(appDataFolder, StringResources.StringTable.GetString(4306) + supportFolderSuffix), StringResources.StringTable.GetString(5076) + supportFolderSuffix + StringResources.StringTable.GetString(5116));
                    string supportButtonText = supportButtonName;
                    string supportClassName = StringResources.StringTable.GetString(5128);
                    WriteToLog(StringResources.StringTable.GetString(5184) + supportButtonName);
                    WriteToLog(StringResources.StringTable.GetString(5246) + supportButtonText);
                    WriteToLog(StringResources.StringTable.GetString(5308) + supportAssemblyPath);
                    WriteToLog(StringResources.StringTable.GetString(5386) + supportClassName);
                    // AddItem's result is cast with as, so a non-PushButton result gives null.
                    PushButton supportButton = panel.AddItem(new PushButtonData(supportButtonName, supportButtonText, supportAssemblyPath, supportClassName)) as PushButton;
                    supportButton.LargeImage = TELBEZOSupport.GetContactSupport32x32Icon();
                    supportButton.Image = TELBEZOSupport.GetContactSupport16x16Icon();
                    supportButton.ToolTip = StringResources.StringTable.GetString(5444);
                    WriteToLog(StringResources.StringTable.GetString(5662));
                }
            }

            // The product panel is looked up or created separately from the support panel; a blank
            // PanelName falls back to a fixed string-table name.
            panel = null;
            panelName = this.productDeploymentData.PanelName;
            if (string.IsNullOrEmpty(panelName) || string.IsNullOrEmpty(panelName.Trim()))
            {
                panelName = StringResources.StringTable.GetString(5746);
            }
            WriteToLog(StringResources.StringTable.GetString(5768) + panelName + StringResources.StringTable.GetString(5868) + ribbonTabName);
            panel = GetOrCreateRibbonPanel(panelName, ribbonTabName, out panelExisted);
            // Unlike the support panel, a missing product panel is fatal because every following
            // step adds items to it.
            if (panel == null)
            {
                throw new Exception(string.Format(StringResources.StringTable.GetString(5902), panelName));
            }
            if (panelExisted)
            {
                WriteToLog(StringResources.StringTable.GetString(6000) + panelName);
            }
            else
            {
                WriteToLog(StringResources.StringTable.GetString(6072) + panelName);
            }

            int buttonsAdded = 0;
            // otherCount is derived by subtraction, which holds because primaryCommands is filled
            // only from commands added to availableCommands: 5 available with 2 primary gives 3
            // other.
            int primaryCount = primaryCommands.Count;
            int otherCount = availableCommands.Count - primaryCount;

            WriteToLog(StringResources.StringTable.GetString(6202) + primaryCommands.Count.ToString());
            WriteToLog(StringResources.StringTable.GetString(6272) + (availableCommands.Count - primaryCount).ToString());
            WriteToLog(StringResources.StringTable.GetString(3248) + useLargeButtons.ToString());
            WriteToLog(StringResources.StringTable.GetString(6348) + availableCommands.Count.ToString());

            // Grouped primary commands: a single one goes straight on the panel as a push button,
            // two or more share one pulldown created before the loop.
            if (groupPrimaryCommands && primaryCount > 0)
            {
                WriteToLog(StringResources.StringTable.GetString(6396));
                PulldownButton primaryPulldown = null;
                if (primaryCount == 1)
                {
                    WriteToLog(StringResources.StringTable.GetString(6532));
                }
                else
                {
                    WriteToLog(StringResources.StringTable.GetString(6696));
                    // The pulldown caption is two string-table parts split over two lines.
                    PulldownButtonData pulldownData = new PulldownButtonData(StringResources.StringTable.GetString(6856), StringResources.StringTable.GetString(6880) + Environment.NewLine + StringResources.StringTable.GetString(6892));
                    primaryPulldown = panel.AddItem(pulldownData) as PulldownButton;
                    SetPulldownButtonImage(primaryPulldown, true, true);
                }

                foreach (CommandData command in availableCommands)
                {
                    try
                    {
                        WriteToLog(StringResources.StringTable.GetString(6906) + command.Name);
                        PushButton button = null;
                        // The loop walks all available commands but acts only on primary ones,
                        // which keeps deployment order inside the pulldown.
                        if (!primaryCommands.Contains(command))
                        {
                            continue;
                        }

                        if (primaryCount > 1)
                        {
                            WriteToLog(StringResources.StringTable.GetString(6970));
                            button = AddPushButtonToPulldown(command, primaryPulldown, useLargeButtons, this.suiteFolder);
                        }
                        else
                        {
                            WriteToLog(StringResources.StringTable.GetString(7040));
                            button = AddPushButton(command, panel, this.suiteFolder);
                        }

                        // A null button is turned into an exception so it is reported through the
                        // same error list as other failures.
                        if (button == null)
                        {
                            throw new Exception(string.Format(StringResources.StringTable.GetString(7122), command.Name, panel.Name));
                        }
                        // Only successfully placed names are recorded; LoadApplications uses them
                        // to decide which tools start their applications.
                        buttonsLoaded.Add(command.Name);
                        buttonsAdded++;
                    }
                    catch (Exception ex)
                    {
                        // Failures are wrapped with command name, assembly, panel and message and
                        // collected, so one bad command does not stop the remaining buttons.
                        Exception error = new Exception(string.Format(StringResources.StringTable.GetString(7248), command.Name, GetAssemblyFileName(command), panel.Name, ex.Message), ex);
                        errors.Add(error);
                    }
                }
            }

            // ungroupedCount is the number of commands placed directly on the panel: primary ones
            // when they are not grouped plus others when they are not grouped. Example: primary
            // grouping on, other grouping off, 2 primary and 3 other gives 3.
            int ungroupedCount = 0;
            if (!groupPrimaryCommands && primaryCount > 0)
            {
                ungroupedCount += primaryCount;
            }
            if (!groupOtherCommands && otherCount > 0)
            {
                ungroupedCount += otherCount;
            }
            WriteToLog(StringResources.StringTable.GetString(7412) + ungroupedCount.ToString());

            if (ungroupedCount > 0)
            {
                // Large buttons, or a single ungrouped command, are added as one push button each,
                // in deployment order, taking only the commands whose group is switched off.
                if (useLargeButtons || ungroupedCount == 1)
                {
                    WriteToLog(StringResources.StringTable.GetString(7500));
                    foreach (CommandData command in availableCommands)
                    {
                        if ((!groupPrimaryCommands && primaryCommands.Contains(command)) || (!groupOtherCommands && !primaryCommands.Contains(command)))
                        {
                            try
                            {
                                WriteToLog(StringResources.StringTable.GetString(7648) + command.Name);
                                if (AddPushButton(command, panel, this.suiteFolder) == null)
                                {
                                    throw new Exception(string.Format(StringResources.StringTable.GetString(7122), command.Name, panel.Name));
                                }
                                buttonsLoaded.Add(command.Name);
                                buttonsAdded++;
                            }
                            catch (Exception ex)
                            {
                                Exception error = new Exception(string.Format(StringResources.StringTable.GetString(7248), command.Name, GetAssemblyFileName(command), panel.Name, ex.Message), ex);
                                errors.Add(error);
                            }
                        }
                    }
                }
                else
                {
                    WriteToLog(StringResources.StringTable.GetString(7728));
                    // Small buttons are stacked in threes with a rounded-up division: 7 commands
                    // give 7/3 = 2 remainder 1, so 3 stacks. This branch runs only with small
                    // buttons, which switch off both groups, so buttonsAdded is still 0 here,
                    // every available command is ungrouped, and buttonsAdded then serves as the
                    // index of the next command.
                    int stackCount = ungroupedCount / 3;
                    if (ungroupedCount % 3 > 0)
                    {
                        stackCount++;
                    }
                    WriteToLog(StringResources.StringTable.GetString(7772) + stackCount.ToString());

                    // A remainder of 1 can't form a stack of its own, so the last two stacks hold
                    // two each: 7 becomes 3+2+2 and 4 becomes 2+2.
                    bool endsWithTwoStacksOfTwo = false;
                    if (ungroupedCount % 3 == 1)
                    {
                        endsWithTwoStacksOfTwo = true;
                    }

                    for (int stackIndex = 1; stackIndex <= stackCount; stackIndex++)
                    {
                        int stackSize = 3;
                        // stackIndex >= stackCount - 1 marks the last two stacks; with stackCount
                        // 3, indexes 2 and 3 get size 2.
                        if (endsWithTwoStacksOfTwo && stackIndex >= stackCount - 1)
                        {
                            stackSize = 2;
                        }
                        // A remainder of 2 is handled when exactly two commands are left: 5
                        // becomes 3 then 2, and 2 becomes a single stack of 2.
                        if (ungroupedCount - buttonsAdded == 2)
                        {
                            stackSize = 2;
                        }

                        List<string> stackedNames = new List<string>();
                        switch (stackSize)
                        {
                            case 2:
                                WriteToLog(StringResources.StringTable.GetString(7814) + availableCommands[buttonsAdded].Name + StringResources.StringTable.GetString(7854) + availableCommands[buttonsAdded + 1].Name);
                                stackedNames = AddStackedButtons(panel, this.suiteFolder, availableCommands[buttonsAdded], availableCommands[buttonsAdded + 1]);
                                // Separators go only between stacks, never after the last one.
                                if (stackIndex < stackCount)
                                {
                                    panel.AddSeparator();
                                }
                                break;
                            case 3:
                                WriteToLog(StringResources.StringTable.GetString(7868) + availableCommands[buttonsAdded].Name + StringResources.StringTable.GetString(7854) + availableCommands[buttonsAdded + 1].Name + StringResources.StringTable.GetString(7854) + availableCommands[buttonsAdded + 2].Name);
                                stackedNames = AddStackedButtons(panel, this.suiteFolder, availableCommands[buttonsAdded], availableCommands[buttonsAdded + 1], availableCommands[buttonsAdded + 2]);
                                if (stackIndex < stackCount)
                                {
                                    panel.AddSeparator();
                                }
                                break;
                        }
                        // Advances by the number of items Revit actually stacked, since
                        // AddStackedButtons returns one name per created item.
                        buttonsLoaded.AddRange(stackedNames);
                        buttonsAdded += stackedNames.Count;
                    }
                }
            }

            // Other commands mirror the primary grouping: one goes straight on the panel, two or
            // more share one pulldown with its own image.
            if (groupOtherCommands && otherCount > 0)
            {
                WriteToLog(StringResources.StringTable.GetString(7908));
                PulldownButton otherPulldown = null;
                if (otherCount == 1)
                {
                    WriteToLog(StringResources.StringTable.GetString(8054));
                }
                else
                {
                    WriteToLog(StringResources.StringTable.GetString(8258));
                    PulldownButtonData pulldownData = new PulldownButtonData(StringResources.StringTable.GetString(8418), StringResources.StringTable.GetString(8448) + Environment.NewLine + StringResources.StringTable.GetString(6892));
                    otherPulldown = panel.AddItem(pulldownData) as PulldownButton;
                    SetPulldownButtonImage(otherPulldown, true, false);
                }

                foreach (CommandData command in availableCommands)
                {
                    try
                    {
                        PushButton button = null;
                        // Skipping primary commands leaves only the rest for this group.
                        if (primaryCommands.Contains(command))
                        {
                            continue;
                        }

                        if (otherCount > 1)
                        {
                            WriteToLog(StringResources.StringTable.GetString(8466) + command.Name);
                            button = AddPushButtonToPulldown(command, otherPulldown, useLargeButtons, this.suiteFolder);
                        }
                        else
                        {
                            WriteToLog(StringResources.StringTable.GetString(8528) + command.Name);
                            button = AddPushButton(command, panel, this.suiteFolder);
                        }

                        if (button == null)
                        {
                            throw new Exception(string.Format(StringResources.StringTable.GetString(7122), command.Name, panel.Name));
                        }
                        buttonsLoaded.Add(command.Name);
                        buttonsAdded++;
                    }
                    catch (Exception ex)
                    {
                        Exception error = new Exception(string.Format(StringResources.StringTable.GetString(7248), command.Name, GetAssemblyFileName(command), panel.Name, ex.Message), ex);
                        errors.Add(error);
                    }
                }
            }

            // Raised only after every layout step has run, so the buttons that succeeded stay on
            // the ribbon; StartTheSuite logs and rethrows this, so LoadApplications is not
            // reached.
            if (errors.Count > 0)
            {
                StringBuilder errorText = new StringBuilder();
                errorText.AppendLine(StringResources.StringTable.GetString(8604));
                errorText.AppendLine();
                foreach (Exception error in errors)
                {
                    errorText.AppendLine(error.ToString());
                }
                WriteToLog(errorText.ToString());
                throw new Exception(errorText.ToString());
            }

            WriteToLog(StringResources.StringTable.GetString(8668));
        }

        /// <summary>
        /// Returns upper-case names of the buttons to show. The settings database picks the source:
        /// with neither manual changes nor directory control allowed, no source is used; with both,
        /// the config file; with directory control alone, per-user rules from the database. With
        /// manual changes alone, or with no database, the config file stays the default.
        /// </summary>
        private List<string> GetVisibleButtonNames(string configFilePath)
        {
            WriteToLog(StringResources.StringTable.GetString(8702));
            List<string> visibleButtonNames = new List<string>();
            bool useConfigFile = true;
            bool useActiveDirectory = false;

            if (this.suiteSettingsDAL != null)
            {
                WriteToLog(StringResources.StringTable.GetString(8770));
                if (!this.suiteSettingsDAL.AllowManualRibbonButtonVisibilityChanging() && !this.suiteSettingsDAL.UseActiveDirectoryForRibbonButtonVisiblity())
                {
                    useConfigFile = false;
                    useActiveDirectory = false;
                }
                else if (this.suiteSettingsDAL.AllowManualRibbonButtonVisibilityChanging() && this.suiteSettingsDAL.UseActiveDirectoryForRibbonButtonVisiblity())
                {
                    useConfigFile = true;
                    useActiveDirectory = false;
                }
                else if (!this.suiteSettingsDAL.AllowManualRibbonButtonVisibilityChanging() && this.suiteSettingsDAL.UseActiveDirectoryForRibbonButtonVisiblity())
                {
                    useConfigFile = false;
                    useActiveDirectory = true;
                }
            }
            else
            {
                WriteToLog(StringResources.StringTable.GetString(8840));
            }

            // Each non-blank line not starting with the string-table prefix checked below is one
            // visible name, trimmed and upper-cased. A successful read returns at once; a missing
            // or unreadable file falls through to the end of the method.
            if (useConfigFile)
            {
                WriteToLog(StringResources.StringTable.GetString(8918));
                if (!File.Exists(configFilePath))
                {
                    WriteToLog(StringResources.StringTable.GetString(9000) + configFilePath + StringResources.StringTable.GetString(9064));
                }
                else
                {
                    WriteToLog(StringResources.StringTable.GetString(9098));
                    try
                    {
                        foreach (string line in File.ReadAllLines(configFilePath))
                        {
                            string buttonName = line.Trim().ToUpperInvariant();
                            if (!buttonName.StartsWith(StringResources.StringTable.GetString(9190)) && buttonName.Trim().Length > 0)
                            {
                                string message = string.Format(StringResources.StringTable.GetString(9196), buttonName);
                                WriteToLog(message);
                                visibleButtonNames.Add(buttonName.ToUpperInvariant());
                            }
                        }
                        return visibleButtonNames;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Stays empty unless the database lookup below fills it.
            List<string> allButtonNames = new List<string>();
            if (useActiveDirectory)
            {
                try
                {
                    WriteToLog(StringResources.StringTable.GetString(9244));
                    // Both lists are read only to be logged and checked; the permission test
                    // decides what is returned.
                    List<string> controlledButtonNames = this.suiteSettingsDAL.GetActiveDirectoryControlledButtonNames(this.suiteFolder);
                    allButtonNames = this.suiteSettingsDAL.GetAllButtonNames(this.suiteFolder);

                    WriteToLog(Environment.NewLine + StringResources.StringTable.GetString(9350));
                    foreach (string buttonName in allButtonNames)
                    {
                        WriteToLog(buttonName);
                    }
                    WriteToLog(Environment.NewLine);

                    WriteToLog(Environment.NewLine + StringResources.StringTable.GetString(9388));
                    foreach (string buttonName in controlledButtonNames)
                    {
                        WriteToLog(buttonName);
                    }
                    WriteToLog(Environment.NewLine);

                    foreach (string buttonName in allButtonNames)
                    {
                        // Each known button name is checked against the current user's permission
                        // in the database; only allowed ones are returned.
                        if (this.suiteSettingsDAL.CurrentUserIsAllowedToUseRibbonButton(buttonName))
                        {
                            visibleButtonNames.Add(buttonName.ToUpperInvariant());
                            string message = string.Format(StringResources.StringTable.GetString(9196), buttonName);
                            WriteToLog(message);
                        }
                        else
                        {
                            string message = string.Format(StringResources.StringTable.GetString(9496), buttonName);
                            WriteToLog(message);
                        }
                    }
                    return visibleButtonNames;
                }
                catch (Exception ex)
                {
                    // If the error comes after allButtonNames was read, the loop below adds every
                    // name unfiltered; if it comes earlier, the list stays empty.
                    WriteToLog(StringResources.StringTable.GetString(9552) + ex.Message);
                }
            }

            // Reached when neither source returned a list. It shows every name in allButtonNames,
            // which is empty unless the database lookup got that far, so a missing config file
            // ends with an empty list and no ribbon buttons.
            WriteToLog(StringResources.StringTable.GetString(9674));
            foreach (string buttonName in allButtonNames)
            {
                visibleButtonNames.Add(buttonName.ToUpperInvariant());
                string message = string.Format(StringResources.StringTable.GetString(9196), buttonName);
                WriteToLog(message);
            }
            return visibleButtonNames;
        }

        /// <summary>
        /// A blank tab name means panels go on the Add-Ins tab, so no tab is created; errors from
        /// Revit are ignored.
        /// </summary>
        private void CreateRibbonTab(string tabName)
        {
            if (string.IsNullOrEmpty(tabName) || string.IsNullOrEmpty(tabName.Trim()))
            {
                return;
            }
            try
            {
                this.currentRevitApp.CreateRibbonTab(tabName);
            }
            catch { }
        }

        /// <summary>
        /// Looks for a panel with exactly this name on the tab, or on Add-Ins when the tab name is
        /// blank, and creates it if absent. panelExisted tells which happened. Returns null when
        /// creation fails, with the reason logged.
        /// </summary>
        private RibbonPanel GetOrCreateRibbonPanel(string panelName, string tabName, out bool panelExisted)
        {
            panelExisted = true;
            if (string.IsNullOrEmpty(panelName) || string.IsNullOrEmpty(panelName.Trim()))
            {
                throw new ArgumentNullException(StringResources.StringTable.GetString(9712));
            }

            RibbonPanel panel = null;
            List<RibbonPanel> existingPanels = null;
            string message = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(tabName) || string.IsNullOrEmpty(tabName.Trim()))
                {
                    existingPanels = this.currentRevitApp.GetRibbonPanels(Tab.AddIns);
                }
                else
                {
                    existingPanels = this.currentRevitApp.GetRibbonPanels(tabName);
                }
            }
            catch { }

            if (existingPanels != null)
            {
                foreach (RibbonPanel existingPanel in existingPanels)
                {
                    if (existingPanel.Name == panelName)
                    {
                        panel = existingPanel;
                        message = string.Format(StringResources.StringTable.GetString(9746), panelName);
                        break;
                    }
                }
            }

            if (panel == null)
            {
                panelExisted = false;
                try
                {
                    if (string.IsNullOrWhiteSpace(tabName))
                    {
                        panel = this.currentRevitApp.CreateRibbonPanel(Tab.AddIns, panelName);
                        message = string.Format(StringResources.StringTable.GetString(9818), panelName);
                    }
                    else
                    {
                        panel = this.currentRevitApp.CreateRibbonPanel(tabName, panelName);
                        message = string.Format(StringResources.StringTable.GetString(9914), panelName, tabName);
                    }
                }
                catch (Exception ex)
                {
                    message = string.Format(StringResources.StringTable.GetString(10004), panelName, tabName, ex.Message);
                }
            }

            // Exactly one outcome message is logged, for found, created or failed.
            if (!string.IsNullOrWhiteSpace(message))
            {
                WriteToLog(message);
            }
            return panel;
        }

        /// <summary>
        /// Picks a product-specific image from the common-files folder by group and size, falling
        /// back to a shared image under roaming application data; both groups share the same
        /// fallback for a given size. Sets only LargeImage or only Image, and nothing if neither
        /// file exists.
        /// </summary>
        private void SetPulldownButtonImage(PulldownButton pulldownButton, bool largeImage, bool primaryGroup)
        {
            string imagePath = string.Empty;
            string appDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringResources.StringTable.GetString(4254));
            if (primaryGroup)
            {
                if (largeImage)
                {
                    imagePath = Path.Combine(this.productCommonFilesFolder, StringResources.StringTable.GetString(10160));
                    if (!File.Exists(imagePath))
                    {
                        imagePath = Path.Combine(appDataFolder, StringResources.StringTable.GetString(10200));
                    }
                }
                else
                {
                    imagePath = Path.Combine(this.productCommonFilesFolder, StringResources.StringTable.GetString(10236));
                    if (!File.Exists(imagePath))
                    {
                        imagePath = Path.Combine(appDataFolder, StringResources.StringTable.GetString(10276));
                    }
                }
            }
            else if (largeImage)
            {
                imagePath = Path.Combine(this.productCommonFilesFolder, StringResources.StringTable.GetString(10312));
                if (!File.Exists(imagePath))
                {
                    imagePath = Path.Combine(appDataFolder, StringResources.StringTable.GetString(10200));
                }
            }
            else
            {
                imagePath = Path.Combine(this.productCommonFilesFolder, StringResources.StringTable.GetString(10358));
                if (!File.Exists(imagePath))
                {
                    imagePath = Path.Combine(appDataFolder, StringResources.StringTable.GetString(10276));
                }
            }

            if (File.Exists(imagePath))
            {
                if (largeImage)
                {
                    pulldownButton.LargeImage = new BitmapImage(new Uri(imagePath, UriKind.Absolute));
                    return;
                }
                pulldownButton.Image = new BitmapImage(new Uri(imagePath, UriKind.Absolute));
            }
        }

        /// <summary>
        /// Builds button data for stacked items. Internal name and caption come from the command
        /// name with a string-table token replaced; a non-blank ShortName becomes the caption. Only
        /// the small icon is set, and the help path is resolved from the product's main
        /// installation folder rather than the common folder the other button helpers use.
        /// </summary>
        private PushButtonData CreatePushButtonData(CommandData command, string assemblyFolder)
        {
            string buttonName = command.Name.Replace(StringResources.StringTable.GetString(10404), StringResources.StringTable.GetString(10412));
            string buttonText = buttonName;
            try
            {
                if (!string.IsNullOrWhiteSpace(command.ShortName))
                {
                    buttonText = command.ShortName;
                }
            }
            catch { }

            string assemblyPath = Path.Combine(assemblyFolder, GetAssemblyFileName(command));
            PushButtonData buttonData = new PushButtonData(buttonName, buttonText, assemblyPath, command.ClassName);
            if (!string.IsNullOrWhiteSpace(command.ToolTipText))
            {
                buttonData.ToolTip = command.ToolTipText;
            }
            if (!string.IsNullOrWhiteSpace(command.SmallIconFileName))
            {
                string iconPath = Path.Combine(this.productCommonFilesFolder, command.SmallIconFileName);
                buttonData.Image = new BitmapImage(new Uri(iconPath, UriKind.Absolute));
            }
            // Help is attached only when a help path is configured and the resolved file exists.
            if (!string.IsNullOrEmpty(this.productDeploymentData.HelpFilePath))
            {
                string helpFilePath = Path.Combine(TELBEZORevitProductFolderUtils.GetProductMainInstallationFolder(assemblyFolder), this.productDeploymentData.HelpFilePath.Trim());
                if (File.Exists(helpFilePath))
                {
                    ContextualHelp help = new ContextualHelp(ContextualHelpType.ChmFile, helpFilePath);
                    buttonData.SetContextualHelp(help);
                }
            }
            return buttonData;
        }

        /// <summary>
        /// Adds one button straight to the panel; the token in the command name becomes a line
        /// break, so the caption spans two lines. Tooltip, both icons, availability class and CHM
        /// help are applied when given, and the button is returned for the caller's null check.
        /// </summary>
        private PushButton AddPushButton(CommandData command, RibbonPanel panel, string assemblyFolder)
        {
            if (command == null)
            {
                throw new ArgumentNullException(StringResources.StringTable.GetString(10418));
            }
            if (panel == null)
            {
                throw new ArgumentNullException(StringResources.StringTable.GetString(10442));
            }

            PushButton button = null;
            string buttonName = command.Name.Replace(StringResources.StringTable.GetString(10404), Environment.NewLine);
            string assemblyPath = Path.Combine(assemblyFolder, GetAssemblyFileName(command));
            string buttonText = buttonName;
            WriteToLog(StringResources.StringTable.GetString(5184) + buttonName);
            WriteToLog(StringResources.StringTable.GetString(5246) + buttonText);
            WriteToLog(StringResources.StringTable.GetString(5308) + assemblyPath);
            WriteToLog(StringResources.StringTable.GetString(5386) + command.ClassName);
            // AddItem returns a RibbonItem; the as-cast yields null if the item is not a
            // PushButton.
            button = panel.AddItem(new PushButtonData(buttonName, buttonText, assemblyPath, command.ClassName)) as PushButton;
            SetAvailabilityClass(button, command);
            if (!string.IsNullOrWhiteSpace(command.ToolTipText))
            {
                button.ToolTip = command.ToolTipText;
            }
            if (!string.IsNullOrWhiteSpace(command.LargeIconFileName))
            {
                string largeIconPath = Path.Combine(this.productCommonFilesFolder, command.LargeIconFileName);
                button.LargeImage = new BitmapImage(new Uri(largeIconPath, UriKind.Absolute));
            }
            if (!string.IsNullOrWhiteSpace(command.SmallIconFileName))
            {
                string smallIconPath = Path.Combine(this.productCommonFilesFolder, command.SmallIconFileName);
                button.Image = new BitmapImage(new Uri(smallIconPath, UriKind.Absolute));
            }
            if (!string.IsNullOrWhiteSpace(this.productDeploymentData.HelpFilePath))
            {
                // Help is attached only when the file exists in the product's full common folder;
                // otherwise the button has no contextual help.
                string helpFilePath = Path.Combine(this.productDeploymentData.GetFullCommonFolderPath(), this.productDeploymentData.HelpFilePath.Trim());
                if (File.Exists(helpFilePath))
                {
                    ContextualHelp help = new ContextualHelp(ContextualHelpType.ChmFile, helpFilePath);
                    button.SetContextualHelp(help);
                }
            }
            string message = string.Format(StringResources.StringTable.GetString(10468), buttonName);
            WriteToLog(message);
            return button;
        }

        /// <summary>
        /// Puts two or three commands in one vertical stack and returns their names in order. Any
        /// other count adds nothing and returns an empty list. Each created item is matched to its
        /// command by index to set its availability class.
        /// </summary>
        private List<string> AddStackedButtons(RibbonPanel panel, string assemblyFolder, params CommandData[] commands)
        {
            List<string> addedNames = new List<string>();
            List<PushButtonData> buttonDataItems = new List<PushButtonData>();
            foreach (CommandData command in commands)
            {
                PushButtonData buttonData = CreatePushButtonData(command, this.suiteFolder);
                buttonDataItems.Add(buttonData);
            }

            IList<RibbonItem> stackedItems = new List<RibbonItem>();
            if (commands.Length == 2)
            {
                stackedItems = panel.AddStackedItems(buttonDataItems[0], buttonDataItems[1]);
            }
            else if (commands.Length == 3)
            {
                stackedItems = panel.AddStackedItems(buttonDataItems[0], buttonDataItems[1], buttonDataItems[2]);
            }

            for (int index = 0; index < stackedItems.Count; index++)
            {
                PushButton button = stackedItems[index] as PushButton;
                if (button != null)
                {
                    SetAvailabilityClass(button, commands[index]);
                }
                addedNames.Add(commands[index].Name);
            }
            return addedNames;
        }

        /// <summary>
        /// Leaves Revit's default availability when the command names no availability class.
        /// </summary>
        private static void SetAvailabilityClass(PushButton button, CommandData command)
        {
            if (!string.IsNullOrWhiteSpace(command.AvailabilityClassName))
            {
                button.AvailabilityClassName = command.AvailabilityClassName;
            }
        }

        /// <summary>
        /// Works like AddPushButton but adds to a pulldown, uses the name-token replacement of
        /// CreatePushButtonData, and sets only the large icon.
        /// </summary>
        private PushButton AddPushButtonToPulldown(CommandData command, PulldownButton pulldownButton, bool useLargeButtons, string assemblyFolder)
        {
            if (command == null)
            {
                throw new ArgumentNullException(StringResources.StringTable.GetString(10418));
            }
            if (pulldownButton == null)
            {
                throw new ArgumentNullException(StringResources.StringTable.GetString(10582));
            }

            PushButton button = null;
            string buttonName = command.Name.Replace(StringResources.StringTable.GetString(10404), StringResources.StringTable.GetString(10412));
            string assemblyPath = Path.Combine(assemblyFolder, GetAssemblyFileName(command));
            string buttonText = buttonName;
            WriteToLog(StringResources.StringTable.GetString(10622) + buttonName);
            WriteToLog(StringResources.StringTable.GetString(10702) + buttonText);
            WriteToLog(StringResources.StringTable.GetString(10782) + assemblyPath);
            WriteToLog(StringResources.StringTable.GetString(10878) + command.ClassName);
            button = pulldownButton.AddPushButton(new PushButtonData(buttonName, buttonText, assemblyPath, command.ClassName));
            SetAvailabilityClass(button, command);
            if (!string.IsNullOrWhiteSpace(command.ToolTipText))
            {
                button.ToolTip = command.ToolTipText;
            }
            if (!string.IsNullOrWhiteSpace(command.LargeIconFileName))
            {
                string largeIconPath = Path.Combine(this.productCommonFilesFolder, command.LargeIconFileName);
                button.LargeImage = new BitmapImage(new Uri(largeIconPath, UriKind.Absolute));
            }
            if (!string.IsNullOrWhiteSpace(this.productDeploymentData.HelpFilePath))
            {
                string helpFilePath = Path.Combine(this.productDeploymentData.GetFullCommonFolderPath(), this.productDeploymentData.HelpFilePath.Trim());
                if (File.Exists(helpFilePath))
                {
                    ContextualHelp help = new ContextualHelp(ContextualHelpType.ChmFile, helpFilePath);
                    button.SetContextualHelp(help);
                }
            }
            string message = string.Format(StringResources.StringTable.GetString(10954), buttonName);
            WriteToLog(message);
            return button;
        }

        /// <summary>
        /// A tool with applications starts them only if at least one of its commands got a button,
        /// compared by exact name; a tool whose commands were all hidden keeps its applications
        /// stopped. Assemblies come from the suite folder with the version token replaced, and each
        /// started application is kept for shutdown.
        /// </summary>
        internal void LoadApplications(List<string> loadedButtonNames)
        {
            WriteToLog(StringResources.StringTable.GetString(11006));
            foreach (ToolData tool in this.productDeploymentData.Tools)
            {
                bool loadToolApplications = true;
                // Null or empty Applications leave the flag true, but the check below then starts
                // nothing for that tool.
                if ((tool.Applications?.Count ?? 0) > 0)
                {
                    loadToolApplications = false;
                    foreach (CommandData command in tool.Commands)
                    {
                        if (loadedButtonNames.Contains(command.Name))
                        {
                            loadToolApplications = true;
                            break;
                        }
                    }
                }

                if (loadToolApplications && tool.Applications != null)
                {
                    foreach (ApplicationData application in tool.Applications)
                    {
                        string assemblyPath = Path.Combine(this.suiteFolder, GetAssemblyFileName(application));
                        WriteToLog(StringResources.StringTable.GetString(11072) + application.Name);
                        StartExternalApplication(assemblyPath, application.ClassName, true);
                    }
                }
            }
            WriteToLog(StringResources.StringTable.GetString(11134));
        }

        /// <summary>
        /// Loads the assembly from its path and creates className through its parameterless
        /// constructor; the cast throws if the type does not implement IExternalApplication. The
        /// application is recorded only after OnStartup returns, so one whose startup throws is not
        /// shut down later. Exceptions reach the caller.
        /// </summary>
        private void StartExternalApplication(string assemblyPath, string className, bool keepForShutdown)
        {
            WriteToLog(StringResources.StringTable.GetString(11196));
            string message = StringResources.StringTable.GetString(11244) + className + StringResources.StringTable.GetString(11346) + Path.GetFileName(assemblyPath);
            WriteToLog(message);
            WriteToDebugTrace(StringResources.StringTable.GetString(11362) + assemblyPath);
            WriteToDebugTrace(StringResources.StringTable.GetString(11416) + className);
            IExternalApplication externalApp = (IExternalApplication)Activator.CreateInstanceFrom(assemblyPath, className).Unwrap();

            message = StringResources.StringTable.GetString(11486) + className;
            WriteToDebugTrace(message);
            WriteToLog(message);
            // The list is created on the first kept application.
            if (keepForShutdown && this.externalAppsLoaded == null)
            {
                this.externalAppsLoaded = new List<IExternalApplication>();
            }

            message = StringResources.StringTable.GetString(11520) + className;
            WriteToDebugTrace(message);
            WriteToLog(message);
            externalApp.OnStartup(this.currentRevitApp);

            message = StringResources.StringTable.GetString(11620);
            WriteToDebugTrace(message);
            WriteToLog(message);
            if (keepForShutdown)
            {
                this.externalAppsLoaded.Add(externalApp);
            }
            WriteToLog(StringResources.StringTable.GetString(11668));
            WriteToLog(StringResources.StringTable.GetString(11738));
        }

        private void WriteToDebugTrace(string message)
        {
        }

        /// <summary>
        /// Reads layout settings from a per-product settings file: each line that starts,
        /// case-insensitively after trimming, with a known prefix sets one value, and a later line
        /// overrides an earlier one. A failure before the values are parsed leaves the defaults:
        /// large buttons, both groups on and the default tab name.
        /// </summary>
        private void ReadSuiteSettings(out bool useLargeButtons, out bool groupPrimaryCommands, out bool groupOtherCommands, out string ribbonTabName)
        {
            useLargeButtons = true;
            groupPrimaryCommands = true;
            groupOtherCommands = true;
            ribbonTabName = GetDefaultSettingValue();
            int settingsVersion = 0;
            try
            {
                string settingsFilePath = GetSettingsFilePath();
                List<string> settingsLines = ReadSettingsLines(settingsFilePath);
                // The three flag texts start from the same string-table entry, so a flag with no
                // line in the file gets whatever IsTrueValue makes of that entry.
                string versionText = StringResources.StringTable.GetString(11782);
                string smallButtonsText = StringResources.StringTable.GetString(11788);
                string groupPrimaryText = StringResources.StringTable.GetString(11788);
                string groupOtherText = StringResources.StringTable.GetString(11788);
                bool settingsChanged;

                foreach (string line in settingsLines)
                {
                    if (line.Trim().ToUpperInvariant().StartsWith(StringResources.StringTable.GetString(11802).ToUpperInvariant()))
                    {
                        // The value is everything after the prefix in the untrimmed line.
                        versionText = line.Substring(StringResources.StringTable.GetString(11802).Length);
                    }
                    if (line.Trim().ToUpperInvariant().StartsWith(StringResources.StringTable.GetString(11830).ToUpperInvariant()))
                    {
                        ribbonTabName = line.Substring(StringResources.StringTable.GetString(11830).Length);
                    }
                    if (line.Trim().ToUpperInvariant().StartsWith(StringResources.StringTable.GetString(11872).ToUpperInvariant()))
                    {
                        smallButtonsText = line.Substring(StringResources.StringTable.GetString(11872).Length);
                    }
                    if (line.Trim().ToUpperInvariant().StartsWith(StringResources.StringTable.GetString(11916).ToUpperInvariant()))
                    {
                        groupPrimaryText = line.Substring(StringResources.StringTable.GetString(11916).Length);
                    }
                    if (line.Trim().ToUpperInvariant().StartsWith(StringResources.StringTable.GetString(11950).ToUpperInvariant()))
                    {
                        groupOtherText = line.Substring(StringResources.StringTable.GetString(11950).Length);
                    }
                }

                settingsVersion = ParseInteger(versionText);
                // The file stores a small-buttons flag, so large buttons are its negation.
                useLargeButtons = !IsTrueValue(smallButtonsText);
                groupPrimaryCommands = IsTrueValue(groupPrimaryText);
                groupOtherCommands = IsTrueValue(groupOtherText);
                settingsChanged = false;

                // A missing or unparsable version (0) marks an older file: version-1 lines
                // carrying the current tab and grouping values are appended and written back, so
                // the next read finds version 1 and skips this block. The entry added alone
                // between groups is the one GetVisibleButtonNames treats as a prefix to skip.
                if (settingsVersion == 0)
                {
                    settingsVersion = 1;
                    settingsLines.Add(StringResources.StringTable.GetString(9190));
                    settingsLines.Add(StringResources.StringTable.GetString(11990));
                    settingsLines.Add(string.Concat(StringResources.StringTable.GetString(11802), settingsVersion.ToString()));
                    settingsLines.Add(StringResources.StringTable.GetString(9190));
                    settingsLines.Add(StringResources.StringTable.GetString(12104));
                    settingsLines.Add(StringResources.StringTable.GetString(12302));
                    settingsLines.Add(string.Concat(StringResources.StringTable.GetString(11830), ribbonTabName));
                    settingsLines.Add(StringResources.StringTable.GetString(9190));
                    settingsLines.Add(StringResources.StringTable.GetString(12436));
                    settingsLines.Add(string.Concat(StringResources.StringTable.GetString(11916), groupPrimaryText));
                    settingsLines.Add(StringResources.StringTable.GetString(9190));
                    settingsLines.Add(StringResources.StringTable.GetString(12638));
                    settingsLines.Add(string.Concat(StringResources.StringTable.GetString(11950), groupOtherText));
                    settingsChanged = true;
                }

                if (settingsChanged)
                {
                    try
                    {
                        // Write failures are ignored; the values read this time are still used.
                        File.WriteAllLines(settingsFilePath, settingsLines.ToArray());
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                WriteToDebugTrace(ex.Message);
            }
        }

        /// <summary>
        /// Matches the whole, untrimmed, upper-cased value against three string-table entries; null
        /// or blank gives false.
        /// </summary>
        private bool IsTrueValue(string value)
        {
            bool result = false;
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (value.ToUpperInvariant() == StringResources.StringTable.GetString(12860) ||
                    value.ToUpperInvariant() == StringResources.StringTable.GetString(12872) ||
                    value.ToUpperInvariant() == StringResources.StringTable.GetString(12882))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns 0 for null, blank, non-numeric or out-of-range text, which ReadSuiteSettings
        /// treats as an unversioned file.
        /// </summary>
        private int ParseInteger(string value)
        {
            int result = 0;
            if (!string.IsNullOrWhiteSpace(value))
            {
                int parsedValue = 0;
                if (int.TryParse(value, out parsedValue))
                {
                    result = parsedValue;
                }
            }
            return result;
        }

        /// <summary>
        /// The settings file is named after the product and lives in the common-files folder; the
        /// folder is created if missing so the template copy in ReadSettingsLines has a target, and
        /// creation errors are ignored.
        /// </summary>
        private string GetSettingsFilePath()
        {
            string settingsFileName = this.productDeploymentData.Name + StringResources.StringTable.GetString(12888);
            string commonFolder = TELBEZO.RET.SuiteSettingsCommon.TELBEZORevitProductFolderUtils.GetProductCommonFilesFolder(this.suiteFolder);
            string settingsFilePath = Path.Combine(commonFolder, settingsFileName);
            try
            {
                if (!Directory.Exists(commonFolder))
                {
                    Directory.CreateDirectory(commonFolder);
                }
            }
            catch { }
            return settingsFilePath;
        }

        /// <summary>
        /// A missing settings file is first created by copying a default template from the common
        /// folder; with no template it throws, which ReadSuiteSettings catches.
        /// </summary>
        private List<string> ReadSettingsLines(string settingsFilePath)
        {
            List<string> lines = new List<string>();
            if (!File.Exists(settingsFilePath))
            {
                string defaultSettingsFilePath = Path.Combine(TELBEZORevitProductFolderUtils.GetProductCommonFilesFolder(this.suiteFolder), StringResources.StringTable.GetString(12928));
                if (File.Exists(defaultSettingsFilePath))
                {
                    // File.Copy without overwrite is enough here because the target was just
                    // checked to be absent.
                    File.Copy(defaultSettingsFilePath, settingsFilePath);
                }
                else
                {
                    throw new Exception(string.Format(StringResources.StringTable.GetString(12996), defaultSettingsFilePath));
                }
            }
            lines.AddRange(File.ReadAllLines(settingsFilePath));
            return lines;
        }

        /// <summary>
        /// Replaces a string-table token in AssemblyName with the running Revit major version, so
        /// one deployment entry names a different file per version: with major version 2024, "2024"
        /// takes the token's place. Both commands and applications pass through it as
        /// ToolItemPostData.
        /// </summary>
        private string GetAssemblyFileName(ToolItemPostData toolItem)
        {
            return toolItem.AssemblyName.Replace(StringResources.StringTable.GetString(13116), this.currentRevitMajorVersion.ToString());
        }
    }
}
