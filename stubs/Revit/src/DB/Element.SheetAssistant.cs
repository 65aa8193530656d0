// Stand-in for Revit's Autodesk.Revit.DB.Element (members SheetAssistant calls): its parameters in order and its pin.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        private bool pinned;

        /// <summary>Whether the element is pinned, as written in the document file.</summary>
        public bool Pinned
        {
            get => pinned;
            set
            {
                Document?.CheckModifiable();
                pinned = value;
                Document?.MarkModified(Id);
            }
        }

        public bool ShouldSerializePinned() => pinned;

        public IList<Parameter> GetOrderedParameters()
        {
            foreach (Parameter parameter in Parameters) parameter.Element = this;
            return Parameters.ToList();
        }
    }
}
