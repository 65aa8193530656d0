using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.ViewCreator;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Static helpers for phases and their abbreviations. Abbreviations live in the ViewCreatorDS
    /// PhaseAbbreviation table and can be saved to the document.
    /// </summary>
    internal static class PhaseFunctions
    {
        /// <summary>
        /// This method returns list of all Revit Phases in active document
        /// </summary>
        /// <param name="CurrentDoc">ACTIVE Revit Document</param>
        /// <returns>List of Phase</returns>
        internal static List<Phase> GetAllPhasesInDocument(Document CurrentDoc)
        {
            if (null == CurrentDoc)
            {
                throw new ArgumentNullException("CurrentDoc");
            } //quit early if Document Null

            List<Phase> phaseList = new List<Phase>();
            //grab a iterator using the document phase collector iterator
            PhaseArrayIterator phaseIt = CurrentDoc.Phases.ForwardIterator();
            // Reset puts the iterator before the first phase, so the first MoveNext lands on phase
            // one. The list keeps the document's phase order.
            phaseIt.Reset(); //set iterator to start
            while (phaseIt.MoveNext())//move next checks current till we reach the end
            {
                //Convert to new Revit Phase
                Phase dynPhase = phaseIt.Current as Phase;
                // Items that don't cast to Phase are skipped, so the list holds no nulls.
                if (null != dynPhase) //dont add null 
                { phaseList.Add(dynPhase); }
            }
            return phaseList;
        } //End Method GetAllPhasesInDocument

        /// <summary>
        /// This method returns the Revit Phase Named in the document.
        /// </summary>
        /// <param name="CurrentDoc">ACTIVE Revit Document</param>
        /// <returns>Phase</returns>
        internal static Phase GetPhaseByName(string phaseName, Document CurrentDoc)
        {
            // Null or blank names throw. A name with no match returns null, and the match is exact
            // and case-sensitive.
            if (string.IsNullOrWhiteSpace(phaseName))
            {
                throw new ArgumentNullException(phaseName);
            }
            if (null == CurrentDoc)
            {
                throw new ArgumentNullException("CurrentDoc");
            } //quit early if Document Null

            //gets the first phase instance that has the same name as parm result is null if no match found
            return GetAllPhasesInDocument(CurrentDoc).FirstOrDefault(p => p.Name.Equals(phaseName));
        } //End Method GetPhaseByName

        /// <summary>
        /// This method returns a phase Given a view.
        /// </summary>
        /// <param name="itemView">Revit View Object</param>
        /// <returns>Phase</returns>
        internal static Phase GetViewPhase(View itemView)
        {
            if (null == itemView)
            {//quit function if view s null
                throw new ArgumentNullException("itemView");
            }

            Phase returnPhase = null;
            // Any exception while reading the view's phase is swallowed, so callers get null
            // instead of an error. Null covers no phase parameter, a parameter of the wrong
            // storage type, and an id that isn't a Phase.
            try
            {
                Parameter phaseParam = itemView.get_Parameter(BuiltInParameter.VIEW_PHASE);
                if (null != phaseParam && phaseParam.HasValue && 
                    phaseParam.StorageType == StorageType.ElementId)
                {
                    ElementId phaseId = phaseParam.AsElementId();
                    Element curElement = itemView.Document.GetElement(phaseId); //grab element
                    if (curElement is Phase)
                    { //quits on any failure
                        returnPhase = curElement as Phase;                   
                    }
                }
            }
            catch 
            { //do nothing as this should not fail 
                //if it does, we need the function to still operate
            }
            //return value - null means no view param or no match found for Phase element
            return returnPhase;
        } //End Method GetViewPhase

        /// <summary>
        /// Get the Phase Abbreviation for a Phase
        /// </summary>
        /// <param name="itemPhase">Revit Phase to be Checked for Abbreviation Match</param>
        /// <param name="saveAbbrs">ViewCreatorDS Abbreviation Dataset</param>
        /// <returns>String abbreviation amtch</returns>
        internal static string GetPhaseAbbreviation(Phase itemPhase, ViewCreatorDS saveAbbrs)
        {
            if (null == itemPhase)
            {
                throw new ArgumentNullException("itemPhase");
            }
            if (saveAbbrs == null)
            {
                throw new ArgumentNullException("saveAbbrs");
            }

            // Returns an empty string when the table row is flagged No_Abbreviation. Otherwise it
            // returns the stored abbreviation, or the phase's own name when none is stored.
            string phaseAbbreviation = string.Empty;
            bool hasNoAbbreviation = false;

            string revitName = GetPhaseAbbreviation(itemPhase.Name, 
                                        saveAbbrs.PhaseAbbreviation, 
                                        out hasNoAbbreviation);

            // Example: a phase "Existing" with no row, or a row with a blank abbreviation, returns
            // "Existing". A row with abbreviation "EX" returns "EX". A row flagged No_Abbreviation
            // returns "".
            if (hasNoAbbreviation == false)
            { //treat no abbreviation as no phase
                phaseAbbreviation = itemPhase.Name;
                if (string.IsNullOrWhiteSpace(revitName) == false)
                {
                    phaseAbbreviation = revitName;
                }
            }

            return phaseAbbreviation;
        } //End Method GetPhaseAbbreviation

        /// <summary>
        ///  This method returns the corrected phaase abbreviation. Scope/Design/As-Built/ect.
        ///  Change phase name shortcuts, by utility.
        /// </summary>
        /// <returns>Phase Abbreviation</returns>
        internal static string GetPhaseAbbreviation(string phaseName, 
                                                    ViewCreatorDS.PhaseAbbreviationDataTable phaseTable,
                                                    out bool noAbbreviation)
        {
            // Looks up the first row whose Phase text matches exactly. Returns "" when there is no
            // row, when the row is flagged, or when its abbreviation is null or blank. The out
            // flag is true only when a matching row is flagged.
            if (string.IsNullOrWhiteSpace(phaseName))
            {
                throw new ArgumentNullException(phaseName);
            }
            if (phaseTable == null)
            {
                throw new ArgumentNullException("phaseMemory");
            }

            // The out flag is set before the lookup so it is false whenever no row matches.
            noAbbreviation = false;

            string returnValue = string.Empty; //start with nothing here

            ViewCreatorDS.PhaseAbbreviationRow phaseRow = phaseTable.FirstOrDefault(
                                                p => p.Phase.Equals(phaseName));

            if (phaseRow != null)
            {
                noAbbreviation = phaseRow.No_Abbreviation;
                if (phaseRow.No_Abbreviation == false && 
                    phaseRow.IsAbbreviationNull() == false && 
                    string.IsNullOrWhiteSpace(phaseRow.Abbreviation) == false)
                {
                    returnValue = phaseRow.Abbreviation;
                }
            }


            return returnValue;
        } //End Method PhaseAbbreviation

        /// <summary>
        /// This is a function to attempt to save Phase Abbreviations to Revit Document.
        /// </summary>
        /// <param name="viewSetSettings">Updated Settings Data</param>
        internal static void SaveAbbreviations(ViewCreatorDS viewSetSettings, Document CurrentDoc)
        {
            if (viewSetSettings == null)
            {
                throw new ArgumentNullException("viewSetSettings");
            }
            if (CurrentDoc == null)
            {
                throw new ArgumentNullException("CurrentDoc");
            }

            // Save failures never reach the caller. Worksharing refusals are ignored silently, and
            // any other error is shown to the user in a dialog.
            try
            {

                //Revit Command - Perform Actions
                DataStorageFunctions.RegisterPhaseAbbreviationDS(CurrentDoc, viewSetSettings.PhaseAbbreviation);
            }
            catch (TELBEZO.Revit.ExtensibleStorageTools.WorksharingException)
            { //The user prevented an EntSchema write to a non-editable workset element. 
                //so catch the error and ignore it
            }
            catch (Exception e)
            {
                string message = string.Format(TELBEZO.RET.ViewCreator.Common_Revit.lnAbbreviationsSaveRevit_ExceptionMessage, 
                                                    e.Message);
                TaskDialog.Show("Save Abbreviations",
                                                    message);
            }
        } //End Function SaveAbbreviations
    } //End Class PhaseFunctions Delegate
} //End Namespace
