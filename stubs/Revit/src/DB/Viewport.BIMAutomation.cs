// Stand-in for Revit's Autodesk.Revit.DB.Viewport (members the BIM Automation API calls): its title, below the box along
// its width, its rotation (as written in the document file) and the viewport types it may take.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Viewport
    {
        /// <summary>Height of a viewport's title on the sheet.</summary>
        private const double LabelHeight = 0.02;

        public ViewportRotation Rotation { get; set; }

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
