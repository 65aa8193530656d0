/*
 * Base for wrapped database objects. It keeps the ObjectId, its Handle and the DatabaseInfo of the
 * database the object came from. Equality and hashing pair the ObjectId with the xref block id, so
 * one object reached through two xrefs counts as two objects.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    // This class differs from DBObject in that handle and id are closely tied opposed to usually handle being transient
    internal class SheetGeneratorBaseDBObject
    {
        internal ObjectId Id;
        internal Handle Handle;
        internal DatabaseInfo DatabaseInfo;

        internal SheetGeneratorBaseDBObject(DatabaseInfo databaseInfo, ObjectId id)
        {
            DatabaseInfo = databaseInfo;
            Id = id;
            Handle = id.Handle;
        }

        /// <summary>
        /// Looks up the stored handle in the given database to get an ObjectId that is valid there.
        /// </summary>
        internal ObjectId GetCurrentId(Database ownerDatabase)
        {
            ObjectId id = ObjectId.Null;
            ownerDatabase.TryGetObjectId(Handle, out id);
            return id;
        }

        internal bool IsNested { get { return DatabaseInfo.IsNested; } }

        public override bool Equals(object obj)
        {
            if (obj is SheetGeneratorBaseDBObject)
            {
                SheetGeneratorBaseDBObject o = (SheetGeneratorBaseDBObject)obj;
                return Id.Equals(o.Id) && DatabaseInfo.XRefBlockId.Equals(o.DatabaseInfo.XRefBlockId);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode() + DatabaseInfo.XRefBlockId.GetHashCode();
        }
    }
}
