// Stand-in for Revit's Autodesk.Revit.DB.Reference: a reference to an element, as picking returns it.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }

        internal Reference(ElementId elementId) { ElementId = elementId; }

        public ElementId ElementId { get; }

        /// <summary>The face referred to, for a reference to a face of the element's geometry.</summary>
        internal Face Face { get; set; }
    }
}
