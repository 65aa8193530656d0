/*
 * Plain record for one mapping target: text fields for type, display name, assembly group,
 * subassembly and layer, plus two rename flags.
 */
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.CorridorMapper
{
    public class TargetData
    {
        public string TargetType;
        public string DisplayName;
        public string AssemblyGroupName;
        public string SubassemblyName;
        public string LayerName;
        public bool RenameSubassembly;
        public bool RenameLayer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TargetData()
        {
            this.TargetType = "";
            this.DisplayName = "";
            this.AssemblyGroupName = "";
            this.SubassemblyName = "";
            this.LayerName = "";
        }

    }
}
