/*
 * Routes reads and writes of named part rules to pipe- or structure-specific helpers, choosing by
 * the object's runtime type; the caller supplies the open transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Runtime;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.PipePlanner.Enums;
using Entity = Autodesk.Civil.DatabaseServices.Entity;
using TELBEZO.CIM.PipePlanner.Classes;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartRules
    {
        internal string GetRuleValue(string ruleName, Transaction ts, DBObject dbObject)
        {
            // Matches only the exact Pipe type, not subclasses; every other object goes to the
            // structure helper after an as-cast to Structure.
            if (dbObject.GetType() == typeof(Pipe))
            {
                return GetPipeRuleValue(dbObject as Pipe, ts, ruleName);
            }
            return GetStructureRuleValue(dbObject as Structure, ts, ruleName);
        }

        /// <summary>
        /// Returns the helper's success flag, using the same dispatch as GetRuleValue.
        /// </summary>
        internal bool SetRuleValue(string ruleName, Transaction ts, DBObject dbObject, string value)
        {
            if (dbObject.GetType() == typeof(Pipe))
            {
                return SetPipeRuleValue(dbObject as Pipe, ts, ruleName, value);
            }
            return SetStructureRuleValue(dbObject as Structure, ts, ruleName, value);
        }
    }
}
