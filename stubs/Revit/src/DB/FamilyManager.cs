// Stand-in for Revit's Autodesk.Revit.DB.FamilyManager: the parameters of a family document.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FamilyManager
    {
        private readonly Document document;

        internal FamilyManager(Document document) { this.document = document; }

        public IList<FamilyParameter> GetParameters() => document.FamilyParameters.ToList();

        public FamilyParameter get_Parameter(string name) => document.FamilyParameters.FirstOrDefault(p => p.Name == name);
    }
}
