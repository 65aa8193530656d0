/*
 * Adds a name to a database object, keeping the full name and a short name with its folder path
 * removed. The short name gets a database-specific prefix to build display strings, and ToString
 * returns the named form.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.Runtime;

namespace TELBEZO.CIM.DataWizard
{
    class NamedDBObject : DWDBObject
    {
        protected string Name;
        readonly string mFullName;

        internal NamedDBObject(DatabaseInfo databaseInfo, Autodesk.AutoCAD.DatabaseServices.ObjectId id, string name)
            : base (databaseInfo, id)
        {
            mFullName = name;
            Name = DataWizard.RemoveFolderPath(name);
        }

        /// <summary>
        /// For the model database, any '|' in the full name counts; otherwise any full name not
        /// matching "&lt;database name&gt;: &lt;short name&gt;", ignoring case, counts. Example:
        /// database "A", full name "A: L1" gives false.
        /// </summary>
        internal bool TopLayer()
        {
            if (mdi.Name.Equals("Data Wizard: Model"))
            {
                return mFullName.Contains('|');
            }
            return !string.Equals(mdi.Name + ": " + Name, mFullName, StringComparison.InvariantCultureIgnoreCase);
        }

        internal string GetDatabaseModelSpaceName()
        {
            return mdi.Location + Name;
        }

        internal string GetDatabaseNamedName()
        {
            return mdi.CreateDatabaseNamedName() + Name;
        }

        public override string ToString()
        {
            return GetDatabaseNamedName();
        }
    }
}
