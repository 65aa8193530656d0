/*
 * Helpers for a sheet generator that read title block definitions, prompt the user for points,
 * distances, rotations and entities, and pick the profile view a location or grabbed entity
 * belongs to. Title block lookups collect attribute prompts from the block definition and read
 * dynamic property names from a temporary reference that is inserted and then erased. Point
 * prompts feed the distance, offset and station helpers; when an alignment is supplied, the user
 * may type a station instead of picking a point. Each helper opens its own transaction, so callers
 * pass only the document or editor, except where a transaction is taken as a parameter.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.Linq;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class SheetGenerator
    {
        #region Attributes and Properties

        internal static List<string> GetAllTitleBlockAttributePrompts(Document acDoc, ObjectId TitleBlockDefinitionBlockTableRecordId)
        {
            // Prompts come back in the order their attribute definitions sit in the block
            // definition, and duplicate prompts are kept.
            List<string> AttributePrompts = new List<string>();

            using (Transaction acTrans = acDoc.TransactionManager.StartTransaction())
            {
                // Every id yielded here is already known to be an AttributeDefinition, so the
                // as-cast below cannot produce null for these ids.
                foreach (ObjectId objid in GetAllTitleBlockAttributes(acTrans, TitleBlockDefinitionBlockTableRecordId))
                {
                    using (AttributeDefinition acAtt = acTrans.GetObject(objid, OpenMode.ForRead) as AttributeDefinition)
                    {
                        AttributePrompts.Add(acAtt.Prompt);
                    }
                }

                acTrans.Commit();
            }

            return AttributePrompts;
        }

        internal static List<string> GetAllDynamicBlockPropertyNames(Document acDoc, ObjectId TitleBlockDefinitionBlockTableRecordId, BlockTableRecord acBTR)
        {
            List<string> PropertyNames = new List<string>();

            // Dynamic block properties exist only on a block reference, not on its definition, so
            // a throwaway reference is created to read them.
            using (Transaction acTrans = acDoc.TransactionManager.StartTransaction())
            {
                using (var blockRef = new BlockReference(Point3d.Origin, TitleBlockDefinitionBlockTableRecordId))
                {
                    // With no target record given, the reference goes into the current space,
                    // which is opened for write so the entity can be appended.
                    if (acBTR == null)
                    { acBTR = GetCurrentSpaceBlockTableRecord(acTrans, acDoc.Database, OpenMode.ForWrite); }
                    // The reference must be database-resident before its dynamic property
                    // collection is read; it is erased again once the names are taken, so the
                    // drawing is left without it.
                    acBTR.AppendEntity(blockRef);
                    acTrans.AddNewlyCreatedDBObject(blockRef, true);
                    List<DynamicBlockReferenceProperty> properties = GetEditableDynamicBlockReferenceProperties(blockRef);
                    foreach (DynamicBlockReferenceProperty property in properties)
                    { PropertyNames.Add(property.PropertyName); }
                    blockRef.Erase();
                }
                acTrans.Commit();
            }

            return PropertyNames;
        }

        /// <summary>
        /// Filters the reference's dynamic properties to those that can be set and that offer
        /// exactly two allowed values; a property with a free range or with three choices is
        /// skipped.
        /// </summary>
        internal static List<DynamicBlockReferenceProperty> GetEditableDynamicBlockReferenceProperties(BlockReference blockRef)
        {
            List<DynamicBlockReferenceProperty> properties = new List<DynamicBlockReferenceProperty>();

            foreach (DynamicBlockReferenceProperty property in blockRef.DynamicBlockReferencePropertyCollection)
            {
                if (property.ReadOnly) { continue; }
                // GetAllowedValues returns the fixed choice list; the length check keeps only
                // two-state properties, for example a visibility toggle with two states.
                if (property.GetAllowedValues().Length != 2) { continue; }
                properties.Add(property);
            }

            return properties;
        }

        /// <summary>
        /// Walks every object in the block definition and keeps the ids of attribute definitions
        /// only; lines, text and other entities in the block fail the as-cast and are ignored.
        /// </summary>
        internal static List<ObjectId> GetAllTitleBlockAttributes(Transaction acTrans, ObjectId TitleBlockDefinitionBlockTableRecordId)
        {
            List<ObjectId> attributes = new List<ObjectId>();

            using (BlockTableRecord acBlkTblRec = acTrans.GetObject(TitleBlockDefinitionBlockTableRecordId, OpenMode.ForRead) as BlockTableRecord)
            {
                foreach (ObjectId acObjId in acBlkTblRec)
                {
                    AttributeDefinition acAtt = acTrans.GetObject(acObjId, OpenMode.ForRead) as AttributeDefinition;
                    if (acAtt != null)
                    { attributes.Add(acAtt.Id); }
                }
            }

            return attributes;
        }

        #endregion Attributes and Properties

        #region Entities

        /// <summary>
        /// A null base object means nothing was created, so the call does nothing; otherwise the
        /// work goes to the ObjectId overload with the object's entity id.
        /// </summary>
        internal static void DeleteNewlyCreatedEntityIfSameBlockId(ObjectId blockTableRecordId, Transaction acTrans, SheetGeneratorBaseDBObject BaseDBObject)
        {
            if (BaseDBObject != null)
            { DeleteNewlyCreatedEntityIfSameBlockId(blockTableRecordId, acTrans, BaseDBObject.EntityID); }
        }

        /// <summary>
        /// Erases the entity only if it is still live and its owning block record equals the given
        /// one, so an entity that now sits in a different space or block is left alone.
        /// </summary>
        internal static void DeleteNewlyCreatedEntityIfSameBlockId(ObjectId blockTableRecordId, Transaction acTrans, ObjectId EntityId)
        {
            if (EntityId != ObjectId.Null)
            {
                // Any failure to open or erase the entity is swallowed, so this call never throws
                // back into the caller's transaction.
                try
                {
                    using (Entity newEntity = acTrans.GetObject(EntityId, OpenMode.ForWrite) as Entity)
                    {
                        if (newEntity != null && !newEntity.IsErased)
                        { if (newEntity.BlockId.Equals(blockTableRecordId)) { newEntity.Erase(); } }
                    }
                }
                catch
                { }
            }
        }

        #endregion Entities

        #region Geometry

        /// <summary>
        /// The sheet size is rejected when its area is 0.0001 or less; for example 0.01 by 0.01
        /// gives exactly 0.0001 and fails, and any zero or single negative dimension fails as well.
        /// </summary>
        internal static bool IntendedSizeIsViable(Database acDb, string Prompt, bool showMsgBox = true)
        {
            Point2d SheetSize = GetSheetSize(acDb, Prompt).GetPoint2dAsPoint2d();
            bool isValid = SheetSize.X * SheetSize.Y > 0.0001;

            // The message box is optional so callers can test viability silently.
            if (!isValid && showMsgBox)
            { Common.ShowExclamationMessageBox(string.Format(SheetGeneratorResources.ErrorZeroOrNegativeSheetSize, Prompt), true); }

            return isValid;
        }

        /// <summary>
        /// Snaps a value to the nearest multiple of roundDistance: 17.3 with 5 gives
        /// Math.Round(3.46) = 3, so 15. Math.Round uses banker's rounding by default, so 12.5 with
        /// 5 gives 2.5, which rounds to 2, so 10.
        /// </summary>
        internal static double GetRoundValue(double valueToRound, double roundDistance)
        {
            return Math.Round(valueToRound / roundDistance) * roundDistance;
        }

        internal static void GetProfileViewSheetOffsetData(ProfileView pv, double scale, out double ProfileView_OffsetLeft, out double ProfileView_OffsetRight, out double ProfileView_VerticalExaggeration, out double ProfileView_MajorGridInterval, out double ProfileView_TickInterval)
        {
            // Fallback values are set before the style is read so the out parameters hold defaults
            // if reading the style fails.
            ProfileView_OffsetLeft = 0;
            ProfileView_VerticalExaggeration = 1;
            ProfileView_MajorGridInterval = 1;

            ProfileViewStyle acPVStyle = pv.StyleId.GetObject(OpenMode.ForRead) as ProfileViewStyle;
            try
            {
                // The style's left and right axis offsets are multiplied by 12 and divided by the
                // drawing scale to get sheet offsets.
                ProfileView_OffsetLeft = acPVStyle.GridStyle.AxisOffsetLeft * 12 / scale;
                ProfileView_OffsetRight = acPVStyle.GridStyle.AxisOffsetRight * 12 / scale;
                ProfileView_VerticalExaggeration = acPVStyle.GraphStyle.VerticalExaggeration;
                ProfileView_MajorGridInterval = 1;
                // The tick interval is the smaller of the left and right axes' major tick
                // intervals, so the finer axis governs.
                ProfileView_TickInterval = Math.Min(acPVStyle.LeftAxis.MajorTickStyle.Interval, acPVStyle.RightAxis.MajorTickStyle.Interval);
            }
            finally
            {
                acPVStyle?.Dispose();
            }
        }

        /// <summary>
        /// Among profile views not yet populated, returns the one whose GetPointInProfileView
        /// succeeds for the grabbed entity with the smallest reported distance, along with that
        /// view's transform to model space; if none matches, the result is null and the matrix
        /// stays identity.
        /// </summary>
        internal static ProfileViewProperties GetProfileViewToModify(List<ProfileViewProperties> AllRelevantProfileViewProperties, ObjectHandle entityGrabHandle, out Matrix3d matrixToModelSpace)
        {
            matrixToModelSpace = Matrix3d.Identity;
            ProfileViewProperties pvMatch = null;
            double minDist = double.MaxValue;
            foreach (ProfileViewProperties pv in AllRelevantProfileViewProperties.Where(p => !p.HasBeenPopulated))
            {
                Matrix3d matrix;
                double distance;
                // The strict greater-than keeps the first view found when two distances tie.
                if (pv.GetPointInProfileView(entityGrabHandle, false, out matrix, out distance) && minDist > distance)
                {
                    matrixToModelSpace = matrix;
                    minDist = distance;
                    pvMatch = pv;
                }
            }

            return pvMatch;
        }

        /// <summary>
        /// Unlike the grab-handle overload, populated views are also considered here. Among views
        /// containing (X, Y), the one whose center is nearest by squared distance wins, and null is
        /// returned when the point lies in none of them.
        /// </summary>
        internal static ProfileViewProperties GetProfileViewToModify(List<ProfileViewProperties> AllRelevantProfileViewProperties, double X, double Y)
        {
            ProfileViewProperties pvMatch = null;
            double minDist = double.MaxValue;

            foreach (ProfileViewProperties pv in AllRelevantProfileViewProperties)
            {
                if (pv.XYIsInProfileView(X, Y))
                {
                    if (pv.DistFromPVCenter_Squared(X, Y) < minDist)
                    { minDist = pv.DistFromPVCenter_Squared(X, Y); pvMatch = pv; }
                }
            }

            return pvMatch;
        }

        /// <summary>
        /// Takes two picked points and returns the angle of the direction between them, measured
        /// counter-clockwise from the X axis about Z, in degrees from 0 up to 360; for example base
        /// (0,0) and destination (0,5) give 90.
        /// </summary>
        internal static double GetRotationFromUser(Document acDoc)
        {
            Point3d acPt3d_BasePt = new Point3d();
            Point3d acPt3d_DestPt = new Point3d();

            PromptPointResult acPt3dRes = acDoc.Editor.GetPoint(SheetGeneratorResources.Command_GetRotationFromUser_GetPrimaryPoint);
            if (acPt3dRes.Status == PromptStatus.OK)
            { acPt3d_BasePt = acPt3dRes.Value; }

            acPt3dRes = acDoc.Editor.GetPoint(SheetGeneratorResources.Command_GetRotationFromUser_GetSecondaryPoint);
            if (acPt3dRes.Status == PromptStatus.OK)
            { acPt3d_DestPt = acPt3dRes.Value; }

            Vector3d dir = acPt3d_BasePt.GetVectorTo(acPt3d_DestPt);
            // GetAngleTo with a reference vector returns radians in the full circle, and the
            // factor 180/π converts that to degrees.
            return Vector3d.XAxis.GetAngleTo(dir, Vector3d.ZAxis) * (180/Math.PI);
        }

        internal static bool GetCoordinateFromUser(Editor editor, string prompt, Civil3DAlignment AlignmentForStationing, out Point3d point)
        { return GetCoordinateFromUser(editor, prompt, AlignmentForStationing, out point, Point3d.Origin, false); }

        /// <summary>
        /// When an alignment is given, arbitrary input is allowed so the user can type a station
        /// distance instead of picking; with a base point, a dashed rubber-band line is drawn from
        /// it.
        /// </summary>
        internal static bool GetCoordinateFromUser(Editor editor, string prompt, Civil3DAlignment AlignmentForStationing, out Point3d point, Point3d basePoint, bool hasBasePoint)
        {
            point = new Point3d();
            PromptPointOptions promptOptions = new PromptPointOptions(prompt) { AllowArbitraryInput = (AlignmentForStationing != null) };
            if (hasBasePoint)
            {
                promptOptions.BasePoint = basePoint;
                promptOptions.UseBasePoint = true;
                promptOptions.UseDashedLine = true;
            }

            PromptPointResult promptPointResult;
            // The loop repeats the prompt only when typed text cannot be turned into an alignment
            // point. Cancel returns false, and any other status ends the loop and returns the
            // prompt's point with true.
            while (true)
            {
                promptPointResult = editor.GetPoint(promptOptions);
                if (promptPointResult.Status == PromptStatus.Cancel)
                { return false; }
                // Arbitrary text entered at a point prompt comes back with Keyword status and the
                // text in StringResult.
                if ((AlignmentForStationing != null) && (promptPointResult.Status == PromptStatus.Keyword))
                {
                    if (AlignmentForStationing.Double_IsValid(promptPointResult.StringResult, out double distAlongAlignment))
                    {
                        bool success = false;
                        // The document is locked because this may run from a context where the
                        // database is not already locked for writing.
                        using (editor.Document.LockDocument())
                        {
                            using (Transaction acTrans = editor.Document.Database.TransactionManager.StartTransaction())
                            {
                                using (Alignment alignment = (Alignment)acTrans.GetObject(AlignmentForStationing.EntityID, OpenMode.ForRead))
                                {
                                    try
                                    {
                                        // The station is clamped to the alignment's length; for a
                                        // 500-long alignment, 620 becomes 500 and -10 becomes 0.
                                        distAlongAlignment = Math.Max(0, Math.Min(distAlongAlignment, AlignmentForStationing.AlignmentLength));
                                        // The alignment point is transformed by the block
                                        // transform of BlockTRID before it is returned.
                                        point = alignment.GetPointAtDist(distAlongAlignment).TransformBy(AlignmentForStationing.BlockTRID.Inverse.Inverse());
                                        success = true;
                                    }
                                    catch { }
                                }
                                acTrans.Commit();
                            }
                        }
                        // If the conversion threw, success stays false and the loop prompts again
                        // rather than returning a stale point.
                        if (success) { return true; }
                    }
                }
                else { break; }
            }
            point = promptPointResult.Value;
            return true;
        }

        /// <summary>
        /// GetDistance lets the user either type a number or pick two points; zero and negative
        /// entries are accepted only if the flags allow them, and only Cancel makes the method
        /// return false.
        /// </summary>
        internal static bool GetDoubleFromUser(Editor editor, string prompt, bool allowZero, bool allowNegative, bool useDefaultValue, double defaultValue, out double value)
        {
            value = 0;
            PromptDistanceOptions promptOptions = new PromptDistanceOptions(prompt) { AllowZero = allowZero, AllowNegative = allowNegative };
            // With a default set, pressing Enter accepts defaultValue.
            if (useDefaultValue) { promptOptions.DefaultValue = defaultValue; promptOptions.UseDefaultValue = true; }

            PromptDoubleResult promptDoubleResult = editor.GetDistance(promptOptions);

            if (promptDoubleResult.Status == PromptStatus.Cancel)
            { return false; }

            value = promptDoubleResult.Value;
            return true;
        }

        /// <summary>
        /// Passing a null alignment disables typed stations, so both coordinates must be picked;
        /// picking (10,5) then (13,9) gives a delta of (3,4).
        /// </summary>
        internal static bool GetDeltaXYFromUser(Document acDoc, out Point2d deltaXY)
        {
            bool success = false;
            deltaXY = new Point2d();

            Point3d ptBase, ptDest;
            if (GetCoordinateBaseandDestinationFromUser(acDoc.Editor, null, out ptBase, out ptDest))
            {
                deltaXY = new Point2d(ptDest.X - ptBase.X, ptDest.Y - ptBase.Y);
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Both picks are projected onto the alignment through the inverse of its block transform
        /// to get stations, and the absolute difference is returned; stations 120 and 80 give 40
        /// whichever is picked first.
        /// </summary>
        internal static bool GetDistanceFromUser(Document acDoc, Civil3DAlignment alignment, out double stationDistance)
        {
            bool success = false;
            stationDistance = 0;

            Point3d ptSelStart, ptSelEnd;
            if (GetCoordinateBaseandDestinationFromUser(acDoc.Editor, alignment, out ptSelStart, out ptSelEnd))
            {
                using (Transaction acTrans = acDoc.TransactionManager.StartTransaction())
                {
                    using (Alignment acAlign = acTrans.GetObject(alignment.EntityID, OpenMode.ForRead) as Alignment)
                    {
                        double startStation = GetHorizontalPoint(acAlign, alignment.BlockTRID.Inverse, ptSelStart);
                        double endStation = GetHorizontalPoint(acAlign, alignment.BlockTRID.Inverse, ptSelEnd);
                        stationDistance = Math.Abs(startStation - endStation);

                        success = true;
                    }

                    acTrans.Commit();
                }
            }

            return success;
        }

        /// <summary>
        /// The short-circuit &amp;&amp; asks for the second point only after the first succeeds,
        /// and the second prompt uses the first point as its base, with a dashed line from it.
        /// </summary>
        private static bool GetCoordinateBaseandDestinationFromUser(Editor editor, Civil3DAlignment alignment, out Point3d ptBase, out Point3d ptDest)
        {
            ptDest = new Point3d();
            return
                GetCoordinateFromUser(editor, SheetGeneratorResources.Command_GetCoordinateBaseandDestinationFromUser_GetFirstCoordinate, alignment, out ptBase) &&
                GetCoordinateFromUser(editor, SheetGeneratorResources.Command_GetCoordinateBaseandDestinationFromUser_GetSecondCoordinate, alignment, out ptDest, ptBase, true);
        }

        /// <summary>
        /// Asks the user for one point, converts it to a station on the alignment, and passes it to
        /// the alignment's boundary check; the method returns true only when that check produces a
        /// message.
        /// </summary>
        internal static bool IsStationInAlignmentSegments(Document acDoc, Civil3DAlignment alignment, List<AlignmentStation> checkStations, bool useNorthing, out string msg)
        {
            msg = null;

            try
            {
                // The helper is called with true before the transaction and with false in the
                // finally block, so the second call runs even when the prompt or lookup throws.
                TransactionManager_GetAndLockCivilDocument(acDoc, alignment, true);
                using (Transaction acTrans = acDoc.Database.TransactionManager.StartTransaction())
                {
                    Point3d p;
                    if (GetCoordinateFromUser(acDoc.Editor, SheetGeneratorResources.Command_IsStationInAlignmentSegments_GetCoordinateStation, alignment, out p))
                    {
                        // A failure while opening the alignment or computing the station is
                        // swallowed, leaving msg null so the result is false.
                        try
                        {
                            using (Alignment acAlign = acTrans.GetObject(alignment.EntityID, OpenMode.ForRead) as Alignment)
                            {
                                double stationDistance = GetHorizontalPoint(acAlign, alignment.BlockTRID.Inverse, p);
                                msg = alignment.PointIsWithinStatedBoundaries(stationDistance, useNorthing, checkStations);
                            }
                        }
                        catch { }
                    }
                    acTrans.Commit();
                }
            }
            finally
            {
                TransactionManager_GetAndLockCivilDocument(acDoc, alignment, false);
            }

            return msg != null;
        }

        private static void HandleEntityGrab(Document acDoc, PromptNestedEntityResult grabRes, bool highlightEntityOrUnhighlight = true)
        {
            if (grabRes.Status == PromptStatus.OK)
            {
                // The containers array is reversed into the path so that it runs from the
                // first-level container down to the picked entity, which is placed last.
                ObjectId[] containers = grabRes.GetContainers();
                ObjectId entity = grabRes.ObjectId;
                int ContainerCount = containers.Length;
                ObjectId[] fullEntityPath = new ObjectId[ContainerCount + 1];
                for (int i = 0; i < ContainerCount; i++)
                {
                    ObjectId container = (ObjectId)containers.GetValue((ContainerCount - i - 1));
                    fullEntityPath.SetValue(container, i);
                }
                fullEntityPath.SetValue(entity, ContainerCount);
                // A null subentity id marks the whole entity rather than a face, edge or vertex as
                // the highlighted part.
                SubentityId id = new SubentityId(SubentityType.Null, IntPtr.Zero);
                FullSubentityPath path = new FullSubentityPath(fullEntityPath, id);
                using (Transaction acTrans = acDoc.TransactionManager.StartTransaction())
                {
                    // Highlighting goes through the first entry of the path, the outermost
                    // container, or the entity itself when nothing contains it.
                    ObjectId objecthandle = (ObjectId)fullEntityPath.GetValue(0);
                    Entity acEnt = (Entity)acTrans.GetObject(objecthandle, OpenMode.ForRead);
                    if (highlightEntityOrUnhighlight)
                    { acEnt.Highlight(path, false); }
                    else
                    { acEnt.Unhighlight(path, false); }
                    acTrans.Commit();
                }
            }
        }

        /// <summary>
        /// When ObtainedEntityBasedOn is supplied, alternative prompt texts are used and the object
        /// is passed on to the shared grab helper; the result wraps the alignment with the block
        /// transform of the reference it was picked through.
        /// </summary>
        internal static Civil3DAlignment GetAlignmentFromUser(Document acDoc, SheetGeneratorBaseDBObject ObtainedEntityBasedOn = null)
        {
            string EntityGrabPrompt = SheetGeneratorResources.Command_GetAlignmentFromUser_GetEntityGrabPrompt;
            string EntityGrabMsg = SheetGeneratorResources.Command_GetAlignmentFromUser_GetEntityGrabMsg;
            if (ObtainedEntityBasedOn != null)
            {
                EntityGrabPrompt = SheetGeneratorResources.Command_GetAlignmentFromUser_GetInputEntityGrabPrompt;
                EntityGrabMsg = SheetGeneratorResources.Command_GetAlignmentFromUser_GetInputEntityGrabMsg;
            }

            Point3d pt;
            SheetGeneratorBaseDBObject baseObj = null;
            Civil3DAlignment returnObj = null;
            // The generic argument limits the grab to Civil 3D alignments; the picked point
            // returned in pt is not used here.
            baseObj = GetPromptResultAndSheetGeneratorBaseDBObject<Autodesk.Civil.DatabaseServices.Alignment>(acDoc, EntityGrabPrompt, EntityGrabMsg, ObtainedEntityBasedOn, true, out pt);
            if (baseObj != null)
            {
                using (Transaction acTrans = acDoc.TransactionManager.StartTransaction())
                {
                    using (Alignment alignment = acTrans.GetObject(baseObj.EntityID, OpenMode.ForRead) as Alignment)
                    {
                        returnObj = new Civil3DAlignment(baseObj.BlockTRID, alignment);
                    }
                }
            }

            return returnObj;
        }

        //THIS IS A POLYLINE METHOD SPECIFICALLY FOR CIM SHEETGENERATOR
        internal static SheetGeneratorBaseDBObject GetPolyline(Document acDoc)
        {
            // Uses the same shared grab helper as the alignment prompt, restricted to lightweight
            // polylines, and returns the helper's base object unchanged, which is null when
            // nothing suitable is picked.
            string EntityGrabPrompt = SheetGeneratorResources.Command_GetPolyline_PolyGrabPrompt;
            string EntityGrabMsg = SheetGeneratorResources.Command_GetPolyline_PolyGrabMsg;
            Point3d pt;
            SheetGeneratorBaseDBObject baseObj = GetPromptResultAndSheetGeneratorBaseDBObject<Autodesk.AutoCAD.DatabaseServices.Polyline>(acDoc, EntityGrabPrompt, EntityGrabMsg, null, true, out pt);
            return baseObj;
        }

        #endregion Geometry
    }
}
