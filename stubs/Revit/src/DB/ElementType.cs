// Stand-in for Revit's Autodesk.Revit.DB.ElementType: the base of element types.
using System;

namespace Autodesk.Revit.DB
{
    public partial class ElementType : Element
    {
        public string FamilyName { get; set; } = string.Empty;
    }
}
