/*
 * Reads and changes the active AutoCAD and Civil 3D drawing for a grading tool. It lists surfaces,
 * surface and feature line styles, materials, layers and sites for pickers, and creates surfaces,
 * layers and sites. Most methods open their own transaction on the active document, so the calls
 * need no set order. Site names are cached in shared statics together with the database that
 * filled them. GetFeatureLineAutoGraderSites fills that cache, and EnsureSiteExists appends to it
 * when it creates a site in the same drawing.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.CIM.AutoGrader.Analytics;
using TELBEZO.CIM.AutoGrader.CrossSections;
using TELBEZO.CIM.AutoGrader.Tests;
using TELBEZO.CIM.Utilities;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Controls;
using TELBEZO.Wpf.Shared.WpfHelper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Exception = System.Exception;
using Path = System.IO.Path;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {

        /// <summary>
        /// These statics are shared by every open drawing; the site cache records the drawing
        /// that filled it.
        /// </summary>
        static List<ObjectId> selectedObjectIds;
        /// <summary>
        /// Cached site names. Null or empty counts as not loaded, so the next call to
        /// GetFeatureLineAutoGraderSites reads the drawing.
        /// </summary>
        static List<string> _elevationSites;
        /// <summary>
        /// The database the site cache was read from. It is compared by reference with the active
        /// database, so switching to another drawing forces a fresh read instead of returning the
        /// other drawing's sites.
        /// </summary>
        static Database _elevationSitesDb;
        internal static StorageBag storageBag;

        /// <summary>
        /// Resolved on every access, so it follows the drawing that is active at the moment of each
        /// call rather than the one active when the class was first used.
        /// </summary>
        public static CivilDocument civilDoc => CivilApplication.ActiveDocument;
        public static List<ObjectId> SelectedObjectIds { get => selectedObjectIds; set => selectedObjectIds = value; }
        public static List<string> ElevationSites { get => _elevationSites; set => _elevationSites = value; }

        internal static Document AcadDoc => Application.DocumentManager.CurrentDocument;

        /// <summary>
        /// The linear units precision of the current drawing as text; a precision of 4 gives "4".
        /// </summary>
        internal static string Precision => AcadDoc.Database.Luprec.ToString();

        public static void ShowElement(object e)
        {
            System.Windows.MessageBox.Show($"Element is: {e}");
        }

        public static ObservableCollection<ComboBoxItemSurface> GetSurfaces()
        {
            // The list starts with a "None" entry that has no SurfaceHandle set, so a picker can
            // offer no surface. Real surfaces follow from index 1 on, in the order the document
            // returns their ids.
            ObservableCollection<ComboBoxItemSurface> surfaceList = new ObservableCollection<ComboBoxItemSurface>
            {
                new ComboBoxItemSurface { SurfaceName = "None" }
            };

            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Editor.Document.TransactionManager
                .StartTransaction())
            {
                ObjectIdCollection num = civilDoc.GetSurfaceIds();
                if (num.Count > 0)
                {

                    foreach (ObjectId objectId in num)
                    {
                        // The "as" cast yields null for surfaces that are not TIN surfaces, such
                        // as grid surfaces. The null check skips them, so only TIN surfaces are
                        // listed.
                        using (TinSurface surface = tr.GetObject(objectId, OpenMode.ForRead) as TinSurface)
                        {
                            if (surface != null)
                            {
                                ComboBoxItemSurface item = new ComboBoxItemSurface
                                {
                                    SurfaceName = surface.Name,
                                    SurfaceHandle = surface.Handle
                                };

                                surfaceList.Add(item);
                            }
                        }
                    }
                }
            }

            return surfaceList;
        }

        /// <summary>
        /// Returns the name of the surface behind the handle, not a handle. The handle is turned
        /// into an ObjectId in the active database without creating a new entry, then opened as a
        /// TIN surface inside a read-only transaction.
        /// </summary>
        public static string GetSurfaceHandle(Handle handle)
        {
            string surfaceName;
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                ObjectId id = Application.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, handle, 0);
                using (TinSurface surface = tr.GetObject(id, OpenMode.ForRead) as TinSurface)
                {
                    surfaceName = surface.Name;
                }
            }
            return surfaceName;
        }

        /// <summary>
        /// Returns the names of all surface styles in the active document, in the order the style
        /// collection enumerates them.
        /// </summary>
        public static List<String> GetSurfaceStyles()
        {
            List<String> surfaceStyles = new List<string>();
            using (SurfaceStyleCollection styleCollection = CivilApplication.ActiveDocument.Styles.SurfaceStyles)
            {
                foreach (ObjectId id in styleCollection)
                {
                    using (SurfaceStyle style = id.GetObject(OpenMode.ForRead) as SurfaceStyle)
                    {
                        surfaceStyles.Add(style.Name);
                    }
                }
            }
            return surfaceStyles;
        }

        /// <summary>
        /// The keys of the drawing's material dictionary are the material names, returned in
        /// dictionary order for use as the material argument of CreateSurface.
        /// </summary>
        public static List<String> GetAutoGraderMaterials()
        {
            List<String> AG_Materials = new List<string>();
            Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
            {
                using (DBDictionary materialsDict = (DBDictionary)tr.GetObject(acCurDb.MaterialDictionaryId, OpenMode.ForRead))
                {
                    foreach (DBDictionaryEntry dbDictionary in materialsDict)
                    {
                        AG_Materials.Add(dbDictionary.Key);
                    }
                }
            }
            return AG_Materials;
        }

        /// <summary>
        /// Looks up the style id by name, creates a grid or TIN surface with that style, then sets
        /// its description and material. All of this runs in one transaction that is committed at
        /// the end.
        /// </summary>
        public static void CreateSurface(string surfaceName, string description, string surfaceStyle, string material, string surfaceType)
        {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                // Stays the default id when no style has the given name. Names are compared
                // exactly, and if several styles match, the last one enumerated wins.
                ObjectId id = default(ObjectId);
                using (SurfaceStyleCollection styleCollection = civilDoc.Styles.SurfaceStyles)
                {
                    foreach (ObjectId styleId in styleCollection)
                    {
                        using (SurfaceStyle surfaceStyle2 = styleId.GetObject(OpenMode.ForRead) as SurfaceStyle)
                        {
                            if (surfaceStyle2.Name == surfaceStyle)
                            {
                                id = surfaceStyle2.ObjectId;
                            }
                        }
                    }
                }

                // surfaceType must equal "Grid Surface" or "TIN Surface" exactly. Any other value
                // creates no surface, yet the transaction is still committed.
                if (surfaceType == "Grid Surface")
                {
                    // Grid spacing is 25 by 25 drawing units with an orientation of 0.
                    ObjectId gridId = GridSurface.Create(surfaceName, 25, 25, 0, id);
                    using (GridSurface surface = gridId.GetObject(OpenMode.ForWrite) as GridSurface)
                    {
                        // An empty or null description leaves the new surface's default
                        // description in place, while the material is always assigned.
                        if (!string.IsNullOrEmpty(description))
                        {
                            surface.Description = description;
                        }
                        surface.Material = material;
                    }
                }
                else if (surfaceType == "TIN Surface")
                {

                    ObjectId tinId = TinSurface.Create(surfaceName, id);
                    using (TinSurface tinSurface = tinId.GetObject(OpenMode.ForWrite) as TinSurface)
                    {
                        if (!string.IsNullOrEmpty(description))
                        {
                            tinSurface.Description = description;
                        }
                        tinSurface.Material = material;
                    }

                }
                tr.Commit();
            }

        }

        /// <summary>
        /// Returns true only when this call adds a new layer. An existing layer, including one that
        /// had to be unerased, returns false.
        /// </summary>
        public static bool EnsureLayerExists(string layerName)
        {
            bool createdLayer = false;
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            using (Transaction tr = acDoc.TransactionManager.StartTransaction())
            {
                using (LayerTable lt = tr.GetObject(acDoc.Database.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    if (lt.Has(layerName))
                    {

                        ObjectId layerID = lt[layerName];

                        // The table can still report a name whose record is erased. That record is
                        // reopened with openErased and unerased with Erase(false) so the layer
                        // becomes usable again, and the transaction is committed inside the branch
                        // before returning.
                        if (layerID.IsErased)
                        {
                            LayerTableRecord ltr = tr.GetObject(layerID, OpenMode.ForWrite, openErased: true) as LayerTableRecord;
                            ltr.Erase(false);
                            tr.Commit();
                        }



                        // This returns false, so the outcome depends only on the layer name
                        // already being in the table.
                        return createdLayer;
                    }

                    // The new layer gets only its name; every other property keeps its default.
                    LayerTableRecord newLayer = new LayerTableRecord
                    {
                        Name = layerName
                    };

                    // The table was opened ForRead for the lookup and must be upgraded before Add
                    // can change it.
                    lt.UpgradeOpen();
                    lt.Add(newLayer);
                    // Registers the new record with the transaction so the commit below keeps it
                    // in the drawing.
                    tr.AddNewlyCreatedDBObject(newLayer, true);
                    createdLayer = true;
                }
                tr.Commit();
            }
            return createdLayer;
        }

        /// <summary>
        /// Returns true only when it creates the site. Names are matched with a case-sensitive ==,
        /// so "Grading" and "grading" count as different sites.
        /// </summary>
        public static bool EnsureSiteExists(string siteName)
        {
            bool createdSite = false;
            bool siteExists = false;
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                ObjectIdCollection ids = civilDoc.GetSiteIds();

                if (ids.Count > 0)
                {
                    foreach (ObjectId id in ids)
                    {
                        using (Site site = tr.GetObject(id, OpenMode.ForRead) as Site)
                        {
                            if (site.Name == siteName)
                            {
                                siteExists = true;
                                // Stops at the first site with a matching name, since one match is
                                // enough to skip creation.
                                break;
                            }
                        }
                    }
                }

                if (!siteExists)
                {
                    Site.Create(civilDoc, siteName);
                    // A site created here is appended to a filled cache of this drawing, so later
                    // calls to GetFeatureLineAutoGraderSites include it without rereading the
                    // drawing. A missing or empty cache is left so, and the next call reads every
                    // site from the drawing.
                    if (ElevationSites != null && ElevationSites.Count != 0 && _elevationSitesDb == Application.DocumentManager.MdiActiveDocument.Database)
                    {
                        ElevationSites.Add(siteName);
                    }
                    createdSite = true;
                }

                tr.Commit();
            }
            return createdSite;
        }

        /// <summary>
        /// Lists layer names for pickers and leaves out any name containing "DEFPOINTS". The check
        /// is a case-sensitive substring test, so "DEFPOINTS-OLD" is excluded but "Defpoints" is
        /// kept.
        /// </summary>
        public static List<string> GetAutoGraderLayers()
        {
            List<string> ag_Layers = new List<string>();
            Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
            {
                using (LayerTable layerTable = tr.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable)
                {
                    foreach (ObjectId layerId in layerTable)
                    {
                        using (LayerTableRecord layer = tr.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord)
                        {
                            if (!layer.Name.Contains("DEFPOINTS"))
                            {
                                ag_Layers.Add(layer.Name);
                            }
                        }
                    }
                }
                // Committing a transaction that only read objects changes nothing in the drawing.
                tr.Commit();
            }
            return ag_Layers;
        }

        /// <summary>
        /// Returns every feature line style name in the active document, in collection order.
        /// </summary>
        public static List<String> GetFeatureLineStyles()
        {
            List<string> featureLineStyles = new List<string>();
            using (FeatureLineStyleCollection styleCollection = CivilApplication.ActiveDocument.Styles.FeatureLineStyles)
            {
                foreach (ObjectId id in styleCollection)
                {
                    using (FeatureLineStyle style = id.GetObject(OpenMode.ForRead) as FeatureLineStyle)
                    {
                        featureLineStyles.Add(style.Name);
                    }
                }
            }

            return featureLineStyles;
        }

        public static List<string> GetFeatureLineAutoGraderSites()
        {
            // Once the cache has any entry for the active drawing, the drawing is not read again,
            // and sites added by other means do not appear.
            if (ElevationSites != null && ElevationSites.Count != 0 && _elevationSitesDb == Application.DocumentManager.MdiActiveDocument.Database)
            {
                // Hands out a copy, so callers that change the returned list do not change the
                // cache.
                return new List<string>(ElevationSites);
            }

            List<string> siteList = new List<string>();

            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Editor.Document.TransactionManager.StartTransaction())
            {
                ObjectIdCollection num = civilDoc.GetSiteIds();
                if (num.Count > 0)
                {
                    foreach (ObjectId id in num)
                    {
                        using (Site site = tr.GetObject(id, OpenMode.ForRead) as Site)
                        {
                            siteList.Add(site.Name);
                        }
                    }
                }
            }
            // Stores a copy of the result and the drawing it came from. If the drawing has no
            // sites, the cache is empty, so every later call reads the drawing again until a site
            // appears.
            ElevationSites = new List<String>(siteList);
            _elevationSitesDb = Application.DocumentManager.MdiActiveDocument.Database;
            return siteList;
        }
    }
}
