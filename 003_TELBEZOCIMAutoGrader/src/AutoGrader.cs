/*
 * Static helpers that read from and create objects in the active Civil 3D drawing: TIN surfaces,
 * feature-line and surface styles, materials, layers, sites, and the plan extents of a grading
 * family's feature lines. Each method opens its own transaction on the active document and returns
 * plain names, lists or points that callers can bind to combo boxes and dialogs. The class keeps
 * static state, which every open drawing shares: a site-name cache tagged with the drawing it came
 * from, plus ObjectIds and Storage. GetSiteNames fills that cache, and CreateSite extends it.
 * GetFamilyExtents also sets the editor's implied selection to the family's feature lines.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.Wpf.Shared;
using fSxStKlmqHyEdGRUYu;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// The active Civil document is looked up on every read and never stored, so it follows the
        /// user when they switch drawings.
        /// </summary>
        public static CivilDocument ActiveCivilDocument
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return CivilApplication.ActiveDocument; }
        }

        /// <summary>
        /// This field is static, so all open drawings share one list.
        /// </summary>
        private static List<ObjectId> _objectIds;

        public static List<ObjectId> ObjectIds
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _objectIds; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _objectIds = value; }
        }

        /// <summary>
        /// This cache is filled by GetSiteNames and extended by CreateSite. It is used only while
        /// _siteNamesDb is the active drawing's database.
        /// </summary>
        private static List<string> _siteNames;
        // The drawing whose sites _siteNames holds; the statics are shared by every open drawing.
        private static Database _siteNamesDb;

        /// <summary>
        /// The setter replaces the list but leaves _siteNamesDb as it is. A list set here is
        /// therefore used by GetSiteNames only when _siteNamesDb already matches the active
        /// drawing.
        /// </summary>
        public static List<string> SiteNames
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _siteNames; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _siteNames = value; }
        }

        internal static StorageBag Storage;

        /// <summary>
        /// This reads DocumentManager.CurrentDocument, whereas the other methods go through
        /// MdiActiveDocument.
        /// </summary>
        internal static Autodesk.AutoCAD.ApplicationServices.Document CurrentDocument
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument; }
        }

        /// <summary>
        /// This is the drawing's LUPREC value, the number of decimal places for linear units, as
        /// text. For example, a value of 4 gives "4".
        /// </summary>
        internal static string LinearPrecision
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return CurrentDocument.Database.Luprec.ToString(); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowMessage(object message)
        {
            // The message is passed to string.Format with a format text fetched by number. The WPF
            // message box is modal, so the call returns only after the user closes it.
            System.Windows.MessageBox.Show(string.Format(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(132), message));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Collections.ObjectModel.ObservableCollection<ComboBoxItemSurface> GetSurfaceItems()
        {
            // A fixed entry, with a name from the lookup and no other property set, goes first.
            // The list therefore has at least one item even when the drawing has no surfaces.
            System.Collections.ObjectModel.ObservableCollection<ComboBoxItemSurface> items = new System.Collections.ObjectModel.ObservableCollection<ComboBoxItemSurface> { new ComboBoxItemSurface { SurfaceName = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(252) } };
            // The transaction is never committed, so it aborts on dispose. That is harmless here,
            // because it is used only to read.
            using (Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Document.TransactionManager.StartTransaction())
            {
                var surfaceIds = ActiveCivilDocument.GetSurfaceIds();
                if (surfaceIds.Count > 0)
                {
                    foreach (ObjectId surfaceId in surfaceIds)
                    {
                        // The as-cast yields null for grid surfaces and any other non-TIN surface,
                        // so only TIN surfaces are listed, in the order GetSurfaceIds returns
                        // them.
                        using (TinSurface surface = trans.GetObject(surfaceId, OpenMode.ForRead) as TinSurface)
                        {
                            if (surface != null)
                            {
                                // The handle is stored, not the ObjectId, because handles stay the
                                // same when the drawing is saved and reopened. GetSurfaceName
                                // turns the handle back into a name.
                                ComboBoxItemSurface csc = new ComboBoxItemSurface { SurfaceName = surface.Name, SurfaceHandle = surface.Handle };
                                items.Add(csc);
                            }
                        }
                    }
                }
            }
            return items;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetSurfaceName(Handle handle)
        {
            // If the handle is the default one, the lookup is skipped and this empty string is
            // returned.
            var n = string.Empty;
            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                if (!handle.Equals(default(Handle)))
                {
                    // The false argument asks for no new id to be made when the handle is not in
                    // the drawing.
                    var id = db.GetObjectId(false, handle, 0);
                    using (TinSurface surface = tr.GetObject(id, OpenMode.ForRead) as TinSurface)
                    {
                        // The surface is only read, so leaving the transaction uncommitted changes
                        // nothing in the drawing.
                        n = surface.Name;
                    }
                }
            }
            return n;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> GetFeatureLineStyleNames()
        {
            List<string> styleNames = new List<string>();

            // Each style is opened by its id, and its name is added in collection order.
            using (FeatureLineStyleCollection styles = CivilApplication.ActiveDocument.Styles.FeatureLineStyles)
            {
                foreach (ObjectId id in styles)
                {
                    using (FeatureLineStyle style = id.GetObject(OpenMode.ForRead) as FeatureLineStyle)
                    {
                        styleNames.Add(style.Name);
                    }
                }
            }

            return styleNames;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> GetSurfaceStyleNames()
        {
            List<string> styleNames = new List<string>();

            // This mirrors GetFeatureLineStyleNames but walks the surface style collection.
            using (SurfaceStyleCollection styles = CivilApplication.ActiveDocument.Styles.SurfaceStyles)
            {
                foreach (ObjectId id in styles)
                {
                    using (SurfaceStyle style = id.GetObject(OpenMode.ForRead) as SurfaceStyle)
                    {
                        styleNames.Add(style.Name);
                    }
                }
            }

            return styleNames;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> GetMaterialNames()
        {
            var materialNames = new List<string>();

            var db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // The material dictionary is keyed by material name, so the names come from the
                // entry keys without opening any material object.
                using (DBDictionary materials = (DBDictionary)tr.GetObject(db.MaterialDictionaryId, OpenMode.ForRead))
                {
                    foreach (DBDictionaryEntry entry in materials)
                    {
                        materialNames.Add(entry.Key);
                    }
                }
            }

            return materialNames;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateSurface(string appName, string surfaceDescription, string styleName, string mat, string surfaceType)
        {
            var doc = ActiveCivilDocument;
            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                // If no surface style has exactly styleName, styleId stays ObjectId.Null and that
                // value is passed to Create. If several styles match, the last one wins.
                ObjectId styleId = default;
                using (SurfaceStyleCollection surfacesStyles = doc.Styles.SurfaceStyles)
                {
                    foreach (ObjectId styleObjectId in surfacesStyles)
                    {
                        using (SurfaceStyle ss = styleObjectId.GetObject(OpenMode.ForRead) as SurfaceStyle)
                        {
                            if (ss.Name == styleName)
                            {
                                styleId = ss.ObjectId;
                            }
                        }
                    }
                }

                // surfaceType is compared with two texts from the lookup, 268 for a grid surface
                // and 296 for a TIN surface. Any other value creates nothing, yet the transaction
                // still commits.
                if (surfaceType == m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(268))
                {
                    // The arguments give a grid spacing of 25 drawing units in both X and Y and an
                    // orientation of 0.
                    var surfaceId = GridSurface.Create(appName, 25, 25, 0, styleId);
                    using (GridSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as GridSurface)
                    {
                        // A null or empty description leaves the new surface's default description
                        // unchanged.
                        if (!string.IsNullOrEmpty(surfaceDescription))
                        {
                            surface.Description = surfaceDescription;
                        }
                        // The material name is written exactly as given, without checking it
                        // against GetMaterialNames.
                        surface.Material = mat;
                    }
                }

                if (surfaceType == m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(296))
                {
                    var surfaceId = TinSurface.Create(appName, styleId);
                    using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                    {
                        if (!string.IsNullOrEmpty(surfaceDescription))
                        {
                            surface.Description = surfaceDescription;
                        }
                        surface.Material = mat;
                    }
                }

                // The commit keeps the new surface together with the description and material set
                // above.
                tr.Commit();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CreateLayer(string layerName)
        {
            // The method returns true only when a new layer record is added. A name that already
            // exists returns false.
            var result = false;
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                using (LayerTable lt = tr.GetObject(doc.Database.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    // When the name exists and its record was erased, Erase(false) restores it
                    // before the commit. The call still returns false in that case.
                    if (lt.Has(layerName))
                    {
                        var layerId = lt[layerName];
                        if (layerId.IsErased)
                        {
                            LayerTableRecord ltr = tr.GetObject(layerId, OpenMode.ForWrite, true) as LayerTableRecord;
                            ltr.Erase(false);
                        }
                        tr.Commit();
                        return result;
                    }

                    // The new record gets only its name; colour, linetype and the other properties
                    // keep their defaults.
                    var sr = new LayerTableRecord();
                    {
                        sr.Name = layerName;
                    }

                    LayerTableRecord newLayer = sr;

                    // The table is opened for read and upgraded to write only here, once it is
                    // known that a record must be added.
                    lt.UpgradeOpen();

                    lt.Add(newLayer);
                    // The transaction takes ownership of the new record, so the commit writes it
                    // into the drawing.
                    tr.AddNewlyCreatedDBObject(newLayer, true);
                    result = true;
                }

                tr.Commit();
            }

            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CreateSite(string siteName)
        {
            // The method returns true only when a site with this name did not exist and was
            // created.
            bool result = false;
            var found = false;
            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                ObjectIdCollection siteIds = ActiveCivilDocument.GetSiteIds();
                if (siteIds.Count > 0)
                {
                    foreach (ObjectId siteId in siteIds)
                    {
                        using (Site site = tr.GetObject(siteId, OpenMode.ForRead) as Site)
                        {
                            // The string == operator compares ordinally and case-sensitively, so
                            // "Site A" and "site a" count as different sites.
                            if (site.Name == siteName)
                            {
                                found = true;
                                // The loop stops at the first match, and the using block still
                                // disposes the site on the way out.
                                break;
                            }
                        }
                    }
                }
                if (!found)
                {
                    Site.Create(ActiveCivilDocument, siteName);
                    // A filled cache of this drawing is kept in step with it, so GetSiteNames
                    // returns the new site without a fresh query. A missing or empty one is left
                    // so, and the next GetSiteNames takes every site from the drawing.
                    if (SiteNames != null && SiteNames.Count != 0 && _siteNamesDb == Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database)
                    {
                        SiteNames.Add(siteName);
                    }
                    // The result is set to true only on this path; an existing name leaves it
                    // false.
                    result = true;
                }

                // The commit also runs when no site was created, which keeps the read-only path
                // uniform.
                tr.Commit();
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> GetLayerNames()
        {
            var names = new List<string>();

            var db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                using (LayerTable lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    foreach (ObjectId id in lt)
                    {
                        using (LayerTableRecord ltr = tr.GetObject(id, OpenMode.ForRead) as LayerTableRecord)
                        {
                            // Any layer whose name contains the text from lookup 322 is left out
                            // of the list.
                            if (!ltr.Name.Contains(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(322)))
                            {
                                names.Add(ltr.Name);
                            }
                        }
                    }
                }

                tr.Commit();
            }

            return names;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> GetSiteNames()
        {
            // Site names are cached after the first query. A copy is returned so that callers
            // cannot change the cache. A drawing with no sites leaves the cache empty, so the
            // drawing is queried again on every call, as it is when the cache was never set or
            // holds another drawing's sites.
            if (SiteNames != null && SiteNames.Count != 0 && _siteNamesDb == Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database)
            {
                return new List<string>(SiteNames);
            }

            // On a cache miss, the names are read fresh from the drawing in the order GetSiteIds
            // returns them.
            List<string> siteNames = new List<string>();

            using (Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Document.TransactionManager.StartTransaction())
            {
                var siteIds = ActiveCivilDocument.GetSiteIds();
                if (siteIds.Count > 0)
                {
                    foreach (ObjectId siteId in siteIds)
                    {
                        using (Site site = trans.GetObject(siteId, OpenMode.ForRead) as Site)
                        {
                            siteNames.Add(site.Name);
                        }
                    }
                }
            }

            // The cache gets its own copy, so a caller changing the returned list does not change
            // the cache.
            SiteNames = new List<string>(siteNames);
            // Recording the database ties the cache to this drawing, so a later call from another
            // drawing queries again.
            _siteNamesDb = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            return siteNames;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetFamilyExtents(GradingFamilyWrapper family, out Autodesk.AutoCAD.Geometry.Point3d minformated, out Autodesk.AutoCAD.Geometry.Point3d maxformated, bool checkForChildren = false)
        {
            // The bounds start at the opposite extremes, so the first feature line sets all four.
            // With no usable line, min stays at double.MaxValue and max at double.MinValue, and
            // the outputs come back inverted.
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            var maxX = double.MinValue;
            var maxY = double.MinValue;

            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                var ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                var featureListIds = new List<ObjectId>();
                // The family's parent feature lines are always included, whatever checkForChildren
                // says.
                foreach (Handle h in family.ParentFeatureLines)
                {
                    var id = db.GetObjectId(false, h, 0);
                    featureListIds.Add(id);
                }
                if (checkForChildren)
                {
                    using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                    {
                        using (BlockTableRecord msbtr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                        {
                            // Model space entities are filtered by the DXF class name taken from
                            // lookup 452 before each is tested against the family.
                            var nonPlanFeatureLineIds = msbtr.Cast<ObjectId>().Where(id => id.ObjectClass.DxfName == m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(452)).ToList();
                            var ignorePlanFeatures = false;
                            // ignorePlanFeatures is true only for perpendicular grading that
                            // grades existing lines. It is passed on to IsFamilyFeatureLine.
                            if (family.GradingType == GradingTypeEnum.Perpendicular && family.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                            {
                                ignorePlanFeatures = true;
                            }
                            foreach (ObjectId nonPlanId in nonPlanFeatureLineIds)
                            {
                                // Each candidate is tested against the family's name and GUID,
                                // with a null ObjectId as the fourth argument.
                                if (IsFamilyFeatureLine(family.FamilyName, family.FamilyGuid, nonPlanId, default(ObjectId), ignorePlanFeatures))
                                {
                                    featureListIds.Add(nonPlanId);
                                }
                            }
                        }
                    }
                }
                foreach (ObjectId id in featureListIds)
                {
                    // Null, erased, effectively erased and invalid ids are skipped, so they add
                    // nothing to the bounds.
                    if (id == ObjectId.Null || id.IsErased || id.IsEffectivelyErased || !id.IsValid) continue;

                    using (FeatureLine fl = tr.GetObject(id, OpenMode.ForRead) as FeatureLine)
                    {
                        // Only X and Y are kept. For example, lines with extents (0,0)-(10,5) and
                        // (4,-2)-(12,3) give a min of (0,-2) and a max of (12,5).
                        if (fl.GeometricExtents.MinPoint.X < minX) minX = fl.GeometricExtents.MinPoint.X;
                        if (fl.GeometricExtents.MinPoint.Y < minY) minY = fl.GeometricExtents.MinPoint.Y;
                        if (fl.GeometricExtents.MaxPoint.X > maxX) maxX = fl.GeometricExtents.MaxPoint.X;
                        if (fl.GeometricExtents.MaxPoint.Y > maxY) maxY = fl.GeometricExtents.MaxPoint.Y;
                    }
                }
                // The selection is cleared before the family's lines are set, so the result holds
                // only these feature lines. Ids skipped above for being null or erased are left
                // out.
                ed.SetImpliedSelection(new ObjectId[0]);
                ed.SetImpliedSelection(featureListIds.Where(x => !(x == ObjectId.Null || x.IsErased || x.IsEffectivelyErased || !x.IsValid)).ToArray());

                // The commit closes the transaction in which the selection was set.
                tr.Commit();
            }
            // Both output points are flat at Z = 0, whatever the lines' elevations.
            minformated = new Autodesk.AutoCAD.Geometry.Point3d(minX, minY, 0);
            maxformated = new Autodesk.AutoCAD.Geometry.Point3d(maxX, maxY, 0);
        }
    }
}
