/*
 * Builds small preview graphics for source objects as block definitions in the current drawing and
 * returns the id of the block definition. GetGraphicsObjectId works in one of two ways. For
 * objects in the current document it builds the graphics in place. For objects in an external
 * database it builds them there, with that database made the working database, and then clones
 * them into the current model space. CreateFormatAppliedBlockReference chooses how to build the
 * graphics from the object type: COGO points, MLeaders, block references, parcel area fills, or a
 * plain line or hatch. Each builder wraps its graphics in a new block table record and places a
 * temporary reference at the origin, which GetGraphicsObjectId erases once the definition id has
 * been read.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.Civil;
using TELBEZO.CIM.DataWizard.AppContextSettings.ToolSettingTypes;
using TELBEZO.CIM.DataWizard.CompressionTools.ToolSettingTypes.ObjectDataView;
using TELBEZO.CIM.DataWizard.ObjectDataView;
using TELBEZO.CIM.DataWizard.ObjectDataView.Excel;
using TELBEZO.CIM.DataWizard.Utilities;
using TELBEZO.Products.Data.ToolSettings;
using TELBEZO.Util.Civil;
using TELBEZO.Util.Compression;
using TELBEZO.Util.ObjectData;
using TELBEZO.Wpf.Shared;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MLeader = Autodesk.AutoCAD.DatabaseServices.MLeader;
using Solid3d = Autodesk.AutoCAD.DatabaseServices.Solid3d;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    ///   Creates a new Excel file with the object data information stored in the Civil 3D drawing.
    /// </summary>
    internal partial class DataWizard : ProgressReporter
    {
        #region CreateFormatAppliedBlockReference Methods
        #region GetGraphicsObjectId Method
        /// <summary>
        ///   Adds the graphics for the source object and returns its ObjectId in the target Database.
        ///   These objects do not appear in the Parcel Table, so we must add the graphics
        ///   ourselves.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="sourceObjectInfo"></param>
        /// <param name="tableHandle"></param>
        /// <param name="externalDatabases"></param>
        /// <param name="settings"></param>
        private static ObjectId GetGraphicsObjectId(Transaction transaction, DBObjectInfo sourceObjectInfo,
            long tableHandle, Dictionary<string, Database> externalDatabases, DataWizardSettings settings)
        {
            // Despite its name, this ends up holding the block table record id, not a reference
            // id, and stays ObjectId.Null for a null source, a failed build or an xref-based
            // block.
            var blockRefererenceId = ObjectId.Null;
            if (sourceObjectInfo != null)
            {
                // Holds the temporary reference in the current drawing, whether it was created
                // directly or cloned in from an external database.
                var createdBlockReferenceId = ObjectId.Null;
                var createBlockReference = false;
                if (sourceObjectInfo.DatabaseInfo.IsCurrentDocument)
                {                    
                    // The builders return the id of a reference placed in model space, or
                    // ObjectId.Null for skipped objects such as Solid3d or parcels whose area fill
                    // is hidden.
                    createdBlockReferenceId = CreateFormatAppliedBlockReference(transaction, Document.Database, sourceObjectInfo, settings);
                    if (!createdBlockReferenceId.Equals(ObjectId.Null))
                    {
                        using (var br = transaction.GetObject(createdBlockReferenceId, OpenMode.ForRead) as BlockReference)
                        {
                            using (var btr = transaction.GetObject(br.BlockTableRecord, OpenMode.ForWrite) as BlockTableRecord)
                            {
                                // Renames the new definition to "*A", the anonymous-block prefix,
                                // so its generated name does not stay visible as a named block in
                                // the drawing.
                                btr.Name = "*A";
                            }
                        }
                        // Records the new reference against the owning table identified by
                        // tableHandle before the reference is erased further down.
                        WriteBlockReferenceOwnerTableData(transaction, tableHandle, createdBlockReferenceId);
                        createBlockReference = true;
                    }
                }
                else
                {
                    // External objects are built inside their own database, which is looked up
                    // from or added to the shared externalDatabases dictionary.
                    var database = GetOrOpenExternalDatabase(externalDatabases, sourceObjectInfo);
                    if (database != null)
                    {
                        using (var newTransaction = database.TransactionManager.StartTransaction())
                        {
                            // The external database is made the working database while its
                            // graphics are built, then the previous one is restored before cloning
                            // into the current drawing.
                            var previouslyCurrentDatabase = HostApplicationServices.WorkingDatabase;
                            HostApplicationServices.WorkingDatabase = database;
                            var nestedBlockReferenceId = CreateFormatAppliedBlockReference(newTransaction, database, sourceObjectInfo, settings);
                            HostApplicationServices.WorkingDatabase = previouslyCurrentDatabase;
                            if (!nestedBlockReferenceId.Equals(ObjectId.Null))
                            {
                                createBlockReference = true;
                                var idCollection = new ObjectIdCollection
                                {
                                    nestedBlockReferenceId
                                };
                                var idMapping = new IdMapping();
                                using (var blockTableRecord = GetModelSpaceBlockTableRecord(transaction, Document.Database, OpenMode.ForWrite))
                                {
                                    // Deep-clones the temporary reference, together with the block
                                    // definitions it depends on, into the current model space;
                                    // MangleName gives a clone a new name when it clashes with an
                                    // existing record instead of overwriting it.
                                    database.WblockCloneObjects(idCollection, blockTableRecord.Id, idMapping, DuplicateRecordCloning.MangleName, false);
                                }
                                // The mapping translates the external reference id into the id of
                                // its clone in the current drawing.
                                createdBlockReferenceId = idMapping[nestedBlockReferenceId].Value;
                                // Visits every cloned block table record, including nested
                                // definitions pulled in by the clone, and gives any that are not
                                // already anonymous the "*A" name so they do not show up as named
                                // blocks.
                                foreach (var clonedOjbectId in idMapping.Cast<IdPair>().Where(pair => pair.IsCloned && pair.Value.ObjectClass == RXObject.GetClass(typeof(BlockTableRecord))).Select(pair => pair.Value))
                                {
                                    using (var btr = transaction.GetObject(clonedOjbectId, OpenMode.ForWrite) as BlockTableRecord)
                                    {
                                        if (!btr.IsAnonymous)
                                        {
                                            btr.Name = "*A";
                                        }
                                    }
                                }
                                WriteBlockReferenceOwnerTableData(transaction, tableHandle, createdBlockReferenceId);
                            }
                            // Commits the external transaction whether or not a reference was
                            // created there.
                            newTransaction.Commit();
                        }
                    }
                }
                // Runs for both paths; at this point createdBlockReferenceId always refers to a
                // reference in the current drawing, which is opened for write so it can be erased.
                if (createBlockReference)
                {
                    using (var br = transaction.GetObject(createdBlockReferenceId, OpenMode.ForWrite) as BlockReference)
                    {
                        if (!br.BlockTableRecord.Equals(ObjectId.Null))
                        {
                            using (var btr = transaction.GetObject(br.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                            {
                                // Block references to xrefs should not be allowed when they would be the block and only object in the block.
                                if (btr.IsFromExternalReference)
                                {
                                    // A block that comes from an external reference yields
                                    // ObjectId.Null, but the temporary reference is still erased
                                    // below.
                                    blockRefererenceId = ObjectId.Null;
                                }
                                else
                                {
                                    blockRefererenceId = br.BlockTableRecord;
                                }
                            }
                        }
                        // Only the block definition is kept; the reference existed only to create
                        // it, so erasing it leaves no stray entity at the origin of model space.
                        br.Erase();
                    }
                }
            }
            return blockRefererenceId;
        }
        #endregion
        #region CreateFormatAppliedBlockReference
        /// <summary>
        ///   Creates a Block Reference that has the display formatting as specified in
        ///   the source object for display in the target Database with the specified format.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="database"></param>
        /// <param name="sourceObjectInfo"></param>
        /// <param name="settings"></param>
        private static ObjectId CreateFormatAppliedBlockReference(Transaction transaction, Database database, DBObjectInfo sourceObjectInfo, DataWizardSettings settings)
        {
            // Resolves the source object's id inside the given database, which may be the current
            // drawing or an external one.
            ObjectId graphicsObjectId = sourceObjectInfo.GetCurrentId(database);
            using (var sourceObject = transaction.GetObject(graphicsObjectId, OpenMode.ForRead))
            {
                switch (sourceObject)
                {
                    case CogoPoint cogoPoint:
                        // COGO points have their own builder, which also receives the settings.
                        return CreateNewCogoPointBlockTableRecordWithColorAndLinetypeAndCreateReferene(transaction, database, sourceObjectInfo, cogoPoint, settings);
                    case MLeader mLeader:
                        {
                            // MLeader content is rebuilt from its content block, scaled by the
                            // viewport and annotation scale factor.
                            var referenceScale = GetReferenceScaling(settings, mLeader);
                            return CreateNewBlockTableRecordWithColorAndLinetypeAndCreateReference(transaction, database, sourceObjectInfo, mLeader.BlockContentId, referenceScale);
                        }
                    case BlockReference reference:
                        {
                            var referenceScale = GetReferenceScaling(settings, reference);
                            // Combines the display scale with the reference's own scale factors.
                            // For example, a uniform factor of 2 from GetReferenceScaling and
                            // reference scale factors of (3,3,1) give (6,6,2).
                            referenceScale *= reference.ScaleFactors;
                            return CreateNewBlockTableRecordWithColorAndLinetypeAndCreateReference(transaction, database, sourceObjectInfo, reference.BlockTableRecord, referenceScale);
                        }
                    case Parcel parcel:
                        // Parcels build their graphics from the style's area-fill hatch rather
                        // than from their geometry.
                        return GetParcelGraphicsBlock(transaction, database, settings, parcel);
                    case Solid3d:
                        /* We don't deal with Solid3d objects, because their graphics are only visible when 
                         * the document contains a 3D visual style.  Therefore, they are not legible in
                         * Data Views, where there is no styling at all. */
                        return ObjectId.Null;
                    default:
                        // Any other object becomes a line or hatch sample sized from the settings.
                        return CreateNewLineOrHatchBlockTableRecordWithColorAndLinetypeAndCreateReference(transaction, database, sourceObjectInfo, sourceObject, settings);
                }
            }
        }
        /// <summary>
        ///   Return an ObjectId for either a Hatch or a Block of line and curve graphics from the 
        ///   parcel depending on whether the Hatch or Area is visible in the source drawing.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="database"></param>
        /// <param name="settings"></param>
        /// <param name="parcel"></param>
        private static ObjectId GetParcelGraphicsBlock(Transaction transaction, Database database, DataWizardSettings settings, Parcel parcel)
        {
            // The parcel's style decides what is drawn; the parcel geometry itself is not used.
            var graphicsObjectId = parcel.StyleId;
            using (var style = graphicsObjectId.GetObject(OpenMode.ForRead) as ParcelStyle)
            {
                var areaDiplayStyle = style.GetDisplayStylePlan(ParcelDisplayStyleType.AreaFill);
                if (!areaDiplayStyle.Visible)
                {
                    // When the area fill is hidden in plan, no graphics are produced, and
                    // GetGraphicsObjectId then returns ObjectId.Null.
                    return ObjectId.Null;
                }
                var hatchDisplayStyle = style.GetAreaFillHatchDisplayStylePlan();
                using (var bt = database.BlockTableId.GetObject(OpenMode.ForWrite) as BlockTable)
                {
                    using (var modelSpace = GetModelSpaceBlockTableRecord(transaction, database, OpenMode.ForWrite))
                    using (var btr = new BlockTableRecord())
                    {
                        // The new definition is added to the block table and the transaction
                        // before any hatch is appended to it.
                        btr.Name = GetBlockName();
                        bt.Add(btr);
                        transaction.AddNewlyCreatedDBObject(btr, true);
                        var viewport = settings.SourceSettings.GetViewport(transaction, database);
                        // Falls back to a factor of 1 when the source settings yield no viewport.
                        // For example, a pattern scale of 2 with a viewport custom scale of 0.5
                        // gives a hatch scale of 1.
                        var viewportCustomScale = viewport?.CustomScale ?? 1;
                        switch (hatchDisplayStyle.HatchType)
                        {
                            case HatchType.PredefinedPattern:
                                AddHatchToBlockTableRecord(transaction, btr, settings, areaDiplayStyle.Layer, hatchDisplayStyle.Pattern, HatchPatternType.PreDefined, HatchStyle.Normal,
                                    hatchDisplayStyle.ScaleFactor * viewportCustomScale, hatchDisplayStyle.Angle);
                                break;
                            case HatchType.CustomPattern:
                                AddHatchToBlockTableRecord(transaction, btr, settings, areaDiplayStyle.Layer, hatchDisplayStyle.Pattern, HatchPatternType.CustomDefined, HatchStyle.Normal,
                                    hatchDisplayStyle.ScaleFactor * viewportCustomScale, hatchDisplayStyle.Angle);
                                break;
                            case HatchType.SolidFill:
                                // Solid fill ignores the style's scale and angle and passes the
                                // constant values 1 and 1.
                                AddHatchToBlockTableRecord(transaction, btr, settings, areaDiplayStyle.Layer, "Solid", HatchPatternType.PreDefined, HatchStyle.Normal,
                                    1, 1);
                                break;
                            case HatchType.LineHatch:

                                // A user-defined "USER" pattern takes spacing in place of scale,
                                // so the style spacing is multiplied by the viewport factor.
                                AddHatchToBlockTableRecord(transaction, btr, settings, areaDiplayStyle.Layer, "USER", HatchPatternType.UserDefined, HatchStyle.Normal,
                                    hatchDisplayStyle.Spacing * viewportCustomScale, hatchDisplayStyle.Angle);
                                if (hatchDisplayStyle.IsDoubleHatch)
                                {
                                    using (var civilDocument = CivilDocument.GetCivilDocument(database))
                                    {
                                        var degreesInRadians = Math.PI / 180;
                                        // A double hatch adds a second user hatch at the style
                                        // angle plus 90 degrees, converted to radians, i.e. the
                                        // angle plus π/2.
                                        AddHatchToBlockTableRecord(transaction, btr, settings, areaDiplayStyle.Layer, "USER", HatchPatternType.UserDefined, HatchStyle.Normal,
                                            hatchDisplayStyle.Spacing * viewportCustomScale, hatchDisplayStyle.Angle + (90 * degreesInRadians));
                                    }

                                }
                                break;
                        }
                        // Copies the area-fill colour, linetype scale, lineweight and linetype
                        // onto each hatch in the new definition. A failure leaves that hatch's
                        // remaining assignments undone and the loop moves on.
                        foreach (var hatch in btr.Cast<ObjectId>().Select(id => id.GetObject(OpenMode.ForWrite)).OfType<Hatch>())
                        {
                            try
                            {
                                hatch.Color = areaDiplayStyle.Color;
                                hatch.LinetypeScale = areaDiplayStyle.LinetypeScale;
                                hatch.LineWeight = areaDiplayStyle.Lineweight;
                                hatch.Linetype = areaDiplayStyle.Linetype;
                            }
                            catch
                            {
                            }
                        }
                        // The reference is placed at the origin of model space and its id is
                        // returned; GetGraphicsObjectId converts it back into the definition id.
                        using (var br = new BlockReference(Point3d.Origin, btr.Id))
                        {
                            AddNewObject(transaction, modelSpace, br);
                            return br.Id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a uniform scale made of the viewport custom scale multiplied by the inverse of
        /// the object's context annotation scale. Without a viewport the viewport part is 1; for
        /// annotative objects the annotation part is skipped.
        /// </summary>
        private static Scale3d GetReferenceScaling(DataWizardSettings settings, DBObject reference)
        {
            var activeDocument = Application.DocumentManager.CurrentDocument;
            // Starts from 1 so that missing parts leave the result neutral.
            var domestactedScale = new Scale3d(1);
            // Use the database's main ObjectContextCollection to get Annotation Scales, because the Current Database
            // and/or Document might be External Databases and/or External Documents that throw errors when they use
            // their main ObjectContextCollection.  It is safer to use the Current Document's ObjectContextCollection.
            var objectContextCollection = reference.Database.ObjectContextManager.GetContextCollection(reference.Database.Cannoscale.CollectionName);
            // We just need to ensure we have some annotation scale without errors.  We assume that the 1:1 Annotation Scale always exists.
            var defaultScale = objectContextCollection.Cast<AnnotationScale>().First(a => a.Scale == 1).Name;
            // Use the actual Database's TransactionManager to get the TopTransaction.  There are Test Cases calling DataWizard programmatically that
            // may not have an active document when DataWizard starts running.
            var transaction = activeDocument.Database.TransactionManager.TopTransaction;
            // External Databases don't have Layouts, but we don't need a viewport or domesticate scale in that case.
            using (var viewport = settings.SourceSettings.GetViewport(transaction, activeDocument.Database))
            {
                if (viewport != null)
                {
                    // With a viewport, its custom scale becomes the base factor and its annotation
                    // scale becomes the preferred context name.
                    domestactedScale *= viewport.CustomScale;
                    defaultScale = viewport.AnnotationScale.Name;
                }
            }
            if (reference.Annotative == AnnotativeStates.False)
            {
                // Only scales the object carries as contexts are considered, and the preferred
                // name wins over the first match.
                var contextAnnotationScales = objectContextCollection.Cast<AnnotationScale>().Where(oc => reference.HasContext(oc));
                var annotationScale = contextAnnotationScales.FirstOrDefault(a => a.Name == defaultScale) ?? contextAnnotationScales.FirstOrDefault();
                // Divides by the chosen annotation scale, using 1 when no context matches. For
                // example, a custom scale of 0.5 and a context scale of 0.25 give 0.5 × 4 = 2.
                domestactedScale *= 1 / (annotationScale?.Scale ?? 1.0);
            }
            return domestactedScale;
        }
        /// <summary>
        /// Nests a reference to the MLeader's content block inside a new definition, fills in
        /// attributes from the source's attribute-reference properties, and returns the id of a
        /// reference to that new definition placed in model space.
        /// </summary>
        private static ObjectId CreateMLeaderBlockTableRecordWithReference(Transaction transaction, Database database,
            DBObjectInfo sourceObjectInfo, MLeader mLeader)
        {
            var createdBlockTableRecordId = ObjectId.Null;
            var sourceBlockTableRecord = (BlockTableRecord)transaction.GetObject(mLeader.BlockContentId, OpenMode.ForRead);

            var attrDefClass = RXObject.GetClass(typeof(AttributeDefinition));
            // This is a deferred query, so it opens the attribute definitions again each time it
            // is enumerated, including in the FirstOrDefault lookup and the finally block.
            var attrDefDictionary = sourceBlockTableRecord.Cast<ObjectId>().Where(id => id.ObjectClass == attrDefClass)
                .Select(id => (AttributeDefinition)id.GetObject(OpenMode.ForRead));
            // Only properties of type AttributeReference are turned into attributes.
            var attrDataList = sourceObjectInfo.Properties.Where(p => p.Type == PropertyDataType.AttributeReference);
            try
            {
                using (var bt = database.BlockTableId.GetObject(OpenMode.ForWrite) as BlockTable)
                {
                    using (var modelSpace = GetModelSpaceBlockTableRecord(transaction, database, OpenMode.ForWrite))
                    using (var br = new BlockReference(Point3d.Origin, sourceBlockTableRecord.Id))
                    using (var btr = new BlockTableRecord())
                    {
                        btr.Name = GetBlockName();
                        bt.Add(btr);
                        transaction.AddNewlyCreatedDBObject(btr, true);
                        // The inner reference must be in the database before its layer properties
                        // are applied and attributes are appended to it.
                        AddNewObject(transaction, btr, br);
                        // Passing null settings applies the layer and linetype scale properties
                        // without any settings-based values.
                        ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, br, null);

                        // Add Attributes to new Block References
                        foreach (var attrData in attrDataList)
                        {
                            // Matches properties to attribute definitions by comparing the
                            // definition tag with the property display name; properties without a
                            // matching tag are skipped.
                            var attrDef = attrDefDictionary.FirstOrDefault(d => d.Tag == attrData.PropertyDisplayName);
                            if (attrDef != null)
                            {
                                using (var attrRef = new AttributeReference())
                                {
                                    // Copies the definition's position and text properties through
                                    // the reference's block transform, then replaces the text with
                                    // the property value.
                                    attrRef.SetAttributeFromBlock(attrDef, br.BlockTransform);
                                    attrRef.TextString = attrData.StringValue;
                                    attrRef.Tag = attrDef.Tag;
                                    // An attribute is appended to the reference before it is
                                    // registered with the transaction.
                                    br.AttributeCollection.AppendAttribute(attrRef);
                                    transaction.AddNewlyCreatedDBObject(attrRef, true);
                                }
                            }
                        }
                        using (var br2 = new BlockReference(Point3d.Origin, btr.Id))
                        {
                            AddNewObject(transaction, modelSpace, br2);
                            // Despite the variable name, the returned id is the outer reference in
                            // model space, not the block table record.
                            createdBlockTableRecordId = br2.Id;
                        }
                    }
                }
            }
            finally
            {
                // The finally block runs even if building fails, disposing the attribute
                // definitions produced by the query.
                foreach (var attrDef in attrDefDictionary)
                {
                    attrDef.Dispose();
                }
            }
            return createdBlockTableRecordId;
        }
        #region Linetypes and Geometry
        /// <summary>
        ///  Creates a BlockTableRecord containing a single line or hatch sourceObject
        ///  and adds a Block Reference to that Block Table Record based on the graphics
        ///  of the provided source object.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="database"></param>
        /// <param name="sourceObjectInfo"></param>
        /// <param name="sourceObject"></param>
        /// <param name="settings"></param>
        private static ObjectId CreateNewLineOrHatchBlockTableRecordWithColorAndLinetypeAndCreateReference(Transaction transaction, Database database,
            DBObjectInfo sourceObjectInfo, DBObject sourceObject, DataWizardSettings settings)
        {

            var createdBlockId = ObjectId.Null;
            // The definition is built first, then referenced at the origin of model space, and
            // that reference id is returned.
            var blockTableRecordObjectId = CreateHatchOrLineBlockTableRecord(transaction, database, sourceObjectInfo, sourceObject, settings);
            using (var modelSpace = GetModelSpaceBlockTableRecord(transaction, database, OpenMode.ForWrite))
            using (var br = new BlockReference(Point3d.Origin, blockTableRecordObjectId))
            {
                AddNewObject(transaction, modelSpace, br);
                createdBlockId = br.Id;
            }
            return createdBlockId;
        }

        /// <summary>
        ///   Creates a Block Table Record to contain the hatch or geometry
        ///   from the provided source object.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="database"></param>
        /// <param name="sourceObjectInfo"></param>
        /// <param name="sourceObject"></param>
        /// <param name="settings"></param>
        private static ObjectId CreateHatchOrLineBlockTableRecord(Transaction transaction, Database database, DBObjectInfo sourceObjectInfo,
            DBObject sourceObject,
            DataWizardSettings settings)
        {
            var blockTableRecordObjectId = ObjectId.Null;
            using (var newBlockTableRecord = new BlockTableRecord())
            {
                // A fresh generated name is set before the record is added to the block table,
                // because records are added to the table under a name.
                newBlockTableRecord.Name = GetBlockName();
                using (var bt = database.BlockTableId.GetObject(OpenMode.ForWrite) as BlockTable)
                {
                    bt.Add(newBlockTableRecord);
                    transaction.AddNewlyCreatedDBObject(newBlockTableRecord, true);
                }
                // The id is read once the record is in the database; it is the value returned even
                // though the record itself is disposed at the end of the using block.
                blockTableRecordObjectId = newBlockTableRecord.Id;
                // Hatches and parcels get a hatch sample; every other object type, such as curves,
                // gets a horizontal line.
                if (sourceObject is Hatch || sourceObject is Parcel)
                {
                    AddHatchToBlockTableRecord(transaction, sourceObjectInfo, newBlockTableRecord, settings);
                }
                else
                {
                    AddLineToBlockTableRecord(transaction, sourceObjectInfo, newBlockTableRecord, settings);
                }
            }
            return blockTableRecordObjectId;
        }
        /// <summary>
        ///   Adds a single line sized for the graphics column width
        ///   to the Block Table Record.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="sourceObjectInfo"></param>
        /// <param name="newBlockTableRecord"></param>
        /// <param name="settings"></param>
        private static void AddLineToBlockTableRecord(Transaction transaction, DBObjectInfo sourceObjectInfo, BlockTableRecord newBlockTableRecord, DataWizardSettings settings)
        {
            using (var line = new Line())
            {
                line.StartPoint = new Point3d(0, 0, 0);
                // The line runs along the X axis from the origin for the graphics column width.
                // For example, a width of 2 gives a line from (0,0,0) to (2,0,0).
                line.EndPoint = new Point3d(settings.GraphicsColumnWidth, 0, 0);
                AddNewObject(transaction, newBlockTableRecord, line);
                // Properties are applied only after the line has been appended to the definition
                // and registered with the transaction.
                ApplyLayerAndLinetypeScaleProperties(sourceObjectInfo, line, settings);
            }
        }
        #endregion
        #endregion
        #endregion

    }
}
