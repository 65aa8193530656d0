/*
 * Reads and writes nominal size and length values for a Civil 3D Structure as part of the partial
 * PartAttribute class. Getters look up the part rule at the given index and return the nominal
 * value as text. Setters convert the incoming string to a double and pass it, with the part size
 * rule, to ElevationCalculation, using different boolean flags.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        #region Method - GetUnit

        private string GetNominalSizeLengthUnit(DBObject dbObject, Transaction ts, string attrName, int index)
        {
            double? value = GetNominalForPart(GetPartRule(dbObject as Structure, false, ts, index));

            // When no nominal value is found, an empty string is returned instead of a number.
            if (value != null)
            {
                return value.Value.ToString();
            }

            return String.Empty;
        }

        private bool GetNominalSizeLength(DBObject dbObject, Transaction ts,
                            CivilDocument civilDocument, Document dwgDocument, string attrName, string value,
                            int index)
        {
            // Differs from GetPartNominalSizeLength only in the last two flags, true/false being
            // swapped. The result is whatever ElevationCalculation reports.
            return ElevationCalculation(value.ToGetDouble(), GetPartSizeRule(dbObject as Structure, false, ts, index), ts, true, false, true);
        }

        private string GetPartNominalSizeLengthUnit(DBObject dbObject, Transaction ts, string attrName, int index)
        {
            double? value = GetNominalLengthForPart(GetPartRule(dbObject as Structure, false, ts, index));

            if (value != null)
            {
                return value.Value.ToString();
            }

            return String.Empty;
        }

        private bool GetPartNominalSizeLength(DBObject dbObject, Transaction ts,
                            CivilDocument civilDocument, Document dwgDocument, string attrName, string value,
                            int index)
        {
            return ElevationCalculation(value.ToGetDouble(), GetPartSizeRule(dbObject as Structure, false, ts, index), ts, true, true, false);
        }


        private string GetCalculateNominalSizeLengthUnit(DBObject dbObject, Transaction ts, string attrName, int index)
        {
            // Unlike the getters above, the result is converted to text without a null check.
            return CalculateNominalForPart(
                GetPartRule(dbObject as Structure, false, ts, index), ts).ToString();
        }

        private string GetCalculateNominalLengthUnit(DBObject dbObject, Transaction ts, string attrName, int index)
        {
            // The Structure itself is passed along with its rule, unlike the other calculations.
            return CalculateNominalForPartHeight(dbObject as Structure,
                GetPartRule(dbObject as Structure, false, ts, index)).ToString();
        }

        #endregion
    }
}
