/*
 * Captures one station along an alignment, with its offset and formatted text, which ToString
 * returns.
 */
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class AlignmentStation
    {
        internal string FormattedText = null;
        internal double RawNumeric = 0;
        internal double RawAlignmentOffset = 0;

        public override string ToString()
        {
            return FormattedText;
        }

        internal AlignmentStation(Civil3DAlignment civil3Dwarp, Alignment a, double rawStation)
        {
            // Both bounds are strict, so double.MinValue, double.MaxValue, infinities and NaN
            // (every NaN comparison is false) take the else branch, leaving RawNumeric and
            // RawAlignmentOffset at 0 and the text empty.
            if ((rawStation > double.MinValue) && (rawStation < double.MaxValue))
            {
                RawNumeric = rawStation;
                RawAlignmentOffset = civil3Dwarp.CalculateOffsetFromAlignment(rawStation);
                FormattedText = civil3Dwarp.FormatStationBasedOnCIM(rawStation, true, null);
            }
            else
            {
                FormattedText = string.Empty;
            }
        }
    }
}
