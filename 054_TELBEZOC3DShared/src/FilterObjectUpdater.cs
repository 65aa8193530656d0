/*
 * Finds the current drawing's objects that match a filter and splits the results into two handle
 * lists on a FilterSettings instance. UpdateFilterObjects picks a data-source provider from the
 * exact set of requested types, and the provider's matches become FilterSelectedObjects. It then
 * re-checks the handles already in ManuallySelectedObjects against the same types and the drawing.
 * Last, it drops any manual handle that the filter also found. Each step opens and commits its own
 * transaction on the current database.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.C3D.Shared
{
    public class FilterObjectUpdater
    {
        /// <summary>
        /// Runs the provider query first and stores the result in FilterSelectedObjects. Only then
        /// does it rebuild and trim the manual list. ClearManualSelectedObjects compares against
        /// FilterSelectedObjects, so swapping the last two assignments would trim against the
        /// previous filter result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <param name="includeXrefs">Whether objects of attached drawings count too (the add-ins pass it; the providers
        /// read the current drawing's own objects).</param>
        public void UpdateFilterObjects(FilterSettings filterSettings, List<Type> filterObjectTypes,
            bool findOnlySurveyPoints=false, bool findOnlyClosedLines = false, bool popUpMessageWhenOpenLineFound = false, bool includeXrefs = false)
        {
            var filteredHandles = new List<Handle>();
            // The provider is chosen only by which types are in the list, not by their order.
            // Combinations not handled in GetSelectedProvider yield null.
            var filterObjectProvider = GetSelectedProvider(filterObjectTypes,
                    findOnlySurveyPoints, findOnlyClosedLines, popUpMessageWhenOpenLineFound);

            using (var transaction = Common.GetCurrentDatabase().TransactionManager.StartTransaction())
            {
                // The provider gets the same database and transaction. Only the handles of its ids
                // are kept, so FilterSettings holds no ObjectIds tied to this database session.
                filteredHandles = filterObjectProvider.GetFilteredIds(Common.GetCurrentDatabase(), transaction, filterSettings).Select(i => i.Handle).ToList();
                transaction.Commit();
            }
            filterSettings.FilterSelectedObjects = filteredHandles;
            filterSettings.ManuallySelectedObjects = GetManualSelectObjects(filterSettings, filterObjectTypes, findOnlySurveyPoints);
            ClearManualSelectedObjects(filterSettings);
        }

        /// <summary>
        /// Chooses a provider by first switching on the list's Count and then testing membership
        /// with List.Contains, which matches exact Type equality. A derived type therefore does not
        /// count as its base type. Duplicate entries also raise Count: [Line, Line] goes to case 2,
        /// matches no pair and returns null. findOnlyClosedLines and popUpMessageWhenOpenLineFound
        /// reach only the three-type provider.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataSourceProvider GetSelectedProvider(List<Type> filterObjectTypes, bool findOnlySurveyPoints = false,
            bool findOnlyClosedLines = false, bool popUpMessageWhenOpenLineFound = false)
        {
            switch (filterObjectTypes.Count)
            {
                // With one type, at most one branch can match on the type alone. Branch order
                // matters only for CogoPoint, where findOnlySurveyPoints decides between two
                // providers.
                case 1:
                    if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.Alignment)))
                    {
                        return new AlignmentProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Arc)))
                    {
                        return new ArcProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.Assembly)))
                    {
                        return new AssemblyProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.BlockReference)))
                    {
                        return new BlockProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.CogoPoint)) && !findOnlySurveyPoints)
                    {
                        // Taken when findOnlySurveyPoints is false. With the flag true, the next
                        // branch returns SurveyPointProvider for the same type.
                        return new CogoPointProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.CogoPoint)) && findOnlySurveyPoints)
                    {
                        return new SurveyPointProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)))
                    {
                        return new FeatureLineProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Hatch)))
                    {
                        return new HatchProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Line)))
                    {
                        return new LineProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.Parcel)))
                    {
                        return new ParcelProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.ParcelSegment)))
                    {
                        return new ParcelSegmentProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline3d)))
                    {
                        return new Polyline3dProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline)))
                    {
                        return new PolylineProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.ProfileView)))
                    {
                        return new ProfileViewProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.SectionView)))
                    {
                        return new SectionViewProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Solid3d)))
                    {
                        return new Solid3dProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.SurveyFigure)))
                    {
                        return new SurveyFigureProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.TinSurface)))
                    {
                        return new TINSurfaceProvider();
                    }
                    else return null;
                // Both listed types must be present. For example [Arc, Line] returns
                // LineAndArcProvider. [Polyline2d] alone has no case-1 branch and returns null.
                case 2:
                    if (filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Line))
                            && filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Arc)))
                    {
                        return new LineAndArcProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.Pipe))
                            && filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.Structure)))
                    {
                        return new PipeNetworkProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline))
                            && filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline2d)))
                    {
                        return new PolylineAndPolyline2dProvider();
                    }
                    else if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.TinSurface))
                            && filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.GridSurface)))
                    {
                        return new SurfaceProvider();
                    }
                    else return null;
                case 3:
                    if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))
                            && filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.SurveyFigure))
                            && filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline)))
                    {
                        // Only this provider receives the closed-line and pop-up flags from the
                        // caller.
                        return new FeatureLineSurveyFigureAndPolylineProvider(findOnlyClosedLines, popUpMessageWhenOpenLineFound, "");
                    }
                    else return null;
                case 4:
                    if (filterObjectTypes.Contains(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))
                            && filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline))
                            && filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Line))
                            && filterObjectTypes.Contains(typeof(Autodesk.AutoCAD.DatabaseServices.Arc)))
                    {
                        return new FeatureLinePolylineLineAndArcProvider();
                    }
                    else return null;
                // An empty list, or five or more types, returns null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Re-validates the handles currently in filterSettings.ManuallySelectedObjects. It keeps
        /// those that still resolve, are not erased, and whose class is or derives from one of the
        /// requested types. It must read the list before the caller overwrites it with the returned
        /// value. The returned handles are grouped by the order of filterObjectTypes, because
        /// Distinct keeps each id's first occurrence.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<Handle> GetManualSelectObjects(FilterSettings filterSettings, List<Type> filterObjectTypes, bool findOnlySurveyPoints = false)
        {
            List<Handle> returnHandles = new List<Handle>();

            List<ObjectId> objectIdsFromHandles = new List<ObjectId>();

            using (Transaction trans = Common.GetCurrentDatabase().TransactionManager.StartTransaction())
            {
                Database database = Common.GetCurrentDatabase();
                foreach (Handle handle in filterSettings.ManuallySelectedObjects)
                {
                    try
                    {
                        // With createIfNotFound false, a handle that no longer resolves in this
                        // database throws. The catch drops it from the manual selection.
                        objectIdsFromHandles.Add(database.GetObjectId(false, handle, 0));
                    }
                    catch
                    {
                        ///ignore
                    }
                }

                List<ObjectId> objectIds = new List<ObjectId>();

                // One id can match more than one requested type (for example a survey figure,
                // which derives from FeatureLine) and is then added once per match; the loop below
                // takes each id once.
                foreach (var rxObjectType in filterObjectTypes)
                {
                    // IsDerivedFrom also holds for the class itself, so an object of exactly the
                    // requested type is kept as well.
                    var rxClass = RXObject.GetClass(rxObjectType);
                    objectIds.AddRange(objectIdsFromHandles.Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList());
                }

                foreach (var id in objectIds.Distinct())
                {
                    // Erased objects, including those erased through an owner, and invalid ids are
                    // dropped. This keeps stale handles from surviving in the manual list.
                    if(id.IsErased || id.IsEffectivelyErased || !id.IsValid) { continue; }

                    using (Entity ent = trans.GetObject(id, OpenMode.ForRead) as Entity)
                    {
                        // The handle is read back from the opened entity and not reused from the
                        // input list.
                        returnHandles.Add(ent.Handle);
                    }
                }

                trans.Commit();
            }

            return returnHandles;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearManualSelectedObjects(FilterSettings filterSettings)
        {
            // Removes every manual handle that also appears in FilterSelectedObjects, so a handle
            // ends up in at most one of the two lists. If the filter found nothing, the manual
            // list is kept unchanged.
            filterSettings.ManuallySelectedObjects = filterSettings.ManuallySelectedObjects.Where(x => !filterSettings.FilterSelectedObjects.Any(y => y == x)).ToList();
        }
    }
}
