/*
 * Runs one repair pass from the command line. Main clears the previous log, lets
 * ProcessCommandLineArguments overwrite the static settings in Common, then stops early if help
 * was shown or the process lacks Administrator rights. Otherwise it chooses which product families
 * to check from the environment setting and hands every Common setting to an AutodeskValidator.
 * Argument parsing must finish before the validator is built, because the validator's parameters
 * are read from Common only at construction.
 */
using System.IO;

namespace LorreVia
{
    class Program
    {
        /// <summary>
        /// Set by ShowHelp as soon as a help switch is seen; both the argument loop and Main read
        /// it to stop further work.
        /// </summary>
        private static bool m_HelpHasBeenShown;

        static void Main(string[] args)
        {
            // Deleting first means the log only holds this run; a later /log= switch moves
            // whatever has been written to the default file since then.
            Common.ClearLog();

            System.Console.WriteLine("TELBEZO Addin Config Repair begins.  This may take a few minutes.  This window will close automatically when complete.");
            System.Console.WriteLine(""); // Newline for readability

            if (args.Length > 0)
            {
                System.Console.WriteLine("Processing command-line arguments.");
                ProcessCommandLineArguments(args);
            }

            // Help only prints usage, so the run ends here without the admin check or any repair,
            // and no closing log line is written.
            if (m_HelpHasBeenShown)
            {
                // Exit if help has been shown
                return;
            }

            // The admin check comes after argument parsing, so /v and /log= already decide where
            // this error is shown and written.
            if (!Common.IsRunningAsAdmin())
            {
                // Require that the repair program is running with elevated privileges
                Common.AddToLog("ERROR: This TELBEZO Addin Config Repair must be running with elevated (Administrator) privileges.");
                return;
            }
            Common.AddToLog("This TELBEZO Addin Config Repair is running with elevated (Administrator) privileges.");

            bool checkForAutoCAD = true;
            bool checkForRevit = true;
            // With no environment given, both families are checked; any other value without REVIT
            // in it, including an unrecognised one, limits the run to AutoCAD and Civil 3D.
            // Example: "/environment=civil 3d" was stored as AUTOCAD, so checkForRevit becomes
            // false.
            if (!string.IsNullOrWhiteSpace(Common.m_Environment))
            {
                if (Common.m_Environment.ToUpperInvariant().Contains("REVIT"))
                {
                    // Only check for Revit products
                    checkForRevit = true;
                    checkForAutoCAD = false;
                }
                else
                {
                    // Only check for AutoCAD and Civil3D products
                    checkForAutoCAD = true;
                    checkForRevit = false;
                }
            }

            // Create the object which will find and repair invalid MS Component Products
            TELBEZO.Addin.Config.Validator.AutodeskValidator autodeskValidator = new TELBEZO.Addin.Config.Validator.AutodeskValidator(new TELBEZO.Addin.Config.Validator.AutodeskValidatorParams(
                 Common.m_MinAutodeskVersion,
                 Common.m_MaxAutodeskVersion,
                 checkForRevit,
                 checkForAutoCAD,
                 Common.m_DefaultMSPlatformVersion,
                 Common.m_PreviewOnly,
                 Common.m_QuietMode,
                 Common.m_LogFileName));

            // Find and fix any invalid MS Component Products, such as a .Addin file referencing an incorrect Autodesk product
            try
            {
                // Exceptions from the search and repair are caught below, so the closing lines at
                // the end of Main are still written.
                autodeskValidator.AutoFindAndFixInvalidProducts();
            }
            catch (System.Exception ex)
            {
                Common.AddToLog("");
                Common.AddToLog("ERROR Automatically Finding and Fixing Invalid Products:  " + ex.Message);
            }

            Common.AddToLog("");
            Common.AddToLog("LorreVia utility ends.");
        } // end Main

        /// <summary>
        /// Each argument is tested against every switch with separate ifs, not else-if, and a later
        /// switch of the same kind overwrites the value set by an earlier one.
        /// </summary>
        private static void ProcessCommandLineArguments(string[] args)
        {
            try
            {
                foreach (string arg in args)
                {
                    string argValue = arg;

                    // A missing leading slash is added, so "v" and "/v" are treated alike.
                    if (!arg.StartsWith("/"))
                    {
                        argValue = "/" + arg;
                    }

                    if ((argValue.Equals("/?", System.StringComparison.InvariantCultureIgnoreCase))
                        || (argValue.Equals("/h", System.StringComparison.InvariantCultureIgnoreCase))
                        || (argValue.Equals("/help", System.StringComparison.InvariantCultureIgnoreCase)))
                    {
                        ShowHelp();
                    }

                    // Once help is shown, the remaining arguments are not applied, and Main will
                    // exit without repairing.
                    if (m_HelpHasBeenShown)
                    {
                        // Ignore all further arguments - exit the loop
                        return;
                    }

                    if (argValue.Equals("/v", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        Common.m_QuietMode = false;
                    }

                    if (argValue.Equals("/p", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        Common.m_PreviewOnly = true;
                    }

                    // The number is read from after "/MinVersion="; for example "MinVersion=2024"
                    // becomes "/MinVersion=2024", giving "2024" and setting 2024, while a
                    // non-integer keeps the current value and logs it.
                    if (argValue.StartsWith("/MinVersion", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        string minVersion = argValue.Substring("/MinVersion=".Length).Trim();
                        int parsedMinVersion;
                        if (int.TryParse(minVersion, out parsedMinVersion))
                        {
                            Common.m_MinAutodeskVersion = parsedMinVersion;
                        }
                        else
                        {
                            Common.AddToLog(string.Format("The MinVersion value of {0} is not a valid integer.  Defaulting to {1}", minVersion, Common.m_MinAutodeskVersion));
                        }
                    }

                    // Same handling as MinVersion; no check is made here that the maximum is at
                    // least the minimum.
                    if (argValue.StartsWith("/MaxVersion", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        string maxVersion = argValue.Substring("/MaxVersion=".Length).Trim();
                        int parsedMaxVersion;
                        if (int.TryParse(maxVersion, out parsedMaxVersion))
                        {
                            Common.m_MaxAutodeskVersion = parsedMaxVersion;
                        }
                        else
                        {
                            Common.AddToLog(string.Format("The MaxVersion value of {0} is not a valid integer.  Defaulting to {1}", maxVersion, Common.m_MaxAutodeskVersion));
                        }
                    }

                    if (argValue.StartsWith("/environment=", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The value is upper-cased, and the Civil 3D and spaced AutoCAD spellings
                        // are folded into AUTOCAD; any other value is stored as given.
                        Common.m_Environment = argValue.Substring("/environment=".Length).Trim().ToUpperInvariant();
                        if ((Common.m_Environment == "CIVIL3D") || (Common.m_Environment == "CIVIL 3D") || (Common.m_Environment == "AUTO CAD"))
                        {
                            Common.m_Environment = "AUTOCAD";
                        }
                    }

                    if (argValue.StartsWith("/DefaultMSPlatformVersion=", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Also upper-cased before being passed to the validator.
                        Common.m_DefaultMSPlatformVersion = argValue.Substring("/DefaultMSPlatformVersion=".Length).Trim().ToUpperInvariant();
                    }

                    if (argValue.StartsWith("/log=", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        string logFileName = argValue.Substring("/log=".Length);
                        // Quotes are stripped so a quoted path containing spaces can be tested
                        // with IsPathRooted.
                        logFileName = logFileName.Replace("\"", "");

                        if (Path.IsPathRooted(logFileName))
                        {
                            // The log name is switched before the move: ClearLog deletes any file
                            // already at the new path, since File.Move fails when the destination
                            // exists, and then the lines logged so far are moved there. If the
                            // move fails, logging simply continues at the new path.
                            string sourceLogFile = Common.m_LogFileName;
                            Common.m_LogFileName = logFileName;
                            Common.ClearLog();

                            try
                            {
                                File.Move(sourceLogFile, logFileName);
                            }
                            catch
                            {
                                // Ignore any errors
                            }

                            Common.AddToLog("The override log file name '" + Common.m_LogFileName + "' will be used.");
                        }
                        else
                        {
                            // A relative path is rejected, and this message goes to the default
                            // log that stays in use.
                            Common.AddToLog("The override log file name '" + logFileName + "' is not fully qualified and will not be used.  The default log file '" + Common.m_LogFileName + "' will be used instead.");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An exception here stops processing of the remaining arguments; switches already
                // applied stay in effect.
                Common.AddToLog(string.Format("ERROR in method '{0}' -- {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        } // end ProcessCommandLineArguments

        private static void ShowHelp()
        {
            try
            {
                // The flag is set before the resource is read, so Main still exits even if loading
                // the help text fails.
                m_HelpHasBeenShown = true;
                System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                string resourceName = "LorreVia.Resources.Instructions.txt";
                string helpText = string.Empty;

                using (System.IO.Stream stream = thisAssembly.GetManifestResourceStream(resourceName))
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
                    {
                        helpText = reader.ReadToEnd();
                    }
                }

                // Split the help text into lines
                string[] multiLineScriptLines = helpText.Split('\n');

                // Splitting on '\n' alone leaves any '\r' at the end of each piece, and WriteLine
                // adds its own line ending to each.
                foreach (string displayMsg in multiLineScriptLines)
                {
                    System.Console.WriteLine(displayMsg);
                }
            }
            catch (System.Exception ex)
            {
                Common.AddToLog(string.Format("ERROR in method '{0}' -- {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
