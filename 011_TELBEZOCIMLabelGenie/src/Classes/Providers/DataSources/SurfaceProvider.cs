/*
 * Supplies Civil 3D surfaces as the required source objects that labels are placed against, and
 * declares the fields, filters and pickable classes that the base provider works with.
 * GetLocations creates one placeholder location for each surface found. UpdateLocations runs
 * inside the database's top transaction and drops locations whose marker points at a surface that
 * is no longer found. It then ties each unassigned location or segment to a surface that contains
 * it in plan view. Finally it queues the markers of locations left without a surface for erasure
 * and removes those locations. The two-argument GetObjectIds override lists every model space
 * entity whose class derives from Surface.
 */
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.HelperInterfaces;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources
{

    using AutoCAD = Autodesk.AutoCAD;
    using Acad = global::Autodesk.AutoCAD.DatabaseServices;
    using CivDB = global::Autodesk.Civil.DatabaseServices;

    using Autodesk.AutoCAD.Geometry;
    using Autodesk.AutoCAD.Runtime;
    using Service = Autodesk.Civil.DatabaseServices;
    using CivApp = Autodesk.Civil.ApplicationServices;

    #region SurfaceProvider

    internal sealed class SurfaceProvider : RequiredSourceProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SurfaceProvider()
            : base()
        {
            // Registers the surface values that labels may override. Only TotalVolumeFill passes
            // an explicit format (Volume), and the two surface flags use their own customization
            // definitions instead of Default.
            OverridableFields.AddRange(new List<AcadFieldDefinition>
            {

                OverridePartDefinition.Create(this, AcadFieldPropertyType.IsAreaOutdated,
                                              AcadFieldPropertyTypeLabel.IsAreaOutdated,
                                              AcadFieldCustomizationDefinition.Default),
                OverridePartDefinition.Create(this, AcadFieldPropertyType.Area2d,
                                              AcadFieldCustomizationDefinition.Default),
                OverridePartDefinition.Create(this, AcadFieldPropertyType.Area3d,
                                              AcadFieldCustomizationDefinition.Default),
                OverridePartDefinition.Create(this, AcadFieldPropertyType.IsFlatSurfaceArea,
                                              AcadFieldCustomizationDefinition.Default),
                OverridePartDefinition.Create(this, AcadFieldPropertyType.SurfaceFlag1,
                                              AcadFieldPropertyTypeLabel.SurfaceFlag1,
                                              AcadFieldCustomizationDefinition.SurfaceFlag1),
                OverridePartDefinition.Create(this, AcadFieldPropertyType.SurfaceFlag2,
                                              AcadFieldCustomizationDefinition.SurfaceFlag2),
                OverridePartDefinition.Create(this, AcadFieldPropertyType.BuildTime,
                                              AcadFieldCustomizationDefinition.Default),
                OverridePartDefinition.Create(this, AcadFieldPropertyType.TotalVolumeCut,
                                              AcadFieldPropertyTypeLabel.TotalVolumeCut,
                                              AcadFieldCustomizationDefinition.Default),
                OverridePartDefinition.Create(this, AcadFieldPropertyType.TotalVolumeFill,
                                              AcadFieldPropertyTypeLabel.TotalVolumeFill,
                                              AcadFieldCustomizationDefinition.Default,
                                              AcadFieldPropertyFormat.Volume),
                OverridePartDefinition.Create(this, AcadFieldPropertyType.TotalVolumeNet,
                                              AcadFieldPropertyTypeLabel.TotalVolumeNet,
                                              AcadFieldCustomizationDefinition.Default),
            }
                );
        }

        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "Surfaces"; }
        }

        /// <summary>
        /// Reports no anchor points. UpdateLocations still branches on processInfo.AnchorPoint,
        /// which is read from the processing info and not from this property.
        /// </summary>
        public override AnchorPoint AnchorPoints
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return AnchorPoint.None; }
        } // AnchorPoints


        /// <summary>
        /// These flags match the values that GetFilterCriteria fills in: layer and layer
        /// description from the layer record, and name, description and style from the surface.
        /// </summary>
        public override FilterFields FilterFields
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FilterFields.Layer | FilterFields.LayerDesc | FilterFields.ObjectName | FilterFields.ObjectDesc | FilterFields.ObjectStyle; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void UpdateLocations(Acad.Database database, ProcessingInfo processInfo,
                                             LocationsInfo locations)
        {

            // Relies on a transaction that the caller has already started; every surface and curve
            // below is opened through it.
            Acad.Transaction trans = database.TransactionManager.TopTransaction;

            // Only surfaces that pass the label settings' required filter count as valid targets
            // here.
            var surfaceIds = GetObjectIds(database, trans, processInfo.LabelSettings.RequiredFilter);

            // make sure we don't update locations which no longer have valid object ids
            locations.Locations.RemoveAll(l => !l.Marker.IsNull && XData.TryReadXData(l.Marker, trans, out LabelMarker marker) &&
                                               !surfaceIds.Select(pid => pid.Handle.Value).Contains(marker.RequiredHandle));

            // An entry is removed only when its marker is non-null, its XData reads successfully
            // and the stored handle matches no current surface. Entries with a null marker or
            // unreadable XData survive into the assignment pass.
            locations.Segments.RemoveAll(l => !l.Marker.IsNull && XData.TryReadXData(l.Marker, trans, out LabelMarker marker) &&
                                                !surfaceIds.Select(pid => pid.Handle.Value).Contains(marker.RequiredHandle));

            //--------------------------------------------------------------------------------------
            // .: first: assign the unassigned locations and segments to the surface containing them
            //--------------------------------------------------------------------------------------
            foreach (ObjectId matchId in surfaceIds)
            {
                // Each surface is opened once and disposed after all pending locations have been
                // tested against it.
                using (var nextSurface = trans.GarbageFreeGetObject<CivDB.Surface>(matchId))
                {
                    // The null-RequiredId filter is applied afresh for every surface, so the
                    // pending set is recomputed on each outer iteration.
                    foreach (var location in locations.AllLocations.Where(l => l.RequiredId.IsNull))
                    {
                        Point3d startPt = location.ToPoint3d();

                        // In Segments mode a linear location is judged by the ends of its curve
                        // rather than by a single point.
                        if (processInfo.AnchorPoint == AnchorPoint.Segments)
                        {
                            if (location is LinearLocation segment)
                            {
                                using (var curve = trans.GarbageFreeGetObject<Curve>(segment.Id))
                                {
                                    Point3d borderStartPt = new Point3d();
                                    Point3d borderEndPt = new Point3d();
                                    curve.GetStartEndPoint(segment.StartPoint, out borderStartPt, out borderEndPt);

                                    // Containment is tested on 2D points, so elevation is ignored
                                    // and only the plan position matters.
                                    var includesStartPt = nextSurface.Contains(borderStartPt.To2d());
                                    var includesEndPt = nextSurface.Contains(borderEndPt.To2d());

                                    // A segment is assigned only when both ends lie inside this
                                    // surface; a segment that crosses the surface boundary stays
                                    // unassigned for this surface.
                                    if (includesStartPt && includesEndPt)
                                    {
                                        segment.SetXData(nextSurface.Id);
                                    }
                                    // Skips the single-point test whether or not the segment was
                                    // assigned, so a segment never falls back to its start point.
                                    continue;
                                }
                            }

                        }
                        // Non-linear locations, and every location outside Segments mode, are
                        // tested by their own point alone.
                        var containsPoint = nextSurface.Contains(startPt.To2d());

                        if(!containsPoint)
                        {
                            continue;
                        }


                        // Stores this surface's id on the location, which takes it out of the
                        // pending set that later surfaces test.
                        location.SetXData(nextSurface.Id);
                    }
                }
            }

            // collect the markers of locations that no longer lie on a surface
            locations.MarkersToErase.AddRange(locations.AllLocations.Where(l => l.RequiredId.IsNull && !l.Marker.IsNull)
                                                                     .Select(l => l.Marker));
            // remove the locations that no longer lie on a surface
            locations.Locations.RemoveAll(location => location.RequiredId.IsNull);
            // The markers of these locations were already queued above, so their labels are erased
            // rather than left orphaned.
            locations.Segments.RemoveAll(location => location.RequiredId.IsNull);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override FilterCriteria GetFilterCriteria(Acad.Database database, Acad.Transaction trans, ObjectId id)
        {
            // Both the surface and its layer record are opened and disposed here. The layer feeds
            // the layer criteria, and the surface supplies name, description and style.
            using (Service.Surface surface =
                    trans.GarbageFreeGetObject<Service.Surface>(id))
            using (LayerTableRecord layer =
                trans.GarbageFreeGetObject<LayerTableRecord>(surface.LayerId))
            {
                return new FilterCriteria(layer)
                {
                    ObjectName = surface.Name,
                    ObjectDesc = surface.Description,
                    ObjectStyle = surface.StyleName
                };
            }
        } // GetFilterCriteria

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override LocationsInfo GetLocations(Acad.Database database, ProcessingInfo processInfo, FilterSettings filter)
        {
            using (CivApp.CivilDocument civilDocument = CivApp.CivilDocument.GetCivilDocument(database))
            {

                // The top transaction must already be open; the surface ids come from the filter
                // passed in, not from the label settings.
                Acad.Transaction trans = database.TransactionManager.TopTransaction;

                var surfaceIds = GetObjectIds(database, trans, filter);


                Point3d dummyPoint = Point3d.Origin;
                // dummyPoint is advanced before each use as the sequence is enumerated. The first
                // surface gets (1,1,1), the second (2,2,2), and so on, so each placeholder lies at
                // a distinct point with rotation 0 and an Origin anchor.
                var locations = new LocationsInfo(surfaceIds.Select(id => new Location(id, dummyPoint = dummyPoint + new Vector3d(1, 1, 1), 0, AnchorPoint.Origin)));

                return locations;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ObjectId GetSelection()
        {
            // Interactive picking accepts only TIN and grid surfaces, while GetObjectIds accepts
            // any class derived from Surface.
            Type[] acceptableRXClasses = new[]
            {
                typeof(Autodesk.Civil.DatabaseServices.TinSurface),
                typeof(Autodesk.Civil.DatabaseServices.GridSurface)
            };

            return GetSelection(acceptableRXClasses);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetObjectLayerName(Database database, Transaction trans, ObjectId markerId)
        {
            // Opens the given id as a surface and returns the surface's Name.
            using (Service.Surface surface =
                    trans.GarbageFreeGetObject<Service.Surface>(markerId))
                return surface.Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IEnumerable<ObjectId> GetObjectIds(Database database, Transaction trans)
        {
            using (ModelSpaceBundle msb = trans.GetModelSpaceBundle(database))
            {
                // Uses the base Surface RX class, so TIN, grid and any other derived surface type
                // match.
                var rxClass = Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Surface));

                // Checks ObjectClass so that entities need not be opened. ToList forces the query
                // to run while the model space bundle is still open; a lazy query returned from
                // the using block would be enumerated only after disposal.
                return msb.ModelSpace.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(rxClass)).ToList();
            }
        }
    }

    #endregion SurfaceProvider
}
