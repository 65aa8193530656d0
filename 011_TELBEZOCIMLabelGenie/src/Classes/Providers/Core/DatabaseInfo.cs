using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Extensions;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using CV = TELBEZO.CIM.LabelGenie.Extensions.Constants.DatabaseInfo;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using AcDoc = Autodesk.AutoCAD.ApplicationServices.Document;
using AcBTR = Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
using AcBT = Autodesk.AutoCAD.DatabaseServices.BlockTable;
using AcOm = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using AcMatrix = Autodesk.AutoCAD.Geometry.Matrix3d;


namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    /// <summary>
    /// Container for information about drawings, and the information about each drawing referenced by that top level drawing.
    /// </summary>
    internal class DatabaseInfo
    {

        private readonly Database MasterDrawingAcDatabase;
        private readonly ReadDatabaseInfo MasterDrawingInfo;
        private readonly ReadOnlyCollection<ReadDatabaseInfo> Xref;
        private readonly AcDoc MasterDwg;
        private string DatabaseName;

        private LocationsInfo DatabaseLocationsInfo;

        /// <summary>
        /// Built for the active document, under the fixed display name for the current drawing
        /// rather than its file name.
        /// </summary>
        public static DatabaseInfo CurrentDrawingInfo()
        {
            return
                new DatabaseInfo(AcApp.DocumentManager.CurrentDocument)
                {
                    DisplayName = CV.CurrentDrawingDisplayName
                };
        }

        /// <summary>
        /// For a side database with no document, DatabaseDocument stays null and the display name
        /// is the file name the drawing was opened from.
        /// </summary>
        public DatabaseInfo(Database masterDwg)
        {
            DisplayName = masterDwg.OriginalFileName;
            MasterDrawingAcDatabase = masterDwg;
            // The master drawing is its own reference frame, so its transform is the identity.
            MasterDrawingInfo = new ReadDatabaseInfo(Database, AcMatrix.Identity);
            // Xrefs are resolved first so the graph nodes carry loaded databases; the document
            // constructor does not resolve, relying on the open document's state.
            masterDwg.ResolveXrefs(true, false);
            // The list is materialised once, so later changes to the drawing's references are not
            // reflected in this instance.
            Xref =
                Database.GetXrefNodes().SelectMany(node => ReadDatabaseInfo.ExternalReference(Database, node)).ToList().AsReadOnly();
        }

        public DatabaseInfo(AcDoc masterDwg)
        {
            MasterDwg = masterDwg;
            DisplayName = masterDwg.Name;
            MasterDrawingAcDatabase = masterDwg.Database;
            MasterDrawingInfo = new ReadDatabaseInfo(Database, AcMatrix.Identity);
            Xref =
                Database.GetXrefNodes().SelectMany(node => ReadDatabaseInfo.ExternalReference(Database, node)).ToList().AsReadOnly();
        }

        /// <summary>
        /// The drawing from which all the external references are referenced.
        /// </summary>
        public Database Database => MasterDrawingAcDatabase;

        /// <summary>
        /// The readonly information for the drawing.
        /// </summary>
        private ReadDatabaseInfo DrawingInfo => MasterDrawingInfo;

        /// <summary>
        /// The readonly collection of referenced drawings and the information about their placement relative
        /// to the master drawing.
        /// </summary>
        private ReadOnlyCollection<ReadDatabaseInfo> DatabaseXrefInfoCollection => Xref;

        /// <summary>
        /// Returns the master drawing's information, optionally followed by its referenced drawings and their information.
        /// </summary>
        /// <param name="includeXrefs"></param>
        public IEnumerable<ReadDatabaseInfo> DatabaseInformation(bool includeXrefs)
        {
            // The master drawing always comes first, so callers can treat the first item as the
            // host of every following xref.
            yield return DrawingInfo;
            if (includeXrefs)
            {
                foreach (var xref in DatabaseXrefInfoCollection)
                {
                    yield return xref;
                }
            }
        }

        public AcDoc DatabaseDocument => MasterDwg;

        public string DisplayName
        {
            get => DatabaseName;
            private set => DatabaseName = value;
        }

        /// <summary>
        /// Optional; stays null until a caller assigns it.
        /// </summary>
        public LocationsInfo DataLocationsInfo
        {
            get => DatabaseLocationsInfo;
            set => DatabaseLocationsInfo = value;
        }
    }

    /// <summary>
    /// Container for readonly information about a drawing.
    /// </summary>
    internal class ReadDatabaseInfo
    {
        private readonly Database DebugAcDatabase;
        private readonly AcMatrix DebugTransform;

        public ReadDatabaseInfo(Database dwg, AcMatrix xform)
        {
            DebugAcDatabase = dwg;
            DebugTransform = xform;
        }

        /// <summary>
        /// The drawing from which the information in this container are referenced.
        /// </summary>
        public Database DebugDatabase => DebugAcDatabase;

        /// <summary>
        /// The transform based on the block table record id from which this information is
        /// referenced.
        /// </summary>
        public AcMatrix DebugInfo => DebugTransform;

        /// <summary>
        /// Returns the information for each model space placement of the referenced drawing.
        /// </summary>
        public static IEnumerable<ReadDatabaseInfo> ExternalReference(Database masterDatabase, XrefGraphNode dwgRef)
        {
            // Each call opens its own transaction on the master database, one per xref node.
            using (var tr = masterDatabase.TransactionManager.StartTransaction())
            {
                using (var btr = tr.ToOpen<AcBTR>(dwgRef.BlockTableRecordId, AcOm.ForRead))
                using (var bt = tr.ToOpen<AcBT>(masterDatabase.BlockTableId, AcOm.ForRead))
                {
                    // Direct references only, including erased ones; a reference placed nowhere
                    // yields an empty list, so that node adds nothing to the collection.
                    var EntInCollection = btr.GetBlockReferenceIds(true, false);
                    List<ReadDatabaseInfo> ExtDraw = new List<ReadDatabaseInfo>();
                    foreach (ObjectId e in EntInCollection)
                    using (var blockRef = tr.ToOpen<BlockReference>(e, AcOm.ForRead))
                    {
                        // Only placements owned directly by model space count; references nested
                        // in other blocks or placed on layouts are left out.
                        if (blockRef.OwnerId.Equals(bt[AcBTR.ModelSpace]))
                            ExtDraw.Add(
                                new ReadDatabaseInfo(dwgRef.Database, blockRef.CompoundObjectTransform));
                    }

                    // The list is built before returning so all objects are read while the
                    // transaction and records are still open; lazy enumeration after disposal
                    // would fail.
                    return ExtDraw;
                }
            }
        }
    }
}
