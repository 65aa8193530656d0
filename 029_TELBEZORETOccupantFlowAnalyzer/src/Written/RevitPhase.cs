using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    /// <summary>
    /// A phase of the model the analysis runs in, or none (every element counts then). An element is in the phase
    /// when it exists there: made in this or an earlier phase and not demolished by it.
    /// </summary>
    internal partial class RevitPhase
    {
        internal RevitPhase(Phase phase) { Phase = phase; }

        internal Phase Phase { get; }

        internal ElementId Id => Phase?.Id ?? ElementId.InvalidElementId;

        internal string Name => Phase?.Name ?? string.Empty;

        internal static RevitPhase None() => new RevitPhase(null);

        internal bool ContainsElementInPhase(Element element)
        {
            if (Phase == null || element == null) return element != null;
            ElementOnPhaseStatus status = element.GetPhaseStatus(Phase.Id);
            return status == ElementOnPhaseStatus.None || status == ElementOnPhaseStatus.New || status == ElementOnPhaseStatus.Existing;
        }

        /// <summary>True when the element stands whole in the phase: made in it or before it, and not demolished.</summary>
        internal bool CompletelyExistsInPhase(Element element)
        {
            if (Phase == null || element == null) return element != null;
            ElementOnPhaseStatus status = element.GetPhaseStatus(Phase.Id);
            return status == ElementOnPhaseStatus.New || status == ElementOnPhaseStatus.Existing;
        }

        public override string ToString() => Name;
    }
}
