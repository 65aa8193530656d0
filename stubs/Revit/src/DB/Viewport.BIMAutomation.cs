// Stand-in for Revit's Autodesk.Revit.DB.Viewport (members the BIM Automation API calls): placing a view on a sheet
// (a view other than a legend goes on one sheet only; sheets and templates on none), its box centred at a point of the
// sheet and as large as the view's outline, its title below the box along its width, its rotation and its types.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Viewport
    {
        /// <summary>Height of a viewport's title on the sheet.</summary>
        private const double LabelHeight = 0.02;

        /// <summary>Centre of the box on the sheet, as written in the document file.</summary>
        public XYZ BoxCenter { get; set; } = XYZ.Zero;

        public ViewportRotation Rotation { get; set; }

        public static bool CanAddViewToSheet(Document document, ElementId viewSheetId, ElementId viewId)
        {
            return document.GetElement(viewSheetId) is ViewSheet
                && document.GetElement(viewId) is View view && !(view is ViewSheet) && !view.IsTemplate
                && (view.ViewType == ViewType.Legend || !document.Elements.OfType<Viewport>().Any(v => v.ViewId == viewId));
        }

        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point)
        {
            if (!CanAddViewToSheet(document, viewSheetId, viewId)) throw new Exceptions.ArgumentException("The view can't be placed on the sheet.");
            ElementId typeId = document.Elements.OfType<ElementType>().FirstOrDefault(t => t.BuiltInCategory == BuiltInCategory.OST_Viewports)?.Id ?? ElementId.InvalidElementId;
            return document.Add(new Viewport
            {
                Name = document.GetElement(viewId).Name, BuiltInCategory = BuiltInCategory.OST_Viewports, SheetId = viewSheetId, ViewId = viewId,
                OwnerViewId = viewSheetId, TypeId = typeId, BoxCenter = point
            });
        }

        public XYZ GetBoxCenter() => BoxCenter;

        public void SetBoxCenter(XYZ point)
        {
            Document?.CheckModifiable();
            BoxCenter = point;
        }

        public Outline GetBoxOutline()
        {
            BoundingBoxUV outline = (Document?.GetElement(ViewId) as View)?.Outline ?? new BoundingBoxUV(0, 0, 0, 0);
            XYZ half = new XYZ((outline.Max.U - outline.Min.U) / 2, (outline.Max.V - outline.Min.V) / 2, 0);
            return new Outline(BoxCenter.Subtract(half), BoxCenter.Add(half));
        }

        public Outline GetLabelOutline()
        {
            Outline box = GetBoxOutline();
            return new Outline(new XYZ(box.MinimumPoint.X, box.MinimumPoint.Y - LabelHeight, 0), new XYZ(box.MaximumPoint.X, box.MinimumPoint.Y, 0));
        }

        /// <summary>The viewport types of the document.</summary>
        public ICollection<ElementId> GetValidTypes() =>
            Document.Elements.OfType<ElementType>().Where(t => t.BuiltInCategory == BuiltInCategory.OST_Viewports).Select(t => t.Id).ToList();
    }
}
