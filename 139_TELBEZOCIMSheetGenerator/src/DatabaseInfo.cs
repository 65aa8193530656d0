/*
 * Bundles a drawing database with an optional UCS: its ObjectId, transform, path and a Guid string
 * whose presence marks the UCS as set. The one-argument constructor gives world defaults, and
 * IsUCSAcceptable and UCSKey both depend on whether Guid is non-blank.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class DatabaseInfo
    {
        internal Database Database;
        internal ObjectId UCS;
        internal Matrix3d Transform;
        internal string Guid;
        internal string AbsolutePath;

        internal DatabaseInfo(Database db, ObjectId ucs, string absolutePath, string guid, Matrix3d tform)
            : this(db)
        {
            this.UCS = ucs;
            this.Transform = tform;
            this.AbsolutePath = absolutePath;
            this.Guid = guid;
        }

        internal DatabaseInfo(Database db)
        {
            this.Database = db;
            this.UCS = ObjectId.Null;
            this.Transform = Matrix3d.Identity;
            this.Guid = string.Empty;
            this.AbsolutePath = "World";
        }

        internal bool IsUCSAcceptable(string target)
        {
            // "UNDEFINED" accepts any database and "World" accepts one without a Guid; otherwise a
            // Guid is required and AbsolutePath must match exactly, case included. Example: a
            // default instance gives true for "World" and false for any other path.
            if (target == "UNDEFINED")
            {
                return true;
            }

            if (target == "World" && !IsGuidValid())
            {
                return true;
            }

            return IsGuidValid() && string.Equals(AbsolutePath, target);
        }

        internal bool IsGuidValid()
        {
            return !string.IsNullOrWhiteSpace(Guid);
        }

        internal string UCSKey
        {
            get
            {
                if (!IsGuidValid()) return string.Empty;
                return AbsolutePath + "    ()";
            }
        }
    }
}
