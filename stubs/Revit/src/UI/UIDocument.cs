// Stand-in for Revit's Autodesk.Revit.UI.UIDocument: a document open in the user interface, with its selection.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection(document);
        }

        public Document Document { get; }

        public Selection.Selection Selection { get; }

        public View ActiveView
        {
            get => Document.ActiveView;
            set => Document.ActiveViewId = value?.Id ?? ElementId.InvalidElementId;
        }

        public void RefreshActiveView() { }

        public void ShowElements(ICollection<ElementId> elementIds) => Selection.SetElementIds(elementIds);

        public void ShowElements(ElementId elementId) => ShowElements(new List<ElementId> { elementId });
    }
}
