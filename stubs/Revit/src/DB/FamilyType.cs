// Stand-in for Revit's Autodesk.Revit.DB.FamilyType: a type of a family document with its parameter values.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public partial class FamilyType
    {
        public string Name { get; set; } = string.Empty;

        /// <summary>Values by family parameter name, as written in the document file.</summary>
        public Dictionary<string, double> Values { get; set; } = new Dictionary<string, double>();

        public bool HasValue(FamilyParameter familyParameter) => familyParameter != null && Values.ContainsKey(familyParameter.Name);

        public double? AsDouble(FamilyParameter familyParameter) => HasValue(familyParameter) ? Values[familyParameter.Name] : (double?)null;

        public int? AsInteger(FamilyParameter familyParameter) => HasValue(familyParameter) ? (int)Values[familyParameter.Name] : (int?)null;
    }
}
