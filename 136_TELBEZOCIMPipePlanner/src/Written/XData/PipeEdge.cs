using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// A pipe as an edge of its network, between the structures at its ends: its lengths, end elevations, stations
    /// along its reference alignment, covers and direction, and the names and sizes the planner edits. Writes open the
    /// pipe for write; limits the pipe itself has no place for are kept in its planner record.
    /// </summary>
    public class PipeEdge
    {
        internal PipeEdge(Pipe pipe) { Pipe = pipe; }

        public Pipe Pipe { get; }

        private XDataParts Record => TELBEZOPipePlannerXData.Get(Pipe);

        public double Length => Pipe.Length2DCenterToCenter;

        public double Length3d => Pipe.StartPoint.DistanceTo(Pipe.EndPoint);

        public PipeOuterProfile OuterProfile => new PipeOuterProfile(Pipe);

        public double GetOuterProfileLength(Transaction transaction) => OuterProfile.GetOuterProfileLength(transaction);

        public double GetStartPointElevation(Transaction transaction) => Pipe.StartPoint.Z;

        public double GetEndPointElevation(Transaction transaction) => Pipe.EndPoint.Z;

        public bool SetStartPointElevation(Transaction transaction, double elevation) => SetEnd(false, elevation);

        public bool SetEndPointElevation(Transaction transaction, double elevation) => SetEnd(true, elevation);

        /// <summary>Where the start lies among the elevations of the pipes at its structure (1 = lowest).</summary>
        public int GetStartLevelNumber() => LevelAt(Pipe.StartStructureId, Pipe.StartPoint.Z);

        public int GetEndLevelNumber() => LevelAt(Pipe.EndStructureId, Pipe.EndPoint.Z);

        /// <summary>The smallest cover over the pipe, less the minimum cover it must keep.</summary>
        public double Cushion => SmallestCover - Record.MinimumCover;

        public double SmallestCover => Pipe.MinimumCover;

        public double ForcedMainMinimumCover => Record.ForcedMainMinimumCover;

        public double MinCover => Record.MinCover;

        public double MaxCover => Record.MaxCover;

        /// <summary>Keeps the minimum covers given (the others stay as they were).</summary>
        public bool SetHydraulicSpecification(Transaction transaction, double? minimumCover = null, double? forcedMainMinimumCover = null)
        {
            if (minimumCover.HasValue && double.IsNaN(minimumCover.Value) || forcedMainMinimumCover.HasValue && double.IsNaN(forcedMainMinimumCover.Value)) return false;
            var record = Record;
            if (minimumCover.HasValue) record.MinimumCover = minimumCover.Value;
            if (forcedMainMinimumCover.HasValue) record.ForcedMainMinimumCover = forcedMainMinimumCover.Value;
            TELBEZOPipePlannerXData.Set(record);
            return true;
        }

        public bool SetMinCover(Transaction transaction, double value) => SetRecord(value, r => r.MinCover = value);

        public bool SetMaxCover(Transaction transaction, double value) => SetRecord(value, r => r.MaxCover = value);

        /// <summary>The direction from start to end in plan, in degrees counter-clockwise from east.</summary>
        public double Orientation => Pipe.Bearing * 180.0 / Math.PI;

        /// <summary>The direction of the pipe's line whichever way it runs, 0 to 180 degrees.</summary>
        public double AbsoluteOrientation => Orientation % 180.0;

        public double PipeStationStart(Transaction transaction) => StationOf(Pipe.StartPoint);

        public double PipeStationEnd(Transaction transaction) => StationOf(Pipe.EndPoint);

        public double PipePlanStationStart(Transaction transaction) => StationOf(Pipe.StartPoint);

        /// <summary>Sets the elevation of the pipe's start (centreline); false for a value that is no number.</summary>
        public bool SetStart(Transaction transaction, double elevation) => SetEnd(false, elevation);

        public bool SetEnd(Transaction transaction, double elevation) => SetEnd(true, elevation);

        public string Name(Transaction transaction) => Pipe.Name;

        public bool SetName(Transaction transaction, string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;
            Open();
            Pipe.Name = value;
            return true;
        }

        public string DesignName(Transaction transaction) => Record.DesignName;

        public bool SetDesignName(Transaction transaction, string value)
        {
            var record = Record;
            record.DesignName = value;
            TELBEZOPipePlannerXData.Set(record);
            return true;
        }

        public double InnerDiameter(Transaction transaction) => Pipe.InnerDiameterOrWidth;

        public double? InnerHeight(Transaction transaction) => Pipe.InnerHeight;

        public double? InnerWidth(Transaction transaction) => Pipe.InnerDiameterOrWidth;

        public bool SetInnerDiameter(Transaction transaction, double value) => SetSize(value, () => { Pipe.InnerDiameterOrWidth = value; Pipe.InnerHeight = value; });

        public bool SetInnerHeight(Transaction transaction, double value) => SetSize(value, () => Pipe.InnerHeight = value);

        public bool SetInnerWidth(Transaction transaction, double value) => SetSize(value, () => Pipe.InnerDiameterOrWidth = value);

        public double? Start_PipeElevation(Transaction transaction) => Pipe.StartPoint.Z;

        public double? End_PipeElevation(Transaction transaction) => Pipe.EndPoint.Z;

        /// <summary>The rim elevation of the structure at the pipe's start.</summary>
        public double? Start_ElevationOfStructure(Transaction transaction) =>
            Pipe.StartStructureId.IsNull ? (double?)null : ((Structure)transaction.GetObject(Pipe.StartStructureId, OpenMode.ForRead)).RimElevation;

        /// <summary>The handle of the structure at the pipe's start (0 when it has none).</summary>
        public long UpstreamInnerstructureId(Transaction transaction) => Pipe.StartStructureId.IsNull ? 0 : Pipe.StartStructureId.Handle.Value;

        private void Open()
        {
            if (!Pipe.IsWriteEnabled) Pipe.UpgradeOpen();
        }

        private bool SetEnd(bool end, double elevation)
        {
            if (double.IsNaN(elevation) || double.IsInfinity(elevation)) return false;
            Open();
            if (end) Pipe.EndPoint = new Point3d(Pipe.EndPoint.X, Pipe.EndPoint.Y, elevation);
            else Pipe.StartPoint = new Point3d(Pipe.StartPoint.X, Pipe.StartPoint.Y, elevation);
            return true;
        }

        private bool SetSize(double value, Action set)
        {
            if (double.IsNaN(value) || value <= 0) return false;
            Open();
            set();
            return true;
        }

        private bool SetRecord(double value, Action<XDataParts> set)
        {
            if (double.IsNaN(value)) return false;
            var record = Record;
            set(record);
            TELBEZOPipePlannerXData.Set(record);
            return true;
        }

        private double StationOf(Point3d point)
        {
            if (Pipe.RefAlignmentId.IsNull) return 0;
            var alignment = (Alignment)Pipe.RefAlignmentId.GetObject(OpenMode.ForRead);
            double station = 0, offset = 0;
            alignment.StationOffset(point.X, point.Y, ref station, ref offset);
            return station;
        }

        private int LevelAt(ObjectId structureId, double elevation)
        {
            if (structureId.IsNull || !(structureId.GetObject(OpenMode.ForRead) is Structure structure)) return 1;
            var elevations = Enumerable.Range(0, structure.ConnectedPipesCount)
                .Select(i => (Pipe)structure.GetConnectedPipe(i).GetObject(OpenMode.ForRead))
                .Select(p => p.StartStructureId == structureId ? p.StartPoint.Z : p.EndPoint.Z)
                .Distinct().OrderBy(z => z).ToList();
            return elevations.Count(z => z < elevation) + 1;
        }
    }
}
