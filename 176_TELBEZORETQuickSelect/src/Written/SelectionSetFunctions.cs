using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Control = System.Windows.Forms.Control;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>Applies the elements a search found to the document's selection. Written from its callers.</summary>
    internal static class SelectionSetFunctions
    {
        internal static void ShowNoElementsFoundMessage()
        {
            TaskDialog.Show(Common.ProductName, "No elements were found that match the search.");
        }

        /// <summary>
        /// Adds the elements to the active document's selection, removes them from it, or replaces it with them, as
        /// the search's mode says (add before remove before replace; with none set the selection stays). The
        /// criteria controls are the ones the search was made from; the selection reads none of them. With no
        /// elements the selection stays as it is, and the user is told when the form's check box asks for it.
        /// </summary>
        internal static void ApplySelection(bool addToSelectionSet, bool removeFromSelectionSet, bool replaceSelectionSet,
            BuiltInCategory category, IList<Element> elements, UIApplication uiApplication,
            ComboBox filterComboBox, ComboBox categoryComboBox, ComboBox parameterComboBox, ComboBox textValueComboBox, ComboBox numericValueComboBox,
            CheckBox matchCaseCheckBox, Control comparisonFrame, ComboBox comparisonOperatorComboBox, CheckBox showMessageIfNoElementsFoundCheckBox)
        {
            if (elements.Count == 0)
            {
                if (showMessageIfNoElementsFoundCheckBox.Checked) ShowNoElementsFoundMessage();
                return;
            }
            Autodesk.Revit.UI.Selection.Selection selection = uiApplication.ActiveUIDocument.Selection;
            List<ElementId> found = elements.Select(e => e.Id).ToList();
            List<ElementId> selected = selection.GetElementIds().ToList();
            if (addToSelectionSet)
                selection.SetElementIds(selected.Union(found).ToList());
            else if (removeFromSelectionSet)
                selection.SetElementIds(selected.Except(found).ToList());
            else if (replaceSelectionSet)
                selection.SetElementIds(found);
        }
    }
}
