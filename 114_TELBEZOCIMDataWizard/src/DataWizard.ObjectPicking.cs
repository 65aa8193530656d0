using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Provides functionality for the user to synchronize properties from one drawing to another within a file, or between files.
    /// </summary>
    partial class DataWizard : AddinHelper
    {
        /// <summary>
        /// Prompts the user to select an object from the current database.
        /// </summary>
        /// <param name="doc">The current document.</param>
        /// <param name="filterTypes">The types of objects that will be allowed for selection.</param>
        /// <param name="promptMessage">The prompt when nothing has been selected.</param>
        /// <param name="wrongObjectMessage">The prompt when an incorrect object type is selected.</param>
        /// <param name="otherDB">Information about an object from another data, used for keeping track of which object the user will be selecting from.</param>
        /// <param name="selectAttachedXref">If the allowed object types include blocks, whether or not to allow the selection of attached xrefs.</param>
        /// <param name="pickedPoint">The point the user picked.</param>
        /// <returns>The selected object, or null if the selection was cancelled.</returns>
        private static DWDBObject GetObject(Document doc, List<System.Type> filterTypes, string promptMessage, string wrongObjectMessage, DWDBObject otherDB, bool selectAttachedXref, out Point3d pickedPoint)
        {
            DWDBObject returnObject = null;
            pickedPoint = Point3d.Origin;

            // While the user chooses the matching object in this drawing, the object from the
            // other database stays highlighted as a reference and is unhighlighted after the loop.
            if (otherDB != null)
            {
                HighlightObject(doc, otherDB, true);
            }

            bool isEntity = filterTypes.Contains(typeof(Entity));
            bool isBlockReference = filterTypes.Contains(typeof(BlockReference));

            PromptEntityOptions entityPromptOptions = CreateEntityOptions(promptMessage, wrongObjectMessage, true);

            // When any Entity is allowed no class filter is added, so every entity can be picked
            // and the type checks below decide.
            if (!isEntity)
            {
                foreach (System.Type type in filterTypes)
                {
                    entityPromptOptions.AddAllowedClass(type, true);

                    // Clipped viewports are selected through their boundary entity, so every curve
                    // or region type that can serve as a clip is also allowed.
                    if (type.Equals(typeof(Viewport)))
                    {
                        entityPromptOptions.AddAllowedClass(typeof(Polyline), true);
                        entityPromptOptions.AddAllowedClass(typeof(Circle), true);
                        entityPromptOptions.AddAllowedClass(typeof(Polyline2d), true);
                        entityPromptOptions.AddAllowedClass(typeof(Polyline3d), true);
                        entityPromptOptions.AddAllowedClass(typeof(Ellipse), true);
                        entityPromptOptions.AddAllowedClass(typeof(Region), true);
                        entityPromptOptions.AddAllowedClass(typeof(Spline), true);
                        entityPromptOptions.AddAllowedClass(typeof(Face), true);
                    }
                }

                // Xrefs are block references, so they must be pickable even when blocks themselves
                // are not in the allowed types.
                if (!isBlockReference && selectAttachedXref)
                    entityPromptOptions.AddAllowedClass(typeof(BlockReference), true);
            }

            bool returnNull; //whether or not to ask for a selection again
            do
            {
                returnNull = false;
                PromptEntityResult pickedEntity = doc.Editor.GetEntity(entityPromptOptions);
                
                if (pickedEntity.Status == PromptStatus.OK)
                {
                    // Block references need separate handling because the same class covers both
                    // ordinary blocks and attached xrefs.
                    if (pickedEntity.ObjectId.ObjectClass.Equals(RXObject.GetClass(typeof(BlockReference))))
                    {
                        if (isEntity || isBlockReference || selectAttachedXref)
                        {
                            using (Transaction transaction = doc.TransactionManager.StartTransaction())
                            {
                                using (BlockReference bRef = transaction.GetObject(pickedEntity.ObjectId, OpenMode.ForRead) as BlockReference)
                                {
                                    BlockTableRecord bTable = transaction.GetObject(bRef.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;

                                    if (bTable.IsFromExternalReference) // block is from an external drawing (e.g. an xref)
                                    {
                                        if (selectAttachedXref)
                                        {
                                            ObjectId nonXrefbjectId;
                                            DatabaseInfo info = GetXrefInfo(doc, pickedEntity.PickedPoint, transaction, out nonXrefbjectId);

                                            if (HasClassFilter(nonXrefbjectId.ObjectClass, filterTypes))
                                            {
                                                // When an object from another database is given,
                                                // only the object with the same ID is accepted,
                                                // keeping the pair of selections in step.
                                                if (otherDB == null || otherDB.ObjectId.Equals(nonXrefbjectId))
                                                {
                                                    returnObject = new DWDBObject(info, nonXrefbjectId);
                                                    pickedPoint = pickedEntity.PickedPoint;
                                                }
                                                else
                                                {
                                                    returnNull = true;
                                                }
                                            }
                                            else
                                            {
                                                returnNull = true;
                                            }
                                        }
                                        else
                                        {
                                            returnNull = true;
                                        }
                                    }
                                    else // block is from an internal drawing (this is a block)
                                    {
                                        if (isEntity || isBlockReference)
                                        {
                                            if (otherDB == null || otherDB.ObjectId.Equals(pickedEntity.ObjectId))
                                            {
                                                returnObject = new DWDBObject(new DatabaseInfo(doc.Database), pickedEntity.ObjectId);
                                                pickedPoint = pickedEntity.PickedPoint;
                                            }
                                            else
                                            {
                                                returnNull = true;
                                            }
                                        }
                                        else
                                        {
                                            returnNull = true;
                                        }
                                    }
                                }
                                transaction.Commit();
                            }
                        }
                        else
                        {
                            returnNull = true;
                        }
                    }
                    else
                    {
                        if (HasClassFilter(pickedEntity.ObjectId.ObjectClass, filterTypes) && (otherDB == null || otherDB.ObjectId.Equals(pickedEntity.ObjectId)))
                        {
                            returnObject = new DWDBObject(new DatabaseInfo(doc.Database), pickedEntity.ObjectId);
                            pickedPoint = pickedEntity.PickedPoint;
                        }
                        else
                        {
                            // Check for Viewport Clip
                            if (filterTypes.Contains(typeof(Viewport)))
                            {
                                // A non-rectangular viewport is picked by its clip boundary, so
                                // the clip entity is mapped back to the viewport it belongs to.
                                ObjectId viewportClipId = LayoutManager.Current.GetNonRectangularViewportIdFromClipId(pickedEntity.ObjectId);

                                // A clip boundary that belongs to no viewport leaves the result
                                // unset, and since returnNull is set the loop asks again.
                                if (viewportClipId.IsNull)
                                    returnNull = true;
                                else
                                {
                                    returnObject = new DWDBObject(new DatabaseInfo(doc.Database), viewportClipId);
                                    pickedPoint = pickedEntity.PickedPoint;
                                }
                            }
                            else
                            {
                                returnNull = true;
                            }
                        }
                    }
                }

                // Any rejected pick repeats the prompt; a cancelled or failed prompt leaves
                // returnNull false and ends the loop with a null result.
                if (returnNull)
                {
                    doc.Editor.WriteMessage(wrongObjectMessage);
                }
            } while (returnNull);

            if (otherDB != null)
            {
                HighlightObject(doc, otherDB, false);
            }
            
            return returnObject;
        }

        private static bool HasClassFilter(RXClass pickedEntityClass, List<System.Type> typeList)
        {
            foreach (System.Type type in typeList)
            {
                // Matching uses derivation, so a base type in the list accepts all of its
                // subclasses.
                if (pickedEntityClass.IsDerivedFrom(RXObject.GetClass(type)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the external database information from a user's pick point if the picked object is an xref.
        /// </summary>
        /// <param name="doc">The current document.</param>
        /// <param name="pickedPoint">The picked point.</param>
        /// <param name="transaction">The current transaction.</param>
        /// <param name="resultObjectId">The object within the xref that the user selected.</param>
        /// <returns>Information about the external data within the xref.</returns>
        private static DatabaseInfo GetXrefInfo(Document doc, Point3d pickedPoint, Transaction transaction, out ObjectId resultObjectId)
        {
            PromptNestedEntityResult pickedEntityInfo = GetPromptNestedEntityResult(doc, pickedPoint);
            string xrefPath = string.Empty; //label used by the data wizard for xref entity selection
            ObjectId xrefBlockTableRecordId = ObjectId.Null; //the block table record ID within the xref database
            Matrix3d xTransform = Matrix3d.Identity; //transformation within drawing
            resultObjectId = pickedEntityInfo.ObjectId; //the object ID to be returned by the method (entity or block reference or maybe viewport)
            ObjectId[] containers = pickedEntityInfo.GetContainers();
            // If no container is an xref, this default label is kept and the block table record ID
            // stays null.
            string label = Properties.Resources.DATABASE_NAME_THIS_DRAWING;
            // Containers are walked from the outermost block reference inward, so the transform
            // collects the outer placements first and the label ends up as the innermost xref
            // name.
            for (int x = containers.Length - 1; x > -1; x--)
            {
                using (BlockReference bRef = transaction.GetObject(containers[x], OpenMode.ForRead) as BlockReference)
                {
                    using (BlockTableRecord table = transaction.GetObject(bRef.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                    {
                        if (table.IsFromExternalReference) //block is from an xref
                        {
                            label = table.Name;

                            GetXrefFullPath(doc.Database.OriginalFileName, table);

                            xrefPath = GetDataWizardPath(xrefPath, label, true);
                            xrefBlockTableRecordId = table.ObjectId;
                            // Each xref level's placement is post-multiplied, composing
                            // outer-to-inner so the final matrix maps from the innermost xref's
                            // space into the host drawing.
                            xTransform = xTransform.PostMultiplyBy(bRef.BlockTransform);
                        }
                        else
                        {
                            // The first ordinary block met inside the xref chain becomes the
                            // selected object, so a block nested in an xref is returned whole
                            // rather than the entity inside it.
                            resultObjectId = bRef.ObjectId;
                            break; //since it's the last block reference, we can stop there
                        }
                    }
                }
            }

            return new DatabaseInfo(xrefBlockTableRecordId, label, doc.Database, xrefPath, xTransform);
        }

        /// <summary>
        /// Flashes an object on screen to make it easier for the user to visualize.
        /// </summary>
        /// <param name="doc">The current document.</param>
        /// <param name="dbObject">The object to highlight.</param>
        /// <param name="highlight">Whether to highlight or unhighlight the object.</param>
        private static void HighlightObject(Document doc, DWDBObject dbObject, bool highlight = true)
        {
            Point3d pt = new Point3d();
            using (Transaction transaction = doc.TransactionManager.StartTransaction())
            {
                Entity entity = transaction.GetObject(dbObject.ObjectId, OpenMode.ForRead) as Entity;

                if (dbObject.IsAnActiveReference)
                {
                    Curve curve = entity as Curve;

                    // Curves are highlighted at their mid-parameter point, e.g. parameters 0..10
                    // give the point at parameter 5, so the re-pick lands on the curve itself
                    // instead of empty space inside it.
                    if (curve != null)
                        pt = curve.GetPointAtParameter((curve.StartParam + curve.EndParam) / 2);
                    else
                        pt = ((entity.GeometricExtents.MinPoint + entity.GeometricExtents.MaxPoint.GetAsVector()) / 2);
                }
            }
            // The point is in xref space, so it is moved into the host drawing by the stored block
            // transform before being picked again; for non-xref objects the point stays at the
            // origin and is not used for picking.
            HighlightObject(doc, dbObject, pt.TransformBy(dbObject.DatabaseInfo.TransformationMatrix), highlight);
        }

        private static void HighlightObject(Document doc, DWDBObject dbObject, Point3d pickedPoint, bool highlight = true)
        {
            using (Transaction transaction = doc.TransactionManager.StartTransaction())
            {
                if (dbObject.IsAnActiveReference)
                {
                    // Xref entities cannot be highlighted directly in the host drawing, so they
                    // are re-picked as a nested entity at the computed point and the result is
                    // highlighted instead.
                    HighlightNestedEntity(doc, GetPromptNestedEntityResult(doc, pickedPoint), highlight);
                    return;
                }

                OverruleHighlight(doc.Editor, transaction.GetObject(dbObject.ObjectId, OpenMode.ForRead) as Entity, highlight);
            }
        }

        private static PromptNestedEntityResult GetPromptNestedEntityResult(Document doc, Point3d pickedPoint)
        {
            PromptNestedEntityOptions nestedPrompt = new PromptNestedEntityOptions("");
            nestedPrompt.NonInteractivePickPoint = pickedPoint;
            nestedPrompt.UseNonInteractivePickPoint = true;
            return doc.Editor.GetNestedEntity(nestedPrompt);
        }

        private static ObjectId GetNonRectangularViewportFromClip(Document doc, Point3d pt)
        {
            ObjectId id = ObjectId.Null;

            Point3d pt1 = new Point3d(pt.X - 0.01d, pt.Y - 0.01d, 0);
            Point3d pt2 = new Point3d(pt.X + 0.01d, pt.Y + 0.01d, 0);
            // Only Civil 3D alignments inside a small square of 0.01 on each side of the point are
            // selected.
            SelectionFilter filter = new SelectionFilter(new TypedValue[1] { new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Alignment)).DxfName) });

            PromptSelectionResult psr = doc.Editor.SelectCrossingWindow(pt1, pt2, filter);

            if (psr.Status == PromptStatus.OK && psr.Value.Count > 0)
            {
                using (Transaction transaction = doc.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId testId in psr.Value)
                    {
                        // The first selected object that is exactly an alignment is returned;
                        // otherwise the result is a null ID.
                        if (testId.ObjectClass.Equals(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Alignment))))
                        {
                            id = testId;
                            break;
                        }
                    }
                }
            }
            return id;
        }

        /// <summary>
        /// Highlights (or unhighlights) a object on screen
        /// </summary>
        /// <param name="editor">The editor of the current document.</param>
        /// <param name="entity">The object to highlight.</param>
        /// <param name="highlight">Whether to highlight or unhighlight the object.</param>
        private static void OverruleHighlight(Editor editor, object entity, bool highlight)
        {
            Entity ent = entity as Entity;
            if (ent != null)
            {
                if (highlight)
                {
                    ent.Highlight();
                }
                else
                {
                    ent.Unhighlight();
                }
                // The screen is refreshed so the highlight change shows at once, even while a
                // prompt is waiting.
                editor.UpdateScreen();
            }
        }

        /// <summary>
        /// Flattens the specified tree.
        /// </summary>
        /// <param name="tuple">The containing database and its information.</param>
        /// <param name="node">The xref graph node to start from.</param>
        /// <returns>The databases of the node and all of its descendants with their information.</returns>
        internal static IEnumerable<Tuple<Database, DatabaseInfo>> GetDescendant(Tuple<Database, DatabaseInfo> tuple, XrefGraphNode node)
        {
            // Unresolved xrefs have no database and are skipped together with everything below
            // them.
            if (node.Database == null)
            {
                return new List<Tuple<Database, DatabaseInfo>>();
            }

            Tuple<Database, DatabaseInfo> tupleResult = GetXrefInformation(tuple, node);
            var parents = new List<Tuple<Database, DatabaseInfo>> { tupleResult };
            // Recursion passes the child's own result down, so paths and transforms build up along
            // each branch of the xref tree.
            for (var i = 0; i < node.NumOut; i++)
            {
                parents.AddRange(GetDescendant(tupleResult, node.Out(i) as XrefGraphNode));
            }
            return parents;
        }

        /// <summary>
        /// Gets the information of a database contained within another database.
        /// </summary>
        /// <param name="tuple">The containing database and its information.</param>
        /// <param name="node">The xref graph node of the contained database.</param>
        /// <returns>The contained database and its information.</returns>
        internal static Tuple<Database, DatabaseInfo> GetXrefInformation(Tuple<Database, DatabaseInfo> tuple, XrefGraphNode node)
        {
            Database otherDB = tuple.Item1;
            DatabaseInfo otherProp = tuple.Item2;

            Database db = node.Database;

            string xrefPath;
            Matrix3d transform;

            using (otherDB.TransactionManager.StartTransaction())
            {
                using (BlockTableRecord bTable = node.BlockTableRecordId.GetObject(OpenMode.ForRead) as BlockTableRecord)
                {
                    xrefPath = bTable.Name;
                    // Only the first reference to the xref is used, so when the xref is inserted
                    // several times the transform reflects just one of those placements.
                    ObjectId blockReferenceId = bTable.GetBlockReferenceIds(true, false).Cast<ObjectId>().FirstOrDefault();
                    if (blockReferenceId.IsNull)
                    {
                        // With no reference found the identity matrix is used as the transform.
                        transform = Matrix3d.Identity;
                    }
                    else
                    {
                        using (BlockReference bRef = blockReferenceId.GetObject(OpenMode.ForRead) as BlockReference)
                        {
                            transform = bRef.BlockTransform;
                        }
                    }
                }
            }

            // The new entry's path is the parent's name extended by this xref's name, and its
            // transform is the parent's transform composed with this placement.
            return System.Tuple.Create(db, new DatabaseInfo(node.BlockTableRecordId, xrefPath, db, GetDataWizardPath(otherProp.Name, xrefPath, true), otherProp.TransformationMatrix.PostMultiplyBy(transform)));
        }
    }
}
