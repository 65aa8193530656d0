/*
 * Holds one revision's read-only properties together with its bound list of revision clouds, and
 * answers whether any of those clouds shows on a given sheet. IsSheetUsed walks each cloud's
 * per-view visibility records and reads the hidden and included flags that UpdateHiddenState and
 * RefreshIncludedState set on them earlier.
 */
using System;
using Autodesk.Revit.DB;
using System.ComponentModel;

namespace TELBEZO.RET.RevisionManager
{
    partial class RevisionData : RevitObject
    {
        internal DocumentRevisionInfo Host { get; }
        private readonly int _sequence;
        private readonly string _description;
        private readonly string _number;
        private readonly string _issuedBy;
        private readonly string _issueDate;
        private readonly bool _isIssued;
        private readonly string _comments;
        private readonly RevisionVisibility _revisionVisibility;
        private readonly BindingList<RevisionCloudData> _revisionClouds;

        internal int GetSequence() => _sequence;
        internal string GetDescription() => _description;
        internal string GetNumber() => _number;
        internal string GetIssuedBy() => _issuedBy;
        internal string GetIssueDate() => _issueDate;
        internal bool GetIsIssued() => _isIssued;
        internal string GetComments() => _comments;
        internal RevisionVisibility GetVisibility() => _revisionVisibility;
        /// <summary>
        /// Sequence and number are joined with no separator, so sequence 3, number "B" and
        /// description "Issue" give "3B:Issue".
        /// </summary>
        internal string Name => string.Format("{0}{1}:{2}", GetSequence(), GetNumber(), GetDescription());
        internal bool GetIsHostLocked() => Host.IsStandardLabel();
        internal BindingList<RevisionCloudData> GetClouds() => _revisionClouds;
        /// <summary>
        /// Returns false for a revision with no clouds. The inner break leaves the view loop, and
        /// the flag check then leaves the cloud loop, so the search stops at the first match.
        /// </summary>
        internal bool IsSheetUsed(SheetData sheetData)
        {
            bool isInRevision = false;
            var revisionClouds = GetClouds();

            foreach (var revisionCloud in revisionClouds)
            {
                foreach (var vAndS in revisionCloud.GetVisibilities())
                {
                    if (vAndS.IsActiveOnSheet())
                    {
                        SheetData s = vAndS.GetSheet();
                        // A record whose sheet was never resolved is skipped, and a match is made
                        // by sheet Id.
                        if (s != null && s.Id.Equals(sheetData.Id))
                        {
                            isInRevision = true;
                            break;
                        }
                    }
                }
                if (isInRevision)
                {
                    break;
                }
            }
            return isInRevision;
        }
    }
}
