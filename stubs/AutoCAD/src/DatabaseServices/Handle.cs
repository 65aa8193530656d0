// Stand-in for Autodesk.AutoCAD.DatabaseServices.Handle (a drawing object's persistent handle).
using System;
using Autodesk.AutoCAD.StandIn;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [JsonConverter(typeof(HandleJsonConverter))]
    public struct Handle : IEquatable<Handle>, IComparable<Handle>
    {
        public Handle(long value) { Value = value; }

        public long Value { get; }

        public bool Equals(Handle other) => Value == other.Value;
        public int CompareTo(Handle other) => Value.CompareTo(other.Value);
        public override bool Equals(object obj) => obj is Handle h && Equals(h);
        public override int GetHashCode() => Value.GetHashCode();
        public static bool operator ==(Handle a, Handle b) => a.Equals(b);
        public static bool operator !=(Handle a, Handle b) => !a.Equals(b);

        /// <summary>AutoCAD shows handles as hexadecimal text.</summary>
        public override string ToString() => Value.ToString("X");
    }
}
