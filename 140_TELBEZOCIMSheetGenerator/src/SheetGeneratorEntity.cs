/*
 * Wraps a drawing object and records which entity type it is and which objects host it, up to
 * three, once a caller supplies host ids that pass validation. An instance starts unassociated,
 * with all three host ids set to ObjectId.Null. TryAssociate checks the proposed ids and, when
 * they pass, Associate stores them and raises the associated flag. Each public getter for the type
 * or a host id checks that flag first and throws InvalidOperationException while it is false, so a
 * caller must associate successfully before reading any of them.
 */
using System;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

using TELBEZOProductsData;

namespace TELBEZO.CIM.SheetGenerator {
    /// <summary>
    /// Container Facade Class for AutodeskCAD Database objects. Provides unified accessors and commonly used data.
    /// </summary>
    internal class SheetGeneratorEntity : SheetGeneratorBaseEntity, ISheetGeneratorEntity {
        /// <summary>
        /// Raised only through SetAssociated, which Associate calls; nothing in this file clears it
        /// again.
        /// </summary>
        private bool associated;

        /// <summary>
        /// Host ids, Null until associated. A Null secondary id selects the single-host validation
        /// path in TryAssociate.
        /// </summary>
        private ObjectId primaryHostId, secondaryHostId, tertiaryHostId;

        /// <summary>
        /// Keeps the enum's default until Associate sets it; the getter never returns it before
        /// association.
        /// </summary>
        private SheetGeneratorEntityType entityType;

        /// <summary>
        /// Hands the id, name and data to the base class, then sets all three host ids to
        /// ObjectId.Null so the entity starts with no hosts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SheetGeneratorEntity(DatabaseInfo databaseInfo, ObjectId objectId, string name, SheetGeneratorEntityData entityData)
            : base(databaseInfo, objectId, name, entityData) {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.BDPFKFFMBAFCBDBAFDCFJIIEAAGNMFEJIJMH();
            primaryHostId = ObjectId.Null;
            secondaryHostId = ObjectId.Null;
            tertiaryHostId = ObjectId.Null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsAssociated() {
            return associated;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetAssociated(bool value) {
            associated = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId GetPrimaryHostId() {
            // All four guarded getters throw with the same message number, 4772, when read before
            // association.
            if (IsAssociated())
                return primaryHostId;
            throw new InvalidOperationException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4772));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId GetSecondaryHostId() {
            if (IsAssociated())
                return secondaryHostId;
            throw new InvalidOperationException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4772));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectId GetTertiaryHostId() {
            if (IsAssociated())
                return tertiaryHostId;
            throw new InvalidOperationException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4772));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SheetGeneratorEntityType GetEntityType() {
            if (IsAssociated())
                return entityType;
            throw new InvalidOperationException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4772));
        }

        /// <summary>
        /// Returns false and leaves the existing state untouched when type is Unknown or any
        /// required check fails. With a Null secondary, the primary must pass
        /// OIHPJNOALNLMDBHIGEHINAHCNDHMFGPKCGOH. Otherwise the primary must pass
        /// MGHDPINAFGHJNDGPFCNCBNHKHILGAEIJNGMI and the secondary must pass
        /// LBGIJPMHFFPNONLENCLJCIEPHABBFNPBKGPJ. On both paths the tertiary must be Null or pass
        /// EKGLEJOMCPBEEGJKEOCPIEGFLKBOILDIDJFI. An entity that is already associated is not
        /// refused, so a later success replaces the earlier hosts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TryAssociate(
            SheetGeneratorEntityType type,
            ObjectId primaryId,
            ObjectId secondaryId,
            ObjectId tertiaryId) {
            bool result = false;
            if (type != SheetGeneratorEntityType.Unknown)
                if (secondaryId.Equals(ObjectId.Null)) {
                    if (OIHPJNOALNLMDBHIGEHINAHCNDHMFGPKCGOH(primaryId) && (tertiaryId.Equals(ObjectId.Null) ||
                                                                    EKGLEJOMCPBEEGJKEOCPIEGFLKBOILDIDJFI(tertiaryId))) {
                        Associate(type, primaryId, secondaryId, tertiaryId);
                        result = true;
                    }
                }
                else {
                    if (MGHDPINAFGHJNDGPFCNCBNHKHILGAEIJNGMI(primaryId) && LBGIJPMHFFPNONLENCLJCIEPHABBFNPBKGPJ(secondaryId)) {
                        if (tertiaryId.Equals(ObjectId.Null) || EKGLEJOMCPBEEGJKEOCPIEGFLKBOILDIDJFI(tertiaryId)) {
                            Associate(type, primaryId, secondaryId, tertiaryId);
                            result = true;
                        }
                    }
                }
            return result;
        }

        /// <summary>
        /// Overwrites the type and all three ids together, storing Null secondary or tertiary ids
        /// as given, then marks the entity associated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Associate(SheetGeneratorEntityType type,
            ObjectId primaryId,
            ObjectId secondaryId,
            ObjectId tertiaryId) {
            entityType = type;
            primaryHostId = primaryId;
            secondaryHostId = secondaryId;
            tertiaryHostId = tertiaryId;
            SetAssociated(true);
        }
    }
}
