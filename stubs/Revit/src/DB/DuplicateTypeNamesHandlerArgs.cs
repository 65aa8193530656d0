// Stand-in for Revit's Autodesk.Revit.DB.DuplicateTypeNamesHandlerArgs: the copied types whose names the destination already holds.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class DuplicateTypeNamesHandlerArgs
    {
        private readonly ICollection<ElementId> typeIds;

        internal DuplicateTypeNamesHandlerArgs(ICollection<ElementId> typeIds) { this.typeIds = typeIds; }

        public ICollection<ElementId> GetTypeIds() => typeIds;
    }
}
