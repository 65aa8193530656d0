// Stand-in for Revit's Autodesk.Revit.DB.Definition: the definition (name) of a parameter.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Definition
    {
        internal Definition(string name) { Name = name; }

        public string Name { get; }
    }
}
