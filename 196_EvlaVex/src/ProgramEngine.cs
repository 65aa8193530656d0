using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Management;

// TELBEZO Primary reference
using TELBEZO.Util.CompressionTools;

using TELBEZO.Products.Data;
using TELBEZO.Licensing.Client;

using Microsoft.Win32;

using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace EvlaVex
{
    class ProgramEngine
    {
        internal String ProductFolder;
        internal String SubDeploymentFolder;
        internal String StartVersion;
        internal String EndVersion;
        internal String DomainName;
        internal String UserName;
        internal String LicenseServerPaths;
        internal String LicenseServerTypes;
        internal bool IsSilent;
        internal String ServerName;
        internal String LogMessage;
        internal String LogFilePath;
        internal bool INSTALL_MODE_SUPPORT_ALL_USERS;
        internal bool RunLicenseActivation;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ProgramEngine(String[] args)
        {
            // Setup defaults
            ProductFolder = String.Empty;
            SubDeploymentFolder = String.Empty;
            StartVersion = String.Empty;
            EndVersion = String.Empty;
            LicenseServerPaths = String.Empty;
            ServerName = String.Empty;
            LicenseServerTypes = String.Empty;
            IsSilent = false;
            DomainName = String.Empty;
            UserName = String.Empty;
            LogMessage = String.Empty;
            LogFilePath = String.Empty;
            RunLicenseActivation = true;

            if (args == null || args.Length == 0)
            {
                return;
            }

            String tKeyName = String.Empty;
            String tLowerKeyName = String.Empty;
            foreach (String tArg in args)
            {
                WriteLog("Testing: " + tArg);

                tKeyName = GetGroupingKey(tArg);
                tLowerKeyName = GetGroupingKeyValue(tArg);

                WriteLog("Current Argument Key: " + tKeyName);
                WriteLog("Current Argument Value: " + tLowerKeyName);

                switch (tKeyName)
                {
                    case "qqijkqpqoeU4EmA`Dk1N":
                        ProductFolder = tLowerKeyName;
                        if (String.IsNullOrWhiteSpace(ProductFolder) || !Directory.Exists(ProductFolder))
                        {
                            break;
                        }
                        LogFilePath = Path.Combine(ProductFolder, "@qn{Dr{_\\m^");
                        break;
                    case "`poOklodjkj}yH`vK~UMZVsj":
                        SubDeploymentFolder = tLowerKeyName;
                        break;
                    case "|g[h6":
                        StartVersion = tLowerKeyName;
                        break;
                    case "|{D":
                        EndVersion = tLowerKeyName;
                        break;
                    case "Xs{lWO_ZWX":
                        DomainName = tLowerKeyName;
                        break;
                    case "Xycjz}VMIUDGr@he":
                        UserName = tLowerKeyName;
                        break;
                    case "QPmjn@QjUdgnuePunqIE":
                        LicenseServerPaths = tLowerKeyName;
                        break;
                    case "PjjySdbfdJ``iOnli`ghND":
                        LicenseServerTypes = tLowerKeyName;
                        break;
                    case "KoQn~}Of{yyYzi~sN":
                        if (bool.TryParse(tLowerKeyName, out RunLicenseActivation))
                        {
                            break;
                        }
                        RunLicenseActivation = true;
                        break;
                    case "PKLBPLILQPjhPPKLBPLILQPki@oNfl":
                        IsSilent = true;
                        break;
                    case "XkwrsKXcUdgnuePunqIE":
                        ServerName = tLowerKeyName;
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ProcessCustomActions()
        {
            if (String.IsNullOrWhiteSpace(ServerName))
            {
                ProcessInstall();
                return;
            }

            ProcessServerConfiguration();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ProcessInstall()
        {
            try
            {
                try
                {
                    if (UacHelper.IsProcessElevated())
                    {
                        WriteLog(" ProcessElevated = TRUE");
                    }
                    else
                    {
                        WriteLog(" ProcessElevated = False");
                    }
                }
                catch { }

                LogMessage = ("@`qOujji~O" +
                    "rm[m/");
                WriteLog(LogMessage);
                LogMessage = "ProductFolder = " + ProductFolder;
                WriteLog(LogMessage);
                LogMessage = "SubDeploymentFolder = " + SubDeploymentFolder;
                WriteLog(LogMessage);
                if (SubDeploymentFolder == "")
                {
                    INSTALL_MODE_SUPPORT_ALL_USERS = true;
                    LogMessage = "INSTALL_MODE_SUPPORT_ALL_USERS set to TRUE";
                }
                else
                {
                    INSTALL_MODE_SUPPORT_ALL_USERS = false;
                    LogMessage = "INSTALL_MODE_SUPPORT_ALL_USERS set to FALSE";
                }
                WriteLog(LogMessage);

                if (!IsSilent)
                {
                    LogMessage = "" + DomainName;
                    WriteLog(LogMessage);
                    LogMessage = "" + UserName;
                    WriteLog(LogMessage);
                    LogMessage = "" + LicenseServerPaths;
                    WriteLog(LogMessage);
                    LogMessage = "" + LicenseServerTypes;
                    WriteLog(LogMessage);
                    LogMessage = "" + RunLicenseActivation.ToString();
                    WriteLog(LogMessage);
                }

                String tProgramData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                LogMessage = "tProgramData = " + tProgramData;
                WriteLog(LogMessage);

                String tLicCpiFolder = String.Empty;
                tLicCpiFolder = Path.Combine(tProgramData, "Apollo");
                LogMessage = "tLicCpiFolder = " + tLicCpiFolder;
                WriteLog(LogMessage);

                LogMessage = "IsSilent = " + (IsSilent.ToString());
                WriteLog(LogMessage);

                String tFileToProcess = String.Empty;
                SetupCPIsFromArchive(tLicCpiFolder, "Apollo_Setup.lic", out tFileToProcess);
                if (!String.IsNullOrWhiteSpace(tFileToProcess))
                {
                    String tMessage = "Custom error while trying to setup CPI license information:" + Environment.NewLine + Environment.NewLine +
                        "Error:" + Environment.NewLine + Environment.NewLine +
                        "Setup CPI folder:" + Environment.NewLine + Environment.NewLine +
                        "{0}";
                    LogMessage = string.Format(tMessage, tFileToProcess, tLicCpiFolder);
                    WriteLog(LogMessage);

                    if (!INSTALL_MODE_SUPPORT_ALL_USERS)
                    {
                        frmScrollableMessage tFrmMessage = new frmScrollableMessage();
                        tFrmMessage.txtMessage.Text = LogMessage;
                        tFrmMessage.ShowDialog();
                    }
                }

                WriteLog("Before calling SetupHCPAElLic");

                tFileToProcess = String.Empty;

                SetupCPIsFromArchive(out tFileToProcess);
                if (!String.IsNullOrWhiteSpace(tFileToProcess))
                {
                    String tMessage = "Error while trying to setup CPI license information:" + Environment.NewLine + Environment.NewLine +
                        "Error:" + Environment.NewLine + Environment.NewLine +
                        "" + Environment.NewLine + Environment.NewLine +
                        "{0}";
                    LogMessage = string.Format(tMessage, tFileToProcess);
                    WriteLog(LogMessage);

                    if (!INSTALL_MODE_SUPPORT_ALL_USERS)
                    {
                        frmScrollableMessage tFrmMessage = new frmScrollableMessage();
                        tFrmMessage.txtMessage.Text = LogMessage;
                        tFrmMessage.ShowDialog();
                    }
                }

                if (!IsSilent)
                {
                    bool tMatched = IsWmiConditionMet(".", null, null, null);
                    if (tMatched)
                    {
                        CopyVariantFilesToFolder(ProductFolder, SubDeploymentFolder);
                    }
                    else
                    {
                        CopyVariantFilesToFolder(ProductFolder, SubDeploymentFolder);
                    }

                    int tStartVersion;
                    int tEndVersion;
                    if (ProductFolder.ToUpperInvariant().Contains("" + EndVersion + @"\") && int.TryParse(StartVersion, out tStartVersion) && int.TryParse(EndVersion, out tEndVersion))
                    {
                        String tVersionFolder = String.Empty;
                        for (int tVersion = tStartVersion; tVersion < tEndVersion; tVersion++)
                        {
                            tVersionFolder = ProductFolder.Replace(@"\" + EndVersion + @"\", @"\" + tVersion.ToString() + @"\");
                            if (tMatched)
                            {
                                CopyVariantFilesToFolder(tVersionFolder, SubDeploymentFolder);
                            }
                            else
                            {
                                CopyVariantFilesToFolder(tVersionFolder, SubDeploymentFolder);
                            }
                        }
                    }

                    ProductDeploymentData tProductDeploymentData = null;

                    try
                    {
                        Directory.SetCurrentDirectory(ProductFolder);
                        LogMessage = "Setup current working directory: " + ProductFolder + "";
                        WriteLog(LogMessage);
                    }
                    catch (Exception ex)
                    {
                        LogMessage = "Custom error while trying to set current working directory: " + ProductFolder + ": " + ex.Message;
                        WriteLog(LogMessage);
                    }

                    try
                    {
                        tProductDeploymentData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", ProductFolder);
                        LogMessage = String.Format("Loaded Product Deployment Data");
                        WriteLog(LogMessage);

                        LogMessage = String.Format(" ProductDeploymentData.Name = {0}", tProductDeploymentData.Name);
                        WriteLog(LogMessage);

                        LogMessage = String.Format(" ProductDeploymentData.LicensingName = {0}", tProductDeploymentData.LicensingName);
                        WriteLog(LogMessage);

                        LogMessage = String.Format(" ProductDeploymentData.LicensingId = {0}", tProductDeploymentData.LicensingId.ToString());
                        WriteLog(LogMessage);
                    }
                    catch (Exception ex)
                    {
                        LogMessage = String.Format("Could not load product deployment data from {0}: Error = {1}", ProductFolder, ex.ToString());
                        WriteLog(LogMessage);
                    }

                    if (tProductDeploymentData == null)
                    {
                        LogMessage = "tProductDeploymentData is NULL, aborting";
                        WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Before calling LicensingSettings and any necessary calls to set parameters";
                        WriteLog(LogMessage);

                        String tPath = String.Empty;
                        Process tExeProcess = null;
                        LicensingSettings tLicensingSettings = null;

                        try
                        {
                            String tInstallStrVersion = tProductDeploymentData.VersionName;
                            if (!tInstallStrVersion.StartsWith("v"))
                            {
                                tInstallStrVersion = "v" + tInstallStrVersion;
                            }

                            tInstallStrVersion = tInstallStrVersion.Substring(0, 4);

                            LogMessage = String.Format("Calling Licensing Settings with Name: {0}, version: {1}", tProductDeploymentData.Name, tInstallStrVersion);
                            WriteLog(LogMessage);

                            tLicensingSettings = new LicensingSettings("Apollo", ProductFolder, tProductDeploymentData.Name, tInstallStrVersion);
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Error while trying to set Licensing Settings Type to Enterprise." + ex.Message;
                            WriteLog(LogMessage);
                        }

                        try
                        {
                            if (!String.IsNullOrWhiteSpace(LicenseServerPaths) && tLicensingSettings != null)
                            {
                                tLicensingSettings.LicenseType = LicenseType.CloudShared;
                                tLicensingSettings.LicenseServerPaths = LicenseServerPaths;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Error while trying to set Licensing Settings Path: " + ex.Message;
                            WriteLog(LogMessage);
                        }

                        try
                        {
                            if (!String.IsNullOrWhiteSpace(LicenseServerTypes) && tLicensingSettings != null && LicenseServerTypes.ToUpperInvariant() == "BOTH")
                            {
                                tLicensingSettings.LicenseType = LicenseType.CloudShared | LicenseType.NetworkFloating;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Error while trying to set Licensing Settings Type to both: " + ex.Message;
                            WriteLog(LogMessage);
                        }

                        try
                        {
                            if (!String.IsNullOrWhiteSpace(DomainName) && !String.IsNullOrWhiteSpace(UserName))
                            {
                                LogMessage = String.Format("Running winlgeninstall to generate Silverlight Assembly Service Name = {0}, and ServerName = {1}", DomainName, UserName);
                                WriteLog(LogMessage);

                                tPath = Path.Combine(tLicCpiFolder, @"TELBEZO\WinLgen.exe");
                                LogMessage = "";
                                WriteLog(LogMessage);

                                Int32 tLicensingId = tProductDeploymentData.LicensingId;
                                LogMessage = String.Format("", tLicensingId.ToString());
                                WriteLog(LogMessage);

                                String tDomainName = DomainName;
                                String tArgs = "-ticks:" + tLicensingId.ToString() + " -utc:Y -d:" + QuoteArgument(tDomainName) + " -n:" + QuoteArgument(UserName);

                                ProcessStartInfo tStartInfo = new ProcessStartInfo(tPath, tArgs);
                                tStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                tStartInfo.UseShellExecute = true;
                                tStartInfo.CreateNoWindow = true;
                                tStartInfo.Verb = "runas";

                                LogMessage = String.Format("Calling: {0} {1}", tPath, tArgs);
                                WriteLog(LogMessage);

                                tExeProcess = Process.Start(tStartInfo);
                                Int32 timeout = 15000;
                                Boolean hasExited = tExeProcess.WaitForExit(timeout);

                                if (hasExited && tExeProcess.ExitCode == 0)
                                {
                                    LogMessage = "Successfully called winlgeninstall";
                                    WriteLog(LogMessage);

                                    if (tLicensingSettings != null)
                                    {
                                        try
                                        {
                                            tLicensingSettings.LicenseType = LicenseType.NodeLocked;
                                        }
                                        catch (Exception ex)
                                        {
                                            LogMessage = "Error while trying to set Licensing Settings Type to STORE: " + ex.Message;
                                            WriteLog(LogMessage);
                                        }
                                    }
                                }
                                else if (hasExited && tExeProcess.ExitCode != 0)
                                {
                                    LogMessage = "A non zero exit code for winlgeninstall." + tExeProcess.ExitCode.ToString();
                                    WriteLog(LogMessage);
                                }
                                else if (!hasExited)
                                {
                                    LogMessage = "winlgeninstall did not exit in the allotted time, killing the process";
                                    WriteLog(LogMessage);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Error while trying to run winlgeninstall. Error: " + ex.Message;
                            WriteLog(LogMessage);
                        }

                        if (tExeProcess != null && !tExeProcess.HasExited)
                        {
                            try
                            {
                                LogMessage = "ExeProcess running, Killing it";
                                WriteLog(LogMessage);

                                tExeProcess.Kill();
                            }
                            catch (Exception ex)
                            {
                                LogMessage = "Error while trying to kill winlgeninstall.exe " + ex.ToString();
                                WriteLog(LogMessage);
                            }
                        }
                    }

                    LogMessage = "After calling LicenseSettings and any necessary calls to set parameters";
                    WriteLog(LogMessage);

                    if (RunLicenseActivation)
                    {
                        String tHandleHJOFilePath = Path.Combine(ProductFolder, "");

                        if (File.Exists(tHandleHJOFilePath))
                        {
                            LogMessage = "Before calling SetupHandleHJOFileToSilentModel(tHandleHJOFilePath, out tLogStr):";
                            WriteLog(LogMessage);

                            SetupHandleHJOFileToSilentModel(tHandleHJOFilePath, out tFileToProcess);
                            if (!String.IsNullOrWhiteSpace(tFileToProcess))
                            {
                                WriteLog(tFileToProcess);
                            }
                            else
                            {
                                try
                                {
                                    File.WriteAllText(Path.Combine(ProductFolder, "Handle.HAFile"), "");
                                }
                                catch
                                { }

                                LogMessage = "After calling SetupHandleHJOFileToSilentModel(tHandleHJOFilePath, out tLogStr), SUCCESS";
                                WriteLog(LogMessage);
                            }
                        }
                    }

                    LogMessage = "Before Updating any resource files";
                    WriteLog(LogMessage);

                    String tConfigFolder = Path.Combine(tProgramData, "");
                    if (!Directory.Exists(tConfigFolder))
                    {
                        try
                        {
                            LogMessage = String.Format("", tConfigFolder);
                            WriteLog(LogMessage);
                            Directory.CreateDirectory(tConfigFolder);
                            LogMessage = String.Format("", tConfigFolder);
                            WriteLog(LogMessage);
                        }
                        catch (Exception ex)
                        {
                            LogMessage = String.Format("", tConfigFolder, ex.Message);
                            WriteLog(LogMessage);
                        }
                    }

                    String tSettingKey = "";
                    Boolean tSettingFound = false;
                    // An empty file pattern finds no file on Windows; Mono throws on it, so it is not searched
                    String tConfigFilePattern = "";
                    foreach (String tConfigFile in tConfigFilePattern.Length == 0 ? new String[0] : Directory.GetFiles(tConfigFolder, tConfigFilePattern, SearchOption.TopDirectoryOnly))
                    {
                        tSettingFound = false;
                        try
                        {
                            LogMessage = String.Format("", tConfigFile);
                            WriteLog(LogMessage);

                            String[] tLines = File.ReadAllLines(tConfigFile);
                            for (int tLineIndex = 0; tLineIndex < tLines.Length; tLineIndex++)
                            {
                                String tLine = tLines[tLineIndex];
                                if (tLine.Trim().StartsWith(tSettingKey, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    if (tLine.Substring(tSettingKey.Length).ToUpperInvariant() == "")
                                    {
                                        tLines[tLineIndex] = tSettingKey + "";
                                    }
                                    tSettingFound = true;
                                    break;
                                }
                            }

                            if (tSettingFound)
                            {
                                LogMessage = String.Format("", tConfigFile);
                                WriteLog(LogMessage);
                                File.WriteAllLines(tConfigFile, tLines);
                            }
                            else
                            {
                                LogMessage = String.Format("", tConfigFile);
                                WriteLog(LogMessage);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = String.Format("", tConfigFile, ex.Message);
                            WriteLog(LogMessage);
                        }
                    }

                    LogMessage = "After Updating any resource files";
                    WriteLog(LogMessage);
                }

                foreach (String tFile in Directory.GetFiles(ProductFolder, "*.cert", SearchOption.AllDirectories))
                {
                    WriteLog(String.Format("Installing {0} in {1}", tFile, StoreLocation.CurrentUser.ToString()));
                    String tReturn = SetupCertificate(tFile, StoreLocation.CurrentUser);

                    if (!String.IsNullOrEmpty(tReturn))
                    {
                        WriteLog(tReturn);
                    }

                    WriteLog(String.Format("Installing {0} in {1}", tFile, StoreLocation.LocalMachine.ToString()));
                    tReturn = SetupCertificate(tFile, StoreLocation.LocalMachine);

                    if (!String.IsNullOrEmpty(tReturn))
                    {
                        WriteLog(tReturn);
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                LogMessage = "" + ex.ToString();
                WriteLog(LogMessage);
                return;
            }
            finally
            {
                LogMessage = "";
                WriteLog(LogMessage);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private String SetupCertificate(String tFilePath, StoreLocation tStoreLocation)
        {
            String tReturnMessage = String.Empty;
            try
            {
                X509Certificate2 cert = new X509Certificate2(tFilePath);
                X509Store store = new X509Store(StoreName.TrustedPublisher, tStoreLocation);
                store.Open(OpenFlags.ReadWrite);
                store.Add(cert);
                store.Close();

                tReturnMessage = "Success";
            }
            catch (Exception ex)
            {
                tReturnMessage = String.Format("There was an Error, while trying to Setup Certificate {0} in the store {1}: {2}", tFilePath, tStoreLocation.ToString(), ex.Message);
            }

            return tReturnMessage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteFileWithLogging(String tFilePath)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(tFilePath))
                {
                    WriteLog("");
                    return;
                }

                String tLogStr;
                if (File.Exists(tFilePath))
                {
                    tLogStr = String.Format("", tFilePath);
                    WriteLog(tLogStr);
                    try
                    {
                        GrantAuthenticatedUsersAccess(tFilePath);
                    }
                    catch (Exception ex)
                    {
                        tLogStr = String.Format("", tFilePath, ex.Message);
                        WriteLog(tLogStr);
                    }

                    try
                    {
                        File.SetAttributes(tFilePath, FileAttributes.Normal);
                    }
                    catch (Exception ex)
                    {
                        tLogStr = String.Format("", tFilePath, ex.Message);
                        WriteLog(tLogStr);
                    }

                    try
                    {
                        File.Delete(tFilePath);
                        tLogStr = String.Format("", tFilePath);
                        WriteLog(tLogStr);
                    }
                    catch (Exception ex)
                    {
                        tLogStr = String.Format("", tFilePath, ex.Message);
                        WriteLog(tLogStr);
                    }
                }
                else
                {
                    String tNotFoundStr = String.Format("", tFilePath);
                    WriteLog(tNotFoundStr);
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GrantAuthenticatedUsersAccess(String tFilePath)
        {
            try
            {
                FileSecurity tFileSecurity = File.GetAccessControl(tFilePath);
                SecurityIdentifier tAuthenticatedUsers = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
                tFileSecurity.AddAccessRule(new FileSystemAccessRule(tAuthenticatedUsers, FileSystemRights.Modify | FileSystemRights.Synchronize, InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow));
                File.SetAccessControl(tFilePath, tFileSecurity);
                WriteLog("" + tFilePath);
            }
            catch (Exception ex)
            {
                WriteLog("" + tFilePath + ": " + ex.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteLog(String tMessage)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(LogFilePath))
                {
                    return;
                }

                tMessage = DateTime.Now.ToString("") + "" + tMessage + Environment.NewLine;
                File.AppendAllText(LogFilePath, tMessage);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsWmiConditionMet(String tMachineName, String tDomain, String tUserName, String tPassword)
        {
            try
            {
                ConnectionOptions tOptions = null;
                if (!String.IsNullOrEmpty(tUserName))
                {
                    tOptions = new ConnectionOptions();
                    tOptions.Username = tUserName;
                    tOptions.Password = tPassword;
                    tOptions.Authority = "" + tDomain;
                }

                ManagementScope tScope = new ManagementScope("" + (String.IsNullOrEmpty(tMachineName) ? "." : tMachineName) + "", tOptions);
                tScope.Connect();
                ObjectQuery tQuery = new ObjectQuery("");
                ManagementObjectSearcher tSearcher = new ManagementObjectSearcher(tScope, tQuery);
                foreach (ManagementObject tObject in tSearcher.Get())
                {
                    if (tObject[""].ToString() == "")
                    {
                        LogMessage = "";
                        WriteLog(LogMessage);
                        return true;
                    }
                }

                LogMessage = "";
                WriteLog(LogMessage);
                return false;
            }
            catch (Exception ex)
            {
                LogMessage = String.Format("", ex.ToString());
                WriteLog(LogMessage);
                return true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyVariantFilesToFolder(String tFolder, String tSubFolderName)
        {
            if (!Directory.Exists(tFolder))
            {
                LogMessage = String.Format("", tFolder);
                WriteLog(LogMessage);
                return;
            }

            // Without a sub-deployment folder there is nothing to copy: the folder itself is no variant
            // folder (Windows refuses to copy a file onto itself; Mono empties it)
            String tSubFolder = Path.Combine(tFolder, tSubFolderName);
            if (tSubFolder == tFolder || !Directory.Exists(tSubFolder))
            {
                return;
            }

            try
            {
                foreach (String tFile in Directory.GetFiles(tSubFolder, "*.*", SearchOption.TopDirectoryOnly))
                {
                    String tDestinationFile = "";
                    try
                    {
                        tDestinationFile = Path.Combine(tFolder, Path.GetFileName(tFile));
                        File.Copy(tFile, tDestinationFile, true);
                        LogMessage = String.Format("", tFile, tDestinationFile);
                        WriteLog(LogMessage);
                    }
                    catch (Exception ex)
                    {
                        LogMessage = String.Format("", tFile, tDestinationFile, ex.Message);
                        WriteLog(LogMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = String.Format("", ex.ToString());
                WriteLog(LogMessage);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private String GetAlternateArchiveKey()
        {
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private String GetArchiveKey()
        {
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private String TransformResolvedFolderPath(String tPath)
        {
            if (String.IsNullOrEmpty(tPath) || String.IsNullOrEmpty(tPath.Trim()))
            {
                LogMessage = "Invalid tPath specified, Setup Folder is EMPTY or NULL or all white spaces.";
                WriteLog(LogMessage);
                return String.Empty;
            }

            String tSymbolicPath = string.Empty;
            const string ApplicationDataSymbolicPath = @"[APPLICATION_DATA_FOLDER]";
            const string AllUsersApplicationDataSymbolicPath = @"[COMMON_APPLICATION_DATA_FOLDER]";
            const string ProgramFilesSymbolicPath = @"[PROGRAM_FILES_FOLDER]";
            String tReplacementPath = String.Empty;
            String tSubFolderPath = String.Empty;

            // Takes a path with odd entries and converts it to a real path.
            if (tPath.ToUpperInvariant().StartsWith(ApplicationDataSymbolicPath))
            {
                tReplacementPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                tSubFolderPath = tPath.Substring(ApplicationDataSymbolicPath.Length);
                // Note: if the [APPLICATION_DATA_FOLDER] was the root, the symbolic path is now empty.
                tSubFolderPath = tSubFolderPath.TrimStart(new Char[] { '\\' });

                return Path.Combine(tReplacementPath, tSubFolderPath);
            }

            tSymbolicPath = AllUsersApplicationDataSymbolicPath;
            if (tPath.ToUpperInvariant().StartsWith(tSymbolicPath))
            {
                tReplacementPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                tSubFolderPath = tPath.Substring(tSymbolicPath.Length);
                tSubFolderPath = tSubFolderPath.TrimStart(new Char[] { '\\' });

                //CommonApplicationData
                // C:\ProgramData
                return Path.Combine(tReplacementPath, tSubFolderPath);
            }

            tSymbolicPath = ProgramFilesSymbolicPath;
            if (tPath.ToUpperInvariant().StartsWith(tSymbolicPath))
            {
                bool is64BitProcess = IntPtr.Size == 8;
                string tprogramfiles_x86;
                if (is64BitProcess)
                    tprogramfiles_x86 = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                else
                    tprogramfiles_x86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

                tReplacementPath = tprogramfiles_x86;
                tSubFolderPath = tPath.Substring(tSymbolicPath.Length);
                tSubFolderPath = tSubFolderPath.TrimStart(new Char[] { '\\' });

                return Path.Combine(tReplacementPath, tSubFolderPath);
            }

            return tPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetJoinedPath(string givenPath, string appendingFolder)
        {
            // Combine two strings into a path.
            if (String.IsNullOrWhiteSpace(givenPath))
            { return String.Empty; }

            if (appendingFolder == null)
            { appendingFolder = string.Empty; }

            String tProcessingPath = givenPath + @"\";

            if (givenPath.Contains(@"\") || appendingFolder.Contains(@"\"))
            {
                tProcessingPath = @"""" + tProcessingPath + appendingFolder + @"""";
            }
            else
            {
                tProcessingPath += appendingFolder;
            }
            return tProcessingPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private String GetGroupingKey(String tArg)
        {
            String tReturnStr = String.Empty;
            try
            {
                if (String.IsNullOrWhiteSpace(tArg))
                {
                    return String.Empty;
                }

                int i = tArg.IndexOf('=');
                if (i > 0)
                {
                    tReturnStr = tArg.Substring(0, i);
                }
            }
            catch { }

            return tReturnStr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetGroupingKeyValue(string tArg)
        {
            String tReturnStr = String.Empty;
            try
            {
                if (String.IsNullOrWhiteSpace(tArg))
                {
                    return String.Empty;
                }

                int i = tArg.IndexOf('=');
                if (i > 0)
                {
                    tReturnStr = tArg.Substring(i + 1);
                }
            }
            catch { }

            return tReturnStr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteDirectory(String tPath, Boolean deleteTopFolder)
        {
            try
            {
                if (!Directory.Exists(tPath))
                {
                    return;
                }

                DirectoryInfo tDirectory = new DirectoryInfo(tPath);

                foreach (var tFileInfo in tDirectory.GetFiles())
                {
                    if (!tFileInfo.Name.Contains("64.DLL"))
                    {
                        try
                        {
                            tFileInfo.Attributes = FileAttributes.Normal;
                        }
                        catch { }

                        try
                        {
                            tFileInfo.Delete();
                        }
                        catch { }
                    }
                }

                foreach (var tDirInfo in tDirectory.GetDirectories())
                {
                    DeleteDirectory(tDirInfo.FullName, false);

                    try
                    {
                        tDirInfo.Attributes = FileAttributes.Normal;
                    }
                    catch { }

                    try
                    {
                        tDirInfo.Delete();
                    }
                    catch { }
                }
            }
            catch { }

            if (deleteTopFolder)
            {
                try
                {
                    DirectoryInfo tDirectory = new DirectoryInfo(tPath);
                    if (tDirectory != null)
                    {
                        try
                        {
                            tDirectory.Attributes = FileAttributes.Normal;
                        }
                        catch { }

                        try
                        {
                            tDirectory.Delete();
                        }
                        catch { }
                    }
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupCPIsFromArchive(String tProcessedPath, String tCompressedPath, out String tMessageStr)
        {
            tMessageStr = String.Empty;

            String tFileToProcess = Path.Combine(ProductFolder, tCompressedPath + "_Compressed.Archive");
            if (!File.Exists(tFileToProcess))
            {
                return;
            }

            try
            {
                if (!Directory.Exists(tProcessedPath))
                {
                    DirectoryInfo tDirectoryInfo = Directory.CreateDirectory(tProcessedPath);
                    DirectorySecurity tDirectorySecurity = tDirectoryInfo.GetAccessControl();
                    tDirectorySecurity.AddAccessRule(new FileSystemAccessRule("", FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
                    tDirectoryInfo.SetAccessControl(tDirectorySecurity);
                }
            }
            catch
            { }

            if (!Directory.Exists(tProcessedPath))
            {
                tMessageStr = String.Format("Failed to create templicfolder (Located in user profile)? {0}", tProcessedPath);
                return;
            }

            String tWorkingPath = Path.Combine(ProductFolder, "_" + System.Guid.NewGuid().ToString());
            try
            {
                Directory.CreateDirectory(tWorkingPath);
            }
            catch (Exception ex)
            {
                tMessageStr = String.Format("Error while trying create temp working folder: {0}. Error:{1}", tWorkingPath, ex.Message);
                return;
            }

            try
            {
                new CompressionFunctions(GetArchiveKey()).UncompressAllFiles(tFileToProcess, tWorkingPath);
            }
            catch (Exception ex)
            {
                tMessageStr = String.Format("Error while trying to decompress archive: {0} to {1}. Error: {2}", tFileToProcess, tWorkingPath, ex.Message);
                DeleteDirectory(tWorkingPath, true);
                return;
            }

            Boolean tTierIReplaced = false;
            try
            {
                tTierIReplaced = IsDirectoryDifferent(tWorkingPath, tProcessedPath);
            }
            catch (Exception ex)
            {
                tMessageStr = String.Format("Custom error while trying to compare temp folder to PROD folder: Error: {0}", ex.Message);
                DeleteDirectory(tWorkingPath, true);
                return;
            }

            if (tTierIReplaced)
            {
                // Copy from tier I work directory to tier in folder overwriting files
                try
                {
                    CopyAllFilesFromDirectoryToDirectory(tWorkingPath, tProcessedPath);
                    WriteLog(tCompressedPath + " files replaced");

                    String tcDllPath = Path.Combine(tProcessedPath, "Hcpa_64.DLL");
                    String tVSTypePath = Path.Combine(tProcessedPath, "VS_TYPE");
                    if (tProcessedPath.Contains(@"Contoso Labs\PROD") && File.Exists(tcDllPath))
                    {
                        WriteLog(String.Format("Delete File {0}", tcDllPath));
                        try
                        {
                            File.Delete(tcDllPath);
                            WriteLog(String.Format("Delete File Successful {0}", tcDllPath));
                        }
                        catch (Exception ex)
                        {
                            WriteLog(String.Format("Exception attempting to Delete File {0}, Exception = {1}", tcDllPath, ex.Message));
                        }
                    }

                    if (tProcessedPath.Contains(@"Contoso Labs\PROD") && File.Exists(tVSTypePath))
                    {
                        WriteLog(String.Format("Delete File {0}", tVSTypePath));
                        try
                        {
                            File.Delete(tVSTypePath);
                            WriteLog(String.Format("Delete File Successful {0}", tVSTypePath));
                        }
                        catch (Exception ex)
                        {
                            WriteLog(String.Format("Exception attempting to Delete File {0}, Exception = {1}", tVSTypePath, ex.Message));
                        }
                    }

                    if (tProcessedPath.Contains(@"Contoso Labs\PROD"))
                    {
                        for (Int32 tDirIndex = 2021; tDirIndex < 2022; tDirIndex++)
                        {
                            tcDllPath = Path.Combine(tProcessedPath + @"\VS" + tDirIndex.ToString(), "Hcpa_64.DLL");
                            if (File.Exists(tcDllPath))
                            {
                                WriteLog(String.Format("Delete File VS{0} {1}", tDirIndex.ToString(), tcDllPath));
                                try
                                {
                                    File.Delete(tcDllPath);
                                    WriteLog(String.Format("Delete File VS{0} Successful {1}", tDirIndex.ToString(), tcDllPath));
                                }
                                catch (Exception ex)
                                {
                                    WriteLog(String.Format("Exception attempting to Delete File VS{0} {1}, Exception = {2}", tDirIndex.ToString(), tcDllPath, ex.Message));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    tMessageStr = String.Format("Error while trying to copy from {0} to {1}: {2}", tWorkingPath, tProcessedPath, ex.Message);
                    return;
                }
            }
            else
            {
                LogMessage = "Tier I directory was not replaced.";
                WriteLog(LogMessage);
            }

            // delete temp work folder
            DeleteDirectory(tWorkingPath, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupCPIsFromArchive(out String tMessageStr)
        {
            tMessageStr = String.Empty;
            String tProcessedPath = Path.Combine(ProductFolder, "Hcpa_64.dll");
            if (!File.Exists(tProcessedPath))
            {
                tMessageStr = "Hcpa_64.dll does not exist at: " + tProcessedPath;
                return;
            }

            String tProgramFilesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            LogMessage = "tProgramFilesPath = " + tProgramFilesPath;
            WriteLog(LogMessage);

            String tProductRootPath = Path.Combine(tProgramFilesPath, "Contoso Labs");
            LogMessage = "tProductDataRootPath = " + tProductRootPath;
            WriteLog(LogMessage);

            String tProductPath = Path.Combine(tProductRootPath, "PROD");
            LogMessage = "tPDPath = " + tProductPath;
            WriteLog(LogMessage);

            try
            {
                if (!Directory.Exists(tProductPath))
                {
                    DirectoryInfo tDirectoryInfo = Directory.CreateDirectory(tProductPath);
                    DirectorySecurity tDirectorySecurity = tDirectoryInfo.GetAccessControl();
                    tDirectorySecurity.AddAccessRule(new FileSystemAccessRule("", FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow));
                    tDirectoryInfo.SetAccessControl(tDirectorySecurity);
                }
            }
            catch
            { }

            if (!Directory.Exists(tProductPath))
            {
                tMessageStr = String.Format("Failed to create templicfolder (Located in user profile)? {0}", tProductPath);
                return;
            }

            String tWorkingPath = Path.Combine(ProductFolder, "_" + System.Guid.NewGuid().ToString());
            try
            {
                Directory.CreateDirectory(tWorkingPath);
            }
            catch (Exception ex)
            {
                tMessageStr = String.Format("Error while trying create temp working folder: {0}. Error:{1}", tWorkingPath, ex.Message);
                return;
            }

            try
            {
                new CompressionFunctions(GetArchiveKey()).UncompressAllFiles(tProcessedPath, tWorkingPath);
            }
            catch (Exception ex)
            {
                tMessageStr = String.Format("Error while trying to decompress archive: {0} to {1}. Error: {2}", tProcessedPath, tWorkingPath, ex.Message);
                DeleteDirectory(tWorkingPath, true);
                return;
            }

            Boolean tTierIReplaced = false;
            try
            {
                tTierIReplaced = IsDirectoryDifferent(tWorkingPath, tProductPath);
            }
            catch (Exception ex)
            {
                tMessageStr = String.Format("Custom error while trying to compare temp folder to PROD folder: Error: {0}", ex.Message);
                DeleteDirectory(tWorkingPath, true);
                return;
            }

            if (tTierIReplaced)
            {
                // Copy from tier I work directory to tier in folder overwriting files
                try
                {
                    CopyAllFilesFromDirectoryToDirectory(tWorkingPath, tProductPath);
                    WriteLog("Hcpa_64.DLL files replaced");
                }
                catch (Exception ex)
                {
                    tMessageStr = String.Format("Error while trying to copy from {0} to {1}: {2}", tWorkingPath, tProductPath, ex.Message);
                    return;
                }
            }
            else
            {
                LogMessage = "Tier I directory was not replaced.";
                WriteLog(LogMessage);
            }

            // delete temp work folder
            DeleteDirectory(tWorkingPath, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetupHandleHJOFileToSilentModel(String tFilePath, out String tReturnLogStr)
        {
            tReturnLogStr = String.Empty;

            String tWorkingPath = Path.Combine(ProductFolder, "" + System.Guid.NewGuid().ToString());
            try
            {
                Directory.CreateDirectory(tWorkingPath);
            }
            catch (Exception ex)
            {
                tReturnLogStr = String.Format("Error while trying create temp working folder: {0}. Error:{1}", tWorkingPath, ex.Message);
                return;
            }

            try
            {
                new CompressionFunctions(GetArchiveKey()).UncompressAllFiles(tFilePath, tWorkingPath, "");
            }
            catch (Exception ex)
            {
                tReturnLogStr = String.Format("Error while trying to decompress archive: {0} to {1}. Error: {2}", tFilePath, tWorkingPath, ex.Message);
                DeleteDirectory(tWorkingPath, true);
                return;
            }

            String tExePath = Path.Combine(tWorkingPath, "");
            if (File.Exists(tExePath))
            {
                try
                {
                    String tArgs = "";
                    ProcessStartInfo tStartInfo = new ProcessStartInfo(tExePath, tArgs);
                    tStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    tStartInfo.UseShellExecute = true;
                    tStartInfo.CreateNoWindow = true;
                    tStartInfo.Verb = "runas";

                    LogMessage = "";
                    WriteLog(LogMessage);

                    if (!Process.Start(tStartInfo).WaitForExit(15000))
                    {
                        LogMessage = "";
                        WriteLog(LogMessage);
                    }
                }
                catch (Exception ex)
                {
                    tReturnLogStr = String.Format("", ex.Message);
                }
            }

            DeleteDirectory(tWorkingPath, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean IsDirectoryDifferent(String tSource, String tDestination)
        {
            String[] tSourceFiles = Directory.GetFiles(tSource, "*.*", SearchOption.AllDirectories);
            String[] tDestinationFiles = Directory.GetFiles(tDestination, "*.*", SearchOption.AllDirectories);

            tSource = tSource.TrimEnd(new Char[] { '\\' });
            tDestination = tDestination.TrimEnd(new Char[] { '\\' });

            Dictionary<string, string> tRelativeSourceToSourceFileFilesDictionary = new Dictionary<String, String>();
            Dictionary<string, string> tRelativeDestinationToDestinationFilesDictionary = new Dictionary<String, String>();

            String tRelativeFilePath = String.Empty;
            foreach (var tSourceFile in tSourceFiles)
            {
                tRelativeFilePath = tSourceFile.Substring(tSource.Length);
                tRelativeFilePath = tRelativeFilePath.TrimStart(new Char[] { '\\', Path.DirectorySeparatorChar });
                tRelativeSourceToSourceFileFilesDictionary.Add(tSourceFile, tRelativeFilePath);
            }

            foreach (var tDestinationFile in tDestinationFiles)
            {
                tRelativeFilePath = tDestinationFile.Substring(tDestination.Length);
                tRelativeFilePath = tRelativeFilePath.TrimStart(new Char[] { '\\', Path.DirectorySeparatorChar });
                tRelativeDestinationToDestinationFilesDictionary.Add(tDestinationFile, tRelativeFilePath);
            }

            foreach (var tRelativeFilePathMisMatch in tRelativeSourceToSourceFileFilesDictionary.Values)
            {
                if (!tRelativeDestinationToDestinationFilesDictionary.Values.Contains(tRelativeFilePathMisMatch))
                {
                    return true;
                }
            }

            // Compare each relative file create the absolute file path and compare that the source is not older than the destination.
            String tTempSourceFileRelativePath = String.Empty;
            String tTempDestinationFileRelativePath = String.Empty;

            foreach (var sSFRP in tRelativeSourceToSourceFileFilesDictionary.Keys)
            {
                tTempSourceFileRelativePath = tRelativeSourceToSourceFileFilesDictionary[sSFRP];
                foreach (var sDFRP in tRelativeDestinationToDestinationFilesDictionary.Keys)
                {
                    tTempDestinationFileRelativePath = tRelativeDestinationToDestinationFilesDictionary[sDFRP];
                    if (tTempSourceFileRelativePath.Equals(tTempDestinationFileRelativePath, StringComparison.OrdinalIgnoreCase))
                    {
                        DateTime tSourceDate = System.IO.File.GetLastWriteTime(sSFRP);
                        DateTime tDestinationDate = System.IO.File.GetLastWriteTime(sDFRP);
                        if (tSourceDate > tDestinationDate)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CopyAllFilesFromDirectoryToDirectory(String tSource, String tDestination)
        {
            String[] tSourceFiles = Directory.GetFiles(tSource, "*.*", SearchOption.AllDirectories);
            String tSuccessFixedExtension = System.Guid.NewGuid().ToString();

            List<String> tModifiedFileList = new List<String>();
            Dictionary<String, String> tFixBackMappingDictionary = new Dictionary<String, String>();

            tSource = tSource.TrimEnd('\\');
            String tRelativePath = String.Empty;
            String tDestinationFile = String.Empty;
            String tDestinationFileFixMoved = String.Empty;

            Exception tReException = null;
            foreach (var sSF in tSourceFiles)
            {
                tRelativePath = sSF.Substring(tSource.Length);
                tRelativePath = tRelativePath.TrimStart(new Char[] { '\\', Path.DirectorySeparatorChar });
                tDestinationFileFixMoved = Path.Combine(tDestination, tRelativePath + "." + tSuccessFixedExtension);

                tDestinationFile = Path.Combine(tDestination, tRelativePath);
                if (File.Exists(tDestinationFile))
                {
                    try
                    {
                        File.SetAttributes(tDestinationFile, FileAttributes.Normal);
                        File.Move(tDestinationFile, tDestinationFileFixMoved);
                        tModifiedFileList.Add(tDestinationFileFixMoved);
                        tFixBackMappingDictionary.Add(tDestinationFileFixMoved, tDestinationFile);
                    }
                    catch (Exception ex)
                    {
                        tReException = new Exception(
                            String.Format("Error while trying File.Move File: {0}, Error: {1}", tDestinationFile, ex.Message)
                            , ex
                            );
                    }
                }

                if (tReException == null)
                {
                    String tDestinationDirectory = Path.GetDirectoryName(tDestinationFile);
                    if (!Directory.Exists(tDestinationDirectory))
                    {
                        try
                        {
                            Directory.CreateDirectory(tDestinationDirectory);
                        }
                        catch (Exception ex)
                        {
                            tReException = new Exception(
                                String.Format("Error while trying create destination folder: {0}", tDestinationDirectory), ex
                                );
                        }
                    }
                }

                if (tReException == null)
                {
                    try
                    {
                        File.Copy(sSF, tDestinationFile, false);
                    }
                    catch (Exception ex)
                    {
                        tReException = new Exception(
                            String.Format("Error while trying copy into destination folder, destination file: {0}, Error: {1}", tDestinationFile, ex.Message)
                            , ex
                            );
                    }
                }

                if (tReException != null)
                {
                    foreach (var tDF in tFixBackMappingDictionary.Keys)
                    {
                        tDestinationFile = tFixBackMappingDictionary[tDF];
                        try
                        {
                            File.Delete(tDestinationFile);
                        }
                        catch { }
                        try
                        {
                            File.Move(tDF, tDestinationFile);
                        }
                        catch { }
                    }

                    // Continue the EXCpetion from a few lines above
                    throw tReException;
                }
            }

            foreach (var sRFF in tModifiedFileList)
            {
                try
                {
                    File.Delete(sRFF);
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ProcessServerConfiguration()
        {
            try
            {
                try
                {
                    if (UacHelper.IsProcessElevated())
                    {
                        WriteLog(" ProcessElevated = TRUE");
                    }
                    else
                    {
                        WriteLog(" ProcessElevated = False");
                    }
                }
                catch { }

                LogMessage = ("@`qOujji~O" +
                    "rm[m/");
                WriteLog(LogMessage);
                LogMessage = "ProductFolder = " + ProductFolder;
                WriteLog(LogMessage);
                LogMessage = "SubDeploymentFolder = " + SubDeploymentFolder;
                WriteLog(LogMessage);
                if (SubDeploymentFolder == "")
                {
                    INSTALL_MODE_SUPPORT_ALL_USERS = true;
                    LogMessage = "INSTALL_MODE_SUPPORT_ALL_USERS set to TRUE";
                }
                else
                {
                    INSTALL_MODE_SUPPORT_ALL_USERS = false;
                    LogMessage = "INSTALL_MODE_SUPPORT_ALL_USERS set to FALSE";
                }
                WriteLog(LogMessage);

                String tProgramData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                LogMessage = "tProgramData = " + tProgramData;
                WriteLog(LogMessage);

                String tLicCpiFolder = Path.Combine(tProgramData, "Apollo");
                LogMessage = "tLicCpiFolder = " + tLicCpiFolder;
                WriteLog(LogMessage);

                String tFileToProcess = String.Empty;
                WriteLog("");
                DeleteDirectory(tLicCpiFolder, false);
                SetupCPIsFromArchive(tLicCpiFolder, "Apollo_Setup.lic", out tFileToProcess);
                if (!String.IsNullOrWhiteSpace(tFileToProcess))
                {
                    String tMessage = "Custom error while trying to setup CPI license information:" + Environment.NewLine + Environment.NewLine +
                        "Error:" + Environment.NewLine + Environment.NewLine +
                        "Setup CPI folder:" + Environment.NewLine + Environment.NewLine +
                        "{0}";
                    LogMessage = string.Format(tMessage, tFileToProcess, tLicCpiFolder);
                    WriteLog(LogMessage);

                    if (!INSTALL_MODE_SUPPORT_ALL_USERS)
                    {
                        frmScrollableMessage tFrmMessage = new frmScrollableMessage();
                        tFrmMessage.txtMessage.Text = LogMessage;
                        tFrmMessage.ShowDialog();
                    }
                }

                if (!String.IsNullOrWhiteSpace(ServerName))
                {
                    try
                    {
                        SerConfigHelper(ServerName);
                    }
                    catch (Exception ex)
                    {
                        WriteLog("Custom error while SerConfigHelper: " + ex.Message);
                    }
                }

                try
                {
                    Directory.SetCurrentDirectory(ProductFolder);
                    LogMessage = "Setup current working directory: " + ProductFolder + "";
                    WriteLog(LogMessage);
                }
                catch (Exception ex)
                {
                    LogMessage = "Custom error while trying to set current working directory: " + ProductFolder + ": " + ex.Message;
                    WriteLog(LogMessage);
                }

                foreach (String tFile in Directory.GetFiles(ProductFolder, "*.cert", SearchOption.AllDirectories))
                {
                    WriteLog(String.Format("Installing {0} in {1}", tFile, StoreLocation.CurrentUser.ToString()));
                    String tReturn = SetupCertificate(tFile, StoreLocation.CurrentUser);

                    if (!String.IsNullOrEmpty(tReturn))
                    {
                        WriteLog(tReturn);
                    }

                    WriteLog(String.Format("Installing {0} in {1}", tFile, StoreLocation.LocalMachine.ToString()));
                    tReturn = SetupCertificate(tFile, StoreLocation.LocalMachine);

                    if (!String.IsNullOrEmpty(tReturn))
                    {
                        WriteLog(tReturn);
                    }
                }

                return;
            }
            catch (Exception ex)
            {
                LogMessage = "" + ex.ToString();
                WriteLog(LogMessage);
                return;
            }
            finally
            {
                LogMessage = "";
                WriteLog(LogMessage);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SerConfigHelper(String tFilePath)
        {
            String[] tMisFileNames = {
                "MIS.3",
                "MIS.5",
                "MIS.7",
                "MIS.9",
                "MIS.10",
                "MIS.11"
            };

            tFilePath = tFilePath + "*.*";

            String tReplacementDirectory = @"Contoso Labs\TELBEZO ISONISO Tools";
            try
            {
                String[] tReplacementDirectoryNames = { "", "", "" };
                String[] tMultiDirectories = Directory.GetDirectories(System.IO.Path.GetDirectoryName(System.Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)), "*.*", SearchOption.TopDirectoryOnly);
                foreach (String tMultiDir in tMultiDirectories)
                {
                    foreach (String tReplacementDirectoryName in tReplacementDirectoryNames)
                    {
                        String tDestinationPath = Path.Combine(tMultiDir, tReplacementDirectory, tReplacementDirectoryName, "");
                        try
                        {
                            foreach (var tDestFile in Directory.GetFiles(tDestinationPath, tFilePath, SearchOption.AllDirectories))
                            {
                                try
                                {
                                    for (int iMISIndex = 0; iMISIndex < tMisFileNames.Length; iMISIndex++)
                                    {
                                        String tResolvedPath = Path.Combine(Path.GetDirectoryName(tDestFile), tMisFileNames[iMISIndex]);
                                        if (File.Exists(tResolvedPath))
                                        {
                                            try
                                            {
                                                ProcessMISActivation(tResolvedPath, tDestFile);
                                                WriteLog(String.Format("Successful Call to ProcessMISActivation {0}", tResolvedPath));
                                            }
                                            catch (Exception ex)
                                            {
                                                WriteLog(String.Format("Unsuccessful Call to ProcessMISActivation {0}: Error={1}", tResolvedPath, ex.Message));
                                            }
                                        }

                                        File.Delete(tDestFile);
                                        WriteLog(String.Format("Deleted *.ALv6, *.INSTALLSTATE File: {0}", tDestFile));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    WriteLog(String.Format("Custom error while processing MIS Files {0}: Error={1}", tDestFile, ex.Message));
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessMISActivation(String hostPath, String destPath)
        {
            String tInstallDir = GetInstallDirectory();

            Assembly tPDFirst = Assembly.LoadFrom(Path.Combine(tInstallDir, "TELBEZO.Util.Platform.dll"));
            var assem = Assembly.LoadFrom(Path.Combine(tInstallDir, "TELBEZO.Util.License.dll"));
            var licenseSettings = assem.GetType("TELBEZO.Util.License.LicenseSettings");
            var handleHJOSettingsType = assem.GetType("TELBEZO.Util.License.pkeyHandleHJOSettingsManKey");
            var settingsProperty = licenseSettings.GetProperty("LicensingSettings");
            var addEntryMethod = licenseSettings.GetMethod("AddEntry", new Type[] { typeof(String), typeof(String) });
            var saveSettingsMethod = licenseSettings.GetMethod("SaveSettings", new Type[] { typeof(bool) });
            var countProperty = handleHJOSettingsType.GetProperty("Count");
            var defaultMemberName = ((DefaultMemberAttribute)handleHJOSettingsType.GetCustomAttributes(typeof(DefaultMemberAttribute), true)[0]).MemberName;
            var itemProperty = handleHJOSettingsType.GetProperty(defaultMemberName);

            var ls = Activator.CreateInstance(licenseSettings, new object[] { hostPath });
            var hjoProperty = settingsProperty.GetValue(ls, null);

            // get count
            int length = (int)countProperty.GetValue(hjoProperty, null) - 1;
            while (length > -1)
            {
                var value = (String)itemProperty.GetValue(hjoProperty, new Object[] { length });

                if (String.Equals(value, Path.GetFileName(destPath), StringComparison.InvariantCultureIgnoreCase))
                {
                    addEntryMethod.Invoke(ls, new Object[] { destPath, value });
                    saveSettingsMethod.Invoke(ls, new Object[] { true });
                    break;
                }

                length--;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetInstallDirectory()
        {
            RegistryKey c = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            String tInstallDir = GetInstallerProductKeyPath();
            using (RegistryKey d = c.OpenSubKey(tInstallDir))
            {
                return (String)d.GetValue("InstallDir");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetInstallerProductKeyPath()
        {
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
            String tSubKey = @"Software\Classes\Installer\Products\";
            using (RegistryKey subkey = key.OpenSubKey(tSubKey))
            {
                tSubKey = tSubKey + subkey.GetValue("ProductName")?.ToString();

                using (RegistryKey subkey2 = key.OpenSubKey(tSubKey))
                {
                    return tSubKey + @"\" + subkey2.GetValue("ProductName")?.ToString();
                }
            }
        }

        private static String QuoteArgument(String tValue)
        {
            if (String.IsNullOrEmpty(tValue) || tValue.IndexOfAny(new Char[] { ' ', '\t', '"' }) < 0)
            {
                return tValue;
            }

            return "\"" + tValue.Replace("\"", "\\\"") + "\"";
        }
    }
}
