// Stand-in for Revit's Autodesk.Revit.UI.UIDocument: the view windows open for the document; the active view is always open.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        private readonly List<ElementId> openViewIds = new List<ElementId>();

        public IList<UIView> GetOpenUIViews()
        {
            ElementId active = Document.ActiveViewId;
            if (active != null && active != ElementId.InvalidElementId && !openViewIds.Contains(active)) openViewIds.Add(active);
            return openViewIds.Select(id => new UIView(this, id)).ToList();
        }

        internal void CloseUIView(ElementId viewId) => openViewIds.Remove(viewId);
    }
}
