// Stand-in for Revit's Autodesk.Revit.DB.View (members QuickSelect calls): temporary hiding of elements and of categories,
// and temporary isolation of categories; the view's temporary hide/isolate mode ends them with its element isolation.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        internal List<ElementId> TemporarilyHiddenIds { get; } = new List<ElementId>();

        internal List<ElementId> TemporarilyHiddenCategoryIds { get; } = new List<ElementId>();

        internal List<ElementId> TemporarilyIsolatedCategoryIds { get; } = new List<ElementId>();

        public void HideElementsTemporary(ICollection<ElementId> elementIds) => TemporarilyHiddenIds.AddRange(elementIds);

        public void HideCategoriesTemporary(ICollection<ElementId> categoryIds) => TemporarilyHiddenCategoryIds.AddRange(categoryIds);

        public void IsolateCategoriesTemporary(ICollection<ElementId> categoryIds)
        {
            TemporarilyIsolatedCategoryIds.Clear();
            TemporarilyIsolatedCategoryIds.AddRange(categoryIds);
        }

        /// <summary>Whether the view is in the temporary hide/isolate mode: something is temporarily hidden or isolated.</summary>
        public bool IsInTemporaryViewMode(TemporaryViewMode mode) => mode == TemporaryViewMode.TemporaryHideIsolate
            && (TemporarilyIsolatedIds.Count + TemporarilyHiddenIds.Count + TemporarilyHiddenCategoryIds.Count + TemporarilyIsolatedCategoryIds.Count) > 0;

        internal void EndTemporaryHides()
        {
            TemporarilyHiddenIds.Clear();
            TemporarilyHiddenCategoryIds.Clear();
            TemporarilyIsolatedCategoryIds.Clear();
        }
    }
}
