// Stand-in for Revit's Autodesk.Revit.DB.Dimension: a dimension: its references, line and text position.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Dimension : Element
    {
        /// <summary>The ids of the elements the dimension refers to, as written in the document file.</summary>
        public System.Collections.Generic.List<ElementId> ReferenceIds { get; set; } = new System.Collections.Generic.List<ElementId>();

        [JsonIgnore]
        public ReferenceArray References
        {
            get
            {
                ReferenceArray references = new ReferenceArray();
                foreach (ElementId id in ReferenceIds) references.Append(new Reference(id));
                return references;
            }
        }

        public Curve Curve { get; set; }

        public XYZ Origin { get; set; }

        public XYZ LeaderEndPosition { get; set; }
    }
}
