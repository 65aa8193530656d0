using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.Util.DebugTools;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {

        static public CivilDocument _CivilDoc => CivilApplication.ActiveDocument;
        // The drawing whose sites _AllSiteNames holds; the statics are shared by every open drawing.
        static Database _AllSiteNamesDb;
        internal static string DrawingPrecision => Document.Database.Luprec.ToString();

        public static void MainMethod(object parameter)
        {
            MessageBox.Show($"We received the main command with parameter value of '{parameter}'");
        }

        /// <summary>
        /// this gets all tin surfaces in the drawing and returns them as a list as a workaround
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<ComboBoxItemSurface> GetAllSurfacesAsComboBoxItemSurfaces()
        {
            ObservableCollection<ComboBoxItemSurface> surfaces = new ObservableCollection<ComboBoxItemSurface> { new ComboBoxItemSurface { SurfaceName = NONE } };

            //loop through the objects in the database
            using (var trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.
                MdiActiveDocument.Editor.Document.TransactionManager.StartTransaction())
            {
                var ids = _CivilDoc.GetSurfaceIds();
                if (ids.Count > 0)
                {
                    foreach (ObjectId id in ids)
                    {
                        // Only TIN surfaces are listed; grid and other surface types give null
                        // from the cast and are left out.
                        using (var surface = trans.GetObject(id, OpenMode.ForRead, false) as TinSurface)
                        {
                            if (surface != null)
                            {
                                ComboBoxItemSurface comboBoxItemSurface = new ComboBoxItemSurface()
                                {
                                    SurfaceName = surface.Name,
                                    SurfaceHandle = surface.Handle
                                };
                                surfaces.Add(comboBoxItemSurface);
                            }
                        }
                    }
                }
            }

            return surfaces;
        }

        /// <summary>
        /// gets the surface name from its handle
        /// </summary>
        /// <param name="surfaceHandle"></param>
        /// <returns></returns>
        public static string GetSurfaceName(Handle surfaceHandle)
        {
            string surfaceName = string.Empty;

            using (var trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;

                // A default Handle means no surface is set, and the empty string is returned
                // without a database lookup.
                if (!surfaceHandle.Equals(new Handle()))
                {
                    ObjectId surfObjId = db.GetObjectId(false, surfaceHandle, 0);
                    // This assumes the handle resolves to a TinSurface; any other type leaves the
                    // cast null and reading Name throws.
                    using (var surface = trans.GetObject(surfObjId, OpenMode.ForRead) as TinSurface)
                    {
                        surfaceName = surface.Name;
                    }
                }
            }
            return surfaceName;
        }

        /// <summary>
        /// this gets all styles in the drawing and returns them as a list as a workaround
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllStylesAsStringList()
        {
            var dwgStyles = new List<string>();

            using (var styles = CivilApplication.ActiveDocument.Styles.FeatureLineStyles)
            {
                foreach (ObjectId styleId in styles)
                {
                    using (FeatureLineStyle style = styleId.GetObject(OpenMode.ForRead) as FeatureLineStyle)
                    {
                        dwgStyles.Add(style.Name);
                    }
                }
            }

            return dwgStyles;
        }

        /// <summary>
        /// this gets all surface styles in the drawing and returns them as a list as a workaround
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllSurfaceStylesAsStringList()
        {
            var dwgSurfaceStyles = new List<string>();
            using (var surfaceStyles = CivilApplication.ActiveDocument.Styles.SurfaceStyles)
            {
                foreach (ObjectId styleId in surfaceStyles)
                {
                    using (SurfaceStyle style = styleId.GetObject(OpenMode.ForRead) as SurfaceStyle)
                    {
                        dwgSurfaceStyles.Add(style.Name);
                    }
                }
            }

            return dwgSurfaceStyles;
        }

        /// <summary>
        /// this gets all surface render materials in the drawing and returns them as a list as a workaround
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllSurfaceRenderMaterialsAsStringList()
        {
            var dwgRenderMaterials = new List<string>();

            var doc = Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;

            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                using (DBDictionary matLib = (DBDictionary)trans.GetObject(db.MaterialDictionaryId, OpenMode.ForRead))
                {
                    foreach (DBDictionaryEntry entry in matLib)
                    {
                        dwgRenderMaterials.Add(entry.Key);
                    }
                }
            }
            return dwgRenderMaterials;
        }


        /// <summary>
        /// this creates a new tin surface
        /// </summary>
        /// <param name="surfaceName"></param>
        /// <param name="surfaceDescription"></param>
        /// <param name="surfaceStyle"></param>
        /// <param name="surfaceRenderMaterial"></param>
        /// <param name="surfaceType"></param>
        public static void CreateNewSurface(string surfaceName, string surfaceDescription, string surfaceStyle, string surfaceRenderMaterial, string surfaceType)
        {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            using (var trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                // If no style matches the name, this stays ObjectId.Null and is passed to Create
                // as it is.
                ObjectId stylePointerId = new ObjectId();
                using (var styleCollection = civilDoc.Styles.SurfaceStyles)
                {
                    foreach (ObjectId styleId in styleCollection)
                    {
                        using (SurfaceStyle style = styleId.GetObject(OpenMode.ForRead) as SurfaceStyle)
                        {
                            // The loop does not stop at a match, so with duplicate names the last
                            // matching style wins.
                            if (style.Name == surfaceStyle)
                            {
                                stylePointerId = style.ObjectId;
                            }
                        }
                    }
                }

                // Only these two exact strings create a surface; any other value commits the
                // transaction without creating anything.
                if (surfaceType == "Grid Surface")
                {

                    // The grid is created with a spacing of 25 in both directions and an
                    // orientation of 0.
                    ObjectId surfaceId = GridSurface.Create(surfaceName, 25, 25, 0, stylePointerId);
                    using (GridSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as GridSurface)
                    {
                        // An empty description is not written, so the surface keeps its default
                        // description.
                        if (!string.IsNullOrEmpty(surfaceDescription))
                        {
                            surface.Description = surfaceDescription;
                        }
                        surface.Material = surfaceRenderMaterial;
                    }
                }
                if (surfaceType == "TIN Surface")
                {
                    ObjectId surfaceId = TinSurface.Create(surfaceName, stylePointerId);
                    using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                    {
                        if (!string.IsNullOrEmpty(surfaceDescription))
                        {
                            surface.Description = surfaceDescription;
                        }
                        surface.Material = surfaceRenderMaterial;
                    }
                }
                trans.Commit();
            }
        }

        /// <summary>
        /// this creates a new layer in the drawing
        /// </summary>
        /// <param name="layerName"></param>
        /// <returns></returns>
        public static bool CreateNewLayer(string layerName)
        {
            bool result = false;

            var doc = Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;

            using (Transaction trans = doc.TransactionManager.StartTransaction())
            {
                using (LayerTable layerTable = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    // A layer that already exists, even an erased one that gets unerased here,
                    // returns false.
                    if (layerTable.Has(layerName))
                    {
                        //check to see if layer exists as an erased record and if yes then unerase it
                        var layerId = layerTable[layerName];
                        if (layerId.IsErased)
                        {
                            var layer = (LayerTableRecord)trans.GetObject(layerId, OpenMode.ForWrite, true);
                            layer.Erase(false);
                            trans.Commit();
                        }
                        return result;
                    }
                    else
                    {
                        LayerTableRecord layer = new LayerTableRecord
                        {
                            Name = layerName
                        };

                        // The table is opened for read and upgraded only when a record must be
                        // added, so the existing-name path never opens it for write.
                        layerTable.UpgradeOpen();
                        layerTable.Add(layer);
                        // The new record must be added to the transaction after Add, or the
                        // transaction does not manage it and it is not saved properly.
                        trans.AddNewlyCreatedDBObject(layer, true);

                        result = true;
                    }
                }

                trans.Commit();
            }

            return result;
        }

        /// <summary>
        /// this creates a new site in the drawing
        /// </summary>
        /// <param name="siteName"></param>
        /// <returns></returns>
        public static bool CreateNewSite(string siteName)
        {
            bool result = false;
            bool nameExists = false;

            using (Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                //get all sites in the drawing
                ObjectIdCollection sites = _CivilDoc.GetSiteIds();
                if (sites.Count > 0)
                {
                    foreach (ObjectId siteId in sites)
                    {
                        using (var site = trans.GetObject(siteId, OpenMode.ForRead) as Site)
                        {
                            //check if site name already exists
                            if (site.Name == siteName)
                            {
                                nameExists = true;
                                break;
                            }
                        }
                    }
                }

                //if site name does not already exist, create it
                if (!nameExists)
                {
                    Site.Create(_CivilDoc, siteName);
                    // A filled cache of this drawing is kept in step here so the next
                    // GetAllSitesAsStringList returns the new site without a rescan. An empty
                    // one stays empty, so the next read takes every site from the drawing.
                    if (_AllSiteNames.Count != 0 && _AllSiteNamesDb == Application.DocumentManager.MdiActiveDocument.Database)
                    {
                        _AllSiteNames.Add(siteName);
                    }
                    result = true;
                }
                trans.Commit();


            }
            return result;
        }

        /// <summary>
        /// this gets all layers in the drawing and returns them as a list as a workaround
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllLayers()
        {
            var dwgLayers = new List<string>();

            var doc = Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;

            using (var trans = db.TransactionManager.StartTransaction())
            {
                using (var layerTable = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    foreach (var tableRecordId in layerTable)
                    {
                        using (var layerTableRecord = trans.GetObject(tableRecordId, OpenMode.ForRead) as LayerTableRecord)
                        {
                            // Filter across xrefs
                            if (!layerTableRecord.Name.Contains("|"))
                            {
                                dwgLayers.Add(layerTableRecord.Name);
                            }
                        }
                    }
                }
                trans.Commit();
            }

            return dwgLayers;
        }

        /// <summary>
        /// this gets all sites in the drawing and returns them as a list as a workaround
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllSitesAsStringList()
        {
            // A copy is returned, so callers cannot change the cache. An empty cache, or one of
            // another drawing, is treated as not loaded, so a drawing with no sites is scanned
            // every time.
            if (_AllSiteNames.Count != 0 && _AllSiteNamesDb == Application.DocumentManager.MdiActiveDocument.Database)
            {
                return new List<string>(_AllSiteNames);
            }

            var dwgSites = new List<string>();
            //loop through the objects in the database
            using (var trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Document.TransactionManager.StartTransaction())
            {
                var ids = _CivilDoc.GetSiteIds();
                if (ids.Count > 0)
                {
                    foreach (ObjectId id in ids)
                    {
                        using (var site = trans.GetObject(id, OpenMode.ForRead) as Site)
                        {
                            dwgSites.Add(site.Name);
                        }
                    }
                }
            }

            // The cache gets its own copy, separate from the list that is returned.
            _AllSiteNames = new List<string>(dwgSites);
            _AllSiteNamesDb = Application.DocumentManager.MdiActiveDocument.Database;

            return dwgSites;
        }

        /// <summary>
        /// Method to explicitly determine the overall min and max points, as
        /// feature lines do not guarantee their geometric extents are correct
        /// </summary>
        /// <param name="gradingFamily"></param>
        /// <param name="minPoint"></param>
        /// <param name="maxPoint"></param>
        /// <param name="findChildLines"></param>
        public static void GetExtentPoints(GradingFamilyWrapper gradingFamily, out Point3d minPoint, out Point3d maxPoint, bool findChildLines = false)
        {
            // The bounds start inverted so the first extents always replace them; if no line
            // passes the validity check the result stays inverted, with min at double.MaxValue and
            // max at double.MinValue.
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;

            using (var trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // GradingFamilyWrapper stores handles, not ObjectIds, so each is turned back into
                // an id for this session; a handle not in the database yields an id that the
                // validity check at the loop below skips.
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

                List<ObjectId> selectedLinesObjIds = new List<ObjectId>();
                foreach (var handle in gradingFamily.ParentFeatureLines)
                {
                    ObjectId fLObjId = db.GetObjectId(false, handle, 0);
                    selectedLinesObjIds.Add(fLObjId);
                }

                if (findChildLines)
                {
                    using (BlockTable blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                    {
                        using (BlockTableRecord blockTableRecord = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                        {
                            var objectIdList = blockTableRecord
                                .Cast<ObjectId>()
                                .Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))) &&
                                        id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name)
                                .ToList();

                            // Only a perpendicular grading with the grade-existing option sets
                            // this flag; every other combination passes false to the child-line
                            // XData test.
                            bool LinesToGradeSelectedIsGradeExisting = false;
                            if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular && gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                            {
                                LinesToGradeSelectedIsGradeExisting = true;
                            }

                            foreach (var objId in objectIdList)
                            {
                                // A model-space line is counted as a child only when its XData
                                // matches this family's name and GUID; a null ObjectId is passed
                                // for the parent argument.
                                if (GetXDataFromChildLine(gradingFamily.FamilyName, gradingFamily.FamilyGuid,
                                    objId, new ObjectId(), LinesToGradeSelectedIsGradeExisting))
                                {
                                    selectedLinesObjIds.Add(objId);
                                }
                            }
                        }
                    }
                }

                foreach (var item in selectedLinesObjIds)
                {
                    // Erased, effectively erased, null or invalid ids are skipped for the extents,
                    // and are left out of the implied selection below.
                    if (item != ObjectId.Null && !item.IsErased && !item.IsEffectivelyErased && item.IsValid)
                    {
                        using (FeatureLine fl = trans.GetObject(item, OpenMode.ForRead) as FeatureLine)
                        {
                            // Only X and Y are gathered; both output points are given Z = 0. For
                            // example, lines spanning 10..40 and 25..60 in X give minX 10 and maxX
                            // 60.
                            if (fl.GeometricExtents.MinPoint.X < minX)
                            {
                                minX = fl.GeometricExtents.MinPoint.X;
                            }
                            if (fl.GeometricExtents.MinPoint.Y < minY)
                            {
                                minY = fl.GeometricExtents.MinPoint.Y;
                            }
                            if (fl.GeometricExtents.MaxPoint.X > maxX)
                            {
                                maxX = fl.GeometricExtents.MaxPoint.X;
                            }
                            if (fl.GeometricExtents.MaxPoint.Y > maxY)
                            {
                                maxY = fl.GeometricExtents.MaxPoint.Y;
                            }
                        }
                    }
                }

                // The implied selection is cleared first, so the result holds exactly the family's
                // lines and not a merge with what was picked before.
                ed.SetImpliedSelection(new ObjectId[0]);
                ed.SetImpliedSelection(selectedLinesObjIds.Where(x => x != ObjectId.Null && !x.IsErased && !x.IsEffectivelyErased && x.IsValid).ToArray());
                
                trans.Commit();
            }

            minPoint = new Point3d(minX, minY, 0);
            maxPoint = new Point3d(maxX, maxY, 0);
        }

        /// <summary>
        /// this gets the users selected feature lines and returns them as a list of handles
        /// </summary>
        /// <param name="parentLineHandles"></param>
        /// <returns></returns>
        public static ObservableCollection<Handle> GetUserSelectedFeatureLines(ObservableCollection<Handle> parentLineHandles)
        {
            ObservableCollection<Handle> usersSelectionHandles = new ObservableCollection<Handle>();

            using (var trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor ed = doc.Editor;

                //get the parent lines object ids
                // A handle with no object in this drawing, or whose object was erased, is left
                // out, so it is neither highlighted nor unhighlighted.
                var existingSelectedLinesObjIs = new List<ObjectId>();
                foreach (var handle in parentLineHandles)
                {
                    if (db.TryGetObjectId(handle, out ObjectId fLObjId) && !fLObjId.IsErased)
                    {
                        existingSelectedLinesObjIs.Add(fLObjId);
                    }
                }

                //highlight selected lines for user to see
                foreach (var fLObjId in existingSelectedLinesObjIs)
                {
                    // Highlighting works on the Aec Entity type; any id that casts to null is
                    // skipped instead of throwing.
                    using (var entity = trans.GetObject(fLObjId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                    {
                        if (entity != null)
                        {
                            entity.Highlight();
                        }
                    }
                }

                //deselect everything
                ed.SetImpliedSelection(new ObjectId[0]);

                //keep user selections to add
                PromptSelectionResult res = ed.SelectImplied();

                //if no current selection present, set focus to Editor window and ask for new selection
                if (res.Status == PromptStatus.Error)
                {
                    var options = new PromptSelectionOptions() { MessageForAdding = "\nSelect feature line(s)" };
                    var filter = CreateSelectionFilterByName(new List<string> {"AECC_FEATURE_LINE", "AECC_AUTO_FEATURE_LINE",  "AECC_AUTO_CORRIDOR_FEATURE_LINE" });
                    res = ed.GetSelection(options, filter);
                }
                else
                {
                    ed.SetImpliedSelection(new ObjectId[0]);
                }

                if (res.Status == PromptStatus.OK)
                {
                    try
                    {
                        // A selected object that is not a FeatureLine leaves the cast null; the
                        // exception is reported and the handles collected before it are kept.
                        foreach (var id in res.Value.GetObjectIds())
                        {
                            using (var fL = id.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                usersSelectionHandles.Add(fL.Handle);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Commands.CivilAddIn.ExceptionHandler.Show(ex, "Getting user selected feature line");
                    }
                }

                //add the initially selected lines that the user did not select, so the selection changed handling will work with them afterwards
                foreach (var handle in parentLineHandles)
                {
                    if (!usersSelectionHandles.Contains(handle))
                    {
                        usersSelectionHandles.Add(handle);
                    }
                }

                //Unhighlight initially selected lines
                foreach (var fLObjId in existingSelectedLinesObjIs)
                {
                    using (var entity = trans.GetObject(fLObjId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                    {
                        if (entity != null)
                        {
                            entity.Unhighlight();
                        }
                    }
                }

                trans.Commit();
            }

            return usersSelectionHandles;
        }
    }
}
