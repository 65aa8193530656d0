// Stand-in for Revit's Autodesk.Revit.UI.Selection.Selection: the selection; the user's picks are the ids queued in Picks, and a pick with none left is cancelled as when the user presses Esc.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    public partial class Selection
    {
        private readonly Document document;
        private List<ElementId> selected = new List<ElementId>();

        internal Selection(Document document) { this.document = document; }

        /// <summary>(Stand-in only) the elements the user will pick, in order.</summary>
        public Queue<ElementId> Picks { get; } = new Queue<ElementId>();

        public ICollection<ElementId> GetElementIds() => selected.ToList();

        public void SetElementIds(ICollection<ElementId> elementIds) { selected = elementIds.ToList(); }

        public Reference PickObject(ObjectType objectType) => PickObject(objectType, null, string.Empty);

        public Reference PickObject(ObjectType objectType, string statusPrompt) => PickObject(objectType, null, statusPrompt);

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter) => PickObject(objectType, selectionFilter, string.Empty);

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            while (Picks.Count > 0)
            {
                Element element = document.GetElement(Picks.Dequeue());
                if (element != null && (selectionFilter == null || selectionFilter.AllowElement(element)))
                {
                    return new Reference(element);
                }
            }
            throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
        }

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            List<Reference> references = new List<Reference>();
            while (Picks.Count > 0)
            {
                Element element = document.GetElement(Picks.Dequeue());
                if (element != null && (selectionFilter == null || selectionFilter.AllowElement(element))) references.Add(new Reference(element));
            }
            if (references.Count == 0) throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return references;
        }

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter) => PickObjects(objectType, selectionFilter, string.Empty);

        public IList<Reference> PickObjects(ObjectType objectType) => PickObjects(objectType, null, string.Empty);
    }
}
