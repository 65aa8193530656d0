/*
 * Selects and reveals Revit elements in the active UI document, and gathers the elements picked
 * through the QuickSelect command. The ElementCollection and RevitElement overloads both reduce
 * their input to a list of ElementIds and pass it to the ElementId overload, which does the actual
 * selecting. GetElementsFromQuickSelect runs the command inside a transaction group and then reads
 * the resulting UI selection back as RevitElement wrappers.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.QuickSelect;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    partial class ElementSelection
    {
        /// <summary>
        /// Select elements in Revit by Ids
        /// </summary>
        /// <param name="elements">ElementCollection</param>
        /// <param name="phaseName">Revit Phase Name</param>
        internal static void SelectElementsByElementIds(ElementCollection elements, string phaseName)
        {
            // The document is fetched first because the phase is looked up by name within that
            // document.
            var activeRevitDocument = Common.GetActiveRevitDocument(false);
            var selectedPhase = OFA.GetPhaseByName(activeRevitDocument, phaseName);

            SelectElementsByElementIds(elements.GetRevitElements(activeRevitDocument, selectedPhase).Select(el => el.GetElementId()).ToList());
        }

        /// <summary>
        /// Select elements in Revit from RevitElement collection
        /// </summary>
        /// <param name="spatialElementsFiltered">List of RevitElements</param>
        internal static void SelectElementsByElementIds(List<RevitElement> spatialElementsFiltered)
        {
            SelectElementsByElementIds(spatialElementsFiltered.Select(e => e.GetElementId()).ToList());
        }

        /// <summary>
        /// Select element in Revit from element id list
        /// </summary>
        /// <param name="elementIdsToSelect">The list ElementIds select</param>
        internal static void SelectElementsByElementIds(List<ElementId> elementIdsToSelect)
        {
            // When there is no active document the call returns without selecting anything.
            if (Common.GetActiveRevitDocument(false) != null)
            {
                var selection = Common.GetTopMostRevitApplication().Application.ActiveUIDocument;
                selection.Selection.SetElementIds(elementIdsToSelect);
                // Setting the selection alone does not bring the elements into view, so
                // ShowElements is called on the same ids.
                selection.ShowElements(elementIdsToSelect);
            }
        }

        internal static List<RevitElement> GetElementsFromQuickSelect()
        {
            var elementsFound = new List<RevitElement>();
            IExternalCommand quickSelectCommand = new TELBEZO.RET.QuickSelect.Command();

            var uiDoc = Common.GetRevitUIApplication().ActiveUIDocument;
            var doc = uiDoc.Document;
            Result result = Result.Cancelled;

            // The group gathers whatever transactions the command commits, and Assimilate merges
            // them into one undo entry named by OFAStrings.QuickSelect, whatever result the
            // command returns.
            using (var transGroup = new TransactionGroup(doc))
            {
                transGroup.Start(OFAStrings.QuickSelect);
                string message = string.Empty;
                // The command gets an empty ElementSet, and any message it writes back is not
                // read.
                result = quickSelectCommand.Execute(Common.GetTopMostRevitApplication(), ref message, new ElementSet());
                transGroup.Assimilate();
            }

            // The command reports its picks only through the current UI selection, so that
            // selection is read only after a successful run.
            if (result == Result.Succeeded)
            {
                foreach (var elementId in uiDoc.Selection.GetElementIds())
                {
                    var element = doc.GetElement(elementId);
                    // Ids that no longer resolve to an element in the document are skipped.
                    if (element != null)
                    {
                        elementsFound.Add(new RevitElement(element));
                    }
                }
            }

            return elementsFound;
        }
    }
}
