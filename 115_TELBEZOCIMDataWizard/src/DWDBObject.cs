/*
 * Wraps an AutoCAD database object with the database info it came from, storing both its ObjectId
 * and handle. Equality and hashing pair the ObjectId with the owning database's full path.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
    public class DWDBObject
    {
        internal DatabaseInfo mdi;

        internal ObjectId mId;
        internal Handle mHandle;

        internal DWDBObject(DatabaseInfo databaseInfo, ObjectId id)
        {
            mdi = databaseInfo;
            mId = id;
            mHandle = id.Handle;
        }

        /// <summary>
        /// Looks the stored handle up in the given database; the bool result is ignored, so a
        /// missing handle still returns the out value unchecked.
        /// </summary>
        internal ObjectId GetId(Database database)
        {
            database.TryGetObjectId(mHandle, out ObjectId id);
            return id;
        }

        internal bool IsActive
        {
            get { return mdi.IsActive; }
        }

        public override bool Equals(object obj)
        {
            return obj is DWDBObject val && mId.Equals(val.mId) &&
                   mdi.mDatabaseFullPath.Equals(val.mdi.mDatabaseFullPath);
        }

        public override int GetHashCode()
        {
            return mId.GetHashCode() + mdi.mDatabaseFullPath.GetHashCode();
        }
    }
}
