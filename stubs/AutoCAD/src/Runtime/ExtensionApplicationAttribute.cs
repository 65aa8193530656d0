// Stand-in for Autodesk.AutoCAD.Runtime.ExtensionApplicationAttribute (names an add-in's IExtensionApplication).
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }
}
