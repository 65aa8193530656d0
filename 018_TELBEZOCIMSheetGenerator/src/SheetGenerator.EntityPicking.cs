/*
 * Interactive entity picking for the sheet generator: it prompts in the AutoCAD editor for block
 * references, polylines or profile views and wraps each pick together with the database it came
 * from. Every single-entity pick goes through GetDBObject. That method repeats the prompt until an
 * allowed object is chosen or the prompt is cancelled. When requireModelSpace is set, it resolves
 * a click on an external reference down to a nested entity through
 * ResolveComponentOfBlockReference. The internal helpers then reopen the pick in a transaction to
 * read either its block definition or its layer, and HighlightObject computes a representative
 * point so nested objects can be re-picked non-interactively to toggle highlighting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Curve = Autodesk.AutoCAD.DatabaseServices.Curve;



namespace TELBEZO.CIM.SheetGenerator
{
    static partial class SheetGenerator
    {

        /// <summary>
        /// Allow user to select a block reference and return its block definition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static AutoCADBlockDefinition AutoCADBlockDefinition_GetFromDocument(Document document, bool requireModelSpace)
        {
            // The same prompt and reject strings are passed on to GetDBObject, which builds its
            // own prompt options; the method returns null when that prompt is cancelled.
            string prompt = Strings.entityToObtainHosterFrom;
            string rejectMessage = Strings.objectCantHostGeolocation;

            var options = CreatePromptEntityOptions(prompt, rejectMessage, true);
            options.AddAllowedClass(typeof(BlockReference), true);

            Point3d pick;

            // Only BlockReference is allowed, so with requireModelSpace true a click on an
            // external reference is resolved to a block reference nested inside it, and
            // ContainerDatabase then describes that external database.
            var sgObject = GetDBObject<BlockReference>(document, prompt, rejectMessage, null, requireModelSpace, out pick);

            AutoCADBlockDefinition result = null;

            if (sgObject != null)
            {
                using (var t = document.TransactionManager.StartTransaction())
                {
                    // The reference is reopened by id only to reach its BlockTableRecord; the
                    // result names the block definition, not the picked instance.
                    BlockReference br = t.GetObject(sgObject.DBObjectId, OpenMode.ForRead) as BlockReference;
                    if (br != null)
                    {
                        BlockTableRecord btr = t.GetObject(br.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                        if (btr != null)
                        {
                            result = new AutoCADBlockDefinition(sgObject.ContainerDatabase, btr.Id, btr.Name);
                        }
                    }
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static NamedDBObject NamedDBObject_GetFromDocument<T>(Document document, bool requireModelSpace, string message) where T : Entity
        {
            Point3d pick;
            // Picks one entity of type T; a null result means the prompt ended without a valid
            // pick.
            var tempdbobject = GetDBObject<T>(document, message, string.Empty, null, requireModelSpace, out pick);

            NamedDBObject result = null;

            if (tempdbobject != null)
            {
                using (Transaction t = document.TransactionManager.StartTransaction())
                {
                    // Opened with openErased false and forceOpenOnLockedLayer true, matching the
                    // prompt options that let entities on locked layers be picked.
                    Entity ent = t.GetObject(tempdbobject.DBObjectId, OpenMode.ForRead, false, true) as Entity;
                    if (ent != null)
                    {
                        // The result describes the entity's layer (its id and name), not the
                        // entity itself.
                        result = new NamedDBObject(tempdbobject.ContainerDatabase, ent.LayerId, ent.Layer);
                    }
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GetNamedDBObjectOrBlockFromDocument(Document document, bool requireModelSpace, out AutoCADBlockDefinition blockReference, out NamedDBObject dbObject)
        {
            blockReference = null;
            dbObject = null;
            var prompt = Strings.entityToUseGeolocation;
            Point3d pick;
            //Create filter that requires a polyline or a blockref, 
            var tempdbobject = GetDBObject(document, new List<Type>() { typeof(Polyline), typeof(BlockReference) }, prompt, string.Empty, null, requireModelSpace, out pick);

            if (tempdbobject != null)
            {
                using (Transaction t = document.TransactionManager.StartTransaction())
                {
                    var ent = t.GetObject(tempdbobject.DBObjectId, OpenMode.ForRead, false, true);
                    if (ent != null)
                    {
                        // Polyline and BlockReference are distinct classes, so at most one of the
                        // two branches below sets an output.
                        Polyline p = ent as Polyline;
                        if (p != null)
                        {
                            dbObject = new NamedDBObject(tempdbobject.ContainerDatabase, p.LayerId, p.Layer);

                        }
                        if (ent is BlockReference)
                        {
                            BlockTableRecord btr = t.GetObject(((BlockReference)ent).BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                            if (btr != null)
                            {
                                blockReference = new AutoCADBlockDefinition(tempdbobject.ContainerDatabase, btr.Id, btr.Name);
                            }


                        }

                    }

                }
            }

            // Asks for the missing half: a block pick is followed by a polyline pick for the
            // layer, and a polyline pick by a block pick. If the first prompt was cancelled, both
            // outputs stay null and nothing more is asked.
            if (blockReference != null)
            {
                document.Editor.WriteMessage(String.Format(Strings.innerDoesntNestInformation, blockReference.GetDisplayName()));
                // If this second prompt is cancelled, dbObject becomes null while blockReference
                // stays set.
                dbObject = NamedDBObject_GetFromDocument<Polyline>(document, requireModelSpace, Strings.entityToUseLayer);
            } else if (dbObject != null)
            {
                document.Editor.WriteMessage(String.Format(Strings.insideEntityThatIsntNested, dbObject.GetDisplayName()));
                blockReference = AutoCADBlockDefinition_GetFromDocument(document, requireModelSpace);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SheetGeneratorBaseDBObject GetDBObject<T>(Document document, string prompt, string rejectMessage, SheetGeneratorBaseDBObject optionalSelect, bool requireModelSpace, out Point3d pick) where T : Entity
        {
            // Convenience overload that restricts the pick to the single type T.
            return GetDBObject(document, new List<Type>() { typeof(T) }, prompt, rejectMessage, optionalSelect, requireModelSpace, out pick);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PromptEntityOptions CreatePromptEntityOptions(string prompt, string rejectMessage, bool allowOnLocked)
        {
            var options = new PromptEntityOptions(prompt);
            // The reject message is set here, before callers add allowed classes, which
            // PromptEntityOptions requires.
            options.SetRejectMessage(rejectMessage);
            // Entities on locked layers can be picked; every caller in this file passes true.
            options.AllowObjectOnLockedLayer = allowOnLocked;
            return options;
        }

        /// <summary>
        /// Returns the accepted object, or null when the prompt ends with any status other than OK.
        /// pick receives the picked point on success and stays at the origin otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SheetGeneratorBaseDBObject GetDBObject(Document document, List<Type> allowedTypes, string prompt, string rejectMessage, SheetGeneratorBaseDBObject optionalSelect, bool requireModelSpace, out Point3d pick)
        {
            SheetGeneratorBaseDBObject selected = null;
            pick = Point3d.Origin;
            //Determine if we want to hightlight on entry.
            if (optionalSelect != null)
            {
                // When optionalSelect is given, only a pick of that same id is accepted, so
                // highlighting it shows the user which object is expected.
                HighlightObject(document, optionalSelect, true);
            }

            // flag means any entity is allowed: no class filter is put on the prompt, and a local
            // block reference is accepted as itself. flag2 means block references themselves are
            // wanted.
            bool flag = allowedTypes.Contains(typeof(Entity));
            bool flag2 = allowedTypes.Contains(typeof(BlockReference));

            var options = CreatePromptEntityOptions(prompt, rejectMessage, true);

            if (!flag)
            {
                foreach (Type item in allowedTypes)
                {
                    // exactMatch is true, so the prompt itself rejects classes that only derive
                    // from the listed ones.
                    options.AddAllowedClass(item, true);
                }
                // With nested picking requested but block references not wanted themselves, they
                // are still let through the prompt so a click on an external reference can be
                // resolved below. Example: allowedTypes {Polyline} with requireModelSpace true
                // gives allowed classes Polyline and BlockReference.
                if (!flag2 && requireModelSpace)
                {
                    options.AddAllowedClass(typeof(BlockReference), true);
                }
            }
            //Repeat until a valid object of an allowed type is selected
            bool repeatPick;
            do
            {
                repeatPick = false;
                // Any status other than OK, such as a cancel, leaves repeatPick false, so the loop
                // ends with selected still null.
                PromptEntityResult selection = document.Editor.GetEntity(options);
                if (selection.Status == PromptStatus.OK)
                {
                    // Block references are handled separately because they may be external
                    // references whose nested content is what the caller wants.
                    if (selection.ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
                    {
                        // When none of these holds, a block reference is never acceptable and the
                        // prompt repeats.
                        if (flag || flag2 || requireModelSpace)
                        {
                            using (var t = document.TransactionManager.StartTransaction())
                            {
                                BlockReference br = t.GetObject(selection.ObjectId, OpenMode.ForRead) as BlockReference;

                                BlockTableRecord btr = t.GetObject(br.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                                // An external reference is only accepted by drilling into it,
                                // which needs requireModelSpace; otherwise it is rejected.
                                if (btr.IsFromExternalReference)
                                {
                                    if (requireModelSpace)
                                    {
                                        ObjectId location;
                                        // location becomes the nested entity, or the first
                                        // non-external block reference around it, and f holds the
                                        // database and transform it lives in.
                                        DatabaseInfo f = ResolveComponentOfBlockReference(document, selection.PickedPoint, t, out location);
                                        //Validate that the object type is the expected type
                                        if (ObjectClassIsDerivedFrom(location.ObjectClass, allowedTypes))
                                        {
                                            // With optionalSelect given, only that very object is
                                            // accepted; any other valid pick still repeats the
                                            // prompt.
                                            if (optionalSelect == null || optionalSelect.DBObjectId.Equals(location))
                                            {
                                                selected = new SheetGeneratorBaseDBObject(f, location);
                                                pick = selection.PickedPoint;
                                            }
                                        }
                                        repeatPick = selected == null;
                                    }
                                    else
                                    {
                                        repeatPick = true;
                                    }
                                }
                                else
                                {
                                    // A local block is accepted as itself only when any entity or
                                    // block references are allowed. Under requireModelSpace alone,
                                    // blocks were let through only for external references, so a
                                    // local block is rejected here. In the Polyline example,
                                    // clicking a plain block repeats the prompt.
                                    if (flag || flag2)
                                    {
                                        if (optionalSelect == null || optionalSelect.DBObjectId.Equals(selection.ObjectId))
                                        {
                                            selected = new SheetGeneratorBaseDBObject(new DatabaseInfo(document.Database), selection.ObjectId);
                                            pick = selection.PickedPoint;
                                        }
                                    }
                                    repeatPick = selected == null;
                                }

                                // The transaction only reads objects; committing ends it normally.
                                t.Commit();
                            }

                        }
                        else
                        {
                            repeatPick = true;
                        }
                    }
                    else
                    {
                        // Other entities are checked against the allowed types here, because with
                        // flag set the prompt does no filtering of its own.
                        if (ObjectClassIsDerivedFrom(selection.ObjectId.ObjectClass, allowedTypes))
                        {
                            if (optionalSelect == null || optionalSelect.DBObjectId.Equals(selection.ObjectId))
                            {
                                selected = new SheetGeneratorBaseDBObject(new DatabaseInfo(document.Database), selection.ObjectId);
                                pick = selection.PickedPoint;
                                // break leaves the loop directly, so no reject message is written;
                                // the entry highlight is still removed after the loop.
                                break;
                            }
                        }
                        repeatPick = true;
                    }
                }
                if (repeatPick)
                {
                    // Written after every rejected pick, before the prompt is shown again.
                    document.Editor.WriteMessage(rejectMessage);
                }
            } while (repeatPick);

            // The entry highlight is removed whatever the outcome, including a cancel.
            if (optionalSelect != null)
            {
                HighlightObject(document, optionalSelect, false);
            }

            return selected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ObjectClassIsDerivedFrom(RXClass val, List<Type> allowedTypes)
        {
            foreach (var item in allowedTypes)
            {
                if (val.IsDerivedFrom(RXObject.GetClass(item)))
                {
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DatabaseInfo ResolveComponentOfBlockReference(Document document, Point3d point, Transaction tr, out ObjectId blockreferenceOfSelection)
        {
            // Repeats the pick non-interactively at the same point as a nested pick, to get the
            // entity inside the block and the chain of block references containing it.
            var selectionResult = GetNestedEntityFromPoint(document, point);
            string filterBlockName = string.Empty;
            ObjectId blockreferenceFound = ObjectId.Null;
            Matrix3d blockTransform = Matrix3d.Identity;
            // Defaults to the innermost picked entity; it is replaced below if a non-external
            // block reference is met.
            blockreferenceOfSelection = selectionResult.ObjectId;

            var containers = selectionResult.GetContainers();

            var parsedBlockName = Strings.invalidBlockName;
            Database integratedDatabase = document.Database;
            // Walks the containers from the last element to the first. Each external reference
            // passed adds its transform and makes its database the current one. The first plain
            // block reference stops the walk and becomes the selection, so a local block inside an
            // external reference is picked as a whole. Example: external references X then Y in
            // walk order give Y's database and name and the transform X.BlockTransform
            // post-multiplied by Y.BlockTransform.
            for (var i = containers.Length - 1; i > -1; i--)
            {
                BlockReference br = tr.GetObject(containers[i], OpenMode.ForRead) as BlockReference;
                BlockTableRecord btr = tr.GetObject(br.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord;
                if (btr.IsFromExternalReference)
                {
                    integratedDatabase = GetExternalReferenceDatabaseFromBlockTableRecord(document.Database, btr);
                    parsedBlockName = btr.Name;
                    filterBlockName = AppendStringsWithDot(filterBlockName, parsedBlockName, true);
                    // This stores the block table record id of the external reference, not the id
                    // of the reference instance.
                    blockreferenceFound = btr.Id;
                    blockTransform = blockTransform.PostMultiplyBy(br.BlockTransform);
                } else
                {
                    blockreferenceOfSelection = br.Id;
                    break;
                }
            }


            // With no containers, the result is the document database with ObjectId.Null, the
            // invalid-name string and the identity transform.
            return new DatabaseInfo(integratedDatabase, blockreferenceFound, parsedBlockName, filterBlockName, blockTransform);

        }

        /// <summary>
        /// Finds a point on a nested object so the nested pick can be repeated. A curve uses the
        /// point at its mid parameter, and any other entity uses the centre of its geometric
        /// extents; the point is mapped through the container's BlockTransform. Non-nested objects
        /// keep the origin, which the overload below does not use for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HighlightObject(Document document, SheetGeneratorBaseDBObject dbObject, bool shouldHighlight = true)
        {

            var endpoint = new Point3d();
            using (var t = document.TransactionManager.StartTransaction())
            {
                Entity ent = t.GetObject(dbObject.DBObjectId, OpenMode.ForNotify) as Entity;
                if (dbObject.IsNested())
                {
                    Curve curve = ent as Curve;
                    if (curve != null)
                    {
                        // Example: a curve with parameters 0 to 4 uses the point at parameter 2.
                        endpoint = curve.GetPointAtParameter((curve.StartParam + curve.EndParam) / 2);
                    }
                    else
                    {
                        // Adds Min and Max as vectors and halves the sum: extents (0,0,0) to
                        // (10,4,0) give (5,2,0).
                        endpoint = ent.GeometricExtents.MinPoint.Add(ent.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
                    }
                }
            }

            HighlightObject(document, dbObject, endpoint.TransformBy(dbObject.ContainerDatabase.BlockTransform), shouldHighlight);
        }

        /// <summary>
        /// A nested object is re-picked at pick and highlighted through the nested result; any
        /// other object is opened by its id and highlighted directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HighlightObject(Document document, SheetGeneratorBaseDBObject dbObject, Point3d pick, bool shouldHighlight = true)
        {

            using (var t = document.TransactionManager.StartTransaction())
            {
                if (dbObject.IsNested())
                {
                    HighlightFromNestedPoint(document, GetNestedEntityFromPoint(document, pick), shouldHighlight);
                }
                else
                {
                    HighlightEntity(document.Editor, t.GetObject(dbObject.DBObjectId, OpenMode.ForNotify) as Entity, shouldHighlight);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PromptNestedEntityResult GetNestedEntityFromPoint(Document document, Point3d pick)
        {
            // The prompt text is empty because the pick is made at the given point without user
            // input.
            PromptNestedEntityOptions selectionOptions = new PromptNestedEntityOptions("")
            {
                NonInteractivePickPoint = pick,
                UseNonInteractivePickPoint = true,
            };

            return document.Editor.GetNestedEntity(selectionOptions);
        }

        /// <summary>
        /// Returns the first alignment crossing a 0.02 by 0.02 window centred on the point's X and
        /// Y with Z set to 0, or ObjectId.Null when the selection fails or finds none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ObjectId FindAlignmentWithPoint(Document document, Point3d point)
        {
            var optionalAlignment = ObjectId.Null;
            var p0 = new Point3d(point.X - 0.01, point.Y - 0.01, 0);
            var p1 = new Point3d(point.X + 0.01, point.Y + 0.01, 0);
            // DXF group code 0 filters the selection by entity type name.
            var filter = new SelectionFilter(new TypedValue[] { new TypedValue(0, RXObject.GetClass(typeof(Alignment)).DxfName) });
            var result = document.Editor.SelectCrossingWindow(p0, p1, filter);
            if (result.Status == PromptStatus.OK)
            {
                if (result.Value.Count > 0)
                {
                    using (var t = document.TransactionManager.StartTransaction())
                    {
                        foreach (var item in result.Value.GetObjectIds())
                        {
                            // Only an exact Alignment class match is taken; derived classes are
                            // skipped.
                            if (item.ObjectClass.Equals(RXObject.GetClass(typeof(Alignment))))
                            {
                                optionalAlignment = item;
                                break;
                            }
                        }
                    }
                }
            }
            return optionalAlignment;
        }

        // Summary:
        //     Highlights the known profile views of a document and lets the user select further ones.
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<SheetGeneratorBaseDBObject> GetAutoCADProfileViewProxyWellsFromDocument(Document document, List<SheetGeneratorBaseDBObject> internalresult, ObjectHostStatus mode)
        {
            // result is the same list instance as internalresult, so profile views added below
            // also appear in the caller's list.
            Document doc = document;
            ObjectHostStatus status = mode;
            List<SheetGeneratorBaseDBObject> result = internalresult;
            DatabaseInfo mainDatabase = new DatabaseInfo(doc.Database);
            try
            {
                using (var l = doc.LockDocument())
                {
                    using (var t = doc.TransactionManager.StartTransaction())
                    {
                        // Every profile view in the database that matches status is highlighted if
                        // it is already in the result and unhighlighted otherwise, so the user
                        // sees the current set before adding to it.
                        foreach (var item in GetProfileViewsFromDatabase(doc.Database, status))
                        {
                            HighlightObject(doc, item, result.Contains(item));
                        }
                        t.Commit();
                    }
                }

                var options = new PromptSelectionOptions();
                var profile_RXClass = RXObject.GetClass(typeof(ProfileView));
                var blockReference_RXClass = RXObject.GetClass(typeof(BlockReference));
                options.Keywords.Add(Strings.finishkeyword);
                // The skip keyword is only offered when the mode includes the Nested flag.
                if (status.HasFlag(ObjectHostStatus.Nested))
                {
                    options.Keywords.Add(Strings.skipinnerkeyword);
                }
                options.UnknownInput += OnSelectionUnknownInput;
                options.KeywordInput += OnSelectionKeywordInput;

                // The keywords are listed in the prompt through their display string.
                options.MessageForAdding = string.Format(Strings.selectionMessageForAdding, options.Keywords.GetDisplayString(true));

                var filter = new SelectionFilter(new TypedValue[] { new TypedValue(0, RXObject.GetClass(typeof(ProfileView)).DxfName) });

                var newSelection = doc.Editor.GetSelection(options, filter);
                if (newSelection.Status == PromptStatus.OK)
                {
                    for (int i = 0; i < newSelection.Value.Count; i++)
                    {
                        // Ids already in the result are skipped, so each profile view is added
                        // once even if it is selected again.
                        if (result.Count(x => x.DBObjectId.Equals(newSelection.Value[i].ObjectId)) == 0)
                        {
                            // Only objects deriving from ProfileView are added, and they are
                            // stored with the main document database.
                            if (newSelection.Value[i].ObjectId.ObjectClass.IsDerivedFrom(profile_RXClass))
                            {
                                result.Add(new SheetGeneratorBaseDBObject(mainDatabase, newSelection.Value[i].ObjectId));
                            }

                        }
                    }
                }



            }
            finally
            {
                // Runs even when the prompt throws. Union keeps each item once according to the
                // item's equality, then every item is unhighlighted with Point3d.Origin passed as
                // the pick point.
                result = result.Union(internalresult).ToList();
                //Remove the highlight
                foreach (var item in result)
                {
                    HighlightObject(doc, item, Point3d.Origin, false);
                }

                //Unselect to avoid issues
                doc.Editor.SetImpliedSelection(new ObjectId[0]);
            }

            // The returned list comes from the same Union as the one in the finally block.
            return result.Union(internalresult).ToList();

        }
    }
}
