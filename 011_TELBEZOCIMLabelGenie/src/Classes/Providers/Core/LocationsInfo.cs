/*
 * Holds the candidate label locations for a drawing, kept in two lists of vertex and segment
 * locations, and matches existing labels to them. Constructors or Merge fill the lists, and each
 * of these paths runs RemoveDuplicates so that locations whose keys are equal within tolerance
 * collapse to one. TryAttachLabel reads a label's XData marker and looks for the location it was
 * attached to. On a match it hands the label to that location. Labels whose target can no longer
 * be found go into an unmatched list that callers read through GetUnmatchedLabelIds.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core
{
    internal class LocationsInfo
    {
        /// <summary>
        /// Segment locations, which the parameterised branch of TryAttachLabel searches; the vertex
        /// list is separate and private.
        /// </summary>
        public List<LinearLocation> Segments { get; } = new List<LinearLocation>();
        private readonly List<Location> _vertices = new List<Location>();
        /// <summary>
        /// Grows only inside TryAttachLabel and is never cleared here.
        /// </summary>
        private readonly List<ObjectId> _unmatchedLabelIds = new List<ObjectId>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Location> GetVertices()
        {
            return _vertices;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<Location> GetAllLocations()
        {
            // The concatenation is lazy, so enumerating it later reflects any changes made to
            // either list in between.
            return GetVertices().Concat(Segments);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ObjectId> GetUnmatchedLabelIds()
        {
            return _unmatchedLabelIds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<ObjectId> GetEntityIds()
        {
            // Duplicate ids are removed because several locations can return the same object id.
            return GetVertices().Concat(Segments).Select(l => l.GPPLPNMHKHLFCIHOLNGNNCGJBFCKOPOFFIFF()).Distinct();
        }

        /// <summary>
        /// Merges the locations of another instance into this one and removes duplicates.
        /// </summary>
        /// <param name="other">The locationsinfo instance whose locations are added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Merge(LocationsInfo other)
        {
            Segments.AddRange(other.Segments);
            // GetVertices returns the live private list, so this appends straight into this
            // instance.
            GetVertices().AddRange(other.GetVertices());

            // Deduplication runs after both appends, so duplicates across the two instances are
            // removed as well.
            RemoveDuplicates(Segments);
            RemoveDuplicates(GetVertices());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RemoveDuplicates<T>(List<T> locations) where T : Location
        {
            var result = new List<T>();
            // Groups use PointToleranceEqualityComparer rather than exact equality, so keys within
            // tolerance of each other fall into one group.
            foreach (var group in locations.GroupBy(i => i.PLADBBFPGIFPDDDONDINMLPAKCNDACGODMLH(), new PointToleranceEqualityComparer()))
            {
                // Within a group the winner has the lowest value of the first key, and ties go to
                // the smallest absolute Rotation, so a rotation of 0 beats -15 or 30.
                var ordered = group.OrderBy(l => l.MDKAIPDGFPOOJHGBEIJKIEBKKDEFOECIMEBA()).ThenBy(l => Math.Abs(l.Rotation));
                result.Add(ordered.First());
            }

            // The list is rewritten in place, so the caller's reference, such as Segments, keeps
            // pointing at the deduplicated contents.
            locations.Clear();
            locations.AddRange(result);
        }

        /// <summary>
        /// Initializes the default instance of the <see cref="LocationsInfo" /> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationsInfo()
        {
        }

        /// <summary>
        /// Initializes the default instance of the <see cref="LocationsInfo" /> class using the provided information.
        /// </summary>
        /// <param name="segments">The segments to seed the instance with.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationsInfo(IEnumerable<LinearLocation> segments)
        {
            // Only segments are seeded here; the vertex list stays empty.
            Segments = segments.ToList();

            RemoveDuplicates(Segments);
        }

        /// <summary>
        /// Initializes the default instance of the <see cref="LocationsInfo" /> class using the provided information.
        /// </summary>
        /// <param name="vertices">The vertices to seed the instance with.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationsInfo(IEnumerable<Location> vertices)
        {
            // Only vertices are seeded here; Segments stays empty.
            _vertices = vertices.ToList();

            RemoveDuplicates(GetVertices());
        }

        /// <summary>
        /// Attempts to attach an existing label to one of the locations.
        /// </summary>
        /// <param name="databaseInfo">The databaseinfo instance.</param>
        /// <param name="transaction">The transaction with the label.</param>
        /// <param name="processingInfo">The processinginfo instance.</param>
        /// <param name="labelId">The object id of the label.</param>
        /// <returns><c>true</c> if the label was attached to a location; otherwise <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryAttachLabel(DatabaseInfo databaseInfo, Transaction transaction, ProcessingInfo processingInfo, ObjectId labelId)
        {
            // A label with no readable marker is ignored and is not recorded as unmatched.
            if (XData.GKEOABJJOHNPPJPEILHGGBAMPMMEBPLIKMPM(labelId, transaction, out var marker))
            {
                // A marker whose stored self handle differs from the label's own handle is passed
                // to XData and reported as not attached.
                if (labelId.Handle.Value != marker.SelfHandle)
                {
                    XData.DIAMJEAHKKLKFJKPIDCDOOJOAKGKKPOBGFBA(labelId, transaction);

                    return false;
                }

                // An attached handle of zero means no attachment; the label is recorded as
                // unmatched only when some known location's handle equals the marker's required
                // handle.
                if (marker.AttachedHandle == 0)
                {
                    if (GetAllLocations().Any(l => l.MONBFPLAPAEFIJBPNOIFGLGDOJKHOGPMFFAJ().Handle.Value == marker.RequiredHandle))
                    {
                        GetUnmatchedLabelIds().Add(labelId);
                    }

                    return false;
                }

                var desiredAnchorPoint = processingInfo.AnchorPoint;

                // An anchor point mismatch rejects the label without recording it as unmatched.
                if (marker.AnchorPoint != desiredAnchorPoint)
                {
                    return false;
                }

                // A marker without a parameter can only match a vertex, found by its attached
                // handle and view handle.
                if (!marker.Parameter.HasValue)
                {
                    var matchingLocation = GetVertices().FirstOrDefault(l => l.GPPLPNMHKHLFCIHOLNGNNCGJBFCKOPOFFIFF().Handle.Value == marker.AttachedHandle && l.INHCCAELJOIANOEBHNIHIGKCGPPNEAGBJEJJ().Handle.Value == marker.ViewHandle);

                    if (matchingLocation != null)
                    {
                        matchingLocation.NDAOKMDAGDCCDJMLGEKEBKGFAFJFJHNDHIKK(labelId);

                        return true;
                    }

                    // The label counts as unmatched only when no database with the marker's
                    // fingerprint still resolves the attached handle to a valid, non-erased
                    // object.
                    if (!databaseInfo.COPOGLEFNPOBGMJKJAMKHHEICFKOBMOOALCH(true).Select(rdb => rdb.MFMBMJPICDCMPOCCIDGELLLGPJIIFFKDKFAJ()).Any(db => db.FingerprintGuid == marker.DatabaseFingerprint && db.TryGetObjectId(new Handle(marker.AttachedHandle), out var l) && !l.IsNull && l.IsValid && !l.IsErased))
                    {
                        GetUnmatchedLabelIds().Add(labelId);
                    }

                    return false;
                }

                // A segment matches when both handles agree, its parameter lies within
                // Tolerance.Global.EqualPoint of the marker's value (2.5 against 2.5 plus a tiny
                // float error passes), and the segment or vertex option flags overlap in at least
                // one bit.
                var matchingSegment = Segments.FirstOrDefault(l => l.GPPLPNMHKHLFCIHOLNGNNCGJBFCKOPOFFIFF().Handle.Value == marker.AttachedHandle && l.INHCCAELJOIANOEBHNIHIGKCGPPNEAGBJEJJ().Handle.Value == marker.ViewHandle && Math.Abs(l.KAKDJAPPNKJKCFJIKAOHIMNPBEMPINFJEOKJ() - marker.Parameter.GetValueOrDefault()) < Tolerance.Global.EqualPoint && ((marker.SegmentOptions & l.FCIJOANDNPLOJCKGANCMKIKEJNPADNOJJHJO()) != 0 || (marker.VertexOptions & l.JBFOMOLMEBOHMHLMIAJGDNMDEPLHGCJMINFB()) != 0));

                if (matchingSegment != null)
                {
                    matchingSegment.NDAOKMDAGDCCDJMLGEKEBKGFAFJFJHNDHIKK(labelId);

                    return true;
                }

                // This is the same check as in the vertex branch: the label is recorded as
                // unmatched only when the attached object cannot be resolved in any database with
                // the marker's fingerprint.
                if (!databaseInfo.COPOGLEFNPOBGMJKJAMKHHEICFKOBMOOALCH(true).Select(rdb => rdb.MFMBMJPICDCMPOCCIDGELLLGPJIIFFKDKFAJ()).Any(db => db.FingerprintGuid == marker.DatabaseFingerprint && db.TryGetObjectId(new Handle(marker.AttachedHandle), out var l) && !l.IsNull && l.IsValid && !l.IsErased))
                {
                    GetUnmatchedLabelIds().Add(labelId);
                }

                return false;
            }

            // Reached only when no marker could be read from the label.
            return false;
        }
    }
}
