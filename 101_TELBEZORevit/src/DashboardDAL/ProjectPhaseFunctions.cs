/*
 * Finds and orders the phases of a project document and reads the phase-created and
 * phase-demolished ids of elements. Lookups by id or by name scan projectDocument.Phases and
 * return null when nothing matches. GetPhaseIndex works on the list produced by
 * GetPhasesInChronologicalOrder and throws when the phase is absent. The static internal helpers
 * need no instance, so they do not go through the constructor's authorization check.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace TELBEZO.Revit.DashboardDAL
{
    public class ProjectPhaseFunctions
    {
        public ProjectPhaseFunctions()
        {
            VersionParser version = new VersionParser();
            Authorization.ValidateAuthorization();
        }

        /// <summary>
        /// Compares ids through Common.GetElementIdAsLong rather than ElementId equality and
        /// returns the first match, or null when there is none.
        /// </summary>
        public Phase GetPhase(Document projectDocument, ElementId phaseId)
        {
            Common.GetInstance().ValidateProjectDocument(projectDocument);

            if (phaseId == null)
            {
                throw new ArgumentNullException("phaseId cannot be null in call to GetPhase.");
            }

            foreach (Phase phase in projectDocument.Phases)
            {
                if (Common.GetElementIdAsLong(phase.Id) == Common.GetElementIdAsLong(phaseId))
                {
                    return phase;
                }
            }

            return null;
        }

        /// <summary>
        /// A null, empty or all-whitespace name returns null. The name is not trimmed before
        /// comparing, so " Phase 1" does not match "Phase 1", and the match is case-sensitive under
        /// the current culture.
        /// </summary>
        public Phase FindPhaseByName(Document projectDocument, string phaseName)
        {
            Common.GetInstance().ValidateProjectDocument(projectDocument);

            if (string.IsNullOrEmpty(phaseName) || string.IsNullOrEmpty(phaseName.Trim()))
            {
                return null;
            }

            foreach (Phase phase in projectDocument.Phases)
            {
                if (phase.Name.Equals(phaseName, StringComparison.CurrentCulture))
                {
                    return phase;
                }
            }

            return null;
        }

        public List<Phase> GetPhasesInChronologicalOrder(Document projectDocument)
        {
            Common.GetInstance().ValidateProjectDocument(projectDocument);

            List<Phase> phasesList = new List<Phase>();
            // Reset positions the iterator before the first phase, so the first MoveNext yields
            // it. The list keeps the order in which the forward iterator returns the phases, and
            // entries that are not Phase objects are dropped.
            PhaseArrayIterator iterator = projectDocument.Phases.ForwardIterator();
            iterator.Reset();
            while (iterator.MoveNext())
            {
                Autodesk.Revit.DB.Phase currentPhase = iterator.Current as Autodesk.Revit.DB.Phase;
                if (currentPhase != null)
                {
                    phasesList.Add(currentPhase);
                }
            }

            return phasesList;
        }

        /// <summary>
        /// Returns the zero-based position of the phase in the list, matched by id. For a list [A,
        /// B, C] and phase C, the loop stops at index 2. A phase that is not in the list throws an
        /// Exception.
        /// </summary>
        public int GetPhaseIndex(List<Phase> phasesInChronologicalOrder, Phase phase)
        {
            if (phasesInChronologicalOrder == null)
            {
                throw new ArgumentNullException("phasesInChronologicalOrder cannot be null in call to GetPhaseIndex.");
            }
            if (phase == null)
            {
                throw new ArgumentNullException("phase cannot be null in call to GetPhaseIndex.");
            }

            for (int phaseListIdx = 0; phaseListIdx < phasesInChronologicalOrder.Count; phaseListIdx++)
            {
                if (Common.GetElementIdAsLong(phasesInChronologicalOrder[phaseListIdx].Id) == Common.GetElementIdAsLong(phase.Id))
                {
                    return phaseListIdx;
                }
            }
            throw new Exception(string.Format("Could not find index for Phase {0} in the phasesInChronologicalOrder list in call to GetPhaseIndex - returning -1.", phase.Name));
        }

        /// <summary>Helper method to determine if a phase was created in a given DB.Element.</summary>
        /// <param name="e">Element object to check.</param>
        internal static bool IsPhaseCreatedValid(Element e)
        {
            if (e == null) { throw new ArgumentNullException("e (Element) cannot be null in call to IsPhaseCreatedValid."); }
            // Passes the element's current CreatedPhaseId back to Element.IsPhaseCreatedValid, so
            // the answer concerns the phase the element already has.
            if (e.IsPhaseCreatedValid(e.CreatedPhaseId) == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>Helper method to get the created phase ID in a given DB.Element.</summary>
        /// <param name="e">Element object to check.</param>
        internal static ElementId GetPhaseCreatedId(Element e)
        {
            if (e == null) { throw new ArgumentNullException("e (Element) cannot be null in call to GetPhaseCreatedId."); }
            // Returns the id as stored, without first checking it with IsPhaseCreatedValid.
            return e.CreatedPhaseId;
        }

        /// <summary>Helper method to determine if a phase was demolished in a given DB.Element.</summary>
        /// <param name="e">Element object to check.</param>
        internal static bool IsPhaseDemolishedValid(Element e)
        {
            if (e == null) { throw new ArgumentNullException("e (Element) cannot be null in call to IsPhaseDemolishedValid."); }
            // As in IsPhaseCreatedValid, the value checked is the element's own DemolishedPhaseId.
            if (e.IsPhaseDemolishedValid(e.DemolishedPhaseId) == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>Helper method to get the demolished phase ID in a given DB.Element.</summary>
        /// <param name="e">Element object to check.</param>
        internal static ElementId GetPhaseDemolishedId(Element e)
        {
            if (e == null) { throw new ArgumentNullException("e (Element) cannot be null in call to GetPhaseDemolishedId."); }
            // Returned without validation; pair this with IsPhaseDemolishedValid when a usable
            // phase id is required.
            return e.DemolishedPhaseId;
        }
    }
}
