// Stand-in for Revit's Autodesk.Revit.DB.Viewport (members SheetAssistant calls): placing a view on a sheet and the viewport's
// box, whose size is the view's outline and whose centre is written in the document file.
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Viewport
    {
        public XYZ BoxCenter { get; set; } = XYZ.Zero;

        public XYZ GetBoxCenter() => BoxCenter;

        public void SetBoxCenter(XYZ newCenterPoint)
        {
            Document.CheckModifiable();
            BoxCenter = newCenterPoint;
            Document.MarkModified(Id);
        }

        public Outline GetBoxOutline()
        {
            BoundingBoxUV outline = (Document.GetElement(ViewId) as View)?.Outline ?? new BoundingBoxUV(0, 0, 0, 0);
            XYZ half = new XYZ((outline.Max.U - outline.Min.U) / 2, (outline.Max.V - outline.Min.V) / 2, 0);
            return new Outline(new XYZ(BoxCenter.X - half.X, BoxCenter.Y - half.Y, 0), new XYZ(BoxCenter.X + half.X, BoxCenter.Y + half.Y, 0));
        }

        /// <summary>A view, no sheet, template or schedule, goes on a sheet when no sheet holds it yet (a legend may go on many).</summary>
        public static bool CanAddViewToSheet(Document document, ElementId viewSheetId, ElementId viewId)
        {
            View view = document.GetElement(viewId) as View;
            if (!(document.GetElement(viewSheetId) is ViewSheet) || view == null || view is ViewSheet || view is ViewSchedule || view.IsTemplate) return false;
            return view.ViewType == ViewType.Legend || !document.Elements.OfType<Viewport>().Any(v => v.ViewId == viewId);
        }

        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point)
        {
            if (!CanAddViewToSheet(document, viewSheetId, viewId)) throw new Exceptions.ArgumentException("The view cannot be added to the sheet.");
            return document.Add(new Viewport { BuiltInCategory = BuiltInCategory.OST_Viewports, SheetId = viewSheetId, OwnerViewId = viewSheetId, ViewId = viewId, BoxCenter = point });
        }
    }
}
