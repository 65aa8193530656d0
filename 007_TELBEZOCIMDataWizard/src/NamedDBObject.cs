using Autodesk.AutoCAD.DatabaseServices;
namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Adds the ability to have a name, and the functionality to determine whether the named Object is a dependent with its own database
    /// </summary>
    internal class NamedDBObject : DWDBObject
    {
        protected string Name;
        private readonly string _OriginalName;

        internal NamedDBObject(DatabaseInfo database, ObjectId id, string name)
            :base (database, id)
        {
            _OriginalName = name;
            // The local name is kept for display while the original, possibly prefixed name
            // decides dependency.
            Name = DataWizard.GetLocalName(name);
        }

        /// <summary>
        /// Determines whether the current object was not a dependent of a layout, but was really a first-level item of a database
        /// </summary>
        internal bool IsDependent
        {
            get
            {
                // In the host drawing a "|" in the name marks an object coming from a reference
                // drawing.
                if (DatabaseInfo.Name.Equals("<Current Drawing>"))
                    return _OriginalName.Contains('|');
                // Elsewhere the object counts as first-level only when the original name is
                // exactly the database name, a "|", then the local name, ignoring case.
                return string.Compare(DatabaseInfo.Name + "|" + Name, _OriginalName, System.StringComparison.InvariantCultureIgnoreCase) != 0;
            }
        }

        /// <summary>
        /// Returns the fully qualified name of the object, using multiple ! for everyone level in a NESTED DATABASE (not in a layout)
        /// </summary>
        internal string FullName
        {
            // The nesting path prefix lets objects with equal local names from different nested
            // databases stay apart.
            get { return DatabaseInfo.NestingPath + Name; }
        }

        internal string DisplayName
        {
            get
            {
                return DatabaseInfo.NameForObjectDisplay + Name;
            }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
