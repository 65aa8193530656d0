using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class RevisionUtils
    {
        /// <summary>
        /// Takes a string and parses it for revisions, regardless of whether they are
        /// indicated by numeral or by alphabet, and converting them all to equivalent
        /// numberic values. Numeric ranges are not allowed; use a comma to indicate each
        /// type of revision (by revision character value or number).
        /// <para>
        /// Examples: '1-3', 'A-C', '4-C', 'C-4', '4-Z'
        /// </para>
        /// </summary>
        internal static IList<int> ParseRevisionsFromString(string revisions, int maxRevNum)
        {
            // Open ranges such as '-3' start counting at revision 1.
            int minRevNum = 1;

            // Keys are the revision numbers, so repeated or overlapping entries like '1-3,2' give
            // each number once, in ascending order.
            var sortedRevisions = new SortedList<int, int>();

            foreach (var rev in ParseRevisionsFromString(revisions, minRevNum, maxRevNum))
            {
                if (!sortedRevisions.ContainsKey(rev))
                    sortedRevisions.Add(rev, rev);
            }

            // The result is the list's live Values view, already sorted.
            return sortedRevisions.Values;
        }

        /// <summary>
        /// Returns a list of revision element ids matching the revisions specified in the
        /// way described at 'ParseRevisionsFromString(.)'.
        /// </summary>
        internal static List<ElementId> NumbersAndAlphaRevNumbersToRevIds(Document doc, string revisions, int maxRevNum)
        {
            var idList = new List<ElementId>();

            var parsedRevisions = ParseRevisionsFromString(revisions, maxRevNum);

            FilteredElementCollector coll = new FilteredElementCollector(doc);
            coll.OfCategory(BuiltInCategory.OST_Revisions).WhereElementIsNotElementType();

            var allRevs = coll.ToElements().ToList();

            // When two revisions share the same number, for example when several are numbered
            // '-' under one numbering scheme, the first one found is kept.
            var revNumDictionary = new Dictionary<int, ElementId>();
            int? revNum = null;

            foreach (Element rev in allRevs)
            {
                // Revisions whose number is not an integer are left out and can never be matched.
                RevisionUtils.GetRevisionNumber(rev as Revision, out revNum);

                if (revNum != null && !revNumDictionary.ContainsKey(revNum.Value))
                    revNumDictionary.Add(revNum.Value, rev.Id);
            }

            // Requested numbers that have no revision in the model are skipped without error, so
            // the result can be shorter than the request.
            foreach (int requestedRevNum in parsedRevisions)
            {
                if (revNumDictionary.ContainsKey(requestedRevNum))
                    idList.Add(revNumDictionary[requestedRevNum]);
            }

            return idList;
        }

        /// <summary>
        /// Returns all revision clouds in the document specified.
        /// </summary>
        internal static IList<Element> GetAllDocumentRevisions(Document doc)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            FilteredElementCollector coll = new FilteredElementCollector(doc);
            coll.OfCategory(BuiltInCategory.OST_RevisionClouds).WhereElementIsNotElementType();

            return coll.ToElements().ToList();
        }

        /// <summary>
        /// Gets the last and first revisions in the document. 'lastRev' will be null if there are no revisions in the document.
        /// </summary>
        internal static void GetFirstAndLastRevisionsInDoc(Document doc, out int lastRevNum, out ElementId lastRev, out int firstRevNum, out ElementId firstRev)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            lastRev = null;
            firstRev = null;

            FilteredElementCollector coll = new FilteredElementCollector(doc);
            coll.OfCategory(BuiltInCategory.OST_Revisions).WhereElementIsNotElementType();

            var revList = coll.ToElements().ToList();
            // The first revision is the one with the lowest number; firstRev stays null if no
            // revision has an integer number.
            firstRevNum = int.MaxValue;
            // A start of -1 makes any non-negative number beat it, so lastRev stays null only when
            // no revision qualifies.
            lastRevNum = -1;

            string revNumber;
            int? revNum;

            foreach (Element rev in revList)
            {
                revNumber = RevisionUtils.GetParameterValue(rev, BuiltInParameter.PROJECT_REVISION_ENUMERATION);
                RevisionUtils.GetRevisionNumber(rev as Revision, out revNum);

                if (revNum != null)
                {
                    // Revisions enumerated as '-' never become the last revision, but they can
                    // still match as the first.
                    if ((revNumber != "-") && (revNum.Value > lastRevNum))
                    {
                        lastRevNum = revNum.Value;
                        lastRev = rev.Id;
                    }

                    if (revNum.Value < firstRevNum)
                    {
                        firstRevNum = revNum.Value;
                        firstRev = rev.Id;
                    }
                }
            }

            if (firstRev == null)
                firstRevNum = revList.Count;
        }

        /// <summary>
        /// Either returns the revision sequence number or the revision number
        /// depending on the document setting.
        /// </summary>
        internal static string GetRevisionNumber(Element rev, out int? revNum)
        {
            if (rev == null)
                throw new ArgumentNullException("rev");

            string revisionNumber = String.Empty;
            revNum = null;

            int num;
            // The numbering setting decides which parameter is read: the sequence number for
            // per-project numbering, otherwise the revision number.
            if (Autodesk.Revit.DB.RevisionSettings.GetRevisionSettings(rev.Document).RevisionNumbering == Autodesk.Revit.DB.RevisionNumbering.PerProject)
            {
                revisionNumber = GetParameterValue(rev, BuiltInParameter.PROJECT_REVISION_SEQUENCE_NUM);
            }
            else
            {
                revisionNumber = GetParameterValue(rev, BuiltInParameter.PROJECT_REVISION_REVISION_NUM);
            }

            // Non-integer text such as 'A' leaves revNum null, though the raw string is still
            // returned.
            if (Int32.TryParse(revisionNumber, out num))
                revNum = num;

            return revisionNumber;
        }

        /// <summary>
        /// Gives an empty string when the parameter is missing, has no value, or is an ElementId,
        /// and never null for those cases; AsString itself may return null.
        /// </summary>
        private static string GetParameterValue(Element rev, BuiltInParameter BiP)
        {
            string paramValue = String.Empty;
            Parameter param = rev.get_Parameter(BiP);

            if ((param != null) && param.HasValue)
            {
                switch (param.StorageType)
                {
                    case Autodesk.Revit.DB.StorageType.String:
                        paramValue = param.AsString();
                        break;

                    case Autodesk.Revit.DB.StorageType.Double:
                        // A double is formatted with the current culture, so the text can hold a
                        // comma as its decimal separator.
                        paramValue = param.AsDouble().ToString();
                        break;

                    case Autodesk.Revit.DB.StorageType.Integer:
                        paramValue = param.AsInteger().ToString();
                        break;

                    default:
                        break;
                }
            }

            return paramValue;
        }

        /// <summary>
        /// Yields the revision numbers matched in the specified string, expanding ranges
        /// between the minimum and maximum values where a bound is missing.
        /// </summary>
        private static IEnumerable<int> ParseRevisionsFromString(string stringToParse, int minValue, int maxValue)
        {
            const string RevisionCharsSet = @"[A-W]";
            // A letter in front of a bound only passes the match; only the digits feed the range.
            // For example 'C-4' with an empty FromValue yields 1 to 4.
            const string RevisionRangeSet = @"[A-W]{0,1}(?<FromValue>\d*)(-[A-W]{0,1}(?<ToValue>\d*)){0,1}";
            // Each item has to be bounded by a comma or the ends of the string. Matches do not
            // overlap, so the comma shared by two neighbouring items can make every other item go
            // unmatched.
            const string RevisionExpressionSet = @"(^|,)(?:"+ RevisionCharsSet + "|" + RevisionRangeSet + @")(,|$)";
            const string RevisionRegexSet = RevisionExpressionSet;

            Regex regEx = new Regex(RevisionRegexSet, RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

            foreach (Match m in regEx.Matches(stringToParse))
            {
                // No group in the pattern is called 'Value', so this branch is never taken.
                var groupByIndx = m.Groups["Value"];
                if (groupByIndx.Success)
                {
                    yield return int.Parse(groupByIndx.Value);
                    continue;
                }

                var from = m.Groups["FromValue"];
                var to = m.Groups["ToValue"];

                // An empty item or a lone letter also succeeds with empty groups and expands to
                // the whole range from min to max. For example 'A' with max 5 gives 1 to 5.
                if (from.Success || to.Success)
                {
                    int start = from.Success && from.Value.Length > 0 ? int.Parse(from.Value) : minValue;
                    int end = to.Success && to.Value.Length > 0 ? int.Parse(to.Value) : maxValue;
                    // When the start is above the end, as in '5-2', nothing is yielded.
                    for (int i = start; i <= end; i++)
                    {
                        yield return i;
                    }

                    continue;
                }
            }
        }
    }
}
