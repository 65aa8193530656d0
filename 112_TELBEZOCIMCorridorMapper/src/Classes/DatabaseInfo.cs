/*
 * Describes one drawing database to search: the current drawing, or an xref nested inside it with
 * the block id, transform and nesting path that locate it. The short constructor sets top-level
 * defaults, and the long one chains to it before overwriting them. A non-blank nesting path marks
 * an entry as nested, which drives drawing matching and the name prefix.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;

namespace TELBEZO.CIM.CorridorMapper.Classes
{
    public class DatabaseInfo
    {

        internal Database     Database;
        internal ObjectId     XrefBlockId;
        internal Matrix3d     Transform;
        internal string     NestingPath;
        internal string Name;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal DatabaseInfo(Database database, ObjectId xrefBlockId, string name, string nestingPath, Matrix3d transform) : this(database)
        {
            XrefBlockId = xrefBlockId;
            Transform = transform;
            Name = name;
            NestingPath = nestingPath;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal DatabaseInfo(Database database)
        {
            Database           = database;
            XrefBlockId          = ObjectId.Null;
            Transform          = Matrix3d.Identity;
            NestingPath        = string.Empty;
            Name = MapperStatics.CurrentDrawing;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool MatchesDrawing(string d)
        {
            if (d == MapperStatics.AllDrawings)                                      return true;
            // Top-level entries match the current-drawing selector, while nested ones match by
            // their own name, compared case-sensitively.
            if (d == MapperStatics.CurrentDrawing && !IsNested) return true;
            if (IsNested && string.Equals(Name, d)) return true;

            return false;
        }

        internal bool IsNested
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // A whitespace-only path counts as not nested.
                return !string.IsNullOrWhiteSpace(NestingPath);
            }
        }

        internal string NamePrefix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (!IsNested)
                    return string.Empty;

                // A nested entry named A yields A followed by the separator, while top-level
                // entries get an empty prefix.
                return Name + MapperStatics.AutoCADNestingPathSeparator.ToString();
            }
        }
    }
}
