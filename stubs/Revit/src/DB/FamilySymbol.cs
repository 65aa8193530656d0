// Stand-in for Revit's Autodesk.Revit.DB.FamilySymbol: a type of a loadable family.
using System;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class FamilySymbol : ElementType
    {
        public ElementId FamilyId { get; set; } = ElementId.InvalidElementId;

        [JsonIgnore]
        public Family Family => Document?.GetElement(FamilyId) as Family;
    }
}
