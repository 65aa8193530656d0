using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinTree;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>
    /// The view commands of the main form's menu, on the selected elements in the active view: Revit's temporary
    /// hide/isolate (elements or their categories) and its reset, and hiding and unhiding in the view. Written from
    /// its callers.
    /// </summary>
    internal static class ViewFunctions
    {
        private static ICollection<ElementId> Selected(UIDocument uiDocument) => uiDocument.Selection.GetElementIds();

        private static ICollection<ElementId> SelectedCategories(UIDocument uiDocument) =>
            Selected(uiDocument).Select(id => uiDocument.Document.GetElement(id)?.Category?.Id).Where(id => id != null).Distinct().ToList();

        internal static void TemporaryIsolate(UIDocument uiDocument) => uiDocument.ActiveView.IsolateElementsTemporary(Selected(uiDocument));

        internal static void TemporaryHide(UIDocument uiDocument) => uiDocument.ActiveView.HideElementsTemporary(Selected(uiDocument));

        internal static void IsolateCategory(UIDocument uiDocument) => uiDocument.ActiveView.IsolateCategoriesTemporary(SelectedCategories(uiDocument));

        internal static void HideCategory(UIDocument uiDocument) => uiDocument.ActiveView.HideCategoriesTemporary(SelectedCategories(uiDocument));

        internal static void ResetTemporary(UIDocument uiDocument) => uiDocument.ActiveView.TemporaryViewModes.DeactivateMode(TemporaryViewMode.TemporaryHideIsolate);

        internal static void HideInView(UIDocument uiDocument) => ChangeView(uiDocument, "Hide in View", view => view.HideElements(Selected(uiDocument)));

        internal static void UnhideInView(UIDocument uiDocument) => ChangeView(uiDocument, "Unhide in View", view => view.UnhideElements(Selected(uiDocument)));

        private static void ChangeView(UIDocument uiDocument, string name, System.Action<View> change)
        {
            using (Transaction transaction = new Transaction(uiDocument.Document, name))
            {
                transaction.Start();
                change(uiDocument.ActiveView);
                transaction.Commit();
            }
        }

        /// <summary>Selects the elements of the checked element nodes under the root, and no others.</summary>
        internal static void SelectCheckedElements(UIDocument uiDocument, UltraTreeNode rootNode)
        {
            List<ElementId> ids = new List<ElementId>();
            Collect(rootNode, ids);
            uiDocument.Selection.SetElementIds(ids);
        }

        private static void Collect(UltraTreeNode node, List<ElementId> ids)
        {
            if (node.Tag is FamilyInstanceSettings settings && node.CheckedState == System.Windows.Forms.CheckState.Checked) ids.Add(settings.Element.Id);
            foreach (UltraTreeNode child in node.Nodes) Collect(child, ids);
        }
    }
}
