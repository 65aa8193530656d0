using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using TELBEZO.Revit.Shared.Extensions;
using TELBEZO.RET.ScheduleXL;

namespace TELBEZO.RET.ScheduleXL
{
    internal partial class RevitFilledRegion
    {
        private static List<FilledRegionType> m_filledRegionTypes = null;
        private static FilledRegionType m_defaultFilledRegionType = null;
        private static string m_filledRegionTypeBaseName = "ScheduleXL FilledRegionType";

        /// <summary>
        /// Create a filled region with a filled region type per unique color.
        /// </summary>
        /// <param name="view">Revit ViewDrafting to intert the filled region.</param>
        /// <param name="schema">Extensible storage schema, so we can add data to the filled region for tagging later.</param>
        /// <param name="startCorner">Start corner of the filled region.</param>
        /// <param name="width">Width of the filled region.</param>
        /// <param name="height">Height of the filled region.</param>
        /// <param name="boxColor">Fill color of the filled region.</param>
        /// <returns>Filled region object.</returns>
        internal static FilledRegion DrawFilledRegion(
            ViewDrafting view,
            Schema schema,
            XYZ startCorner,
            double width,
            double height,
            Color boxColor)
        {
            // Set up rectangle.
            List<CurveLoop> border_loop = new List<CurveLoop>();
            // Corners run clockwise from the top-left start corner, so height extends downward in
            // -Y; the fifth point repeats the first so the loop closes.
            XYZ[] corners = new XYZ[] {
                        startCorner,
                        startCorner.Add(new XYZ(width, 0, 0)),
                        startCorner.Add(new XYZ(width, -height, 0)),
                        startCorner.Add(new XYZ(0, -height, 0)),
                        startCorner
            };
            CurveLoop cl = new CurveLoop();

            // Four edges join corners i and i+1, ending back at startCorner to form a closed
            // CurveLoop as FilledRegion.Create requires.
            for (int i = 0; i < 4; i++)
                cl.Append(Line.CreateBound(corners[i], corners[i + 1]));

            border_loop.Add(cl);
            FilledRegionType fr_type = null;
            // A null colour is drawn as white, so blank cells still get a region and share one
            // white type.
            if (boxColor == null)
                boxColor = new Color(255, 255, 255);
            ElementId patternId = GetSolidFillPattern(view.Document).Id;

            // Types are reused by exact RGB and solid pattern, so each colour gets one type, e.g.
            // (200,0,0) matches only that colour; this requires InitializeFilledRegionTypeStatics
            // to have run first.
            fr_type = m_filledRegionTypes.FirstOrDefault(frt =>
                frt.ForegroundPatternColor.Red == boxColor.Red &&
                frt.ForegroundPatternColor.Green == boxColor.Green &&
                frt.ForegroundPatternColor.Blue == boxColor.Blue &&
                frt.ForegroundPatternId == patternId);

            // Create a filled region type, if needed.
            if (fr_type == null)
            {
                // The name embeds the RGB values, e.g. "ScheduleXL FilledRegionType(200,0,0)", and
                // GetUniqueName steers clear of names already cached.
                fr_type = m_defaultFilledRegionType.Duplicate(
                    Common.GetUniqueName(m_filledRegionTypes.Select(x => x.Name).ToList(),
                    string.Format("{0}({1},{2},{3})", m_filledRegionTypeBaseName, boxColor.Red, boxColor.Green, boxColor.Blue)
                    )) as FilledRegionType;

                // Tagging the new type with the view id ties it to this drafting view's stored
                // data.
                ScheduleXLElementData.PopulateElement(schema, fr_type, view.Id);
                fr_type.ForegroundPatternColor = boxColor;
                fr_type.ForegroundPatternId = patternId;

                // Caching the new type lets later cells of the same colour reuse it instead of
                // duplicating again.
                m_filledRegionTypes.Add(fr_type);
            }

            // Draw the filled region.
            FilledRegion r = FilledRegion.Create(view.Document, fr_type.Id, view.Id, border_loop);
            // The region gets the same schema data as its type so it can be found for tagging
            // later.
            ScheduleXLElementData.PopulateElement(schema, r, view.Id);
            return r;
        }

        /// <summary>
        /// Returns the first solid fill pattern in the document, or null when none exists.
        /// </summary>
        private static FillPatternElement GetSolidFillPattern(Document document)
        {
            FillPatternElement fpe =
                new FilteredElementCollector(document)
                    .OfClass(typeof(FillPatternElement))
                    .Cast<FillPatternElement>()
                    .FirstOrDefault(x => x.GetFillPattern().IsSolidFill);

            if (fpe != null)
                return fpe;

            return null;
        }

        /// <summary>
        /// Looks up a graphics style by its exact name and returns InvalidElementId when no such
        /// style exists.
        /// </summary>
        internal static ElementId GetMissingGraphicsStyleElementId(Document document)
        {
            return document.GetElementsByAnyOfClasses(typeof(GraphicsStyle))
                           .FirstOrDefault(e => e.Name == "<Graph Theory New Line Style>")?.Id ??
                   ElementId.InvalidElementId;
        }

        /// <summary>
        /// Initialize static filled region type collections.
        /// </summary>
        /// <param name="document">Revit Document object.</param>
        internal static void InitializeFilledRegionTypeStatics(Document document)
        {
            List<FilledRegionType> filled_region_types =
                new FilteredElementCollector(document)
                    .OfClass(typeof(FilledRegionType))
                    .Cast<FilledRegionType>()
                    .ToList();
            // First() throws if the document has no filled region types, because one is needed as
            // the duplication source.
            m_defaultFilledRegionType = filled_region_types.First();
            // Only types whose names start with the base name, ignoring case, are cached, so types
            // created in earlier runs are reused.
            m_filledRegionTypes = filled_region_types.Where(frt => frt.Name.StartsWith(m_filledRegionTypeBaseName, StringComparison.InvariantCultureIgnoreCase)).ToList();
        }
    }
}
