// Stand-in for Revit's Autodesk.Revit.DB.Family (members the family loader calls): where the family came from,
// whether it can be edited, its category and its types.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Family
    {
        /// <summary>(Stand-in) the family file the family was loaded from, as written in the document file.</summary>
        public string FilePath { get; set; }

        public bool IsInPlace { get; set; }

        /// <summary>(Stand-in) system families written in the document file as not editable.</summary>
        public bool IsEditable { get; set; } = true;

        [JsonIgnore]
        public ElementId FamilyCategoryId => new ElementId(BuiltInCategory);

        /// <summary>The types of the family: the family symbols of its document that name it.</summary>
        public ISet<ElementId> GetFamilySymbolIds()
        {
            return new HashSet<ElementId>(Document == null ? Enumerable.Empty<ElementId>()
                : Document.Elements.OfType<FamilySymbol>().Where(s => s.FamilyId == Id).Select(s => s.Id));
        }
    }
}
