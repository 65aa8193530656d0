/*
 * Identifies one AutoCAD database object by its ObjectId, its Handle and the DatabaseInfo it came
 * from. The constructor copies the handle out of the id so that GetObjectId can find the object
 * again in a given Database by handle, since an ObjectId is only valid in the session that
 * produced it. IsValid leaves the whole check to DatabaseInfo. Equals and GetHashCode both use the
 * ObjectId plus DatabaseInfo's JGDGLHDOLKLFEIIEBBMMGAELGJAMAIJODHPG member, so instances can serve
 * as dictionary or set keys.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.CorridorMapper.Forms;

namespace TELBEZO.CIM.CorridorMapper.Classes 
{
    public class BaseTargetDBObject 
    {
        internal ObjectId ObjectId;
        internal Handle Handle;
        internal DatabaseInfo DatabaseInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal BaseTargetDBObject(DatabaseInfo databaseInfo, ObjectId id) 
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.GMEMMKFCBOBELCJCNGNAJGABGDPIHCFBOFBP();
            DatabaseInfo = databaseInfo;
            ObjectId = id;
            Handle = id.Handle;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal ObjectId GetObjectId(Database database) 
        {
            ObjectId result = ObjectId.Null;
            database.TryGetObjectId(Handle, out result);
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsValid()
        {
            return DatabaseInfo.OOBLBMIIJKOAAMILPNGEFDKBPNIMNDCGIJMF();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj is BaseTargetDBObject other)
            {
                return ObjectId.Equals(other.ObjectId) && DatabaseInfo.JGDGLHDOLKLFEIIEBBMMGAELGJAMAIJODHPG.Equals(other.DatabaseInfo.JGDGLHDOLKLFEIIEBBMMGAELGJAMAIJODHPG);
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // The sum is unchecked by default, so a large total wraps around instead of throwing.
            return ObjectId.GetHashCode() + DatabaseInfo.JGDGLHDOLKLFEIIEBBMMGAELGJAMAIJODHPG.GetHashCode();
        }
    }
}
