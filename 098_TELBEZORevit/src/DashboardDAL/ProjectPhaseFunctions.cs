/*
 * Reads Revit phase data for the Dashboard. The internal static helpers report an element's
 * created and demolished phase ids and whether Revit accepts each as valid for that element. The
 * instance methods find a Phase in the document's Phases by id or name, list the phases in the
 * document's order, and give a phase's position in such a list. GetPhasesInChronologicalOrder and
 * GetPhaseIndex work as a pair: the list from the first is the one the second searches, so phases
 * can be compared by integer position. Phase ids are matched by their Int64 values obtained
 * through Common.RegisterInstance().
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB.Architecture;

using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;


namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// This class performs all the Revit Phase related operations/functions for the Dashboard
    /// </summary>
    public class ProjectPhaseFunctions
    {
        #region Constructors

        /// <summary>
        /// Creates an instance of the ProjectPhaseFunctions class.
        /// </summary>
        public ProjectPhaseFunctions()
        {
            // Instance methods are reachable only after this Authorization call returns; the
            // internal static helpers need no instance.
            Authorization.ValidateAccess();
        }
        #endregion
        #region Internal static methods
        internal static Boolean GetCreatedPhaseIdIsValid(
            Element element)
        {
            if (null == element)
            {
                throw new ArgumentNullException(
                    "element");
            }
            else
            {
            }

            // Validity is checked against the element's own CreatedPhaseId, so the result says
            // whether that stored id is acceptable for this element.
            if (element.IsPhaseCreatedValid(element.CreatedPhaseId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the id without a validity check; callers can pair it with
        /// GetCreatedPhaseIdIsValid.
        /// </summary>
        internal static ElementId GetCreatedPhaseId(
            Element element)
        {
            if (null == element)
            {
                throw new ArgumentNullException(
                    "element");
            }
            else
            {
            }

            return element.CreatedPhaseId;
        }

        internal static Boolean GetDemolishedPhaseIdIsValid(
            Element element)
        {
            if (null == element)
            {
                throw new ArgumentNullException(
                    "element");
            }
            else
            {
            }

            // Same check as for the created phase, applied to the element's DemolishedPhaseId.
            if (element.IsPhaseDemolishedValid(element.DemolishedPhaseId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the id without a validity check; callers can pair it with
        /// GetDemolishedPhaseIdIsValid.
        /// </summary>
        internal static ElementId GetDemolishedPhaseId(
            Element element)
        {
            if (null == element)
            {
                throw new ArgumentNullException(
                    "element");
            }
            else
            {
            }

            return element.DemolishedPhaseId;
        }
        #endregion

        #region Public Methods

        public Phase GetPhase(
            Document projectDocument, 
            ElementId phaseId)
        {
            Common.RegisterInstance().ValidateProjectDocument(
                projectDocument);

            if (null == phaseId)
            {
                throw new ArgumentNullException(
                    "phaseId");
            }
            else
            {
            }

            // Linear scan of projectDocument.Phases comparing Int64 id values; null means no phase
            // in this document has that id.
            foreach (Phase phase in projectDocument.Phases)
            {
                if (
                    Common.RegisterInstance().GetElementIdAsInt64(
                        phase.Id) ==
                    Common.RegisterInstance().GetElementIdAsInt64(
                        phaseId))
                {
                    return phase;
                }
            }

            return null;
        }

        public Phase FindPhaseByName(
            Document projectDocument, 
            string phaseName)
        {
            Common.RegisterInstance().ValidateProjectDocument(
                projectDocument);

            // Null, empty or whitespace-only names return null without scanning, but the scan
            // itself uses the untrimmed name, so " Existing" does not match "Existing".
            if (string.IsNullOrEmpty(phaseName) ||
                string.IsNullOrEmpty(phaseName.Trim()))
            {
                return null;
            }
            else
            {
            }

            foreach (Phase phase in projectDocument.Phases)
            {
                // The CurrentCulture comparison is case-sensitive, so "new construction" does not
                // match "New Construction"; the first equal name is returned.
                if (phase.Name.Equals(phaseName,
                    StringComparison.CurrentCulture))
                {
                    return phase;
                }
            }

            return null;
        }

        public List<Phase> GetPhasesInChronologicalOrder(
            Autodesk.Revit.DB.Document projectDocument)
        {
            Common.RegisterInstance().ValidateProjectDocument(
                projectDocument);

            List<Phase> phases =
                new List<Phase>();

            // The forward iterator yields phases in the order of projectDocument.Phases, which
            // this method treats as chronological. Reset places it before the first item so
            // MoveNext starts there.
            PhaseArrayIterator phaseEnumerator = 
                projectDocument.Phases.ForwardIterator();

            if (null != phaseEnumerator)
            {
                phaseEnumerator.Reset();

                while (phaseEnumerator.MoveNext())
                {
                    // Items that are not Phase objects are skipped rather than added as null.
                    Phase phase = phaseEnumerator.Current as Phase;

                    if (null != phase)
                    {
                        phases.Add(phase);
                    }
                    else
                    {
                    }
                }
            }

            return phases;
        }

        public int GetPhaseIndex(
            List<Phase> phasesInChronologicalOrder,
            Phase phase)
        {
            if (null == phasesInChronologicalOrder)
            {
                throw new ArgumentNullException(
                    "phasesInChronologicalOrder");
            }
            else
            {
            }

            if (null == phase)
            {
                throw new ArgumentNullException(
                    "phase");
            }
            else
            {
            }

            // Returns the zero-based position of the first entry with the same Int64 id; for
            // example, with phases [Existing, New Construction], a New Construction phase gives 1.
            for (int phaseIndex = 0;
                 phaseIndex < phasesInChronologicalOrder.Count;
                 phaseIndex++)
            {
                Phase currentPhase = phasesInChronologicalOrder[phaseIndex];
                if (Common.RegisterInstance().GetElementIdAsInt64(
                    currentPhase.Id).Equals(
                    Common.RegisterInstance().GetElementIdAsInt64(
                        phase.Id)))
                {
                    return (phaseIndex);
                }
            }

            // A phase absent from the list raises a plain Exception instead of returning -1, so
            // callers must pass a list built from the same document as the phase.
            throw new Exception(
                String.Format(
                    "Unable to find phase {0}, in the chronlogical order of phases,  during Phase comparison",
                    phase.Name));
        }
        #endregion

    }
}
