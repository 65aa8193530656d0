/*
 * Gathers solid geometry from Revit elements and picks out the planar faces that a given embedded
 * element helped generate. Curtain walls are handled by gathering solids from their grid's panels
 * and mullions. Other elements have their geometry walked, keeping solids with volume and
 * expanding geometry instances. Every method yields lazily, so geometry is read only as callers
 * consume results.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal static partial class OFA
    {
        /// <summary>
        /// A face is kept only if it is planar and the host's GetGeneratingElementIds for it
        /// includes embeddedElementId.
        /// </summary>
        internal static IEnumerable<PlanarFace> GetRelevantFaces(this Element hostElement, Options geometryOptions, ElementId embeddedElementId) => GetFaces(hostElement, geometryOptions).Where(face => face is PlanarFace).Where(face => hostElement.GetGeneratingElementIds(face).Any(x => x == embeddedElementId)).Select(face => face as PlanarFace);

        /// <summary>
        /// Flattens each solid's Faces collection into one sequence, in solid order.
        /// </summary>
        internal static IEnumerable<Face> EnumerateFaces(this IEnumerable<Solid> solids) => solids.SelectMany(solid => solid.Faces.Cast<Face>());

        internal static IEnumerable<Solid> GetSolids(this Element element, Options geometryOptions)
        {
            if (element is Wall wall && wall.CurtainGrid != null)
            {
                // Union drops ids that appear as both panel and mullion, and each element found is
                // passed back through GetSolids.
                IEnumerable<Solid> solids = wall.CurtainGrid.GetPanelIds().Union(wall.CurtainGrid.GetMullionIds()).SelectMany(i => element.Document.GetElement(i).GetSolids(geometryOptions));
                foreach (Solid solid in solids)
                {
                    yield return solid;
                }
            }
            else
            {
                GeometryElement gelement = element.get_Geometry(geometryOptions);
                if (gelement != null)
                {
                    foreach (GeometryObject gobject in gelement)
                    {
                        // Solids with zero volume are skipped, so only ones enclosing material are
                        // returned.
                        if (gobject is Solid solid && solid.Volume > 0)
                        {
                            yield return solid;
                        }
                        else if (gobject is GeometryInstance gInstance)
                        {
                            // GetInstanceGeometry places the symbol geometry with the instance's
                            // transform applied, so these solids sit in model coordinates.
                            IEnumerable<Solid> solids = gInstance.GetSymbolSolids();
                            foreach (Solid solid2 in solids)
                            {
                                yield return solid2;
                            }
                        }
                    }
                }
            }
        }

        internal static IEnumerable<Solid> GetSymbolSolids(this GeometryInstance geometryInstance)
        {
            foreach (GeometryObject instanceGeometry in geometryInstance.GetInstanceGeometry())
            {
                // Only solids directly inside the instance geometry are taken, and nested
                // instances there are not expanded.
                if (instanceGeometry is Solid solid && solid.Volume > 0)
                {
                    yield return solid;
                }
            }
        }
    }
}
