/*
 * Runs interactive AutoCAD entity picking for the corridor mapper. GetSelection builds a set of
 * targets that the user toggles on and off, and GetHighlightedObject keeps a single target; each
 * loops on Editor.GetEntity until the prompt returns a status other than OK. A pick on an external
 * reference is resolved by picking again, non-interactively, at the same point and walking the
 * containers to find the xref database, the nesting path and the combined block transform. Chosen
 * objects stay highlighted while the prompt runs, each keyed by the point where it was picked,
 * because highlighting inside an xref re-picks the nested entity at that point. A finally block
 * removes the highlights, turns each remaining pick into a TargetObject with a full subentity
 * path, and returns the result.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace TELBEZO.CIM.CorridorMapper.Classes
{
    /// <summary>
    /// Holds only static helpers and no state between calls, so all per-prompt state lives in
    /// locals of the two entry methods.
    /// </summary>
    internal class Selection
    {
        /// <summary>
        /// Lets the user toggle objects into and out of a selection that starts from
        /// impliedSelection, and returns that list once a pick returns any status other than OK,
        /// such as Enter or Esc. Picking an object that is already chosen removes it, matched by
        /// dictionary key or by handle, and picking a new one adds it. allowXrefs decides whether
        /// picks on xref block references are followed into the xref.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<TargetObject> GetSelection(List<Type> allowedTypes, List<TargetObject> impliedSelection, bool allowXrefs)
        {
            // results is the caller's impliedSelection list itself, not a copy, so every removal
            // and addition below also changes the caller's list and the impliedSelection loops in
            // the finally block.
            var results = impliedSelection;
            // New picks made during this prompt, each mapped to the point where it was picked;
            // that point is needed later to re-pick a nested entity for unhighlighting and for
            // building its path.
            var highlighted = new Dictionary<BaseTargetDBObject, Point3d>();
            // Pick point of the latest accepted pick; stays Origin until one is made.
            var killrequest = Point3d.Origin;

            string typeName, impliedSelectionError;
            // Only the reject text matters here: with singleSelection false the prompt message
            // comes back empty, and the list of type names appears only in impliedSelectionError.
            BuildPromptMessages(allowedTypes, allowXrefs, false, out typeName, out impliedSelectionError);

            try
            {

                #region ImpliedSelection
                using (Commands.ActiveDocument().LockDocument())
                using (var transaction = Commands.ActiveTransaction())
                {
                    // Starting objects are highlighted up front so the user sees the initial
                    // selection; xref items that already carry a subentity path are highlighted
                    // along that path, and the others go through the overload that derives its own
                    // point.
                    foreach (var impliedObject in impliedSelection)
                    {
                        if (impliedObject.isXref && impliedObject.Path != FullSubentityPath.Null)
                            HighlightMapped(impliedObject, true);
                        else
                        {
                            var targetdbo = new BaseTargetDBObject(new DatabaseInfo(Commands.ActiveDocument().Database), impliedObject.Id);
                            HighlightTarget(Commands.ActiveDocument(), targetdbo);
                        }
                    }

                    transaction.Commit();
                }
                #endregion


                #region Selection
                // The same reject text is also printed by hand below whenever a pick fails the
                // type, xref or Alignment/Profile checks.
                var promptOptions = CreateEntityPrompt(typeName, impliedSelectionError, true);

                PromptEntityResult result;
                // Each pass prompts once; the loop ends on the first status that is not OK, and
                // the finally block then builds the results.
                do
                {
                    var writeMessage = false;

                    result = Commands.ActiveDocument().Editor.GetEntity(promptOptions);
                    if (result.Status == PromptStatus.OK)
                    {
                        // Every block reference takes this branch, so a plain block that is not an
                        // xref is rejected even when BlockReference is listed in allowedTypes.
                        if (result.ObjectId.ObjectClass.IsDerivedFrom((RXObject.GetClass(typeof(BlockReference)))))
                        {
                            if (allowXrefs)
                            {
                                using (Transaction transaction = Commands.ActiveDocument().TransactionManager.StartTransaction())
                                {
                                    using (BlockReference selectedBlockRef = transaction.GetObject(result.ObjectId, OpenMode.ForRead) as BlockReference)
                                    {
                                        var selectedBlockTableRecord = transaction.GetObject(selectedBlockRef.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;

                                        // Only xref block references are followed; the picked
                                        // point is resolved again to the innermost entity and its
                                        // database information.
                                        if (selectedBlockTableRecord.IsFromExternalReference)
                                        {
                                            #region XrefInfo
                                            ObjectId entId;

                                            var lDatabaseInfo = GetObjectIdAndDatabase(Commands.ActiveDocument(), result.PickedPoint, transaction, out entId);

                                            // The type test applies to the nested entity, or to
                                            // the plain block reference where
                                            // GetObjectIdAndDatabase stops inside the xref.
                                            if (IsDerivedFrom(entId.ObjectClass, allowedTypes))
                                            {
                                                // Alignments and profiles inside an xref are
                                                // rejected even when they appear in allowedTypes;
                                                // host-drawing picks do not get this check.
                                                if (!entId.ObjectClass.IsDerivedFrom((RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Alignment))))
                                                    && !entId.ObjectClass.IsDerivedFrom((RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Profile)))))
                                                {
                                                    // Stored before the toggle so that unhighlighting a
                                                    // nested entity re-picks at this click's location.
                                                    killrequest = result.PickedPoint;
                                                    var targetDBObject = new BaseTargetDBObject(lDatabaseInfo, entId);
                                                    // Picking the same object a second time deselects
                                                    // it, whether it came from this prompt or from the
                                                    // starting list; entries in results are matched by
                                                    // handle string.
                                                    if (highlighted.Keys.Contains(targetDBObject)
                                                        || results.Any(t => t.Handle == targetDBObject.Handle.ToString()))
                                                    {
                                                        if (results.Any(t => t.Handle == targetDBObject.Handle.ToString()))
                                                        {
                                                            //unselect from corridorlist
                                                            results.RemoveAll(t => t.Handle == targetDBObject.Handle.ToString());
                                                        }

                                                        //unhighlight
                                                        HighlightTarget(Commands.ActiveDocument(), targetDBObject, killrequest, false);
                                                        highlighted.Remove(targetDBObject);
                                                    }
                                                    else
                                                    {
                                                        highlighted.Add(targetDBObject, killrequest);
                                                        HighlightTarget(Commands.ActiveDocument(), targetDBObject, killrequest);
                                                    }
                                                }
                                                else
                                                {
                                                    writeMessage = true;
                                                }
                                            }
                                            else
                                            {
                                                writeMessage = true;

                                            }

                                            #endregion
                                        }
                                        else
                                        {
                                            writeMessage = true;
                                        }
                                    }

                                    transaction.Commit();
                                }
                            }
                            else
                            {
                                // With xrefs disallowed, every block reference is rejected.
                                writeMessage = true;
                            }
                        }
                        else if (IsDerivedFrom(result.ObjectId.ObjectClass, allowedTypes))
                        {
                            killrequest = result.PickedPoint;

                            // A host-drawing entity gets database information built only from the
                            // active database.
                            var targetDBObject = new BaseTargetDBObject(new DatabaseInfo(Commands.ActiveDocument().Database), result.ObjectId);
                            if (highlighted.Keys.Contains(targetDBObject)
                                || results.Any(t => t.Handle == targetDBObject.Handle.ToString()))
                            {
                                if (results.Any(t => t.Handle == targetDBObject.Handle.ToString()))
                                {
                                    //unselect from corridorlist
                                    results.RemoveAll(t => t.Handle == targetDBObject.Handle.ToString());
                                }

                                //unhighlight
                                HighlightTarget(Commands.ActiveDocument(), targetDBObject, killrequest, false);
                                highlighted.Remove(targetDBObject);
                                // continue jumps to the while test, whose status is still OK, so
                                // the prompt repeats without printing the reject message.
                                continue;
                            }

                            //highlight
                            highlighted.Add(targetDBObject, killrequest);
                            HighlightTarget(Commands.ActiveDocument(), targetDBObject, killrequest);

                        }
                        else
                        {
                            writeMessage = true;
                        }

                        // Printed once per rejected pick, after any transaction above has
                        // committed.
                        if (writeMessage)
                        {
                            Commands.ActiveDocument().Editor.WriteMessage(impliedSelectionError);
                        }
                    }

                } while (result.Status == PromptStatus.OK);
                #endregion
            }
            finally
            {
                // Runs even when the prompt throws, so no highlight is left on screen and the
                // picks made so far are still collected.
                using (Commands.ActiveDocument().LockDocument())
                using (var transaction = Commands.ActiveTransaction())
                {
                    // Each new pick is unhighlighted at its stored point and turned into a
                    // TargetObject.
                    foreach (KeyValuePair<BaseTargetDBObject, Point3d> item in highlighted)
                    {
                        HighlightTarget(Commands.ActiveDocument(), item.Key, item.Value, false);

                        var target = new TargetObject(item.Key.ObjectId);

                        // Only the path assignment is conditional; the target is added to results
                        // either way. The path comes from a fresh non-interactive pick at the
                        // stored point, so it describes whatever lies there now, whether a host
                        // entity or a nested xref entity.
                        if (target != null && !results.Any(t => t.Handle == target.Handle))
                        {
                            var path = ToFullSubentityPath(GetNestedEntity(Commands.ActiveDocument(), item.Value));
                            target.Path = path;
                        }

                        results.Add(target);
                    }

                    // Because results and impliedSelection are the same list, this loop visits the
                    // targets just added above as well as the remaining starting objects, and
                    // skips starting objects removed during the prompt.
                    foreach (var id in impliedSelection)
                    {
                        if (id.isXref && id.Path != FullSubentityPath.Null)
                            HighlightMapped(id, false);
                        else
                        {
                            var targetdbo = new BaseTargetDBObject(new DatabaseInfo(Commands.ActiveDocument().Database), id.Id);
                            HighlightTarget(Commands.ActiveDocument(), targetdbo, Point3d.Origin, false);
                        }
                    }
                    transaction.Commit();
                }

                // Clears the editor's pickfirst set so the starting objects are not left selected.
                Commands.ActiveDocument().Editor.SetImpliedSelection(new ObjectId[0]);
            }

            return results;
        }

        /// <summary>
        /// Joins the type names as "A, B or C", adds ", xref" after the last name when allowXrefs
        /// is set, and wraps the result in the reject message. For [Polyline, Line, Arc]: i=1 adds
        /// "Polyline, ", i=2 is second to last and adds "Line or ", i=3 is last and adds "Arc". The
        /// prompt message is a newline for single selection and empty otherwise. An empty list
        /// gives "[]".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void BuildPromptMessages(List<Type> allowedTypes, bool allowXrefs, bool singleSelection, out string promptMessage, out string rejectMessage)
        {
            string typeName = string.Empty;
            var i = 1;
            foreach (var item in allowedTypes)
            {
                // i is not advanced here because the last item ends the loop.
                if (i == allowedTypes.Count) // last 
                {
                    if (allowXrefs)
                    {
                        typeName = typeName + item.Name + ", " + "xref";
                    }
                    else
                    {
                        typeName = typeName + item.Name;
                    }
                }
                else if (i == allowedTypes.Count - 1) // 2nd last
                {
                    typeName = typeName + item.Name + " or ";
                    i++;
                }
                else
                {
                    typeName = typeName + item.Name + ", ";
                    i++;
                }

            }

            promptMessage = singleSelection ? "\n" : string.Empty;
            rejectMessage = string.Format("\nImplied selection must be of type: [{0}]\n", typeName);
        }

        /// <summary>
        /// Turns a nested pick into a full subentity path ordered from the outermost container to
        /// the entity, with a null subentity id so that the path names a whole entity. A pick on a
        /// 3D polyline vertex is lifted to its owning polyline. Any pick whose status is not OK
        /// yields FullSubentityPath.Null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FullSubentityPath ToFullSubentityPath(PromptNestedEntityResult nestedResult)
        {
            if (nestedResult.Status == PromptStatus.OK)
            {
                var containerList = new List<ObjectId>(nestedResult.GetContainers());
                var entityOid = nestedResult.ObjectId;

                SubentityId subEntId = new SubentityId();
                using (Transaction transaction = Commands.ActiveTransaction())
                {
                    var vertex = RXObject.GetClass(typeof(PolylineVertex3d));
                    if (nestedResult.ObjectId.ObjectClass.IsDerivedFrom(vertex))
                    {
                        entityOid = ((DBObject)transaction.GetObject(nestedResult.ObjectId, OpenMode.ForRead)).OwnerId;
                    }

                    // GetContainers lists the innermost container first, so reversing puts the
                    // outermost block reference at index 0 with the entity appended last, which is
                    // the order the path below needs.
                    containerList.Reverse();
                    containerList.Add(entityOid);

                    subEntId = new SubentityId(SubentityType.Null, new IntPtr(0));

                    transaction.Commit();
                }

                return new FullSubentityPath(containerList.ToArray(), subEntId);
            }

            return FullSubentityPath.Null;
        }

        /// <summary>
        /// Builds the GetEntity options; allowLockedLayer lets picks on locked layers count, and
        /// both callers pass true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PromptEntityOptions CreateEntityPrompt(string message, string rejectMessage, bool allowLockedLayer)
        {
            var options = new PromptEntityOptions(message);
            options.SetRejectMessage(rejectMessage);
            options.AllowObjectOnLockedLayer = allowLockedLayer;
            return options;
        }

        /// <summary>
        /// True when objectClass derives from the runtime class of any listed managed type; an
        /// empty list yields false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsDerivedFrom(RXClass objectClass, List<Type> types)
        {
            for (int j = 0; j < types.Count; j++)
            {
                if (objectClass.IsDerivedFrom(RXObject.GetClass(types[j])))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Resolves a pick on an xref block reference to the entity under the point and the
        /// database that holds it. It picks again non-interactively at pickedPoint, then walks the
        /// containers from outermost inward. Each xref level fetches that xref's database, appends
        /// its short name to the nesting path and post-multiplies its block transform, so xrefs A
        /// then B give A's transform times B's and a path of A, then B, each followed by the
        /// separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DatabaseInfo GetObjectIdAndDatabase(Document document, Point3d pickedPoint, Transaction transaction, out ObjectId entityId)
        {
            var promptResult = GetNestedEntity(document, pickedPoint);
            var nestingPath = string.Empty;
            var xrefBlockRefId = ObjectId.Null;
            var xrefTransform = Matrix3d.Identity;

            RXClass vertex = RXObject.GetClass(typeof(PolylineVertex3d));
            // A pick on a 3D polyline vertex stands for the whole polyline.
            if ((promptResult).ObjectId.ObjectClass.IsDerivedFrom(vertex))
            {
                var pline = (PolylineVertex3d)transaction.GetObject((promptResult).ObjectId, OpenMode.ForRead);
                entityId = pline.OwnerId;
            }
            else
            {
                entityId = promptResult.ObjectId;
            }

            ObjectId[] containerArray = (promptResult).GetContainers();
            // These defaults describe the host drawing and are kept when no container is an xref.
            var xrefDatabaseName = MapperStatics.CurrentDrawing;
            var database = document.Database;

            // Note: earliest container at the end of the array
            for (int counter = containerArray.Length - 1; counter > -1; counter--)
            {
                using (BlockReference br = transaction.GetObject((containerArray)[counter], OpenMode.ForRead) as BlockReference)
                using (BlockTableRecord clickedBtr = transaction.GetObject(br.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                {
                    // An xref container moves the result into that xref's database; if
                    // GetXrefDatabase returns null, the database becomes null as well.
                    if (clickedBtr.IsFromExternalReference)
                    {
                        database = GetXrefDatabase(document.Database, clickedBtr);

                        xrefDatabaseName = clickedBtr.Name;
                        nestingPath = GetNestedPath(nestingPath, xrefDatabaseName, true);

                        // Holds the id of the xref's block table record, not of the block
                        // reference.
                        xrefBlockRefId = clickedBtr.Id;

                        // Post-multiplying places each inner block transform inside the outer
                        // ones, so the combined matrix maps the entity's own coordinates to host
                        // coordinates.
                        xrefTransform = xrefTransform.PostMultiplyBy(br.BlockTransform);
                    }
                    else
                    {
                        // A plain block stops the walk and becomes the result, so an entity inside
                        // an ordinary block within an xref resolves to that block reference; the
                        // database and transform stay at the xref that holds it.
                        entityId = br.Id;
                        break;
                    }
                }
            }


            return new DatabaseInfo(database, xrefBlockRefId, xrefDatabaseName, nestingPath, xrefTransform);
        }

        /// <summary>
        /// Returns the database of a loaded xref. If none is loaded, it reads the drawing found at
        /// the block's path taken relative to the host file's folder; Path.Combine returns PathName
        /// unchanged when PathName is absolute. It returns null when the file is missing or reading
        /// fails, because any exception there is swallowed. A block that is not an xref throws
        /// InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Database GetXrefDatabase(Database hostDatabase, BlockTableRecord blockTableRecord)
        {
            if (blockTableRecord.IsFromExternalReference)
            {
                Database xrefDb = blockTableRecord.GetXrefDatabase(false);
                if (xrefDb == null)
                {
                    try
                    {
                        string path = Path.Combine(Path.GetDirectoryName(hostDatabase.OriginalFileName), blockTableRecord.PathName);

                        path = Path.GetFullPath(path);

                        if (File.Exists(path))
                        {
                            // Opened without a default drawing and without a document, with read
                            // sharing so the file stays open to other readers.
                            xrefDb = new Database(false, true);
                            xrefDb.ReadDwgFile(path, FileOpenMode.OpenForReadAndReadShare, false, string.Empty);
                        }

                    }
                    catch
                    {
                        xrefDb = null;
                    }
                }

                return xrefDb;
            }

            throw new InvalidOperationException("No xrefs allowed");
        }

        /// <summary>
        /// Appends the last segment of xrefName to an existing nesting path, followed by the
        /// mapper's separator when requested; for example, an empty path and a name whose last
        /// segment is Site give Site followed by the separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetNestedPath(string nestingPath, string xrefName, bool appendSeparator = true)
        {
            return
                string.Format("{0}{1}{2}", nestingPath, GetLastNodeName(xrefName), appendSeparator ? MapperStatics.NestingPathSeparator.ToString() : string.Empty);
        }

        /// <summary>
        /// Returns the text after the last separator. It tries AutoCAD's nesting separator first
        /// and the mapper's own separator only when the first is absent; a name with neither comes
        /// back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetLastNodeName(string name)
        {
            if (name.Contains(MapperStatics.AutoCADNestingPathSeparator))
                return name.Split(MapperStatics.AutoCADNestingPathSeparator).Last();
            else if (name.Contains(MapperStatics.NestingPathSeparator))
                return name.Split(MapperStatics.NestingPathSeparator).Last();

            return name;
        }

        /// <summary>
        /// Used for starting objects, which have no pick point. For an xref target it derives one,
        /// either the parameter midpoint of a curve or the centre of other geometry's extents, maps
        /// it into host coordinates with the xref transform, and re-picks there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HighlightTarget(Document document, BaseTargetDBObject target, bool highlight = true)
        {
            var extent = Point3d.Origin;

            // The transaction is only read from and is disposed without a commit.
            using (var transaction = document.TransactionManager.StartTransaction())
            {
                var entity = transaction.GetObject(target.ObjectId, OpenMode.ForRead) as Entity;
                
                if (target.IsXref())
                {
                    if(entity as Curve != null)
                    {
                        var curve = entity as Curve;
                        // This is the midpoint by parameter, not by length: a curve running from
                        // parameter 0 to 4 gives the point at parameter 2.
                        extent = curve.GetPointAtParameter((curve.StartParam + curve.EndParam)/2);
                    }
                    else
                    {
                        var extents = entity.GeometricExtents;
                        // Centre of the extents as (min + max) / 2; extents from (0,0,0) to
                        // (10,4,0) give (10,4,0) / 2 = (5,2,0).
                        extent = extents.MinPoint.Add(extents.MaxPoint.GetAsVector());
                        extent = extent.DivideBy(2);
                    }
                }
            }

            // For host targets the point is transformed and passed on, but the overload does not
            // use it.
            HighlightTarget(document, target, extent.TransformBy(target.DatabaseInfo.XrefTransform), highlight);
        }

        /// <summary>
        /// Xref targets are found again by a non-interactive pick at pickedPoint and highlighted
        /// along their nested path, so the point must still lie on the entity. Host targets are
        /// highlighted directly and the point is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HighlightTarget(Document document, BaseTargetDBObject target, Point3d pickedPoint, bool highlight = true)
        {
            using (var transaction = document.TransactionManager.StartTransaction())
            {
                if (target.IsXref())
                {
                    HighlightNestedEntity(GetNestedEntity(document, pickedPoint), highlight);
                }
                else
                {
                    HighlightObject(document.Editor, transaction.GetObject(target.ObjectId, OpenMode.ForRead) as Entity, highlight);
                }
            }
        }

        /// <summary>
        /// Runs a nested pick at a fixed point without user input; the result reflects whatever is
        /// drawn at that point at call time, and its status reports whether anything was found
        /// there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PromptNestedEntityResult GetNestedEntity(Document document, Point3d pickPoint)
        {
            var entOpts = new PromptNestedEntityOptions("")
            {
                NonInteractivePickPoint = pickPoint,
                UseNonInteractivePickPoint = true,
            };
            
            return document.Editor.GetNestedEntity(entOpts);
        }

        /// <summary>
        /// Builds the same outermost-first path as ToFullSubentityPath and highlights it on the
        /// outermost block reference, so only the nested entity lights up, not the whole xref; a
        /// failed pick does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HighlightNestedEntity(PromptNestedEntityResult nestedResult, bool highlight = true)
        {
            if (nestedResult.Status == PromptStatus.OK)
            {
                var containers = new List<ObjectId>(nestedResult.GetContainers());
                var entityOid = nestedResult.ObjectId;

                using (Transaction transaction = Commands.ActiveTransaction())
                {
                    RXClass vertex = RXObject.GetClass(typeof(PolylineVertex3d));
                    if (nestedResult.ObjectId.ObjectClass.IsDerivedFrom(vertex))
                    {
                        entityOid = ((DBObject)transaction.GetObject(nestedResult.ObjectId, OpenMode.ForRead)).OwnerId;
                    }

                    containers.Reverse();
                    containers.Add(entityOid);

                    var subEntId = new SubentityId(SubentityType.Null, new IntPtr(0));
                    var path = new FullSubentityPath(containers.ToArray(), subEntId);
                    // Opened even on a locked layer, matching the prompt, which accepts picks on
                    // locked layers.
                    var entity = (Entity)transaction.GetObject(containers[0], OpenMode.ForRead, false, true);

                    if (highlight)
                    {
                        entity.Highlight(path, false);
                    }
                    else
                    {
                        entity.Unhighlight(path, false);
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Does nothing unless obj is an Entity; after toggling the highlight it refreshes the
        /// screen so that the change shows while the prompt is still waiting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HighlightObject(Editor editor, object obj, bool highlight)
        {
            if (obj is Entity entity)
            {
                if (highlight)
                {
                    entity.Highlight();
                }
                else
                {
                    entity.Unhighlight();
                }

                editor.UpdateScreen();
            }
        }

        /// <summary>
        /// Highlights a starting object along its stored path by opening the first id of that path,
        /// which is the outermost object, and calling Highlight or Unhighlight on it as an AutoCAD
        /// or Civil entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HighlightMapped(TargetObject target, bool highlight)
        {
            using (Transaction transaction = Commands.ActiveTransaction())
            {
                // ObjectId.GetObject opens the object through the current top transaction.
                var corridor = target.Path.GetObjectIds()[0].GetObject(OpenMode.ForRead);
                if (corridor != null)
                {
                    if (highlight)
                    {
                        if (corridor is Entity)
                            ((Entity)corridor).Highlight(target.Path, false);
                        else
                            ((Autodesk.Civil.DatabaseServices.Entity)corridor).Highlight(target.Path, false);
                    }
                    else
                    {
                        if (corridor is Entity)
                            ((Entity)corridor).Unhighlight(target.Path, false);
                        else
                            ((Autodesk.Civil.DatabaseServices.Entity)corridor).Unhighlight(target.Path, false);
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Single-object variant. Each valid pick replaces the current choice, picking the current
        /// choice again clears it, and any status other than OK ends the prompt. Picks are
        /// resolved, filtered and highlighted as in GetSelection, including the Alignment/Profile
        /// rule inside xrefs. When a choice is still highlighted at the end, a new TargetObject
        /// with its path is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TargetObject GetHighlightedObject(List<Type> allowedTypes, bool allowXrefs)
        {
            // Returned unchanged if the prompt ends before any valid pick.
            var results = new TargetObject();

            // The current choice and its pick point; null and Origin mean that nothing is chosen.
            BaseTargetDBObject targetDBObject = null;
            var killrequest = Point3d.Origin;

            string typeName, impliedSelectionError;
            // With singleSelection true the prompt text is a newline.
            BuildPromptMessages(allowedTypes, allowXrefs, true, out typeName, out impliedSelectionError);

            try
            {
                var editor = Commands.ActiveDocument().Editor;

                #region Selection
                var promptOptions = CreateEntityPrompt(typeName, impliedSelectionError, true);

                PromptEntityResult result;
                do
                {
                    var writeMessage = false;


                    result = Commands.ActiveDocument().Editor.GetEntity(promptOptions);

                    // Unlike GetSelection, this loop exits as soon as the status is not OK.
                    if (result.Status != PromptStatus.OK)
                    {
                        break;
                    }
                    else
                    {
                        if (result.ObjectId.ObjectClass.IsDerivedFrom((RXObject.GetClass(typeof(BlockReference)))))
                        {
                            if (allowXrefs)
                            {
                                using (Transaction transaction = Commands.ActiveTransaction())
                                using (BlockReference selectedBlockRef = transaction.GetObject(result.ObjectId, OpenMode.ForRead) as BlockReference)
                                {
                                    var selectedBlockTableRecord = transaction.GetObject(selectedBlockRef.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;

                                    if (selectedBlockTableRecord.IsFromExternalReference)
                                    {
                                        ObjectId entityId;

                                        var lDatabaseInfo = GetObjectIdAndDatabase(Commands.ActiveDocument(), result.PickedPoint, transaction, out entityId);

                                        if (IsDerivedFrom(entityId.ObjectClass, allowedTypes))
                                        {
                                            if (!entityId.ObjectClass.IsDerivedFrom((RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Alignment))))
                                                && !entityId.ObjectClass.IsDerivedFrom((RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Profile)))))
                                            {
                                                var currentTargetDBObject = new BaseTargetDBObject(lDatabaseInfo, entityId);
                                                using(Transaction trans = Commands.ActiveTransaction())
                                                {
                                                    // results follows every valid pick, including a pick
                                                    // that deselects the current choice.
                                                    results = new TargetObject(currentTargetDBObject.ObjectId);
                                                    trans.Commit();
                                                }

                                                //Do the highlighting
                                                if (targetDBObject != null
                                                    && targetDBObject.Handle == currentTargetDBObject.Handle)
                                                {
                                                    // The same handle picked again clears the choice and
                                                    // its point.
                                                    HighlightTarget(Commands.ActiveDocument(), targetDBObject, killrequest, false);
                                                    targetDBObject = null;
                                                    killrequest = Point3d.Origin;
                                                }
                                                else if (targetDBObject != null
                                                    && targetDBObject.Handle != currentTargetDBObject.Handle)
                                                {
                                                    // A different object replaces the old one, which is
                                                    // first unhighlighted at its own stored point.
                                                    HighlightTarget(Commands.ActiveDocument(), targetDBObject, killrequest, false);
                                                    targetDBObject = currentTargetDBObject;
                                                    killrequest = result.PickedPoint;
                                                    HighlightTarget(Commands.ActiveDocument(), currentTargetDBObject, killrequest);

                                                    editor.WriteMessage($"{results.Name} selected with {results.Description}");
                                                }
                                                else if (targetDBObject == null)
                                                {
                                                    // First choice since the prompt began or since the
                                                    // last deselection.
                                                    targetDBObject = currentTargetDBObject;
                                                    killrequest = result.PickedPoint;
                                                    HighlightTarget(Commands.ActiveDocument(), currentTargetDBObject, killrequest);

                                                    editor.WriteMessage($"{results.Name} selected with {results.Description}");
                                                }
                                            }
                                            else
                                            {
                                                writeMessage = true;
                                            }
                                        }
                                        else
                                        {
                                            writeMessage = true;
                                        }
                                    }
                                    else
                                    {
                                        writeMessage = true;
                                    }

                                    transaction.Commit();
                                }
                            }
                            else
                            {
                                writeMessage = true;
                            }
                        }
                        else if (IsDerivedFrom(result.ObjectId.ObjectClass, allowedTypes))
                        {
                            // Host entities get the same three-way handling as xref picks above.
                            var currentTargetDBObject = new BaseTargetDBObject(new DatabaseInfo(Commands.ActiveDocument().Database), result.ObjectId);
                            using (Transaction trans = Commands.ActiveTransaction())
                            {
                                results = new TargetObject(currentTargetDBObject.ObjectId);
                                trans.Commit();
                            }

                            //Do the highlighting
                            if (targetDBObject != null
                                && targetDBObject.Handle == currentTargetDBObject.Handle)
                            {
                                HighlightTarget(Commands.ActiveDocument(), targetDBObject, killrequest, false);
                                targetDBObject = null;
                                killrequest = Point3d.Origin;
                            }
                            else if (targetDBObject != null 
                                && targetDBObject.Handle != currentTargetDBObject.Handle)
                            {
                                HighlightTarget(Commands.ActiveDocument(), targetDBObject, killrequest, false);
                                targetDBObject = currentTargetDBObject;
                                killrequest = result.PickedPoint;
                                HighlightTarget(Commands.ActiveDocument(), currentTargetDBObject, killrequest);

                                editor.WriteMessage($"{results.Name} selected with {results.Description}");
                            }
                            else if (targetDBObject == null)
                            {
                                targetDBObject = currentTargetDBObject;
                                killrequest = result.PickedPoint;
                                HighlightTarget(Commands.ActiveDocument(), currentTargetDBObject, killrequest);

                                editor.WriteMessage($"{results.Name} selected with {results.Description}");
                            }
                        }
                        else
                        {
                            writeMessage = true;
                        }

                        if (writeMessage)
                        {
                            Commands.ActiveDocument().Editor.WriteMessage(impliedSelectionError);
                        }
                    }

                } while (result.Status == PromptStatus.OK);
                #endregion
            }
            finally
            {
                // Runs even after an exception, so the last choice is never left highlighted.
                using (Commands.ActiveDocument().LockDocument())
                using (var transaction = Commands.ActiveTransaction())
                {
                    if (targetDBObject != null)
                    {
                        HighlightTarget(Commands.ActiveDocument(), targetDBObject, killrequest, false);

                        var target = new TargetObject(targetDBObject.ObjectId);

                        if (target != null)
                        {
                            // The path always comes from re-picking at the stored point, so it
                            // reflects what lies there when the prompt ends.
                            var path = ToFullSubentityPath(GetNestedEntity(Commands.ActiveDocument(), killrequest));
                            target.Path = path;
                        }

                        results = target;
                    }
                    transaction.Commit();
                }
            }

            return results;
        }
    }
}
