/*
 * Site entity that carries a type and a related entity id, guarded by IsValid so that Type and
 * RelatedEntityId throw InvalidOperationException when it is false.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
  internal class SheetGeneratorSiteEntity : 
    SheetGeneratorSiteBaseEntity,
    ISheetGeneratorSiteEntity
  {
    private SheetGeneratorEntityType _Type;
    private ObjectId _RelatedEntityId = ObjectId.Null;

    /// <summary>
    /// Starts as true, so the getters work on a new instance.
    /// </summary>
    internal bool IsValid { get; private set; } = true;

    internal SheetGeneratorSiteEntity(
      DatabaseInfo databaseInfo,
      ObjectId id,
      string layer,
      SheetGeneratorSiteEntityData entityData)
      : base(databaseInfo, id, layer, entityData)
    {
    }

    public ObjectId RelatedEntityId
    {
      get
      {
        if (IsValid)
          return this._RelatedEntityId;
        throw new InvalidOperationException("The entity is not yet validated.");
      }
      // The setter writes without checking IsValid, unlike the getter.
      set => this._RelatedEntityId = value;
    }

    public SheetGeneratorEntityType Type
    {
      get
      {
        if (IsValid)
          return this._Type;
        throw new InvalidOperationException("The entity is not yet validated.");
      }
    }

    internal bool Authorize(SheetGeneratorEntityType type, ObjectId relatedEntityId) => true;

    /// <summary>
    /// Sets type, related id and validity together, so the guarded getters then return these
    /// values.
    /// </summary>
    private void SetIds(SheetGeneratorEntityType type, ObjectId relatedEntityId)
    {
      this._Type = type;
      this._RelatedEntityId = relatedEntityId;
      this.IsValid = true;
    }
  }
}
