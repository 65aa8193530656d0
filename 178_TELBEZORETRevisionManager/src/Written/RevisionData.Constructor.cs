using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.RevisionManager
{
    partial class RevisionData
    {
        /// <summary>Reads the revision's fields and takes, of the document's clouds, those that belong to it.</summary>
        internal RevisionData(DocumentRevisionInfo host, Revision revision, List<RevisionCloud> clouds, List<SheetData> sheets) : base(revision.Id)
        {
            Host = host;
            _sequence = revision.SequenceNumber;
            _description = revision.Description;
            _number = revision.RevisionNumber;
            _issuedBy = revision.IssuedBy;
            _issueDate = revision.RevisionDate;
            _isIssued = revision.Issued;
            _revisionVisibility = revision.Visibility;
            _revisionClouds = new BindingList<RevisionCloudData>(clouds.Where(c => c.RevisionId.Equals(revision.Id)).Select(c => new RevisionCloudData(this, c, sheets)).ToList());
        }
    }
}
