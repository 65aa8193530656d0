// Stand-in for Revit's Autodesk.Revit.DB.FailuresAccessor: the failures a commit raised; the in-memory document raises none.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FailuresAccessor
    {
        private readonly List<FailureMessageAccessor> messages = new List<FailureMessageAccessor>();

        internal FailuresAccessor(Document document) { Document = document; }

        private Document Document { get; }

        public Document GetDocument() => Document;

        public IList<FailureMessageAccessor> GetFailureMessages() => messages.ToList();

        public IList<FailureMessageAccessor> GetFailureMessages(FailureSeverity severity) => messages.Where(m => m.GetSeverity() == severity).ToList();

        public void DeleteAllWarnings() => messages.RemoveAll(m => m.GetSeverity() == FailureSeverity.Warning);
    }
}
