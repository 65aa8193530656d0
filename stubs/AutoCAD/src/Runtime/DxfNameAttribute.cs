// Part of the AutoCAD stand-in (no AutoCAD counterpart): gives a stand-in entity type the DXF name
// AutoCAD reports for it (RXClass.DxfName); types without it use their upper-cased name.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DxfNameAttribute : Attribute
    {
        public DxfNameAttribute(string name) { Name = name; }
        public string Name { get; }
    }
}
