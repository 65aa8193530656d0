using Autodesk.Revit.UI;
using TELBEZO.RET.ProductStartup;
using TELBEZO.RET.ProductStartup.Data;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace TELBEZO.RET.SuiteExternalApp {
    /// <summary>
    /// Revit external application: OnStartup loads product assemblies, checks for conflicting
    /// modules and starts the suite; OnShutdown stops it.
    /// </summary>
    public class App : IExternalApplication {
        /// <summary>
        /// Stays null when OnStartup throws before creating it, which is why OnShutdown checks it.
        /// </summary>
        Startup startup;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result OnStartup(UIControlledApplication application) {
            // If a log file exists in the directory of this dll then delete it.
            if (File.Exists(Common.GetLogFilePath())) {
                // Deleting at every start means the log next to this dll holds only this session.
                File.Delete(Common.GetLogFilePath());
            }

            // Make sure that the local application data folder exists.
            EnsureLocalFolder();

            // Get the current common (all users) application data folder path.
            string productsDirectoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ".telbezo_product");

            // Load the assemblies of the products directory.
            StringBuilder sb = new StringBuilder();
            // This pass also searches every subfolder, except the SuiteAddIns folders, which are loaded per version below.
            // Only dlls whose immediate folder name starts with "Suite_" are skipped.
            LoadAssemblies(productsDirectoryPath, sb, true);

            // Load any suite add-ins for the version of Revit that was started.
            string revitVersion = application.ControlledApplication.VersionNumber;
            // For VersionNumber "2022" this is
            // "<CommonApplicationData>\.telbezo_product\SuiteAddIns2022".
            string versionSpecificSuiteAddInsDirectory = Path.Combine(productsDirectoryPath, "SuiteAddIns" + revitVersion);
            LoadAssemblies(versionSpecificSuiteAddInsDirectory, sb, false);

            // Get the current components subdirectory (the directory of this dll).
            string currentComponentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Execute the startup add-ins.
            Result autodeskResult = Result.Succeeded;
            // Stays null only if ValidateEnvironment returns null, and that case counts as
            // passing.
            ValidateEnvironmentResult environmentResult = null;
            string auxiliaryIncompatibleProductDefinitionDisplayName = string.Empty;

            string baseIncompatibleProductDefinitionDisplayName = "TELBEZO.RET.BatchSuiteAddIn";

            // The error message below also asks the user to remove this name.
            auxiliaryIncompatibleProductDefinitionDisplayName = "TELBEZO.RET.BatchSuiteExtApp";

            // If the incompatible product display name is not empty or whitespace then attempt to validate the environment.
            if (!string.IsNullOrWhiteSpace(auxiliaryIncompatibleProductDefinitionDisplayName)) {
                try {
                    EnvironmentValidation environmentValidation = new EnvironmentValidation((Common.GetProductKey()));
                    // Get the environment validation data.
                    ValidateEnvironmentData environmentValidationData = new ValidateEnvironmentData();

                    // Set the incompatible product definition display name for the validation procedure.
                    environmentValidationData.IncompatibleProductDefinitionDisplayNames.Add(baseIncompatibleProductDefinitionDisplayName);
                    environmentValidationData.IncompatibleProductDefinitionDisplayNames.Add(auxiliaryIncompatibleProductDefinitionDisplayName);

                    // Validate the environment.
                    environmentResult = environmentValidation.ValidateEnvironment(environmentValidationData);
                }
                catch (Exception ex) {
                    // Rethrowing with ToString() keeps the inner stack trace in the message but
                    // loses the original exception type.
                    throw new Exception(ex.ToString());
                }

                // Check if the action was successful.
                if (environmentResult != null && environmentResult.AutoDeskResult != Result.Succeeded) {
                    // Throwing here ends OnStartup before the Startup instance exists, so the
                    // suite is neither started nor later shut down.
                    throw new Exception(environmentResult.ErrorMessage + "\n\nRevit may have started as the conflicting module may be capable of showing a form manually from within Revit. This could result in a form appearing over top the normal Revit splash screen. The form will still need to be closed to continue beyond the Revit start up screen.\n\nTELBEZO Tools recommends removing " + auxiliaryIncompatibleProductDefinitionDisplayName + " through the control panel.");
                }
            }

            // Create the startup instance.
            try {
                // Uses the same product key as the environment validation.
                startup = new Startup((Common.GetProductKey()));
            }
            catch (Exception ex) {
                throw new Exception(ex.ToString());
            }

            // Start the suite.
            autodeskResult = Result.Succeeded;
            try {
                autodeskResult = startup.StartTheSuite(application,
                    currentComponentPath);
            }
            catch (Exception ex) {
                throw new Exception(ex.ToString());
            }

            // Revit gets back whatever StartTheSuite reported, unchanged.
            return autodeskResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result OnShutdown(UIControlledApplication application) {
            // Shutdown always reports success, and any exception from ShutDownTheSuite is
            // swallowed.
            Result autodeskResult = Result.Succeeded;

            try {
                if (startup != null) {
                    startup.ShutDownTheSuite();
                }
            }
            catch { }

            return autodeskResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void EnsureLocalFolder() {
            // If this folder cannot be created, the failure is only logged and startup carries on.
            string localFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SuiteExternalApp");
            Common.WriteLog(string.Format("Local folder - {0}", localFolderPath));

            if (Directory.Exists(localFolderPath)) {
                Common.WriteLog(string.Format("Local folder exists - {0}", localFolderPath));
                return;
            }

            Common.WriteLog(string.Format("Creating local folder - {0}", localFolderPath));
            try {
                Directory.CreateDirectory(localFolderPath);
                Common.WriteLog(string.Format("Local folder created - {0}", localFolderPath));
            }
            catch (Exception ex) {
                Common.WriteLog(string.Format("Local folder - {0} Exception - {1}", localFolderPath, ex.Message));
            }
        }

        /// <summary>
        /// A missing folder loads nothing. Files ending in ASCOMM.DLL or CS_RUNTIME.DLL are never
        /// loaded. A file that fails to load is logged and skipped without stopping the loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void LoadAssemblies(string folderPath, StringBuilder sb, bool isRootFolder) {
            if (Directory.Exists(folderPath)) {
                string[] dllFilesFullNames = Directory.GetFiles(folderPath, "*.dll", SearchOption.AllDirectories);

                foreach (string dllFile in dllFilesFullNames) {
                    // Upper-casing makes the name checks below case-insensitive.
                    string upperDllFileFullFile = dllFile.ToUpperInvariant();

                    // The root pass leaves the SuiteAddIns folders to the version pass.
                    if (isRootFolder) {
                        string relativePath = dllFile.Substring(folderPath.Length).TrimStart('\\', '/');
                        int separatorIndex = relativePath.IndexOfAny(new[] { '\\', '/' });
                        if (separatorIndex > 0 && relativePath.Substring(0, separatorIndex).StartsWith("SuiteAddIns", StringComparison.OrdinalIgnoreCase)) {
                            continue;
                        }
                    }

                    // The root path ends in ".telbezo_product", so this matches in the root pass,
                    // where any path containing BatchSuiteAddIn is skipped. Version folders like
                    // "SuiteAddIns2022" do not match.
                    if ((folderPath.EndsWith("PRODUCT", StringComparison.InvariantCultureIgnoreCase)) || (folderPath.EndsWith("PRODUCTS", StringComparison.InvariantCultureIgnoreCase))) {
                        if (upperDllFileFullFile.Contains("BatchSuiteAddIn".ToUpperInvariant())) {
                            Common.WriteLog("Skipping Get Environment Variable for File.");
                            continue;
                        }
                    }

                    if ((!upperDllFileFullFile.EndsWith("ASCOMM.DLL")) && (!upperDllFileFullFile.EndsWith("CS_RUNTIME.DLL"))) {
                        try {
                            // Load the dll if not in a root products folder.
                            if (!isRootFolder) {
                                // In the version pass every remaining dll is loaded, whatever its
                                // folder.
                                Common.WriteLog($"Assembly Load From - {dllFile}");
                                try {
                                    Assembly.LoadFrom(dllFile);
                                    Common.WriteLog(dllFile + " Assembly loaded!");
                                } catch (Exception ex) {
                                    Common.WriteLog($"File - {dllFile} Assembly Exception - {ex.Message}");
                                };
                            }

                            // Load the dll if not in a version subfolder.
                            else if (!Path.GetFileName(Path.GetDirectoryName(dllFile)).StartsWith("Suite_")) {
                                // In the root pass "...\Suite_2022\x.dll" is skipped while
                                // "...\Common\x.dll" is loaded. The "Suite_" test is
                                // case-sensitive and looks only at the immediate parent folder.
                                Common.WriteLog($"Assembly Load From - {dllFile}");
                                try {
                                    Assembly.LoadFrom(dllFile);
                                    Common.WriteLog(dllFile + " Assembly loaded!");
                                } catch (Exception ex) {
                                    Common.WriteLog($"File - {dllFile} Assembly Exception - {ex.Message}");
                                };
                                ;
                            }
                        }
                        catch (Exception ex) {
                            sb.AppendLine("Error at - " + dllFile + ".\r\n\r\n" + ex.Message);
                        }
                    }
                }
            }
        }
    }
}
