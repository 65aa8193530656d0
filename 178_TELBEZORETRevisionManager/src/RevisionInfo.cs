/*
 * Aggregates revision data across every loaded document. Each query walks Documents and merges the
 * per-document revisions or sheets into one answer. The list queries return distinct values sorted
 * ascending. FindDocument is how callers map a document name back to its entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.RevisionManager
{
    class RevisionInfo
    {
        internal List<DocumentRevisionInfo> Documents = new List<DocumentRevisionInfo>();

        /// <summary>
        /// True only if every document passes. An empty Documents list yields true. Once one
        /// document fails, the &amp;&amp; short-circuits, so AllCloudsPass is not called for later
        /// documents.
        /// </summary>
        internal bool AllDocumentsValid()
        {
            bool atLeastOne = true;
            foreach (DocumentRevisionInfo dri in Documents)
            {
                atLeastOne = atLeastOne && dri.AllCloudsPass();
            }
            return atLeastOne;
        }

        internal int GetTotalRevisionCount()
        {
            int allClouds = 0;
            foreach (DocumentRevisionInfo dri in Documents)
            {
                allClouds += dri.Revisions.Count;
            }

            return allClouds;
        }

        internal List<int> GetSequenceNumbers()
        {
            List<int> numbers = new List<int>();
            foreach (DocumentRevisionInfo dri in Documents)
            {
                foreach (RevisionData rd in dri.Revisions)
                {
                    numbers.Add(rd.GetSequence());
                }
            }

            // Duplicates across documents collapse into one entry: sequences [3, 1, 3] give [1,
            // 3].
            return numbers.Distinct().OrderBy(n => n).ToList();
        }

        internal List<string> GetRevisionNames()
        {
            List<string> numbers = new List<string>();
            foreach (DocumentRevisionInfo dri in Documents)
            {
                foreach (RevisionData rd in dri.Revisions)
                {
                    numbers.Add(rd.Name);
                }
            }

            // Names are ordered with the default string comparer, so their order follows the
            // current culture.
            return numbers.Distinct().OrderBy(n => n).ToList();
        }

        internal List<string> GetSheetNumbers()
        {
            List<string> numbers = new List<string>();
            foreach (DocumentRevisionInfo dri in Documents)
            {
                foreach (SheetData sd in dri.Sheets)
                {
                    numbers.Add(sd.Number);
                }
            }

            return numbers.Distinct().OrderBy(n => n).ToList();
        }

        internal DocumentRevisionInfo FindDocument(string documentName)
        {
            // Matching ignores case under the invariant culture. The first match wins, and null is
            // returned when no label matches.
            return Documents.FirstOrDefault(dri => string.Equals(documentName, dri.Label, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
