// Stand-in for Revit's Autodesk.Revit.DB.ParameterSet: the set of an element's parameters.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ParameterSet : List<Parameter>
    {
        public int Size => Count;

        public bool IsEmpty => Count == 0;
    }
}
