/*
 * Finds drawing objects in a host drawing and in the external references placed in its current
 * space, and wraps each one with the database it came from and a transform into host coordinates.
 * It also parses and formats stations, prompts the user for points, objects and selections, and
 * reads and writes tool data in extension dictionaries and custom summary properties. The nested
 * search uses one recursive pattern. A collector handles its own database when Direct is set. When
 * Nested is set, LoopOnDirectlyNestedDatabases hands each xref database back to that collector
 * with All, extending the nesting path and the cumulative transform.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Exception = System.Exception;

#pragma warning disable IDE0074 // Use compound assignment

namespace TELBEZO.CIM.SheetGenerator
{
    static partial class SheetGenerator
    {
        #region Constants

        /// <summary>
        /// Keys of the xrecords kept in an entity's extension dictionary. WriteXRecord stores each
        /// record under its key, and the Read methods look it up by the same string, so changing a
        /// value hides data already saved in drawings. Ordinary and site entity data share the
        /// first key.
        /// </summary>
        internal const string SheetGeneratorEntityDataKey = "SheetGeneratorEntityData";
        internal const string ViewportGeometryDataKey = "SheetGeneratorViewportGeometry";
        internal const string BlockReferenceDataKey = "BlockReferenceData";

        /// <summary>
        /// Sentinel entries for lists shown to the user. CreateNew is placed first in the list
        /// built by GetPlanGroupNamesFromDrawing.
        /// </summary>
        internal const string None = "<None>";
        internal const string CreateNew = "<Create New>";
        internal const string CurrentDrawing = "<Current Drawing>";
        internal const string AllDrawings = "<All Drawings>";
        /// <summary>
        /// Both separators hold the same character, so UpdateNestingPath builds paths like
        /// "Base|Survey|" and GetLocalName keeps the text after the last one.
        /// </summary>
        internal const char NestingPathSeparator = '|';
        internal const char AutoCADNestingPathSeparator = '|';
        internal const string Unknown = "[Unknown]";
        internal const string SheetSetFileExtension = "dst";
        internal const string SheetSetFileFilter = "Sheet Set Files (*.dst)|*.dst";

        /// <summary>
        /// Custom property names in the drawing summary info. Each Store method removes its key
        /// before adding it again, and each Read method indexes the table by the same name, so
        /// renaming one orphans settings already saved in drawings.
        /// </summary>
        internal const string SheetGeneratorSummaryDataKey = "SheetGeneratorGeneralSettings";
        internal const string SheetGeneratorSiteSettingSummaryDataKey = "SheetGeneratorSiteSettings";
        internal const string SheetGeneratorPlanGroups = "SheetGeneratorPlanGroups";
        internal const string SheetGeneratorLastSelectedPlanGroup = "SheetGeneratorLastSelectedPlanGroup";
        internal const string Default_DST = "TELBEZO-SG Layouts.dst";
        internal const string Default_Blocks_DWG = "TELBEZO-SG Site View Blocks.dwg";

        #endregion

        #region Range Methods

        /// <summary>
        /// Gets the shape polyline having an alignment distance range that best matches the specified distance range.
        /// </summary>
        internal static ClosedRange GetCorrespondingViewshapeAlignmentRange(
            ClosedRange targetDistanceRange, List<SheetGeneratorPolyline> viewshapesToSearch, RangeMatching rangeExactMatchingMethod)
        {
            // Delegates to the four-argument search and drops the matched polyline; whether the
            // returned range is valid is the only sign of a match.
            return GetCorrespondingViewshapeAlignmentRange(targetDistanceRange, viewshapesToSearch, rangeExactMatchingMethod,
                out SheetGeneratorPolyline correspondingViewshapePolyline);
        }

        /// <summary>
        /// Gets the shape polyline having an alignment distance range that best matches the specified shape polyline.
        /// </summary>
        internal static ClosedRange GetCorrespondingViewshapeAlignmentRange(
            SheetGeneratorPolyline targetViewshapePolyline, List<SheetGeneratorPolyline> viewshapesToSearch, RangeMatching rangeExactMatchingMethod)
        {
            // Uses the target polyline's AlignmentDistanceRange as the target and discards the
            // matched polyline.
            return GetCorrespondingViewshapeAlignmentRange(targetViewshapePolyline, viewshapesToSearch, rangeExactMatchingMethod,
                out SheetGeneratorPolyline correspondingViewshapePolyline);
        }

        /// <summary>
        /// Gets the shape polyline having an alignment distance range that best matches the specified shape polyline.
        /// </summary>
        internal static ClosedRange GetCorrespondingViewshapeAlignmentRange(
            SheetGeneratorPolyline targetViewshapePolyline, List<SheetGeneratorPolyline> viewshapesToSearch,
            RangeMatching rangeExactMatchingMethod, out SheetGeneratorPolyline correspondingViewshapePolyline)
        {
            // Only the target's AlignmentDistanceRange takes part in the match; no other property
            // of the target polyline is read.
            return GetCorrespondingViewshapeAlignmentRange(targetViewshapePolyline.AlignmentDistanceRange, viewshapesToSearch, rangeExactMatchingMethod, out correspondingViewshapePolyline);
        }

        /// <summary>
        /// Gets the shape polyline having an alignment distance range that best matches the specified distance range.
        /// </summary>
        internal static ClosedRange GetCorrespondingViewshapeAlignmentRange(
            ClosedRange targetDistanceRange, List<SheetGeneratorPolyline> viewshapesToSearch,
            RangeMatching rangeExactMatchingMethod, out SheetGeneratorPolyline correspondingViewshapePolyline)
        {
            // Stays the default range when no viewshape has a valid range, which is the same value
            // the rejection branch below returns.
            ClosedRange correspondingRange = new ClosedRange();

            // Combed to find the best matching viewshape alignment distance range.
            double closestCenterMatch = double.MaxValue;
            // Cleared up front, so callers get null when the list is empty or holds only invalid
            // ranges.
            correspondingViewshapePolyline = null;
            foreach (SheetGeneratorPolyline viewshapePolyline in viewshapesToSearch)
            {
                ClosedRange testRange = viewshapePolyline.AlignmentDistanceRange;

                // Viewshapes with a range that is not valid are skipped, so they can never be
                // chosen, even when nothing else is available.
                if (testRange.IsValid)
                {
                    // MidDistance scores how far this candidate lies from the target. The lowest
                    // score wins, and the strict less-than keeps the earlier viewshape on ties.
                    double centerDistIndex = testRange.MidDistance(targetDistanceRange);

                    if (centerDistIndex < closestCenterMatch)
                    {
                        closestCenterMatch = centerDistIndex;
                        correspondingRange = testRange;
                        correspondingViewshapePolyline = viewshapePolyline;
                    }
                }
            }

            // Check for exact matching.
            if (rangeExactMatchingMethod != RangeMatching.None)
            {
                // Each flag set in rangeExactMatchingMethod adds one test, and this block runs
                // when any set test fails. Example with TargetCenterInFoundRange alone: a target
                // of 100 to 200 has its middle at 150, so a best candidate of 140 to 260 is kept,
                // while 160 to 260 is rejected and no match is reported. When nothing was found,
                // the tests run against the default range.
                if (!(!(rangeExactMatchingMethod.HasFlag(RangeMatching.MinExact) && !correspondingRange.MinEquals(targetDistanceRange.Min)) &&
                    !(rangeExactMatchingMethod.HasFlag(RangeMatching.MaxExact) && !correspondingRange.MaxEquals(targetDistanceRange.Max)) &&
                    !(rangeExactMatchingMethod.HasFlag(RangeMatching.FoundCenterInTargetRange) && !targetDistanceRange.Contains(correspondingRange.Mid)) &&
                    !(rangeExactMatchingMethod.HasFlag(RangeMatching.TargetCenterInFoundRange) && !correspondingRange.Contains(targetDistanceRange.Mid)) &&
                    !(rangeExactMatchingMethod.HasFlag(RangeMatching.CenterExact) && !correspondingRange.MidEquals(targetDistanceRange))))
                {
                    // A rejection clears both outputs, so a caller never gets a polyline paired
                    // with an empty range.
                    correspondingViewshapePolyline = null;
                    return new ClosedRange();
                }
            }

            return correspondingRange;
        }

        #endregion

        /// <summary>
        /// Read again on every access, so it always follows the document that is current at the
        /// moment of the call.
        /// </summary>
        internal static Document Document => AcadApp.DocumentManager.CurrentDocument;

        #region Object Search Methods
        /// <summary>
        /// Gets the objects that are defined in the current layout space of the specified database.
        /// </summary>
        internal static List<SheetGeneratorBaseDBObject> GetPaperSpaceObjects(Database database, RXClass rxClass)
        {
            // Only the host database is searched, without walking xrefs, and every result carries
            // the DatabaseInfo built here for the host.
            List<SheetGeneratorBaseDBObject> result = new List<SheetGeneratorBaseDBObject>();

            DatabaseInfo databaseInfo = new DatabaseInfo(database);

            // false selects the paper space block, which holds the entities of the current layout.
            foreach (ObjectId objId in GetObjects(database, rxClass, false))
            {
                result.Add(new SheetGeneratorBaseDBObject(databaseInfo, objId));
            }

            return result;
        }

        /// <summary>
        /// Gets the objects that are of the specified RX class in the specified database and any directly nested databases.
        /// </summary>
        internal static List<SheetGeneratorBaseDBObject> GetObjects(Database database, RXClass rxClass, ObjectHostStatus hostingStatus)
        {
            // Errors are reported through Common.ShowException, and whatever was collected before
            // the failure is still returned.
            List<SheetGeneratorBaseDBObject> result = new List<SheetGeneratorBaseDBObject>();

            try
            {
                AddObjectsToList(result, rxClass, new DatabaseInfo(database), hostingStatus);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting objects");
            }

            return result;
        }

        /// <summary>
        /// Collector handed to LoopOnDirectlyNestedDatabases as its callback, so its parameters
        /// must keep the shape of that Action. Direct adds the model-space objects of
        /// databaseInfo's database. Nested recurses into the xrefs placed in that database's
        /// current space.
        /// </summary>
        private static void AddObjectsToList(List<SheetGeneratorBaseDBObject> objectList, RXClass rxClass, DatabaseInfo databaseInfo, ObjectHostStatus hostingStatus)
        {
            // If direct objects are allowed, add objects in the host database.
            if (hostingStatus.HasFlag(ObjectHostStatus.Direct))
            {
                // Each id is wrapped with the DatabaseInfo of the database it was found in, so
                // later code can open it there and map its coordinates through that info's
                // transform.
                foreach (ObjectId objId in GetObjects(databaseInfo.Database, rxClass, true))
                {
                    objectList.Add(new SheetGeneratorBaseDBObject(databaseInfo, objId));
                }
            }

            // If nested objects are allowed, add nested objects, including those in directly nested databases.
            if (hostingStatus.HasFlag(ObjectHostStatus.Nested))
            {
                LoopOnDirectlyNestedDatabases(databaseInfo, objectList, rxClass, AddObjectsToList);
            }
        }

        /// <summary>
        /// Generic walker shared by the object, layer, block and database collectors. For each xref
        /// whose reference sits in the current space of the given database, it opens the xref
        /// database and calls action with All, so the callback recurses through deeper xrefs as
        /// well. An xref inserted several times in that space is visited once per insertion, each
        /// time with its own transform.
        /// </summary>
        private static void LoopOnDirectlyNestedDatabases<T>(DatabaseInfo databaseInfo, List<T> objectList, RXClass rxClass, Action<List<T>, RXClass, DatabaseInfo, ObjectHostStatus> action)
        {
            // This transaction only reads the block table and references; the callbacks open their
            // own transactions on the nested databases.
            using (Transaction transaction = databaseInfo.Database.TransactionManager.StartTransaction())
            {
                using (BlockTable blockTable = transaction.GetObject(databaseInfo.Database.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    // Loop over nested databases.
                    foreach (ObjectId blkTblRecId in blockTable)
                    {
                        // Erased or invalid records are skipped before any attempt is made to open
                        // them.
                        if (!blkTblRecId.IsErased && !blkTblRecId.IsEffectivelyErased && blkTblRecId.IsValid)
                        {
                            // Layout and anonymous records are passed over; only records that come
                            // from an attached external drawing go further.
                            using (BlockTableRecord blkTblRec = transaction.GetObject(blkTblRecId, OpenMode.ForRead) as BlockTableRecord)
                            {
                                // Only check nested external reference blocks that are NOT overlay references.
                                if (!blkTblRec.IsLayout && !blkTblRec.IsAnonymous && blkTblRec.IsFromExternalReference)
                                {
                                    // At the top level both attachments and overlays are followed.
                                    // Inside a nested database overlays are skipped, in line with
                                    // AutoCAD's rule that an overlay is not carried into drawings
                                    // that reference its host.
                                    if (!databaseInfo.IsNested || !blkTblRec.IsFromOverlayReference)
                                    {
                                        // Check for block references to the master drawing's model space...
                                        foreach (ObjectId blkRefId in blkTblRec.GetBlockReferenceIds(true, true))
                                        {
                                            // GetBlockReferenceIds(true, true) returns only direct
                                            // references to the xref; the space test below then
                                            // filters them.
                                            using (BlockReference blkRef = transaction.GetObject(blkRefId, OpenMode.ForRead) as BlockReference)
                                            {
                                                // Only insertions in the database's current space
                                                // count, so an xref placed only in a layout or
                                                // inside another block is not searched.
                                                if (blkRef.BlockId.Equals(databaseInfo.Database.CurrentSpaceId))
                                                {
                                                    // Get the block's database. This will be done several different ways depending on where the block came from.
                                                    Database blockDatabase = GetBlockTableRecordDatabase(databaseInfo.Database, blkTblRec);

                                                    // Unloaded or unreadable xrefs come back null and
                                                    // are skipped without an error.
                                                    if (blockDatabase != null)
                                                    {
                                                        // The child path appends the xref's local name and a
                                                        // separator: host "" becomes "Base|", and an xref
                                                        // inside Base becomes "Base|Survey|". The transform
                                                        // is the parent's transform followed by this
                                                        // insertion's block transform, which carries nested
                                                        // coordinates into host world coordinates.
                                                        DatabaseInfo nestedDetabaseInfo = new DatabaseInfo(blockDatabase, blkTblRec.Id, blkTblRec.Name, UpdateNestingPath(databaseInfo.NestingPath, blkTblRec.Name, true), databaseInfo.Transform.PostMultiplyBy(blkRef.BlockTransform));

                                                        // All is passed whatever the original flags were, so
                                                        // objects inside the xref are collected directly and
                                                        // the xrefs inside it are walked in turn.
                                                        action(objectList, rxClass, nestedDetabaseInfo, ObjectHostStatus.All);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Returns the database behind an xref record, or null when the xref is not resolved or its
        /// file cannot be read. A record that is not an xref throws InvalidOperationException. A
        /// database read from disk here is not attached to any document.
        /// </summary>
        internal static Database GetBlockTableRecordDatabase(Database ownerDatabase, BlockTableRecord xrefBlockTableRecord)
        {
            if (xrefBlockTableRecord.IsFromExternalReference)
            {
                Database blockDatabase = null;

                // Get the block's database. This will be done several different ways depending on where the block came from and how it is referenced.
                if (xrefBlockTableRecord.XrefStatus == XrefStatus.Resolved)
                {
                    // If it's an external reference that is loaded, attempt to get its database.
                    blockDatabase = xrefBlockTableRecord.GetXrefDatabase(false);

                    // If it didn't work read in the DWG from disk (most likely because the xref database was cached).
                    if (blockDatabase == null)
                    {
                        // Only reached when the xref reports Resolved but gave no database, for
                        // example when it was not loaded into memory.
                        try
                        {
                            // Get the full file name for the path specified in the xref data.
                            string blockFilePath = Path.Combine(Path.GetDirectoryName(ownerDatabase.OriginalFileName), xrefBlockTableRecord.PathName);
                            // Relative xref paths are resolved against the folder of the host's
                            // original file. For host C:\Proj\Host.dwg with path
                            // ..\Xrefs\Base.dwg, the result is C:\Xrefs\Base.dwg. An absolute xref
                            // path is used as is, because Path.Combine returns a rooted second
                            // argument unchanged.
                            blockFilePath = Path.GetFullPath(blockFilePath);

#pragma warning disable S112 // General exceptions should never be thrown
                            // If it exists, get the database.
                            if (File.Exists(blockFilePath))
                            {
                                // No default drawing content is created and the database is not
                                // tied to a document. The file is opened for reading while other
                                // processes may still read it.
                                blockDatabase = new Database(false, true);
                                blockDatabase.ReadDwgFile(blockFilePath, FileOpenMode.OpenForReadAndReadShare, false, string.Empty);
                            }
#pragma warning restore S112 // General exceptions should never be thrown
                        }
                        catch
                        {
                            // Any failure here, such as a missing folder or a damaged file, ends
                            // in a null result rather than an exception.
                            blockDatabase = null;
                        }
                    }
                }

                return blockDatabase;
            }
            else
            {
                throw new InvalidOperationException("The block reference is not from an external file.");
            }
        }

        /// <summary>
        /// Gets all available databases, including the specified (host) database and any directly nested databases.
        /// </summary>
        internal static List<DatabaseInfo> GetAvailableDatabases(Database database)
        {
            // The host comes first, followed by each xref database in walk order. An xref inserted
            // more than once appears once per insertion.
            List<DatabaseInfo> result = new List<DatabaseInfo>();

            DatabaseInfo databaseInfo = new DatabaseInfo(database);

            // No class filter applies when listing databases; the value only fills the shared
            // callback signature.
            RXClass rxClass = null;
            AddThisAndDirectlyNestedDatabasesToList(result, rxClass, databaseInfo, ObjectHostStatus.All);

            return result;
        }

        /// <summary>
        /// Same Direct and Nested pattern as AddObjectsToList, but it adds DatabaseInfo entries
        /// instead of objects, so it can be handed to LoopOnDirectlyNestedDatabases.
        /// </summary>
        private static void AddThisAndDirectlyNestedDatabasesToList(List<DatabaseInfo> result, RXClass rxClass, DatabaseInfo databaseInfo, ObjectHostStatus hostingStatus)
        {
            // If direct objects are allowed, add objects in the host database.
            if (hostingStatus.HasFlag(ObjectHostStatus.Direct))
            {
                result.Add(databaseInfo);
            }

            // If nested objects are allowed, add nested objects, including those in directly nested databases.
            if (hostingStatus.HasFlag(ObjectHostStatus.Nested))
            {
                LoopOnDirectlyNestedDatabases(databaseInfo, result, rxClass, AddThisAndDirectlyNestedDatabasesToList);
            }
        }
        #endregion

        #region Alignment Methods
        /// <summary>
        /// Gets all AutoCAD Civil 3D alignments in the specified database.
        /// </summary>
        internal static List<Civil3DAlignment> GetAlignments(Database database, ObjectHostStatus hostingStatus)
        {
            List<Civil3DAlignment> alignmentList = new List<Civil3DAlignment>();

            RXClass rxClass = RXObject.GetClass(typeof(Alignment));

            // Check the alignment for null Length
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // Ids may come from xref databases. Each id is opened through this transaction and
                // wrapped with the DatabaseInfo it was found with.
                foreach (SheetGeneratorBaseDBObject alignmentSearchResult in GetObjects(database, rxClass, hostingStatus))
                {
                    using (Alignment alignment = transaction.GetObject(alignmentSearchResult.Id, OpenMode.ForRead) as Alignment)
                    {
                        // Alignments of length 0.1 or less are left out, so an empty or degenerate
                        // alignment never appears in the list.
                        if (alignment.Length > 0.1)
                        {
                            alignmentList.Add(new Civil3DAlignment(alignmentSearchResult.DatabaseInfo, alignment));
                        }
                    }
                }

                transaction.Commit();
            }

            return alignmentList;
        }

        /// <summary>
        /// Gets all profile views in the specified database.
        /// </summary>
        internal static List<SheetGeneratorBaseDBObject> GetProfileViews(Database database, ObjectHostStatus hostingStatus)
        {
            // Returns plain wrappers without opening the views; callers open them as needed.
            RXClass rxClass = RXObject.GetClass(typeof(ProfileView));

            return GetObjects(database, rxClass, hostingStatus);
        }

        /// <summary>
        /// Gets all Pipe and Structure Networks in the specified database.
        /// </summary>
        internal static List<NamedDBObject> GetPipeNetworks(Database database, ObjectHostStatus hostingStatus)
        {
            List<NamedDBObject> result = new List<NamedDBObject>();

            RXClass rxClass = RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Network));

            // Check whether the network is not null
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (SheetGeneratorBaseDBObject networkSearchResult in GetObjects(database, rxClass, hostingStatus))
                {
                    try
                    {
                        // The id is looked up again from its handle in the database the search
                        // found it in, and then opened in a transaction of that same database.
                        // This works the same way for host and nested networks.
                        ObjectId objectId = networkSearchResult.DatabaseInfo.Database.GetObjectId(false, networkSearchResult.Handle, 0);
                        using (Transaction nestedTransaction = networkSearchResult.DatabaseInfo.Database.TransactionManager.StartTransaction())
                        {
                            using (Network network = nestedTransaction.GetObject(objectId, OpenMode.ForRead) as Network)
                            {
                                result.Add(new NamedDBObject(networkSearchResult.DatabaseInfo, networkSearchResult.Id, network.Name));
                            }
                            nestedTransaction.Commit();
                        }
                    }
                    catch
                    {
                        // Unsupported object; do nothing.
                    }
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Gets displayed Pipe and Structure Networks in the specified database.
        /// </summary>
        internal static List<NamedDBObject> GetPipeNetworks(Database database, ObjectHostStatus hostingStatus, List<SheetGeneratorBaseDBObject> profileViews)
        {
            List<NamedDBObject> result = new List<NamedDBObject>();
            // Only the ids are kept; the tests below compare ObjectIds.
            List<ObjectId> displayedProfileViewIds = profileViews.Select(pv => pv.Id).ToList();
            // Check whether the network is not null
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // Starts from every network found by the search, nested ones included, and keeps
                // only those with at least one part drawn in one of the given profile views.
                foreach (NamedDBObject network in GetPipeNetworks(database, hostingStatus))
                {
                    bool addNetwork = false;

                    using (Autodesk.Civil.DatabaseServices.Network restoredNetwork = transaction.GetObject(network.Id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Network)
                    {
                        // Structures are tested first. The flag check stops opening further parts
                        // once a match is found, and pipes are scanned only when no structure
                        // matched.
                        foreach (ObjectId structureId in restoredNetwork.GetStructureIds())
                        {
                            if (!addNetwork)
                            {
                                using (Part partStructure = transaction.GetObject(structureId, OpenMode.ForRead) as Part)
                                {
                                    // GetProfileViewsDisplayingMe lists the views in which the
                                    // part is drawn; one hit among the given views is enough to
                                    // keep the network.
                                    foreach (ObjectId profileViewId in partStructure.GetProfileViewsDisplayingMe())
                                    {
                                        if (displayedProfileViewIds.Contains(profileViewId))
                                        {
                                            addNetwork = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (!addNetwork)
                        {
                            foreach (ObjectId pipieId in restoredNetwork.GetPipeIds())
                            {
                                if (!addNetwork)
                                {
                                    using (Part partStructure = transaction.GetObject(pipieId, OpenMode.ForRead) as Part)
                                    {
                                        foreach (ObjectId profileViewId in partStructure.GetProfileViewsDisplayingMe())
                                        {
                                            if (displayedProfileViewIds.Contains(profileViewId))
                                            {
                                                addNetwork = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (addNetwork)
                    {
                        result.Add(network);
                    }
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Gets all Pressure Pipe Networks in the specified database.
        /// </summary>
        internal static List<NamedDBObject> GetPressurePipeNetworks(Database database, ObjectHostStatus hostingStatus)
        {
            // Same lookup as the pipe network search, for pressure networks. Objects that cannot
            // be reopened from their handle are skipped silently.
            List<NamedDBObject> result = new List<NamedDBObject>();

            RXClass rxClass = RXObject.GetClass(typeof(PressurePipeNetwork));

            // Check whether the network is not null
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (SheetGeneratorBaseDBObject networkSearchResult in GetObjects(database, rxClass, hostingStatus))
                {
                    try
                    {
                        ObjectId objectId = networkSearchResult.DatabaseInfo.Database.GetObjectId(false, networkSearchResult.Handle, 0);
                        using (Transaction nestedTransaction = networkSearchResult.DatabaseInfo.Database.TransactionManager.StartTransaction())
                        {
                            using (PressurePipeNetwork network = nestedTransaction.GetObject(objectId, OpenMode.ForRead) as PressurePipeNetwork)
                            {
                                result.Add(new NamedDBObject(networkSearchResult.DatabaseInfo, networkSearchResult.Id, network.Name));
                            }
                            nestedTransaction.Commit();
                        }
                    }
                    catch
                    {
                        // Unsupported object; do nothing.
                    }
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Gets all Profiles in the specified database.
        /// </summary>
        internal static List<NamedDBObject> GetProfiles(Database database, ObjectHostStatus hostingStatus)
        {
            List<NamedDBObject> result = new List<NamedDBObject>();

            RXClass rxClass = RXObject.GetClass(typeof(Profile));

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (SheetGeneratorBaseDBObject profileSearchResult in GetObjects(database, rxClass, hostingStatus))
                {
                    using (Profile profile = transaction.GetObject(profileSearchResult.Id, OpenMode.ForRead) as Profile)
                    {
                        result.Add(new NamedDBObject(profileSearchResult.DatabaseInfo, profileSearchResult.Id, profile.Name));
                    }
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Gets displayed Profiles in the specified database.
        /// </summary>
        internal static List<NamedDBObject> GetProfiles(Database database, ObjectHostStatus hostingStatus, List<SheetGeneratorBaseDBObject> profileViews)
        {
            // Keeps every profile of each alignment that owns one of the given views, not only the
            // profiles drawn in those views. Example: two views of alignment A and one of B return
            // all profiles of A and all profiles of B.
            List<ObjectId> profileIds = new List<ObjectId>();

            // Check whether the profileView->Profile is not null
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                List<ObjectId> alignmentIds = new List<ObjectId>();
                foreach (SheetGeneratorBaseDBObject profileView in profileViews)
                {
                    using (ProfileView restoredProfileView = transaction.GetObject(profileView.Id, OpenMode.ForRead) as ProfileView)
                    {
                        // Alignment ids are de-duplicated, so each alignment is opened once
                        // however many of its views were given.
                        if (!alignmentIds.Contains(restoredProfileView.AlignmentId))
                        {
                            alignmentIds.Add(restoredProfileView.AlignmentId);
                        }
                    }
                }

                foreach (ObjectId alignmentId in alignmentIds)
                {
                    using (Alignment alignment = transaction.GetObject(alignmentId, OpenMode.ForRead) as Alignment)
                    {
                        // The loop variable holds profile ids; duplicates are skipped.
                        foreach (ObjectId networkId in alignment.GetProfileIds())
                        {
                            if (!profileIds.Contains(networkId))
                            {
                                profileIds.Add(networkId);
                            }
                        }
                    }
                }

                transaction.Commit();
            }
            
            // The final list comes from the full profile search filtered by id, so names and
            // DatabaseInfo match those returned by GetProfiles.
            return GetProfiles(database, hostingStatus).Where(p => profileIds.Contains(p.Id)).ToList();
        }

        /// <summary>
        /// Runs a full alignment search of host and xrefs on every call. Returns the first
        /// alignment whose DisplayName equals the text exactly, case included, or null.
        /// </summary>
        internal static Civil3DAlignment GetAlignment(Database database, string alignmentDisplayName)
        {
            Civil3DAlignment result = null;

            foreach (Civil3DAlignment alignment in GetAlignments(database, ObjectHostStatus.All))
            {
                if (string.Equals(alignment.DisplayName, alignmentDisplayName))
                {
                    result = alignment;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Handles are unique only within one database. When a host alignment and an xref alignment
        /// share a value, the host one wins, because host objects are collected before nested ones.
        /// </summary>
        internal static Civil3DAlignment GetAlignment(Database database, long alignmentHandle)
        {
            Civil3DAlignment result = null;

            foreach (Civil3DAlignment alignment in GetAlignments(database, ObjectHostStatus.All))
            {
                if (alignment.Handle.Value == alignmentHandle)
                {
                    result = alignment;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the text after the last separator: "Base|Survey" gives "Survey". A name without
        /// a separator is returned unchanged.
        /// </summary>
        internal static string GetLocalName(string fullName)
        {
            // Nesting path uses the AutoCAD Map "X|Y" format.
            if (fullName.Contains(NestingPathSeparator))
            {
                return fullName.Split(NestingPathSeparator).Last();
            }
            else if (fullName.Contains(AutoCADNestingPathSeparator))
            {
                return fullName.Split(AutoCADNestingPathSeparator).Last();
            }
            else
            {
                return fullName;
            }
        }

        /// <summary>
        /// Appends only the local part of the block name, so a dependent name like "Base|Survey"
        /// adds just "Survey". With appendSeparator set, "Base|" plus "Survey" gives
        /// "Base|Survey|".
        /// </summary>
        private static string UpdateNestingPath(string nestingPathWithSeparator, string blockName, bool appendSeparator = true)
        {
            return $"{nestingPathWithSeparator}{GetLocalName(blockName)}{(appendSeparator ? $"{NestingPathSeparator}" : string.Empty)}";
        }

        #endregion

        #region Block Defininition Methods
        /// <summary>
        /// Collects definitions from the host and, when Nested is set, from the attached xrefs.
        /// Errors are shown, and the partial list is returned.
        /// </summary>
        internal static List<AutoCADBlockDefinition> GetBlockDefinitions(Database database, ObjectHostStatus hostingStatus)
        {
            List<AutoCADBlockDefinition> result = new List<AutoCADBlockDefinition>();

            try
            {
                AddDatabaseBlockDefinitions(result, null, new DatabaseInfo(database), hostingStatus);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting document blocks");
            }

            return result;
        }

        /// <summary>
        /// Reads a sample drawing from the AutoCAD install folder when that file exists. It keeps
        /// only definitions whose full name contains "Arrow", matched case-sensitively. A missing
        /// file yields an empty list.
        /// </summary>
        internal static List<AutoCADBlockDefinition> GetNorthArrowBlockDefinitions()
        {
            List<AutoCADBlockDefinition> result = new List<AutoCADBlockDefinition>();

            string filePath = GetNorthArrowBlockDefinitionsDrawing();

            if (File.Exists(filePath))
            {
                // The side database is not attached to a document and is opened with full sharing,
                // so the drawing can stay open elsewhere.
                Database database = new Database(false, true);
                database.ReadDwgFile(filePath, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);

                // Direct only, so xrefs inside the sample drawing are not searched.
                result = GetBlockDefinitions(database, ObjectHostStatus.Direct).Where(bd => bd.FullName.Contains("Arrow")).ToList();
            }

            return result;
        }

        /// <summary>
        /// Built from the Program Files folder and Common.AutoCADVersionNumber, so the path points
        /// at a real file only when that version is installed there.
        /// </summary>
        internal static string GetNorthArrowBlockDefinitionsDrawing()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                "Autodesk",
                $"AutoCAD {Common.AutoCADVersionNumber}",
                "Map",
                "Sample",
                "Symbols",
                "Map - North Arrows.dwg");
        }

        /// <summary>
        /// Same Direct and Nested pattern as AddObjectsToList, with a signature that lets it serve
        /// as the walker callback.
        /// </summary>
        private static void AddDatabaseBlockDefinitions(List<AutoCADBlockDefinition> blockList, RXClass rxClass, DatabaseInfo databaseInfo, ObjectHostStatus hostingStatus)
        {
            // If direct objects are allowed, add objects in the host database.
            if (hostingStatus.HasFlag(ObjectHostStatus.Direct))
            {
                // Check whether the block is not null
                using (Transaction transaction = databaseInfo.Database.TransactionManager.StartTransaction())
                {
                    using (BlockTable blockTable = transaction.GetObject(databaseInfo.Database.BlockTableId, OpenMode.ForRead) as BlockTable)
                    {
                        foreach (ObjectId blkTblRecId in blockTable)
                        {
                            using (BlockTableRecord blkTblRec = transaction.GetObject(blkTblRecId, OpenMode.ForRead) as BlockTableRecord)
                            {
                                // Layout and anonymous records are left out, so only named,
                                // non-layout definitions remain.
                                if (!blkTblRec.IsLayout && !blkTblRec.IsAnonymous)
                                {
                                    AutoCADBlockDefinition bd = new AutoCADBlockDefinition(databaseInfo, blkTblRecId, blkTblRec.Name);
#pragma warning disable S1121 // Assignments should not be made from within sub-expressions
                                    // Only definitions whose IsDependent is false are kept.
                                    if (!bd.IsDependent)
#pragma warning restore S1121 // Assignments should not be made from within sub-expressions
                                    {
                                        blockList.Add(bd);
                                    }
                                }
                            }
                        }
                    }

                    transaction.Commit();
                }
            }

            // If nested objects are allowed, check each of the directly nested databases.
            if (hostingStatus.HasFlag(ObjectHostStatus.Nested))
            {
                LoopOnDirectlyNestedDatabases(databaseInfo, blockList, rxClass, AddDatabaseBlockDefinitions);
            }
        }

        /// <summary>
        /// Builds the full host and nested list before matching, so each call repeats the search.
        /// The list overload avoids that when a list is already available.
        /// </summary>
        internal static AutoCADBlockDefinition GetBlockDefinition(Database database, string blockDisplayName)
        {
            return GetBlockDefinition(GetBlockDefinitions(database, ObjectHostStatus.All), blockDisplayName);
        }

        /// <summary>
        /// Returns the first definition whose DisplayName equals the text, compared
        /// case-sensitively, or null.
        /// </summary>
        internal static AutoCADBlockDefinition GetBlockDefinition(List<AutoCADBlockDefinition> blockDefinitions, string blockDisplayName)
        {
            AutoCADBlockDefinition result = null;

            foreach (AutoCADBlockDefinition ad in blockDefinitions)
            {
                if (string.Equals(ad.DisplayName, blockDisplayName))
                {
                    result = ad;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Looks the scale up by name among the drawing's annotation scales and returns its drawing
        /// units. For example, a scale of 1 paper unit to 50 drawing units gives 50. An unknown
        /// name gives 1.0.
        /// </summary>
        internal static double GetScaleValue(Database database, string scaleName)
        {
            
            if (database.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES").GetContext(scaleName) is AnnotationScale objectScale)
            {
                return objectScale.DrawingUnits;
            }
            else
            {
                return 1.0;
            }
        }

        /// <summary>
        /// Matches on the handle value only. When the list holds definitions from several
        /// databases, the first one in walk order wins if handles repeat.
        /// </summary>
        internal static AutoCADBlockDefinition GetBlockDefinition(List<AutoCADBlockDefinition> autoCADBlockDefinitions, long handle)
        {
            AutoCADBlockDefinition result = null;

            foreach (AutoCADBlockDefinition bd in autoCADBlockDefinitions)
            {
                if (bd.Handle.Value == handle)
                {
                    result = bd;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns width and height of the definition, or (0, 0) when no extents can be found.
        /// </summary>
        internal static Point2d GetBlockDefinitionExtents(Database database, ObjectId blockDefinitionId)
        {
            Point2d result = new Point2d(0.0, 0.0);

            // Check whether the block def is not null
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                result = GetBlockDefinitionExtents(transaction, blockDefinitionId);

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Uses the caller's transaction, so it can run inside one that is already open. The record
        /// is disposed after measuring.
        /// </summary>
        internal static Point2d GetBlockDefinitionExtents(Transaction transaction, ObjectId blockDefinitionId)
        {
            Point2d result;

            using (BlockTableRecord blockDefinition = transaction.GetObject(blockDefinitionId, OpenMode.ForRead) as BlockTableRecord)
            {
                result = GetBlockDefinitionExtents(blockDefinition);
            }

            return result;
        }

        /// <summary>
        /// Dimensions come from the record's Bounds or, when those are missing, from a temporary
        /// reference at the origin.
        /// </summary>
        internal static Point2d GetBlockDefinitionExtents(BlockTableRecord blockTableRecord)
        {
            Extents3d? boundingExtents = blockTableRecord.Bounds;

            // If there is no defined block extents, create some on the fly by adding a temporary block using the definition.
            if (!boundingExtents.HasValue || !boundingExtents.HasValue)
            {
                // The reference is never added to the database. It exists only long enough to read
                // its Bounds and is disposed at once.
                using (BlockReference blockReference = new BlockReference(Point3d.Origin, blockTableRecord.Id))
                {
                    boundingExtents = blockReference.Bounds;
                }
            }

            return GetExtentsDimensions(boundingExtents);
        }

        /// <summary>
        /// Width is MaxX minus MinX, and height is MaxY minus MinY: extents (2,3) to (12,7) give
        /// (10,4). Z is ignored, and missing extents give (0,0).
        /// </summary>
        private static Point2d GetExtentsDimensions(Extents3d? extents)
        {
            Point2d result = new Point2d(0.0, 0.0);

            if (extents.HasValue && extents.HasValue)
            {
                result = new Point2d(extents.Value.MaxPoint.X - extents.Value.MinPoint.X, extents.Value.MaxPoint.Y - extents.Value.MinPoint.Y);
            }

            return result;
        }

        /// <summary>
        /// Uses the placed reference's Bounds, so its scale and rotation affect the result, unlike
        /// the definition extents above.
        /// </summary>
        internal static Point2d GetBlockReferenceExtents(BlockReference blockReference)
        {
            return GetExtentsDimensions(blockReference.Bounds);
        }
        #endregion

        #region Layer Methods
        /// <summary>
        /// Collects layers from the host and, when Nested is set, from each attached xref database.
        /// Errors are shown, and the partial list is returned.
        /// </summary>
        internal static List<NamedDBObject> GetLayers(Database database, ObjectHostStatus hostingStatus)
        {
            List<NamedDBObject> result = new List<NamedDBObject>();

            try
            {
                AddDatabaseLayers(result, null, new DatabaseInfo(database), hostingStatus);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting document layers");
            }

            return result;
        }

        /// <summary>
        /// Lists the names of all annotation scales defined in the drawing, in collection order.
        /// </summary>
        internal static List<String> GetScales(Database database)
        {
            List<String> scales = new List<String>();

            try
            {
                foreach (ObjectContext scale in database.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES"))
                {
                    scales.Add(scale.Name);
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting drawing scales");
            }

            return scales;
        }

        /// <summary>
        /// Returns the Description texts of an enum's members in declaration order. Members without
        /// the attribute add nothing, so a list index lines up with a member only when every member
        /// has exactly one description.
        /// </summary>
        internal static List<String> GetEnumDescriptions(Type type)
        {
            List<String> descriptions = new List<String>();

            try
            {
                foreach (String item in Enum.GetNames(type))
                {
                    foreach (DescriptionAttribute attribute in type.GetField(item).GetCustomAttributes(typeof(DescriptionAttribute), true))
                    {
                        descriptions.Add(attribute.Description);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting descriptions");
            }

            return descriptions;
        }

        /// <summary>
        /// type is expected to be the BlockLayoutType enum, since its values are cast to that type.
        /// A description that matches no member yields default(ENUMS.BlockLayoutType), the zero
        /// value, which replaces the first-member value set before the try.
        /// </summary>
        internal static ENUMS.BlockLayoutType GetBlockLayoutTypeFromDescription(Type type, String description)
        {
            ENUMS.BlockLayoutType blockLayoutType = Enum.GetValues(type).Cast<ENUMS.BlockLayoutType>().FirstOrDefault();

            try
            {
                blockLayoutType = Enum.GetValues(type).Cast<ENUMS.BlockLayoutType>().Where(e => e.Description() == description).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting enum from description");
            }

            return blockLayoutType;
        }

        /// <summary>
        /// Get an all list of plan group names in the drawing.
        /// </summary>
        /// <param name="database">Database from where to get plan groups.</param>
        /// <returns>List of plan group names from drawing.</returns>
        internal static List<String> GetPlanGroupNamesFromDrawing(Database database)
        {
            // CreateNew is placed first, so the list is never empty and the stored groups follow
            // in their stored order.
            List<String> planGroupNames = new List<String> { CreateNew };

            try
            {
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    List<PlanGroup> planGroups = ReadPlanGroupsFromDrawing(database);

                    // ReadPlanGroupsFromDrawing can return null when the stored text deserializes
                    // to nothing, hence this check.
                    if (planGroups != null)
                    {
                        foreach (PlanGroup planGroup in planGroups)
                        {
                            planGroupNames.Add(planGroup.PlanGroupName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "getting plan group names");
            }

            return planGroupNames;
        }

        private static void AddDatabaseLayers(List<NamedDBObject> layerList, RXClass rxClass, DatabaseInfo databaseInfo, ObjectHostStatus hostingStatus)
        {
            // If direct objects are allowed, add objects in the host database.
            if (hostingStatus.HasFlag(ObjectHostStatus.Direct))
            {
                using (Transaction transaction = databaseInfo.Database.TransactionManager.StartTransaction())
                {
                    // ObjectId.GetObject works through the top transaction, which is the one just
                    // started on this database.
                    foreach (ObjectId layerId in (databaseInfo.Database.LayerTableId.GetObject(OpenMode.ForRead) as LayerTable))
                    {
                        LayerTableRecord layer = layerId.GetObject(OpenMode.ForRead) as LayerTableRecord;
                        NamedDBObject layerObject = new NamedDBObject(databaseInfo, layer.Id, layer.Name);
                        // Layers whose IsDependent is true are left out.
                        if (!layerObject.IsDependent)
                        {
                            layerList.Add(layerObject);
                        }
                    }

                    transaction.Commit();
                }
            }

            // If nested objects are allowed, add nested objects, including those in directly nested databases.
            if (hostingStatus.HasFlag(ObjectHostStatus.Nested))
            {
                LoopOnDirectlyNestedDatabases(databaseInfo, layerList, rxClass, AddDatabaseLayers);
            }
        }
        #endregion

        #region Creation Methods
        /// <summary>
        /// Parses station text. With stationSpacing 100, "12+34.5" gives 1234.5, "-12+34.5" gives
        /// -1234.5, and "12-34" gives 12 * 100 - 34 = 1166. Text with neither mark is parsed as a
        /// plain number. Anything else, such as "1+2+3", returns false with 0.
        /// </summary>
        internal static bool TryGetStationDoubleValue(string stationString, double stationSpacing, out double doubleValue)
        {
            bool result = false;
            doubleValue = 0.0;

            // The sign comes from the whole string, and only the leading minus is removed, so a
            // later '-' is read as the minus form of the separator. The plain-number branch parses
            // the original string, so a leading minus still yields a negative value.
            string unsignedStationString = stationString.TrimStart('-');
            int sign = stationString.StartsWith("-") ? -1 : 1;

            if (unsignedStationString.Contains('+'))
            {
                string[] stationParts = unsignedStationString.Split('+');

                // Exactly two parts must parse, and both are trimmed, so "12 + 34" is accepted.
                if (stationParts.Length == 2 && double.TryParse(stationParts[0].Trim(), out double majorStationPart) && double.TryParse(stationParts[1].Trim(), out double minorStationPart))
                {
                    doubleValue = sign * (majorStationPart * stationSpacing + minorStationPart);
                    result = true;
                }
            }
            else if (unsignedStationString.Contains('-'))
            {
                string[] stationParts = unsignedStationString.Split('-');

                if (stationParts.Length == 2 && double.TryParse(stationParts[0].Trim(), out double majorStationPart) && double.TryParse(stationParts[1].Trim(), out double minorStationPart))
                {
                    doubleValue = sign * (majorStationPart * stationSpacing - minorStationPart);
                    result = true;
                }
            }
            else if (double.TryParse(stationString, out doubleValue))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Formats a distance as station text. With spacing 100, 1234.567 rounds to 1234.57 and
        /// splits into 12 and 34.57, giving "12+34.57". 1205 gives "12+05", and -50 gives "-0+50"
        /// when zeros are truncated.
        /// </summary>
        internal static string GetStationString(double station, double majorStationSpacing, bool truncateZeros = true)
        {
            string stationStringPrefix = Math.Sign(station) < 0 ? "-" : string.Empty;
            // The digit count is log10 of the spacing, truncated: 100 gives 2, 1000 gives 3, and
            // 50 gives 1.
            int numberOfDigits = (int)Math.Log10(majorStationSpacing);
            double roundedStation = GetRoundedValue(Math.Abs(station), 0.01);
            double majorStationPart = Math.Floor(roundedStation / majorStationSpacing);
            string minorStationPart;
            // The remainder is taken on the absolute value, so the sign appears only through the
            // prefix.
            double minorStation = roundedStation % majorStationSpacing;
            // truncateZeros switches the decimals between optional and fixed: 34.5 prints as
            // "34.5" or as "34.50".
            minorStationPart = minorStation.ToString($"{new string('0', numberOfDigits)}.{(truncateZeros ? "##" : "00")}");
            return $"{stationStringPrefix}{majorStationPart}+{minorStationPart}";
        }

        /// <summary>
        /// Always two decimals: 3 prints as "3.00".
        /// </summary>
        internal static string GetDoubleDisplayString(double value)
        {
            return $"{value,1:0.00}";
        }

        /// <summary>
        /// Inverts the current annotation scale's ratio: a scale of 1 paper unit to 50 drawing
        /// units has a ratio of 0.02, so this returns 50.
        /// </summary>
        internal static double GetCurrentAnnotationScale(Database database)
        {
            return 1.0 / database.Cannoscale.Scale;
        }

        internal static ApplicationUnits GetApplicationUnits()
        {
            return (ApplicationUnits)Convert.ToInt32(AcadApp.GetSystemVariable("MEASUREMENT"));
        }

        /// <summary>
        /// Imperial gives 12.0, and any other unit setting gives 1000.0.
        /// </summary>
        internal static double GetApplicationUnitsScaleMultiplier()
        {
            return GetApplicationUnits() != ApplicationUnits.Imperial ? 1000.0 : 12.0;
        }

        /// <summary>
        /// Plain current-culture parse, so ratio text such as "1:50" fails.
        /// </summary>
        internal static bool TryGetScaleValue(string scaleString, out double scale)
        {
            return double.TryParse(scaleString, out scale);
        }

        internal static bool TryParseLengthValue(string lengthString, out double length)
        {
            return double.TryParse(lengthString, out length);
        }

        /// <summary>
        /// Shows LayerForm until the user cancels or enters a name not yet in the layer table. The
        /// document stays locked through the whole dialog loop. The new layer is committed only on
        /// OK and, when saveDocument is set, the drawing is then saved.
        /// </summary>
        internal static NamedDBObject CreateNewLayer(ISheetGeneratorForm ownerForm, bool saveDocument)
        {
            NamedDBObject result = null;
            Document document = ownerForm.Document;

            try
            {
                using (document.LockDocument())
                {
                    using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
                    {
                        DialogResult dialogResult = DialogResult.Retry;
                        // Opened for read; it is upgraded to write only when a new name is
                        // accepted.
                        LayerTable layerTable = transaction.GetObject(document.Database.LayerTableId, OpenMode.ForRead) as LayerTable;

                        while (dialogResult == DialogResult.Retry)
                        {
                            // A fresh form is built on each pass, and the note about saving is
                            // shown only when saveDocument is set.
                            LayerForm layerForm = new LayerForm(saveDocument ? "The document must be saved after successfully creating a new layer." : string.Empty) { StartPosition = FormStartPosition.CenterParent };
                            dialogResult = layerForm.ShowDialog((IWin32Window)ownerForm);

                            if (dialogResult == DialogResult.OK)
                            {
                                string layerName = layerForm.NewLayerName;

                                // A clash shows an error and sets Retry, so the loop shows the
                                // form again.
                                if (layerTable.Has(layerName))
                                {
                                    Common.ShowError("The specified layer name already exists. Please specify a unique layer name.", true);
                                    dialogResult = DialogResult.Retry;
                                }
                                else
                                {
                                    LayerTableRecord layer = new LayerTableRecord { Name = layerName };
                                    // Reached at most once, because a successful add leaves
                                    // dialogResult at OK and ends the loop.
                                    layerTable.UpgradeOpen();
                                    ObjectId layerId = layerTable.Add(layer);
                                    transaction.AddNewlyCreatedDBObject(layer, true);
                                    result = new NamedDBObject(new DatabaseInfo(document.Database), layerId, layerName);
                                }
                            }
                        }

                        // Any result other than OK, such as Cancel, aborts the transaction, so
                        // nothing is added.
                        if (dialogResult == DialogResult.OK)
                        {
                            transaction.Commit();

                            if (saveDocument)
                            {
                                // The database is saved under document.Name in the current DWG
                                // format with its existing security parameters.
                                document.Database.SaveAs(document.Name, true, DwgVersion.Current, document.Database.SecurityParameters);
                            }
                        }
                        else
                        {
                            transaction.Abort();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "creating a new layer");
            }

            return result;
        }

        /// <summary>
        /// Keeps the profile viewshapes, host and nested, for which TrySetAlignmentInProfile
        /// succeeds against the alignment and the candidate print-area blocks.
        /// </summary>
        internal static List<SheetGeneratorPolyline> GetProfileViewshapePolylines(Database database, GeneralSettings generalSettings, LayoutsSettings settings, Civil3DAlignment civil3DAlignment, List<SheetGeneratorBlockReference> profilePrintAreaBlockReferenceCandidates)
        {
            return GetSheetGeneratorPolylines(database, SheetGeneratorEntityType.ProfileViewshape, ObjectHostStatus.All)
                .Where(vp => vp.TrySetAlignmentInProfile(database, civil3DAlignment, ObjectId.Null, profilePrintAreaBlockReferenceCandidates))
                .ToList();
        }

        /// <summary>
        /// Turns every object of the type's class into a wrapper, each opened in its own database.
        /// When the user setting SheetGeneratorObjectsOnly is off, every candidate is taken. When
        /// it is on, only objects whose stored entity data matches the type are taken. Block
        /// references without a known definition, and open polylines, are never returned.
        /// </summary>
        private static List<SheetGeneratorBaseDBObject> GetSheetGeneratorEntities(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus)
        {
            List<SheetGeneratorBaseDBObject> result = new List<SheetGeneratorBaseDBObject>();

            // Model-space types search the host and, depending on hostingStatus, nested xrefs.
            // Other types search only the host's paper space.
            bool inModelSpace = type.RefersToObjectsInModelSpace();
            bool includeAllObjects = !UserSettings.GetInstance().SheetGeneratorObjectsOnly;
            // Gathered once per call with the same hostingStatus, so a block inside an xref finds
            // its definition when the nested search is on.
            List<AutoCADBlockDefinition> blockDefinitions = GetBlockDefinitions(database, hostingStatus);

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (SheetGeneratorBaseDBObject dbObject in inModelSpace ? GetObjects(database, type.GetRXClass(), hostingStatus) : GetPaperSpaceObjects(database, type.GetRXClass()))
                {
                    Database objectDatabase = dbObject.DatabaseInfo.Database;

                    // Wrappers whose database could not be resolved are skipped.
                    if (objectDatabase != null)
                    {
                        // GetCurrentId maps the wrapper to the id that is valid in objectDatabase,
                        // which may be a nested database.
                        ObjectId currentId = dbObject.GetCurrentId(objectDatabase);

                        // A separate transaction on the object's own database, since the object
                        // belongs to objectDatabase, which is not necessarily the host.
                        using (Transaction objectTransaction = objectDatabase.TransactionManager.StartTransaction())
                        {
                            // Read before the type tests. It is null when no record exists or when
                            // the stored handle belongs to a different object.
                            SheetGeneratorEntityData entityData = ReadSheetGeneratorEntityData(currentId, objectDatabase, objectTransaction);

                            using (Entity entity = objectTransaction.GetObject(currentId, OpenMode.ForRead) as Entity)
                            {
                                if (entity is BlockReference blockReference)
                                {
                                    if (includeAllObjects || IsEntityDataValid(entityData, type))
                                    {
                                        SheetGeneratorBlockReference sgBlockReference = new SheetGeneratorBlockReference(dbObject.DatabaseInfo, blockReference, blockDefinitions);

                                        // A null Definition means the block's definition was not
                                        // among those gathered, so the reference is skipped.
                                        if (sgBlockReference.Definition != null)
                                        {
                                            result.Add(sgBlockReference);
                                        }
                                    }
                                }
                                else if (entity is Polyline polyline)
                                {
                                    // Open polylines are ignored in both modes.
                                    if (polyline.Closed)
                                    {
                                        // In include-all mode the wrapper gets null data even when
                                        // a valid record was read.
                                        if (includeAllObjects)
                                        {
                                            result.Add(new SheetGeneratorPolyline(dbObject.DatabaseInfo, currentId, entity.Layer, null));
                                        }
                                        else if (IsEntityDataValid(entityData, type))
                                        {
                                            result.Add(new SheetGeneratorPolyline(dbObject.DatabaseInfo, currentId, entity.Layer, entityData));
                                        }
                                    }
                                }
                                else if (entity is Line line)
                                {
                                    if (includeAllObjects)
                                    {
                                        result.Add(new SheetGeneratorLine(line, dbObject.DatabaseInfo, null));
                                    }
                                    else if (IsEntityDataValid(entityData, type))
                                    {
                                        result.Add(new SheetGeneratorLine(line, dbObject.DatabaseInfo, entityData));
                                    }
                                }
                                else if (includeAllObjects)
                                {
                                    // Any other entity class gets a generic wrapper under the same
                                    // two rules.
                                    result.Add(new SheetGeneratorEntity(dbObject.DatabaseInfo, currentId, entity.Layer, null));
                                }
                                else if (IsEntityDataValid(entityData, type))
                                {
                                    result.Add(new SheetGeneratorEntity(dbObject.DatabaseInfo, currentId, entity.Layer, entityData));
                                }
                            }

                            objectTransaction.Commit();
                        }
                    }
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Site variant of the search above. It uses the same traversal, reads records with
        /// ReadSheetGeneratorSiteEntityData, and in most branches also requires the record's
        /// PlanGroupId to equal planGroup.Id. planGroup is dereferenced only for objects that carry
        /// a valid record.
        /// </summary>
        private static List<SheetGeneratorBaseDBObject> GetSheetGeneratorSiteEntities(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus, PlanGroup planGroup)
        {
            List<SheetGeneratorBaseDBObject> result = new List<SheetGeneratorBaseDBObject>();

            bool inModelSpace = type.RefersToObjectsInModelSpace();
            bool includeAllObjects = !UserSettings.GetInstance().SheetGeneratorObjectsOnly;
            List<AutoCADBlockDefinition> blockDefinitions = GetBlockDefinitions(database, hostingStatus);

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (SheetGeneratorBaseDBObject dbObject in inModelSpace ? GetObjects(database, type.GetRXClass(), hostingStatus) : GetPaperSpaceObjects(database, type.GetRXClass()))
                {
                    Database objectDatabase = dbObject.DatabaseInfo.Database;

                    if (objectDatabase != null)
                    {
                        ObjectId currentId = dbObject.GetCurrentId(objectDatabase);

                        using (Transaction objectTransaction = objectDatabase.TransactionManager.StartTransaction())
                        {
                            SheetGeneratorSiteEntityData entityData = ReadSheetGeneratorSiteEntityData(currentId, objectDatabase, objectTransaction);

                            using (Entity entity = objectTransaction.GetObject(currentId, OpenMode.ForRead) as Entity)
                            {
                                if (entity is BlockReference blockReference)
                                {
                                    // Include-all mode accepts any block reference, whatever its
                                    // plan group or lack of one. Otherwise the record must be
                                    // valid and belong to planGroup.
                                    if (includeAllObjects || (IsSiteEntityDataValid(entityData, type) && entityData.PlanGroupId == planGroup.Id))
                                    {
                                        SheetGeneratorSiteBlockReference sgBlockReference = new SheetGeneratorSiteBlockReference(dbObject.DatabaseInfo, blockReference, blockDefinitions);

                                        if (sgBlockReference.Definition != null)
                                        {
                                            result.Add(sgBlockReference);
                                        }
                                    }
                                }
                                else if (entity is Polyline polyline)
                                {
                                    // Closed polylines need a valid record in planGroup in both
                                    // modes; include-all mode changes nothing here.
                                    if (polyline.Closed && IsSiteEntityDataValid(entityData, type) && entityData.PlanGroupId == planGroup.Id)
                                    {
                                        result.Add(new SheetGeneratorSitePolyline(dbObject.DatabaseInfo, currentId, entity.Layer, entityData));
                                    }
                                }
                                else if (entity is Line line)
                                {
                                    // In include-all mode a line needs some record in planGroup,
                                    // of any type, and is wrapped without data. Otherwise a valid
                                    // record in planGroup is required and is attached.
                                    if (includeAllObjects && entityData != null && entityData.PlanGroupId == planGroup.Id)
                                    {
                                        result.Add(new SheetGeneratorSiteLine(line, dbObject.DatabaseInfo, null));
                                    }
                                    else if (IsSiteEntityDataValid(entityData, type) && entityData.PlanGroupId == planGroup.Id)
                                    {
                                        result.Add(new SheetGeneratorSiteLine(line, dbObject.DatabaseInfo, entityData));
                                    }
                                }
                                else if (includeAllObjects)
                                {
                                    // Other entities follow the include-all rule without any plan
                                    // group check.
                                    result.Add(new SheetGeneratorSiteEntity(dbObject.DatabaseInfo, currentId, entity.Layer, null));
                                }
                                else if (IsSiteEntityDataValid(entityData, type) && entityData.PlanGroupId == planGroup.Id)
                                {
                                    result.Add(new SheetGeneratorSiteEntity(dbObject.DatabaseInfo, currentId, entity.Layer, entityData));
                                }
                            }

                            objectTransaction.Commit();
                        }
                    }
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Data counts only when present and when all flags of its Type are set in type, so a
        /// combined type accepts records of any of its parts.
        /// </summary>
        private static bool IsEntityDataValid(SheetGeneratorEntityData entityData, SheetGeneratorEntityType type)
        {
            return entityData != null && type.HasFlag(entityData.Type);
        }

        private static bool IsSiteEntityDataValid(SheetGeneratorSiteEntityData entityData, SheetGeneratorEntityType type)
        {
            return entityData != null && type.HasFlag(entityData.Type);
        }

        /// <summary>
        /// Accepts only model-space types and throws InvalidOperationException for others. The cast
        /// expects every wrapper returned for the type to be a polyline, and ToList throws if one
        /// is not.
        /// </summary>
        internal static List<SheetGeneratorPolyline> GetSheetGeneratorPolylines(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus = ObjectHostStatus.All)
        {
            if (type.RefersToObjectsInModelSpace())
            {
                return GetSheetGeneratorEntities(database, type, hostingStatus).Cast<SheetGeneratorPolyline>().ToList();
            }

            throw new InvalidOperationException("The specified type is not in model space.");
        }

        /// <summary>
        /// Same guard and cast, for the site polylines of one plan group.
        /// </summary>
        internal static List<SheetGeneratorSitePolyline> GetSheetGeneratorSitePolylines(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus, PlanGroup planGroup)
        {
            if (type.RefersToObjectsInModelSpace())
            {
                return GetSheetGeneratorSiteEntities(database, type, hostingStatus, planGroup).Cast<SheetGeneratorSitePolyline>().ToList();
            }

            throw new InvalidOperationException("The specified type is not in model space.");
        }

        internal static List<SheetGeneratorLine> GetSheetGeneratorLines(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus)
        {
            if (type.RefersToObjectsInModelSpace())
            {
                return GetSheetGeneratorEntities(database, type, hostingStatus).Cast<SheetGeneratorLine>().ToList();
            }

            throw new InvalidOperationException("The specified type is not in model space.");
        }

        internal static List<SheetGeneratorSiteLine> GetSheetGeneratorSiteLines(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus, PlanGroup planGroup)
        {
            if (type.RefersToObjectsInModelSpace())
            {
                return GetSheetGeneratorSiteEntities(database, type, hostingStatus, planGroup).Cast<SheetGeneratorSiteLine>().ToList();
            }

            throw new InvalidOperationException("The specified type is not in model space.");
        }

        /// <summary>
        /// Layout counterpart: only types outside model space are accepted, and the search covers
        /// only the host's paper space.
        /// </summary>
        internal static List<SheetGeneratorPolyline> GetSheetGeneratorLayoutPolylines(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus)
        {
            if (!type.RefersToObjectsInModelSpace())
            {
                return GetSheetGeneratorEntities(database, type, hostingStatus).Cast<SheetGeneratorPolyline>().ToList();
            }

            throw new InvalidOperationException("The specified type is not in layout space.");
        }

        internal static List<SheetGeneratorSitePolyline> GetSheetGeneratorSiteLayoutPolylines(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus, PlanGroup selectedPlanGroup)
        {
            if (!type.RefersToObjectsInModelSpace())
            {
                return GetSheetGeneratorSiteEntities(database, type, hostingStatus, selectedPlanGroup).Cast<SheetGeneratorSitePolyline>().ToList();
            }

            throw new InvalidOperationException("The specified type is not in layout space.");
        }

        /// <summary>
        /// Returns the viewshapes from which layouts can be made for the alignment named in
        /// settings. Plan viewshapes are used when any plan option is set, and profile viewshapes
        /// otherwise. A candidate must lie on either configured viewshape layer and accept the
        /// alignment through TrySetAlignment.
        /// </summary>
        internal static List<SheetGeneratorPolyline> GetLayoutCreateableViewshapePolylines(Database database, GeneralSettings generalSettings, LayoutsSettings settings)
        {
            // null when no alignment has that display name; the value is passed to TrySetAlignment
            // as it is.
            Civil3DAlignment civil3DAlignment = GetAlignment(database, settings.AlignmentName);
            bool isPlanLayout = settings.PlanAndPlan || settings.PlanAndProfile || settings.PlanOnly;
            SheetGeneratorEntityType viewshapeType = isPlanLayout ? SheetGeneratorEntityType.PlanViewshape : SheetGeneratorEntityType.ProfileViewshape;

            // Print-area blocks are filtered by definition name only; the empty layer argument
            // turns the layer filter off.
            List<SheetGeneratorBlockReference> planPrintAreaBlockReferenceCandidates = GetSheetGeneratorBlockReferences(database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, generalSettings.PlanPrintAreaBlockName, "").ToList();
            List<SheetGeneratorBlockReference> profilePrintAreaBlockReferenceCandidates = GetSheetGeneratorBlockReferences(database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.All, generalSettings.ProfilePrintAreaBlockName, "").ToList();

            // Conditions run left to right and stop at the first failure. TrySetAlignment is
            // therefore called only for viewshapes on a viewshape layer, and the Type test comes
            // after it.
            List<SheetGeneratorPolyline> result = GetSheetGeneratorPolylines(database, viewshapeType, ObjectHostStatus.All).Where(vp =>
                (vp.IsDisplayLayer(generalSettings.PlanViewshapeLayer) || vp.IsDisplayLayer(generalSettings.ProfileViewshapeLayer)) &&
                vp.TrySetAlignment(database, civil3DAlignment, planPrintAreaBlockReferenceCandidates, profilePrintAreaBlockReferenceCandidates) &&
                vp.Type == viewshapeType).ToList();

            // Keep only the plan viewshapes that have a corresponding profile viewshape.
            if (settings.PlanAndProfile)
            {
                List<SheetGeneratorPolyline> profileViewshapes = GetProfileViewshapePolylines(database, generalSettings, settings, civil3DAlignment, profilePrintAreaBlockReferenceCandidates);

                // Walks backward so that RemoveAt does not shift items not yet visited. A plan
                // viewshape covering 100 to 200 stays only if some profile viewshape's range
                // contains 150.
                for (int i = result.Count - 1; i > -1; i--)
                {
                    if (!GetCorrespondingViewshapeAlignmentRange(result[i], profileViewshapes, RangeMatching.TargetCenterInFoundRange).IsValid)
                    {
                        result.RemoveAt(i);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the plan viewshapes of one plan group, on the configured layer, that have a
        /// range display string. When updateRaneDisplayString is set, each viewshape first takes
        /// the text of the first attribute of the print-area block named by its RelatedEntityId.
        /// </summary>
        internal static List<SheetGeneratorSitePolyline> GetSiteLayoutCreateableViewshapePolylines(Database database, SiteSettings siteSettings, SiteLayoutsSettings settings, PlanGroup selectedPlanGroup, bool updateRaneDisplayString = true)
        {
            SheetGeneratorEntityType viewshapeType = SheetGeneratorEntityType.PlanViewshape;

            List<SheetGeneratorSiteBlockReference> planPrintAreaBlockReferenceCandidates = GetSheetGeneratorSiteBlockReferences(database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, siteSettings.PlanPrintAreaBlockName, selectedPlanGroup, "").ToList();
            List<SheetGeneratorSitePolyline> viewshapes = GetSheetGeneratorSitePolylines(database, viewshapeType, ObjectHostStatus.All, selectedPlanGroup).Where(vp => vp.IsDisplayLayer(siteSettings.PlanViewshapeLayer)).ToList();

            if (updateRaneDisplayString)
            {
                Document document = AcadApp.DocumentManager.GetDocument(database);

                foreach (SheetGeneratorSitePolyline viewshape in viewshapes)
                {
                    // The block is matched by object id; a viewshape without a matching block
                    // keeps its current string.
                    SheetGeneratorSiteBlockReference printAreaBlock = planPrintAreaBlockReferenceCandidates.Where(b => b.Id.Equals(viewshape.RelatedEntityId)).FirstOrDefault();

                    if (printAreaBlock == null)
                    {
                        continue;
                    }

                    // Each read locks the document that owns database and uses that document's
                    // transaction manager, so database must belong to an open document.
                    using (document.LockDocument())
                    {
                        using (Transaction transaction = document.TransactionManager.StartTransaction())
                        {
                            BlockReference blockReference = transaction.GetObject(printAreaBlock.Id, OpenMode.ForRead) as BlockReference;

                            // The range display string is taken from the first attribute of the print area block.
                            if (blockReference.AttributeCollection.Count > 0)
                            {
                                // Only the attribute at index 0 is read; a block without
                                // attributes leaves the string unchanged. Nothing is written in
                                // this transaction.
                                AttributeReference attributeReference = transaction.GetObject(blockReference.AttributeCollection[0], OpenMode.ForRead) as AttributeReference;
                                viewshape.RangeDisplayString = attributeReference.TextString;
                            }
                        }
                    }
                }
            }

            // Viewshapes whose string is still null are dropped, so with updating off only those
            // that already had a string remain.
            return viewshapes.Where(v => v.RangeDisplayString != null).ToList();
        }

        /// <summary>
        /// A blank name or layer text turns that filter off, and name matching is exact and
        /// case-sensitive. The entity search runs at call time, while this filter runs only when
        /// the result is enumerated.
        /// </summary>
        internal static IEnumerable<SheetGeneratorBlockReference> GetSheetGeneratorBlockReferences(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus, string blockDefinitionDisplayName, string layerDisplayName = "")
        {
            return GetSheetGeneratorBlockReferences(database, type, hostingStatus).Where(pabr =>
                (string.IsNullOrWhiteSpace(blockDefinitionDisplayName) || string.Equals(blockDefinitionDisplayName, pabr.Definition.DisplayName)) &&
                (string.IsNullOrWhiteSpace(layerDisplayName) || pabr.IsDisplayLayer(layerDisplayName)));
        }

        /// <summary>
        /// Same two filters, applied to the block references of one plan group.
        /// </summary>
        internal static IEnumerable<SheetGeneratorSiteBlockReference> GetSheetGeneratorSiteBlockReferences(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus, string blockDefinitionDisplayName, PlanGroup planGroup, string layerDisplayName = "")
        {
            return GetSheetGeneratorSiteBlockReferences(database, type, hostingStatus, planGroup).Where(pabr =>
                (string.IsNullOrWhiteSpace(blockDefinitionDisplayName) || string.Equals(blockDefinitionDisplayName, pabr.Definition.DisplayName)) &&
                (string.IsNullOrWhiteSpace(layerDisplayName) || pabr.IsDisplayLayer(layerDisplayName)));
        }

        /// <summary>
        /// The cast to SheetGeneratorBlockReference is deferred, so a wrapper of another class
        /// throws only when the sequence is enumerated.
        /// </summary>
        internal static IEnumerable<SheetGeneratorBlockReference> GetSheetGeneratorBlockReferences(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus)
        {
            if (type.RefersToObjectsInModelSpace())
            {
                return GetSheetGeneratorEntities(database, type, hostingStatus).Cast<SheetGeneratorBlockReference>();
            }

            throw new InvalidOperationException("The specified type is not in model space.");
        }

        internal static IEnumerable<SheetGeneratorSiteBlockReference> GetSheetGeneratorSiteBlockReferences(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus, PlanGroup planGroup)
        {
            if (type.RefersToObjectsInModelSpace())
            {
                return GetSheetGeneratorSiteEntities(database, type, hostingStatus, planGroup).Cast<SheetGeneratorSiteBlockReference>();
            }

            throw new InvalidOperationException("The specified type is not in model space.");
        }

        internal static List<SheetGeneratorBlockReference> GetSheetGeneratorLayoutBlockReferences(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus)
        {
            if (!type.RefersToObjectsInModelSpace())
            {
                return GetSheetGeneratorEntities(database, type, hostingStatus).Cast<SheetGeneratorBlockReference>().ToList();
            }

            throw new InvalidOperationException("The specified type is not in layout space.");
        }

        internal static List<SheetGeneratorSiteBlockReference> GetSheetGeneratorSiteLayoutBlockReferences(Database database, SheetGeneratorEntityType type, ObjectHostStatus hostingStatus, PlanGroup planGroup)
        {
            if (!type.RefersToObjectsInModelSpace())
            {
                return GetSheetGeneratorSiteEntities(database, type, hostingStatus, planGroup).Cast<SheetGeneratorSiteBlockReference>().ToList();
            }

            throw new InvalidOperationException("The specified type is not in layout space.");
        }

        /// <summary>
        /// Searches host model space only, without walking nested databases.
        /// </summary>
        internal static List<ObjectId> GetProfileViewParts(Database database)
        {
            return GetObjects(database, RXObject.GetClass(typeof(ProfileViewPart)), true);
        }

        internal static List<ObjectId> GetProfileViewPressureParts(Database database)
        {
            return GetObjects(database, RXObject.GetClass(typeof(ProfileViewPressurePart)), true);
        }

        /// <summary>
        /// Gets the ids of the objects of the specified RX class in the model space or paper space of the specified database.
        /// </summary>
        internal static List<ObjectId> GetObjects(Database database, RXClass rxClass, bool modelSpace = true)
        {
            List<ObjectId> result = new List<ObjectId>();

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // modelSpace false reads the paper space block, which belongs to the current
                // layout.
                BlockTableRecord space = modelSpace ? GetModelSpaceBlockTableRecord(transaction, database, OpenMode.ForRead) : GetPaperSpaceBlockTableRecord(transaction, database, OpenMode.ForRead);

                if (!space.IsErased)
                {
                    foreach (ObjectId id in space)
                    {
                        // IsDerivedFrom accepts the class itself and every subclass, and needs no
                        // object to be opened.
                        if (id.ObjectClass.IsDerivedFrom(rxClass))
                        {
                            result.Add(id);
                        }
                    }
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Returns null when the block table cannot be opened or is erased. The record is opened in
        /// the requested mode, for example for write when entities will be appended.
        /// </summary>
        internal static BlockTableRecord GetModelSpaceBlockTableRecord(Transaction transaction, Database database, OpenMode openMode)
        {
            BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;

            if (blockTable != null && !blockTable.IsErased)
            {
                return transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], openMode) as BlockTableRecord;
            }

            return null;
        }

        internal static BlockTableRecord GetPaperSpaceBlockTableRecord(Transaction transaction, Database database, OpenMode openMode)
        {
            BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;

            return transaction.GetObject(blockTable[BlockTableRecord.PaperSpace], openMode) as BlockTableRecord;
        }

        /// <summary>
        /// Distance along the curve to a point. GetDistAtPoint throws unless the point lies on the
        /// curve, so points off the curve fall back to a parameter search. With allowExtension, a
        /// point past either end adds its straight-line distance beyond that end: on a 100-unit
        /// curve, a point 3 units past the end gives 103, and one 3 units before the start gives
        /// -3.
        /// </summary>
        internal static double GetDistanceAtPoint(Curve curve, Point3d point, bool allowExtension)
        {
            try
            {
                return curve.GetDistAtPoint(point);
            }
            catch
            {
                double parameter = GetClosestPointParameterAlongCurve(curve, point);
                double distance = curve.GetDistanceAtParameter(parameter);

                if (allowExtension)
                {
                    // Parameters within 1e-4 of the start count as before the start; the same
                    // tolerance applies at the end.
                    if (parameter - curve.StartParam < 1.0e-4)
                    {
                        return distance - point.DistanceTo(curve.StartPoint);
                    }
                    else if (curve.EndParam - parameter < 1.0e-4)
                    {
                        return distance + point.DistanceTo(curve.EndPoint);
                    }
                }

                return distance;
            }
        }

        /// <summary>
        /// Coarse-to-fine search for the curve parameter nearest the point. Each pass samples the
        /// current range, keeps the best parameter, and narrows the range to one step on either
        /// side before cutting the step tenfold. The passes stop once the step reaches 1e-8.
        /// Example: parameters 0 to 10 give a first step close to 0.01.
        /// </summary>
        private static double GetClosestPointParameterAlongCurve(Curve curve, Point3d point)
        {
            double paramStart = curve.StartParam + 0.0000001;
            double paramEnd = curve.EndParam - 0.0000001;
            // The first step is this middle value divided by 500, so a curve whose middle
            // parameter is zero or negative gets no passes and this middle value is returned.
            double closestParameter = (paramStart + paramEnd) / 2.0;

            // Approach using finer increments after each search.
            for (double stepSize = closestParameter / 500.0; stepSize > 0.00000001; stepSize *= 0.1)
            {
                double closestDist = double.MaxValue;
                for (double parameter = paramStart; parameter <= paramEnd; parameter += stepSize)
                {
                    double dist = curve.GetPointAtParameter(parameter).DistanceTo(point);

                    if (dist < closestDist)
                    {
                        closestDist = dist;
                        closestParameter = parameter;
                    }
                }

                // Clamped to the previous range, so later passes never sample outside the curve's
                // parameters.
                paramStart = Math.Max(paramStart, closestParameter - stepSize);
                paramEnd = Math.Min(paramEnd, closestParameter + stepSize);
            }

            return closestParameter;
        }

        /// <summary>
        /// distanceNormalToCurve is measured to the closest point found with the extend flag, while
        /// the returned distance comes from GetDistanceAtPoint on the original point.
        /// </summary>
        internal static double GetDistanceAtPointClosestToPoint(Curve curve, Point3d point, bool extend, out double distanceNormalToCurve)
        {
            Point3d pointOnCurve = curve.GetClosestPointTo(point, extend);
            distanceNormalToCurve = pointOnCurve.DistanceTo(point);

            double result = GetDistanceAtPoint(curve, point, extend);

            return result;
        }

        /// <summary>
        /// The point is first carried into the alignment's own database coordinates by the inverse
        /// of its total transform, then measured with extension allowed.
        /// </summary>
        private static double GetDistanceAtPointClosestToPoint(Curve curve, Matrix3d alignmentTotalTransform, Point3d point)
        {
            return GetDistanceAtPointClosestToPoint(curve, point.TransformBy(alignmentTotalTransform.Inverse()), true, out double distanceNormalToCurve);
        }

        /// <summary>
        /// Distances outside 0 to Length are extrapolated along the tangent at the nearer end.
        /// Distance -5 moves from the start point by -5 times the start derivative, and Length + 5
        /// moves from the end point by 5 times the end derivative. Inside that range the
        /// alignment's own GetPointAtDist is used.
        /// </summary>
        internal static Point3d GetPointAtDistance(Alignment alignment, double distance)
        {
            if (distance < 0.0)
            {
                Point3d pointAtStartAlignment = alignment.StartPoint;
                Vector3d firstDerivAtStartAlignment = alignment.GetFirstDerivative(alignment.StartPoint);
                return pointAtStartAlignment.Add(firstDerivAtStartAlignment.MultiplyBy(distance));
            }
            else if (distance > alignment.Length)
            {
                Point3d pointAtEndAlignment = alignment.EndPoint;
                Vector3d lastDerivAtEndAlignment = alignment.GetFirstDerivative(alignment.EndPoint);
                return pointAtEndAlignment.Add(lastDerivAtEndAlignment.MultiplyBy(distance - alignment.Length));
            }

            return alignment.GetPointAtDist(distance);
        }

        /// <summary>
        /// Outside the alignment the end derivatives are reused, matching the straight extensions
        /// of GetPointAtDistance.
        /// </summary>
        internal static Vector3d GetFirstDerivativeAtDistance(Alignment alignment, double distance)
        {
            if (distance < 0.0)
            {
                return alignment.GetFirstDerivative(alignment.StartPoint);
            }
            else if (distance > alignment.Length)
            {
                return alignment.GetFirstDerivative(alignment.EndPoint);
            }

            return alignment.GetFirstDerivative(GetPointAtDistance(alignment, distance));
        }

        /// <summary>
        /// Gives the direction from insertionPoint to nextInsertionPoint in XY. It comes from a
        /// two-vertex polyline that is never added to a database and is disposed on return.
        /// </summary>
        internal static Vector3d GetFirstDerivativeForGrid(Point3d insertionPoint, Point3d nextInsertionPoint)
        {
            using (Polyline gridAlignment = new Polyline())
            {
                List<Point2d> gridAlignmentVertices = new List<Point2d>
                    {
                        new Point2d(insertionPoint.X, insertionPoint.Y),
                        new Point2d(nextInsertionPoint.X, nextInsertionPoint.Y)
                    };

                foreach (Point2d vertice in gridAlignmentVertices)
                {
                    gridAlignment.AddVertexAt(gridAlignmentVertices.IndexOf(vertice), vertice, 0.0, 0.0, 0.0);
                }

                return gridAlignment.GetFirstDerivative(insertionPoint);
            }
        }

        /// <summary>
        /// Corner points for a block placed at the middle of its left edge. The lateral vector is
        /// the longitudinal one turned 90 degrees counterclockwise. For direction (1,0), insertion
        /// (0,0) and dimensions (10,4), the corners are (0,-2), (0,2), (10,2), (10,-2). Side
        /// lengths scale with the vector's length, so a unit vector gives the exact dimensions.
        /// </summary>
        internal static List<Point2d> GetRectangularVertices(Point3d middleLeftInsertionPoint, Vector3d longitudinal3DVector, Point2d blockDimensions)
        {
            Vector2d longitudinalVector = longitudinal3DVector.ToVector2d();
            Vector2d lateralVector = longitudinal3DVector.CrossProduct(Vector3d.ZAxis).Negate().ToVector2d();

            List<Point2d> result = new List<Point2d>
                {
                    middleLeftInsertionPoint.ToPoint2d().Add(lateralVector.MultiplyBy(-blockDimensions.Y / 2.0))
                };
            result.Add(result.Last().Add(lateralVector.MultiplyBy(blockDimensions.Y)));
            result.Add(result.Last().Add(longitudinalVector.MultiplyBy(blockDimensions.X)));
            result.Add(result.Last().Add(lateralVector.MultiplyBy(-blockDimensions.Y)));

            return result;
        }

        /// <summary>
        /// Same corner order, starting from the bottom-left corner itself: insertion (0,0),
        /// direction (1,0) and dimensions (10,4) give (0,0), (0,4), (10,4), (10,0).
        /// </summary>
        internal static List<Point2d> GetRectangularVerticesBottomLeftInsertionPoint(Point3d bottomLeftInsertionPoint, Vector3d longitudinal3DVector, Point2d blockDimensions)
        {
            Vector2d longitudinalVector = longitudinal3DVector.ToVector2d();
            Vector2d lateralVector = longitudinal3DVector.CrossProduct(Vector3d.ZAxis).Negate().ToVector2d();

            List<Point2d> result = new List<Point2d>
                {
                    bottomLeftInsertionPoint.ToPoint2d()
                };
            result.Add(result.Last().Add(lateralVector.MultiplyBy(blockDimensions.Y)));
            result.Add(result.Last().Add(longitudinalVector.MultiplyBy(blockDimensions.X)));
            result.Add(result.Last().Add(lateralVector.MultiplyBy(-blockDimensions.Y)));

            return result;
        }

        /// <summary>
        /// Station range an entity spans along the curve, and how close it comes to the curve. Test
        /// points are the pipe ends, the structure's start point, the pressure pipe ends, or for
        /// other entities the four extents corners, all flattened to Z 0. Each point's distance
        /// widens the range. closestPointDistance becomes the smallest normal distance, or 0 when a
        /// segment between two test points crosses the curve.
        /// </summary>
        internal static ClosedRange GetEntityDistanceRangeAlongCurve(Curve curve, Entity entity, out double closestPointDistance)
        {
            ClosedRange result = new ClosedRange();

            closestPointDistance = double.MaxValue;

            Extents3d gE = entity.GeometricExtents;

            List<Point3d> intersectionTestPoints = new List<Point3d>();

            // Pipes and pressure pipes inherit Curves, so their start/end points are preferred for intersection testing against the alignment line.
            if (entity is Pipe pipe)
            {
                intersectionTestPoints.Add(new Point3d(pipe.StartPoint.X, pipe.StartPoint.Y, 0.0));
                intersectionTestPoints.Add(new Point3d(pipe.EndPoint.X, pipe.EndPoint.Y, 0.0));
            }
            else if (entity is Structure structure)
            {
                intersectionTestPoints.Add(new Point3d(structure.StartPoint.X, structure.StartPoint.Y, 0.0));
            }
            else if (entity is PressurePipe pressurePipe)
            {
                intersectionTestPoints.Add(new Point3d(pressurePipe.StartPoint.X, pressurePipe.StartPoint.Y, 0.0));
                intersectionTestPoints.Add(new Point3d(pressurePipe.EndPoint.X, pressurePipe.EndPoint.Y, 0.0));
            }
            else
            {
                intersectionTestPoints.Add(new Point3d(gE.MinPoint.X, gE.MinPoint.Y, 0.0));
                intersectionTestPoints.Add(new Point3d(gE.MinPoint.X, gE.MaxPoint.Y, 0.0));
                intersectionTestPoints.Add(new Point3d(gE.MaxPoint.X, gE.MaxPoint.Y, 0.0));
                intersectionTestPoints.Add(new Point3d(gE.MaxPoint.X, gE.MinPoint.Y, 0.0));
            }


            int i = 0;
            foreach (Point3d testPoint in intersectionTestPoints)
            {
                double closestDistanceFromTestPoint;
                // Extension is off, so a point beyond either end takes the distance at the nearest
                // parameter found rather than a value past the end.
                double pointStation = GetDistanceAtPointClosestToPoint(curve, testPoint, false, out closestDistanceFromTestPoint);

                if (pointStation > result.Max)
                {
                    result.Max = pointStation;
                }

                if (pointStation < result.Min)
                {
                    result.Min = pointStation;
                }

                // Once a crossing sets the value to 0, the remaining points only widen the range;
                // the segment tests and the index update stop.
                if (closestPointDistance > 0.0)
                {
                    if (closestDistanceFromTestPoint < closestPointDistance)
                    {
                        closestPointDistance = closestDistanceFromTestPoint;
                    }

                    // This point is joined to every later test point, so the four extents corners
                    // give the edges and both diagonals, while a structure's single point forms no
                    // segment.
                    for (int j = i + 1; j < intersectionTestPoints.Count; j++)
                    {
                        using (Line line = new Line(testPoint, intersectionTestPoints[j]))
                        {
                            Point3dCollection intersectionPoints = new Point3dCollection();
                            curve.IntersectWith(line, Intersect.OnBothOperands, intersectionPoints, IntPtr.Zero, IntPtr.Zero);

                            if (intersectionPoints.Count > 0)
                            {
                                closestPointDistance = 0.0;
                                break;
                            }
                        }
                    }

                    i++;
                }
            }

            return result;
        }

        /// <summary>
        /// Lowest to highest Z, taken from the pipe or pressure pipe ends or else from the
        /// geometric extents. A pipe running from Z 12 to Z 9 gives 9 to 12.
        /// </summary>
        internal static ClosedRange GetElevationRange(Entity entity)
        {
            ClosedRange result = new ClosedRange();

            if (entity is Pipe pipe)
            {
                result = new ClosedRange(Math.Min(pipe.StartPoint.Z, pipe.EndPoint.Z), Math.Max(pipe.StartPoint.Z, pipe.EndPoint.Z));
            }
            else if (entity is PressurePipe pressurePipe)
            {
                result = new ClosedRange(Math.Min(pressurePipe.StartPoint.Z, pressurePipe.EndPoint.Z), Math.Max(pressurePipe.StartPoint.Z, pressurePipe.EndPoint.Z));
            }
            else
            {
                Extents3d gE = entity.GeometricExtents;
                result = new ClosedRange(gE.MinPoint.Z, gE.MaxPoint.Z);
            }

            return result;
        }

        /// <summary>
        /// Gets a string formed by appending a portion of the baseFileName, and then adding numbers until a file name is found that doesn't yet exist in the specified directory path.
        /// </summary>
        internal static string GetUniqueFileName(string directory, List<string> reservedNames, string baseFileName, string extension)
        {
            // Tries "base.ext", then "base (1).ext", "base (2).ext" and so on, until the path
            // neither exists on disk nor appears in reservedNames, compared without regard to
            // case. The name found is not added to reservedNames, so the caller must add it to
            // avoid handing out the same name twice.
            string result = GetFilePath(directory, baseFileName, string.Empty, extension);

            // If a file or existing name is not found, modify the base file name.
            int fileCount = 0;
            while (File.Exists(result) || reservedNames.Contains(result, StringComparer.InvariantCultureIgnoreCase))
            {
                result = GetFilePath(directory, baseFileName, $" ({++fileCount})", extension);
            }

            return result;
        }

        /// <summary>
        /// Gets a string formed by appending a portion of the baseFileName, and then adding numbers until a file name is found that doesn't yet exist in the specified directory path.
        /// </summary>
        internal static string GetUniqueName(string baseName, List<string> existingNames, bool addResultToList)
        {
            // Returns baseName or the first free "baseName (n)". With "layout" and "Layout (1)"
            // present, "Layout" clashes regardless of case and the result is "Layout (2)".
            // addResultToList reserves the result in the caller's list.
            string result = baseName;

            // If a file or existing name is not found, modify the base file name.
            int fileCount = 0;
            while (existingNames.Contains(result, StringComparer.InvariantCultureIgnoreCase))
            {
                result = $"{baseName} ({++fileCount})";
            }

            if (addResultToList)
            {
                existingNames.Add(result);
            }

            return result;
        }

        /// <summary>
        /// extension is given without its dot, which is inserted here.
        /// </summary>
        private static string GetFilePath(string directory, string baseFileName, string baseFileNameSuffix, string extension)
        {
            return Path.Combine(directory, $"{baseFileName}{baseFileNameSuffix}.{extension}");
        }

        /// <summary>
        /// Creates one attribute reference for each attribute definition of the block, placed with
        /// the reference's block transform, and registers each one with the transaction. Calling it
        /// twice on the same reference adds a second set.
        /// </summary>
        internal static void AddAttributes(Transaction transaction, ObjectId blockDefinitionId, BlockReference blockReference)
        {
            foreach (ObjectId attDefId in GetAttributeDefinitionIds(transaction, blockDefinitionId))
            {
                using (AttributeDefinition attDef = transaction.GetObject(attDefId, OpenMode.ForRead) as AttributeDefinition)
                {
                    using (AttributeReference attRef = new AttributeReference())
                    {
                        attRef.SetAttributeFromBlock(attDef, blockReference.BlockTransform);
                        blockReference.AttributeCollection.AppendAttribute(attRef);
                        transaction.AddNewlyCreatedDBObject(attRef, true);
                    }
                }
            }
        }

        /// <summary>
        /// Prompts of the definition's attributes, in the order the definition stores its entities.
        /// </summary>
        internal static List<string> GetAttributePrompts(Document document, ObjectId blockDefinitionId)
        {
            List<string> result = new List<string>();

            using (Transaction transaction = document.TransactionManager.StartTransaction())
            {
                foreach (ObjectId attDefId in GetAttributeDefinitionIds(transaction, blockDefinitionId))
                {
                    using (AttributeDefinition attDef = transaction.GetObject(attDefId, OpenMode.ForRead) as AttributeDefinition)
                    {
                        result.Add(attDef.Prompt);
                    }
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Lists the names of two-state dynamic properties. It inserts a temporary reference into
        /// model space, or into the given record, reads its properties, and erases it before
        /// commit, so no reference remains in the drawing. A record passed in must already be open
        /// for write.
        /// </summary>
        internal static List<string> GetDynamicBiStateAttributes(Document document, ObjectId blockDefinitionId, BlockTableRecord blockTableRecord = null)
        {
            List<string> result = new List<string>();

            using (Transaction transaction = document.TransactionManager.StartTransaction())
            {
                using (BlockReference blockRef = new BlockReference(Point3d.Origin, blockDefinitionId))
                {
                    if (blockTableRecord == null)
                    {
                        blockTableRecord = GetModelSpaceBlockTableRecord(transaction, document.Database, OpenMode.ForWrite);
                    }
                    blockTableRecord.AppendEntity(blockRef);
                    transaction.AddNewlyCreatedDBObject(blockRef, true);

                    foreach (DynamicBlockReferenceProperty dynamicProperty in GetDynamicBiStateProperties(blockRef))
                    {
                        result.Add(dynamicProperty.PropertyName);
                    }

                    blockRef.Erase();
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// A property counts when it is writable and offers exactly two allowed values.
        /// </summary>
        internal static List<DynamicBlockReferenceProperty> GetDynamicBiStateProperties(BlockReference blockReference)
        {
            List<DynamicBlockReferenceProperty> result = new List<DynamicBlockReferenceProperty>();

            foreach (DynamicBlockReferenceProperty dynamicProperty in blockReference.DynamicBlockReferencePropertyCollection)
            {
#pragma warning disable S1126 // Return of boolean expressions should not be wrapped into an "if-then-else" statement
                if (!dynamicProperty.ReadOnly && dynamicProperty.GetAllowedValues().Length == 2)
#pragma warning restore S1126 // Return of boolean expressions should not be wrapped into an "if-then-else" statement
                {
                    result.Add(dynamicProperty);
                }
            }

            return result;
        }

        /// <summary>
        /// Opens every entity of the definition to find its attribute definitions.
        /// </summary>
        internal static List<ObjectId> GetAttributeDefinitionIds(Transaction transaction, ObjectId blockDefinitionId)
        {
            List<ObjectId> blockAttributeIds = new List<ObjectId>();

            using (BlockTableRecord blockDefinition = transaction.GetObject(blockDefinitionId, OpenMode.ForRead) as BlockTableRecord)
            {
                foreach (ObjectId id in blockDefinition)
                {
                    if (transaction.GetObject(id, OpenMode.ForRead) is AttributeDefinition attDef)
                    {
                        blockAttributeIds.Add(attDef.Id);
                    }
                }
            }

            return blockAttributeIds;
        }

        /// <summary>
        /// Erase the specified entity if its owner is the specified space.
        /// </summary>
        internal static void EraseEntityIfExists(ObjectId currentSpaceId, Transaction transaction, SheetGeneratorBaseDBObject dbObject)
        {
            // A null wrapper is ignored.
            if (dbObject != null)
            {
                EraseEntityIfExists(currentSpaceId, transaction, dbObject.Id);
            }
        }

        /// <summary>
        /// Erase the specified entity if its owner is the specified space.
        /// </summary>
        internal static void EraseEntityIfExists(ObjectId currentSpaceId, Transaction transaction, ObjectId objectId)
        {
            // Null ids are ignored, and any error while opening the object is swallowed, so an
            // object that is missing or already gone is not treated as an error.
            if (objectId != ObjectId.Null)
            {
                try
                {
                    using (Entity entity = transaction.GetObject(objectId, OpenMode.ForWrite) as Entity)
                    {
                        if (entity != null && !entity.IsErased)
                        {
                            // Only entities owned by currentSpaceId are erased; the same object
                            // placed in another space stays.
                            if (entity.BlockId.Equals(currentSpaceId))
                            {
                                entity.Erase();
                            }
                        }
                    }
                }
                catch
                {
                    // Failed to find object id; do nothing.
                }
            }
        }

        /// <summary>
        /// Valid when the definition's width times height exceeds 0.0001, so a block of zero
        /// height, such as one made only of a horizontal line, fails. The error is shown only when
        /// showMessage is set.
        /// </summary>
        internal static bool IsBlockGeometryValid(Database database, string blockName, bool showMessage = true)
        {
            Point2d blockExtents = GetBlockDefinition(database, blockName).Extents;
            bool result = blockExtents.X * blockExtents.Y > 0.0001;
            
            if (!result & showMessage)
            {
                Common.ShowError($"The specified block definition '{blockName}' does not have a valid geometry for use by this application.", true);
            }

            return result;
        }

        /// <summary>
        /// Rounds to the nearest multiple of the precision: 2.3456 with 0.01 gives 2.35. Math.Round
        /// rounds halves to even by default.
        /// </summary>
        internal static double GetRoundedValue(double value, double roundingPrecision)
        {
            return Math.Round(value / roundingPrecision) * roundingPrecision;
        }

        /// <summary>
        /// Needs an open transaction, since StyleId.GetObject works through the top transaction.
        /// horizontalScale is always 1.0, and verticalExaggeration comes from the graph style.
        /// </summary>
        internal static void GetProfileViewStyleProperties(
            ProfileView profileView, double masterDatabaseCannoscale, 
            out double leftAxisOffset, out double rightAxisOffset, out double verticalExaggeration, out double horizontalScale, out double interval)
        {
            // Set default values
            leftAxisOffset = default;
            verticalExaggeration = 1.0;
            horizontalScale = 1.0;

            using (ProfileViewStyle pvs = profileView.StyleId.GetObject(OpenMode.ForRead) as ProfileViewStyle)
            {
                // Axis offsets are multiplied by 12 and divided by the master scale: a left offset
                // of 0.5 with scale 50 gives 0.12.
                leftAxisOffset = pvs.GridStyle.AxisOffsetLeft * 12.0 / masterDatabaseCannoscale;
                rightAxisOffset = pvs.GridStyle.AxisOffsetRight * 12.0 / masterDatabaseCannoscale;

                verticalExaggeration = pvs.GraphStyle.VerticalExaggeration;

                horizontalScale = 1.0;

                // The smaller major tick interval of the two axes is used: 10 and 5 give 5.
                interval = Math.Min(pvs.LeftAxis.MajorTickStyle.Interval, pvs.RightAxis.MajorTickStyle.Interval);
            }
        }
        #endregion

        #region Selection Methods

        /// <summary>
        /// Gets the profile view of the grab handle's alignment that gives the closest translation for the grab handle.
        /// </summary>
        internal static ProfileViewProperties GetTargetProfileView(List<ProfileViewProperties> profileViewPropertiesList, ObjectHandle entityGrabHandle, out Matrix3d bestTransform)
        {
            bestTransform = Matrix3d.Identity;

            double closestDist = double.MaxValue;
            ProfileViewProperties bestViewProperties = null;

            // Only views of the handle's original alignment compete. The smallest distance
            // reported by TryGetTranslation wins, and bestTransform stays the identity when no
            // view succeeds.
            foreach (ProfileViewProperties pvp in profileViewPropertiesList.Where(pvp => pvp.AlignmentId.Equals(entityGrabHandle.OriginalProfileViewProperties.AlignmentId)))
            {
                if (pvp.TryGetTranslation(entityGrabHandle, false, out Matrix3d tempTransform, out double tempDist))
                {
                    if (closestDist > tempDist)
                    {
                        bestTransform = tempTransform;
                        closestDist = tempDist;
                        bestViewProperties = pvp;
                    }
                }
            }

            return bestViewProperties;
        }

        /// <summary>
        /// Among the views that contain the station and elevation, returns the one with the lowest
        /// proximity index, or null when none contains them.
        /// </summary>
        internal static ProfileViewProperties GetTargetProfileView(List<ProfileViewProperties> profileViewPropertiesList, double newStation, double newElevation)
        {
            ProfileViewProperties result = null;

            double closestDist = double.MaxValue;

            foreach (ProfileViewProperties pvp in profileViewPropertiesList)
            {
                if (pvp.Contains(newStation, newElevation) && pvp.GetProximityIndex(newStation, newElevation) < closestDist)
                {
                    closestDist = pvp.GetProximityIndex(newStation, newElevation);
                    result = pvp;
                }
            }

            return result;
        }

        /// <summary>
        /// Degrees from the X axis to the line between two picked points, measured counterclockwise
        /// about Z: (0,0) then (0,1) gives 90. A cancelled pick leaves that point at the origin.
        /// </summary>
        internal static double PickRotationAngle(Document document)
        {
            Point3d point1 = Point3d.Origin;
            Point3d point2 = Point3d.Origin;

            PromptPointResult pointResult = document.Editor.GetPoint("\nPick first point");

            if (pointResult.Status == PromptStatus.OK)
            {
                point1 = pointResult.Value;
            }

            pointResult = document.Editor.GetPoint("\nPick second point");

            if (pointResult.Status == PromptStatus.OK)
            {
                point2 = pointResult.Value;
            }

            return Vector3d.XAxis.GetAngleTo(point1.GetVectorTo(point2), Vector3d.ZAxis) * (180.0 / Math.PI);
        }

        internal static bool GetAPoint(Editor editor, string prompt, Civil3DAlignment ownerAlignment, out Point3d result)
        {
            return GetAPoint(editor, prompt, ownerAlignment, out result, Point3d.Origin, false);
        }

        /// <summary>
        /// Prompts until a point is obtained or the user cancels. With an alignment, typed text is
        /// read as a station and converted to a point on it, and text that fails prompts again. Any
        /// result other than cancel or typed text returns true with the result's Value.
        /// </summary>
        internal static bool GetAPoint(Editor editor, string prompt, Civil3DAlignment ownerAlignment, out Point3d result, Point3d basePoint, bool useBasePoint)
        {
            result = default;

            // Arbitrary input is allowed only with an alignment; typed text then arrives with
            // Keyword status.
            PromptPointOptions ppo = new PromptPointOptions(prompt) { AllowArbitraryInput = ownerAlignment != null };

            if (useBasePoint)
            {
                ppo.BasePoint = basePoint;
                ppo.UseBasePoint = true;
                ppo.UseDashedLine = true;
            }

            PromptPointResult ppr;

            while (true)
            {
                ppr = editor.GetPoint(ppo);

                if (ppr.Status == PromptStatus.Cancel)
                {
                    return false;
                }

                if (ownerAlignment != null && ppr.Status == PromptStatus.Keyword)
                {
                    if (ownerAlignment.TryGetDistanceAtStation(ppr.StringResult, out double distance))
                    {
                        bool gotPoint = false;

                        using (editor.Document.LockDocument())
                        {
                            using (Transaction transaction = editor.Document.TransactionManager.StartTransaction())
                            {
                                using (Alignment alignment = (Alignment)transaction.GetObject(ownerAlignment.Id, OpenMode.ForRead))
                                {
                                    try
                                    {
                                        // The distance is clamped to the alignment, so a station
                                        // past either end snaps to that end: a distance of 620 on
                                        // a 500-unit alignment uses 500.
                                        distance = Math.Max(0, Math.Min(distance, ownerAlignment.Length));
                                        // The nested transform carries the point from the
                                        // alignment's database into the host drawing.
                                        result = alignment.GetPointAtDist(distance).TransformBy(ownerAlignment.DatabaseInfo.Transform);
                                        gotPoint = true;
                                    }
                                    catch
                                    {
                                        // Do nothing if alignment can't extend at specified distance
                                    }
                                }

                                transaction.Commit();
                            }
                        }

                        // When no point could be made, the loop shows the prompt again.
                        if (gotPoint)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    break;
                }
            }

            result = ppr.Value;
            return true;
        }

        /// <summary>
        /// Only cancel returns false; any other status returns true with the result's value. When
        /// defaultAvailable is set, the prompt offers defaulValue.
        /// </summary>
        internal static bool GetDistance(Editor editor, string prompt, bool allowZero, bool allowNegative, bool defaultAvailable, double defaulValue, out double result)
        {
            result = 0;

            PromptDistanceOptions pro = new PromptDistanceOptions(prompt)
            {
                AllowZero = allowZero,
                AllowNegative = allowNegative
            };

            if (defaultAvailable)
            {
                pro.DefaultValue = defaulValue;
                pro.UseDefaultValue = true;
            }

            PromptDoubleResult pdr = editor.GetDistance(pro);

            if (pdr.Status == PromptStatus.Cancel)
            {
                return false;
            }

            result = pdr.Value;
            return true;
        }

        /// <summary>
        /// Offset from the first picked point to the second: (1,2) then (4,6) gives (3,4). No
        /// alignment is passed, so typed stations are not accepted.
        /// </summary>
        internal static bool Get2DOffset(Document document, out Point2d result)
        {
            bool gotOffset = false;
            result = default;

            if (GetTwoPoints(document.Editor, null, out Point3d point1, out Point3d point2))
            {
                result = new Point2d(point2.X - point1.X, point2.Y - point1.Y);

                gotOffset = true;
            }

            return gotOffset;
        }

        /// <summary>
        /// Absolute difference of the alignment distances at the two picked points, each measured
        /// in the alignment's own coordinates with extension allowed. Pick order therefore does not
        /// matter: 120 and 95 give 25.
        /// </summary>
        internal static bool GetDistanceAlongAlignment(Document document, Civil3DAlignment civil3DAlignment, out double result)
        {
            bool gotDistance = false;
            result = 0.0;

            if (GetTwoPoints(document.Editor, civil3DAlignment, out Point3d point1, out Point3d point2))
            {
                using (Transaction transaction = document.TransactionManager.StartTransaction())
                {
                    using (Alignment alignment = transaction.GetObject(civil3DAlignment.Id, OpenMode.ForRead) as Alignment)
                    {
                        double distanceToPoint1 = GetDistanceAtPointClosestToPoint(alignment, civil3DAlignment.DatabaseInfo.Transform, point1);
                        double distanceToPoint2 = GetDistanceAtPointClosestToPoint(alignment, civil3DAlignment.DatabaseInfo.Transform, point2);
                        result = Math.Abs(distanceToPoint1 - distanceToPoint2);

                        gotDistance = true;
                    }

                    transaction.Commit();
                }
            }

            return gotDistance;
        }

        /// <summary>
        /// The second prompt uses the first point as its base, with a dashed rubber-band line. A
        /// cancelled first pick skips the second prompt.
        /// </summary>
        static bool GetTwoPoints(Editor editor, Civil3DAlignment ownerAlignment, out Point3d firstPoint, out Point3d secondPoint)
        {
            secondPoint = default;

            return GetAPoint(editor, "\nPick first point:", ownerAlignment, out firstPoint) && GetAPoint(editor, "\nPick second point:", ownerAlignment, out secondPoint, firstPoint, true);
        }

        /// <summary>
        /// Highlights the alignment while the user picks, converts the point to a station string
        /// using the given station list, and removes the highlight in finally even when a step
        /// throws. Returns true only when a string was produced.
        /// </summary>
        internal static bool GetAnAlignmentStationString(Document document, Civil3DAlignment civil3DAlignment, List<AlignmentStation> stations, bool allowAlignmentExtension, out string result)
        {
            result = null;

            try
            {
                HighlightObject(document, civil3DAlignment, true);

                using (Transaction transaction = document.Database.TransactionManager.StartTransaction())
                {
                    if (GetAPoint(document.Editor, "\nSelect an alignment station:", civil3DAlignment, out Point3d stationPoint))
                    {
                        try
                        {
                            using (Alignment alignment = transaction.GetObject(civil3DAlignment.Id, OpenMode.ForRead) as Alignment)
                            {
                                double distance = GetDistanceAtPointClosestToPoint(alignment, civil3DAlignment.DatabaseInfo.Transform, stationPoint);
                                result = civil3DAlignment.GetStationStringWithEquationsAtDistance(distance, allowAlignmentExtension, stations);
                            }
                        }
                        catch
                        {
                            // Do nothing if a corresponding station cannot be found for the specified point along the alignment
                        }
                    }

                    transaction.Commit();
                }
            }
            finally
            {
                HighlightObject(document, civil3DAlignment, false);
            }

            return result != null;
        }

        /// <summary>
        /// Rebuilds the path from the outermost container down to the picked entity by reversing
        /// the container array, then highlights or clears it through the outermost reference.
        /// Example: containers [inner, outer] and entity e give the path outer, inner, e. A failed
        /// pick does nothing.
        /// </summary>
        private static void HighlightNestedEntity(Document document, PromptNestedEntityResult nestedEntityResult, bool highlight = true)
        {
            if (nestedEntityResult.Status == PromptStatus.OK)
            {
                // Retrieve the parent(s) of the nested entity (they were put in last-to-first order in the array).
                ObjectId[] containers = nestedEntityResult.GetContainers();

                ObjectId entityId = nestedEntityResult.ObjectId;
                int containerCount = containers.Length;
                ObjectId[] fullEntityPath = new ObjectId[containerCount + 1];

                for (int j = 0; j < containerCount; j++)
                {
                    ObjectId containerId = (ObjectId)containers.GetValue((containerCount - j) - 1);
                    fullEntityPath.SetValue(containerId, j);
                }
                fullEntityPath.SetValue(entityId, containerCount);
                // A null subentity id addresses the whole nested entity.
                SubentityId subentityId = new SubentityId(SubentityType.Null, IntPtr.Zero);
                FullSubentityPath path = new FullSubentityPath(fullEntityPath, subentityId);

                using (Transaction transaction = document.TransactionManager.StartTransaction())
                {
                    ObjectId blkRefId = (ObjectId)fullEntityPath.GetValue(0);
                    Entity blkRef = (Entity)transaction.GetObject(blkRefId, OpenMode.ForRead);

                    if (highlight)
                    {
                        blkRef.Highlight(path, false);
                    }
                    else
                    {
                        blkRef.Unhighlight(path, false);
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Asks for an alignment, nested picks allowed, and wraps it. With enforceObject set, the
        /// prompts change and only that object is accepted. Cancel returns null.
        /// </summary>
        internal static Civil3DAlignment GetAnAlignment(Document document, SheetGeneratorBaseDBObject enforceObject = null)
        {
            string promptMessage = "\nSelect an alignment: ";
            string rejectMessage = "\nObject must be an alignment:\n";

            if (enforceObject != null)
            {
                promptMessage = $"\nSelect an alignment station: ";
                rejectMessage = $"\nYou must select a station on the currently selected alignment:\n";
            }

            SheetGeneratorBaseDBObject baseAlignment = GetAnObject<Alignment>(document, promptMessage, rejectMessage, enforceObject, true, out Point3d _);
            Civil3DAlignment alignment = null;

            if (baseAlignment != null)
            {
                using (Transaction transaction = document.TransactionManager.StartTransaction())
                {
                    using (Alignment ownerAlignment = transaction.GetObject(baseAlignment.Id, OpenMode.ForRead) as Alignment)
                    {
                        alignment = new Civil3DAlignment(baseAlignment.DatabaseInfo, ownerAlignment);
                    }
                }
            }

            return alignment;
        }

        /// <summary>
        /// Any polyline is accepted, nested ones included; nothing here checks that it is a
        /// viewshape.
        /// </summary>
        internal static SheetGeneratorBaseDBObject GetAPlanViewshape(Document document)
        {
            string promptMessage = "\nSelect a plan viewshape polyline: ";
            string rejectMessage = "\nObject must be a polyline:\n";

            return GetAnObject<Polyline>(document, promptMessage, rejectMessage, null, true, out Point3d _);
        }

        internal static AutoCADBlockDefinition GetABlock(Document document, bool getNested)
        {
            string promptMessage = "\nSelect a block reference: ";
            string rejectMessage = "\nObject must be a block:\n";

            PromptEntityOptions entityOptions = GetPromptEntityOptions(promptMessage, rejectMessage, true);
            entityOptions.AddAllowedClass(typeof(BlockReference), true);

            // The picked reference is resolved to its definition record, so the result names the
            // block rather than the insertion.
            SheetGeneratorBaseDBObject baseBlock = GetAnObject<BlockReference>(document, promptMessage, rejectMessage, null, getNested, out Point3d _);
            AutoCADBlockDefinition block = null;

            if (baseBlock != null)
            {
                using (Transaction transaction = document.TransactionManager.StartTransaction())
                {
                    using (BlockReference ownerBlockReference = transaction.GetObject(baseBlock.Id, OpenMode.ForRead) as BlockReference)
                    {
                        using (BlockTableRecord ownerBlockTableRecord = transaction.GetObject(ownerBlockReference.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                        {
                            block = new AutoCADBlockDefinition(baseBlock.DatabaseInfo, ownerBlockTableRecord.Id, ownerBlockTableRecord.Name);
                        }
                    }
                }
            }

            return block;
        }

        /// <summary>
        /// Returns the layer of a picked object of type T. The object is opened even on a locked
        /// layer, and erased objects are not opened.
        /// </summary>
        internal static NamedDBObject GetALayer<T>(Document document, bool getNested, string promptMessage)
        {
            SheetGeneratorBaseDBObject baseEntity = GetAnObject<T>(document, promptMessage, string.Empty, null, getNested, out Point3d _);
            NamedDBObject layer = null;

            if (baseEntity != null)
            {
                using (Transaction transaction = document.TransactionManager.StartTransaction())
                {
                    using (Entity ownerEntity = transaction.GetObject(baseEntity.Id, OpenMode.ForRead, false, true) as Entity)
                    {
                        if (ownerEntity != null)
                        {
                            layer = new NamedDBObject(baseEntity.DatabaseInfo, ownerEntity.LayerId, ownerEntity.Layer);
                        }
                    }
                }
            }

            return layer;
        }

        /// <summary>
        /// One pick of a polyline or block reference fills one output, and the other is then asked
        /// for. A block leads to a polyline pick for the layer, and a polyline leads to a block
        /// pick. If the first pick is cancelled, both outputs stay null.
        /// </summary>
        internal static void GetALayerAndABlock(Document document, bool getNested, out AutoCADBlockDefinition block, out NamedDBObject layer)
        {
            block = null;
            layer = null;

            string promptMessage = "\nSelect Print Area Block or Viewshape: ";
            List<Type> classTypes = new List<Type> { typeof(Polyline), typeof(BlockReference) };
            SheetGeneratorBaseDBObject baseEntity = GetAnObject(document, classTypes, promptMessage, string.Empty, null, getNested, out Point3d _);

            if (baseEntity != null)
            {
                using (Transaction transaction = document.TransactionManager.StartTransaction())
                {
                    using (DBObject ownerEntity = transaction.GetObject(baseEntity.Id, OpenMode.ForRead, false, true))
                    {
                        if (ownerEntity != null)
                        {
                            if (ownerEntity is Polyline polyline)
                            {
                                layer = new NamedDBObject(baseEntity.DatabaseInfo, polyline.LayerId, polyline.Layer);
                            }
                            else if (ownerEntity is BlockReference blockReference)
                            {
                                using (BlockTableRecord ownerBlockTableRecord = transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                                {
                                    block = new AutoCADBlockDefinition(baseEntity.DatabaseInfo, ownerBlockTableRecord.Id, ownerBlockTableRecord.Name);
                                }
                            }
                        }
                    }
                }
            }

            if (block != null)
            {
                document.Editor.WriteMessage($"\nBlock {block.DisplayName} selected.");
                layer = GetALayer<Polyline>(document, getNested, $"\nSelect a viewshape polyline to use its layer: ");
            }
            else if (layer != null)
            {
                document.Editor.WriteMessage($"\nLayer {layer.DisplayName} selected.");
                block = GetABlock(document, getNested);
            }
        }

        /// <summary>
        /// Prompts the user to select an object of a specified AutoCAD type and optionally checks whether the object is nested in another drawing.
        /// </summary>
        private static SheetGeneratorBaseDBObject GetAnObject<T>(Document document, string promptMessage, string rejectMessage, SheetGeneratorBaseDBObject enforceObject, bool getNested, out Point3d pickedPoint)
        {
            return GetAnObject(document, new List<Type> { typeof(T) }, promptMessage, rejectMessage, enforceObject, getNested, out pickedPoint);
        }

        private static PromptEntityOptions GetPromptEntityOptions(string promptMessage, string rejectMessage, bool allowLockedLayer)
        {
            PromptEntityOptions result = new PromptEntityOptions(promptMessage);
            result.SetRejectMessage(rejectMessage);
            result.AllowObjectOnLockedLayer = allowLockedLayer;

            return result;
        }

        /// <summary>
        /// Loops until an acceptable object is picked or the user stops. A pick is acceptable when
        /// its class is in types and, if enforceObject is set, it is that object. An xref reference
        /// is drilled into with a nested pick at the same point when getNested is set. An ordinary
        /// block reference is accepted only when blocks or all entities are allowed. Any other pick
        /// shows rejectMessage and prompts again.
        /// </summary>
        private static SheetGeneratorBaseDBObject GetAnObject(Document document, List<Type> types, string promptMessage, string rejectMessage, SheetGeneratorBaseDBObject enforceObject, bool getNested, out Point3d pickedPoint)
        {
            SheetGeneratorBaseDBObject sgObject = null;

            pickedPoint = Point3d.Origin;

            if (enforceObject != null)
            {
                HighlightObject(document, enforceObject, true);
            }

            // Entity in types means any entity is allowed, and then no class restriction is placed
            // on the prompt.
            bool allowAll = types.Contains(typeof(Entity));
            bool allowBlock = types.Contains(typeof(BlockReference));

            PromptEntityOptions entityOptions = GetPromptEntityOptions(promptMessage, rejectMessage, true);

            if (!allowAll)
            {
                foreach (Type type in types)
                {
                    // Classes are added with exact matching, so the prompt itself refuses
                    // subclasses of the listed types.
                    entityOptions.AddAllowedClass(type, true);
                }

                // Block references are let through the prompt so that an xref can be picked and
                // drilled into, even when blocks themselves are not accepted.
                if (!allowBlock & getNested)
                {
                    // Allow nested block references
                    entityOptions.AddAllowedClass(typeof(BlockReference), true);
                }
            }

            bool repeat = false;

            do
            {
                repeat = false;
                PromptEntityResult entityResult = document.Editor.GetEntity(entityOptions);

                if (entityResult.Status == PromptStatus.OK)
                {
                    // Block references take a branch of their own, since the pick may be an xref
                    // whose contents are wanted.
                    if (entityResult.ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
                    {
                        // Block reference
                        if (allowAll || allowBlock || getNested)
                        {
                            using (Transaction transaction = document.TransactionManager.StartTransaction())
                            {
                                using (BlockReference blockRef = transaction.GetObject(entityResult.ObjectId, OpenMode.ForRead) as BlockReference)
                                {
                                    // Set before the checks; only an accepted object clears it
                                    // again.
                                    repeat = true;

                                    // Check whether the block is from Xref
                                    if ((transaction.GetObject(blockRef.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord).IsFromExternalReference)
                                    {
                                        if (getNested)
                                        {
                                            // Get the nested object
                                            DatabaseInfo databaseInfo = GetNestedEntityAtPoint(document, entityResult.PickedPoint, transaction, out ObjectId nestedObjectId);

                                            // After drilling, the found object may be a plain
                                            // block reference inside the xref; it is accepted only
                                            // when its class is in types.
                                            if (IsObjectDerivedFromClassList(nestedObjectId.ObjectClass, types))
                                            {
                                                // If the object found is allowed by types, and the object found is the required object (if an enforced object is required), update the object.
                                                if (enforceObject == null || enforceObject.Id.Equals(nestedObjectId))
                                                {
                                                    sgObject = new SheetGeneratorBaseDBObject(databaseInfo, nestedObjectId);
                                                    pickedPoint = entityResult.PickedPoint;
                                                    repeat = false;
                                                }
                                            }
                                        }
                                    }
                                    else if (allowAll || allowBlock)
                                    {
                                        // If the object found is a host (not nested) object, update the object if allowed by types and the object found is the required object (if an enforced object is required).
                                        if (enforceObject == null || enforceObject.Id.Equals(entityResult.ObjectId))
                                        {
                                            sgObject = new SheetGeneratorBaseDBObject(new DatabaseInfo(document.Database), entityResult.ObjectId);
                                            pickedPoint = entityResult.PickedPoint;
                                            repeat = false;
                                        }
                                    }
                                }

                                transaction.Commit();
                            }
                        }
                        else
                        {
                            repeat = true;
                        }
                    }
                    else
                    {
                        repeat = true;

                        // Check whether it is host object that is among of the allowed types
                        if (IsObjectDerivedFromClassList(entityResult.ObjectId.ObjectClass, types))
                        {
                            // Check whether the object found is the enforced object
                            if (enforceObject == null || enforceObject.Id.Equals(entityResult.ObjectId))
                            {
                                sgObject = new SheetGeneratorBaseDBObject(new DatabaseInfo(document.Database), entityResult.ObjectId);
                                pickedPoint = entityResult.PickedPoint;
                                repeat = false;
                            }
                        }
                    }
                }

                if (repeat)
                {
                    // Shown for each rejected pick before prompting again. A cancel leaves repeat
                    // false and ends the loop with null.
                    document.Editor.WriteMessage(rejectMessage);
                }
            }
            while (repeat);

            if (enforceObject != null)
            {
                HighlightObject(document, enforceObject, false);
            }

            return sgObject;
        }

        /// <summary>
        /// True when objectClass is, or derives from, any of the listed types.
        /// </summary>
        private static bool IsObjectDerivedFromClassList(RXClass objectClass, List<Type> types)
        {
            foreach (Type type in types)
            {
                if (objectClass.IsDerivedFrom(RXObject.GetClass(type)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Repeats the pick at the point without user input and walks its containers from the
        /// outermost inward. Each xref container updates the database, name, nesting path and
        /// cumulative transform. The first ordinary block reached becomes the selected object and
        /// ends the walk. Example: host, then xref "Site", then block "Tree", then a line gives the
        /// Tree reference in Site's database, with path "Site|".
        /// </summary>
        private static DatabaseInfo GetNestedEntityAtPoint(Document document, Point3d pickedPoint, Transaction transaction, out ObjectId nestedObjectId)
        {
            PromptNestedEntityResult nestedEntityResult = GetNestedEntityResultAtPoint(document, pickedPoint);

            string nestingPath = string.Empty;
            ObjectId hostId = ObjectId.Null;
            Matrix3d totalTransform = Matrix3d.Identity;

            nestedObjectId = nestedEntityResult.ObjectId;
            ObjectId[] containers = nestedEntityResult.GetContainers();

            // These defaults describe the host when the pick lies inside no xref.
            string blockName = CurrentDrawing;
            Database blockDatabase = document.Database;

            // Retrieve the parent(s) of the nested entity (they were put in last-to-first order in the array).
            for (int i = containers.Length - 1; i > -1; i--)
            {

                using (BlockReference blockReference = transaction.GetObject(containers[i], OpenMode.ForRead) as BlockReference)
                {
                    using (BlockTableRecord blockTableRecord = transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                    {
                        if (blockTableRecord.IsFromExternalReference)
                        {
                            // Each xref is resolved against the host's file location, so even
                            // deeper xref paths are taken relative to the host's folder.
                            blockDatabase = GetBlockTableRecordDatabase(document.Database, blockTableRecord);
                            blockName = blockTableRecord.Name;
                            nestingPath = UpdateNestingPath(nestingPath, blockName);
                            hostId = blockTableRecord.Id;
                            totalTransform = totalTransform.PostMultiplyBy(blockReference.BlockTransform);
                        }
                        else
                        {
                            nestedObjectId = blockReference.Id;
                            break;
                        }
                    }
                }
            }

            return new DatabaseInfo(blockDatabase, hostId, blockName, nestingPath, totalTransform);
        }

        /// <summary>
        /// Temporarily highlight the selected object.
        /// </summary>
        private static void HighlightObject(Document document, SheetGeneratorBaseDBObject objectToHighlight, bool highlight = true)
        {
            // For nested objects, a point on the object is found, either the curve's middle
            // parameter or the centre of its extents, and carried into host coordinates so that a
            // nested pick can find the object again. For host objects the point stays at its
            // default and is not used.
            Point3d midPoint = default;

            using (Transaction transaction = document.TransactionManager.StartTransaction())
            {
                // Opened for notify only; this transaction only reads and is left without a
                // commit.
                if (transaction.GetObject(objectToHighlight.Id, OpenMode.ForNotify) is Entity entity)
                {
                    if (objectToHighlight.IsNested)
                    {
                        if (entity is Curve curve)
                        {
                            midPoint = curve.GetPointAtParameter((curve.StartParam + curve.EndParam) / 2.0);
                        }
                        else
                        {
                            // Min plus max taken as a vector, then halved, gives the midpoint of
                            // the extents box.
                            midPoint = (entity.GeometricExtents.MinPoint + entity.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2.0);
                        }
                    }
                }
            }

            HighlightObject(document, objectToHighlight, midPoint.TransformBy(objectToHighlight.DatabaseInfo.Transform), highlight);
        }

        /// <summary>
        /// Temporarily highlight the selected object.
        /// </summary>
        private static void HighlightObject(Document document, SheetGeneratorBaseDBObject objectToHighlight, Point3d pickPointInWCS, bool highlight = true)
        {
            // Nested objects are highlighted through a nested pick at the given point, and host
            // objects directly by id.
            using (Transaction transaction = document.TransactionManager.StartTransaction())
            {
                if (objectToHighlight.IsNested)
                {
                    HighlightNestedEntity(document, GetNestedEntityResultAtPoint(document, pickPointInWCS), highlight);
                }
                else
                {
                    SetHighlight(document.Editor, transaction.GetObject(objectToHighlight.Id, OpenMode.ForNotify) as Entity, highlight);
                }
            }
        }

        /// <summary>
        /// Uses a preset pick point instead of asking the user, so the empty prompt is never shown.
        /// </summary>
        private static PromptNestedEntityResult GetNestedEntityResultAtPoint(Document document, Point3d pickedPoint)
        {
            PromptNestedEntityOptions nestedOptions = new PromptNestedEntityOptions("")
            {
                NonInteractivePickPoint = pickedPoint,
                UseNonInteractivePickPoint = true
            };

            return document.Editor.GetNestedEntity(nestedOptions);
        }

        /// <summary>
        /// Searches a square 0.02 units wide around the point with a crossing window filtered on
        /// the alignment DXF name. Returns the first selected id whose class is exactly Alignment,
        /// or ObjectId.Null.
        /// </summary>
        private static ObjectId GetAlignmentAtPoint(Document document, Point3d pickedPoint)
        {
            ObjectId result = ObjectId.Null;

            Point3d lowerLeftPoint = new Point3d(pickedPoint.X - 0.01, pickedPoint.Y - 0.01, 0.0);
            Point3d upperRightPoint = new Point3d(pickedPoint.X + 0.01, pickedPoint.Y + 0.01, 0.0);
            TypedValue[] typeValues = new TypedValue[] { new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(Alignment)).DxfName) };
            SelectionFilter filter = new SelectionFilter(typeValues);

            PromptSelectionResult psr = document.Editor.SelectCrossingWindow(lowerLeftPoint, upperRightPoint, filter);

            if (psr.Status == PromptStatus.OK && psr.Value.Count > 0)
            {
                using (document.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId id in psr.Value)
                    {
                        if (id.ObjectClass.Equals(RXObject.GetClass(typeof(Alignment))))
                        {
                            result = id;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lets the user add profile views to those already chosen. result is the caller's own
        /// list, so views added before finally also appear there. The ALL keyword adds every view,
        /// Nested picks nested views one at a time, and picked host views are added when not
        /// already present. In finally every listed view is unhighlighted and the pick-first set is
        /// cleared.
        /// </summary>
        internal static List<SheetGeneratorBaseDBObject> GetProfileViewSelection(Document document, List<SheetGeneratorBaseDBObject> previouslySelectedProfileViews, ObjectHostStatus hostingStatus)
        {
            List<SheetGeneratorBaseDBObject> result = previouslySelectedProfileViews;

            DatabaseInfo dbInfo = new DatabaseInfo(document.Database);

            try
            {
                // Display profile views once before loop in case they're previously selected
                using (document.LockDocument())
                {
                    using (Transaction transaction = document.TransactionManager.StartTransaction())
                    {
                        foreach (SheetGeneratorBaseDBObject profView in GetProfileViews(document.Database, hostingStatus))
                        {
                            // Each view is highlighted when it is already in the list and
                            // unhighlighted otherwise, so the screen starts out matching the list.
                            HighlightObject(document, profView, result.Contains(profView));
                        }

                        transaction.Commit();
                    }
                }

                PromptSelectionOptions selectionOptions = new PromptSelectionOptions();
                RXClass rxClassProfileView = RXObject.GetClass(typeof(ProfileView));
                RXClass rxClassBlockReference = RXObject.GetClass(typeof(BlockReference));

                selectionOptions.Keywords.Add("ALL");
                if (hostingStatus.HasFlag(ObjectHostStatus.Nested))
                {
                    selectionOptions.Keywords.Add("Nested");
                }

                // Handles a bare "A", which is not a listed keyword; it adds every view both to
                // the selection and to the list.
                selectionOptions.UnknownInput += delegate (object sender, SelectionTextInputEventArgs e)
                {
                    if (e.Input.Equals("A", StringComparison.InvariantCultureIgnoreCase))
                    {
                        e.AddObjects(GetProfileViews(document.Database, hostingStatus).Select(p => p.Id).ToArray());
                        result.AddRange(GetProfileViews(document.Database, hostingStatus));
                    }
                };

                selectionOptions.KeywordInput += delegate (object sender, SelectionTextInputEventArgs e)
                {
                    if (e.Input.Equals("ALL", StringComparison.InvariantCultureIgnoreCase) || e.Input.Equals("A", StringComparison.InvariantCultureIgnoreCase))
                    {
                        e.AddObjects(GetProfileViews(document.Database, hostingStatus).Select(p => p.Id).ToArray());
                        result.AddRange(GetProfileViews(document.Database, hostingStatus));
                    }
                    else if (e.Input.Equals("Nested", StringComparison.InvariantCultureIgnoreCase) || e.Input.Equals("N", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Nested mode prompts repeatedly. A cancelled pick returns null and ends
                        // it, and each new view is added and highlighted at its picked point.
                        SheetGeneratorBaseDBObject selectedProfView;
                        do
                        {
                            selectedProfView = GetAnObject<ProfileView>(document, "\nSelect a Nested Profile View:", "\nObject must be a profile view.", null, true, out Point3d selectedPickPoint);
                            if (selectedProfView != null && !result.Contains(selectedProfView))
                            {
                                result.Add(selectedProfView);
                                using (document.LockDocument())
                                {
                                    using (Transaction transaction = document.TransactionManager.StartTransaction())
                                    {
                                        HighlightObject(document, selectedProfView, selectedPickPoint);
                                        transaction.Commit();
                                    }
                                }
                            }
                        }
                        while (selectedProfView != null);
                    }
                };

                selectionOptions.MessageForAdding = $"\nSelect Profile Views {selectionOptions.Keywords.GetDisplayString(true)}:";

                // Only profile views can be picked on screen; nested ones come in through the
                // Nested keyword.
                SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(ProfileView)).DxfName) });
                
                PromptSelectionResult newSelection = document.Editor.GetSelection(selectionOptions, filter);
                if (newSelection.Status == PromptStatus.OK)
                {
                    for (int i = 0; i < newSelection.Value.Count; i++)
                    {
                        // Skips ids already in the list, which ALL may have filled before the
                        // selection returned.
                        if (result.Count(p => p.Id.Equals(newSelection.Value[i].ObjectId)) == 0)
                        {
                            if (newSelection.Value[i].ObjectId.ObjectClass.IsDerivedFrom(rxClassProfileView))
                            {
                                result.Add(new SheetGeneratorBaseDBObject(dbInfo, newSelection.Value[i].ObjectId));
                            }
                        }
                    }
                }
            }
            finally
            {
                // Union drops repeated entries. From here on result is a new list, while the
                // caller's list keeps the additions made above.
                result = result.Union(previouslySelectedProfileViews).ToList();
                foreach (SheetGeneratorBaseDBObject profView in result)
                {
                    HighlightObject(document, profView, Point3d.Origin, false);
                }
                // Clears the pick-first set left behind by the prompt.
                document.Editor.SetImpliedSelection(new ObjectId[0]);
            }

            return result.Union(previouslySelectedProfileViews).ToList();
        }

        /// <summary>
        /// Returns the networks that own the picked pipe and pressure parts. ALL fills the result
        /// with every host pipe and pressure network, and a successful on-screen selection replaces
        /// it with the networks of the selected parts. Errors are swallowed, and the current result
        /// is returned.
        /// </summary>
        internal static List<NamedDBObject> GetNetworksSelection(Document document)
        {
            List<NamedDBObject> result = new List<NamedDBObject>();

            try
            {
                document.Editor.SetImpliedSelection(new ObjectId[0]);
                PromptSelectionOptions selectionOptions = new PromptSelectionOptions();

                selectionOptions.Keywords.Add("ALL");

                selectionOptions.UnknownInput += delegate (object sender, SelectionTextInputEventArgs e)
                {
                    if (e.Input.Equals("A", StringComparison.InvariantCultureIgnoreCase))
                    {
                        result = GetPipeNetworks(document.Database, ObjectHostStatus.Direct);
                        result = result.Concat(GetPressurePipeNetworks(document.Database, ObjectHostStatus.Direct)).ToList();
                    }
                };

                selectionOptions.KeywordInput += delegate (object sender, SelectionTextInputEventArgs e)
                {
                    if (e.Input.Equals("ALL", StringComparison.InvariantCultureIgnoreCase) || e.Input.Equals("A", StringComparison.InvariantCultureIgnoreCase))
                    {
                        result = GetPipeNetworks(document.Database, ObjectHostStatus.Direct);
                        result = result.Concat(GetPressurePipeNetworks(document.Database, ObjectHostStatus.Direct)).ToList();
                    }
                };

                selectionOptions.MessageForAdding = $"\nSelect Network Objects {selectionOptions.Keywords.GetDisplayString(true)}:";

                // OR group over five part classes, so only pipes, structures, pressure pipes,
                // fittings and appurtenances can be picked.
                SelectionFilter filter = new SelectionFilter(new List<TypedValue> { new TypedValue((int)DxfCode.Operator, "<OR"),
                                                                                    new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(Structure)).DxfName),
                                                                                    new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(Pipe)).DxfName),
                                                                                    new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(PressureAppurtenance)).DxfName),
                                                                                    new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(PressureFitting)).DxfName),
                                                                                    new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(PressurePipe)).DxfName),
                                                                                    new TypedValue((int)DxfCode.Operator, "OR>") }.ToArray());

                PromptSelectionResult newSelection = document.Editor.GetSelection(selectionOptions, filter);
                if (newSelection.Status == PromptStatus.OK)
                {
                    ObjectId[] objIds = newSelection.Value.GetObjectIds();
                    result = AddNetworksFromSelectedObjects(objIds);
                }
            }
            catch
            {
                // Do nothing if get selection fails
            }

            return result;
        }

        /// <summary>
        /// Maps each selected part to its network id without duplicates, then reads the network
        /// names. Pipe networks come first and pressure networks after them.
        /// </summary>
        private static List<NamedDBObject> AddNetworksFromSelectedObjects(ObjectId[] objIds)
        {
            List<NamedDBObject> pipePressurePipeNetworks = new List<NamedDBObject>();
            List<ObjectId> pipeNetworkIds = new List<ObjectId>();
            List<ObjectId> pressurePipeNetworkIds = new List<ObjectId>();

            // The active document supplies the database and the top transaction that the parts are
            // opened through, and every result carries that document's DatabaseInfo.
            Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            using (Transaction transaction = doc.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in objIds)
                {
                    // Gravity Pipe, Structure and Fitting behave as Part
                    if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Structure))))
                    {
                        using (Structure structure = id.GetObject(OpenMode.ForRead) as Structure)
                        {
                            if (structure != null && !pipeNetworkIds.Contains(structure.NetworkId))
                            {
                                pipeNetworkIds.Add(structure.NetworkId);
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Pipe))))
                    {
                        using (Pipe pipe = id.GetObject(OpenMode.ForRead) as Pipe)
                        {
                            if (pipe != null && !pipeNetworkIds.Contains(pipe.NetworkId))
                            {
                                pipeNetworkIds.Add(pipe.NetworkId);
                            }
                        }
                    }

                    // Pressure Pipe, Fitting and Appurtenance behave as PressurePart
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressureAppurtenance))))
                    {
                        using (PressureAppurtenance pressureAppurtenance = id.GetObject(OpenMode.ForRead) as PressureAppurtenance)
                        {
                            if (pressureAppurtenance != null && !pressurePipeNetworkIds.Contains(pressureAppurtenance.NetworkId))
                            {
                                pressurePipeNetworkIds.Add(pressureAppurtenance.NetworkId);
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressureFitting))))
                    {
                        using (PressureFitting pressureFitting = id.GetObject(OpenMode.ForRead) as PressureFitting)
                        {
                            if (pressureFitting != null && !pressurePipeNetworkIds.Contains(pressureFitting.NetworkId))
                            {
                                pressurePipeNetworkIds.Add(pressureFitting.NetworkId);
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressurePipe))))
                    {
                        using (PressurePipe pressurePipe = id.GetObject(OpenMode.ForRead) as PressurePipe)
                        {
                            if (pressurePipe != null && !pressurePipeNetworkIds.Contains(pressurePipe.NetworkId))
                            {
                                pressurePipeNetworkIds.Add(pressurePipe.NetworkId);
                            }
                        }
                    }
                }

                foreach (ObjectId networkId in pipeNetworkIds)
                {
                    using (Autodesk.Civil.DatabaseServices.Network pipeNetwork = transaction.GetObject(networkId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Network)
                    {
                        pipePressurePipeNetworks.Add(new NamedDBObject(new DatabaseInfo(doc.Database), networkId, pipeNetwork.Name));
                    }
                }

                foreach (ObjectId networkId in pressurePipeNetworkIds)
                {
                    using (PressurePipeNetwork pressurePipeNetwork = transaction.GetObject(networkId, OpenMode.ForRead) as PressurePipeNetwork)
                    {
                        pipePressurePipeNetworks.Add(new NamedDBObject(new DatabaseInfo(doc.Database), networkId, pressurePipeNetwork.Name));
                    }
                }

                transaction.Commit();
            }

            return pipePressurePipeNetworks;
        }

        /// <summary>
        /// Objects that are not entities are ignored, and UpdateScreen makes the change visible at
        /// once.
        /// </summary>
        private static void SetHighlight(Editor editor, object obj, bool highlight)
        {
            if (obj is Entity ent)
            {
                if (highlight)
                {
                    ent.Highlight();
                }
                else
                {
                    ent.Unhighlight();
                }

                editor.UpdateScreen();
            }
        }
        #endregion

        #region Read/Write Data Methods
        /// <summary>
        /// Stores handle values instead of ObjectIds, because handles persist in the saved drawing
        /// while ObjectIds are valid only within one session.
        /// </summary>
        internal static SheetGeneratorEntityData WriteSheetGeneratorEntityData(Transaction transaction, SheetGeneratorEntityType type, ObjectId entityId, ObjectId alignmentId, ObjectId profileViewId, ObjectId relatedEntityId)
        {
            return WriteSheetGeneratorEntityData(transaction, type, entityId, alignmentId.Handle.Value, profileViewId.Handle.Value, relatedEntityId.Handle.Value);
        }

        internal static SheetGeneratorEntityData WriteSheetGeneratorEntityData(Transaction transaction, SheetGeneratorEntityType type, ObjectId entityId, long alignmentHandle, long profileViewHandle, long relatedEntityHandle)
        {
            // The entity's own handle is stored as well; readers accept the record only when it
            // matches the object they read it from.
            SheetGeneratorEntityData result = new SheetGeneratorEntityData { AlignmentHandle = alignmentHandle, ProfileViewHandle = profileViewHandle, EntityHandle = entityId.Handle.Value, Type = type, RelatedEntityHandle = relatedEntityHandle };
            WriteSheetGeneratorEntityData(transaction, entityId, SheetGeneratorEntityDataKey, result);

            return result;
        }

        /// <summary>
        /// Site data is written under the same key as ordinary entity data, so writing one kind
        /// replaces the other on that entity.
        /// </summary>
        internal static SheetGeneratorSiteEntityData WriteSheetGeneratorSiteEntityData(Transaction transaction, SheetGeneratorEntityType type, ObjectId entityId, ObjectId relatedEntityId, PlanGroup planGroup)
        {
            return WriteSheetGeneratorSiteEntityData(transaction, type, entityId, relatedEntityId.Handle.Value, planGroup);
        }

        internal static SheetGeneratorSiteEntityData WriteSheetGeneratorSiteEntityData(Transaction transaction, SheetGeneratorEntityType type, ObjectId entityId, long relatedEntityHandle, PlanGroup planGroup)
        {
            // Both the plan group's name and its Id are stored; the site search filters on Id.
            SheetGeneratorSiteEntityData result = new SheetGeneratorSiteEntityData { EntityHandle = entityId.Handle.Value, Type = type, RelatedEntityHandle = relatedEntityHandle, PlanGroupName = planGroup.PlanGroupName, PlanGroupId = planGroup.Id };
            WriteSheetGeneratorEntityData(transaction, entityId, SheetGeneratorEntityDataKey, result);

            return result;
        }

        /// <summary>
        /// Handles of the four neighbouring blocks are stored together with the entity's own
        /// handle.
        /// </summary>
        internal static BlockReferenceData WriteSheetGeneratorBlockReferenceData(Transaction transaction, ObjectId entityId, ObjectId upBlock, ObjectId rightBlock, ObjectId downBlock, ObjectId leftBlock)
        {
            BlockReferenceData result = new BlockReferenceData
            {
                EntityHandle = entityId.Handle.Value,
                UpBlock = upBlock.Handle.Value,
                RightBlock = rightBlock.Handle.Value,
                DownBlock = downBlock.Handle.Value,
                LeftBlock = leftBlock.Handle.Value
            };
            WriteSheetGeneratorEntityData(transaction, entityId, BlockReferenceDataKey, result);

            return result;
        }

        /// <summary>
        /// Viewport extents and the unrounded start and end stations are stored on the viewport
        /// under their own key.
        /// </summary>
        internal static ViewportGeometry WriteSheetGeneratorViewportGeometry(Transaction transaction, ObjectId viewportId, double minX, double maxX, double minY, double maxY, double rawStartStation, double rawEndStation)
        {
            ViewportGeometry result = new ViewportGeometry { EntityHandle = viewportId.Handle.Value, MinX = minX, MaxX = maxX, MinY = minY, MaxY = maxY, StationStart = rawStartStation, StationEnd = rawEndStation };
            WriteSheetGeneratorEntityData(transaction, viewportId, ViewportGeometryDataKey, result);

            return result;
        }

        /// <summary>
        /// The whole object is serialized into one text value, which readers take back as element 0
        /// of the buffer.
        /// </summary>
        private static void WriteSheetGeneratorEntityData(Transaction openTransaction, ObjectId objectId, string dataKey, ISheetGeneratorXData data)
        {
            ResultBuffer resultBuffer = new ResultBuffer(new TypedValue((int)DxfCode.Text, data.Serialize()));

            WriteXRecord(openTransaction, objectId, dataKey, resultBuffer);
        }

        /// <summary>
        /// Returns null when the entity has no record under the key, or when the stored handle
        /// differs from this object's handle. Deserialization errors are not caught here.
        /// </summary>
        internal static SheetGeneratorEntityData ReadSheetGeneratorEntityData(ObjectId currentObjectId, Database ownerDatabase, Transaction ownerDatabaseTransaction)
        {
            ResultBuffer resultBuffer = ReadXRecord(ownerDatabaseTransaction, currentObjectId, SheetGeneratorEntityDataKey);
            if (resultBuffer == null)
            {
                return null;
            }

            SheetGeneratorEntityData result = SheetGeneratorEntityData.Deserialize(resultBuffer.AsArray()[0].Value.ToString());

            return (result != null && result.EntityHandle == currentObjectId.Handle.Value) ? result : null;
        }

        /// <summary>
        /// Reads the same key as the ordinary reader, but deserialization errors are caught and
        /// give null.
        /// </summary>
        internal static SheetGeneratorSiteEntityData ReadSheetGeneratorSiteEntityData(ObjectId currentObjectId, Database ownerDatabase, Transaction ownerDatabaseTransaction)
        {
            ResultBuffer resultBuffer = ReadXRecord(ownerDatabaseTransaction, currentObjectId, SheetGeneratorEntityDataKey);
            if (resultBuffer == null)
            {
                return null;
            }

            try
            {
                SheetGeneratorSiteEntityData result = SheetGeneratorSiteEntityData.Deserialize(resultBuffer.AsArray()[0].Value.ToString());

                return (result != null && result.EntityHandle == currentObjectId.Handle.Value) ? result : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Accepts the stored geometry only when its handle matches the viewport it was read from.
        /// </summary>
        internal static ViewportGeometry ReadSheetGeneratorViewportGeometry(ObjectId viewportId, Database ownerDatabase, Transaction ownerDatabaseTransaction)
        {
            ResultBuffer resultBuffer = ReadXRecord(ownerDatabaseTransaction, viewportId, ViewportGeometryDataKey);
            if (resultBuffer == null)
            {
                return null;
            }
            ViewportGeometry result = ViewportGeometry.FromString(resultBuffer.AsArray()[0].Value.ToString());

            return result.EntityHandle == viewportId.Handle.Value ? result : null;
        }

        internal static BlockReferenceData ReadSheetGeneratorBlockReferenceData(ObjectId currentObjectId, Database ownerDatabase, Transaction ownerDatabaseTransaction)
        {
            ResultBuffer resultBuffer = ReadXRecord(ownerDatabaseTransaction, currentObjectId, BlockReferenceDataKey);
            if (resultBuffer == null)
            {
                return null;
            }
            BlockReferenceData result = BlockReferenceData.FromString(resultBuffer.AsArray()[0].Value.ToString());

            return result.EntityHandle == currentObjectId.Handle.Value ? result : null;
        }

        /// <summary>
        /// Creates the extension dictionary on first use and stores the buffer in a new xrecord
        /// under key. SetAt replaces any existing entry with that name. An id that is not an entity
        /// is ignored.
        /// </summary>
        private static void WriteXRecord(Transaction openTransaction, ObjectId id, string key, ResultBuffer resultBuffer)
        {
            using (Entity entity = openTransaction.GetObject(id, OpenMode.ForWrite) as Entity)
            {
                if (entity != null)
                {
                    if (entity.ExtensionDictionary == ObjectId.Null)
                    {
                        entity.CreateExtensionDictionary();
                    }

                    using (DBDictionary extensionDictionary = (DBDictionary)openTransaction.GetObject(entity.ExtensionDictionary, OpenMode.ForWrite))
                    {
                        using (Xrecord xRecord = new Xrecord { Data = resultBuffer })
                        {
                            extensionDictionary.SetAt(key, xRecord);
                            openTransaction.AddNewlyCreatedDBObject(xRecord, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Convenience overload that runs the read in its own transaction on the given database.
        /// </summary>
        private static ResultBuffer ReadXRecord(Database database, ObjectId id, string key)
        {
            ResultBuffer result = null;

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                result = ReadXRecord(transaction, id, key);

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Returns null when the object is not an entity, has no extension dictionary, or lacks the
        /// key. Erased objects are not opened.
        /// </summary>
        private static ResultBuffer ReadXRecord(Transaction openTransaction, ObjectId id, string key)
        {
            ResultBuffer result = null;

            if (openTransaction.GetObject(id, OpenMode.ForRead, false) is Entity entity && entity.ExtensionDictionary != ObjectId.Null)
            {
                using (DBDictionary extensionDictionary = (DBDictionary)openTransaction.GetObject(entity.ExtensionDictionary, OpenMode.ForRead, false))
                {
                    if (extensionDictionary.Contains(key))
                    {
                        ObjectId xrecordId = extensionDictionary.GetAt(key);
                        if (xrecordId != ObjectId.Null)
                        {
                            using (Xrecord xRecord = (Xrecord)openTransaction.GetObject(xrecordId, OpenMode.ForRead, false))
                            {
                                result = xRecord.Data;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces the general settings property with freshly serialized settings and assigns the
        /// rebuilt summary info back to the database.
        /// </summary>
        internal static void StoreGeneralSettingsInDrawing(Database database, GeneralSettings generalSettings)
        {
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(database.SummaryInfo);

                foreach (string key in infoBuilder.CustomPropertyTable.Keys)
                {
                    if (string.Equals(key, SheetGeneratorSummaryDataKey))
                    {
                        // The loop breaks right after the removal, since going on to enumerate
                        // Keys after the table has changed would throw.
                        infoBuilder.CustomPropertyTable.Remove(key);
                        break;
                    }
                }

                // Add runs only after any earlier entry was removed, since a duplicate key would
                // make it throw.
                infoBuilder.CustomPropertyTable.Add(SheetGeneratorSummaryDataKey, generalSettings.Serialize());
                database.SummaryInfo = infoBuilder.ToDatabaseSummaryInfo();

                transaction.Commit();
            }
        }

        /// <summary>
        /// Falls back to defaultSettings when the property is missing or cannot be parsed, because
        /// any exception is swallowed.
        /// </summary>
        internal static GeneralSettings ReadGeneralSettingsFromDrawing(Database database, GeneralSettings defaultSettings)
        {
            GeneralSettings result = defaultSettings;
            DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(database.SummaryInfo);

            try
            {
                result = GeneralSettings.FromString((string)infoBuilder.CustomPropertyTable[SheetGeneratorSummaryDataKey]);
            }
            catch
            {
                // Do nothing.
            }

            return result;
        }

        /// <summary>
        /// Store plan groups belonging to the specify database.
        /// This avoids scenarios where an import from another file saves the other database's plan groups into this database.
        /// </summary>
        /// <param name="database">Database to store plan groups.</param>
        /// <param name="planGroups">Plan groups to store.</param>
        internal static void StorePlanGroupsToDrawing(Database database, List<PlanGroup> planGroups)
        {
            try
            {
                List<PlanGroup> planGroupsToStore = new List<PlanGroup>();

                foreach (PlanGroup planGroup in planGroups)
                {
                    // Only groups tagged with this database are stored; groups read from xrefs
                    // carry their own database and are left out.
                    if (planGroup.Database == database)
                    {
                        planGroupsToStore.Add(planGroup);
                    }
                }

                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(database.SummaryInfo);

                    foreach (string key in infoBuilder.CustomPropertyTable.Keys)
                    {
                        if (string.Equals(key, SheetGeneratorPlanGroups))
                        {
                            infoBuilder.CustomPropertyTable.Remove(key);
                            break;
                        }
                    }

                    // use a short format for serialization
                    string serializeObject = Newtonsoft.Json.JsonConvert.SerializeObject(planGroupsToStore, Newtonsoft.Json.Formatting.None);
                    infoBuilder.CustomPropertyTable.Add(SheetGeneratorPlanGroups, serializeObject);
                    database.SummaryInfo = infoBuilder.ToDatabaseSummaryInfo();

                    transaction.Commit();
                }
            }
            catch
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// Tags each group with this database so that StorePlanGroupsToDrawing keeps it. A failed
        /// deserialization leaves the empty list. Stored text that deserializes to null yields
        /// null, because the loop then throws and the catch keeps the null.
        /// </summary>
        internal static List<PlanGroup> ReadPlanGroupsFromDrawing(Database database)
        {
            List<PlanGroup> result = new List<PlanGroup>();
            DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(database.SummaryInfo);

            try
            {
                result = Newtonsoft.Json.JsonConvert.DeserializeObject((string)infoBuilder.CustomPropertyTable[SheetGeneratorPlanGroups], typeof(List<PlanGroup>)) as List<PlanGroup>;

                foreach (PlanGroup planGroup in result)
                {
                    planGroup.Database = database;
                }
            }
            catch
            {
                // Do nothing.
            }

            return result;
        }

        /// <summary>
        /// This function reads the planGroups from the drawing and all their xrefs and present them back to the user.
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        internal static List<PlanGroup> ReadPlanGroupsFromDrawingAndXrefs(Database database)
        {
            // Gathers plan groups from the host and from every resolved xref in the host's xref
            // graph, host first. A group already collected, by the list's equality test, is
            // skipped, so the host's copy wins over an xref's copy. Each kept group is tagged with
            // its source database, and a database that fails is skipped without stopping the
            // others.
            List<PlanGroup> returnPlanGroups = new List<PlanGroup>();

            List<Database> xrefDatabaseIncludingMain = new List<Database>();
            
            Database originalDatabase = database;
            try
            {
                xrefDatabaseIncludingMain.Add(originalDatabase);
                XrefGraph xRefGraph = originalDatabase.GetHostDwgXrefGraph(false);
                // Node 0 of the graph is the host, which was already added, so the loop starts at
                // 1; xrefs that are not resolved have no database to read.
                for (int i = 1; i < xRefGraph.NumNodes; i++)
                {
                    XrefGraphNode xrefTreeNode = xRefGraph.GetXrefNode(i);
                    if(xrefTreeNode.XrefStatus == XrefStatus.Resolved)
                    {
                        xrefDatabaseIncludingMain.Add(xrefTreeNode.Database);
                    }
                }

                foreach (Database xrefDatabase in xrefDatabaseIncludingMain)
                {
                    try
                    {
                    List<PlanGroup> planGroupList = new List<PlanGroup>();
                    DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(xrefDatabase.SummaryInfo);

                    string infoJson = (string)infoBuilder.CustomPropertyTable[SheetGeneratorPlanGroups];
                    if (!string.IsNullOrEmpty(infoJson))
                    {
                        planGroupList = Newtonsoft.Json.JsonConvert.DeserializeObject(infoJson, typeof(List<PlanGroup>)) as List<PlanGroup>;
                        if (planGroupList != null)
                        {
                            foreach (var planGroup in planGroupList)
                            {
                                if (!returnPlanGroups.Contains(planGroup))
                                {
                                    planGroup.Database = xrefDatabase;
                                    returnPlanGroups.Add(planGroup);
                                }
                            }
                        }
                    }
                    }
                    catch { }
                }
            }
            catch
            {
                // Do nothing.
            }

            return returnPlanGroups;
        }

        /// <summary>
        /// Stores the chosen group as compact JSON; a null group is written as the text "null".
        /// </summary>
        internal static void StoreLastSelectedPlanGroupToDrawing(Database database, PlanGroup planGroup)
        {
            try
            {
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(database.SummaryInfo);

                    foreach (string key in infoBuilder.CustomPropertyTable.Keys)
                    {
                        if (string.Equals(key, SheetGeneratorLastSelectedPlanGroup))
                        {
                            infoBuilder.CustomPropertyTable.Remove(key);
                            break;
                        }
                    }

                    // use a short format for serialization
                    string serializeObject = Newtonsoft.Json.JsonConvert.SerializeObject(planGroup, Newtonsoft.Json.Formatting.None);
                    infoBuilder.CustomPropertyTable.Add(SheetGeneratorLastSelectedPlanGroup, serializeObject);
                    database.SummaryInfo = infoBuilder.ToDatabaseSummaryInfo();

                    transaction.Commit();
                }
            }
            catch
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// Returns an empty-named group when nothing usable is stored, including the literal "null"
        /// text written for a null group. Parse errors also keep this default.
        /// </summary>
        internal static PlanGroup ReadLastSelectedPlanGroupFromDrawing(Database database)
        {
            PlanGroup result = new PlanGroup(string.Empty, null);
            DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(database.SummaryInfo);

            try
            {
                string infoBuilderJson = (string)infoBuilder.CustomPropertyTable[SheetGeneratorLastSelectedPlanGroup];
                if (!string.IsNullOrEmpty(infoBuilderJson) && infoBuilderJson != "null")
                {
                    result = Newtonsoft.Json.JsonConvert.DeserializeObject(infoBuilderJson, typeof(PlanGroup)) as PlanGroup;
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Same remove-then-add pattern as the general settings, under the site settings key.
        /// </summary>
        internal static void StoreSiteSettingsInDrawing(Database database, SiteSettings siteSettings)
        {
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(database.SummaryInfo);

                foreach (string key in infoBuilder.CustomPropertyTable.Keys)
                {
                    if (string.Equals(key, SheetGeneratorSiteSettingSummaryDataKey))
                    {
                        infoBuilder.CustomPropertyTable.Remove(key);
                        break;
                    }
                }

                infoBuilder.CustomPropertyTable.Add(SheetGeneratorSiteSettingSummaryDataKey, siteSettings.Serialize());
                database.SummaryInfo = infoBuilder.ToDatabaseSummaryInfo();

                transaction.Commit();
            }
        }

        /// <summary>
        /// Falls back to defaultSettings when the property is missing or cannot be parsed.
        /// </summary>
        internal static SiteSettings ReadSiteSettingsFromDrawing(Database database, SiteSettings defaultSettings)
        {
            SiteSettings result = defaultSettings;
            DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(database.SummaryInfo);

            try
            {
                result = SiteSettings.FromString((string)infoBuilder.CustomPropertyTable[SheetGeneratorSiteSettingSummaryDataKey]);
            }
            catch
            {
                // Do nothing.
            }

            return result;
        }
        #endregion
    }
}
