// Members taken from 116's EarthworkProcessor.SetSurfaces.cs (a piece of another version of this class, which stays out as a
// whole: its other members repeat this version's or call members of that version): the pieces of this version call
// them, under these names or the other names EarthworkProcessor.Written.cs gives them. Only the exception report is
// this version's.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.Classes.XData;

using Region = TELBEZO.CIM.EarthworkProcessor.Models.Region;
using Surface = Autodesk.Civil.DatabaseServices.Surface;

namespace TELBEZO.CIM.EarthworkProcessor {
    internal partial class EarthworkProcessor {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<TinSurfaceVertex> GetVerticesInRegion(TinSurface surface, Region region) {
            var tinSurfaceVertexCollection = new List<TinSurfaceVertex>();

            try {
                MPolygonLoop mpolyLoop = new MPolygonLoop();
                // The last stored point is not read; the loop is closed below by repeating its
                // first vertex.
                for (int i = 0; i < region.Point3DCollection.Count - 1; i++) {
                    double bulge = region.GetBulgeAt(i);
                    // A NaN bulge drops that vertex from the boundary.
                    if (!double.IsNaN(bulge)) {
                        mpolyLoop.Add(new BulgeVertex(new Point2d(region.Point3DCollection[i].X, region.Point3DCollection[i].Y), bulge));
                    }
                }
                // If no vertex was added, indexing [0] throws and the catch returns an empty list.
                mpolyLoop.Add(mpolyLoop[0]);
                MPolygon p_regionPoly = new MPolygon();
                p_regionPoly.AppendMPolygonLoop(mpolyLoop, false, 0d);
                double eqPtTol = Tolerance.Global.EqualPoint;
                TinSurfaceVertexCollection tinSurfaceVertices = surface.Vertices;

                using (p_regionPoly) {
                    foreach (TinSurfaceVertex tinSurfaceVertex in tinSurfaceVertices) {
                        //check if vertex belongs within in polygon
                        if (p_regionPoly.IsPointInsideMPolygon(tinSurfaceVertex.Location, eqPtTol).Count == 1) {
                            tinSurfaceVertexCollection.Add(tinSurfaceVertex);
                        }
                    }
                    p_regionPoly.Dispose();
                }
            } catch (System.Exception e) {
                Commands.GetAddIn().ExceptionHandler.Show(e, "Unable to get Tin Surface Vertices in closed area.", null);
            }
            return tinSurfaceVertexCollection;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SurfacePropertiesBase CreateVolumeSurfaceProperties(TinVolumeSurface surface, string id, string surfaceType) {
            try {
                GeneralSurfaceProperties surfaceProperties = surface.GetGeneralProperties();
                return new SurfacePropertiesBase {
                    Id = id,
                    SurfaceType = surfaceType,
                    Handle = surface.Handle.Value.ToString(),
                    NumberOfPoints = surfaceProperties.NumberOfPoints,
                    MeanElevation = surfaceProperties.MeanElevation
                };
            } catch {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TINSurfaceProperties CreateTinSurfaceProperties(TinSurface surface, string id, string surfaceType) {
            try {
                GeneralSurfaceProperties surfaceProperties = surface.GetGeneralProperties();
                TerrainSurfaceProperties terrainProperties = surface.GetTerrainProperties();

                return new TINSurfaceProperties {
                    Id = id,
                    SurfaceType = surfaceType,
                    Handle = surface.Handle.Value.ToString(),
                    NumberOfPoints = surfaceProperties.NumberOfPoints,
                    MeanElevation = surfaceProperties.MeanElevation,
                    MeanGradeOrSlope = terrainProperties.MeanGradeOrSlope,
                    SurfaceArea2D = terrainProperties.SurfaceArea2D,
                    SurfaceArea3D = terrainProperties.SurfaceArea3D
                };
            } catch {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dictionary<string, ObjectId> GetEarthworkSetSurfaces(string earthworkSetId) {
            var surfaces = new Dictionary<string, ObjectId>();

            using (Transaction transaction = GetActiveDocument().Database.TransactionManager.StartTransaction()) {
                foreach (ObjectId surfaceId in GetCivilDocument().GetSurfaceIds()) {
                    // Erased or invalid ids are skipped before opening so GetObject is not asked
                    // for a dead object.
                    if (!surfaceId.IsEffectivelyErased && !surfaceId.IsErased && surfaceId.IsValid) {
                        using (Surface surface = surfaceId.GetObject(OpenMode.ForRead, false) as Surface) {
                            if (surface.IsVolumeSurface) {
                                // Volume surfaces carry SurfacePropertiesBase XData and TIN
                                // surfaces carry TINSurfaceProperties, matching the two Create
                                // methods.
                                var surfaceProperties = ReadXData(transaction, surfaceId, typeof(SurfacePropertiesBase)) as SurfacePropertiesBase;
                                if (surfaceProperties == null) continue;
                                var trackSurface = new XDataBase {
                                    Id = surfaceProperties.Id,
                                    Handle = surfaceProperties.Handle
                                };

                                var earthworkSet = new XDataBase {
                                    Id = earthworkSetId,
                                    Handle = surface.Handle.Value.ToString()
                                };
                                // The stored Id/Handle pair is compared with the set id paired
                                // with this surface's own current handle.
                                if (trackSurface.Equals(earthworkSet)) {
                                    // Add throws on a second surface with the same SurfaceType in
                                    // one set.
                                    surfaces.Add(surfaceProperties.SurfaceType, surfaceId);
                                }
                            } else {
                                var surfaceProperties = ReadXData(transaction, surfaceId, typeof(TINSurfaceProperties)) as TINSurfaceProperties;
                                if (surfaceProperties == null) continue;
                                var trackSurface = new XDataBase {
                                    Id = surfaceProperties.Id,
                                    Handle = surfaceProperties.Handle
                                };

                                var earthworkSet = new XDataBase {
                                    Id = earthworkSetId,
                                    Handle = surface.Handle.Value.ToString()
                                };

                                if (trackSurface.Equals(earthworkSet)) {
                                    surfaces.Add(surfaceProperties.SurfaceType, surfaceId);
                                }
                            }
                        }
                    }
                }
                // Committing a read-only transaction avoids the cost of aborting it.
                transaction.Commit();
            }

            return surfaces;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EraseObject(Transaction transaction, ObjectId surfaceId) {
            // Already erased or null ids are ignored, so deleting a set twice does not fail here.
            if (surfaceId == ObjectId.Null || surfaceId.IsEffectivelyErased || surfaceId.IsErased || !surfaceId.IsValid) return;
            DBObject obj = transaction.GetObject(surfaceId, OpenMode.ForWrite);
            obj.Erase();
            obj.Dispose();
        }
    }
}
