// Stand-in for Revit's Autodesk.Revit.DB.PhaseFilter: a phase filter: how it presents elements of each phase status.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class PhaseFilter : Element
    {
        /// <summary>The presentation of each phase status, as written in the document file (by category when absent).</summary>
        public Dictionary<ElementOnPhaseStatus, PhaseStatusPresentation> Presentations { get; set; } = new Dictionary<ElementOnPhaseStatus, PhaseStatusPresentation>();

        public PhaseStatusPresentation GetPhaseStatusPresentation(ElementOnPhaseStatus status) =>
            Presentations.TryGetValue(status, out PhaseStatusPresentation presentation) ? presentation : PhaseStatusPresentation.ShowByCategory;

        public void SetPhaseStatusPresentation(ElementOnPhaseStatus status, PhaseStatusPresentation presentation)
        {
            Document?.CheckModifiable();
            Presentations[status] = presentation;
        }
    }
}
