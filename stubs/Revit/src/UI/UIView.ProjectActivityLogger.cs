// Stand-in for Revit's Autodesk.Revit.UI.UIView: an open view window of a document: its zoom corners and closing it.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class UIView
    {
        private readonly UIDocument uiDocument;
        private XYZ min = new XYZ(0, 0, 0);
        private XYZ max = new XYZ(100, 100, 0);

        internal UIView(UIDocument uiDocument, ElementId viewId) { this.uiDocument = uiDocument; ViewId = viewId; }

        public ElementId ViewId { get; }

        /// <summary>The stand-in's windows are 1920 by 1080 pixels.</summary>
        public Rectangle GetWindowRectangle() => new Rectangle(0, 0, 1920, 1080);

        public IList<XYZ> GetZoomCorners() => new List<XYZ> { min, max };

        public void ZoomToFit() { min = new XYZ(0, 0, 0); max = new XYZ(100, 100, 0); }

        public void Zoom(double zoomFactor)
        {
            XYZ center = min.Add(max).Multiply(0.5);
            XYZ half = max.Subtract(min).Multiply(0.5 / zoomFactor);
            min = center.Subtract(half);
            max = center.Add(half);
        }

        public void ZoomAndCenterRectangle(XYZ viewCorner1, XYZ viewCorner2) { min = viewCorner1; max = viewCorner2; }

        public void Close() => uiDocument.CloseUIView(ViewId);
    }
}
