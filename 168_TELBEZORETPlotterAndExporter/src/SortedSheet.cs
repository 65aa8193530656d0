using System.Text.RegularExpressions;

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Splits a sheet number into prefix, decimal and suffix so sheets can be sorted numerically
    /// instead of as plain text.
    /// </summary>
    internal partial class SortedSheet
    {
        private TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow pSheetRow;
        private string pSheetNumber;
        private string pSubNum;
        private decimal? pDec;
        private string pAlpha;


        /// <summary>
        /// The sheet row this sorted entry belongs to.
        /// </summary>
        public TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow SheetRow
        {
            get { return pSheetRow; }
            set { pSheetRow = value; }
        }

        public string SheetNumber
        {
            get { return pSheetNumber; }
            set { pSheetNumber = value; }
        }

        /// <summary>
        /// Prefix subnumber, the part of the sheet number before the decimal match.
        /// </summary>
        public string SubNum
        {
            get { return pSubNum; }
            set { pSubNum = value; }
        }

        /// <summary>
        /// Decimal subnumber, the first decimal match in the sheet number.
        /// </summary>
        public decimal? Dec
        {
            get { return pDec; }
            set { pDec = value; }
        }

        /// <summary>
        /// Postfix subnumber, the part of the sheet number after the decimal match.
        /// </summary>
        public string Alpha
        {
            get { return pAlpha; }
            set { pAlpha = value; }
        }

        public SortedSheet(string sheetNumber, TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow o)
        {
            SheetNumber = sheetNumber;
            this.SheetRow = o;

            // Until a decimal is found, the whole number counts as the prefix and the decimal and
            // suffix stay null.
            SubNum = sheetNumber;
            Dec = null;
            Alpha = null;

            // Regex to detect a decimal number...
            if (!string.IsNullOrWhiteSpace(sheetNumber))
            {
                MatchCollection matchList = Regex.Matches(sheetNumber, "PCFKNCPMGBFFJIKAOHGAFBHFLKPJOMHBCLJAPGDMJJCPMFGJLPMCGMNAJLOMDDGBCPIEMLANBHOIMANHIBHGLOOLJPGPKGHKMKDEIFGBBJIMJBNDNOONJFAIIFNBFDAJDEGFKEOAJOLLGFAEHAJNDODOOFGBDNGKDOFGMPFKLCFOGG");

                if (matchList.Count > 0)
                {
                    try
                    {
                        string decimalString = matchList[0].Value; // first decimal match in the number
                        // IndexOf finds the first occurrence of the matched text, which can come
                        // before the match's own position; the match Index holds that position.
                        int decIndx = sheetNumber.IndexOf(decimalString);
                        SubNum = sheetNumber.Substring(0, decIndx);
                        // decimal.Parse uses the current culture. On failure the catch leaves any
                        // fields already assigned, so the prefix may be cut while the decimal
                        // stays null.
                        Dec = decimal.Parse(decimalString);

                        Alpha = sheetNumber.Substring(decIndx + decimalString.Length); // substring that follows the decimal match
                    }
                    catch { }
                }
            }
        }
    }
}
