using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{

    /// <summary>
	/// This class represents a base entity for sheet generator site entities.
	/// This class contains entity id and database.
	/// </summary>
	internal class SheetGeneratorSiteBaseEntity:SheetGeneratorDBObject
    {

        /// <summary>
        /// Related entity data.
        /// </summary>
        private readonly SheetGeneratorSiteEntityData _siteEntityData;

        /// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dbInfo">Database info this object is part of</param>
		/// <param name="id">the object id of the db object</param>
		/// <param name="handle">the handle of the db object</param>
		/// <param name="siteEntityData">Related entity data.</param>
		internal SheetGeneratorSiteBaseEntity( DatabaseInfo dbInfo, ObjectId id,string handle, SheetGeneratorSiteEntityData siteEntityData )
			: base( dbInfo, id, handle )
        {
            _siteEntityData = siteEntityData;
        }


        #region Internal Methods

		/// <summary>
		/// Determines whether the SheetGeneratorSiteBaseEntity is visible with the connected entity,
		/// either because ownership is not enforced or because it is linked to that entity.
		/// </summary>
		/// <param name="linkedElementId">Object id of element.</param>
		/// <returns>Return true if visible with the connected entity</returns>
		internal bool IsVisibleInWithConnectedEntity( ObjectId linkedElementId )
        {
            // Returns true when the ownership setting is off, when no entity data is set, or when
            // the data links to the given element, so an item without data is shown with every
            // connected entity.
            return ( IsOwnershipEnforced() || _siteEntityData == null || _siteEntityData.IsLinkedToEntity( linkedElementId ) );
        }

		/// <summary>
		/// Determines whether the SheetGeneratorSiteBaseEntity is visible with related entity.
		/// </summary>
		/// <param name="linkedElementId">Object id of element.</param>
		/// <returns>Return true if visible with related entity</returns>
		internal bool IsVisibleWithRelatedEntity( ObjectId linkedElementId )
        {
            // Stricter than the check above: it ignores the ownership setting and returns false
            // when no entity data is set.
            return _siteEntityData != null && _siteEntityData.IsLinkedToEntity( linkedElementId );
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns true if ownership is not enforced in the user settings or no related entity data is set.
        /// </summary>
        private bool IsOwnershipEnforced()
        {
            // Despite its name, this returns true when ownership is not enforced, which is why the
            // visibility check above treats a true result as visible.
            return !UserSettings.GetUserSettings().EnforceSheetGeneratorObjectsOwnership || _siteEntityData == null;
        }

        #endregion
    }
}
