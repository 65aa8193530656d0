/*
 * Turns a source drawing object into a block definition in the current drawing that stands in for
 * that object. CreateDynamicBlock is the entry point. It has CreateBlockObjects build a temporary
 * block reference in the model space of the object's own database, which is either the current
 * drawing or one loaded for the object. When needed it wblock-clones that reference across, then
 * keeps only the reference's definition and erases the reference. CreateBlockObjects picks a
 * builder by the object's runtime type, and each builder returns a reference inserted at the
 * origin. getMLeaderScale supplies the scale for the attribute-based builders from annotation
 * scales and the viewport named in the settings.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.DataWizard
{
    partial class DataWizard : AddinHelper
    {
        #region Dynamic Block Creators

        /// <summary>
        /// Returns the id of a block table record in the current drawing for the sample built from
        /// objectInfo. It returns ObjectId.Null when objectInfo is null, when no sample was built,
        /// when the reference has no definition, or when the definition comes from an xref. dbid is
        /// passed on to UpdateBlockReferenceDefinition together with the built reference.
        /// block_Database is handed to LoadLocation to find the database of an object that is not
        /// in the current drawing.
        /// </summary>
        private static ObjectId CreateDynamicBlock ( Transaction transaction, DBObjectInfo objectInfo, long dbid, Dictionary<string, Database> block_Database, DataWizardSettings dataSettings )
        {
            ObjectId dynamicID = ObjectId.Null;
            if ( objectInfo != null )
            {
                ObjectId originalBlockID = ObjectId.Null;

                // Set only when a sample reference now exists in the current drawing; it guards
                // the final step that reads and erases that reference.
                bool sourceOnly = false;

                if ( objectInfo.DatabaseInfo.IsCurrentDatabase )
                {
                    originalBlockID = CreateBlockObjects ( transaction, CurrentDocument.Database, objectInfo, dataSettings );
                    if ( !originalBlockID.Equals ( ObjectId.Null ) )
                    {
                        // The sample's definition gets the Constants.userDefinedBlock name before
                        // UpdateBlockReferenceDefinition is called with the reference.
                        using ( var originalBlock = transaction.GetObject ( originalBlockID, OpenMode.ForRead ) as BlockReference )
                        using ( var originalBlockRecord = transaction.GetObject ( originalBlock.BlockTableRecord, OpenMode.ForWrite ) as BlockTableRecord )
                            originalBlockRecord.Name = Constants.userDefinedBlock;       // Changed name to temporary block for cloning
                        UpdateBlockReferenceDefinition ( transaction, dbid, originalBlockID );
                        sourceOnly = true;
                    }
                }
                else
                {
                    // LoadLocation supplies the database holding the object; when it returns null
                    // nothing is built and the result stays ObjectId.Null.
                    Database originalDatabase = LoadLocation ( block_Database, (DBObjectInfo)objectInfo );
                    if ( originalDatabase != null )
                    {
                        using ( Transaction originalTransaction = originalDatabase.TransactionManager.StartTransaction () )
                        {

                            // CreateBlockObjects works on the loaded database, so that database
                            // becomes the working database for the call. The previous one is
                            // restored in finally, even if the build throws.
                            Database saveDB = HostApplicationServices.WorkingDatabase;
                            HostApplicationServices.WorkingDatabase = originalDatabase;
                            try
                            {
                                originalBlockID = CreateBlockObjects ( originalTransaction, originalDatabase, (DBObjectInfo)objectInfo, dataSettings );
                            }
                            finally
                            {
                                HostApplicationServices.WorkingDatabase = saveDB;
                            }
                            if ( originalBlockID.Equals ( ObjectId.Null ) )
                            {
                                sourceOnly = false;
                            }
                            else
                            {
                                sourceOnly = true;
                                ObjectIdCollection originalBlockIDs = new ObjectIdCollection { originalBlockID };

                                IdMapping mapObj = new IdMapping ();

                                // The sample reference is cloned into the current model space.
                                // MangleName renames incoming records whose names clash with
                                // existing ones instead of overwriting them.
                                using ( BlockTableRecord currentBlockRecord = GetModelSpace ( transaction, CurrentDocument.Database, OpenMode.ForWrite ) )
                                    originalDatabase.WblockCloneObjects ( originalBlockIDs, currentBlockRecord.Id, mapObj, DuplicateRecordCloning.MangleName, false );

                                // From here originalBlockID refers to the cloned reference in the
                                // current drawing, which is what the rest of the method opens and
                                // erases.
                                originalBlockID = mapObj[originalBlockID].Value;

                                // Each cloned block record whose source id is in
                                // GetBlockTableRecordIDs and is not anonymous is renamed to
                                // Constants.userDefinedBlock; anonymous records keep their names.
                                foreach ( var blockID in mapObj.Cast<IdPair> ().Where ( x => GetBlockTableRecordIDs.Contains ( x.Key ) ).Select ( x => x.Value ) )
                                    using ( var originalBlockRecord = transaction.GetObject ( blockID, OpenMode.ForWrite ) as BlockTableRecord )
                                        if ( !originalBlockRecord.IsAnonymous )
                                            originalBlockRecord.Name = Constants.userDefinedBlock;      // Changed name to temporary block for cloning

                                UpdateBlockReferenceDefinition ( transaction, dbid, originalBlockID );
                            }
                            // Commits the loaded database's transaction whether or not a sample
                            // was built, so records the builder added there are kept.
                            originalTransaction.Commit ();
                        }
                    }
                }
                if ( sourceOnly )
                {
                    // The reference is only a carrier: its definition id becomes the result, and
                    // the reference itself is erased, leaving the definition in the current
                    // drawing.
                    using ( var originalClone = transaction.GetObject ( originalBlockID, OpenMode.ForWrite ) as BlockReference )
                    {
                        // An xref definition is not returned, but the reference is still erased.
                        if ( !originalClone.BlockTableRecord.Equals ( ObjectId.Null ) )
                            using ( var originalBlockRecord = transaction.GetObject ( originalClone.BlockTableRecord, OpenMode.ForRead ) as BlockTableRecord )
                                if ( originalBlockRecord.IsFromExternalReference )      // Clone of an xref
                                    dynamicID = ObjectId.Null;
                                else
                                    dynamicID = originalClone.BlockTableRecord;

                        originalClone.Erase ();
                    }
                }
            }
            return dynamicID;
        }

        #endregion

        #region CreateBlockObjects (DBObject Details and/or creation)

        /// <summary>
        /// Builds the sample in textDatabase inside transaction and returns the id of a block
        /// reference in that database's model space. It returns ObjectId.Null for a Solid3d or for
        /// a parcel whose area fill is hidden. Cases are tested top to bottom by runtime type, so
        /// anything unmatched, such as a hatch, falls through to the geometry builder.
        /// </summary>
        private static ObjectId CreateBlockObjects ( Transaction transaction, Database textDatabase, DBObjectInfo objectInfo, DataWizardSettings dataSettings )
        {
            ObjectId newBlockId;

            // The id is fetched for the database being built in, which is the loaded database when
            // the object is not in the current drawing.
            ObjectId objectId = objectInfo.GetObjectIdForDatabase ( textDatabase );

            using ( DBObject dbo = transaction.GetObject ( objectId, OpenMode.ForRead ) )
            {
                // Switch to different create method required depending on the block type
                switch ( dbo )
                {
                    case CogoPoint cPoint:
                        newBlockId = BuildCivilPointStyle ( transaction, textDatabase, objectInfo, cPoint, dataSettings );
                        break;
                    case MLeader mlead:
                        // Multileaders use the scale alone, and their attributes come from the
                        // leader's block content.
                        var mleaderScale = getMLeaderScale ( dataSettings, mlead );
                        newBlockId = AddAttributeDefinition ( transaction, textDatabase, objectInfo, mlead.BlockContentId, mleaderScale );
                        break;
                    case BlockReference blk:
                        var b_scale = getMLeaderScale ( dataSettings, blk );
                        // For block references the scale from getMLeaderScale is multiplied by the
                        // reference's own scale factors. For example, a factor of 0.5 and an X
                        // scale of 2 give an X scale of 1.
                        b_scale = b_scale * blk.ScaleFactors;
                        newBlockId = AddAttributeDefinition ( transaction, textDatabase, objectInfo, blk.BlockTableRecord, b_scale );
                        break;
                    case Parcel prcl:
                        newBlockId = createParcelBlockObjects ( transaction, textDatabase, dataSettings, prcl );
                        break;
                    case Solid3d solid3d:
                        newBlockId = ObjectId.Null;
                        break;
                    default:
                        newBlockId = createBlockObjectsUsingGeometry ( transaction, textDatabase, objectInfo, dbo, dataSettings );
                        break;
                }
            }
            return newBlockId;
        }

        /// <summary>
        /// Builds a block holding a hatch that reproduces the parcel style's plan area fill,
        /// inserts it at the origin of model space and returns the reference id. It returns
        /// ObjectId.Null when the area fill component is not visible. The style is opened through
        /// the top transaction rather than the transaction argument, and is disposed in finally.
        /// </summary>
        private static ObjectId createParcelBlockObjects ( Transaction transaction, Database textDatabase, DataWizardSettings dataSettings, Parcel parcel )
        {
            ObjectId newBlockId;
            var parcelStyle = parcel.StyleId.GetObject ( OpenMode.ForRead ) as ParcelStyle;
            try
            {
                var displayStyle = parcelStyle.GetDisplayStylePlan ( ParcelDisplayStyleType.AreaFill );
                if ( !displayStyle.Visible )
                {
                    newBlockId = ObjectId.Null;
                }
                else
                {
                    var fillstyle = parcelStyle.GetAreaFillHatchDisplayStylePlan ();

                    // Create a new block and add a hatch to it as the boundary replacement
                    BlockTable blockTable = textDatabase.BlockTableId.GetObject ( OpenMode.ForWrite ) as BlockTable;
                    try
                    {
                        using ( var originalBlockRecord = GetModelSpace ( transaction, textDatabase, OpenMode.ForWrite ) )     // Source Block
                        {
                            using ( BlockTableRecord parcelSolidBlockRecord = new BlockTableRecord () )
                            {
                                parcelSolidBlockRecord.Name = GetUniqueBlockName ();
                                blockTable.Add ( parcelSolidBlockRecord );
                                transaction.AddNewlyCreatedDBObject ( parcelSolidBlockRecord, true );

                                // Viewport Scale
                                double viewPortScale = 1;
                                // With no viewport the factor stays 1. Otherwise pattern scale and
                                // spacing are multiplied by the viewport's CustomScale, so a
                                // spacing of 2 in a viewport of 0.5 gives 1.
                                using (var xref = dataSettings.SourceSettings.GetViewport(transaction, textDatabase))
                                    viewPortScale = xref?.CustomScale ?? 1;         // Modify hatch scale to match viewport scale

                                // Different creation methods used depending on the hatchtype required
                                switch ( fillstyle.HatchType )
                                {
                                    case HatchType.CustomDefined:
                                        AddHatchSample ( transaction, parcelSolidBlockRecord, dataSettings, displayStyle.Layer, fillstyle.Pattern,
                                            HatchPatternType.CustomDefined, HatchStyle.Normal, fillstyle.ScaleFactor * viewPortScale, fillstyle.Angle );
                                        break;
                                    case HatchType.PreDefined:
                                        AddHatchSample ( transaction, parcelSolidBlockRecord, dataSettings, displayStyle.Layer, fillstyle.Pattern,
                                            HatchPatternType.PreDefined, HatchStyle.Normal, fillstyle.ScaleFactor * viewPortScale, fillstyle.Angle );
                                        break;
                                    // Solid fills ignore the style's scale and angle and are drawn
                                    // with the predefined SOLID pattern.
                                    case HatchType.Solid:
                                        AddHatchSample ( transaction, parcelSolidBlockRecord, dataSettings, displayStyle.Layer, "SOLID", HatchPatternType.PreDefined, HatchStyle.Normal, 1, 1 );
                                        break;
                                    case HatchType.UserDefined:
                                        // User-defined fills are scaled by line spacing rather
                                        // than by a pattern scale.
                                        AddHatchSample ( transaction, parcelSolidBlockRecord, dataSettings, displayStyle.Layer, "ANSI31",
                                            HatchPatternType.UserDefined, HatchStyle.Normal, fillstyle.Spacing * viewPortScale, fillstyle.Angle );
                                        if ( fillstyle.IsDoubleHatch )
                                        {
                                            using ( Autodesk.Civil.ApplicationServices.CivilDocument.GetCivilDocument ( textDatabase ) )
                                            {
                                                // The style angle is treated as radians, so the
                                                // crossing hatch of a double hatch has the same
                                                // spacing turned by a quarter turn, 90 degrees being
                                                // about 1.5708.
                                                const double degToRad = Math.PI / 180;
                                                AddHatchSample ( transaction, parcelSolidBlockRecord, dataSettings, displayStyle.Layer, "ANSI31", HatchPatternType.UserDefined,
                                                    HatchStyle.Normal, fillstyle.Spacing * viewPortScale, fillstyle.Angle + ( 90 * degToRad ) );
                                            }
                                        }
                                        break;
                                }

                                // Every hatch added to the new record takes its color, linetype
                                // scale, lineweight and linetype from the area fill display style.
                                foreach ( var hatch in from ObjectId id in parcelSolidBlockRecord.OfType<ObjectId> ()
                                                       let dbObject = id.GetObject ( OpenMode.ForWrite )
                                                       where dbObject is Hatch
                                                       select dbObject )
                                {
                                    if ( !( hatch is Hatch boundaryHatch ) )
                                        continue;
                                    try
                                    {
                                        boundaryHatch.Color = displayStyle.Color;
                                        boundaryHatch.LinetypeScale = displayStyle.LinetypeScale;
                                        boundaryHatch.LineWeight = displayStyle.Lineweight;
                                        boundaryHatch.Linetype = displayStyle.Linetype;
                                    }
                                    catch
                                    {
                                        // A parcel segment may use an xref layer that doesn't exist in the drawing
                                    }
                                }
                                // The caller receives this reference and later reads the
                                // definition from it.
                                using ( BlockReference br = new BlockReference ( Point3d.Origin, parcelSolidBlockRecord.Id ) )
                                {
                                    AddNewEntityToContainer ( transaction, originalBlockRecord, br );
                                    newBlockId = br.Id;
                                }
                            }
                        }
                    }
                    finally
                    {
                        blockTable?.Dispose ();
                    }
                }
            }
            finally
            {
                parcelStyle?.Dispose ();
            }
            return newBlockId;
        }

        /// <summary>
        /// Returns the factor that turns the source object's size into the size wanted in the
        /// sample. It starts at 1 and is multiplied by the CustomScale of the settings' viewport
        /// when there is one. For a non-annotative object it is then divided by the annotation
        /// scale the viewport names, or by the first compatible scale if that name is not found.
        /// For example, CustomScale 0.02 with a matching scale of 0.02 gives 0.02 × 50 = 1.
        /// Annotative objects get only the viewport factor.
        /// </summary>
        private static Scale3d getMLeaderScale ( DataWizardSettings dataSettings, DBObject reference )
        {
            Scale3d scale = new Scale3d ( 1 );
            Document document = Application.DocumentManager.CurrentDocument;
            ObjectContextCollection blockScaleCollection = reference.Database.ObjectContextManager.GetContextCollection ( reference.Database.Cannoscale.CollectionName );
            // With no viewport, the preferred scale is the first one in the collection whose Scale
            // is 1; First throws if there is none.
            string defaultScale = blockScaleCollection.Cast<AnnotationScale> ().First ( annoScale => annoScale.Scale.Equals ( 1 ) ).Name;

            // The viewport is read through the current document's top transaction, so a
            // transaction must be open there when this runs.
            Transaction tr = document.Database.TransactionManager.TopTransaction;
            var layout = dataSettings.SourceSettings.GetViewport(tr, document.Database);
            if (layout != null)
            {
                using (layout)
                {
                    scale = scale * layout.CustomScale;
                    defaultScale = layout.AnnotationScale.Name;
                }
            }
         
            // if the block is not currently annotative then use the closest annotation scale to normalize the mleader linework 
            if ( reference.Annotative == AnnotativeStates.False )
            {
                var scaleCollection = from AnnotationScale annoScale in blockScaleCollection
                                      where reference.Database.Cannoscale.IsCompatible ( annoScale )
                                      select annoScale;
                AnnotationScale normAnno = scaleCollection.FirstOrDefault ( anno => anno.Name == defaultScale ) ?? scaleCollection.FirstOrDefault ();
                // If no compatible scale exists, normAnno is null, the division yields null, and
                // the factor stays as it was.
                scale = scale * ( 1 / normAnno?.Scale ?? 1 );
            }
            return scale;
        }


        /// <summary>
        /// Creates the sample definition from the object's geometry and inserts a reference to it
        /// at the origin of model space. Like the other builders, it returns the reference id.
        /// </summary>
        private static ObjectId createBlockObjectsUsingGeometry ( Transaction transaction, Database textDatabase, DBObjectInfo objectInfo, DBObject dbo, DataWizardSettings dataSettings )
        {
            ObjectId dynamicBlockID;
            ObjectId geometryBlockID = createGeometryBlockRecord ( transaction, textDatabase, objectInfo, dbo, dataSettings );
            using ( BlockTableRecord originalBlockRecord = GetModelSpace ( transaction, textDatabase, OpenMode.ForWrite ) )     // Source Block
            {
                using ( BlockReference bref = new BlockReference ( Point3d.Origin, geometryBlockID ) )
                {
                    AddNewEntityToContainer ( transaction, originalBlockRecord, bref );
                    dynamicBlockID = bref.Id;
                }
            }
            return dynamicBlockID;
        }

        /// <summary>
        /// Adds a new, uniquely named block record to textDatabase and returns its id. The record
        /// is filled with a hatch sample for hatches and parcels, or a line sample otherwise. It is
        /// added and registered with the transaction before the sample is drawn into it.
        /// </summary>
        private static ObjectId createGeometryBlockRecord ( Transaction transaction, Database textDatabase, DBObjectInfo objectInfo, DBObject dbo, DataWizardSettings dataSettings )
        {
            ObjectId geometryBlockID;
            using ( BlockTableRecord geometryBlockRecord = new BlockTableRecord () )
            {
                geometryBlockRecord.Name = GetUniqueBlockName ();
                BlockTable blockTable = textDatabase.BlockTableId.GetObject ( OpenMode.ForWrite ) as BlockTable;
                try
                {
                    blockTable.Add ( geometryBlockRecord );
                    transaction.AddNewlyCreatedDBObject ( geometryBlockRecord, true );
                }
                finally
                {
                    blockTable?.Dispose ();
                }
                geometryBlockID = geometryBlockRecord.Id;

                // Different create block geometry methods used depending on the DB Object geometry available
                if ( dbo is Hatch || dbo is Parcel )
                    AddHatchSample ( transaction, objectInfo, geometryBlockRecord, dataSettings );
                else
                    AddLineSample ( transaction, objectInfo, geometryBlockRecord, dataSettings );
            }
            return geometryBlockID;
        }
        #endregion

        #region Attribute creator

        /// <summary>
        /// Wraps a reference to the multileader's content block in a new, uniquely named block
        /// record. On that reference it recreates an attribute for each non-empty data property
        /// whose name matches an attribute definition tag, skipping the others. It then inserts the
        /// wrapper at the origin of model space and returns that reference's id.
        /// </summary>
        private static ObjectId createMLeaderParamAttribute ( Transaction transaction, Database textDatabase, DBObjectInfo objectInfo, MLeader mleader )
        {
            ObjectId dynamicBlockID;
            var mleaderBlock = (BlockTableRecord)transaction.GetObject(mleader.BlockContentId, OpenMode.ForRead);

            var attrDefClass = Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(AttributeDefinition));
            // The query is deferred: each enumeration, inside the loop and again in finally, runs
            // it anew and opens the definitions again.
            var attrDefs = from ObjectId defId in mleaderBlock where defId.ObjectClass == attrDefClass select defId.GetObject(OpenMode.ForRead) as AttributeDefinition;

            var propData = objectInfo.DataProperties.Where ( data => !string.IsNullOrEmpty ( data.GetString() ) );

            try
            {
                using (var blockTable = textDatabase.BlockTableId.GetObject(OpenMode.ForWrite) as BlockTable)
                using ( BlockTableRecord originalBlockRecord = GetModelSpace ( transaction, textDatabase, OpenMode.ForWrite ) )     // Source Block
                using ( BlockReference originalBlockReference = new BlockReference ( Point3d.Origin, mleaderBlock.Id ) )
                using (BlockTableRecord transferAttrRecord = new BlockTableRecord())
                {
                    transferAttrRecord.Name = GetUniqueBlockName();
                    blockTable.Add(transferAttrRecord);
                    transaction.AddNewlyCreatedDBObject(transferAttrRecord, true);

                    // The inner reference is added to the wrapper record before attributes are
                    // appended, so it is database-resident when they are attached.
                    AddNewEntityToContainer(transaction, transferAttrRecord, originalBlockReference);

                    DuplicateVisibilityEqualsZeroForBlockReference ( objectInfo, originalBlockReference, null );

                    // Add back the attributes
                    foreach (PropertyData attrData in propData)
                    {
                        var attribute = attrDefs.FirstOrDefault(def => def.Tag == attrData.Name);
                        if(attribute != null)
                        {
                            using (var attrReference = new AttributeReference())
                            {
                                // SetAttributeFromBlock copies the definition's properties and
                                // places the attribute by the reference's transform; the text then
                                // comes from the property.
                                attrReference.SetAttributeFromBlock(attribute, originalBlockReference.BlockTransform);
                                attrReference.TextString = attrData.GetString();
                                attrReference.Tag = attribute.Tag;
                                originalBlockReference.AttributeCollection.AppendAttribute(attrReference);

                                transaction.AddNewlyCreatedDBObject(attrReference, true);
                            }
                        }
                    }

                    // Only this wrapper reference goes into model space; its id is what
                    // CreateDynamicBlock-style callers read a definition from.
                    using ( BlockReference br = new BlockReference ( Point3d.Origin, transferAttrRecord.Id ) )
                    {
                        AddNewEntityToContainer ( transaction, originalBlockRecord, br );
                        dynamicBlockID = br.Id;
                    }
                }
            }
            finally
            {
                // Dispose the attribute definitions
                foreach (var attrDef in attrDefs)
                    attrDef.Dispose();

            }
            return dynamicBlockID;
        }
        #endregion

    }
}
