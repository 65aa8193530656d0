/*
 * Extends the entity wrapper for a drawing Line so it can be tied to a Civil 3D alignment as a
 * plan tick mark and compared against a candidate segment. TryAssociateWithAlignment reads the
 * line and the alignment inside one transaction and works on transformed clones of both. It finds
 * where the line meets the alignment, records the station of the first crossing, and then
 * associates through TryAssociate with the alignment as the only host. GetStation is guarded by
 * the same associated flag as the base getters. The Matches overloads compare the stored endpoints
 * with a candidate segment in either orientation within a fixed tolerance.
 */
using System;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

using TELBEZOProductsData;

using SheetGeneratorData;

namespace TELBEZO.CIM.SheetGenerator {
    /// <summary>
    /// Container Facade Class for AutodeskCAD Database objects. Provides unified accessors and commonly used data.
    /// </summary>
    internal class SheetGeneratorLine : SheetGeneratorEntity {
        /// <summary>
        /// Endpoints used by Matches; which one is the start does not matter there.
        /// </summary>
        private Point3d startPoint, endPoint;

        /// <summary>
        /// Station of the first crossing with the alignment, written during
        /// TryAssociateWithAlignment.
        /// </summary>
        private double station;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double GetStation() {
            // Throws with message number 4840 before association, in the same way as the base
            // getters.
            if (IsAssociated())
                return station;
            throw new InvalidOperationException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4840));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryAssociateWithAlignment(Database database, Civil3DAlignment alignment) {
            // Returns early when the entity is already hosted by this alignment, so nothing is
            // reopened and the station is not recomputed. GetPrimaryHostId cannot throw here
            // because the flag was checked just before.
            if (IsAssociated())
                if (GetPrimaryHostId().Equals(alignment.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO))
                    return true;
            // Applies the same check that TryAssociate applies to a primary id when there is no
            // secondary, and returns false without opening a transaction when it fails.
            if (OIHPJNOALNLMDBHIGEHINAHCNDHMFGPKCGOH(alignment.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO)) {
                bool result = false;
                using (Transaction transaction = database.TransactionManager.StartTransaction()) {
                    using (Alignment alignmentEntity = transaction.GetObject(alignment.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForRead) as
                        Alignment) {
                        if (alignmentEntity != null) {
                            using (Line line = transaction.GetObject(LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForRead) as
                                Line) {
                                // The line and the alignment are cloned and each clone is
                                // transformed by the matrix its own wrapper exposes, so the
                                // objects opened for read stay unchanged. The using blocks dispose
                                // both clones.
                                using (Line lineCopy = line.Clone() as Line) {
                                    lineCopy.TransformBy(ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC.PEKPKPBKDCMHLNJPHPNNEFDPNMIMBJGLBJFA);
                                    using (Curve alignmentCurve = alignmentEntity.Clone() as Curve) {
                                        alignmentCurve.TransformBy(alignment.ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC
                                            .PEKPKPBKDCMHLNJPHPNNEFDPNMIMBJGLBJFA);
                                        Point3dCollection intersections = new Point3dCollection();
                                        // Intersect.ExtendThis extends only the alignment curve
                                        // and not the line, so the line must actually reach the
                                        // alignment or that extension. Of several crossings only
                                        // intersections[0] is used, passed with true to
                                        // SheetGenerator.KDHADLFHHEGCAJGDEHIBPDFHCCJHJNACMHHM.
                                        alignmentCurve.IntersectWith(lineCopy, Intersect.ExtendThis, intersections, IntPtr.Zero, IntPtr.Zero);
                                        if (intersections.Count > 0) {
                                            station =
                                                SheetGenerator.KDHADLFHHEGCAJGDEHIBPDFHCCJHJNACMHHM(alignmentCurve, intersections[0], true);
                                            // Because the secondary and tertiary ids are Null,
                                            // TryAssociate takes its single-host path with the
                                            // alignment as primary.
                                            result = TryAssociate(SheetGeneratorEntityType.PlanTickMark,
                                                alignment.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, ObjectId.Null, ObjectId.Null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Committed on every path that reaches it, whether or not a crossing was
                    // found; only read access was used.
                    transaction.Commit();
                }
                return result;
            }
            return false;
        }

        /// <summary>
        /// Tries both orientations and keeps the smaller summed gap. Example: start (0,0,0), end
        /// (10,0,0), first (10,0,0), second (0,0,0): the direct sum is 20, the reversed sum is 0,
        /// and 0 &lt; 0.0001 gives true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Matches(Point3d first, Point3d second) {
            return Math.Min(first.DistanceTo(startPoint) +
                second.DistanceTo(endPoint),
                           first.DistanceTo(endPoint) +
                           second.DistanceTo(startPoint)) <
                   0.0001;
        }

        /// <summary>
        /// Example: center (5,0,0), halfLength 5, direction (1,0,0) gives first (10,0,0) and second
        /// (0,0,0), which is then compared as above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Matches(Point3d center, double halfLength, Vector3d direction) {
            Point3d first, second;
            GetEndPoints(center, halfLength, direction, out first, out second);
            return Matches(first, second);
        }

        /// <summary>
        /// The direction is scaled, not normalized, so its length counts. Direction (2,0,0) with
        /// halfLength 5 puts each point 10 units from center.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GetEndPoints(Point3d center,
            double halfLength,
            Vector3d direction,
            out Point3d first,
            out Point3d second) {
            first = center.Add(direction.MultiplyBy(halfLength));
            second = center.Subtract(direction.MultiplyBy(halfLength));
        }
    }
}
