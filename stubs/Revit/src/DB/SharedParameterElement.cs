// Stand-in for Revit's Autodesk.Revit.DB.SharedParameterElement: a project parameter made from a shared parameter file.
using System;

namespace Autodesk.Revit.DB
{
    public class SharedParameterElement : ParameterElement
    {
        public Guid GuidValue { get; set; }
    }
}
