/*
 * Loads linetype definitions from a text file into an observable collection by pairing each line
 * that begins with an asterisk with the next line that begins with "A,". Problems found while
 * loading are collected as readable messages instead of stopping the load. After loading, any
 * change to the collection raises a change flag, and a successful save clears it. Saving writes a
 * fixed comment header, then two lines per linetype, and can optionally rewrite one token in the
 * second line.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Data;

namespace TELBEZO.CIM.LinetypeManager
{
    internal class LinetypeFile
    {
        private string _FilePath;

        /// <summary>
        /// Messages collected during loading, one per rejected, duplicate or unmatched definition;
        /// GetLoadErrors returns this same list rather than a copy.
        /// </summary>
        private readonly List<string> loadErrors;

        /// <summary>
        /// Set when the collection is added to, removed from or otherwise changed after loading or
        /// after the last successful save; edits inside a Linetype do not set it.
        /// </summary>
        private bool _MinimalChangesMade;

        private ObservableCollection<Linetype> _Linetypes;

        internal LinetypeFile(string f = null)
        {
            Linetypes = new ObservableCollection<Linetype>();

            FilePath = f;

            loadErrors = new List<string>();

            if (File.Exists(FilePath))
            {
                // Holds the pending asterisk line that is waiting for its code line; while it is
                // empty, lines are skipped, so comments and blank lines between definitions are
                // ignored.
                string currentAcadLTypeLine = string.Empty;

                foreach (string lineFromFile2 in File.ReadAllLines(FilePath))
                {
                    if (lineFromFile2.StartsWith("*"))
                    {
                        // If this line starts with an Asterisk then it should be in 
                        // the form of *LinetypeDescription
                        // To load the lintype correctly we need to save this *LinetypeDescription line
                        // so we can call the Linetype(StandardLine, CodeLine) constructor.
                        if (!string.IsNullOrEmpty(currentAcadLTypeLine))
                        {
                            // A new header arrived while the previous one was still waiting for
                            // its code line, so the previous definition is reported.
                            loadErrors.Add("\n  Error loading linetype definition starting with:\n\n  " + currentAcadLTypeLine + "\n");
                        }
                        currentAcadLTypeLine = lineFromFile2;
                        continue;
                    }
                    if (!string.IsNullOrWhiteSpace(currentAcadLTypeLine))
                    {
                        // Only a line starting with "A," completes a definition; any other line is
                        // reported, and in both cases the pending header is cleared below.
                        if (lineFromFile2.StartsWith("A,"))
                        {
                            try
                            {
                                var lt = new Linetype(currentAcadLTypeLine, lineFromFile2);

                                // Names are compared case-sensitively, so "Dash" and "DASH" both
                                // load, while for an exact repeat the first one is kept.
                                if (ContainsLinetype(lt.Name))
                                {
                                    loadErrors.Add("\n  A linetype by this name is already loaded:\n\n  " + lt.Name + "\n");
                                }
                                else
                                {
                                    Linetypes.Add(lt);
                                }
                            }
                            catch (Exception e)
                            {
                                // Only a LinetypeException becomes a load message; any other
                                // exception leaves the constructor.
                                if (e is LinetypeException)
                                {
                                    loadErrors.Add("\n  Error loading linetype definition starting with:\n\n  " + currentAcadLTypeLine
                                        + ".\n\n  " + "Exception Class: LinetypeException" + "\n  Exception Message: " + lineFromFile2 + "\n");
                                }
                                else
                                {
                                    throw e;
                                }
                            }
                        }
                        else
                        {
                            loadErrors.Add("\n  Error loading linetype definition starting with:\n\n  " + currentAcadLTypeLine + "\n");
                        }
                        currentAcadLTypeLine = string.Empty;
                    }
                }
            }
            // The handler is subscribed only after loading, so the adds made above do not count as
            // changes.
            Linetypes.CollectionChanged += HandleLinetypesChanged;
            _MinimalChangesMade = false;
        }

        private void HandleLinetypesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _MinimalChangesMade = true;
        }

        internal string FilePath { get => _FilePath; private set => _FilePath = value; }

        internal List<string> GetLoadErrors()
        {
            return loadErrors;
        }

        internal bool GetMinimalChangesMade()
        {
            return _MinimalChangesMade;
        }

        private void SetMinimalChangesMade(bool renamedLinetypes)
        {
            _MinimalChangesMade = renamedLinetypes;
        }

        public ObservableCollection<Linetype> Linetypes { get => _Linetypes; set => _Linetypes = value; }

        /// <summary>
        /// Writes back to the current path; returns false without writing anything when no path is
        /// set.
        /// </summary>
        internal bool Save(bool renameStandard = false)
        {
            bool saveSucceeded = false;

            if (!string.IsNullOrWhiteSpace(FilePath))
            {
                saveSucceeded = SaveAs(FilePath, renameStandard);
            }
            return saveSucceeded;
        }

        internal bool SaveAs(string filePath, bool renameStandard = false)
        {
            bool saveSucceeded = false;

            List<string> buff = new List<string>();

            buff.Add(";;");
            buff.Add(";; header line 1");
            buff.Add(";; header line 2");
            buff.Add(";; header line 3");
            buff.Add(";;");
            buff.Add(";; header line 4");
            buff.Add(";; header line 5");
            buff.Add(";; header line 6");
            buff.Add(";; header line 7");
            buff.Add(";; header line 8");
            buff.Add(";; header line 9");
            buff.Add(";; header line 10");
            buff.Add(";;");

            // Iterates through the default collection view, so any sort or filter applied to that
            // view decides the order and which entries are written.
            foreach (Linetype lt in CollectionViewSource.GetDefaultView(Linetypes))
            {
                buff.Add(lt.GetCode());
                // With renameStandard, every occurrence of the token is replaced in the written
                // text only; the Linetype object itself is unchanged.
                buff.Add(renameStandard ? lt.CodeLine2.Replace("@=ToSeriesNom", "@=ToSeriesBeginAdjust") : lt.CodeLine2);
            }

            // A write failure of any kind only produces a false result, and FilePath and the
            // change flag stay as they were.
            try
            {
                File.WriteAllLines(filePath, buff);
                
                FilePath = filePath;
                
                SetMinimalChangesMade(false);
                
                saveSucceeded = true;
            }
            catch { }

            return saveSucceeded;
        }

        internal bool ContainsLinetype(string linetypeName)
        {
            return GetLinetype(linetypeName) != null;
        }

        internal Linetype GetLinetype(string linetypeName)
        {
            // Returns the first exact, case-sensitive match, or null when there is none.
            return Linetypes.FirstOrDefault(l => l.Name.Equals(linetypeName));
        }

        /// <summary>
        /// Lazily yields each duplicate name across all linetypes once, ignoring case, and keeps
        /// the first spelling it meets; nothing runs until the result is enumerated.
        /// </summary>
        internal IEnumerable<string> GetSegments()
        {
            List<string> processedSegments = new List<string>();

            foreach (Linetype lt in Linetypes)
            {
                foreach (string seg in lt.GetDuplicateNames())
                {
                    if (!processedSegments.Contains(seg, StringComparer.InvariantCultureIgnoreCase))
                    {
                        processedSegments.Add(seg);
                        yield return seg;
                    }
                }
            }
        }
    }
}
