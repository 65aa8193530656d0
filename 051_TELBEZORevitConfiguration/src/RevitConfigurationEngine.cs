/*
 * Locates installed Revit releases and their configuration file, reads per-release settings from
 * that file, and uses them to name, copy and launch files. FindRevitExecutablePath is the base: it
 * probes Program Files folders, then version registry keys, then a second key that lists
 * applications by AppName. It returns an empty string rather than throwing when a lookup fails.
 * ListInstalledRevits and FindConfigFilePath call it repeatedly, and GetConfiguredUserName and
 * GetConfiguredDataFolder each locate and re-read the config file on every call.
 * ResolveDestinationPath combines those two settings, and CopyFileWithConflictHandling builds on
 * it to place a staged file, keeping no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace TELBEZO.Revit.Configuration
{
    internal class RevitConfigurationEngine
    {
        /// <summary>
        /// Returns the full path of Revit.exe for the release, or an empty string when nothing is
        /// found or any step throws. A null productType is treated like Revit for both the folder
        /// probe and the registry probe. Example: release "2020" with a null type first tests the
        /// "Revit 2020" folder under Program Files and returns its Revit.exe at once if that file
        /// exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string FindRevitExecutablePath(string releaseVersion, RevitProductType? productType)
        {
            // Blank or whitespace input is rejected before any probing. The other release-based
            // methods apply the same check.
            if (string.IsNullOrWhiteSpace(releaseVersion))
            {
                throw new ArgumentNullException("sReleaseVersion");
            }
            RegistryKey registryKey = null;
            RegistryKey registryKey2 = null;
            try
            {
                // ProgramFiles follows the process bitness, so a 32-bit process on 64-bit Windows
                // gets the x86 folder here.
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                // text ends up as the install folder. It starts as the Program Files guess for
                // Revit or null so that the later stages can reuse it, and stays empty for the
                // other types.
                string text = string.Empty;
                string text2 = string.Empty;
                if (productType == null || productType == RevitProductType.Revit)
                {
                    text = Path.Combine(folderPath, "Autodesk\\Revit " + releaseVersion);
                    text2 = Path.Combine(text, "Revit.exe");
                    if (File.Exists(text2))
                    {
                        return text2;
                    }
                }
                // The subtype folders are probed only when a type is given explicitly. Each is a
                // single file-existence check with no registry access at this stage.
                if (productType != null && productType == RevitProductType.Architecture)
                {
                    text2 = Path.Combine(folderPath, "Autodesk\\Revit Architecture " + releaseVersion + "\\Revit.exe");
                    if (File.Exists(text2))
                    {
                        return text2;
                    }
                }
                if (productType != null && productType == RevitProductType.Structure)
                {
                    text2 = Path.Combine(folderPath, "Autodesk\\Revit Structure " + releaseVersion + "\\Revit.exe");
                    if (File.Exists(text2))
                    {
                        return text2;
                    }
                }
                if (productType != null && productType == RevitProductType.MEP)
                {
                    text2 = Path.Combine(folderPath, "Autodesk\\Revit MEP " + releaseVersion + "\\Revit.exe");
                    if (File.Exists(text2))
                    {
                        return text2;
                    }
                }
                // Registry stage: only one branch can run for a given productType. Each branch
                // tries the native key before the Wow6432Node copy and stops at the first key that
                // opens.
                string text3 = string.Empty;
                if (productType == null || productType == RevitProductType.Revit)
                {
                    text3 = "SOFTWARE\\Autodesk\\Revit\\AutoCAD Revit " + releaseVersion;
                    registryKey = Registry.LocalMachine.OpenSubKey(text3);
                    if (registryKey == null)
                    {
                        text3 = "SOFTWARE\\Wow6432Node\\Autodesk\\Revit\\AutoCAD Revit " + releaseVersion;
                        registryKey = Registry.LocalMachine.OpenSubKey(text3);
                    }
                }
                if (productType != null && productType == RevitProductType.Architecture)
                {
                    if (registryKey == null)
                    {
                        text3 = "SOFTWARE\\Autodesk\\Revit\\AutoCAD Revit Architecture " + releaseVersion;
                        registryKey = Registry.LocalMachine.OpenSubKey(text3);
                    }
                    if (registryKey == null)
                    {
                        text3 = "SOFTWARE\\Wow6432Node\\Autodesk\\Revit\\AutoCAD Revit Architecture " + releaseVersion;
                        registryKey = Registry.LocalMachine.OpenSubKey(text3);
                    }
                }
                if (productType != null && productType == RevitProductType.Structure)
                {
                    if (registryKey == null)
                    {
                        text3 = "SOFTWARE\\Autodesk\\Revit\\AutoCAD Revit Structure " + releaseVersion;
                        registryKey = Registry.LocalMachine.OpenSubKey(text3);
                    }
                    if (registryKey == null)
                    {
                        text3 = "SOFTWARE\\Wow6432Node\\Autodesk\\Revit\\AutoCAD Revit Structure " + releaseVersion;
                        registryKey = Registry.LocalMachine.OpenSubKey(text3);
                    }
                }
                if (productType != null && productType == RevitProductType.MEP)
                {
                    if (registryKey == null)
                    {
                        text3 = "SOFTWARE\\Autodesk\\Revit\\AutoCAD Revit MEP " + releaseVersion;
                        registryKey = Registry.LocalMachine.OpenSubKey(text3);
                    }
                    if (registryKey == null)
                    {
                        text3 = "SOFTWARE\\Wow6432Node\\Autodesk\\Revit\\AutoCAD Revit MEP " + releaseVersion;
                        registryKey = Registry.LocalMachine.OpenSubKey(text3);
                    }
                }
                // If InstallationLocation is missing, text becomes null, Path.Combine below
                // throws, and the catch turns that into an empty result.
                if (registryKey != null)
                {
                    text = (string)registryKey.GetValue("InstallationLocation");
                }
                // Last resort: scan the subkeys of a second machine key for one whose AppName
                // starts with "Revit " plus the release, compared case-sensitively with invariant
                // culture; release 2020 matches any AppName beginning "Revit 2020". If that key
                // itself is absent, GetSubKeyNames throws and the catch yields an empty string.
                if (registryKey == null)
                {
                    text3 = "SOFTWARE\\Autodesk\\Autodesk Design Review";
                    registryKey = Registry.LocalMachine.OpenSubKey(text3);
                    foreach (string name in registryKey.GetSubKeyNames())
                    {
                        registryKey2 = Registry.LocalMachine.OpenSubKey(text3 + "\\" + name);
                        if (registryKey2 != null)
                        {
                            string s = (string)registryKey2.GetValue("AppName");
                            // The matched subkey stays open and becomes registryKey, so it is
                            // closed later along with it; subkeys that don't match are closed
                            // here, ignoring errors. The install folder is InstallationLocation
                            // plus \Program\ plus the release.
                            if (s != null && s.StartsWith("Revit " + releaseVersion, StringComparison.InvariantCulture))
                            {
                                registryKey = registryKey2;
                                text = (string)registryKey.GetValue("InstallationLocation") + "\\Program\\" + releaseVersion;
                                break;
                            }
                            try
                            {
                                registryKey2.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // registryKey can only be null here when no version key opened and no fallback key
                // was assigned. When the scan finds no match, registryKey still holds the parent
                // key and execution continues with the folder from the earlier stages.
                if (registryKey == null)
                {
                    return string.Empty;
                }
                // The file must also exist, so a registry entry that points to a removed install
                // still yields an empty string.
                text2 = Path.Combine(text, "Revit.exe");
                registryKey.Close();
                if (!string.IsNullOrEmpty(text2) && !string.IsNullOrEmpty(text2.Trim()) && File.Exists(text2))
                {
                    return text2;
                }
            }
            catch
            {
            }
            finally
            {
                // Closes whichever key is current and ignores any error, including for a key
                // already closed above.
                if (registryKey != null)
                {
                    try
                    {
                        registryKey.Close();
                    }
                    catch
                    {
                    }
                }
            }
            // Reached after a swallowed exception or a failed final existence check.
            return string.Empty;
        }

        /// <summary>
        /// Probes every release number from firstVersion up to 2049 for each of the four product
        /// types, making four FindRevitExecutablePath calls per year, each of which touches disk
        /// and registry. A firstVersion of 2050 or more yields an empty list. Example: firstVersion
        /// 2019 tries 2019 through 2049, which is 31 years and 124 calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<InstalledRevit> ListInstalledRevits(int firstVersion)
        {
            List<InstalledRevit> list = new List<InstalledRevit>();
            string text = string.Empty;
            RevitProductType revitProductType = RevitProductType.Revit;
            InstalledRevit item = null;
            // Entries come out ordered by release, then Revit, Architecture, Structure and MEP
            // within each release.
            for (int i = firstVersion; i < 2050; i++)
            {
                revitProductType = RevitProductType.Revit;
                text = this.FindRevitExecutablePath(i.ToString(), new RevitProductType?(revitProductType));
                if (!string.IsNullOrEmpty(text))
                {
                    // DisplayName is built from the product type and the loop year, not read from
                    // the install.
                    item = new InstalledRevit
                    {
                        DisplayName = "AutoCAD Revit " + i.ToString(),
                        RevitEXELocation = text,
                        RevitProductType = revitProductType,
                        RevitVersion = i
                    };
                    list.Add(item);
                }
                // The subtype probes can succeed through the AppName fallback, which does not
                // depend on the type, so an entry for a subtype does not by itself show that the
                // subtype is installed.
                revitProductType = RevitProductType.Architecture;
                text = this.FindRevitExecutablePath(i.ToString(), new RevitProductType?(revitProductType));
                if (!string.IsNullOrEmpty(text))
                {
                    item = new InstalledRevit
                    {
                        DisplayName = "AutoCAD Revit Architecture " + i.ToString(),
                        RevitEXELocation = text,
                        RevitProductType = revitProductType,
                        RevitVersion = i
                    };
                    list.Add(item);
                }
                revitProductType = RevitProductType.Structure;
                text = this.FindRevitExecutablePath(i.ToString(), new RevitProductType?(revitProductType));
                if (!string.IsNullOrEmpty(text))
                {
                    item = new InstalledRevit
                    {
                        DisplayName = "AutoCAD Revit Structure " + i.ToString(),
                        RevitEXELocation = text,
                        RevitProductType = revitProductType,
                        RevitVersion = i
                    };
                    list.Add(item);
                }
                revitProductType = RevitProductType.MEP;
                text = this.FindRevitExecutablePath(i.ToString(), new RevitProductType?(revitProductType));
                if (!string.IsNullOrEmpty(text))
                {
                    item = new InstalledRevit
                    {
                        DisplayName = "AutoCAD Revit MEP " + i.ToString(),
                        RevitEXELocation = text,
                        RevitProductType = revitProductType,
                        RevitVersion = i
                    };
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// The per-user roaming settings folders are searched before the folders next to the
        /// executables. Within each group the order is Revit, Architecture, Structure, MEP. The
        /// result is empty when no TELBEZO Configuration.cfg is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string FindConfigFilePath(string releaseVersion)
        {
            if (string.IsNullOrWhiteSpace(releaseVersion))
            {
                throw new ArgumentNullException("sReleaseVersion");
            }
            // Each per-product settings folder must exist before its file is checked. A folder
            // that exists without the file resets text2 and moves on to the next product.
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string text = Path.Combine(folderPath, "Autodesk\\Revit\\Autodesk Revit " + releaseVersion);
            string text2 = string.Empty;
            if (Directory.Exists(text))
            {
                text2 = Path.Combine(text, "TELBEZO Configuration.cfg");
                if (!File.Exists(text2))
                {
                    text2 = string.Empty;
                }
                else
                {
                    return text2;
                }
            }
            text = Path.Combine(folderPath, "Autodesk\\Revit\\Autodesk Revit Architecture " + releaseVersion);
            if (Directory.Exists(text))
            {
                text2 = Path.Combine(text, "TELBEZO Configuration.cfg");
                if (!File.Exists(text2))
                {
                    text2 = string.Empty;
                }
                else
                {
                    return text2;
                }
            }
            text = Path.Combine(folderPath, "Autodesk\\Revit\\Autodesk Revit Structure " + releaseVersion);
            if (Directory.Exists(text))
            {
                text2 = Path.Combine(text, "TELBEZO Configuration.cfg");
                if (!File.Exists(text2))
                {
                    text2 = string.Empty;
                }
                else
                {
                    return text2;
                }
            }
            text = Path.Combine(folderPath, "Autodesk\\Revit\\Autodesk Revit MEP " + releaseVersion);
            if (Directory.Exists(text))
            {
                text2 = Path.Combine(text, "TELBEZO Configuration.cfg");
                if (!File.Exists(text2))
                {
                    text2 = string.Empty;
                }
                else
                {
                    return text2;
                }
            }
            // This test always passes when reached, because every earlier hit returned. The block
            // tries the folder of each product's executable in turn, and each step runs only while
            // nothing has been found.
            if (string.IsNullOrWhiteSpace(text2))
            {
                RevitProductType? revitProductType = new RevitProductType?(RevitProductType.Revit);
                // Each probe here is a full FindRevitExecutablePath call with registry reads, so a
                // miss in every location costs four such lookups on top of the folder checks.
                string text3 = this.FindRevitExecutablePath(releaseVersion, revitProductType);
                if (!string.IsNullOrWhiteSpace(text3))
                {
                    text2 = Path.Combine(Path.GetDirectoryName(text3), "TELBEZO Configuration.cfg");
                    if (!File.Exists(text2))
                    {
                        text2 = string.Empty;
                    }
                }
                if (string.IsNullOrWhiteSpace(text2))
                {
                    revitProductType = new RevitProductType?(RevitProductType.Architecture);
                    text3 = this.FindRevitExecutablePath(releaseVersion, revitProductType);
                    if (!string.IsNullOrWhiteSpace(text3))
                    {
                        text2 = Path.Combine(Path.GetDirectoryName(text3), "TELBEZO Configuration.cfg");
                        if (!File.Exists(text2))
                        {
                            text2 = string.Empty;
                        }
                    }
                }
                if (string.IsNullOrWhiteSpace(text2))
                {
                    revitProductType = new RevitProductType?(RevitProductType.Structure);
                    text3 = this.FindRevitExecutablePath(releaseVersion, revitProductType);
                    if (!string.IsNullOrWhiteSpace(text3))
                    {
                        text2 = Path.Combine(Path.GetDirectoryName(text3), "TELBEZO Configuration.cfg");
                        if (!File.Exists(text2))
                        {
                            text2 = string.Empty;
                        }
                    }
                }
                if (string.IsNullOrWhiteSpace(text2))
                {
                    revitProductType = new RevitProductType?(RevitProductType.MEP);
                    text3 = this.FindRevitExecutablePath(releaseVersion, revitProductType);
                    if (!string.IsNullOrWhiteSpace(text3))
                    {
                        text2 = Path.Combine(Path.GetDirectoryName(text3), "TELBEZO Configuration.cfg");
                        if (!File.Exists(text2))
                        {
                            text2 = string.Empty;
                        }
                    }
                }
            }
            // Empty when neither group of locations holds the file.
            return text2;
        }

        /// <summary>
        /// Returns the first non-blank USERNAME= value in the config file, or the Windows user name
        /// when there is no file, no such line, or reading fails. The key match is case-insensitive
        /// because the line is upper-cased before comparing, but the value comes from the original
        /// line. Example: "UserName=abc" yields "abc"; "USERNAME=   " is skipped and later lines
        /// are still searched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetConfiguredUserName(string releaseVersion)
        {
            if (string.IsNullOrWhiteSpace(releaseVersion))
            {
                throw new ArgumentNullException("sReleaseVersion");
            }
            string text = Environment.UserName;
            string path = this.FindConfigFilePath(releaseVersion);
            string text2 = string.Empty;
            if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
            {
                try
                {
                    // Reading is wrapped so that a locked or unreadable file silently falls back
                    // to the Windows user name.
                    string[] array = File.ReadAllLines(path);
                    foreach (string text3 in array)
                    {
                        if (text3.ToUpperInvariant().StartsWith("USERNAME="))
                        {
                            // 9 is the length of "USERNAME=". No trimming happens, so any spaces
                            // around the value are kept.
                            text2 = text3.Substring(9);
                            if (!string.IsNullOrWhiteSpace(text2))
                            {
                                text = text2;
                                return text;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return text;
        }

        /// <summary>
        /// Same scan as GetConfiguredUserName but for PROJECT_FILE_LOCATION=, defaulting to the
        /// user's Documents folder. Only the first non-blank entry counts, and %NAME% environment
        /// references in it are expanded. Example: "Project_File_Location=%USERPROFILE%\Models"
        /// returns the profile path followed by \Models. The folder is not checked for existence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetConfiguredDataFolder(string releaseVersion)
        {
            if (string.IsNullOrWhiteSpace(releaseVersion))
            {
                throw new ArgumentNullException("sReleaseVersion");
            }
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string path = this.FindConfigFilePath(releaseVersion);
            string text = string.Empty;
            if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
            {
                try
                {
                    string[] array = File.ReadAllLines(path);
                    foreach (string text2 in array)
                    {
                        if (text2.ToUpperInvariant().StartsWith("PROJECT_FILE_LOCATION="))
                        {
                            // Substring(22) drops the "PROJECT_FILE_LOCATION=" prefix, so the
                            // value keeps its original case and any surrounding spaces.
                            text = text2.Substring(22);
                            if (!string.IsNullOrWhiteSpace(text))
                            {
                                // Expansion applies only to the configured value. The Documents
                                // default is returned unchanged.
                                folderPath = Environment.ExpandEnvironmentVariables(text);
                                return folderPath;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return folderPath;
        }

        /// <summary>
        /// Builds the target path as the data folder plus the source file name with "_" and the
        /// configured user name before the extension; the source's own folder is dropped. Example:
        /// C:\stage\Model.rvt with folder D:\Data and user abc gives D:\Data\Model_abc.rvt. If that
        /// file exists and overwrite is false, the BuildTimestampSuffix result is appended before
        /// the extension, and the new name is not checked again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string ResolveDestinationPath(string sourceFile, string releaseVersion, bool overwrite)
        {
            // Each of these two calls locates and reads the config file on its own, so one call
            // here reads it twice.
            string text = this.GetConfiguredDataFolder(releaseVersion);
            string text2 = this.GetConfiguredUserName(releaseVersion);
            string extension = Path.GetExtension(sourceFile);
            string fileName = Path.GetFileNameWithoutExtension(sourceFile) + "_" + text2 + extension;
            string text3 = Path.Combine(text, fileName);
            if (File.Exists(text3) && !overwrite)
            {
                string text4 = this.BuildTimestampSuffix();
                string fileName2 = Path.GetFileNameWithoutExtension(text3) + text4 + extension;
                text3 = Path.Combine(text, fileName2);
            }
            return text3;
        }

        /// <summary>
        /// Returns "_", a two-digit day, the current culture's abbreviated month name and a
        /// four-digit year, then "_" and the 24-hour hour, minute and second, each as two digits.
        /// It uses local time at one-second resolution, so two calls within the same second give
        /// the same suffix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string BuildTimestampSuffix()
        {
            DateTime now = DateTime.Now;
            return "_" + now.Day.ToString("00") + now.ToString("MMM") + now.Year.ToString("0000") + "_" + now.Hour.ToString("00") + now.Minute.ToString("00") + now.Second.ToString("00");
        }

        /// <summary>
        /// Places stagedFile in the configured data folder under the name from
        /// ResolveDestinationPath and reports the outcome through the out parameters.
        /// destinationFile stays empty unless the copy succeeds, and cancelled is true whenever the
        /// user cancels a dialog. With interactive false no dialogs appear, an existing target is
        /// deleted, and any file error is rethrown as a plain Exception whose message holds the
        /// path and the error text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CopyFileWithConflictHandling(string stagedFile, string releaseVersion, string extension, bool interactive, IWin32Window owner, out string destinationFile, out bool cancelled)
        {
            cancelled = false;
            destinationFile = string.Empty;
            bool flag = false;
            // overwrite is false here, so if the plain name is taken this path already carries a
            // timestamp. The conflict branch below then runs only when that timestamped name is
            // taken as well.
            string text = this.ResolveDestinationPath(stagedFile, releaseVersion, false);
            // flag2 means rename the existing file aside and flag3 means delete it. The defaults
            // choose deletion, which is what non-interactive calls get, and also a dialog with
            // neither option checked.
            bool flag2 = false;
            bool flag3 = true;
            if (File.Exists(text))
            {
                if (interactive)
                {
                    frmLocalFileConflict conflictDialog = new frmLocalFileConflict(text);
                    if (conflictDialog.ShowDialog(owner) == DialogResult.Cancel)
                    {
                        cancelled = true;
                        return;
                    }
                    if (conflictDialog.rbtAppendTimestamp.Checked)
                    {
                        flag2 = true;
                        flag3 = false;
                    }
                    // This check runs second, so if both options report checked, deletion wins.
                    if (conflictDialog.rbtOverwriteExistingFile.Checked)
                    {
                        flag2 = false;
                        flag3 = true;
                    }
                }
                if (flag2)
                {
                    // The existing file is moved to its own name plus a fresh suffix and the
                    // extension argument, inside the data folder, which frees the target name for
                    // the copy. The extension parameter is used here, not the extension of
                    // stagedFile.
                    string text2 = this.BuildTimestampSuffix();
                    string fileName = Path.GetFileNameWithoutExtension(text) + text2 + extension;
                    fileName = Path.Combine(this.GetConfiguredDataFolder(releaseVersion), fileName);
                    flag = false;
                    // Retry loop: it exits on success, on Cancel (setting cancelled), or by
                    // throwing when not interactive. Retry repeats the same Move.
                    while (!flag)
                    {
                        try
                        {
                            File.Move(text, fileName);
                            flag = true;
                        }
                        catch (Exception ex)
                        {
                            string text3 = string.Format("{0}{1}{1}{2}", text, Environment.NewLine, ex.Message);
                            if (interactive)
                            {
                                if (MessageBox.Show(owner, text3, "AutoCAD Revit Configuration", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                                {
                                    cancelled = true;
                                    return;
                                }
                            }
                            else
                            {
                                throw new Exception(text3);
                            }
                        }
                    }
                }
                else if (flag3)
                {
                    // Same retry pattern as the move above, but it deletes the existing target
                    // instead.
                    flag = false;
                    while (!flag)
                    {
                        try
                        {
                            File.Delete(text);
                            flag = true;
                        }
                        catch (Exception ex)
                        {
                            string text3 = string.Format("{0}{1}{1}{2}", text, Environment.NewLine, ex.Message);
                            if (interactive)
                            {
                                if (MessageBox.Show(owner, text3, "AutoCAD Revit Configuration", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                                {
                                    cancelled = true;
                                    return;
                                }
                            }
                            else
                            {
                                throw new Exception(text3);
                            }
                        }
                    }
                }
            }
            // In interactive mode this notice appears before every copy, whether or not there was
            // a conflict. Cancel stops with nothing copied, but a rename or delete already done
            // above stays done.
            if (interactive && MessageBox.Show(owner, "The Revit application is running as Administrator. Any configuration or support files located in a user's private profile folder will not be updated, such as a user's templates.", "AutoCAD Revit Configuration", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
            {
                cancelled = true;
                return;
            }
            // File.Copy is called without overwrite, so it fails if the target still exists. Each
            // failure resets the cursor before the message, so the retry dialog shows a normal
            // pointer.
            flag = false;
            while (!flag)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Show();
                    File.Copy(stagedFile, text);
                    // destinationFile is set only after Copy returns, so callers can treat a
                    // non-empty value as success.
                    destinationFile = text;
                    flag = true;
                    Cursor.Current = Cursors.Default;
                    Cursor.Show();
                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    Cursor.Show();
                    // The message puts the staged path and the destination path on separate lines,
                    // followed by the exception text.
                    string text3 = string.Format("Staged file{1}{0}{1}{1}{1}Destination file{1}{2}{1}{1}{3}", new object[]
                    {
                        stagedFile,
                        Environment.NewLine,
                        text,
                        ex.Message
                    });
                    if (interactive)
                    {
                        if (MessageBox.Show(owner, text3, "AutoCAD Revit Configuration", MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                        {
                            cancelled = true;
                            return;
                        }
                    }
                    else
                    {
                        throw new Exception(text3);
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that always requests elevation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Process StartRevit(string releaseVersion, RevitProductType? productType, string arguments, bool hidden)
        {
            return this.StartRevit(true, releaseVersion, productType, arguments, hidden);
        }

        /// <summary>
        /// Resolves the executable with FindRevitExecutablePath and starts it through the shell. An
        /// empty path throws with the release in the message, plus the subtype when one other than
        /// Unknown or Revit was passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Process StartRevit(bool runAsAdministrator, string releaseVersion, RevitProductType? productType, string arguments, bool hidden)
        {
            string text = this.FindRevitExecutablePath(releaseVersion, productType);
            if (string.IsNullOrWhiteSpace(text))
            {
                string text2 = string.Format("An exception has occurred attempting to launch the installed Revit version {0}.", releaseVersion);
                if (productType != null && productType != RevitProductType.Unknown && productType != RevitProductType.Revit)
                {
                    text2 = text2 + "  Product subtype " + productType.ToString() + " was specified.";
                }
                throw new Exception(text2);
            }
            ProcessStartInfo startInfo = new ProcessStartInfo(text, arguments);
            // The runas verb needs UseShellExecute to be true. It asks Windows to start the
            // program elevated, which can bring up a consent prompt.
            startInfo.UseShellExecute = true;
            if (runAsAdministrator)
            {
                startInfo.Verb = "runas";
            }
            // hidden asks the shell to start the program with a hidden window.
            if (hidden)
            {
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.CreateNoWindow = true;
            }
            return Process.Start(startInfo);
        }

        /// <summary>
        /// The class has no fields, so separate instances behave identically.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RevitConfigurationEngine()
        {
        }
    }
}
