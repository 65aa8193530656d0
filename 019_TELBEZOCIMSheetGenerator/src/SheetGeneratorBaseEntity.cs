/*
 * Decides whether a sheet generator entity may be linked, or already is linked, to an alignment, a
 * profile view or a sibling object. It does this by combining the user ownership setting with the
 * entity's stored data. The CanBe checks pass for any object when ownership is not enforced or the
 * entity has no data, and otherwise defer to that data. The IsAssociated checks ignore the setting
 * and return false when there is no data.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class SheetGeneratorBaseEntity : SheetGeneratorDBObject
    {
        /// <summary>
        /// May be null; the short-circuit in each CanBe method means it is only dereferenced there
        /// when IsAssociationAllowedToAnyObject is false, which requires it to be non-null.
        /// </summary>
        private readonly SheetGeneratorEntityData _EntityData;

        internal SheetGeneratorBaseEntity(DatabaseInfo databaseInfo, ObjectId id, string layer, SheetGeneratorEntityData entityData)
            : base(databaseInfo, id, layer)
        {
            _EntityData = entityData;
        }

        internal bool CanBeDirectlyAssociatedToAlignment(ObjectId alignmentId)
        {
            return IsAssociationAllowedToAnyObject || _EntityData.IsXDataForAlignmentWithoutProfileView(alignmentId);
        }

        internal bool CanBeAssociatedToAlignment(ObjectId alignmentId)
        {
            return IsAssociationAllowedToAnyObject || _EntityData.IsXDataForAlignment(alignmentId);
        }

        internal bool CanBeAssociatedToProfileView(ObjectId profileViewId)
        {
            return IsAssociationAllowedToAnyObject || _EntityData.IsXDataForProfileView(profileViewId);
        }

        internal bool CanBeAssociatedToSiblingObject(ObjectId relatedObjectId)
        {
            return IsAssociationAllowedToAnyObject || _EntityData.IsXDataForEntity(relatedObjectId);
        }

        internal bool IsAssociatedToAlignment(ObjectId alignmentId)
        {
            return _EntityData != null && _EntityData.IsXDataForAlignment(alignmentId);
        }

        internal bool IsAssociatedToSiblingObject(ObjectId relatedObjectId)
        {
            return _EntityData != null && _EntityData.IsXDataForEntity(relatedObjectId);
        }

        private bool IsAssociationAllowedToAnyObject
        {
            get
            {
                return !UserSettings.GetInstance().EnforceSheetGeneratorObjectsOwnership || _EntityData == null;
            }
        }
    }
}
