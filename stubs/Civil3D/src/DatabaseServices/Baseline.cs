// Stand-in for Autodesk.Civil.DatabaseServices.Baseline: a corridor baseline along an alignment, kept
// with its regions; its station range is that of its regions.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public class Baseline
    {
        private BaselineRegionCollection _regions = new BaselineRegionCollection();

        [JsonIgnore] internal Corridor Corridor;

        public string Name { get; set; } = string.Empty;
        public ObjectId AlignmentId { get; set; }

        [JsonProperty]
        public BaselineRegionCollection BaselineRegions
        {
            get { foreach (var r in _regions) r.Corridor = Corridor; return _regions; }
            private set => _regions = value ?? new BaselineRegionCollection();
        }

        [JsonIgnore] public double StartStation => BaselineRegions.Select(r => r.StartStation).DefaultIfEmpty(0).Min();
        [JsonIgnore] public double EndStation => BaselineRegions.Select(r => r.EndStation).DefaultIfEmpty(0).Max();

        internal void Link(Corridor corridor) => Corridor = corridor;

        internal int CountTargets() => BaselineRegions.Sum(r => r.CountTargets());

        /// <summary>The targets of its regions, in order.</summary>
        public SubassemblyTargetInfoCollection GetTargets() =>
            new SubassemblyTargetInfoCollection(BaselineRegions.SelectMany(r => r.GetTargets()));

        public void SetTargets(SubassemblyTargetInfoCollection targets)
        {
            int start = 0;
            foreach (var r in BaselineRegions)
            {
                int count = r.CountTargets();
                r.SetTargets(SubassemblyTargetInfoCollection.Slice(targets, start, count, CountTargets()));
                start += count;
            }
        }
    }
}
