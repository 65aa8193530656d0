/*
 * Holds an entity's role and the alignment, profile view and related entity it is tied to. These
 * become readable only after Authorize accepts them. Authorize runs the ownership checks inherited
 * from the base entity, and when they pass, SetIds stores the ids and marks the entity valid.
 * Until then each public property throws InvalidOperationException. A failed Authorize leaves
 * earlier values and validity untouched.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class SheetGeneratorEntity : SheetGeneratorBaseEntity, ISheetGeneratorEntity
    {
        #region Instance Variables

        private SheetGeneratorEntityType _Type;
        /// <summary>
        /// Stays ObjectId.Null until SetIds runs; for the profile view and related entity, Null
        /// also means the association is absent.
        /// </summary>
        private ObjectId _AlignmentId = ObjectId.Null;
        private ObjectId _ProfileViewId = ObjectId.Null;
        private ObjectId _RelatedEntityId = ObjectId.Null;

        #endregion

        #region Constructors
        internal SheetGeneratorEntity(DatabaseInfo databaseInfo, ObjectId id, string layer, SheetGeneratorEntityData entityData)
            : base(databaseInfo, id, layer, entityData) { }
        #endregion

        #region Instance Functions

        /// <summary>
        /// Gate for the four public properties; SetIds sets it to true, and nothing shown here sets
        /// it back to false.
        /// </summary>
        internal bool IsValid { get; set; }
        #endregion

        #region ISheetGeneratorEntity Members

        public ObjectId AlignmentId
        {
            get 
            {
                if (IsValid)
                {
                    return _AlignmentId;
                }
                throw new System.InvalidOperationException("The entity is not yet validated.");

            }
        }

        public ObjectId ProfileViewId
        {
            get 
            {
                if (IsValid)
                {
                    return _ProfileViewId;
                }
                throw new System.InvalidOperationException("The entity is not yet validated.");
            }
        }

        public ObjectId RelatedEntityId
        {
            get 
            {
                if (IsValid)
                {
                    return _RelatedEntityId;
                }
                throw new System.InvalidOperationException("The entity is not yet validated.");
            }
        }

        public SheetGeneratorEntityType Type
        {
            get
            {
                if (IsValid)
                {
                    return _Type;
                }
                throw new System.InvalidOperationException("The entity is not yet validated.");
            }
        }
        #endregion

        internal bool Authorize(SheetGeneratorEntityType type, ObjectId alignmentId, ObjectId profileViewId, ObjectId relatedEntityId)
        {
            var success = false;
            // Unknown is rejected outright, whatever ids are supplied.
            if (type != SheetGeneratorEntityType.Unknown)
            {
                // No profile view means a plan association. The alignment check used here is the
                // variant that excludes profile-view data, and a null related entity is accepted
                // without any check.
                if (profileViewId.Equals(ObjectId.Null))
                {
                    if (CanBeDirectlyAssociatedToAlignment(alignmentId) &&
                        (relatedEntityId.Equals(ObjectId.Null) || CanBeAssociatedToSiblingObject(relatedEntityId)))
                    {
                        SetIds(type, alignmentId, profileViewId, relatedEntityId);
                        success = true;
                    }
                }
                else if (CanBeAssociatedToAlignment(alignmentId) &&
                    CanBeAssociatedToProfileView(profileViewId))
                {
                    // With a profile view, both the alignment and the view checks must pass before
                    // the optional sibling is checked. For example, a valid alignment and view
                    // with a null related entity succeed.
                    if (relatedEntityId.Equals(ObjectId.Null) || CanBeAssociatedToSiblingObject(relatedEntityId))
                    {
                        SetIds(type, alignmentId, profileViewId, relatedEntityId);
                        success = true;
                    }
                }

            }
            return success;
        }

        private void SetIds(SheetGeneratorEntityType type, ObjectId alignmentId, ObjectId profileViewId, ObjectId relatedEntityId)
        {
            _Type = type;
            _AlignmentId = alignmentId;
            _ProfileViewId = profileViewId;
            _RelatedEntityId = relatedEntityId;
            IsValid = true;
        }


    }
}
