using System;

namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// A text parameter of the walls that the fire rating (or its format) is read from. Parameters are one
    /// when their names are, so that a linked model's parameter of the same name is the same choice.
    /// </summary>
    public class RevitParameter : IEquatable<RevitParameter>
    {
        public string ParameterName { get; set; } = string.Empty;

        public int ParameterId { get; set; }

        public bool Equals(RevitParameter other) => other != null && string.Equals(ParameterName, other.ParameterName);

        public override bool Equals(object obj) => Equals(obj as RevitParameter);

        public override int GetHashCode() => (ParameterName ?? string.Empty).GetHashCode();

        public override string ToString() => ParameterName;
    }
}
