using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Data;

namespace TELBEZO.SELTEVIA.LinetypeManager
{
    /// <summary>
    /// An instance of a linetype file
    /// </summary>
    internal class LinetypeFile
    {
        private string linetypeFilePath;
        private readonly List<string> linetypeErrors;
        private bool isDirty;
        private ObservableCollection<Linetype> linetypes;

        /// <summary>
        /// Initialize the instance with an optional path
        /// </summary>
        /// <param name="filePath"></param>
        internal LinetypeFile(string filePath = null)
        {
            Linetypes = new ObservableCollection<Linetype>();
            FilePath = filePath;
            linetypeErrors = new List<string>();
            if (File.Exists(FilePath))
            {
                // Holds the pending header line; empty means no header is waiting for its pattern
                // line.
                string linetype = string.Empty;
                // loop through all the lines in the file
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    // A header while another is still pending means the earlier one never got its
                    // pattern line, so it is reported and replaced.
                    if (line.StartsWith("*"))
                    {
                        if (!string.IsNullOrEmpty(linetype))
                        {
                            LinetypeErrors.Add("Missing dash pattern definition on previous line: " + linetype + " Line Skipped.");
                        }
                        linetype = line;
                    }
                    else if (!string.IsNullOrWhiteSpace(linetype))
                    {
                        // Only the line directly after a header may hold the pattern; any other
                        // line drops the header with an error.
                        if (line.StartsWith("A,"))
                        {
                            // get the linetype loaded
                            try
                            {
                                Linetype newLinetype = new Linetype(linetype, line);
                                // The first definition of a name wins; later duplicates are
                                // reported and left out of the list.
                                if (LinetypeExists(newLinetype.Name))
                                {
                                    LinetypeErrors.Add("Duplicate linetype name: " + newLinetype.Name + " Line Skipped.");
                                }
                                else
                                {
                                    Linetypes.Add(newLinetype);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only parse failures are turned into skipped-entry errors; any
                                // other exception aborts the whole load.
                                if (ex is LinetypeException)
                                {
                                    LinetypeErrors.Add("File skipped: " + linetype + " " + line + " Line Skipped.");
                                }
                                else
                                {
                                    throw ex;
                                }
                            }
                        }
                        else
                        {
                            LinetypeErrors.Add("Missing dash pattern definition on previous line: " + linetype + " Line Skipped.");
                        }
                        // Cleared after every line following a header, so lines outside a header
                        // and pattern pair are ignored.
                        linetype = string.Empty;
                    }
                }
            }
            // Subscribed only after loading so that filling the list from the file does not mark
            // the instance as modified.
            Linetypes.CollectionChanged += LinetypeFile_CollectionChanged;
            IsDirty = false;
        }

        /// <summary>
        /// Get changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinetypeFile_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Fires on add, remove, move or replace; edits to properties of a linetype inside the
            // list are not seen here.
            IsDirty = true;
        }

        /// <summary>
        /// Get/Set the last used file path
        /// </summary>
        internal string FilePath { get => linetypeFilePath; private set => linetypeFilePath = value; }

        /// <summary>
        /// Provides access to any errors that were detected while loading the linetype file
        /// </summary>
        internal List<string> LinetypeErrors { get => linetypeErrors; }

        /// <summary>
        /// Gets a flag indicating whether the instance has been modified
        /// </summary>
        internal bool IsDirty { get => isDirty; private set => isDirty = value; }

        /// <summary>
        /// Gets/Sets the linetypes in the LinetypeFile instance
        /// </summary>
        public ObservableCollection<Linetype> Linetypes { get => linetypes; set => linetypes = value; }

        /// <summary>
        /// Save the file using the known file path
        /// </summary>
        /// <returns></returns>
        internal bool Save(bool renameStandard = false)
        {
            bool returnValue = false;
            // With no known path nothing is written and false is returned, so the caller must use
            // SaveAs.
            if (!string.IsNullOrWhiteSpace(FilePath))
            {
                returnValue = SaveAs(FilePath, renameStandard);
            }
            return returnValue;
        }

        /// <summary>
        /// Saves the instance as a linetype file
        /// </summary>
        /// <param name="filePath">The path to use when saving</param>
        /// <returns>True if successful, else false</returns>
        internal bool SaveAs(string filePath, bool renameStandard = false)
        {
            bool returnValue = false;
            List<string> linetypeContents = new List<string>
            {
                ";",
                ";  Linetypes generated by Linetype Manager",
                ";  Example Software Corp",
                ";  By: Example Author",
                ";",
                ";  Each linetype is defined by a header line and a pattern line:",
                ";  *name,description",
                ";  A,dash-1,dash-2,...",
                ";  Positive values are dashes, negative values are spaces and 0 is a dot.",
                ";  Complex linetypes may embed text or shapes in square brackets:",
                ";  [\"text\",STYLE,S=scale,R=rotation,X=xoffset,Y=yoffset]",
                ";  [shape,file.shx,S=scale,R=rotation,X=xoffset,Y=yoffset]",
                ";"
            };
            // Goes through the default collection view so the file is written in the order
            // currently shown, including any sorting applied to that view.
            foreach (Linetype linetypeLine in CollectionViewSource.GetDefaultView(Linetypes))
            {
                linetypeContents.Add(linetypeLine.CodeLine1);
                // Replacement is case-sensitive and applies to every occurrence of the text in the
                // pattern line, not only style names.
                linetypeContents.Add(renameStandard ? linetypeLine.CodeLine2.Replace("STANDARD", "CUSTMSTD") : linetypeLine.CodeLine2);
            }
            try
            {
                // Path and dirty flag change only after a successful write; any failure leaves
                // them as they were and returns false.
                File.WriteAllLines(filePath, linetypeContents);
                FilePath = filePath;
                IsDirty = false;
                returnValue = true;
            }
            catch { }
            return returnValue;
        }

        /// <summary>
        /// Determines if a linetype name already exists
        /// </summary>
        /// <param name="linetypeName">The name to find</param>
        /// <returns>True if it exists, else false</returns>
        internal bool LinetypeExists(string linetypeName)
        {
            return FindLinetype(linetypeName) != null;
        }

        /// <summary>
        /// Gets the linetype from the instance or default
        /// </summary>
        /// <param name="linetypeName"></param>
        /// <returns></returns>
        internal Linetype FindLinetype(string linetypeName)
        {
            // Comparison is ordinal and case-sensitive, so names differing only in case count as
            // distinct.
            return Linetypes.FirstOrDefault(l => l.Name.Equals(linetypeName));
        }

        /// <summary>
        /// Gets a list of all Units in the LinetypeFile instance
        /// </summary>
        internal IEnumerable<string> Units
        {
            get
            {
                // Matching here ignores case, so "MM" and "mm" are returned once, in the spelling
                // met first.
                List<string> returnValue = new List<string>();
                foreach (Linetype item in Linetypes)
                {
                    foreach (string linetypeUnits in item.Units)
                    {
                        if (!returnValue.Contains(linetypeUnits, StringComparer.InvariantCultureIgnoreCase))
                        {
                            returnValue.Add(linetypeUnits);
                            // Results are produced lazily, so each enumeration rescans the current
                            // linetypes.
                            yield return linetypeUnits;
                        }
                    }
                }
            }
        }
    }
}
