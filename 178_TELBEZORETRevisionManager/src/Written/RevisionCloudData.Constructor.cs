using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.RevisionManager
{
    internal partial class RevisionCloudData
    {
        /// <summary>
        /// One visibility for the cloud's own view, then one for each view depending on it (where the
        /// cloud shows too); mark, comments and hidden states are read from the cloud.
        /// </summary>
        internal RevisionCloudData(RevisionData revision, RevisionCloud cloud, List<SheetData> sheets) : base(cloud.Id)
        {
            SetRevision(revision);
            View ownerView = cloud.Document.GetElement(cloud.OwnerViewId) as View;
            List<RevisionCloudVisibilityInViewAndSheet> list = new List<RevisionCloudVisibilityInViewAndSheet>();
            if (ownerView != null)
            {
                list.Add(new RevisionCloudVisibilityInViewAndSheet(this, ownerView, sheets));
                foreach (ElementId dependentId in ownerView.GetDependentViewIds())
                {
                    list.Add(new RevisionCloudVisibilityInViewAndSheet(this, (View)cloud.Document.GetElement(dependentId), sheets));
                }
            }
            SetVisibilities(list);
            Populate(cloud, sheets);
        }
    }
}
