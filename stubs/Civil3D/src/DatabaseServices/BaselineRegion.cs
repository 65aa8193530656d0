// Stand-in for Autodesk.Civil.DatabaseServices.BaselineRegion: a station range of a baseline with the
// targets of the subassemblies applied there. GetTargets hands out copies; SetTargets writes their
// target objects back.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public class BaselineRegion
    {
        [JsonIgnore] internal Corridor Corridor;

        public string Name { get; set; } = string.Empty;
        public double StartStation { get; set; }
        public double EndStation { get; set; }

        [JsonProperty] internal List<SubassemblyTargetInfo> Targets = new List<SubassemblyTargetInfo>();

        internal int CountTargets() => Targets.Count;

        public SubassemblyTargetInfoCollection GetTargets() => new SubassemblyTargetInfoCollection(Targets.Select(t => t.Copy()));

        public void SetTargets(SubassemblyTargetInfoCollection targets)
        {
            SubassemblyTargetInfoCollection.Slice(targets, 0, Targets.Count, Targets.Count);
            if (Corridor?.Database != null) Corridor.Database.Touch(Corridor);
            for (int i = 0; i < Targets.Count; i++) Targets[i].TargetIds = new ObjectIdCollection(targets[i].TargetIds.ToArray());
        }
    }
}
