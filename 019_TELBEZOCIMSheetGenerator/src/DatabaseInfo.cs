/*
 * Describes one drawing database that objects are read from. It is either the current drawing,
 * with an identity transform, a null xref id and an empty nesting path, or an xref with its own
 * name, nesting path and transform. IsNested depends only on the nesting path, so a blank path
 * counts as the current drawing.
 */
using System;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.SheetGenerator
{
    class DatabaseInfo
    {

        #region Public Methods
        internal DatabaseInfo(AcDb.Database database, AcDb.ObjectId xrefBlockId, string name, string nestingPath, AcGe.Matrix3d transform)
            :this (database) 
        {
            XRefBlockId = xrefBlockId;
            Transform = transform;
            Name = name;
            NestingPath = nestingPath;
        }
        
        internal DatabaseInfo(AcDb.Database database)
        {
            Database = database;
            XRefBlockId = AcDb.ObjectId.Null;
            Transform = AcGe.Matrix3d.Identity;
            NestingPath = string.Empty;
            Name = "<Current Drawing>";
        }

        /// <summary>
        /// "&lt;All Drawings&gt;" takes every database, and "&lt;Current Drawing&gt;" takes only
        /// non-nested ones. Any other name takes only a nested database whose name equals it
        /// exactly, case-sensitive.
        /// </summary>
        internal bool SourceNameIncludesThisDatabase(string sourceName)
        {
            if (sourceName == "<All Drawings>") { return true; }
            if (sourceName == "<Current Drawing>" && !IsNested) { return true; }
            if (IsNested && string.Equals(Name, sourceName)) { return true; }

            return false;
        }

        internal bool IsNested { get {  return !string.IsNullOrWhiteSpace(NestingPath); } }

        /// <summary>
        /// Prefix for shown object names: a nested "Base" gives "Base|", while the current drawing
        /// gives an empty string.
        /// </summary>
        internal string NameForObjectDisplay { get { return IsNested ? $"{Name}|" : string.Empty;  } }
        #endregion
        
        #region Public Members
        internal AcDb.Database Database;
        internal AcDb.ObjectId XRefBlockId;
        internal AcGe.Matrix3d Transform;
        internal string NestingPath;
        internal string Name;
        #endregion
    }
}
