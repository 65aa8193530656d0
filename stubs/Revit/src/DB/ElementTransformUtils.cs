// Stand-in for Revit's Autodesk.Revit.DB.ElementTransformUtils: moving an element and copying elements from one view into another.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public static partial class ElementTransformUtils
    {
        /// <summary>Moves a viewport's box, a placed schedule's point or the element's location; a pinned element does not move.</summary>
        public static void MoveElement(Document document, ElementId elementId, XYZ translation)
        {
            Element element = document.GetElement(elementId) ?? throw new Exceptions.ArgumentException("The element does not exist in the document.");
            if (element.Pinned) throw new Exceptions.ArgumentException("The element is pinned.");
            if (element is Viewport viewport) viewport.SetBoxCenter(viewport.BoxCenter + translation);
            else if (element is ScheduleSheetInstance schedule) schedule.Point = schedule.Point + translation;
            else if (element.Location == null || !element.Location.Move(translation)) throw new Exceptions.ArgumentException("The element cannot be moved.");
            document.MarkModified(elementId);
        }

        /// <summary>Copies each element the source view owns into the destination view, its location moved by the transform when one is given.</summary>
        public static ICollection<ElementId> CopyElements(View sourceView, ICollection<ElementId> elementsToCopy, View destinationView, Transform additionalTransform, CopyPasteOptions options)
        {
            Document document = destinationView.Document;
            List<ElementId> copies = new List<ElementId>();
            foreach (ElementId id in elementsToCopy)
            {
                Element element = sourceView.Document.GetElement(id);
                if (element == null || element.OwnerViewId != sourceView.Id) throw new Exceptions.ArgumentException("The element " + id + " is not owned by the source view.");
                Element copy = document.AddCopy(element);
                copy.OwnerViewId = destinationView.Id;
                if (additionalTransform != null && copy.Location is LocationPoint point) point.Point = additionalTransform.OfPoint(point.Point);
                copies.Add(copy.Id);
            }
            return copies;
        }
    }
}
