// Stand-in for Revit's Autodesk.Revit.DB.AssemblyInstance: an assembly of elements.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class AssemblyInstance : Element
    {
        /// <summary>The members' ids, as written in the document file.</summary>
        public List<ElementId> MemberIds { get; set; } = new List<ElementId>();

        public ICollection<ElementId> GetMemberIds() => new List<ElementId>(MemberIds);
    }
}
