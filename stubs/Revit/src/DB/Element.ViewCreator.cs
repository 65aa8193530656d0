// Stand-in for Revit's Autodesk.Revit.DB.Element (member ViewCreator calls): a shared parameter by its GUID.
using System;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>The element's shared parameter of that GUID, or null.</summary>
        public Parameter get_Parameter(Guid guid) => Parameters.Cast<Parameter>().FirstOrDefault(p => p.IsShared && p.GUID == guid);
    }
}
