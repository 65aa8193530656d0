/*
 * Keeps a site entity's XData-based data and decides whether it may be tied to a sibling object.
 * Any sibling is allowed when ownership is not enforced in the user settings or there is no data;
 * otherwise only an object that matches the XData is.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
  internal class SheetGeneratorSiteBaseEntity : SheetGeneratorDBObject
  {
    private readonly SheetGeneratorSiteEntityData _EntityData;

    internal SheetGeneratorSiteBaseEntity(
      DatabaseInfo databaseInfo,
      ObjectId id,
      string layer,
      SheetGeneratorSiteEntityData entityData)
      : base(databaseInfo, id, layer)
    {
      this._EntityData = entityData;
    }

    internal bool CanBeAssociatedToSiblingObject(ObjectId relatedObjectId) => this.IsAssociationAllowedToAnyObject || this._EntityData.IsXDataForEntity(relatedObjectId);

    /// <summary>
    /// Unlike the check above, this ignores the user setting and is false without entity data.
    /// </summary>
    internal bool IsAssociatedToSiblingObject(ObjectId relatedObjectId) => this._EntityData != null && this._EntityData.IsXDataForEntity(relatedObjectId);

    private bool IsAssociationAllowedToAnyObject => !UserSettings.GetInstance().EnforceSheetGeneratorObjectsOwnership || this._EntityData == null;
  }
}
