// Stand-in for Revit's Autodesk.Revit.DB.ReferencePlane: a reference plane between its bubble and free ends.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class ReferencePlane : Element
    {
        public XYZ BubbleEnd { get; set; } = XYZ.Zero;

        public XYZ FreeEnd { get; set; } = XYZ.BasisX;

        /// <summary>The direction at right angles to the plane, as written in the document file.</summary>
        public XYZ Normal { get; set; } = XYZ.BasisY;
    }
}
