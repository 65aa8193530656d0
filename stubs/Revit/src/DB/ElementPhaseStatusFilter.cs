// Stand-in for Revit's Autodesk.Revit.DB.ElementPhaseStatusFilter: passes the elements whose status in a phase is one of those given.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementPhaseStatusFilter : ElementFilter
    {
        private readonly ElementId phaseId;
        private readonly List<ElementOnPhaseStatus> statuses;

        public ElementPhaseStatusFilter(ElementId phaseId, ElementOnPhaseStatus phaseStatus) : this(phaseId, new List<ElementOnPhaseStatus> { phaseStatus }, false) { }

        public ElementPhaseStatusFilter(ElementId phaseId, ElementOnPhaseStatus phaseStatus, bool inverted) : this(phaseId, new List<ElementOnPhaseStatus> { phaseStatus }, inverted) { }

        public ElementPhaseStatusFilter(ElementId phaseId, ICollection<ElementOnPhaseStatus> phaseStatuses) : this(phaseId, phaseStatuses, false) { }

        public ElementPhaseStatusFilter(ElementId phaseId, ICollection<ElementOnPhaseStatus> phaseStatuses, bool inverted)
        {
            this.phaseId = phaseId;
            statuses = phaseStatuses.ToList();
            Inverted = inverted;
        }

        protected override bool Passes(Element element) => statuses.Contains(element.GetPhaseStatus(phaseId));
    }
}
