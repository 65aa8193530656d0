/*
 * Holds plain data records with no behaviour: one pairs a Revit view and its viewport with WPF
 * shapes, text and a brush for drawing it, the other pairs a name with a title block element.
 * Every member is a settable auto-property, so reference members stay null until callers assign
 * them.
 */
using System.Collections.Generic;
using TELBEZO.RET.SheetAssistant.Geometry;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;

namespace TELBEZO.RET.SheetAssistant.Models
{
    internal partial class SheetViewType
    {
        public string SheetID { get; set; }
        public ElementId ViewElementID { get; set; }
        public ElementId ViewportElementID { get; set; }
        public int UnplacedViewIndex { get; set; }
        public string ViewName { get; set; }
        public ViewType ViewType { get; set; }
        public string ViewDisciplineParameter { get; set; }
        public Viewport ViewportElement { get; set; }
        public int ViewScale { get; set; }
        /// <summary>
        /// Starts null, so callers must create the list before adding template names.
        /// </summary>
        public List<string> ViewTemplates { get; set; }
        public string ViewTemplateName { get; set; }
        public string ViewSheetNumber { get; set; }
        public double ViewWidth { get; set; }
        public double ViewHeight { get; set; }
        public double ViewCropRegionWidth { get; set; }
        public double ViewCropRegionHeight { get; set; }
        public double ViewOutlineWidth { get; set; }
        public double ViewOutlineHeight { get; set; }
        public ViewportLoop ViewportLoop { get; set; }
        /// <summary>
        /// The shapes are fully qualified because Autodesk.Revit.DB also defines Line and Ellipse,
        /// and with both namespaces imported the short names would be ambiguous.
        /// </summary>
        public System.Windows.Shapes.Rectangle ViewportRectangle1 { get; set; }
        public System.Windows.Shapes.Line ViewportVerticalBoundary1 { get; set; }
        public System.Windows.Shapes.Line ViewportHorizontalBoundary1 { get; set; }
        public System.Windows.Shapes.Ellipse ViewportCenterPoint1 { get; set; }
        public TextBlock ViewportText { get; set; }
        public bool IsSelected { get; set; }
        public Brush BgColor { get; set; }
    }

    internal class TitleBlockType
    {
        public string Name { get; set; }
        public Element TitleBlockElement { get; set; }
    }
}
