// Stand-in for Revit's Autodesk.Revit.DB.ForgeTypeId: the versioned identifier of a spec, unit or symbol.
using System;

namespace Autodesk.Revit.DB
{
    public class ForgeTypeId : IEquatable<ForgeTypeId>
    {
        public ForgeTypeId() : this(string.Empty) { }

        public ForgeTypeId(string typeId) { TypeId = typeId ?? string.Empty; }

        public string TypeId { get; }

        public bool Empty() => TypeId.Length == 0;

        public bool Equals(ForgeTypeId other) => !(other is null) && other.TypeId == TypeId;

        public override bool Equals(object obj) => Equals(obj as ForgeTypeId);

        public override int GetHashCode() => TypeId.GetHashCode();

        public override string ToString() => TypeId;
    }
}
