/*
 * Pairs a display string with a value of a struct type. A static method yields a fixed, ordered
 * list of these pairs for Civil 3D alignment types.
 */
using Autodesk.Civil.DatabaseServices;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.FeatureLine2Alignment.Classes
{
    internal class EnumAlias<T> where T : struct
    {
        public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public T Value { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EnumAlias(string name, T value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Yields its pairs lazily, so each enumeration creates new instances. It returns five
        /// pairs in this order, each string matched to the AlignmentType member listed beside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IEnumerable<EnumAlias<AlignmentType>> GetAlignmentTypes()
        {
            yield return new EnumAlias<AlignmentType>("BoundRadius", AlignmentType.Centerline);
            yield return new EnumAlias<AlignmentType>("CenterRadius", AlignmentType.CurbReturn);
            yield return new EnumAlias<AlignmentType>("Centerline_Offset", AlignmentType.Offset);
            yield return new EnumAlias<AlignmentType>("Curve", AlignmentType.Miscellaneous);
            yield return new EnumAlias<AlignmentType>("Line", AlignmentType.Rail);
        }
    }
}
