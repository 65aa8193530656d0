/*
 * Bundles a drawing database with the details needed when it is attached as an external reference:
 * the xref block id, its transform, its path and its name. The host drawing uses the
 * single-argument constructor, which sets a null block id, the identity transform, an empty path
 * and the name "Drawing". IsMatch and FileName both depend on whether a path is present.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
  internal class DatabaseInfo
  {
    internal Database Database;
    internal ObjectId XrefBlockId;
    internal Matrix3d XrefTransform;
    internal string XrefPath;
    internal string Name;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal DatabaseInfo(Database database, ObjectId xrefBlockId, string name, string xrefPath, Matrix3d xrefTransform) : this(database)
    {
      XrefBlockId = xrefBlockId;
      XrefTransform = xrefTransform;
      Name = name;
      XrefPath = xrefPath;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal DatabaseInfo(Database database)
    {
      Database = database;
      XrefBlockId = ObjectId.Null;
      XrefTransform = Matrix3d.Identity;
      XrefPath = string.Empty;
      Name = "Drawing";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool IsMatch(string name)
    {
      // "Plan" matches every database, "Drawing" matches only the host, and any other name matches
      // only an xref whose Name is exactly equal to it.
      if (name == "Plan" || (name == "Drawing" && !IsXref))
        return true;
      else if (IsXref && string.Equals(Name, name))
        return true;
      else return false;
    }

    internal bool IsXref
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => !string.IsNullOrWhiteSpace(XrefPath);
    }

    internal string FileName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The host has no file name. An xref named "Base" gives "Base.dwg".
        if (!IsXref) return string.Empty;
        else return Name + ".dwg";
      }
    }
  }
}
