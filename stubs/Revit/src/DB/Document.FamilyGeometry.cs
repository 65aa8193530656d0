// Stand-in for Revit's Autodesk.Revit.DB.Document (members the family geometry calls): family creation, joins,
// and the types of a family document.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>The family's types, as written in the document file.</summary>
        public List<FamilyType> FamilyTypes { get; set; } = new List<FamilyType>();

        public bool ShouldSerializeFamilyTypes() => FamilyTypes.Count > 0;

        /// <summary>Name of the current family type, as written in the document file.</summary>
        public string CurrentFamilyTypeName { get; set; }

        [JsonIgnore]
        public FamilyItemFactory FamilyCreate => IsFamilyDocument ? new FamilyItemFactory(this) : null;

        public GeomCombination CombineElements(CombinableElementArray members)
        {
            if (members == null) throw new ArgumentNullException(nameof(members));
            if (members.Size < 2) throw new ArgumentException("At least two elements are needed to combine.");
            GeomCombination combination = new GeomCombination();
            foreach (CombinableElement member in members) combination.CombinedIds.Add(member.Id);
            return Add(combination);
        }
    }
}
