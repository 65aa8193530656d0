/*
 * Two equality comparers that decide sameness by drawing object identity rather than by reference.
 * AppliedSubassemblyCamparer compares subassembly ids, and CMBaseSubassemblyCamparer compares
 * dictionary-entry keys while ignoring the CorridorMapperBaseSubassembly values. Either one can be
 * passed to LINQ or collection APIs that accept an IEqualityComparer.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.CorridorMapper.Classes;

namespace TELBEZO.CIM.CorridorMapper.Comparer 
{
    internal class AppliedSubassemblyCamparer : EqualityComparer<AppliedSubassembly> 
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(AppliedSubassembly x, AppliedSubassembly y) 
        {
            return x.SubassemblyId == y.SubassemblyId;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode(AppliedSubassembly obj)
        {
            return base.GetHashCode();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AppliedSubassemblyCamparer() 
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.GMEMMKFCBOBELCJCNGNAJGABGDPIHCFBOFBP();
        }
    }

    internal class CMBaseSubassemblyCamparer : EqualityComparer<KeyValuePair<ObjectId, CorridorMapperBaseSubassembly>>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(KeyValuePair<ObjectId, CorridorMapperBaseSubassembly> x, KeyValuePair<ObjectId, CorridorMapperBaseSubassembly> y)
        {
            return x.Key == y.Key;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode(KeyValuePair<ObjectId, CorridorMapperBaseSubassembly> obj)
        {
            return base.GetHashCode();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CMBaseSubassemblyCamparer()
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.GMEMMKFCBOBELCJCNGNAJGABGDPIHCFBOFBP();
        }
    }
}
