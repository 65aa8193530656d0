/*
 * Holds one sheet's number and name and, after ApplyRevisions runs against a Revit document, the
 * sheet's current revision and one SheetRevisionApplication per supplied revision.
 * GetCurrentRevision and GetRevisionApplications only hold results once ApplyRevisions has been
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.RevisionManager
{
    internal partial class SheetData : RevitObject
    {
        readonly DocumentRevisionInfo host;
        readonly string number;
        readonly string name;

        /// <summary>
        /// Null when the sheet's current revision id matches no entry in the list passed to
        /// ApplyRevisions.
        /// </summary>
        RevisionData CurrentRevision;
        List<SheetRevisionApplication> Applications;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ApplyRevisions(Document sheetDocument, List<RevisionData> revisions)
        {
            // Requires that this.Id resolves to a ViewSheet in sheetDocument; matching is by id
            // equality, so only revisions in the supplied list can become current.
            var currentRevision = (sheetDocument.GetElement(this.Id) as ViewSheet).GetCurrentRevision();
            this.CurrentRevision = revisions.FirstOrDefault(r => r.Id.Equals(currentRevision));

            // Rebuilt on every call, so repeated calls replace the list rather than append to it;
            // one entry per revision, in list order.
            this.Applications = new List<SheetRevisionApplication>();
            var additionalRevisionIds = (sheetDocument.GetElement(this.Id) as ViewSheet).GetAdditionalRevisionIds();
            foreach (var rev in revisions)
            {
                this.Applications.Add(new SheetRevisionApplication(this, rev, additionalRevisionIds));
            }
        }

        internal DocumentRevisionInfo Host
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.host; }
        }

        internal string Number
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.number; }
        }

        internal string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.name; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RevisionData GetCurrentRevision()
        {
            return this.CurrentRevision;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<SheetRevisionApplication> GetRevisionApplications()
        {
            return this.Applications;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetDisplayName()
        {
            // Joins number and name with a separator taken from the resource string table.
            return this.Number + ResourceStrings.StringTable.GetString(1562) + this.Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsHostActive()
        {
            return this.Host.IsStandardLabel();
        }
    }
}
