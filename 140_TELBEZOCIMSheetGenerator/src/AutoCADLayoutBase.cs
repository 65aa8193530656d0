/*
 * Chooses the pair of view polylines for a layout and maps alignment stations to a coordinate.
 * MapViewPolylines first finds the profile polyline by view name. It then adds a second polyline:
 * either the one named after the plan view, or, in plan-and-profile mode, a plan polyline found
 * through SheetGenerator.FindPolylineAtOffset.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;


namespace TELBEZO.CIM.SheetGenerator
{
    class AutoCADLayoutBase
    {
        internal string _name;
        internal string _planViewName;
        internal string _profileViewName;

        internal AutoCADLayoutBase(string name, string planViewName, string profileViewName)
        {
            _name = name;
            _planViewName = planViewName;
            _profileViewName = profileViewName;
        }

        internal List<SheetGeneratorPolyline> MapViewPolylines(List<SheetGeneratorPolyline> profileViewPolylines,
            List<SheetGeneratorPolyline> planViewPolylines, LayoutsSettings settings)
        {
            var target = new List<SheetGeneratorPolyline>();
            var profilePolyline = profileViewPolylines.FirstOrDefault(p => p.ViewName().Equals(_profileViewName));
            // When no profile polyline matches, an empty list is returned and the settings are
            // never consulted.
            if (null != profilePolyline)
            {
                target.Add(profilePolyline);
                if (settings.PlanAndPlan || settings.ProfileAndProfile)
                    target.Add(profileViewPolylines.FirstOrDefault(p => p.ViewName().Equals(_planViewName)));
                else if (settings.PlanAndProfile)
                {
                    SheetGeneratorPolyline otherPolyline;
                    // target.First() is the profile polyline just added. The out value is added
                    // whether or not a plan polyline was found.
                    SheetGenerator.FindPolylineAtOffset(target.First(), planViewPolylines, RangeMatching.TargetCenterInFoundRange, out otherPolyline);
                    target.Add(otherPolyline);
                }
            }

            return target;
        }
    }

    class C3DAlignmentSegment
    {
        internal ClosedRange Stations;
        internal ClosedRange StartCoordinate;
        internal ClosedRange EndCoordinate;
        internal C3DAlignmentSegment(double stationStart, double stationEnd, double startX, double startY, double endX, double endY)
        {
            Stations = new ClosedRange(stationStart, stationEnd);
            StartCoordinate = new ClosedRange(startX, startY);
            EndCoordinate = new ClosedRange(endX, endY);
        }
        /// <summary>
        /// Maps a station from the Stations range onto the EndCoordinate range through
        /// ClosedRange.MapToValue; StationFromX maps in the reverse direction.
        /// </summary>
        internal double XFromStation(double station)
        {
            return Stations.MapToValue(station, EndCoordinate);
        }

        internal double StationFromX(double x)
        {
            return EndCoordinate.MapToValue(x, Stations);
        }
    }
}
