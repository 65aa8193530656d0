/*
 * Holds a layout's name and the two station range display strings that pick its viewshape
 * polylines, and resolves those strings back to polylines. GetViewshapePolylines builds the
 * ordered list for a two-view sheet, while GetViewshapePolylinesGrid returns only the primary
 * polyline for a grid layout.
 */
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class AutoCADLayoutBase
    {
        internal string Name;
        internal string PrimaryStationRangeDisplay;
        internal string SecondStationRangeDisplay;

        internal AutoCADLayoutBase(string name, string rangeDisplay, string secondRangeDisplay)
        {
            Name = name;
            PrimaryStationRangeDisplay = rangeDisplay;
            SecondStationRangeDisplay = secondRangeDisplay;
        }

        /// <summary>
        /// Returns an empty list when no polyline's RangeDisplayString equals
        /// PrimaryStationRangeDisplay. Otherwise the primary polyline comes first and at most one
        /// second entry follows, chosen by the settings. Matching is exact and case-sensitive, and
        /// the first hit in list order wins.
        /// </summary>
        internal List<SheetGeneratorPolyline> GetViewshapePolylines(List<SheetGeneratorPolyline> layoutCreatableViewshapePolylines, List<SheetGeneratorPolyline> profileViewshapePolylines, LayoutsSettings settings)
        {
            List<SheetGeneratorPolyline> polylines = new List<SheetGeneratorPolyline>();
            SheetGeneratorPolyline primaryViewshapePolyline = layoutCreatableViewshapePolylines.FirstOrDefault(p => p.RangeDisplayString.Equals(PrimaryStationRangeDisplay));
            if (primaryViewshapePolyline != null)
            {
                polylines.Add(primaryViewshapePolyline);
                // Plan-and-plan and profile-and-profile sheets take the second view from the same
                // candidate list by its own display string. Plan-and-profile sheets look up the
                // matching profile viewshape instead. If none of the three flags is set, only the
                // primary polyline is returned.
                if (settings.PlanAndPlan || settings.ProfileAndProfile)
                {
                    polylines.Add(layoutCreatableViewshapePolylines.FirstOrDefault(p => p.RangeDisplayString.Equals(SecondStationRangeDisplay)));
                }
                else if (settings.PlanAndProfile)
                {
                    SheetGeneratorPolyline polylineForProfile;
                    SheetGenerator.GetCorrespondingViewshapeAlignmentRange(polylines.First(), profileViewshapePolylines, RangeMatching.TargetCenterInFoundRange, out polylineForProfile);
                    polylines.Add(polylineForProfile);
                }
            }

            return polylines;
        }

        internal List<SheetGeneratorSitePolyline> GetViewshapePolylinesGrid(List<SheetGeneratorSitePolyline> layoutCreatableViewshapePolylines)
        {
            List<SheetGeneratorSitePolyline> polylines = new List<SheetGeneratorSitePolyline>();

            SheetGeneratorSitePolyline primaryViewshapePolyline = layoutCreatableViewshapePolylines.FirstOrDefault(p => p.RangeDisplayString.Equals(PrimaryStationRangeDisplay));
            if (primaryViewshapePolyline != null)
            {
                polylines.Add(primaryViewshapePolyline);
            }

            return polylines;
        }
    }
}
