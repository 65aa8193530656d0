/*
 * Runs a product deployment step driven by "key=value" command-line arguments. The constructor
 * stores each recognised argument in a field, and Run then works through a fixed sequence. It
 * refreshes a Deployment Manager copy under CommonApplicationData and a Deployment Launcher copy
 * under Program Files from zip files in the deploy folder. It removes matching stale archive files
 * from users' Documents folders, loads the deployed product's data, and tries to register a coded
 * license through an external licensing tool. Finally it installs every .cer file it finds. Every
 * step writes to Zlog.txt in the deploy folder when that folder exists, and most failures are
 * logged rather than rethrown.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using TELBEZO.Products.Data;
using TELBEZO.Util.CompressionTools;
using TELBEZO.Licensing.Client;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.Linq;

namespace GartaNor
{
    /// <summary>
    /// Holds the parsed arguments as fields that Run and its helpers read. Construct it with the
    /// arguments and then call Run once. strMsg and strZLogFile are shared by every method.
    /// </summary>
    class ProgramEngine
    {
        //Program Variabls
        internal string strDeployFolder;
        /// <summary>
        /// Set from "/c". The exact value "User" makes Run treat the deployment as silent and
        /// suppress message boxes.
        /// </summary>
        internal string strContentCode;
        /// <summary>
        /// Set from "/j". Nothing in this class reads it after parsing.
        /// </summary>
        internal string strDisplayName;
        /// <summary>
        /// Set from "/m". It appears only in the log message written when loading the product data
        /// fails.
        /// </summary>
        internal string strCustomLabel;
        /// <summary>
        /// Set from "/i". When both this and strVersionFolderName are non-blank, Run launches the
        /// licensing tool to generate a coded license.
        /// </summary>
        internal string strProductName;
        /// <summary>
        /// Set from "/b" and passed quoted as the "-versionFolder" argument of the licensing tool.
        /// </summary>
        internal string strVersionFolderName;
        /// <summary>
        /// Set from "/k". When non-blank, the license type is switched to NetworkFloating and these
        /// paths are assigned to the licensing settings.
        /// </summary>
        internal string strLicenseServerPaths;
        /// <summary>
        /// Filled from the argument whose key is "Silent". A value of "FLOATING", compared
        /// case-insensitively, selects NetworkFloating licensing.
        /// </summary>
        internal string strLicenseType;
        /// <summary>
        /// Set from "/l" and used as the Directory.GetFiles search pattern in DeleteTELBEZOExFile.
        /// When blank, that cleanup step is skipped.
        /// </summary>
        internal string strTELBEZOExFilePattern;
        /// <summary>
        /// Scratch buffer for log and dialog text. Many methods overwrite it, so its value is only
        /// meaningful right after it is assigned.
        /// </summary>
        internal string strMsg;
        /// <summary>
        /// Full path of Zlog.txt. It is set only when "/d" names a folder that already exists, and
        /// xLogAddLine does nothing while it is blank.
        /// </summary>
        internal string strZLogFile;
        /// <summary>
        /// True only when strContentCode is "User". It is assigned in Run, so it reads false before
        /// Run starts.
        /// </summary>
        internal bool blnSilent;

        //Program Methodds
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ProgramEngine(string[] pstrArgs)
        {
            // Every string field starts empty rather than null. Later IsNullOrWhiteSpace checks
            // and Path.Combine calls therefore see a blank value when an argument was not
            // supplied.
            strDeployFolder = string.Empty;
            strContentCode = string.Empty;
            strDisplayName = string.Empty;
            strCustomLabel = string.Empty;
            strProductName = string.Empty;
            strVersionFolderName = string.Empty;
            strLicenseServerPaths = string.Empty;
            strLicenseType = string.Empty;
            strTELBEZOExFilePattern = string.Empty;
            strMsg = string.Empty;
            strZLogFile = string.Empty;

            // With no arguments the object keeps all-empty fields, and Run will then fail at the
            // first use of strDeployFolder and log that failure.
            if ((pstrArgs == null) || (pstrArgs.Length == 0))
            {
                return;
            }
            string strKey = string.Empty;
            string strValue = string.Empty;

            // Arguments are applied in order, and a repeated key overwrites the earlier value. Log
            // lines for arguments before "/d" are dropped, because strZLogFile is still blank at
            // that point.
            foreach (string strCmd in pstrArgs)
            {
                xLogAddLine("progCmd =>    " + strCmd);

                // Splits at the first '='. For example, "/d=C:\Deploy" gives key "/d" and value
                // "C:\Deploy", and "/c=a=b" gives key "/c" and value "a=b". An argument without
                // '=', or one that starts with '=', yields an empty key and falls through to
                // default.
                strKey = xParseCmdKey(strCmd);
                strValue = xParseCmdValue(strCmd);

                xLogAddLine("progCmd =>    strKey   " + strKey);
                xLogAddLine("progCmd =>    strValue " + strValue);

                // Keys match case-sensitively and exactly, so "/D" or "/d " (with a trailing
                // space) are ignored.
                switch (strKey)
                {
                    case "/d":
                        strDeployFolder = strValue;
                        // The log file is only enabled for a deploy folder that already exists. A
                        // missing folder leaves logging off for the whole run, but the path is
                        // still stored.
                        if (!string.IsNullOrWhiteSpace(strDeployFolder))
                        {
                            if (Directory.Exists(strDeployFolder))
                            {
                                strZLogFile = Path.Combine(strDeployFolder, "Zlog.txt");
                            }
                        }
                        break;

                    case "/c":
                        strContentCode = strValue;
                        break;

                    case "/j":
                        strDisplayName = strValue;
                        break;

                    case "/m":
                        strCustomLabel = strValue;
                        break;

                    case "/i":
                        strProductName = strValue;
                        break;

                    case "/b":
                        strVersionFolderName = strValue;
                        break;

                    case "/k":
                        strLicenseServerPaths = strValue;
                        break;

                    // The key "Silent" fills strLicenseType. The value after '=' is what Run
                    // compares against "FLOATING".
                    case "Silent":
                        strLicenseType = strValue;
                        break;

                    case "/l":
                        strTELBEZOExFilePattern = strValue;
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Performs the whole deployment in a fixed order: it logs the settings, refreshes the
        /// Manager, deletes the old manager archive, refreshes the Launcher, cleans stale archives,
        /// loads the product data, handles licensing, and installs certificates. Each step has its
        /// own try/catch so a failure is logged and the next step still runs. The outer catch
        /// handles anything else, such as a blank strDeployFolder making Directory.GetFiles throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Run()
        {
            try
            {
                try
                {
                    // The administrator check is only logged. An exception from it is swallowed so
                    // it cannot stop the deployment.
                    if (UacHelper.IsAdmin())
                    {
                        xLogAddLine("Running as Administrator");
                    }
                    else
                    {
                        xLogAddLine("NOT Running as Administrator");
                    }
                }
                catch
                {
                }

                strMsg = "cDeploySetupHelper.Version        => " + cDeploySetupHelper.VERSION;
                xLogAddLine(strMsg);
                strMsg = "strDeployFolder                   => " + strDeployFolder;
                xLogAddLine(strMsg);
                strMsg = "strContentCode                    => " + strContentCode;
                xLogAddLine(strMsg);

                // blnSilent must be set here, before the Manager and Launcher steps, because their
                // error dialogs are shown only when it is false.
                if (strContentCode == "User")
                {
                    blnSilent = true;
                    strMsg = "blnSilent                         => True";
                }
                else
                {
                    blnSilent = false;
                    strMsg = "blnSilent                         => False";
                }
                xLogAddLine(strMsg);

                strMsg = "strProductName                    => " + strProductName;
                xLogAddLine(strMsg);
                strMsg = "strVersionFolderName              => " + strVersionFolderName;
                xLogAddLine(strMsg);
                strMsg = "strLicenseServerPaths             => " + strLicenseServerPaths;
                xLogAddLine(strMsg);
                strMsg = "strLicenseType                    => " + strLicenseType;
                xLogAddLine(strMsg);

                string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                strMsg = "CommonApplicationData             => " + appDataFolder;
                xLogAddLine(strMsg);

                // Path.Combine with a relative second part makes the Manager folder a subfolder of
                // CommonApplicationData. For example, with "C:\ProgramData", the result is that
                // folder plus the fixed two-level relative path.
                string strManFolder = Path.Combine(appDataFolder,
                    @"TELBEZO Software\TELBEZO Deployment Manager");
                strMsg = "strManFolder                      => " + strManFolder;
                xLogAddLine(strMsg);

                string strError = string.Empty;
                // Refreshes the Manager folder from the deploy folder's zip. A non-empty strError
                // means the step stopped early. It does not stop Run; the error is only reported.
                fnDeployContentManager(strManFolder, out strError);

                // The error text is inserted as {0} and the Manager folder as {1} in the dialog
                // message. Any literal braces in the error text would make string.Format throw,
                // and the outer catch would then end Run.
                if (!string.IsNullOrWhiteSpace(strError))
                {

                    strMsg = "The Deployment Manager file location to be processed is:"
                        + Environment.NewLine
                        + Environment.NewLine
                        + @"{0}"
                        + Environment.NewLine
                        + Environment.NewLine
                        + "This file is the TELBEZO Deployment Manager install file and must have the following base folder path created to it: {1}"
                        + Environment.NewLine
                        + Environment.NewLine
                        + "The install of this product will continue after the .CTCEX file is extracted to there. Press OK to have this processed";

                    strMsg = string.Format(strMsg, strError, strManFolder);
                    xLogAddLine(strMsg);

                    if (!blnSilent)
                    {
                        frmScrollableMessage frm = new frmScrollableMessage();
                        frm.rtbMessage.Text = strMsg;
                        frm.ShowDialog();
                    }
                }

                // Runs after the Manager refresh and removes a single archive from the Manager
                // folder. Each deletion failure is logged and skipped, and an outer failure is
                // ignored.
                try
                {
                    List<string> lstOldFiles = new List<string>();
                    lstOldFiles.Add(Path.Combine(strManFolder, "TELBEZODeploymentManager.CTCEX"));
                    foreach (string strOldFile in lstOldFiles)
                    {
                        if (File.Exists(strOldFile))
                        {
                            try
                            {
                                xLogAddLine(string.Format("Deleting File [{0}]", strOldFile));
                                File.Delete(strOldFile);
                                xLogAddLine(string.Format("Deleted File [{0}]", strOldFile));
                            }
                            catch (Exception ex)
                            {
                                xLogAddLine(string.Format("Error Deleting Path [{0}] --> [{1}]", strOldFile, ex.Message));
                            }
                        }
                    }
                }
                catch
                {
                }

                xLogAddLine("Processing Deployment Launcher");

                strError = string.Empty;
                // Same pattern as the Manager step, except that a missing Launcher zip is reported
                // as an error and the dialog text names a fixed Program Files path rather than the
                // computed one.
                fnDeployContentLauncher(out strError);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    strMsg = "The Deployment Launcher file location to be processed is:"
                        + Environment.NewLine
                        + Environment.NewLine
                        + @"{0}"
                        + Environment.NewLine
                        + Environment.NewLine
                        + @"This file is the TELBEZO Deployment Launcher install file and must have the following base folder path created to it: C:\Program Files\TELBEZO Software\TELBEZO Deployment Launcher"
                        + Environment.NewLine
                        + Environment.NewLine
                        + "The install of this product will continue after the .CTCEX file is extracted to there. Press OK to have this processed";

                    strMsg = string.Format(strMsg, strError);
                    xLogAddLine(strMsg);

                    if (!blnSilent)
                    {
                        frmScrollableMessage frm = new frmScrollableMessage();
                        frm.rtbMessage.Text = strMsg;
                        frm.ShowDialog();
                    }
                }

                // The stale archive cleanup runs only when "/l" supplied a pattern.
                if (!string.IsNullOrWhiteSpace(strTELBEZOExFilePattern))
                {
                    try
                    {
                        DeleteTELBEZOExFile(strTELBEZOExFilePattern);
                    }
                    catch (Exception ex)
                    {
                        xLogAddLine("Error deleting CTCEX files => " + ex.Message);
                    }
                }

                ProductDeploymentData pdd = null;

                try
                {
                    // The current directory is moved to the deploy folder before loading the
                    // product data. A failure is logged, but the load below is still attempted
                    // with the explicit folder path.
                    Directory.SetCurrentDirectory(strDeployFolder);
                    strMsg = "Set current directory to "
                        + strDeployFolder
                        + " for reading the deployedproduct xml file";
                    xLogAddLine(strMsg);
                }
                catch (Exception ex)
                {
                    strMsg = "Error setting the current directory to "
                        + strDeployFolder
                        + " for reading the deployedproduct xml file => "
                        + ex.Message;
                    xLogAddLine(strMsg);
                }

                try
                {
                    // Loads the product description from strDeployFolder. Any exception, including
                    // a null result being dereferenced for logging, leaves pdd either null or
                    // partially logged, and the catch writes the full exception text.
                    pdd = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", strDeployFolder);
                    strMsg = string.Format("Product to be deployed:");
                    xLogAddLine(strMsg);

                    strMsg = string.Format("\t Product Name          => {0}", pdd.Name);
                    xLogAddLine(strMsg);

                    strMsg = string.Format("\t LicensingName         => {0}", pdd.LicensingName);
                    xLogAddLine(strMsg);

                    strMsg = string.Format("\t LicensingId           => {0}", pdd.LicensingId.ToString());
                    xLogAddLine(strMsg);
                }
                catch (Exception ex)
                {
                    strMsg = string.Format("Error loading deployedproduct xml file named {0} => {1}",
                        strCustomLabel, ex.ToString());
                    xLogAddLine(strMsg);
                }


                // All licensing work is skipped when the product data did not load. The
                // certificate installation below runs either way.
                if (pdd == null)
                {
                    strMsg = "The program engine failed to Load the Product Data (XML File)";
                    xLogAddLine(strMsg);
                }
                else
                {
                    strMsg = "";
                    xLogAddLine(strMsg);

                    string strLicenseFile = string.Empty;
                    Process telbezoLicenseProcess = null;
                    LicensingSettings ilsLicenser = null;

                    try
                    {
                        // Builds a four-character version tag. For example, VersionName "12.5.0"
                        // becomes "V12.5.0" and then "V12."; "V2024" stays "V202". A version
                        // shorter than four characters after prefixing makes Substring throw, the
                        // catch logs it, and ilsLicenser stays null.
                        string strProductVersion = pdd.VersionName;
                        if (!strProductVersion.StartsWith("V"))
                        {
                            strProductVersion = "V" + strProductVersion;
                        }
                        strProductVersion = strProductVersion.Substring(0, 4);

                        strMsg = string.Format("ProductName                       => {0} ({1})",
                            pdd.Name, strProductVersion);
                        xLogAddLine(strMsg);

                        // Settings are built from the deploy folder, the product name and the
                        // four-character version tag. Every later licensing change requires this
                        // object to be non-null.
                        ilsLicenser = new TELBEZO.Licensing.Client.LicensingSettings(
                          "Civil3D Express Tools", strDeployFolder, pdd.Name, strProductVersion);

                    }
                    catch (Exception ex)
                    {
                        strMsg = "Error processing LicensingSettings class => " + ex.Message;
                        xLogAddLine(strMsg);
                    }

                    try
                    {
                        // Licensing changes are applied in sequence, and a later one overrides an
                        // earlier one. Server paths select NetworkFloating, a "FLOATING" type also
                        // selects NetworkFloating, and a successful coded license finally selects
                        // NodeLocked.
                        if ((!string.IsNullOrWhiteSpace(strLicenseServerPaths))
                            && (ilsLicenser != null))
                        {

                            ilsLicenser.LicenseType = LicenseType.NetworkFloating;
                            ilsLicenser.LicenseServerPaths = strLicenseServerPaths;
                        }
                    }
                    catch (Exception ex)
                    {
                        strMsg = "Error processing License Server Folders=> " + ex.Message;
                        xLogAddLine(strMsg);
                    }

                    try
                    {
                        if ((!string.IsNullOrWhiteSpace(strLicenseType))
                            && (ilsLicenser != null)
                            && (strLicenseType.ToUpperInvariant() == "FLOATING"))
                        {
                            ilsLicenser.LicenseType = LicenseType.NetworkFloating;
                        }
                    }
                    catch (Exception ex)
                    {
                        strMsg = "Error setting license type to Floating => " + ex.Message;
                        xLogAddLine(strMsg);
                    }

                    try
                    {
                        // The coded license path needs both "/i" and "/b". Either one blank skips
                        // the external tool entirely.
                        if ((!string.IsNullOrWhiteSpace(strProductName))
                            && (!string.IsNullOrWhiteSpace(strVersionFolderName)))
                        {
                            strMsg = string.Format("   strProductName                    => {0}\r\n   strVersionFolderName              => {1}",
                                strProductName, strVersionFolderName);
                            xLogAddLine(strMsg);

                            // The licensing executable is expected under the Manager folder that
                            // fnDeployContentManager has just refreshed.
                            strLicenseFile = Path.Combine(strManFolder,
                                @"Catalog\Licenser\TELBEZOLicensingUI.exe");
                            strMsg = "   Deployment Manager Licensing Tool Launching";
                            xLogAddLine(strMsg);

                            int intProductID = pdd.LicensingId;
                            strMsg = string.Format("   Product ID                        => {0}", intProductID.ToString());
                            xLogAddLine(strMsg);

                            string strCodedLicense = strProductName;
                            // Produces arguments such as: -TELBEZO 42 -generatecode -productname
                            // "Name" -versionFolder "Folder". xQuoteArg keeps names with spaces as
                            // single arguments.
                            string strCodedLicenseProcess = " -TELBEZO "
                                + intProductID.ToString()
                                + " -generatecode"
                                + " -productname "
                                + xQuoteArg(strCodedLicense)
                                + " -versionFolder "
                                + xQuoteArg(strVersionFolderName);

                            // UseShellExecute must be true for the "runas" verb to request
                            // elevation. With shell execution, the hidden window style is what
                            // keeps the tool from showing a window.
                            ProcessStartInfo telbezoLicensePSI =
                                new ProcessStartInfo(strLicenseFile, strCodedLicenseProcess);
                            telbezoLicensePSI.WindowStyle = ProcessWindowStyle.Hidden;
                            telbezoLicensePSI.UseShellExecute = true;
                            telbezoLicensePSI.CreateNoWindow = true;
                            telbezoLicensePSI.Verb = "runas";
                            strMsg = string.Format("   Process                           => {0} {1}",
                                strLicenseFile, strCodedLicenseProcess);
                            xLogAddLine(strMsg);

                            telbezoLicenseProcess = Process.Start(telbezoLicensePSI);
                            // Waits at most 15 seconds. b is false on timeout, and in that case
                            // ExitCode is never read because it is only checked when b is true.
                            bool b = telbezoLicenseProcess.WaitForExit(15000);
                            // Only exit code 0 counts as success and switches the settings to
                            // NodeLocked. A non-zero code and a timeout are each logged with their
                            // own message.
                            if ((b)
                                && (telbezoLicenseProcess.ExitCode == 0))
                            {
                                strMsg = "Successfully added Coded License";
                                xLogAddLine(strMsg);

                                if (ilsLicenser != null)
                                {
                                    try
                                    {
                                        ilsLicenser.LicenseType = LicenseType.NodeLocked;
                                    }
                                    catch (Exception ex)
                                    {
                                        strMsg = "Error setting license type to Coded => " + ex.Message;
                                        xLogAddLine(strMsg);
                                    }
                                }
                            }
                            else if ((b)
                                && (telbezoLicenseProcess.ExitCode != 0))
                            {
                                strMsg = "Error adding coded license return value => "
                                    + telbezoLicenseProcess.ExitCode.ToString();
                                xLogAddLine(strMsg);
                            }
                            else if (!b)
                            {
                                strMsg = "Error process timed out";
                                xLogAddLine(strMsg);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        strMsg = "Error processing coded license => " + ex.Message;
                        xLogAddLine(strMsg);
                    }

                    // Stops a licensing process that is still running, such as after a timeout, so
                    // it does not outlive the deployment.
                    if (telbezoLicenseProcess != null)
                    {
                        if (!telbezoLicenseProcess.HasExited)
                        {
                            try
                            {
                                strMsg = "Killing licensing process";
                                xLogAddLine(strMsg);

                                telbezoLicenseProcess.Kill();
                            }
                            catch (Exception ex)
                            {
                                strMsg = "Exception killing licensing process => " + ex.ToString();
                                xLogAddLine(strMsg);
                            }
                        }
                    }
                }

                strMsg = "After Licence";
                xLogAddLine(strMsg);

                // Every .cer file anywhere under the deploy folder is added to the
                // TrustedPublisher store, first for CurrentUser and then for LocalMachine. A
                // failure for one store does not prevent the other attempt.
                foreach (string strFile in Directory.GetFiles(strDeployFolder, "*.cer", SearchOption.AllDirectories))
                {
                    xLogAddLine(string.Format("Installing file => {0} to {1}", strFile, StoreLocation.CurrentUser.ToString()));
                    string certResult = InstallPublisherCert(strFile, StoreLocation.CurrentUser);
                    // InstallPublisherCert never returns an empty string, so one result line is
                    // always logged for each store.
                    if (!string.IsNullOrEmpty(certResult))
                    {
                        xLogAddLine(certResult);
                    }

                    xLogAddLine(string.Format("Installing file => {0} to {1}", strFile, StoreLocation.LocalMachine.ToString()));
                    certResult = InstallPublisherCert(strFile, StoreLocation.LocalMachine);
                    if (!string.IsNullOrEmpty(certResult))
                    {
                        xLogAddLine(certResult);
                    }
                }

                // Leaving the try with return still runs the finally block, so "Run process
                // completed" is logged on both the normal and the exception path.
                return;
            }
            catch (Exception ex)
            {
                strMsg = "Error on Run process => " + ex.ToString();
                xLogAddLine(strMsg);
            }
            finally
            {
                strMsg = "Run process completed";
                xLogAddLine(strMsg);
            }

        }

        /// <summary>
        /// Visits every folder next to the current user's profile folder, i.e. each folder under
        /// the profiles root. Under each one it searches three Documents subfolders for files
        /// matching the pattern. Each match is first extracted from a DeploySetup.exe next to it,
        /// when one exists, and is then deleted. Errors at every level are caught: a failure for
        /// one file, folder or user is logged or ignored, and the loop moves on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteTELBEZOExFile(string pstrSearchPattern)
        {
            try
            {
                string[] arrPubPath = { "Public", "Shared", "Documents" };
                // Path.GetDirectoryName of the profile folder gives its parent. For example,
                // "C:\Users\Public" gives "C:\Users", whose immediate subfolders are then
                // enumerated.
                foreach (string strUserPath in Directory.GetDirectories(
                    Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)), @"*",
                    SearchOption.TopDirectoryOnly))
                {
                    foreach (string strPub in arrPubPath)
                    {
                        // Builds a path such as "C:\Users\Public\Documents\Shared\<fixed folder>".
                        // A folder that does not exist makes GetFiles throw, and the empty catch
                        // skips it.
                        string strFolderPath = Path.Combine(strUserPath, @"Documents\",
                            strPub, @"TELBEZO CAD");
                        try
                        {
                            foreach (string strFile in Directory.GetFiles(strFolderPath, pstrSearchPattern, SearchOption.AllDirectories))
                            {
                                try
                                {
                                    string strMan = Path.Combine(Path.GetDirectoryName(strFile), @"DeploySetup.exe");
                                    if (File.Exists(strMan))
                                    {
                                        try
                                        {
                                            ExtractAndDeleteTELBEZOEx(strMan, strFile);
                                            xLogAddLine(string.Format("Successfully extracted {0}", strMan));
                                        }
                                        catch (Exception ex)
                                        {
                                            xLogAddLine(string.Format("Unable to extract {0} => {1}", strMan, ex.Message));
                                        }
                                    }

                                    // The matched file is deleted whether or not DeploySetup.exe
                                    // was present and whether or not extraction succeeded.
                                    File.Delete(strFile);
                                    xLogAddLine(string.Format("Successfully deleted {0}", strFile));
                                }
                                catch (Exception ex)
                                {
                                    xLogAddLine(string.Format("Unable to access {0} => {1}", strFile, ex.Message));
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses reflection on two assemblies found through the registry to open pstrManFile as an
        /// archive. It searches the entries from last to first for one whose name equals the target
        /// file's name, ignoring case. For the first match, it invokes the two-string ExtractFiles
        /// with the target path and the entry name, then calls DeleteFiles(true). Any missing
        /// assembly, type or member makes this throw, and DeleteTELBEZOExFile logs that as an
        /// extraction failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExtractAndDeleteTELBEZOEx(string pstrManFile, string pstrTELBEZOExFile)
        {
            // The assembly folder comes from the registry chain in GetAssemblyFolderPath and
            // throws if any key or value on that chain is missing.
            string folderPath = GetAssemblyFolderPath();
            Assembly sevenZipAssembly = Assembly.LoadFrom(Path.Combine(folderPath, @"7z.dll"));
            Assembly sevenZipSharpAssembly = Assembly.LoadFrom(Path.Combine(folderPath, @"7z_x64.dll"));
            Type sevenZipCompressorType = sevenZipSharpAssembly.GetType(@"SevenZip.SevenZipCompressor");
            Type archiveFileDataType = sevenZipSharpAssembly.GetType("SevenZip.ArchiveFileData");
            PropertyInfo propArchiveFileNames = sevenZipCompressorType.GetProperty("ArchiveFileNames");
            PropertyInfo propFilesCount = sevenZipCompressorType.GetProperty("FilesCount");
            MethodInfo mExtractFileBySevenZipCompressor = sevenZipCompressorType.GetMethod("ExtractFile", new Type[] { typeof(string) });
            MethodInfo mExtractFiles = sevenZipCompressorType.GetMethod("ExtractFiles", new Type[] { typeof(string), typeof(string) });
            MethodInfo mDeleteFiles = sevenZipCompressorType.GetMethod("DeleteFiles", new Type[] { typeof(bool) });
            PropertyInfo propFileName = archiveFileDataType.GetProperty("FileName");
            // Entry names are read through the type's indexer. The default member name found here
            // is the property that GetValue calls with an index.
            string defaultMemberProperty = (archiveFileDataType.GetCustomAttributes(typeof(DefaultMemberAttribute), true)[0] as DefaultMemberAttribute).MemberName;
            PropertyInfo defaultProperty = archiveFileDataType.GetProperty(defaultMemberProperty);

            object instSCompressor = Activator.CreateInstance(sevenZipCompressorType, new object[] { pstrManFile });
            object archiveFileNameValues = propArchiveFileNames.GetValue(instSCompressor, null);
            int filesCount = Convert.ToInt32(propFilesCount.GetValue(instSCompressor, null));
            // Walks the indexes from filesCount - 1 down to 0, and the break stops after the
            // first, highest-index match. When filesCount is 0, the loop does not run and nothing
            // is extracted.
            for (int x = filesCount - 1; x > -1; x--)
            {
                string fileName = (string)defaultProperty.GetValue(archiveFileNameValues, new object[] { x });
                if (string.Equals(fileName, Path.GetFileName(pstrTELBEZOExFile), StringComparison.InvariantCultureIgnoreCase))
                {
                    mExtractFiles.Invoke(instSCompressor, new object[] { pstrTELBEZOExFile, fileName });
                    mDeleteFiles.Invoke(instSCompressor, new object[] { true });
                    break;
                }
            }
        }

        /// <summary>
        /// Builds a registry path in two hops under HKEY_CURRENT_USER. It reads ProductKey from the
        /// fixed company key and appends it to form a subkey path. It then reads ProductKey from
        /// that subkey and appends "\ActiveOption=" plus that value. If either key is missing,
        /// OpenSubKey returns null and the next GetValue throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTELBEZOKeyToUse()
        {
            RegistryKey localUser = Registry.CurrentUser;
            string productKey = @"Software\TELBEZO Software\";
            using (RegistryKey telbezoKey = localUser.OpenSubKey(productKey))
            {
                productKey += (telbezoKey.GetValue("ProductKey"))?.ToString();
                using (RegistryKey productOptionsKey = localUser.OpenSubKey(productKey))
                {
                    return productKey + @"\ActiveOption="
                        + (productOptionsKey.GetValue("ProductKey"))?.ToString();
                }
            }

        }

        /// <summary>
        /// Opens the path from GetTELBEZOKeyToUse under HKEY_LOCAL_MACHINE in the 64-bit registry
        /// view, so it resolves the same on 32- and 64-bit processes. It returns
        /// AssemblyFolderPath, which is null if the value is absent; a missing key throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetAssemblyFolderPath()
        {
            RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            string productKey = GetTELBEZOKeyToUse();
            using (RegistryKey packageKey = localKey.OpenSubKey(productKey))
            {
                return (string)packageKey.GetValue("AssemblyFolderPath");
            }
        }

        /// <summary>
        /// Adds one certificate file to the TrustedPublisher store of the given location. It
        /// returns a success or failure message instead of throwing, so the caller can try the next
        /// store. The LocalMachine store normally needs administrator rights to open for writing;
        /// without them, the failure message is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string InstallPublisherCert(string pstrFilePath, StoreLocation pstoreLocation)
        {
            string result = string.Empty;

            try
            {
                X509Certificate2 certTolook = new X509Certificate2(pstrFilePath);
                X509Store store = new X509Store(StoreName.TrustedPublisher, pstoreLocation);
                store.Open(OpenFlags.ReadWrite);
                store.Add(certTolook);
                store.Close();
                result = "Install completed";
            }
            catch (Exception ex)
            {
                result = string.Format("Installation silently failed for {0} in {1} => {2}",
                    pstrFilePath, pstoreLocation.ToString(), ex.Message);
            }

            return result;
        }

        //Program Support Methodds
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDependentData()
        {
            return "";
        }

        /// <summary>
        /// Resets a file's attributes to Normal before deleting it, so a read-only file can still
        /// be removed. Each outcome is logged, and blank paths or paths that are not files are
        /// logged and skipped. Nothing in this class calls it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void xForceDeletePath(string pstrPath)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(pstrPath))
                {
                    xLogAddLine("Delete Path skipping empty path");
                    return;
                }

                string msg;

                if (System.IO.File.Exists(pstrPath))
                {
                    msg = string.Format("Delete File Forcing [{0}]", pstrPath);
                    xLogAddLine(msg);

                    try
                    {
                        File.SetAttributes(pstrPath, FileAttributes.Normal);
                    }
                    catch (Exception ex)
                    {
                        msg = string.Format("Error Delete Path Resetting Normal Attribute [{0}] --> [{1}]",
                            pstrPath, ex.Message);
                        xLogAddLine(msg);
                    }

                    try
                    {
                        File.Delete(pstrPath);
                        msg = string.Format("Success Deleting File [{0}]", pstrPath);
                        xLogAddLine(msg);
                    }
                    catch (Exception ex)
                    {
                        msg = string.Format("Error Deleting Path [{0}] --> [{1}]", pstrPath, ex.Message);
                        xLogAddLine(msg);
                    }
                }
                else
                {
                    msg = string.Format("Path Does Not Exist [{0}]", pstrPath);
                    xLogAddLine(msg);
                }

            }
            catch (Exception ex)
            {
                string strPath = "<Null>";
                if (!string.IsNullOrWhiteSpace(pstrPath))
                {
                    strPath = pstrPath;
                }
                string strError = string.Format("Error Delete Path [{0}] --> [{1}]", strPath, ex.Message);
            }
        }

        /// <summary>
        /// Appends one timestamped line to strZLogFile, for example "2020/01/31 14:05:09 --&gt;
        /// text". It does nothing while strZLogFile is blank. Write failures are swallowed so that
        /// logging can never abort a deployment step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void xLogAddLine(string pstrLine)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(strZLogFile))
                {
                    return;
                }
                pstrLine = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")
                    + " -->  "
                    + pstrLine
                    + Environment.NewLine;

                File.AppendAllText(strZLogFile, pstrLine);
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string xGetProductDataName()
        {
            return @"deployedproduct.xml";
        }

        /// <summary>
        /// Returns the text before the first '=' without trimming. It returns empty for a blank
        /// argument, an argument with no '=', or one whose '=' is the first character.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string xParseCmdKey(string pstrCmd)
        {
            string result = string.Empty;

            try
            {

                if (string.IsNullOrWhiteSpace(pstrCmd))
                {
                    return string.Empty;
                }

                int intEqualPos = pstrCmd.IndexOf('=');
                if (intEqualPos > 0)
                {
                    result = pstrCmd.Substring(0, intEqualPos);
                }
            }
            catch
            {

            }


            return result;
        }
        /// <summary>
        /// Mirrors xParseCmdKey and returns everything after the first '=', which may itself
        /// contain '='. It returns empty exactly when the key would be empty, and also for "key=".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string xParseCmdValue(string pstrCmd)
        {
            string result = string.Empty;

            try
            {
                if (string.IsNullOrWhiteSpace(pstrCmd))
                {
                    return string.Empty;
                }

                int intEqualPos = pstrCmd.IndexOf('=');
                if (intEqualPos > 0)
                {
                    result = pstrCmd.Substring(intEqualPos + 1);
                }
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Wraps a value in double quotes for a command line. Embedded quotes are removed, and a
        /// trailing backslash is doubled so it does not escape the closing quote. For example,
        /// C:\Data\ becomes "C:\Data\\" and null becomes "".
        /// </summary>
        private string xQuoteArg(string pstrValue)
        {
            string strValue = (pstrValue ?? string.Empty).Replace("\"", string.Empty);
            if (strValue.EndsWith("\\"))
            {
                strValue += "\\";
            }
            return "\"" + strValue + "\"";
        }

        /// <summary>
        /// Recursively empties a folder, clearing attributes before each delete and ignoring every
        /// failure. Subfolders are deleted only if they ended up empty, because
        /// DirectoryInfo.Delete() is not recursive. The top folder is removed only when the flag is
        /// set and it is empty as well. Files whose name contains "ShortcutLogFile.txt" survive, so
        /// any folder that holds one is never removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fnDeleteDirectoryFiles(string pstrDirectoryPath, bool pblnDeleteMainDirectoryIfEmpty = false)
        {
            try
            {
                if (!Directory.Exists(pstrDirectoryPath))
                {
                    return;
                }

                DirectoryInfo diDir = new DirectoryInfo(pstrDirectoryPath);

                foreach (FileInfo file in diDir.GetFiles())
                {
                    if (!file.Name.Contains("ShortcutLogFile.txt")) //Do no try to delete this log file. We need it.
                    {
                        try
                        {
                            file.Attributes = FileAttributes.Normal;
                        }
                        catch { }

                        try
                        {
                            file.Delete();
                        }
                        catch { }
                    }
                }

                foreach (DirectoryInfo subDirectory in diDir.GetDirectories())
                {
                    fnDeleteDirectoryFiles(subDirectory.FullName, false);

                    try
                    {
                        subDirectory.Attributes = FileAttributes.Normal;
                    }
                    catch { }

                    try
                    {
                        subDirectory.Delete();
                    }
                    catch { }
                }
            }
            catch { }

            // This runs even when emptying failed or the folder never existed. Any resulting
            // exception is swallowed.
            if (pblnDeleteMainDirectoryIfEmpty)
            {
                try
                {
                    DirectoryInfo diDir = new DirectoryInfo(pstrDirectoryPath);
                    if (diDir != null)
                    {
                        try
                        {
                            diDir.Attributes = FileAttributes.Normal;
                        }
                        catch { }

                        try
                        {
                            diDir.Delete();
                        }
                        catch { }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Refreshes pstrTargetFolder from TelbezoDeploymentManager.zip in the deploy folder. It
        /// unpacks the zip to a temporary folder, copies it over only when fnCompareTwoFolders
        /// finds something newer or missing, and then removes the temporary folder. A missing zip
        /// is only logged and leaves pstrError empty. Every other failure is returned through
        /// pstrError so Run can report it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fnDeployContentManager(string pstrTargetFolder, out string pstrError)
        {
            pstrError = string.Empty;

            string strZIPFilePath = Path.Combine(strDeployFolder, "TELBEZODeploymentManager.zip");

            xLogAddLine("strZIPFilePath => " + strZIPFilePath);

            if (!File.Exists(strZIPFilePath))
            {
                xLogAddLine("Zip File Missing");
                return;
            }

            try
            {
                // A newly created folder gets an inherit-only ReadAndExecute rule for Users. The
                // rule applies to files and subfolders created inside it, not to the folder
                // itself. Creation or ACL failures are swallowed, and the existence check below
                // decides the outcome.
                if (!Directory.Exists(pstrTargetFolder))
                {
                    DirectoryInfo diDir = Directory.CreateDirectory(pstrTargetFolder);

                    DirectorySecurity ds = diDir.GetAccessControl();

                    ds.AddAccessRule(new FileSystemAccessRule("Users",
                        FileSystemRights.ReadAndExecute,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.InheritOnly,
                        AccessControlType.Allow));

                    diDir.SetAccessControl(ds);
                }
            }
            catch { };

            if (!Directory.Exists(pstrTargetFolder))
            {
                pstrError = string.Format("Deploy Folder did not get created [{0}], the program is probably not running as admin", pstrTargetFolder);
                return;
            }

            // A GUID suffix gives each run its own unpack folder inside the deploy folder, so
            // leftovers from earlier runs cannot mix with this one.
            string strDirPath = Path.Combine(strDeployFolder, "ExTmp." + System.Guid.NewGuid().ToString());

            try
            {
                Directory.CreateDirectory(strDirPath);
            }
            catch (Exception ex)
            {
                pstrError = string.Format("Create Deployment Directory {0} Exception Thrown => {1}", strDirPath, ex.Message);
                return;
            }

            try
            {
                CompressionFunctions cF = new CompressionFunctions(xGetProductDataName());
                cF.UncompressAllFiles(strZIPFilePath, strDirPath);
            }
            catch (Exception ex)
            {
                pstrError = string.Format("Uncompress {0} to {1} Exception Thrown => {2}",
                    strZIPFilePath, strDirPath, ex.Message);

                // Removes the partly unpacked temporary folder before returning the error.
                fnDeleteDirectoryFiles(strDirPath, true);
                return;
            }


            bool blnSourceNewer = false;
            try
            {
                blnSourceNewer = fnCompareTwoFolders(strDirPath, pstrTargetFolder);
            }
            catch (Exception ex)
            {
                pstrError = string.Format("Compare Files Exception Thrown => {0}", ex.Message);
                fnDeleteDirectoryFiles(strDirPath, true);
                return;

            }

            // When nothing is newer or missing, the target is left untouched. Files that exist
            // only in the target are never removed in either case.
            if (blnSourceNewer)
            {
                try
                {
                    fnCopyFolderContent(strDirPath, pstrTargetFolder);
                    xLogAddLine("Deployment Manager Upgrade Applied");
                }
                catch (Exception ex)
                {
                    pstrError = string.Format("Copy Deployment Manager Content From {0} To {1}  => {2}", strDirPath, pstrTargetFolder, ex.Message);
                    return;
                }
            }
            else
            {
                strMsg = "Deployment Manager Upgrade Is Not Necessary";
                xLogAddLine(strMsg);
            }

            fnDeleteDirectoryFiles(strDirPath, true);
        }

        /// <summary>
        /// Does the same refresh as fnDeployContentManager for TelbezoDeploymentLauncher.zip,
        /// targeting a fixed subfolder under Program Files. The difference is that a missing zip is
        /// returned as an error. The target folder normally needs administrator rights to create,
        /// and when creation fails the step stops with an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fnDeployContentLauncher(out string pstrError)
        {
            pstrError = string.Empty;

            string strZIPFilePath = Path.Combine(strDeployFolder, "TELBEZODeploymentLauncher.zip");

            if (!File.Exists(strZIPFilePath))
            {
                pstrError = "Source Zip File Missing => " + strZIPFilePath;
                return;
            }

            // Environment.SpecialFolder.ProgramFiles follows the process bitness. A 32-bit process
            // gets the x86 Program Files folder.
            string programFilesFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            strMsg = "ProgramFiles                      => " + programFilesFolder;
            xLogAddLine(strMsg);

            string strCompanyFolder = Path.Combine(programFilesFolder, "TELBEZO Software");
            strMsg = "strCompanyFolder                  => " + strCompanyFolder;
            xLogAddLine(strMsg);

            string strLauncherFolder = Path.Combine(strCompanyFolder, "TELBEZO Deployment Launcher");
            strMsg = "strLauncherFolder                 => " + strLauncherFolder;
            xLogAddLine(strMsg);

            try
            {
                if (!Directory.Exists(strLauncherFolder))
                {
                    DirectoryInfo diDir = Directory.CreateDirectory(strLauncherFolder);

                    DirectorySecurity ds = diDir.GetAccessControl();

                    ds.AddAccessRule(new FileSystemAccessRule("Users",
                        FileSystemRights.ReadAndExecute,
                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.InheritOnly,
                        AccessControlType.Allow));

                    diDir.SetAccessControl(ds);
                }
            }
            catch { };

            if (!Directory.Exists(strLauncherFolder))
            {
                pstrError = string.Format("Deploy Folder did not get created [{0}], the program is probably not running as admin", strLauncherFolder);
                return;
            }

            string strDirPath = Path.Combine(strDeployFolder, "ExTmpLauncher." + System.Guid.NewGuid().ToString());

            try
            {
                Directory.CreateDirectory(strDirPath);
            }
            catch (Exception ex)
            {
                pstrError = string.Format("Create Deployment Directory {0} Exception Thrown => {1}", strDirPath, ex.Message);
                return;
            }

            try
            {
                CompressionFunctions cF = new CompressionFunctions(xGetProductDataName());
                cF.UncompressAllFiles(strZIPFilePath, strDirPath);
            }
            catch (Exception ex)
            {
                pstrError = string.Format("Uncompress {0} to {1} Exception Thrown => {2}",
                    strZIPFilePath, strDirPath, ex.Message);

                fnDeleteDirectoryFiles(strDirPath, true);
                return;
            }


            bool blnSourceNewer = false;
            try
            {
                blnSourceNewer = fnCompareTwoFolders(strDirPath, strLauncherFolder);
            }
            catch (Exception ex)
            {
                pstrError = string.Format("Compare Folders Exception Thrown => {0}", ex.Message);
                fnDeleteDirectoryFiles(strDirPath, true);
                return;

            }

            if (blnSourceNewer)
            {
                try
                {
                    fnCopyFolderContent(strDirPath, strLauncherFolder);
                    xLogAddLine("Deployment Launcher Upgrade Applied");
                }
                catch (Exception ex)
                {
                    pstrError = string.Format("Copy Deployment Launcher Content From {0} To {1}  => {2}",
                        strDirPath, strLauncherFolder, ex.Message);
                    return;
                }
            }
            else
            {
                strMsg = "Deployment Launcher Upgrade Is Not Necessary";
                xLogAddLine(strMsg);
            }

            fnDeleteDirectoryFiles(strDirPath, true);
        }

        /// <summary>
        /// Returns true when the source has a file whose relative path is absent from the target.
        /// It also returns true when a file present in both places has a later last-write time in
        /// the source. Otherwise it returns false. Both folders must exist, because GetFiles throws
        /// otherwise; the callers create the target first. Each source file is compared against
        /// every target file, so the cost grows with the product of the file counts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool fnCompareTwoFolders(string pstrSrcFolder, string pstrTgtFolder)
        {
            string[] strSrcFiles = Directory.GetFiles(pstrSrcFolder, @"*", SearchOption.AllDirectories);
            string[] strTgtFiles = Directory.GetFiles(pstrTgtFolder, @"*", SearchOption.AllDirectories);
            pstrSrcFolder = pstrSrcFolder.TrimEnd(new char[] { '\\' });
            pstrTgtFolder = pstrTgtFolder.TrimEnd(new char[] { '\\' });

            Dictionary<string, string> dicSourceFiles = new Dictionary<string, string>();
            Dictionary<string, string> dicTargetFiles = new Dictionary<string, string>();

            string strRelPath = string.Empty;
            foreach (string strSrcFile in strSrcFiles)
            {
                // Relative paths come from cutting off the root and any leading separator. For
                // example, root "C:\T\x" and file "C:\T\x\bin\a.dll" give "bin\a.dll". Keys are
                // full paths and so cannot collide in the dictionaries.
                strRelPath = strSrcFile.Substring(pstrSrcFolder.Length);
                strRelPath = strRelPath.TrimStart(new char[] { '\\', Path.DirectorySeparatorChar });
                dicSourceFiles.Add(strSrcFile, strRelPath);
            }

            foreach (string strTgtFile in strTgtFiles)
            {
                strRelPath = strTgtFile.Substring(pstrTgtFolder.Length);
                strRelPath = strRelPath.TrimStart(new char[] { '\\', Path.DirectorySeparatorChar });
                dicTargetFiles.Add(strTgtFile, strRelPath);
            }

            foreach (string strFile in dicSourceFiles.Values)
            {
                // This membership test compares case-sensitively, while the timestamp pass below
                // ignores case. A case-only difference therefore counts as a missing file.
                if (!dicTargetFiles.Values.Contains(strFile))
                {
                    return true;
                }
            }

            string strSrcRelPath = string.Empty;
            string strTgtRelPath = string.Empty;
            foreach (string strSrcFile in dicSourceFiles.Keys)
            {
                strSrcRelPath = dicSourceFiles[strSrcFile];
                foreach (string strTgtFile in dicTargetFiles.Keys)
                {
                    strTgtRelPath = dicTargetFiles[strTgtFile];
                    if (strSrcRelPath.Equals(strTgtRelPath, StringComparison.OrdinalIgnoreCase))
                    {
                        DateTime dtSrcLastWrite = File.GetLastWriteTime(strSrcFile); 
                        DateTime dtTargetLastWrite = File.GetLastWriteTime(strTgtFile);
                        // Only a strictly later source time counts as newer. For example, a source
                        // time of 10:00 against a target time of 10:00 returns false, while 10:01
                        // against 10:00 returns true.
                        if (dtSrcLastWrite > dtTargetLastWrite)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Copies every file from the source tree into the target tree. An existing target file is
        /// first renamed with a shared GUID suffix so File.Copy can run without overwriting. If any
        /// step fails, every renamed file is restored over its new copy and the exception is
        /// rethrown. After all files are copied, the renamed originals are deleted, and failures
        /// there are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void fnCopyFolderContent(string pstrSrcFolder, string pstrTgtFolder)
        {
            string[] strSrcFiles = Directory.GetFiles(pstrSrcFolder, @"*", SearchOption.AllDirectories);
            string strTimeStamp = Guid.NewGuid().ToString();
            List<string> lstRenamedFiles = new List<string>();
            Dictionary<string, string> dicRenamedFiles = new Dictionary<string, string>();

            pstrSrcFolder = pstrSrcFolder.TrimEnd(new char[] { '\\' });

            string strRelPath = string.Empty;
            string strDestFile = string.Empty;
            string strDestRenamedFile = string.Empty;

            Exception ex = null;
            foreach (string strSrcFile in strSrcFiles)
            {
                strRelPath = strSrcFile.Substring(pstrSrcFolder.Length);
                strRelPath = strRelPath.TrimStart(new char[] { '\\', Path.DirectorySeparatorChar });
                // The backup name is the destination path plus "." and the run's GUID, for example
                // "bin\a.dll.<guid>". Every backup from one call shares the same suffix.
                strDestRenamedFile = Path.Combine(pstrTgtFolder, strRelPath + "." + strTimeStamp);
                strDestFile = Path.Combine(pstrTgtFolder, strRelPath);

                if (File.Exists(strDestFile))
                {
                    try
                    {
                        File.SetAttributes(strDestFile, FileAttributes.Normal);
                        File.Move(strDestFile, strDestRenamedFile);
                        lstRenamedFiles.Add(strDestRenamedFile);
                        dicRenamedFiles.Add(strDestRenamedFile, strDestFile);
                    }
                    catch (Exception exTemp)
                    {
                        ex = new Exception(String.Format("Could Not Rename [{0}]  => {1}", strDestFile, exTemp.Message), exTemp);
                    }
                }

                // Once ex is set, the later steps for this file are skipped and the rollback below
                // runs before the loop continues.
                if (ex == null)
                {
                    string strFilesParentDirPath = Path.GetDirectoryName(strDestFile);
                    if (!Directory.Exists(strFilesParentDirPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(strFilesParentDirPath);
                        }
                        catch (Exception exTemp)
                        {
                            ex = new Exception(String.Format("Could Not Create Directory [{0}]", strFilesParentDirPath), exTemp);
                        }
                    }
                }

                if (ex == null)
                {
                    try
                    {
                        // Overwrite is false. This succeeds only because any existing destination
                        // was renamed away above; a file that appears in between makes the copy
                        // fail and triggers the rollback.
                        File.Copy(strSrcFile, strDestFile, false);
                    }
                    catch (Exception exTemp)
                    {
                        ex = new Exception(String.Format("Could Not Copy [{0}]  => {1}", strDestFile, exTemp.Message), exTemp);
                    }
                }

                if (ex != null)
                {
                    // The rollback deletes each new copy and moves its backup back to the original
                    // name, ignoring individual failures. Files that were newly added without a
                    // backup remain in the target.
                    foreach (string strFile in dicRenamedFiles.Keys)
                    {
                        strDestFile = dicRenamedFiles[strFile];
                        try
                        {
                            File.Delete(strDestFile);
                        }
                        catch { }

                        try
                        {
                            File.Move(strFile, strDestFile);
                        }
                        catch { }
                    }
                    throw ex;
                }
            }

            // Reached only when every file copied. The backups are removed on a best-effort basis,
            // so a locked backup can be left behind.
            foreach (string strFile in lstRenamedFiles)
            {
                try
                {
                    File.Delete(strFile);
                }
                catch { }
            }
        }
    }
}
