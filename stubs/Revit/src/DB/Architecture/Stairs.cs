// Stand-in for Revit's Autodesk.Revit.DB.Architecture.Stairs: a stair from its base to its top elevation, made of runs
// and landings (their ids as written in the document file).
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Architecture
{
    public class Stairs : Element
    {
        public double BaseElevation { get; set; }

        public double TopElevation { get; set; }

        public List<ElementId> RunIds { get; set; } = new List<ElementId>();

        public List<ElementId> LandingIds { get; set; } = new List<ElementId>();

        public ICollection<ElementId> GetStairsRuns() => RunIds;

        public ICollection<ElementId> GetStairsLandings() => LandingIds;
    }

    /// <summary>Stand-in for Revit's StairsRun: one run of a stair, its heights relative to the stair's base.</summary>
    public class StairsRun : Element
    {
        public double BaseElevation { get; set; }

        public double TopElevation { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public double Height => TopElevation - BaseElevation;

        /// <summary>The run's walk line, as written in the document file.</summary>
        public List<XYZ> PathPoints { get; set; } = new List<XYZ>();

        public CurveLoop GetStairsPath()
        {
            CurveLoop loop = new CurveLoop();
            for (int i = 1; i < PathPoints.Count; i++) loop.Append(Line.CreateBound(PathPoints[i - 1], PathPoints[i]));
            return loop;
        }
    }

    /// <summary>Stand-in for Revit's StairsLanding: a landing of a stair, its height relative to the stair's base.</summary>
    public class StairsLanding : Element
    {
        public double BaseElevation { get; set; }
    }

    /// <summary>Stand-in for Revit's MultistoryStairs: stairs repeated over several levels.</summary>
    public class MultistoryStairs : Element
    {
        public List<ElementId> StairsIds { get; set; } = new List<ElementId>();

        /// <summary>The levels the stairs connect, as written in the document file.</summary>
        public List<ElementId> ConnectedLevelIds { get; set; } = new List<ElementId>();

        public ISet<ElementId> GetAllStairsIds() => new HashSet<ElementId>(StairsIds);

        public ISet<ElementId> GetAllConnectedLevels() => new HashSet<ElementId>(ConnectedLevelIds);

        /// <summary>The stairs of the group that start on the level (none when no stair does).</summary>
        public Stairs GetStairsOnLevel(ElementId levelId)
        {
            foreach (ElementId id in StairsIds)
                if (Document?.GetElement(id) is Stairs stairs && stairs.LevelId == levelId) return stairs;
            return null;
        }
    }
}
