using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.Shared.Extensions
{
    /// <summary>Written from its caller, TELBEZO.RET.FamilyLoader: a family's types and a key naming the family.</summary>
    public static class FamilyExtensions
    {
        /// <summary>The parameters of each type of the family, by type name.</summary>
        public static Dictionary<string, List<Parameter>> GetTypeParameters(this Family family)
        {
            var typeParameters = new Dictionary<string, List<Parameter>>();
            foreach (var typeId in family.GetFamilySymbolIds())
            {
                if (family.Document.GetElement(typeId) is FamilySymbol symbol)
                {
                    typeParameters[symbol.Name] = symbol.Parameters.Cast<Parameter>().ToList();
                }
            }
            return typeParameters;
        }

        /// <summary>The family's category and name: one family of a document.</summary>
        public static string GetFamilyKey(this Family family)
        {
            return family.FamilyCategoryId.IntegerValue + ":" + family.Name;
        }
    }
}
