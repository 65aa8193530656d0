/*
 * Reads and writes attribute values of pressure network parts through the GetValue and SetValue
 * delegates on each attribute descriptor. GetPressureNetworkPartAttributes supplies the
 * descriptors. GetAttributeValues pairs every part with every descriptor inside one transaction
 * and gets each value through GetAttributeValue. SetAttributeValue writes one value with a
 * transaction that the caller supplies. Failures become empty strings or false rather than
 * exceptions.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Forms.Helper;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public static class PressureNetworkAttributeUtility
    {
        #region Properties
        /// <summary>
        /// Static, so one list is shared by every caller for as long as the type is loaded.
        /// </summary>
        internal static List<AttributeValue> LstDwgAttributeValues = new List<AttributeValue>();
        #endregion

        #region Fields
        internal static DataTable DtExcelImportValues = null;
        #endregion

        #region Internal Methods
        /// <summary>
        /// The descriptors come from GetAttributes on a fresh PressureNetworkPartAttribute and are
        /// copied into a new list.
        /// </summary>
        internal static List<PressureNetworkPartAttribute> GetPressureNetworkPartAttributes()
        {
            List<PressureNetworkPartAttribute> pressureNetworkPartAttributes = new List<PressureNetworkPartAttribute>();
            var pressureNetworkPartAttribute1 = new PressureNetworkPartAttribute();
            pressureNetworkPartAttributes.AddRange(pressureNetworkPartAttribute1.GetAttributes().ToList());

            return pressureNetworkPartAttributes;
        }

        /// <summary>
        /// Results are ordered by part, then by attribute: two parts and three attributes give six
        /// entries, P1A1, P1A2, P1A3, P2A1, P2A2, P2A3.
        /// </summary>
        internal static List<AttributeValue> GetAttributeValues(List<PressureNetworkPart> pressureNetworkParts, IEnumerable<PressureNetworkPartAttribute> pressureNetworkPartAttributes)
        {
            var attributeValues = new List<AttributeValue>();

            using (var ts = Common.CADDoc.Database.TransactionManager.StartTransaction())
            {
                foreach (var pressureNetworkPart in pressureNetworkParts)
                {
                    // An exception stops only the current part's entries. Entries already added
                    // for that part stay, and the loop moves on to the next part.
                    try
                    {
                        foreach (var pressureNetworkPartAttribute in pressureNetworkPartAttributes)
                        {
                            attributeValues.Add(new AttributeValue()
                            {
                                PartId = pressureNetworkPart.NetworkPartId,
                                AttributeId = pressureNetworkPartAttribute.Id,
                                AttributeName = pressureNetworkPartAttribute.DisplayName,
                                Value = GetAttributeValue(pressureNetworkPartAttribute, pressureNetworkPart.DBObject, ts),
                                IsReadOnly = pressureNetworkPartAttribute.IsReadOnly,
                                DataType = pressureNetworkPartAttribute.DataType
                            });
                        }
                    }
                    catch { }
                }
            }
            return attributeValues;
        }

        /// <summary>
        /// Gives an empty string when there is no getter or the getter throws, so a blank value and
        /// a failed read look the same.
        /// </summary>
        private static string GetAttributeValue(PressureNetworkPartAttribute pressureNetworkPartAttribute, DBObject dbObject, Transaction ts)
        {
            try
            {
                if (pressureNetworkPartAttribute.GetValue != null)
                {
                    return pressureNetworkPartAttribute.GetValue(dbObject, ts, pressureNetworkPartAttribute.Name);
                }
            }
            catch (System.Exception) { return string.Empty; }
            return string.Empty;
        }

        /// <summary>
        /// Returns the setter's own result, or false when there is no setter or any exception is
        /// thrown, for example from parsing the value.
        /// </summary>
        internal static bool SetAttributeValue(DBObject dbObject, Transaction transaction, PressureNetworkPartAttribute partAttribute, string value, bool shouldConvert = false)
        {
            try
            {
                if (partAttribute.SetValue != null)
                {
                    // Conversion happens only when the caller asks for it and the unit is Angle.
                    // All other values go to the setter unchanged.
                    if (shouldConvert && partAttribute.UnitType == UnitType.Angle)
                    {
                        // convert the slope from deg to °/°
                        value = (value.ToGetDouble() * PropUnitConverter.ANGLE_UNIT_FACTOR).ToString();
                    }
                    return partAttribute.SetValue(dbObject, transaction, partAttribute.Name, value);
                }
            }
            catch (System.Exception) { }
            return false;
        }
        #endregion
    }
}
