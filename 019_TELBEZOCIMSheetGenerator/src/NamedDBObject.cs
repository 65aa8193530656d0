/*
 * Adds a name to a wrapped database object. It keeps the name as given plus a local form from
 * SheetGenerator.GetLocalName. FullName and DisplayName prefix the local name with the database's
 * nesting path or display prefix.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class NamedDBObject : SheetGeneratorBaseDBObject
    {
        private readonly string _OriginalName;protected string _LocalName;
        internal NamedDBObject(DatabaseInfo database, ObjectId id, string name)
            : base(database, id)
        { _OriginalName = name;_LocalName = SheetGenerator.GetLocalName(name); }

        /// <summary>
        /// In the current drawing, any '|' in the name marks the object as dependent. In other
        /// databases it is dependent unless its name is exactly the database name, '|', and the
        /// local name, ignoring case.
        /// </summary>
        internal bool IsDependent
        {
            get
            {
                if (DatabaseInfo.Name.Equals("<Current Drawing>"))
                {
                    return _OriginalName.Contains('|');
                }
                else
                {
                    return !string.Equals(DatabaseInfo.Name + "|" + _LocalName, _OriginalName, StringComparison.InvariantCultureIgnoreCase);
                }
            }
        }

        internal string FullName { get { return DatabaseInfo.NestingPath + _LocalName; } }
        internal string DisplayName { get { return DatabaseInfo.NameForObjectDisplay + _LocalName; } }
        public override string ToString() { return DisplayName; }
    }
}
