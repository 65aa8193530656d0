namespace TELBEZO.RET.ProjectProcessor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using TELBEZO.Wpf.Shared.Models;

    /// <summary>
    /// Create a new FileSearchRule.
    /// </summary>
    [Serializable]
    public class FileSearchRule : SelectableCheckableItem
    {
        /// <summary>
        /// Backing field for the location.
        /// </summary>
        private string directory;

        /// <summary>
        /// Backing field to distinguish a rule representing a single file from a pattern.
        /// </summary>
        private bool isASingleFile;

        /// <summary>
        /// Backing field to determine if rules should search in subfolders.
        /// </summary>
        private bool includeSubfolders;

        /// <summary>
        /// Backing field to determine if backup files should be processed.
        /// </summary>
        private bool includeBackupFiles;

        /// <summary>
        /// Backing field to hold a search pattern or a file name.
        /// </summary>
        private string searchPattern;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSearchRule"/> class.
        /// </summary>
        /// <param name="filePath">Full path to the file.</param>
        internal FileSearchRule(string filePath)
        {
            // The extension is dropped, so SearchPattern later matches the same name with any
            // extension.
            this.Location = Path.GetDirectoryName(filePath);
            // A path with no directory part gives a null or empty Location.
            this.FileNameOrSearchPattern = Path.GetFileNameWithoutExtension(filePath);
            this.IsASingleFile = true;
            this.IncludeSubfolders = false;
            this.IncludeBackupFiles = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSearchRule"/> class.
        /// </summary>
        /// <param name="location">Directory to search for files.</param>
        /// <param name="includeSubfolders">True, if search should include files in subfolders.</param>
        /// <param name="includeBackupFiles">True, if search should include backup files (rvt/rfa/rte).</param>
        /// <param name="searchPattern">Optional search pattern if it is not the default one (no file extension).</param>
        internal FileSearchRule(string location, bool includeSubfolders, bool includeBackupFiles, string searchPattern = "*")
        {
            this.Location = location;
            // The default "*" becomes "*.*" through SearchPattern, which matches every file in the
            // folder.
            this.FileNameOrSearchPattern = searchPattern;
            this.IsASingleFile = false;
            this.IncludeBackupFiles = includeBackupFiles;
            this.IncludeSubfolders = includeSubfolders;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileSearchRule"/> class.
        /// </summary>
        public FileSearchRule()
        {
        }

        /// <summary>
        /// Gets or sets the location to search in.
        /// </summary>
        public string Location { get => this.directory; set => this.directory = value; }

        /// <summary>
        /// Gets the name of the rule to show in the list.
        /// </summary>
        public string RuleAtLocation
        {
            get
            {
                string text = string.Empty;
                if (this.IsASingleFile)
                {
                    // A single file shows as "File" followed by its name with ".*", for example
                    // "Filea.*".
                    text = "File" + this.SearchPattern;
                }
                else
                {
                    // This check sees only an empty or whitespace pattern; a null pattern shows
                    // "*.rvt", although GetFiles would search with ".*".
                    if (string.IsNullOrWhiteSpace(this.FileNameOrSearchPattern))
                    {
                        text = "*.rvt";
                    }
                    else
                    {
                        text = "Pattern:" + this.SearchPattern;
                    }

                    if (this.IncludeSubfolders)
                    {
                        text += "; Incl. Subfolders";
                    }

                    if (this.IncludeBackupFiles)
                    {
                        text += "; Incl. Backup Files";
                    }
                }

                return text;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this rule represents a single file and not a pattern.
        /// </summary>
        public bool IsASingleFile { get => this.isASingleFile; set => this.isASingleFile = value; }

        /// <summary>
        /// Gets or sets a value indicating whether subfolders should be included in search.
        /// </summary>
        public bool IncludeSubfolders { get => this.includeSubfolders; set => this.includeSubfolders = value; }

        /// <summary>
        /// Gets or sets a value indicating whether there should be also backup files included in the search.
        /// </summary>
        public bool IncludeBackupFiles { get => this.includeBackupFiles; set => this.includeBackupFiles = value; }

        /// <summary>
        /// Gets or sets the search pattern. When <see cref="IsASingleFile"/> is true, this will hold the name of the file to be processed.
        /// </summary>
        public string FileNameOrSearchPattern
        {
            get => this.searchPattern;
            set => this.searchPattern = value;
        }

        /// <summary>
        /// Gets the search pattern that matches filenames. Adds ".*" when the search does not include the file extension.
        /// </summary>
        private string SearchPattern => this.FileNameOrSearchPattern + ".*";

        /// <summary>
        /// Extracts a file or files from the rule.
        /// </summary>
        /// <returns>A list of file rules.</returns>
        internal List<FileSearchRule> GetFileRules()
        {
            List<FileSearchRule> ruleList = new List<FileSearchRule>();
            foreach (var file in this.GetFiles())
            {
                ruleList.Add(new FileSearchRule(file));
            }

            return ruleList;
        }

        /// <summary>
        /// Extracts filepath(s) from the rule.
        /// </summary>
        /// <returns>A list of filepaths to existing files.</returns>
        internal List<string> GetFiles()
        {
            List<string> list = new List<string>();
            if (this.IsASingleFile)
            {
                // The file of that name with any extension (its backups, "Name.0001.rvt", have
                // another name).
                if (Directory.Exists(this.Location))
                {
                    list.AddRange(Directory.GetFiles(this.Location, this.SearchPattern).Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), this.FileNameOrSearchPattern, StringComparison.OrdinalIgnoreCase)));
                }
            }
            else
            {
                // Throws when Location is missing or not a directory; AllDirectories walks every
                // subfolder.
                list.AddRange(Directory.GetFiles(this.Location, this.SearchPattern, this.IncludeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));

                if (!this.IncludeBackupFiles)
                {
                    // The loop counts down so that RemoveAt does not shift entries that are still
                    // to be checked.
                    for (int i = list.Count - 1; i > -1; --i)
                    {
                        if (ProjectProcessor.IsBackupFile(list[i]))
                        {
                            list.RemoveAt(i);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Compares location, filenameorsearchpattern, includesubfolders and includebackupfiles for equality on two FileSearchRules.
        /// </summary>
        /// <param name="obj">Another FileSearchRule.</param>
        /// <returns>True, if equal.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is FileSearchRule f))
            {
                return false;
            }

            // IsASingleFile is left out, so a single-file rule and a pattern rule with the same
            // values compare equal.
            return string.Equals(this.Location, f.Location, StringComparison.InvariantCultureIgnoreCase) &&
                string.Equals(this.FileNameOrSearchPattern, f.FileNameOrSearchPattern, StringComparison.InvariantCultureIgnoreCase) &&
                IncludeBackupFiles == f.IncludeBackupFiles &&
                IncludeSubfolders == f.IncludeSubfolders;
        }

        /// <summary>
        /// Overrides existing hashcode to work with Dictionaries.
        /// </summary>
        /// <returns>A number.</returns>
        public override int GetHashCode()
        {
            // Lower-casing the joined text matches the case-insensitive Equals, so equal rules
            // give equal hash codes.
            return string.Format("{0} {1} {2} {3}", this.Location, this.FileNameOrSearchPattern, this.IncludeSubfolders, this.IncludeBackupFiles).ToLower().GetHashCode();
        }
    }
}
