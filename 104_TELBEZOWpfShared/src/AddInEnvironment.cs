/*
 * Builds the add-in's runtime description during construction. It validates the arguments and
 * records the assembly and tool details. It then prepares a per-user settings folder and a
 * machine-wide settings folder, both under a TELBEZO_Tools subfolder named after the display name.
 * Data found in the older TELBEZO folders is moved (per-user) or copied (machine-wide) into them
 * first. Failures are swallowed, so an empty folder is created instead. In release builds the name
 * and description are finally replaced with values from the product deployment data. After
 * construction only ProductDataDirectory can change.
 */
using System;
using System.Reflection;
using System.IO;
using TELBEZO.Client.Shared.Utils;
using TELBEZO.Products.Data;

#pragma warning disable CS1591
namespace TELBEZO.Wpf.Shared
{
    public class AddInEnvironment
    {
        private readonly string addInAssemblyDirectory;
        private readonly string addInAssemblyLocation;
        private readonly string applicationDescription;
        private readonly string applicationDisplayName;
        private readonly string applicationSettingsFolder;
        private readonly Assembly executingAssembly;
        private readonly bool isLicensedTool;
        private readonly bool isModelessApplication;
        private readonly bool isReleaseBuild;
        private readonly ProductDeploymentData productData;
        private readonly Guid toolId;
        private readonly string userDataFolder;
        private readonly string userGuideLocation;

        public string AddInAssemblyDirectory => this.addInAssemblyDirectory;

        public string AddInAssemblyLocation => this.addInAssemblyLocation;

        public string ApplicationDescription => this.applicationDescription;

        public string ApplicationDisplayName => this.applicationDisplayName;

        /// <summary>
        /// The product's name as one word (written from its callers, 062 and 183): the display name without spaces.
        /// </summary>
        public string ApplicationName => this.applicationDisplayName.Replace(" ", string.Empty);

        public string ApplicationNameSpace { get; }

        public string ApplicationSettingsFolder => this.applicationSettingsFolder;

        public Assembly ExecutingAssembly => this.executingAssembly;

        public bool IsLicensedTool => this.isLicensedTool;

        public bool IsModelessApplication => this.isModelessApplication;

        public bool IsReleaseBuild => this.isReleaseBuild;

        public ProductDeploymentData ProductData => this.productData;

        /// <summary>
        /// Settable after construction, but ProductData is loaded once from the constructor
        /// argument, so assigning a new directory here does not reload it.
        /// </summary>
        public string ProductDataDirectory { get; set; }

        public Guid ToolId => this.toolId;

        [Obsolete("This property is obsolete.  Please do not use it.")]
        public string UserGuideLocation => this.userGuideLocation;

        public string UserSettingsFolder => this.userDataFolder;

        public AddInEnvironment(bool isReleaseBuild, bool isModelessApplication, string applicationDisplayName, string applicationNameSpace, Assembly executingAssembly, string productDataDirectory, Guid toolId)
        {
            // Both stay empty unless a release build overwrites the description from product data
            // near the end of the constructor.
            this.applicationDescription = String.Empty;
            this.userGuideLocation = string.Empty;

            if (executingAssembly == null)
            {
                throw new ArgumentNullException(nameof(executingAssembly));
            }

            if (String.IsNullOrWhiteSpace(applicationNameSpace) == true)
            {
                throw new ArgumentNullException(nameof(applicationNameSpace));
            }

            // Release builds need a non-blank product data directory and a non-empty tool id.
            // Other builds need a non-blank display name instead. A release build may therefore
            // pass a blank display name, which then appears in the folder paths below.
            if (isReleaseBuild == true)
            {
                if (String.IsNullOrWhiteSpace(productDataDirectory) == true)
                {
                    throw new ArgumentNullException(nameof(productDataDirectory));
                }

                if (toolId == Guid.Empty)
                {
                    throw new ArgumentException("Identifier cannot be empty.", nameof(toolId));
                }
            }
            else
            {
                if (String.IsNullOrWhiteSpace(applicationDisplayName) == true)
                {
                    throw new ArgumentNullException(nameof(applicationDisplayName));
                }
            }

            this.isReleaseBuild = isReleaseBuild;
            this.applicationDisplayName = applicationDisplayName;
            this.addInAssemblyLocation = executingAssembly.Location;
            this.addInAssemblyDirectory = Path.GetDirectoryName(executingAssembly.Location);
            this.isModelessApplication = isModelessApplication;
            this.ApplicationNameSpace = applicationNameSpace;
            this.executingAssembly = executingAssembly;
            this.ProductDataDirectory = productDataDirectory;
            this.toolId = toolId;

            string appDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // The legacy per-user folder and its replacement differ only in the parent folder
            // name. For example, display name "Sheet Tools" gives AppData\TELBEZO/Sheet Tools as
            // the old path and AppData\TELBEZO_Tools/Sheet Tools as the new one.
            string userLocalAppFolder = Path.Combine(appDataFolder, $"TELBEZO/{this.ApplicationDisplayName}");
            this.userDataFolder = Path.Combine(appDataFolder, $"TELBEZO_Tools/{this.ApplicationDisplayName}");

            {
                // Migration runs only when the legacy folder exists and the name is non-blank.
                // With a blank name the legacy path would be the shared TELBEZO parent folder
                // itself, and it must not be moved or deleted.
                if (Directory.Exists(userLocalAppFolder) == true && String.IsNullOrWhiteSpace(this.ApplicationDisplayName) == false)
                {
                    // Move old application data folder if it exists
                    if (Directory.Exists(this.UserSettingsFolder) == false)
                    {
                        try
                        {
                            // Directory.Move renames the whole tree, so when it succeeds all old
                            // settings arrive in the new folder and nothing is left to delete.
                            Directory.Move(userLocalAppFolder, this.UserSettingsFolder);
                        }
                        catch
                        {
                            // If the old folder was not empty, move will fail.
                            // A new folder will still need to be created.
                        }
                    }

                    // Delete old application data folder if it still exists (if it was not empty previously)
                    if (Directory.Exists(userLocalAppFolder) == true)
                    {
                        try
                        {
                            // Directory.Delete without the recursive flag removes only an empty
                            // folder, so a legacy folder that still holds files stays in place.
                            Directory.Delete(userLocalAppFolder);
                        }
                        catch
                        {
                            // If the old folder was not empty, delete will fail.
                            // A new folder will still need to be created.
                        }
                    }
                }

                // Create new application data folder if it does not exist
                if (Directory.Exists(this.UserSettingsFolder) == false)
                {
                    // Reached whether or not migration ran or succeeded, so a failed move still
                    // leaves the add-in with a settings folder.
                    DirectoryUtils.CreateDirectory(this.UserSettingsFolder, false);
                }
            }

            {
                // Legacy machine-wide folder under the shared application data folder, named after
                // the display name passed in.
                string commonAppDataFolder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), $"TELBEZO/{this.ApplicationDisplayName}");

                // The parent of the common documents folder is used, e.g.
                // C:\Users\Public\Documents gives C:\Users\Public. Where the machine gives no common documents
                // folder, the shared application data folder is used.
                var commonDocumentsFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                var applicationRootDirectory = commonDocumentsFolder.Length > 0 ? Path.GetDirectoryName(commonDocumentsFolder) : System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                this.applicationSettingsFolder = Path.Combine(applicationRootDirectory, $"TELBEZO_Tools/{this.ApplicationDisplayName}");

                if (Directory.Exists(commonAppDataFolder) == true && String.IsNullOrWhiteSpace(this.ApplicationDisplayName) == false)
                {
                    // Copy old application data folder if it exists
                    if (Directory.Exists(this.ApplicationSettingsFolder) == false)
                    {
                        // Copied rather than moved, so the legacy folder stays intact. The copy
                        // runs only while the new folder is absent. A copy that stops partway
                        // still leaves the new folder in place, so later runs skip the copy.
                        try
                        {
                            DirectoryCopy(commonAppDataFolder, this.ApplicationSettingsFolder, true);
                        }
                        catch
                        {
                        }
                    }
                }

                // Create new application data folder if it does not exist
                if (Directory.Exists(this.ApplicationSettingsFolder) == false)
                {
                    DirectoryUtils.CreateDirectory(this.ApplicationSettingsFolder, false);
                }
            }

            if (isReleaseBuild == true)
            {
                // Release builds read licensing, description and name for toolId from the
                // deployment data in the product data directory given to the constructor.
                this.productData = ProductDeploymentData.LoadFromProductFolder(AuthKeys.ProductKeyForTool(), productDataDirectory);
                // The tool counts as licensed whenever the product data does not mark it as free.
                this.isLicensedTool = !this.ProductData.IsFree(toolId);
                this.applicationDescription = this.ProductData.GetDescription(toolId);
                // Every " Free" is removed from the product name, so "Sheet Tools Free" becomes
                // "Sheet Tools". This runs after both folders were built, so their paths keep the
                // display name passed in, while ApplicationName and ApplicationDisplayName now
                // reflect the product name.
                this.applicationDisplayName = this.ProductData.GetName(this.ToolId).Replace(" Free", String.Empty);
            }
        }

        /// <summary>
        /// Copies files first, then recurses into subfolders when copySubDirs is set. Each call
        /// catches its own exceptions, so a failure ends the copy of that one folder while the
        /// parent's loop goes on with the next sibling.
        /// </summary>
        static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            try
            {
                // Get the subdirectories for the specified directory.
                var dir = new DirectoryInfo(sourceDirName);

                // This exception is caught by the method's own handler. A missing source therefore
                // copies nothing and does not even create the destination.
                if (!dir.Exists)
                {
                    throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + dir.FullName);
                }

                // Subfolders are listed before the destination is created, so a destination lying
                // inside the source is not picked up and copied into itself.
                var dirs = dir.GetDirectories();
                // If the destination directory doesn't exist, create it.
                Directory.CreateDirectory(destDirName);

                // Get the files in the directory and copy them to the new location.
                var files = dir.GetFiles();
                foreach (var file in files)
                {
                    var temppath = Path.Combine(destDirName, file.Name);
                    // CopyTo without overwrite throws when the target file already exists. The
                    // remaining files and all subfolders of this folder are then skipped.
                    file.CopyTo(temppath);
                }

                // If copying subdirectories, copy them and their contents to new location.
                if (copySubDirs)
                {
                    foreach (var subdir in dirs)
                    {
                        var temppath = Path.Combine(destDirName, subdir.Name);
                        DirectoryCopy(subdir.FullName, temppath, true);
                    }
                }
            }
            catch (Exception)
            {
                // Ignore failures
            }
        }
    }
}
#pragma warning restore CS1591
