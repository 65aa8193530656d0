/*
 * Keeps an object's full name together with a stripped Name. Name drives the key, the display text
 * and the xref test.
 */
namespace TELBEZO.CIM.SheetGenerator
{
	using System;
	using System.Linq;
	using Autodesk.Civil.DatabaseServices;
	using Autodesk.AutoCAD.DatabaseServices;

	internal class NamedDBObject : SheetGeneratorBaseDBObject
	{
		protected string Name;
		private readonly string fullName;

		internal NamedDBObject(DatabaseInfo databaseInfo, ObjectId objectId, string fullName) : base(databaseInfo, objectId)
		{
			this.fullName = fullName;
			Name = SheetGenerator.StripXrefPrefix(fullName);
		}
		internal bool IsFromXref()
		{
			// For the "_DFLT_" database, a '|' in the full name marks an xref. Any other database
			// counts as non-xref only when the full name equals its name, a dot and Name, ignoring
			// case.
			if (DbInfo.Name.Equals("_DFLT_"))
			{
				return fullName.Contains('|');
			}
			return !string.Equals(DbInfo.Name + "." + Name,
							  fullName, StringComparison.InvariantCultureIgnoreCase);
		}
		internal string GetKey()
		{
			// The key joins the database id and Name with no separator.
			return DbInfo.Id + Name;
		}
		internal string GetDisplayName()
		{
			return DbInfo.GetDisplayPrefix() + Name;
		}
		public override string ToString()
		{
			return GetDisplayName();
		}
	}
}
