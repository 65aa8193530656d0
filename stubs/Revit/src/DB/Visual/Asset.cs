// Stand-in for Revit's Autodesk.Revit.DB.Visual.Asset: a rendering asset: its name and properties (name to value), as
// written in the document file; two assets are equal when both are.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Visual
{
    public class Asset
    {
        public string Name { get; set; } = string.Empty;

        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();

        public override bool Equals(object obj) =>
            obj is Asset other && other.Name == Name && other.Properties.Count == Properties.Count && !other.Properties.Except(Properties).Any();

        public override int GetHashCode() => Name.GetHashCode();
    }
}
