// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentEntity: its stations, the entities before and after it and its sub-entity (a
// line, or an arc when it passes through a third point) (LabelGenie).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class AlignmentEntity
    {
        [JsonIgnore] internal Alignment Alignment;

        [JsonIgnore] public int EntityAfter
        {
            get
            {
                int index = Alignment.EntityList.IndexOf(this);
                return index + 1 < Alignment.EntityList.Count ? Alignment.EntityList[index + 1].EntityId : 0;
            }
        }

        [JsonIgnore] public int EntityBefore
        {
            get
            {
                int index = Alignment.EntityList.IndexOf(this);
                return index > 0 ? Alignment.EntityList[index - 1].EntityId : 0;
            }
        }

        [JsonIgnore] public double StartStation => StationAt(StartPoint);
        [JsonIgnore] public double EndStation => StationAt(EndPoint);
        [JsonIgnore] public virtual int SubEntityCount => 1;

        [JsonIgnore]
        public virtual AlignmentSubEntity this[int index] =>
            PassThroughPoint.HasValue ? new AlignmentSubEntityArc(this) : (AlignmentSubEntity)new AlignmentSubEntityLine(this);

        /// <summary>The point halfway along the entity (stand-in helper for its labels).</summary>
        [JsonIgnore] internal Point3d MidPoint => At((StartStation + EndStation) / 2);
        [JsonIgnore] internal ObjectId Owner => Alignment.ObjectId;

        internal double StationAt(Point3d point)
        {
            double station = 0, offset = 0;
            Alignment.StationOffset(point.X, point.Y, ref station, ref offset);
            return station;
        }

        internal Point3d At(double station)
        {
            double x = 0, y = 0;
            Alignment.PointLocation(station, 0, ref x, ref y);
            return new Point3d(x, y, 0);
        }
    }

    /// <summary>Stand-in for Autodesk.Civil.DatabaseServices.AlignmentCurve: an arc or spiral entity.</summary>
    public class AlignmentCurve : AlignmentEntity { }

    /// <summary>Stand-in for Autodesk.Civil.DatabaseServices.AlignmentLine: a tangent; its direction as an angle.</summary>
    public class AlignmentLine : AlignmentEntity
    {
        [JsonIgnore] public double Direction => System.Math.Atan2(EndPoint.Y - StartPoint.Y, EndPoint.X - StartPoint.X);
        [JsonIgnore] public new Point2d MidPoint => new Point2d(base.MidPoint.X, base.MidPoint.Y);
    }

    /// <summary>Stand-in for Autodesk.Civil.DatabaseServices.AlignmentArc: a curve through its third point.</summary>
    public class AlignmentArc : AlignmentCurve
    {
        [JsonIgnore] public bool Clockwise => PassThroughPoint.HasValue && AlignmentSubEntityArc.IsClockwise(StartPoint, PassThroughPoint.Value, EndPoint);
    }

    /// <summary>Stand-in for Autodesk.Civil.DatabaseServices.AlignmentSpiral: a transition curve.</summary>
    public class AlignmentSpiral : AlignmentCurve
    {
        public SpiralDirectionType Direction { get; set; } = SpiralDirectionType.DirectionRight;
    }
}
