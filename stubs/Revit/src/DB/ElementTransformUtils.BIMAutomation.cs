// Stand-in for Revit's Autodesk.Revit.DB.ElementTransformUtils (members the BIM Automation API calls): copying elements
// within a document and between documents. A copy keeps the element's properties and is moved by the transform (its
// location, curve and box). Between documents a copy takes the destination's type of the same name when the
// duplicate-type handler lets it (else the copy stops), or brings its type along; a material brings its assets, and
// takes the destination's fill patterns of the same names or brings its own.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static partial class ElementTransformUtils
    {
        public static ICollection<ElementId> CopyElement(Document document, ElementId elementId, XYZ translation) =>
            CopyElements(document, new List<ElementId> { elementId }, document, Transform.CreateTranslation(translation), null);

        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument, Transform transform, CopyPasteOptions options)
        {
            destinationDocument.CheckModifiable();
            var copies = new Dictionary<ElementId, ElementId>();
            return elementsToCopy.Select(id => CopyOne(sourceDocument.GetElement(id) ?? throw new Exceptions.ArgumentException("The element " + id + " is not in the document."),
                destinationDocument, transform, options, copies)).ToList();
        }

        /// <summary>The id of the element's copy in the destination (made once for each element of one copy).</summary>
        private static ElementId CopyOne(Element element, Document destination, Transform transform, CopyPasteOptions options, Dictionary<ElementId, ElementId> copies)
        {
            if (copies.TryGetValue(element.Id, out ElementId done)) return done;
            Document source = element.Document;
            if (source != destination && element is ElementType)
            {
                Element same = SameNamed(element, destination);
                if (same != null)
                {
                    DuplicateTypeAction action = options?.DuplicateTypeNamesHandler?.OnDuplicateTypeNamesFound(new DuplicateTypeNamesHandlerArgs(new List<ElementId> { element.Id })) ?? DuplicateTypeAction.Abort;
                    if (action != DuplicateTypeAction.UseDestinationTypes) throw new Exceptions.InvalidOperationException("The destination already holds a type named " + element.Name + ".");
                    return copies[element.Id] = same.Id;
                }
            }

            Element copy = destination.AddCopy(element);
            copies[element.Id] = copy.Id;
            if (source != destination)
            {
                if (source.GetElement(element.TypeId) is ElementType type) copy.TypeId = CopyOne(type, destination, Transform.Identity, options, copies);
                if (copy is Material material)
                {
                    material.AppearanceAssetId = Dependent(source, material.AppearanceAssetId, destination, options, copies, false);
                    material.StructuralAssetId = Dependent(source, material.StructuralAssetId, destination, options, copies, false);
                    material.ThermalAssetId = Dependent(source, material.ThermalAssetId, destination, options, copies, false);
                    material.CutBackgroundPatternId = Dependent(source, material.CutBackgroundPatternId, destination, options, copies, true);
                    material.CutForegroundPatternId = Dependent(source, material.CutForegroundPatternId, destination, options, copies, true);
                    material.SurfaceBackgroundPatternId = Dependent(source, material.SurfaceBackgroundPatternId, destination, options, copies, true);
                    material.SurfaceForegroundPatternId = Dependent(source, material.SurfaceForegroundPatternId, destination, options, copies, true);
                }
            }
            Move(copy, transform);
            return copy.Id;
        }

        private static ElementId Dependent(Document source, ElementId id, Document destination, CopyPasteOptions options, Dictionary<ElementId, ElementId> copies, bool bySameName)
        {
            Element element = source.GetElement(id);
            if (element == null) return ElementId.InvalidElementId;
            return (bySameName ? SameNamed(element, destination)?.Id : null) ?? CopyOne(element, destination, Transform.Identity, options, copies);
        }

        private static Element SameNamed(Element element, Document destination) =>
            destination.Elements.FirstOrDefault(e => e.GetType() == element.GetType() && e.Name == element.Name);

        private static void Move(Element copy, Transform transform)
        {
            switch (copy.Location)
            {
                case LocationPoint point: point.Point = transform.OfPoint(point.Point); break;
                case LocationCurve curve when curve.Curve != null: curve.Curve = curve.Curve.CreateTransformed(transform); break;
            }
            if (copy is CurveElement curveElement && curveElement.GeometryCurve != null) curveElement.GeometryCurve = curveElement.GeometryCurve.CreateTransformed(transform);
            if (copy.BoundingBox != null) copy.BoundingBox = new BoundingBoxXYZ { Min = transform.OfPoint(copy.BoundingBox.Min), Max = transform.OfPoint(copy.BoundingBox.Max) };
        }
    }
}
