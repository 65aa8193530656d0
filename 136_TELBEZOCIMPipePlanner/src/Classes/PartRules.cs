/*
 * Routes rule reads and writes to pipe- or structure-specific handlers, chosen by the object's
 * exact runtime type.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	public partial class PartRules
	{

		/// <summary>
		/// Only an object whose type is exactly Pipe takes the pipe path. Any other object goes to
		/// the structure handler, receiving null when `as` fails. A null dBObject throws at
		/// GetType.
		/// </summary>
		public string GetValueOfRuleAttribute(string attributeName, Transaction transaction, DBObject dBObject)
		{
			if (dBObject.GetType() == typeof(Autodesk.Civil.DatabaseServices.Pipe))
				return GetPipeRuleValue(dBObject as Autodesk.Civil.DatabaseServices.Pipe, transaction, attributeName);

			return GetStructureRuleValue(dBObject as Autodesk.Civil.DatabaseServices.Structure, transaction, attributeName);
		}

		/// <summary>
		/// Same dispatch rule as the getter.
		/// </summary>
		public bool SetValueOfRuleAttribute(string attributeName, Transaction transaction, DBObject dBObject, string value)
		{
			if (dBObject.GetType() == typeof(Autodesk.Civil.DatabaseServices.Pipe))
				return SetPipeRuleValue(dBObject as Autodesk.Civil.DatabaseServices.Pipe, transaction, attributeName, value);

			return SetStructureRuleValue(dBObject as Autodesk.Civil.DatabaseServices.Structure, transaction, attributeName, value);
		}
	}
}
