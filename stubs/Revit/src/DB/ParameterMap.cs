// Stand-in for Revit's Autodesk.Revit.DB.ParameterMap: an element's parameters, by name.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ParameterMap : List<Parameter>
    {
        public ParameterMap(IEnumerable<Parameter> parameters) : base(parameters) { }

        public int Size => Count;

        public bool IsEmpty => Count == 0;

        public bool Contains(string name) => this.Any(p => p.Definition.Name == name);

        public Parameter get_Item(string name) => this.FirstOrDefault(p => p.Definition.Name == name);
    }
}
