/*
 * Collects drawing entities that act as sheet viewshapes, wraps them in sheet-generator objects,
 * and adds new layers through a dialog. All public lookups go through the two
 * InternalGetHostPolyLinesFromDatabase overloads. These overloads open a transaction on each
 * host's own database, sort each entity into block reference, closed polyline, line or other
 * entity, and keep or drop it according to the SheetGeneratorObjectsOnly user setting and the
 * entity's attached data. The wrappers check the requested type and cast the result. The layout
 * lookups then match viewshapes to print-area block references by score and alignment range. The
 * site lookups filter by plan group, copy sheet names from print-area block attributes and drop
 * duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using TELBEZO.CIM.SheetGenerator.Classes;

namespace TELBEZO.CIM.SheetGenerator
{
    static partial class SheetGenerator
    {
        /// <summary>
        /// Shows the layer dialog until the user enters a name not already in the layer table, or
        /// leaves the dialog with any result other than OK or Retry. It returns the new layer
        /// wrapped in a NamedDBObject, or null when the user cancels or an exception occurs before
        /// the layer is created. If UpdateDatabase is true, the drawing is saved to its own file
        /// name after the commit.
        /// </summary>
        internal static NamedDBObject AddNewLayer(ISheetGeneratorForm parentForm, bool UpdateDatabase)
        {
            NamedDBObject result = null;
            var document = parentForm.Document;
            try
            {
                using (document.LockDocument())
                    using (var transaction = document.Database.TransactionManager.StartTransaction())
                    {
                        // Starting at Retry makes the loop show the dialog at least once.
                        DialogResult dialogResult = DialogResult.Retry;
                        var layerTable = transaction.GetObject(document.Database.LayerTableId, OpenMode.ForRead) as LayerTable;
                        while (dialogResult == DialogResult.Retry)
                        {
                            var match = new LayerForm(UpdateDatabase ? "Save changes?" : string.Empty);
                            match.StartPosition = FormStartPosition.CenterParent;
                            dialogResult = match.ShowDialog(parentForm);
                            if (dialogResult == DialogResult.OK)
                            {
                                var text = match.GetLayerName();
                                // A duplicate name is reported and the result is forced back to
                                // Retry, so the dialog reopens instead of ending the loop.
                                if (layerTable.Has(text))
                                {
                                    Common.HandleException("A layer with this name already exists.", true);
                                    dialogResult = DialogResult.Retry;
                                }
                                else
                                {
                                    LayerTableRecord newRecord = new LayerTableRecord { Name = text };
                                    // The table was opened ForRead, so it must be upgraded to
                                    // write before Add; otherwise Add fails.
                                    layerTable.UpgradeOpen();
                                    ObjectId layerId = layerTable.Add(newRecord);
                                    // Registering the new record with the transaction ties it to
                                    // the Commit or Abort below.
                                    transaction.AddNewlyCreatedDBObject(newRecord, true);
                                    result = new NamedDBObject(new DatabaseInfo(document.Database), layerId, text);
                                }
                            }
                        }
                        // The loop ends only on a result other than Retry, so only OK reaches
                        // Commit; Cancel or any other result aborts, and no layer is added.
                        if (dialogResult == DialogResult.OK)
                        {
                            transaction.Commit();
                            if (UpdateDatabase)
                            {
                                // The save happens after the commit so the written file contains
                                // the new layer.
                                document.Database.SaveAs(document.Name, true, DwgVersion.Current, document.Database.SecurityParameters);
                            }
                        }
                        else
                        {
                            transaction.Abort();
                        }
                    }
            }
            catch (Exception ex)
            {
                // If SaveAs throws here, the layer is already committed and result still refers to
                // it.
                Common.HandleException(ex, "Error adding new layer", null);
            }
            return result;
        }

        /// <summary>
        /// Returns the profile viewshapes whose first print-area candidate scores strictly above 90
        /// and whose candidate extent maps to a coordinate range on the alignment, anchored at the
        /// candidate's lower-left bounds. For example, a score of 90.0 is rejected and 90.5 is
        /// kept.
        /// </summary>
        internal static List<SheetGeneratorPolyline> GetHostPolylinesFromDatabase(Database database, GeneralSettings generalSettings, LayoutsSettings layoutSettings, Civil3DAlignment civil3DAlignment, List<SheetGeneratorBlockReference> profilePrintAreaBlockReferenceCandidates)
        {
            return (from host in GetHostPolylinesFromDatabase(database, SheetGeneratorEntityType.ProfileViewshape, ObjectHostStatus.All)
                    let candidate = Common.FindFirstCandidate(host, profilePrintAreaBlockReferenceCandidates, RangeMatching.TargetCenterInFoundRange)
                    where candidate != null && candidate.Score.HasValue && candidate.Score.Value > 90.0
                    let range = Common.GetObjectCoordinateRange(candidate.PlanCoordinateExtent, civil3DAlignment, new Point2d?(new Point2d(candidate.BoundsMinX, candidate.BoundsMinY)), null)
                    where range.HasValue
                    select host).ToList<SheetGeneratorPolyline>();
        }

        /// <summary>
        /// Builds the mixed list of host objects for one entity type. An outer transaction is held
        /// on the given database while each host is read in its own transaction on the host's
        /// database. Hosts whose DatabaseInfo has no database are skipped. If includeAllObjects is
        /// true, anything found is kept and no entity data is attached. Otherwise, only entities
        /// whose data type matches hostType are kept.
        /// </summary>
        private static List<SheetGeneratorBaseDBObject> InternalGetHostPolyLinesFromDatabase(Database database, SheetGeneratorEntityType hostType, ObjectHostStatus hostStatus)
        {
            var list = new List<SheetGeneratorBaseDBObject>();
            bool isPolylineType = hostType.IsPolylineType();
            // The setting is inverted: when SheetGeneratorObjectsOnly is false, every object is
            // included regardless of its entity data.
            bool includeAllObjects = !UserSettings.GetSettings().SheetGeneratorObjectsOnly;
            var autoCADBlockDefinitions = GetAutoCADBlockDefinitions(database, hostStatus);
            using (var hostTransaction = database.TransactionManager.StartTransaction())
            {
                // Polyline types are read from the database and filtered by hostStatus. Other
                // types come from the layout, where hostStatus is not applied.
                foreach (var host in isPolylineType ? GetHostsFromDatabase(database, hostType.AsEntityType(), hostStatus) : GetHostsFromLayout(database, hostType.AsEntityType()))
                {
                    var hostDatabase = host.DatabaseInfo.Database;
                    if (hostDatabase != null)
                    {
                        var id = host.GetObjectId(hostDatabase);
                        using (var transaction = hostDatabase.TransactionManager.StartTransaction())
                        {
                            // The data can be null for entities that carry none, and IsUserDefined
                            // then rejects the entity.
                            var userSystemData = GetSysDetailByHostEntityId(id, hostDatabase, transaction);
                            using (var entity = transaction.GetObject(id, OpenMode.ForRead) as Entity)
                            {
                                var blockReference = entity as BlockReference;
                                var polyline = entity as Polyline;
                                var line = entity as Line;
                                if (blockReference != null)
                                {
                                    // Block references are kept only when their block definition
                                    // resolves against the definitions gathered above.
                                    if (includeAllObjects || IsUserDefined(userSystemData, hostType))
                                    {
                                        var polylineBlockReference = new SheetGeneratorBlockReference(host.DatabaseInfo, blockReference, autoCADBlockDefinitions);
                                        if (polylineBlockReference.GetBlockDefinition() != null)
                                        {
                                            list.Add(polylineBlockReference);
                                        }
                                    }
                                }
                                else if (polyline != null)
                                {
                                    // Open polylines are dropped in both modes; only closed
                                    // outlines can serve as viewshapes.
                                    if (polyline.Closed)
                                    {
                                        if (includeAllObjects)
                                        {
                                            // In all-objects mode the wrapper gets null data, even
                                            // if the entity carries some.
                                            list.Add(new SheetGeneratorPolyline(host.DatabaseInfo, id, entity.Layer, null));
                                        }
                                        else if (IsUserDefined(userSystemData, hostType))
                                        {
                                            list.Add(new SheetGeneratorPolyline(host.DatabaseInfo, id, entity.Layer, userSystemData));
                                        }
                                    }
                                }
                                else if (line != null)
                                {
                                    if (includeAllObjects)
                                    {
                                        list.Add(new SheetGeneratorLine(line, host.DatabaseInfo, null));
                                    }
                                    else if (IsUserDefined(userSystemData, hostType))
                                    {
                                        list.Add(new SheetGeneratorLine(line, host.DatabaseInfo, userSystemData));
                                    }
                                }
                                else if (includeAllObjects)
                                {
                                    list.Add(new SheetGeneratorEntity(host.DatabaseInfo, id, entity.Layer, null));
                                }
                                else if (IsUserDefined(userSystemData, hostType))
                                {
                                    list.Add(new SheetGeneratorEntity(host.DatabaseInfo, id, entity.Layer, userSystemData));
                                }
                            }
                            // Committing only ends the transaction; nothing was opened for write.
                            transaction.Commit();
                        }
                    }
                }
                hostTransaction.Commit();
            }
            return list;
        }

        /// <summary>
        /// Site counterpart of the overload above. It reads site entity data, and every
        /// user-defined acceptance also requires the data's PlanGroupId to equal planGroup.Id.
        /// Several branches treat includeAllObjects differently from the non-site version, as noted
        /// below.
        /// </summary>
        private static List<SheetGeneratorBaseDBObject> InternalGetHostPolyLinesFromDatabase(Database database, SheetGeneratorEntityType hostType, ObjectHostStatus hostStatus, PlanGroup planGroup)
        {
            var list = new List<SheetGeneratorBaseDBObject>();
            var isPolylineType = hostType.IsPolylineType();
            var includeAllObjects = !UserSettings.GetSettings().SheetGeneratorObjectsOnly;
            var autoCADBlockDefinitions = GetAutoCADBlockDefinitions(database, hostStatus);
            using (var hostTransaction = database.TransactionManager.StartTransaction())
            {
                foreach (var host in isPolylineType ? GetHostsFromDatabase(database, hostType.AsEntityType(), hostStatus) : GetHostsFromLayout(database, hostType.AsEntityType()))
                {
                    var hostDatabase = host.DatabaseInfo.Database;
                    if (hostDatabase != null)
                    {
                        var id = host.GetObjectId(hostDatabase);
                        using (var transaction = hostDatabase.TransactionManager.StartTransaction())
                        {
                            var userSystemData = GetSheetGeneratorSiteEntityData(id, hostDatabase, transaction);
                            using (var entity = transaction.GetObject(id, OpenMode.ForRead) as Entity)
                            {
                                var blockReference = entity as BlockReference;
                                var polyline = entity as Polyline;
                                var line = entity as Line;
                                if (blockReference != null)
                                {
                                    // In all-objects mode, block references are accepted without
                                    // any plan-group check.
                                    if (includeAllObjects || (IsUserDefined(userSystemData, hostType) && userSystemData.PlanGroupId == planGroup.Id))
                                    {
                                        var sheetGeneratorSiteBlockReference = new SheetGeneratorSiteBlockReference(host.DatabaseInfo, blockReference, autoCADBlockDefinitions);
                                        if (sheetGeneratorSiteBlockReference.GetBlockDefinition() != null)
                                        {
                                            list.Add(sheetGeneratorSiteBlockReference);
                                        }
                                    }
                                }
                                else if (polyline != null)
                                {
                                    // Polylines ignore includeAllObjects here. They must be
                                    // closed, carry matching site data and belong to the plan
                                    // group.
                                    if (polyline.Closed && IsUserDefined(userSystemData, hostType) && userSystemData.PlanGroupId == planGroup.Id)
                                    {
                                        list.Add(new SheetGeneratorSitePolyline(host.DatabaseInfo, id, entity.Layer, userSystemData));
                                    }
                                }
                                else if (line != null)
                                {
                                    // In all-objects mode a line still needs site data with the
                                    // matching plan group, but the wrapper is built without that
                                    // data.
                                    if (includeAllObjects && userSystemData != null && userSystemData.PlanGroupId == planGroup.Id)
                                    {
                                        list.Add(new SheetGeneratorSiteLine(line, host.DatabaseInfo, null));
                                    }
                                    else if (IsUserDefined(userSystemData, hostType) && userSystemData.PlanGroupId == planGroup.Id)
                                    {
                                        list.Add(new SheetGeneratorSiteLine(line, host.DatabaseInfo, userSystemData));
                                    }
                                }
                                else if (includeAllObjects)
                                {
                                    list.Add(new SheetGeneratorSiteEntity(host.DatabaseInfo, id, entity.Layer, null));
                                }
                                else if (IsUserDefined(userSystemData, hostType) && userSystemData.PlanGroupId == planGroup.Id)
                                {
                                    list.Add(new SheetGeneratorSiteEntity(host.DatabaseInfo, id, entity.Layer, userSystemData));
                                }
                            }
                            transaction.Commit();
                        }
                    }
                }
                hostTransaction.Commit();
            }
            return list;
        }

        /// <summary>
        /// HasFlag treats hostType as a flag set: it is true when every bit of data.Type is set in
        /// hostType. For example, if hostType combines PlanViewshape and ProfileViewshape, data of
        /// either type passes. A data type whose value is zero would always pass.
        /// </summary>
        private static bool IsUserDefined(SheetGeneratorEntityData data, SheetGeneratorEntityType hostType)
        {
            return data != null && hostType.HasFlag(data.Type);
        }

        private static bool IsUserDefined(SheetGeneratorSiteEntityData data, SheetGeneratorEntityType hostType)
        {
            return data != null && hostType.HasFlag(data.Type);
        }

        /// <summary>
        /// The host type must be a polyline type. Every element the internal lookup returns must
        /// also be a SheetGeneratorPolyline, because Cast raises InvalidCastException on any other
        /// wrapper.
        /// </summary>
        internal static List<SheetGeneratorPolyline> GetHostPolylinesFromDatabase(Database database, SheetGeneratorEntityType hostType, ObjectHostStatus hostStatus)
        {
            if (!hostType.IsPolylineType())
            {
                throw new InvalidOperationException("Hosttype is not a polyline type");
            }
            return InternalGetHostPolyLinesFromDatabase(database, hostType, hostStatus).Cast<SheetGeneratorPolyline>().ToList();
        }

        /// <summary>
        /// Site version: results are limited to the plan group, and each element must be a
        /// SheetGeneratorSitePolyline for the cast to succeed.
        /// </summary>
        internal static List<SheetGeneratorSitePolyline> GetHostPolylinesFromDatabase(Database database, SheetGeneratorEntityType hostType, ObjectHostStatus hostStatus, PlanGroup planGroup)
        {
            if (!hostType.IsPolylineType())
            {
                throw new InvalidOperationException("Hosttype is not a polyline type");
            }
            return InternalGetHostPolyLinesFromDatabase(database, hostType, hostStatus, planGroup).Cast<SheetGeneratorSitePolyline>().ToList();
        }

        /// <summary>
        /// Uses the same polyline-type check as the polyline wrappers, but casts to
        /// SheetGeneratorLine, so every returned element must be a line wrapper.
        /// </summary>
        internal static List<SheetGeneratorLine> GetHostLinesFromDatabase(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostStatus)
        {
            if (type.IsPolylineType())
            {
                return InternalGetHostPolyLinesFromDatabase(database, type, hostStatus).Cast<SheetGeneratorLine>().ToList();
            }
            throw new InvalidOperationException("Hosttype is not a polyline type");
        }

        /// <summary>
        /// Site line version, filtered by plan group; each element must be a
        /// SheetGeneratorSiteLine.
        /// </summary>
        internal static List<SheetGeneratorSiteLine> GetHostLinesFromDatabase(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostStatus, PlanGroup planGroup)
        {
            if (type.IsPolylineType())
            {
                return InternalGetHostPolyLinesFromDatabase(database, type, hostStatus, planGroup).Cast<SheetGeneratorSiteLine>().ToList();
            }
            throw new InvalidOperationException("Hosttype is not a polyline type");
        }

        /// <summary>
        /// Unlike the wrappers above, this proceeds only when the type is not a polyline type, so
        /// its hosts come from GetHostsFromLayout.
        /// </summary>
        internal static List<SheetGeneratorPolyline> GetSheetGeneratorPolylinesFromDatabase(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostStatus)
        {
            if (!type.IsPolylineType())
            {
                return InternalGetHostPolyLinesFromDatabase(database, type, hostStatus).Cast<SheetGeneratorPolyline>().ToList<SheetGeneratorPolyline>();
            }
            throw new InvalidOperationException("Hosttype is not a polyline type");
        }

        /// <summary>
        /// Site counterpart: proceeds only for types that are not polyline types, and limits
        /// results to the plan group.
        /// </summary>
        internal static List<SheetGeneratorSitePolyline> GetSheetGeneratorSitePolylinesFromDatabase(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostStatus, PlanGroup planGroup)
        {
            if (!type.IsPolylineType())
            {
                return InternalGetHostPolyLinesFromDatabase(database, type, hostStatus, planGroup).Cast<SheetGeneratorSitePolyline>().ToList<SheetGeneratorSitePolyline>();
            }
            throw new InvalidOperationException("Hosttype is not a polyline type");
        }

        /// <summary>
        /// Picks plan viewshapes if any plan layout option is set, and profile viewshapes
        /// otherwise. It keeps only those whose best plan print-area candidate scores above 90 and
        /// whose candidate extent maps to a range on the named alignment. With PlanAndProfile, the
        /// result is narrowed further by overlap.
        /// </summary>
        internal static List<SheetGeneratorPolyline> GetHostPolylinesFromLayout(Database database, GeneralSettings generalSettings, LayoutsSettings settings)
        {
            var civil3DAlignment = GetCivil3dAlignmentByName(database, settings.AlignmentName);
            bool isPlanLayout = settings.PlanAndPlan || settings.PlanAndProfile || settings.PlanOnly;
            SheetGeneratorEntityType viewshapeType = isPlanLayout ? SheetGeneratorEntityType.PlanViewshape : SheetGeneratorEntityType.ProfileViewshape;

            // An empty last argument is passed to both block lookups, and every host status is
            // included.
            var planPrintAreaBlockReferenceCandidates = GetBlockReference(database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, generalSettings.PlanPrintAreaBlockName, "").ToList();
            var profilePrintAreaBlockReferenceCandidates = GetBlockReference(database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.All, generalSettings.ProfilePrintAreaBlockName, "").ToList();

            List<SheetGeneratorPolyline> viewshapes = (from host in GetHostPolylinesFromDatabase(database, viewshapeType, ObjectHostStatus.All)
                                                       let planMatch = planPrintAreaBlockReferenceCandidates.FindBestHostCandidate(1, host, RangeMatching.TargetCenterInFoundRange)
                                                       let isPlanMatch = (planMatch != null && planMatch.Score.HasValue && planMatch.Score.Value > 90.0)
                                                       let profileMatch = profilePrintAreaBlockReferenceCandidates.FindBestHostCandidate(1, host, RangeMatching.TargetCenterInFoundRange)
                                                       let isProfileMatch = (profileMatch != null && profileMatch.Score.HasValue && profileMatch.Score.Value > 90.0)
                                                       let range = isPlanMatch ? civil3DAlignment.GetObjectCoordinateRange(planMatch.PlanCoordinateExtent, 0.0, 0.0) : null
                                                       where isPlanMatch && range.HasValue
                                                       select host).ToList<SheetGeneratorPolyline>();

            // planViewshapes here holds the profile viewshapes that pass the filter of the
            // overload at the top. A viewshape is kept only when one of them overlaps it.
            if (settings.PlanAndProfile)
            {
                // Get a full list of polylines and find plan matches that overlay them
                List<SheetGeneratorPolyline> planViewshapes = GetHostPolylinesFromDatabase(database, generalSettings, settings, civil3DAlignment, profilePrintAreaBlockReferenceCandidates);
                // Iterating backwards keeps RemoveAt from shifting entries not yet visited. For
                // example, with three items, removing index 2 and then 1 leaves index 0 in place.
                for (int i = viewshapes.Count() - 1; i > -1; i--)
                {
                    // Check overlap
                    if (!FindOverlappingHost(viewshapes[i], planViewshapes, RangeMatching.TargetCenterInFoundRange).IsOverlapping())
                    {
                        viewshapes.RemoveAt(i);
                    }
                }
            }

            return viewshapes;
        }

        /// <summary>
        /// Returns the plan viewshapes of one plan group. If showPlanViewshapes is true, each
        /// viewshape takes its sheet name from the first attribute of an intersecting print-area
        /// block. Duplicates are removed in both cases.
        /// </summary>
        internal static List<SheetGeneratorSitePolyline> GetHostPolylinesFromSiteLayout(Database database, TELBEZO.CIM.SheetGenerator.Classes.SiteSettings settings, TELBEZO.CIM.SheetGenerator.Classes.SiteLayoutsSettings siteLayoutSettings, PlanGroup planGroup, bool showPlanViewshapes = true)
        {
            SheetGeneratorEntityType viewshapeType = SheetGeneratorEntityType.PlanViewshape;

            var planPrintAreaBlockReferenceCandidates = GetSiteGeneratorBlockReferencesBySheetAndPlanGroup(database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, settings.PlanPrintAreaBlockName, planGroup, "").ToList();

            List<SheetGeneratorSitePolyline> viewshapes = GetHostPolylinesFromDatabase(database, viewshapeType, ObjectHostStatus.All, planGroup);

            if (showPlanViewshapes == true)
            {
                // The document is looked up from the database so it can be locked for each read
                // below.
                var dbDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.GetDocument(database);

                foreach (var viewShp in viewshapes)
                {
                    // Find the one that is a print area
                    var prtAreaBlock = planPrintAreaBlockReferenceCandidates.Where(v => v.PlanCoordinateExtent.IntersectWith(viewShp.PlanCoordinateExtent)).FirstOrDefault();
                    if (prtAreaBlock == null)
                    {
                        continue;
                    }
                    using (dbDocument.LockDocument())
                    {
                        // The transaction is disposed without Commit, which aborts it; it is used
                        // only to read the attribute.
                        using (Transaction trans = dbDocument.TransactionManager.StartTransaction())
                        {
                            var blockRef = trans.GetObject(prtAreaBlock.BlockReferenceId, OpenMode.ForRead) as BlockReference;
                            // Only the first attribute is read. A block without attributes leaves
                            // the sheet name unchanged.
                            if (blockRef.AttributeCollection.Count > 0)
                            {
                                var dbText = trans.GetObject(blockRef.AttributeCollection[0], OpenMode.ForRead) as AttributeReference;

                                viewShp.SetSheetName(dbText.TextString);
                            }
                        }
                    }
                }
            }

            // Viewshapes whose IsDuplicate is set are dropped, whether or not names were assigned
            // above.
            return viewshapes.Where(x => x.IsDuplicate == null).ToList();
        }
    }
}
