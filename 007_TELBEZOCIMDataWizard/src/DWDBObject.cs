using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Provides a simple wrapper around a database Id that we can use to identify uniquely an object whether or not it's been opened for modification
    /// </summary>
    public class DWDBObject
    {
        internal DatabaseInfo DatabaseInfo;

        internal ObjectId Id;
        
        internal Handle Handle;

        internal DWDBObject(DatabaseInfo databaseInfo, ObjectId id)
        {
            DatabaseInfo = databaseInfo;
            Id = id;
            Handle = id.Handle;
        }

        /// <summary>
        /// TryGetObjectId result is ignored; if the handle is not found the returned id is the
        /// default ObjectId.
        /// </summary>
        internal ObjectId GetCurrentId(Database ownerDatabase)
        {
            ObjectId currentId;
            ownerDatabase.TryGetObjectId(Handle, out currentId);
            return currentId;
        }

        internal bool IsNested { get { return DatabaseInfo.IsNested; } }

        public override bool Equals(object obj)
        {
            var e = obj as DWDBObject;
            if (e == null)
                return false;

            // Identity is the id plus the reference block, so the same id reached through
            // different references stays distinct.
            return Id.Equals(e.Id) && DatabaseInfo.XRefBlockId.Equals(e.DatabaseInfo.XRefBlockId);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals, since both combine the same two fields.
            return Id.GetHashCode() + DatabaseInfo.XRefBlockId.GetHashCode();
        }

    }
}
