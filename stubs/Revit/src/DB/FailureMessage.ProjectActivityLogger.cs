// Stand-in for Revit's Autodesk.Revit.DB.FailureMessage: a warning of a document, as written in the document file's "Warnings".
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class FailureMessage
    {
        public FailureSeverity Severity { get; set; } = FailureSeverity.Warning;

        public string Description { get; set; } = string.Empty;

        public List<ElementId> FailingElementIds { get; set; } = new List<ElementId>();

        public List<ElementId> AdditionalElementIds { get; set; } = new List<ElementId>();

        public FailureSeverity GetSeverity() => Severity;

        public string GetDescriptionText() => Description;

        public ICollection<ElementId> GetFailingElements() => FailingElementIds;

        public ICollection<ElementId> GetAdditionalElements() => AdditionalElementIds;
    }
}
