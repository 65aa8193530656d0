using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Client.Shared;
using Autodesk.Revit.DB.Mechanical;
using System.Drawing;
using TELBEZO.Analytics.Shared;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    #region LevelPoints

    /// <summary>
    /// Level Point Class
    /// </summary>
    internal partial class LevelPoint
    {
        #region  Fields & Properties

        //The elevation of the point is defined by the host level
        internal double Elevation;

        /// <summary>
        /// The U and V location of the Autodesk.Revit.DB.UV point
        /// </summary>
        internal UV PointLocation;

        //The link in the spatial element that built this point
        internal LevelLink HostSpatialElement;

        internal List<PointLink> ConnectedPointLinks;


        //If true, the point must be connected to another point
        internal bool IsDeadHead = false;

        //If true, there are no exits from the space
        internal bool IsInternalCore = false;

        //When we add spatialelements to the analysis level
        //Connected neighboring spaces to the level.main space
        //otherwise we would never access neighboring spaces
        internal RevitSpatialElement SpatialParent = null;

        //ANALYSIS SECTION...
        //Gives fuzzy nature to the real space
        internal bool IsFuzzySpaceElement = false;

        //These are used in the shortest path section
        internal Dictionary<LevelPoint, PointPenaltyValue> RouteLevelPointPenalties;
        internal Dictionary<LevelPoint, Boolean> HasBeenVisited;


        #endregion


        #region CONSTRUCTORS

        /// <summary>
        /// Creates a new Point out of an XYZ, we don't need level as this is already assigned. We do need uv though. 
        /// </summary>
        /// <param name="pt"></param>
        internal  LevelPoint(XYZ pt)
        {
            Elevation = pt.Z;
            // Z is kept only as the elevation; the plan location is the X and Y pair.
            PointLocation = new UV(pt.X, pt.Y);
            ConnectedPointLinks = new List<PointLink>();
            ScheduleName = String.Empty;
            ElementName = String.Empty;
        }

        internal int GetLocationHashCode(double tolerance)
        {
            // Elevation is always rounded to a fixed 1e-06 while U and V use the caller's
            // tolerance, so points that differ only in plan by less than the tolerance share a
            // key, but points on different elevations never do. The result is the hash of the
            // formatted string, so equal keys can still come from different locations.
            return String.Format(Messages.CPS21LevelPoint_ret28, OFA.RoundToTolerance(Elevation, 1e-06),
                OFA.RoundToTolerance(PointLocation.U, tolerance), OFA.RoundToTolerance(PointLocation.V, tolerance)).GetHashCode();
        }

        /// <summary>
        /// Used to make analysis or regions of interest layer.
        /// </summary>
        /// <param name="loc"></param>
        internal LevelPoint(double loc, UV uvPoint)
        {
            Elevation = loc;
            PointLocation = uvPoint;
            ConnectedPointLinks = new List<PointLink>();
            ScheduleName = String.Empty;
            ElementName = String.Empty;
        }

        internal LevelPoint(double lvl, XYZ xyz)
        {
            Elevation = lvl;
            PointLocation = new UV(xyz.X, xyz.Y);
            ConnectedPointLinks = new List<PointLink>();
            ScheduleName = String.Empty;
            ElementName = String.Empty;
        }

        internal LevelPoint(string sScheduleName,
            string sElemName, double lvl, double x, double y)
        {
            Elevation = lvl;
            PointLocation = new UV(x, y);

            //Additional information...
            ConnectedPointLinks = new List<PointLink>();
            this.ScheduleName = String.Empty;
            this.ElementName = String.Empty;
            // The caller's names replace the empty defaults; they feed the display string.
            ScheduleName = sScheduleName;
            ElementName = sElemName;
        }

        #endregion

        #region Strings

        /// <summary>
        /// Gets the revit.UV in XYZ. 
        /// </summary>
        /// <returns></returns>
        internal XYZ Coordinate()
        {
            // This rebuilds the 3D point from the plan location and elevation, the reverse of the
            // XYZ constructor.
            return new XYZ(PointLocation.U, PointLocation.V, Elevation);
        }

        internal string ToDisplayString(Units units)
        {
            // U and V are formatted as lengths in the given project units; elevation is not shown.
            return String.Format(Messages.CPS21LevelPoint_ret29, ElementName, ScheduleName, UnitFormatUtils.Format(units, SpecTypeId.Length, PointLocation.U, false),
                UnitFormatUtils.Format(units, SpecTypeId.Length, PointLocation.V, false));
        }

        #endregion


        #region METHODS  the meat'n'potatoes

        /// <summary>
        /// Used to call links our points wiith a list.
        /// </summary>
        /// <param name="levelPoints"></param>
        internal void InitializeRouting(List<LevelPoint> levelPoints, double penaltyFactor)
        {
            // Both dictionaries are rebuilt on each call, so results from an earlier search never
            // leak into the next one.
            RouteLevelPointPenalties = new Dictionary<LevelPoint, PointPenaltyValue>();
            HasBeenVisited = new Dictionary<LevelPoint, bool>();

            //add in all teh level points, 

            foreach (var itm in levelPoints)
            {
                // Every point starts with a penalty of double.MaxValue and a count of
                // int.MaxValue, meaning it has not been reached yet. Add throws if the list holds
                // the same point twice.
                RouteLevelPointPenalties.Add(itm,
                    new PointPenaltyValue(penaltyFactor, double.MaxValue, int.MaxValue));

                // Every point starts unvisited, so one call resets a previous search on this
                // point.
                HasBeenVisited.Add(itm, false);
            }
        }

        //Gets the penalty for any of this point's linked points

        /// <summary>
        /// Gets the MinimumLinkPenalty 
        /// </summary>
        internal double MinimumLinkPenalty
        {
            get {
                var nearest = GetMinimumPenaltyPoint();
                if (nearest != null)
                {
                    // This returns the point's own Penalty(), not the cumulative value used to
                    // pick it.
                    return RouteLevelPointPenalties[nearest].Penalty;
                }
                // -1 signals that no point has been reached or routing has not started; real
                // penalties are compared against this.
                return -1;
            }

        }

        /// <summary>
        /// Filters the route LevelPointPenalties to those with an assigned value
        /// and orders them by penalty.
        /// </summary>
        /// <returns>Ordered Key-Value Pairs</returns>
        private IEnumerable<KeyValuePair<LevelPoint, PointPenaltyValue>>  GetOrderedPenalties()
        {
            // Only penalties with an assigned value are ranked, and they are ordered by cumulative
            // penalty, so the first entry is the cheapest point reached so far.
            return RouteLevelPointPenalties.Where(kvp =>
                kvp.Value.HasAssiggnedValue())
                .OrderBy(kvp => kvp.Value.CumulativePenalty());
        }

        internal  LevelPoint GetMinimumPenaltyPoint()
        {
            LevelPoint retVal = null;
            // Before InitializeRouting has run, the dictionary is null and the method returns null
            // instead of throwing.
            if (RouteLevelPointPenalties != null)
            {
                foreach (
                    var kvp in GetOrderedPenalties())
                {
                    // Only the first, cheapest entry is wanted; ties keep dictionary enumeration
                    // order, because OrderBy is stable.
                    retVal = kvp.Key;
                    break;
                }
            }

            

            return retVal;
        }

        internal LevelPoint GetMinimumPenaltyPoint(List<TargetElement> TargetElements, double penaltyFactor, bool strict)
        {
            LevelPoint retVal = null;

            if (RouteLevelPointPenalties != null)
            {
                foreach (
                    var target in
                    GetOrderedPenalties()
                        .Select(kvp => kvp.Key))
                {
                    // First throws InvalidOperationException if no target element holds this
                    // point, so every ranked point must belong to one of the given targets.
                    // Candidates are tried from cheapest up, and the first one the target accepts
                    // wins.
                    if (TargetElements.First(t => t.LevelPoints.Contains(target)).AcceptsPenalty(penaltyFactor, RouteLevelPointPenalties[target], strict))
                    {
                        retVal = target;
                        break;
                    }
                }
            }

            

            // Returns null when routing has not started or no target accepts any reached point.
            return retVal;
        }




        /// <summary>
        /// Returns true if this point is an internal core point or has a host spatial element.
        /// </summary>
        internal bool HasHostSpace
        {
            get
            {
                // Internal core points count as hosted even when no spatial element is set.
                return IsInternalCore || HostSpatialElement != null;
            }
        }

        #endregion
        private string ScheduleName;
        private string ElementName;

    }


    /// <summary>
    /// Is a point that has a known occupant density load
    /// </summary>
    internal partial class LoadedLevelPoint
    {

        /// <summary>
        /// Gets the occupant load of this analysis level.
        /// </summary>
        internal double Load { get; private set; }

        private LevelPoint _levelPoint;

        internal LevelPoint GetLevelPoint()
        {
            return _levelPoint;
        }

        private void SetLevelPoint(LevelPoint value)
        {
            _levelPoint = value;
        }

        /// <summary>
        /// A LevelPoint has a direct relation to Revit
        /// </summary>
        /// <param name="spotOnWall"></param>
        /// <param name="value"></param>
        internal LoadedLevelPoint(LevelPoint spotOnWall,double value)
        {
            // The load is fixed at construction and cannot be changed from outside.
            Load = value;
           SetLevelPoint(spotOnWall);
        }
    }

    #endregion


    //Loaded Analysis Spatial Element Point Link.


    #region PointLink


    /// <summary>
    /// This is a link between points in the occupant flow.
    /// </summary>
    internal partial class LoadedPointLink
    {
        private readonly PointLink _link;

        internal double Load { get; set; }

        internal PointLink GetLink()
        {
            return _link;
        }

        internal LoadedPointLink(PointLink link,double load)
        {
           _link = link;
           // Unlike the point load, this link load can be changed after construction.
           Load = load;
        }
    }


    #endregion

    #region OccupantPath

    //Our Actual Path between two points of interest in our revit.

    internal partial class OccupantPath
    {
        #region  Fields & Properties

        private readonly LevelPoint _startingPoint;
        private readonly LevelPoint _exitPoint;

        /// <summary>
        /// Gets the occupant load of this analysis level.
        /// </summary>
        internal double Load { get; }

        /// <summary>
        /// Gets path links.
        /// </summary>
        internal List<PointLink> PathLinks;

        #endregion

        #region  CONSTRUCTORS

        /// <summary>
        /// The path starts with no links; callers fill PathLinks from the start point toward the
        /// exit.
        /// </summary>
        internal OccupantPath(LevelPoint start, LevelPoint end, double load)
        {
            _startingPoint = start;
            _exitPoint = end;

            PathLinks = new List<PointLink>();
            Load = load;
        }

        #endregion

        #region METHODS

        internal LevelPoint StartingPoint()
        {
            return _startingPoint;
        }

        /// <summary>
        /// Gets the exit point of the path.
        /// </summary>
        internal LevelPoint ExitPoint()
        {
            return _exitPoint;
        }

        //Return the xyz path, shows the actual path in the model.

        /// <summary>
        /// Gets the revit.XYZ points of the path
        /// </summary>
        /// <returns></returns>
        internal List<XYZ> GetPath()
        {
            var tempStart = StartingPoint();
            // The start is added first, so a path with no links still yields one coordinate.
            var result = new List<XYZ> { tempStart.Coordinate() };
            foreach (var pointLink in PathLinks)
            {
                // Each link is walked from the point reached so far, so PathLinks must be stored
                // in order from the starting point, with each link touching the previous one's far
                // end.
                tempStart = pointLink.OtherPoint(tempStart);
                var linkPath = pointLink.GetPath(tempStart == pointLink.StartingPoint);
                linkPath.RemoveAt(0);
                result.AddRange(linkPath);
            }

            return result;
        }

        internal List<LevelPoint> GetPath(bool reverse)
        {
            var tempStart = StartingPoint();
            // The start is included, so n links give n + 1 points; for example, 3 links give 4
            // points.
            var result = new List<LevelPoint> { tempStart };
            foreach (var pointLink in PathLinks)
            {
                tempStart = pointLink.OtherPoint(tempStart);
                result.Add(tempStart);
            }

            // With reverse set, the list runs from the exit back to the start.
            if (reverse)
            {
                result.Reverse();
            }

            return result;
        }

        internal  double TotalLength()
        {
            // An empty path has a total length of 0.
            return PathLinks.Sum(pointLink => pointLink.PathLength);
        }

        #endregion
    }
    #endregion
}
