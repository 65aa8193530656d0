// Stand-in for Autodesk.AutoCAD.Runtime.RXClass (AutoCAD runtime class info): one per stand-in .NET type.
using System;
using System.Collections.Concurrent;

namespace Autodesk.AutoCAD.Runtime
{
    public class RXClass
    {
        private static readonly ConcurrentDictionary<Type, RXClass> Classes = new ConcurrentDictionary<Type, RXClass>();

        private RXClass(Type type)
        {
            Type = type;
            var attr = (DxfNameAttribute)Attribute.GetCustomAttribute(type, typeof(DxfNameAttribute), false);
            DxfName = attr?.Name ?? type.Name.ToUpperInvariant();
            Name = "AcDb" + type.Name;
        }

        /// <summary>The .NET type of the stand-in that this class describes.</summary>
        public Type Type { get; }
        public string Name { get; }
        public string DxfName { get; }
        public RXClass MyParent => Type.BaseType == null || Type.BaseType == typeof(object) ? null : GetClass(Type.BaseType);

        public static RXClass GetClass(Type type) => type == null ? null : Classes.GetOrAdd(type, t => new RXClass(t));

        public bool IsDerivedFrom(RXClass other) => other != null && other.Type.IsAssignableFrom(Type);

        public override string ToString() => Name;
    }
}
