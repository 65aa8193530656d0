using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGeneratorCommon;

namespace TELBEZO.CIM.SheetGenerator
{
	/// <summary>
	/// This class encapsulates a site entity (an element read from a sheet generator site overlay file).
	/// </summary>
	internal class SheetGeneratorSiteEntity : SheetGeneratorSiteBaseEntity, ISheetGeneratorSiteEntity
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dbInfo">Database info this object is part of</param>
		/// <param name="id">the object id of the db object</param>
		/// <param name="handle">the handle of the db object</param>
		/// <param name="siteEntityData">Related entity data.</param>
		internal SheetGeneratorSiteEntity( DatabaseInfo dbInfo, ObjectId id, string handle, SheetGeneratorSiteEntityData siteEntityData )
			: base( dbInfo, id, handle, siteEntityData )
		{
			// The cache starts as initialized, so the getters below return the default entity type
			// and a null id until values are set.
			_initCache = true;
			_sheetGeneratorEntityId = ObjectId.Null;
		}

        #region Public Methods - ISheetGeneratorSiteEntity

		/// <summary>
		/// Indicates if this instance has been initialized.
		/// </summary>
		private bool _initCache;

		/// <summary>
		/// Gets a value indicating whether this instance has been initialized.
		/// </summary>
		internal bool IsInitialized()
		{
			return _initCache;
		}

		/// <summary>
		/// Sets a value indicating whether this instance has been initialized.
		/// </summary>
		private void SetIsInitialized( bool value )
		{
			_initCache = value;
		}


		/// <summary>
		/// Sheet generator entity ID.
		/// </summary>
		private ObjectId _sheetGeneratorEntityId;

		/// <summary>
		/// Gets the sheet generator object ID of this site entity.
		/// </summary>
		public ObjectId GetSheetGeneratorEntityId()
		{
			// Only an uninitialized instance throws; since the constructor sets the flag, the
			// throw happens only after the flag is cleared.
			if ( IsInitialized() )
			{
				return _sheetGeneratorEntityId;
			}

			throw new System.InvalidOperationException( StringResources.SheetGeneratorSiteEntityNotInitializedException );
		}

		/// <summary>
		/// Sets the sheet generator object ID of this site entity.
		/// </summary>
		/// <param name="databaseId">The sheet generator AutoCAD database entity ID.</param>
		public void SetSheetGeneratorEntityId( ObjectId databaseId )
		{
			// Changes the id without touching the initialized flag, so the getter returns this
			// value right away.
			_sheetGeneratorEntityId = databaseId;
		}

        /// <summary>
        /// Entity type of this site entity.
        /// </summary>
        private SheetGeneratorEntityType _sheetGeneratorEntityType;


        /// <summary>
        /// Gets the sheet generator entity type of this site entity.
        /// </summary>
        public SheetGeneratorEntityType GetSheetGeneratorEntityType()
        {
            if (IsInitialized() )
            {
                return _sheetGeneratorEntityType;
            }

            throw new System.InvalidOperationException(StringResources.SheetGeneratorSiteEntityNotInitializedException);
        }


        #endregion

        #region Public methods

        /// <summary>
        /// Initializes this site entity.
        /// </summary>
        /// <param name="entityType">Entity type that this data represents.</param>
        /// <param name="databaseId">Database id of the database entity.</param>
        /// <returns>Always true.</returns>
        internal bool Initialize( SheetGeneratorEntityType entityType, ObjectId databaseId)
		{
			// Returns true without storing either argument or calling DoInitialize.
			return true;
		}


		/// <summary>
		/// Stores the entity type and database id and marks this site entity as initialized.
		/// </summary>
		/// <param name="entityType">Entity type that this data represents. </param>
		/// <param name="databaseId">Database id of the database entity that this object was read from.</param>
		private void DoInitialize( SheetGeneratorEntityType entityType, ObjectId databaseId )
		{
            _sheetGeneratorEntityType = entityType;
            _sheetGeneratorEntityId = databaseId;

            // Marks the instance as initialized only after both the type and the id are stored, so
            // the getters never see one without the other.
            SetIsInitialized( true );
        }

        #endregion

    }
}
