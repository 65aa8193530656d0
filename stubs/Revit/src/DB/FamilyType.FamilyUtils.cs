// Stand-in for Revit's Autodesk.Revit.DB.FamilyType (members the family utilities call): text and element id values.
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public partial class FamilyType
    {
        /// <summary>(Stand-in) text values by family parameter name, as written in the document file.</summary>
        public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();

        public bool ShouldSerializeStrings() => Strings.Count > 0;

        public string AsString(FamilyParameter familyParameter) =>
            familyParameter != null && Strings.TryGetValue(familyParameter.Name, out string value) ? value : null;

        public ElementId AsElementId(FamilyParameter familyParameter) =>
            HasValue(familyParameter) ? new ElementId((long)Values[familyParameter.Name]) : null;

        /// <summary>The value as text: text as it is, numbers in invariant form; none for element ids (the type does not know its document).</summary>
        public string AsValueString(FamilyParameter familyParameter)
        {
            if (familyParameter == null) return null;
            switch (familyParameter.StorageType)
            {
                case StorageType.String:
                    return AsString(familyParameter);
                case StorageType.Integer:
                    return HasValue(familyParameter) ? ((int)Values[familyParameter.Name]).ToString(CultureInfo.InvariantCulture) : null;
                case StorageType.ElementId:
                    return null;
                default:
                    return HasValue(familyParameter) ? Values[familyParameter.Name].ToString(CultureInfo.InvariantCulture) : null;
            }
        }
    }
}
