/*
 * Sends each rule attribute read or write to a pipe or a structure handler, chosen by the exact
 * runtime type of the database object.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.PipePlanner.Enums;
using System;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Databsse = Autodesk.AutoCAD.DatabaseServices.Database;
using CivilApplication = Autodesk.Civil.ApplicationServices.CivilApplication;
using Autodesk.Civil.ApplicationServices;
namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartRules
    {
        #region Get and Set Rule Attribute Values

        /// <summary>
        /// Only an object whose type is exactly Pipe takes the pipe branch, and every other type
        /// goes to the structure handler as Structure via as, so non-structures arrive there as
        /// null.
        /// </summary>
        internal string GetValueOfRuleAttribute(string attributeName, Transaction transaction, DBObject dBObject)
        {
            if (dBObject.GetType() == typeof(Pipe))
                return GetPipeRuleAttributeValue(dBObject as Pipe, transaction, attributeName);
            else
                return GetStructureRuleAttributeValue(dBObject as Structure, transaction, attributeName);

        }

        /// <summary>
        /// The same exact-type dispatch as the getter, returning the handler's success flag
        /// unchanged.
        /// </summary>
        internal bool SetValueOfRuleAttribute(string attributeName, Transaction transaction, DBObject dBObject, string value)
        {
            if (dBObject.GetType() == typeof(Pipe))
                return SetPipeRuleAttributeValue(dBObject as Pipe, transaction, attributeName, value);
            else
                return SetStructureRuleAttributeValue(dBObject as Structure, transaction, attributeName, value);
        }

        #endregion
    }
}
