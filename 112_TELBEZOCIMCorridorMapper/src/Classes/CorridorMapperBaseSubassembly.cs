/*
 * Plain data record for one applied subassembly: its names, the baseline, region and side it sits
 * in, its macro name, its origin and the targets mapped to it. All members are internal fields
 * with no logic, and the constructor sets none of them, so the strings and Targets stay null until
 * a caller fills them.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.CorridorMapper.Classes 
{
    public class CorridorMapperBaseSubassembly 
    {
        internal string SubassemblyName;
        internal string SubassemblyHandle;
        internal string AssemblyName;
        internal string BaselineName;
        internal string RegionName;
        internal string Side;
        internal string MacroName;
        internal SerializablePoint3d Origin;
        internal TargetToOption TargetToOption;
        internal string TargetName;
        internal string TargetType;
        internal List<TargetObject> Targets;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CorridorMapperBaseSubassembly() 
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.GMEMMKFCBOBELCJCNGNAJGABGDPIHCFBOFBP();
        }
    }
}
