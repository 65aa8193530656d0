/*
 * Collects drawing objects of a given runtime class from an AutoCAD database and, by recursion
 * through its external references, from referenced drawings, and picks the candidate polyline
 * range nearest a target range. CollectObjects and CollectDatabases each pass themselves to
 * ForEachXref, which opens each xref inserted in the current space and calls back with a
 * DatabaseInfo carrying the xref's name, joined path and combined transform, so the recursion
 * follows the xref nesting. The Civil 3D getters for alignments, profile views, profiles and
 * networks build on GetObjects and tag each result with its DatabaseInfo; the overloads taking
 * profile views then narrow profiles and pipe networks to those tied to the given views. The
 * GetClosestRange overloads all end in the one that scans candidates and applies the RangeMatching
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using ACADAPP = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using ADODB = Autodesk.AutoCAD.DatabaseServices;
using ACRX = Autodesk.AutoCAD.Runtime;
using CIVILDB = Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class SheetGenerator
    {
        /// <summary>
        /// Gets the closed range with the closest midpoint. The found range will always surround the min and max of the desired range.
        /// </summary>
        /// <param name="targetRange">The range to fit</param>
        /// <param name="possibleRanges"></param>
        /// <param name="matching"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ClosedRange GetClosestRange(ClosedRange targetRange, List<SheetGeneratorPolyline> possibleRanges, RangeMatching matching)
        {
            // The out value is discarded; only the range from the four-argument overload is
            // returned.
            SheetGeneratorPolyline foundPolyline;
            return GetClosestRange(targetRange, possibleRanges, matching, out foundPolyline);
        }

        /// <summary>
        /// Gets the closed range with the closest midpoint. The found range will always surround the min and max of the desired range.
        /// </summary>
        /// <param name="polyline">The polyline to fit</param>
        /// <param name="possibleRanges"></param>
        /// <param name="matching"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ClosedRange GetClosestRange(SheetGeneratorPolyline polyline, List<SheetGeneratorPolyline> possibleRanges, RangeMatching matching)
        {
            // The target is taken from the polyline, and the matched candidate polyline is thrown
            // away.
            SheetGeneratorPolyline foundPolyline;
            return GetClosestRange(polyline, possibleRanges, matching, out foundPolyline);
        }

        /// <summary>
        /// Gets the closed range with the closest midpoint. The found range will always surround the min and max of the desired range.
        /// </summary>
        /// <param name="polyline">The polyline to fit</param>
        /// <param name="possibleRanges"></param>
        /// <param name="matching"></param>
        /// <param name="foundPolyline"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ClosedRange GetClosestRange(SheetGeneratorPolyline polyline, List<SheetGeneratorPolyline> possibleRanges, RangeMatching matching, out SheetGeneratorPolyline foundPolyline)
        {
            // The polyline's own range becomes the target, so every polyline overload ends in the
            // range-based search below.
            return GetClosestRange(polyline.GetRange(), possibleRanges, matching, out foundPolyline);
        }

        /// <summary>
        /// Gets the closed range with the closest midpoint. The found range will always surround the min and max of the desired range.
        /// </summary>
        /// <param name="targetRange">The range to fit</param>
        /// <param name="possibleRanges"></param>
        /// <param name="matching"></param>
        /// <param name="foundPolyline"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ClosedRange GetClosestRange(ClosedRange targetRange, List<SheetGeneratorPolyline> possibleRanges, RangeMatching matching, out SheetGeneratorPolyline foundPolyline)
        {
            // Starts as a default ClosedRange with foundPolyline null; with an empty list or no
            // candidate whose range is valid, these defaults are what reach the matching checks
            // and the return.
            ClosedRange found = new ClosedRange();
            // MaxValue lets the first valid candidate win whatever its distance.
            double closestDistance = Double.MaxValue;
            foundPolyline = null;
            foreach (SheetGeneratorPolyline candidate in possibleRanges)
            {
                ClosedRange range = candidate.GetRange();
                // Candidates with invalid ranges are skipped entirely, so they can never be the
                // nearest.
                if (range.IsValid())
                {
                    double distance = range.GetMidpointDistance(targetRange);
                    // Strict less-than keeps the earliest candidate on a tie: with distances 3, 1
                    // and 1 the second candidate is kept and the third ignored.
                    if (distance < closestDistance)
                    {
                        closestDistance = distance;
                        found = range;
                        foundPolyline = candidate;
                    }
                }
            }

            // With RangeMatching.None the nearest candidate is returned unchecked.
            if (matching != RangeMatching.None)
            {
                // Each requested flag is an independent test, and failing any one rejects the
                // nearest candidate; flags that are not set are not tested, so MinExact together
                // with CenterExact needs both the minimum and the center to match. Only the single
                // nearest candidate is tested, and a farther one that would pass is not tried
                // instead.
                if (

                    (matching.HasFlag(RangeMatching.MinExact) && !found.MinEquals(targetRange.Min))
                    ||
                    (matching.HasFlag(RangeMatching.MaxExact) && !found.MaxEquals(targetRange.Max))
                    ||
                    (matching.HasFlag(RangeMatching.FoundCenterInTargetRange) && !targetRange.Contains(found.GetCenter()))
                    ||
                    (matching.HasFlag(RangeMatching.TargetCenterInFoundRange) && !found.Contains(targetRange.GetCenter()))
                    ||
                    (matching.HasFlag(RangeMatching.CenterExact) && !found.CenterEquals(targetRange)))
                {
                    // A rejection looks the same to the caller as finding nothing: a default range
                    // and a null polyline.
                    foundPolyline = null;
                    return new ClosedRange();
                }
            }

            return found;
        }

        /// <summary>
        /// Returns the current drawing
        /// </summary>
        internal static Autodesk.AutoCAD.ApplicationServices.Document CurrentDocument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ACADAPP.DocumentManager.CurrentDocument;
            }
        }

        /// <summary>
        /// Gets a collection of sheet generator drawing objects
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<SheetGeneratorBaseDBObject> GetLocalObjects(ADODB.Database database, ACRX.RXClass rxClass)
        {
            // All results share one DatabaseInfo for the given database, and no external
            // references are visited, unlike the ObjectHostStatus overload.
            List<SheetGeneratorBaseDBObject> objects = new List<SheetGeneratorBaseDBObject>();
            DatabaseInfo databaseInfo = new DatabaseInfo(database);
            foreach (ADODB.ObjectId id in GetObjects(database, rxClass, false))
            {
                objects.Add(new SheetGeneratorBaseDBObject(databaseInfo, id));
            }

            return objects;
        }

        /// <summary>
        /// Gets a collection of drawing objects from the database and, depending on the host status, from its external references. Uses the SheetGeneratorBaseDBObject class
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<SheetGeneratorBaseDBObject> GetObjects(ADODB.Database database, ACRX.RXClass rxClass, ObjectHostStatus hostStatus)
        {
            List<SheetGeneratorBaseDBObject> objects = new List<SheetGeneratorBaseDBObject>();
            try
            {
                // CollectObjects fills the list in place, so objects added before an exception
                // stay in the returned list.
                CollectObjects(objects, rxClass, new DatabaseInfo(database), hostStatus);
            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, so callers get a possibly partial or
                // empty list and cannot tell from it whether the whole xref walk finished.
                Common.LogException(ex, Statics.GetString(11978), null);
            }

            return objects;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectObjects(List<SheetGeneratorBaseDBObject> results, ACRX.RXClass rxClass, DatabaseInfo databaseInfo, ObjectHostStatus hostStatus)
        {
            // Direct collects from this database itself, each object tied to the same DatabaseInfo
            // so its xref path and transform travel with it.
            if (hostStatus.HasFlag(ObjectHostStatus.Direct))
            {
                foreach (ADODB.ObjectId id in GetObjects(databaseInfo.Database, rxClass, true))
                {
                    results.Add(new SheetGeneratorBaseDBObject(databaseInfo, id));
                }
            }

            // Nested hands this method to ForEachXref as the collector, which calls it back for
            // each xref insertion, giving a depth-first recursion through the xref tree.
            if (hostStatus.HasFlag(ObjectHostStatus.Nested))
            {
                ForEachXref<SheetGeneratorBaseDBObject>(databaseInfo, results, rxClass, CollectObjects);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ForEachXref<T>(DatabaseInfo databaseInfo, List<T> results, ACRX.RXClass rxClass, Action<List<T>, ACRX.RXClass, DatabaseInfo, ObjectHostStatus> collector)
        {
            // One transaction on the database being walked covers its block table, the block
            // records and their references.
            using (ADODB.Transaction transaction = databaseInfo.Database.TransactionManager.StartTransaction())
            {
                using (ADODB.BlockTable blockTable = transaction.GetObject(databaseInfo.Database.BlockTableId, ADODB.OpenMode.ForRead) as ADODB.BlockTable)
                {
                    foreach (ADODB.ObjectId recordId in blockTable)
                    {
                        // Erased or invalid ids are filtered out before anything is opened through
                        // the transaction.
                        if (!recordId.IsErased && !recordId.IsEffectivelyErased && recordId.IsValid)
                        {
                            using (ADODB.BlockTableRecord record = transaction.GetObject(recordId, ADODB.OpenMode.ForRead) as ADODB.BlockTableRecord)
                            {
                                // Only named, non-layout block definitions that come from an
                                // external reference are treated as xrefs; ordinary blocks,
                                // anonymous blocks and layout blocks are ignored.
                                if (!record.IsLayout && !record.IsAnonymous && record.IsFromExternalReference)
                                {
                                    // When the database being walked is itself an xref, overlay
                                    // attachments are skipped, as AutoCAD does not carry overlays
                                    // into a host drawing; in the top-level drawing both attached
                                    // and overlaid xrefs are followed.
                                    if (!databaseInfo.IsXref() || !record.IsFromOverlayReference)
                                    {
                                        // Each insertion of the xref is handled separately, so an
                                        // xref inserted twice in the current space is collected
                                        // twice, each time with its own transform.
                                        foreach (ADODB.ObjectId referenceId in record.GetBlockReferenceIds(true, true))
                                        {
                                            using (ADODB.BlockReference reference = transaction.GetObject(referenceId, ADODB.OpenMode.ForRead) as ADODB.BlockReference)
                                            {
                                                // Only insertions owned by the database's current
                                                // space count; references in other layouts or inside
                                                // other block definitions are ignored.
                                                if (reference.BlockId.Equals(databaseInfo.Database.CurrentSpaceId))
                                                {
                                                    // When the xref database can't be obtained this
                                                    // insertion is skipped without any error.
                                                    ADODB.Database xrefDatabase = OpenXrefDatabase(databaseInfo.Database, record);
                                                    if (xrefDatabase != null)
                                                    {
                                                        // The child DatabaseInfo chains the parent's xref
                                                        // path with this record's name and post-multiplies
                                                        // the parent transform by the insertion's
                                                        // BlockTransform, so nested objects carry the
                                                        // combined placement from the xref up to the top
                                                        // drawing.
                                                        DatabaseInfo xrefInfo = new DatabaseInfo(xrefDatabase, record.Id, record.Name, JoinXrefPath(databaseInfo.XrefPath, record.Name, true), databaseInfo.Transform.PostMultiplyBy(reference.BlockTransform));
                                                        // All makes the callback collect both the xref's own
                                                        // contents and its nested xrefs, which continues the
                                                        // recursion one level deeper.
                                                        collector(results, rxClass, xrefInfo, ObjectHostStatus.All);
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

                // Committing ends the read-only transaction normally instead of aborting it on
                // dispose.
                transaction.Commit();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ADODB.Database OpenXrefDatabase(ADODB.Database hostDatabase, ADODB.BlockTableRecord xrefRecord)
        {
            // Only external-reference records are accepted; any other record falls through to the
            // InvalidOperationException at the end.
            if (xrefRecord.IsFromExternalReference)
            {
                ADODB.Database xrefDatabase = null;
                // Xrefs in any status other than Resolved, such as unloaded or not found, give
                // null without any file access.
                if (xrefRecord.XrefStatus == Autodesk.AutoCAD.DatabaseServices.XrefStatus.Resolved)
                {
                    // The copy of the xref database the host already holds is tried first.
                    xrefDatabase = xrefRecord.GetXrefDatabase(false);
                    // When the host holds no copy, the drawing file is read from disk instead.
                    if (xrefDatabase == null)
                    {
                        try
                        {
                            ////Needed when using the xref overlay option
                            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(hostDatabase.OriginalFileName), xrefRecord.PathName);
                            // PathName may be relative, so it is combined with the host file's
                            // folder and normalised; if PathName is already absolute, Path.Combine
                            // returns it unchanged.
                            path = System.IO.Path.GetFullPath(path);
                            if (System.IO.File.Exists(path))
                            {
                                // The database is created without a default drawing and without a
                                // document, then filled by ReadDwgFile in shared read mode so
                                // other readers of the file are not locked out.
                                xrefDatabase = new ADODB.Database(false, true);
                                xrefDatabase.ReadDwgFile(path, ADODB.FileOpenMode.OpenForReadAndReadShare, false, string.Empty);
                            }
                        }
                        catch
                        {
                            // Any error while building the path or reading the file leaves the
                            // result null, which ForEachXref treats as a skipped insertion.
                            xrefDatabase = null;
                        }
                    }
                }

                return xrefDatabase;
            }

            throw new InvalidOperationException(Statics.GetString(12012));
        }

        /// <summary>
        /// Gets the database and the databases of any external references.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<DatabaseInfo> GetDatabases(ADODB.Database database)
        {
            List<DatabaseInfo> databases = new List<DatabaseInfo>();
            // The host database comes first, then each xref database before its own nested xrefs,
            // in block table order.
            DatabaseInfo databaseInfo = new DatabaseInfo(database);
            // No class is needed here; the null only fills the collector signature that
            // ForEachXref shares with CollectObjects.
            ACRX.RXClass rxClass = null;
            CollectDatabases(databases, rxClass, databaseInfo, ObjectHostStatus.All);
            return databases;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CollectDatabases(List<DatabaseInfo> databases, ACRX.RXClass rxClass, DatabaseInfo databaseInfo, ObjectHostStatus hostStatus)
        {
            if (hostStatus.HasFlag(ObjectHostStatus.Direct))
            {
                // Each visited database is recorded once per visit, so an xref reached through two
                // insertions appears twice, with different transforms.
                databases.Add(databaseInfo);
            }

            if (hostStatus.HasFlag(ObjectHostStatus.Nested))
            {
                ForEachXref<DatabaseInfo>(databaseInfo, databases, rxClass, CollectDatabases);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<Civil3DAlignment> GetAlignments(ADODB.Database database, ObjectHostStatus hostStatus)
        {
            List<Civil3DAlignment> alignments = new List<Civil3DAlignment>();
            // The runtime class of the Civil 3D Alignment type selects which objects GetObjects
            // returns.
            ACRX.RXClass rxClass = ACRX.RXObject.GetClass(typeof(CIVILDB.Alignment));
            using (ADODB.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (SheetGeneratorBaseDBObject item in GetObjects(database, rxClass, hostStatus))
                {
                    // Each item, including those found in xrefs, is opened by its ObjectId through
                    // this host transaction.
                    using (CIVILDB.Alignment alignment = transaction.GetObject(item.ObjectId, ADODB.OpenMode.ForRead) as CIVILDB.Alignment)
                    {
                        if (alignment.Length > 0.1)
                        {
                            ////Dont include tiny alignments... these are probably corridor extraction subassemblies. Still not a guarantee of role, but we need a small amount to avoid casting errors
                            alignments.Add(new Civil3DAlignment(item.DatabaseInfo, alignment));
                        }
                    }
                }

                transaction.Commit();
            }

            return alignments;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<SheetGeneratorBaseDBObject> GetProfileViews(ADODB.Database database, ObjectHostStatus hostStatus)
        {
            // Profile views are returned as found, without being opened or filtered.
            ACRX.RXClass rxClass = ACRX.RXObject.GetClass(typeof(CIVILDB.ProfileView));
            return GetObjects(database, rxClass, hostStatus);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<NamedDBObject> GetPipeNetworks(ADODB.Database database, ObjectHostStatus hostStatus)
        {
            List<NamedDBObject> networks = new List<NamedDBObject>();
            ACRX.RXClass rxClass = ACRX.RXObject.GetClass(typeof(CIVILDB.Network));
            using (ADODB.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (SheetGeneratorBaseDBObject item in GetObjects(database, rxClass, hostStatus))
                {
                    try
                    {
                        // The handle is resolved in the database that owns the item and the
                        // network is opened through a transaction of that same database; any
                        // failure in these steps drops that network silently while the remaining
                        // ones are still processed.
                        ADODB.ObjectId networkId = item.DatabaseInfo.Database.GetObjectId(false, item.Handle, 0);
                        using (ADODB.Transaction xrefTransaction = item.DatabaseInfo.Database.TransactionManager.StartTransaction())
                        {
                            using (CIVILDB.Network network = xrefTransaction.GetObject(networkId, ADODB.OpenMode.ForRead) as CIVILDB.Network)
                            {
                                // The stored id is the item's ObjectId, while only the name comes
                                // from the network opened through the handle.
                                networks.Add(new NamedDBObject(item.DatabaseInfo, item.ObjectId, network.Name));
                            }

                            xrefTransaction.Commit();
                        }
                    }
                    catch
                    {
                    }
                }

                transaction.Commit();
            }

            return networks;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<NamedDBObject> GetPipeNetworks(ADODB.Database database, ObjectHostStatus hostStatus, List<SheetGeneratorBaseDBObject> profileViews)
        {
            List<NamedDBObject> networks = new List<NamedDBObject>();
            // Only the view ids are compared, and each check is a linear Contains over this list.
            List<ADODB.ObjectId> profileViewIds = profileViews.Select(view => view.ObjectId).ToList();
            using (ADODB.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // Candidates come from the unfiltered overload, so any network it dropped on error
                // is never considered here.
                foreach (NamedDBObject item in GetPipeNetworks(database, hostStatus))
                {
                    bool isDisplayed = false;
                    // Each network is opened in a transaction of its own database, taken from the
                    // item's DatabaseInfo.
                    using (ADODB.Transaction itemTransaction = item.DatabaseInfo.Database.TransactionManager.StartTransaction())
                    using (CIVILDB.Network network = itemTransaction.GetObject(item.ObjectId, ADODB.OpenMode.ForRead) as CIVILDB.Network)
                    {
                        // Structures are checked first; once one is shown in any of the given
                        // views, the remaining structures are not opened.
                        foreach (ADODB.ObjectId structureId in network.GetStructureIds())
                        {
                            if (!isDisplayed)
                            {
                                using (CIVILDB.Part structure = itemTransaction.GetObject(structureId, ADODB.OpenMode.ForRead) as CIVILDB.Part)
                                {
                                    foreach (ADODB.ObjectId viewId in structure.GetProfileViewsDisplayingMe())
                                    {
                                        if (profileViewIds.Contains(viewId))
                                        {
                                            isDisplayed = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Pipes are checked only when no structure matched.
                        if (!isDisplayed)
                        {
                            foreach (ADODB.ObjectId pipeId in network.GetPipeIds())
                            {
                                if (!isDisplayed)
                                {
                                    using (CIVILDB.Part pipe = itemTransaction.GetObject(pipeId, ADODB.OpenMode.ForRead) as CIVILDB.Part)
                                    {
                                        foreach (ADODB.ObjectId viewId in pipe.GetProfileViewsDisplayingMe())
                                        {
                                            if (profileViewIds.Contains(viewId))
                                            {
                                                isDisplayed = true;
                                                break;
                                            }
                                        }
                                    }

                                    // Moves to the next pipe; after a pipe sets isDisplayed, the
                                    // next iteration reaches the break below, so no further pipes
                                    // are opened.
                                    continue;
                                }

                                break;
                            }
                        }
                    }

                    // A network with no structures and no pipes, or none shown in the given views,
                    // is left out.
                    if (isDisplayed)
                    {
                        networks.Add(item);
                    }
                }

                transaction.Commit();
            }

            return networks;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<NamedDBObject> GetPressurePipeNetworks(ADODB.Database database, ObjectHostStatus hostStatus)
        {
            List<NamedDBObject> networks = new List<NamedDBObject>();
            // Follows the same handle-resolving pattern as GetPipeNetworks, for pressure networks.
            ACRX.RXClass rxClass = ACRX.RXObject.GetClass(typeof(CIVILDB.PressurePipeNetwork));
            using (ADODB.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (SheetGeneratorBaseDBObject item in GetObjects(database, rxClass, hostStatus))
                {
                    try
                    {
                        // Resolving by handle in the owning database means the network is opened
                        // there, and any failure drops it silently.
                        ADODB.ObjectId networkId = item.DatabaseInfo.Database.GetObjectId(false, item.Handle, 0);
                        using (ADODB.Transaction xrefTransaction = item.DatabaseInfo.Database.TransactionManager.StartTransaction())
                        {
                            using (CIVILDB.PressurePipeNetwork network = xrefTransaction.GetObject(networkId, ADODB.OpenMode.ForRead) as CIVILDB.PressurePipeNetwork)
                            {
                                networks.Add(new NamedDBObject(item.DatabaseInfo, item.ObjectId, network.Name));
                            }

                            xrefTransaction.Commit();
                        }
                    }
                    catch
                    {
                    }
                }

                transaction.Commit();
            }

            return networks;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<NamedDBObject> GetProfiles(ADODB.Database database, ObjectHostStatus hostStatus)
        {
            List<NamedDBObject> profiles = new List<NamedDBObject>();
            ACRX.RXClass rxClass = ACRX.RXObject.GetClass(typeof(CIVILDB.Profile));
            using (ADODB.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (SheetGeneratorBaseDBObject item in GetObjects(database, rxClass, hostStatus))
                {
                    // Each profile is opened through the host transaction by its ObjectId, and
                    // only its name is read.
                    using (CIVILDB.Profile profile = transaction.GetObject(item.ObjectId, ADODB.OpenMode.ForRead) as CIVILDB.Profile)
                    {
                        profiles.Add(new NamedDBObject(item.DatabaseInfo, item.ObjectId, profile.Name));
                    }
                }

                transaction.Commit();
            }

            return profiles;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<NamedDBObject> GetProfiles(ADODB.Database database, ObjectHostStatus hostStatus, List<SheetGeneratorBaseDBObject> profileViews)
        {
            ////first find the alignments the profile views are part of
            List<ADODB.ObjectId> profileIds = new List<ADODB.ObjectId>();
            using (ADODB.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // Each alignment is listed once, so several views on the same alignment don't
                // repeat its profiles.
                List<ADODB.ObjectId> alignmentIds = new List<ADODB.ObjectId>();
                foreach (SheetGeneratorBaseDBObject item in profileViews)
                {
                    using (CIVILDB.ProfileView profileView = transaction.GetObject(item.ObjectId, ADODB.OpenMode.ForRead) as CIVILDB.ProfileView)
                    {
                        if (!alignmentIds.Contains(profileView.AlignmentId))
                        {
                            alignmentIds.Add(profileView.AlignmentId);
                        }
                    }
                }

                // Every profile of each alignment is collected, whether or not it is drawn in any
                // of the views.
                foreach (ADODB.ObjectId alignmentId in alignmentIds)
                {
                    using (CIVILDB.Alignment alignment = transaction.GetObject(alignmentId, ADODB.OpenMode.ForRead) as CIVILDB.Alignment)
                    {
                        foreach (ADODB.ObjectId profileId in alignment.GetProfileIds())
                        {
                            // Profile ids are deduplicated as well, so a profile shared between
                            // listed alignments counts once.
                            if (!profileIds.Contains(profileId))
                            {
                                profileIds.Add(profileId);
                            }
                        }
                    }
                }

                transaction.Commit();
            }

            // The result keeps the order and NamedDBObject data of the unfiltered overload,
            // keeping a profile when its ObjectId is among those collected; views on alignments A
            // and B yield the union of A's and B's profiles, and an empty view list yields an
            // empty result.
            return GetProfiles(database, hostStatus).Where(profile => profileIds.Contains(profile.ObjectId)).ToList();
        }
    }
}
