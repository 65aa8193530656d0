/*
 * Finds stair elements that fully exist in a given phase and wraps each one as a SimpleStairs with
 * an elevation offset. Multistory stairs are split into one entry per connected level that has its
 * own Stairs instance. Also declares a partial path-data class that holds an element id.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;


namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal static partial class OFA
    {
        /// <summary>
        /// Gets all simple stairs/ manually added stairs.
        /// </summary>
        internal static IEnumerable<SimpleStairs> GetAllSimpleStairsPerPhase(RevitPhase phase, Document document, bool includeNonStairs = false)
        {
            // Get all RevitElements that are Stairs or MultistoryStairs
            LogicalOrFilter filter = new LogicalOrFilter(
                new ElementCategoryFilter(BuiltInCategory.OST_Stairs),
                new ElementCategoryFilter(BuiltInCategory.OST_MultistoryStairs));

            // Nothing is collected until the caller enumerates, because the method is an iterator
            // and the phase filter is applied lazily per element.
            IEnumerable<Element> stairs = new FilteredElementCollector(document)
                .WhereElementIsNotElementType()
                .WherePasses(filter)
                .Where(e => phase.CompletelyExistsInPhase(e));

            foreach (Element e in stairs)
            {

                // Return Normal Stairs
                if (e is Stairs stairs1)
                {
                    // Plain stairs use an offset of 0.
                    yield return new SimpleStairs(stairs1, 0);
                    continue;
                }

                // Return MultistoryStairs as Normal Stairs (one Stairs/level)
                if (e is MultistoryStairs multistoryStairs)
                {
                    foreach (ElementId ei in multistoryStairs.GetAllConnectedLevels())
                    {
                        Stairs thisFloorStairs = multistoryStairs.GetStairsOnLevel(ei);
                        // Levels with no stairs instance are skipped, so there can be fewer
                        // entries than connected levels.
                        if (thisFloorStairs == null)
                        {
                            continue;
                        }

                        // Offset is the level's project elevation minus the stairs' base
                        // elevation. For example, a level at 6.0 and a base at 3.0 give 3.0.
                        yield return new SimpleStairs(thisFloorStairs, ((Level)document.GetElement(ei)).ProjectElevation - thisFloorStairs.BaseElevation);
                    }

                    continue;
                }

                // Return other elements
                if (includeNonStairs)
                {
                    // Other elements in these categories are yielded with offset 0, and only when
                    // includeNonStairs is true.
                    yield return new SimpleStairs(e, 0);
                }
            }
        }

    }

    /// <summary>
    /// Houses a reference to an element id.
    /// </summary>
    internal partial class OFAPathData
    {
        internal ElementId Id;
    }
}
