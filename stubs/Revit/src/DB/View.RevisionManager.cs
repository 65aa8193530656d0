// Stand-in for Revit's Autodesk.Revit.DB.View (members RevisionManager calls): elements hidden in the view and dependent views.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        /// <summary>Elements hidden in this view, as written in the document file.</summary>
        public List<ElementId> HiddenElementIds { get; set; } = new List<ElementId>();

        /// <summary>The view this one depends on, as written in the document file (none for a primary view).</summary>
        public ElementId PrimaryViewId { get; set; } = ElementId.InvalidElementId;

        public void HideElements(ICollection<ElementId> elementIds)
        {
            Document.CheckModifiable();
            foreach (ElementId id in elementIds)
            {
                if (!HiddenElementIds.Contains(id)) HiddenElementIds.Add(id);
            }
            Document.MarkModified(Id);
        }

        public void UnhideElements(ICollection<ElementId> elementIds)
        {
            Document.CheckModifiable();
            HiddenElementIds.RemoveAll(elementIds.Contains);
            Document.MarkModified(Id);
        }

        public ICollection<ElementId> GetDependentViewIds() => Document.Elements.OfType<View>().Where(v => v.PrimaryViewId == Id).Select(v => v.Id).ToList();
    }
}
