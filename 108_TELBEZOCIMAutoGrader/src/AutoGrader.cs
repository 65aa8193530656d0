using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.AutoGrader.SaveHelpers;
using TELBEZO.CIM.AutoGrader.ExportReport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TELBEZO.Util;
using System.IO;
using Autodesk.Civil;
using System.Collections.ObjectModel;
using Autodesk.Civil.Runtime;
using DataTable = System.Data.DataTable;
using System.Data;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.AutoGrader
{
    class AutoGrader : ProgressReporter
    {
        public static CivilDocument odbjectDoc()
        {
            return CivilApplication.ActiveDocument;
        }

        /// <summary>
        /// A shared static list with no initial value. Callers must call setTempList before
        /// getTempList returns a usable list.
        /// </summary>
        static List<ObjectId> temporaryObjectIds;
        public static List<ObjectId> getTempList()
        {
            return temporaryObjectIds;
        }

        public static void setTempList(List<ObjectId> input)
        {
            temporaryObjectIds = input;
        }

        /// <summary>
        /// A shared static list, null until setSiteList or GetAllSitesNamesRetrieveAllIfNullOrEmpty sets it.
        /// </summary>
        static List<string> siteNameList;
        // The drawing whose sites siteNameList holds; the statics are shared by every open drawing.
        static Database siteNameListDb;
        public static List<string> getSiteList()
        {
            return siteNameList;
        }

        public static void setSiteList(List<string> input)
        {
            siteNameList = input;
        }

        public static void test(object e)
        {
            MessageBox.Show("Could Not delete object" + e);

        }

        public static ObservableCollection<ComboBoxItemSurface> populateComboBoxSurface()
        {
            ObservableCollection<ComboBoxItemSurface> collection = new ObservableCollection<ComboBoxItemSurface>();
            // The placeholder entry is always first, so index 0 stands for creating a new surface
            // rather than choosing an existing one.
            collection.Add(new ComboBoxItemSurface
            {
                SurfaceName = "Create New Surface"
            }); ;

            Transaction ts = Application.DocumentManager.MdiActiveDocument.Editor.Document.TransactionManager.StartTransaction();

            using (ts)
            {
                ObjectIdCollection allSurfaces =
                            AutoGrader.odbjectDoc().GetSurfaceIds();
                if (allSurfaces.Count > 0)
                {
                    foreach (ObjectId surfaceId in allSurfaces)
                    {
                        // Every surface id is opened, but the "as" cast leaves only TIN surfaces.
                        // Grid and other surface types are skipped, so the list holds the
                        // placeholder entry plus TIN surfaces only.
                        using (TinSurface ts1 = ts.GetObject(surfaceId, OpenMode.ForRead) as TinSurface)
                        {
                            if (ts1 != null)
                            {
                                ComboBoxItemSurface comboItem = new ComboBoxItemSurface
                                {
                                    SurfaceName = ts1.Name,
                                    SurfaceHandle = ts1.Handle,
                                };
                                collection.Add(comboItem);
                            }
                        }
                    }
                }
            }

            return collection;
        }

        public static string GetSurfaceNameFromHandle(Handle handle)
        {
            string surfaceName;
            Transaction ts = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();

            using (ts)
            {
                // The final argument 0 is the reserved value that GetObjectId expects. Passing
                // false means a missing handle is not created.
                ObjectId ObjID = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, handle, 0);

                // The handle must belong to a TIN surface in the active drawing. Any other object
                // makes ts1 null, and reading Name then throws.
                using (TinSurface ts1 = ts.GetObject(ObjID, OpenMode.ForRead) as TinSurface)
                {
                    surfaceName = ts1.Name;
                }
            }

            return surfaceName;

        }


        public static List<string> getAllFlStyles()
        {
            List<string> ALLFlName = new List<string>();

            using (FeatureLineStyleCollection flStyles =
                                    CivilApplication.ActiveDocument.Styles.FeatureLineStyles)
            {
                foreach (ObjectId flStyle in flStyles)
                {
                    // The ids come from the style collection, so the cast is expected to succeed.
                    // A null result would throw when Name is read.
                    using (FeatureLineStyle surfStyle =
                                              flStyle.GetObject(OpenMode.ForRead)
                                                  as FeatureLineStyle)
                    {
                        ALLFlName.Add(surfStyle.Name);
                    }
                }
            }

            return ALLFlName;


        }

        public static List<string> getAllSurfaceStyles()
        {
            List<string> ALLSurfaceName = new List<string>();

            using (SurfaceStyleCollection surfStyles =
                                    CivilApplication.ActiveDocument.Styles.SurfaceStyles)
            {
                foreach (ObjectId surfStyle in surfStyles)
                {
                    using (SurfaceStyle surfStyle1 =
                                              surfStyle.GetObject(OpenMode.ForRead)
                                                  as SurfaceStyle)
                    {
                        ALLSurfaceName.Add(surfStyle1.Name);
                    }
                }
            }

            return ALLSurfaceName;
        }

        public static List<string> getAllMaterials()
        {
            List<string> ALLSurfaceName = new List<string>();

            CivilDocument doc = CivilApplication.ActiveDocument;
            Database db = Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction t = db.TransactionManager.StartTransaction())
            {
                //Material Dictionary contains all material
                using (DBDictionary _dict = (DBDictionary)t.GetObject(db.MaterialDictionaryId, OpenMode.ForRead))
                {
                    // Dictionary keys are the material names. The entries themselves are not
                    // opened, so their values are never read.
                    foreach (DBDictionaryEntry newEntry in _dict)
                    {
                        ALLSurfaceName.Add(newEntry.Key);
                    }
                }
            }

            return ALLSurfaceName;
        }

        public static void makeSurface(string filePath, string Description, string surfStyleName, string matName, string surfType)
        {
            // Get a reference to the current Civil 3D document
            CivilDocument doc = CivilApplication.ActiveDocument;
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database db = Application.DocumentManager.MdiActiveDocument.Database;


            Transaction ts = acDoc.TransactionManager.StartTransaction();
            using (ts)
            {
                // Surface style
                ObjectId surfaceStyleId = ObjectId.Null;

                using (SurfaceStyleCollection surfStyles =
                    doc.Styles.SurfaceStyles)
                {
                    // The loop does not stop at a match, so if two styles share a name the last
                    // one wins. If no style matches, ObjectId.Null is passed to Create.
                    foreach (ObjectId surfStyleId in surfStyles)
                    {
                        using (SurfaceStyle surfStyle = surfStyleId.GetObject(OpenMode.ForRead) as SurfaceStyle)
                        {
                            if (surfStyle.Name == surfStyleName)
                            {
                                surfaceStyleId = surfStyle.ObjectId;
                            }
                        }
                    }
                }

                // surfType must be exactly "GridSurface" or "TinSurface". Any other value creates
                // nothing but still commits an empty transaction.
                if (surfType == "GridSurface")
                {
                    // This builds a grid surface with 25 by 25 spacing and an orientation of 0.
                    // The name argument is filePath, so the surface takes that string as its name.
                    ObjectId surfaceId = GridSurface.Create(filePath, 25, 25, 0, surfaceStyleId);
                    using (GridSurface surf = surfaceId.GetObject(OpenMode.ForWrite) as GridSurface)
                    {
                        // An empty or null description is not written, so the surface keeps the
                        // default description from Create.
                        if (!string.IsNullOrEmpty(Description))
                        {
                            surf.Description = Description;
                        }
                        // The material is assigned by name without first checking that the name is
                        // in the material dictionary.
                        surf.Material = matName;
                    }
                }
                if (surfType == "TinSurface")
                {
                    ObjectId surfaceId = TinSurface.Create(filePath, surfaceStyleId);
                    using (TinSurface surf = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                    {
                        if (!string.IsNullOrEmpty(Description))
                        {
                            surf.Description = Description;
                        }
                        surf.Material = matName;
                    }
                }

                // One commit covers both the creation and the property changes, so a failure
                // before this point leaves no partial edits to those properties.
                ts.Commit();
            }
        }

        public static bool AddLayer(string LayerName)
        {
            bool added = false;
            Autodesk.AutoCAD.ApplicationServices.Document doc = Application.DocumentManager.MdiActiveDocument;

            // Start a transaction
            using (Transaction acTrans = doc.TransactionManager.StartTransaction())
            {
                // Open the Layer table for read
                using (LayerTable acLyrTbl = acTrans.GetObject(doc.Database.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    //Checks to see if layer exists
                    if (acLyrTbl.Has(LayerName))
                    {
                        //Layer Id
                        ObjectId LayerId = acLyrTbl[LayerName];

                        //Check to see if layer is erased
                        //Unerase in case in past plugin already ran
                        if (LayerId.IsErased == true)
                        {
                            // Open the erased layer
                            LayerTableRecord testLayerOne =
                                (LayerTableRecord)acTrans.GetObject(LayerId, OpenMode.ForWrite, true);

                            // If it is already erased lets undo it
                            testLayerOne.Erase(false);
                            // The commit sits inside the erased branch only. A layer that exists
                            // and is not erased is left alone, the transaction is disposed without
                            // a commit, and the method returns false.
                            acTrans.Commit();
                        }

                        // Returns false both when the layer already existed and when it was
                        // unerased. Only a newly created layer gives true.
                        return added;
                    }

                    LayerTableRecord acLyrTblRec = new LayerTableRecord();

                    // Initialize the new record properties

                    // Assign the layer a name
                    acLyrTblRec.Name = LayerName;

                    // Upgrade the Layer table for write
                    acLyrTbl.UpgradeOpen();

                    // Append the new layer to the Layer table and the transaction
                    acLyrTbl.Add(acLyrTblRec);
                    acTrans.AddNewlyCreatedDBObject(acLyrTblRec, true);

                    //Return true saying a new layer was added
                    added = true;
                }

                // Commit the changes and dispose of the transaction
                acTrans.Commit();
            }

            return added;
        }

        public static bool addSite(string sitename)
        {
            CivilDocument doc = CivilApplication.ActiveDocument;
            bool AddSite = false;
            bool exist = false;

            // Start a transaction
            using (Transaction acTrans = Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
            {

                // Only names are compared, so this check runs read-only inside the transaction.
                // Site.Create takes the document rather than this transaction.
                ObjectIdCollection siteIds = doc.GetSiteIds();
                //If there are sites check if one exist allready 
                if (siteIds.Count > 0)
                {
                    foreach (ObjectId site in siteIds)
                    {
                        using (Site site1 = acTrans.GetObject(site, OpenMode.ForRead) as Site)
                        {
                            // Names are compared exactly and case-sensitively, so a name that
                            // differs only in case counts as missing and a second site is created.
                            if (site1.Name == sitename)
                            {
                                exist = true;
                                break;
                            }
                        }
                    }
                }

                //IF it wasn't found add site
                if (exist == false)
                {
                    Site.Create(doc, sitename);
                    // Keeps the stored site list in step with the drawing, so a later call to
                    // GetAllSitesNamesRetrieveAllIfNullOrEmpty sees the new site without reading
                    // the drawing again. A missing or empty stored list is left so, and the next
                    // read takes every site from the drawing.
                    if (getSiteList() != null && getSiteList().Count != 0 && siteNameListDb == Application.DocumentManager.MdiActiveDocument.Database)
                    {
                        getSiteList().Add(sitename);
                    }
                    AddSite = true;
                }

                acTrans.Commit();
            }

            return AddSite;

        }

        //Retrieves all site names, reading them from the drawing if none are stored
        public static List<string> GetAllSitesNamesRetrieveAllIfNullOrEmpty()
        {
            // Returns a copy of the stored site names when any exist, so callers cannot change the
            // stored list. A list that was never set, or that holds another drawing's sites, is
            // treated like an empty one.
            if (getSiteList() != null && getSiteList().Count() != 0 && siteNameListDb == Application.DocumentManager.MdiActiveDocument.Database)
            {
                return new List<string>(getSiteList());
            }
            else
            {
                // Reached when the stored list is missing or empty. The names are then read
                // from the drawing and a copy is stored, so the caller can change the returned
                // list without affecting the stored one.
                List<string> allSites = new List<string>();

                Transaction ts = Application.DocumentManager.MdiActiveDocument.Editor.Document.TransactionManager.StartTransaction();

                using (ts)
                {
                    ObjectIdCollection allSiteNames =
                                AutoGrader.odbjectDoc().GetSiteIds();
                    if (allSiteNames.Count > 0)
                    {
                        foreach (ObjectId siteId in allSiteNames)
                        {
                            using (Site site = ts.GetObject(siteId, OpenMode.ForRead) as Site)
                            {

                                allSites.Add(site.Name);

                            }
                        }
                    }
                }
                //Store Site List
                setSiteList(new List<string>(allSites));
                siteNameListDb = Application.DocumentManager.MdiActiveDocument.Database;
                return allSites;
            }
        }


        public static List<string> getAllWantedLayerNames()
        {
            List<string> alllayers = new List<string>();

            Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;

            // Start a transaction
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // Open the Layer table for read
                using (LayerTable acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    // Add each layer
                    foreach (ObjectId acObjId in acLyrTbl)
                    {
                        using (LayerTableRecord layerTableRecord = acTrans.GetObject(acObjId, OpenMode.ForRead) as LayerTableRecord)
                        {
                            // Names containing a pipe belong to external references. Skipping them
                            // keeps the list to layers defined in this drawing.
                            if (!layerTableRecord.Name.Contains("|"))
                            {
                                alllayers.Add(layerTableRecord.Name);
                            }
                        }
                    }
                }

                acTrans.Commit();
            }

            return alllayers;
        }
    }
}
