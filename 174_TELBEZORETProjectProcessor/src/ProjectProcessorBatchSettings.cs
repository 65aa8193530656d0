/*
 * Holds the settings of one batch run: which search rules find files, which initial and final
 * script containers run, and the per-project ProjectProcessorSettings, all saved to and loaded
 * from XML with XmlSerializer. GetFiles builds the ordered, de-duplicated file list from the
 * checked rules. HasAnyScriptsToRun and GetInvalidFilePaths combine checks on these settings with
 * those of ProjectSettings, and Save and Load round-trip the whole object.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.IO;

using TELBEZO.Util.LoggingTools;

namespace TELBEZO.RET.ProjectProcessor
{
    [Serializable]
    public class ProjectProcessorBatchSettings
    {
        private bool initialScriptsEnabled;
        public bool RunInitialScripts
        {
            get => initialScriptsEnabled;
            set => initialScriptsEnabled = value;
        }

        private bool finalScriptsEnabled;
        public bool RunFinalScripts
        {
            get => finalScriptsEnabled;
            set => finalScriptsEnabled = value;
        }

        private ObservableCollection<FileSearchRule> fileSearchRules;
        public ObservableCollection<FileSearchRule> SearchRules
        {
            get => fileSearchRules;
            set => fileSearchRules = value;
        }

        private ObservableCollection<NamedViewModelObject> initialScripts;
        public ObservableCollection<NamedViewModelObject> InitialScripts
        {
            get => initialScripts;
            set => initialScripts = value;
        }

        private ObservableCollection<NamedViewModelObject> finalScripts;
        public ObservableCollection<NamedViewModelObject> FinalScripts
        {
            get => finalScripts;
            set => finalScripts = value;
        }

        private ProjectProcessorSettings projectSettings;
        public ProjectProcessorSettings ProjectSettings
        {
            get => projectSettings;
            set => projectSettings = value;
        }

        internal bool HasAnyScriptsToRun()
        {
            // The initial and final lists count only when their stage is enabled and the list is
            // non-empty; for example, RunInitialScripts true with an empty list adds nothing.
            return ProjectSettings.HasAnyScriptsToRun() ||
                (RunInitialScripts && InitialScripts.Count > 0) ||
                (RunFinalScripts && FinalScripts.Count > 0);
        }

        internal List<string> GetFiles(bool includeLinks, EventLoggingDSFunctions logFunctions)
        {
            var result = new List<string>();

            // Only rules whose IsChecked equals true contribute files.
            foreach (var sr in from sr in SearchRules
                               where sr.IsChecked == true
                               select sr)
            {
                var files = sr.GetFiles();

                if (files.Count > 0)
                {
                    foreach (var f in files)
                    {
                        // Duplicates are detected case-insensitively. Files passing IsRvt go to
                        // the front and the others to the end, so if a and c pass and b does not,
                        // the order a, b, c yields c, a, b.
                        if (!result.Contains(f, StringComparer.InvariantCultureIgnoreCase))
                        {
                            if (ProjectProcessor.IsRvt(f))
                            {
                                result.Insert(0, f);
                            }
                            else
                            {
                                result.Add(f);
                            }
                        }
                        // Links are looked up for every file from the rule, even one already in
                        // the list, and each new link path is put at the front, ahead of the files
                        // found so far.
                        if (includeLinks)
                        {
                            var linkPaths = ProjectProcessor.GetLinkModelPaths(f, out _);
                            foreach (var linkPath in linkPaths)
                            {
                                if (!result.Contains(linkPath, StringComparer.InvariantCultureIgnoreCase))
                                    result.Insert(0, linkPath);
                            }
                        }
                    }

                }
                else
                {
                    // A rule that finds nothing only logs a warning when a logger is given, and
                    // the loop goes on to the next rule.
                    logFunctions?.AddEvent(SeverityLevel.Warning, "The search rule for the location " + sr.RuleAtLocation + " at " + sr.Location, "Did not find any files");
                }
            }

            return result;
        }

        internal void Save(string xmlSettingsFilePath)
        {
            // delete the file if it exists
            if (File.Exists(xmlSettingsFilePath))
                File.Delete(xmlSettingsFilePath);

            TextWriter writer = new StreamWriter(xmlSettingsFilePath);
            _SerializerInstance().Serialize(writer, this);
            writer.Close();
        }

        internal static ProjectProcessorBatchSettings Load(string xmlSettingsFilePath)
        {
            using (TextReader textReader = new StreamReader(xmlSettingsFilePath))
            {
                // XmlSerializer builds the object with the parameterless constructor before
                // applying the XML, so values missing from the file keep the constructor's
                // defaults.
                return (ProjectProcessorBatchSettings)_SerializerInstance().Deserialize(textReader);
            }
        }

        /// <summary>
        /// A new serializer is created for each Save or Load call.
        /// </summary>
        private static XmlSerializer _SerializerInstance() => new XmlSerializer(typeof(ProjectProcessorBatchSettings));

        /// <summary>
        /// Get a list of file paths that do not exist
        /// </summary>
        /// <returns></returns>
        internal List<string> GetInvalidFilePaths()
        {
            var invalidFilePaths = this.ProjectSettings.GetInvalidFilePaths();

            // Union yields an entry found in both lists only once, and each container's Name is
            // treated as a file path.
            foreach (var scriptContainerFile in this.InitialScripts.Union(this.FinalScripts))
            {
                if (!File.Exists(scriptContainerFile.Name))
                {
                    // The message embeds the object's string form rather than its Name.
                    invalidFilePaths.Add(string.Format("Script container file does not exist:\r\n{0}", scriptContainerFile));
                }
            }

            return invalidFilePaths;
        }

        public ProjectProcessorBatchSettings()
        {
            // The defaults enable both script stages and give empty, non-null collections, so
            // HasAnyScriptsToRun and GetFiles can read Count and enumerate on a fresh instance.
            this.RunInitialScripts = true;
            this.RunFinalScripts = true;
            this.SearchRules = new ObservableCollection<FileSearchRule>();
            this.InitialScripts = new ObservableCollection<NamedViewModelObject>();
            this.FinalScripts = new ObservableCollection<NamedViewModelObject>();
            this.ProjectSettings = new ProjectProcessorSettings();
        }
    }
}
