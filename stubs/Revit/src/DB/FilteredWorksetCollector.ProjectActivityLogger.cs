// Stand-in for Revit's Autodesk.Revit.DB.FilteredWorksetCollector: the worksets of a workshared model.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FilteredWorksetCollector : IEnumerable<Workset>
    {
        private readonly Document document;
        private WorksetKind? kind;

        public FilteredWorksetCollector(Document document) { this.document = document ?? throw new Exceptions.ArgumentNullException(nameof(document)); }

        public FilteredWorksetCollector OfKind(WorksetKind worksetKind)
        {
            kind = worksetKind;
            return this;
        }

        public IList<Workset> ToWorksets() => this.ToList();

        public IEnumerator<Workset> GetEnumerator() => document.Worksets.Where(w => kind == null || w.Kind == kind)
            .Select(w => new Workset(w, !document.ClosedWorksetIds.Contains(w.Id.IntegerValue), document.Application?.Username))
            .ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
