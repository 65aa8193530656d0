using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Revit.UserControls
{
	/// <summary>
	/// Use this to supply a list of valid date formats to the load and remove shared parameters controls.
	/// This list of known date formats was derived from UnitFormatUtils.FormatValueType
	/// </summary>
	public class DateFormats
	{
        /// <summary>
        /// Returns a new list on each call, so callers may modify it freely; entries are sample
        /// renderings of one date, not pattern strings.
        /// </summary>
        public static List<String> GetValidDateFormats()
		{
			return (new List<String>() { "M6", "D6", "D7", "20071110", "11/10/07", "10/11/07", "07-11-10", "11-Oct-07",
            "11 Oct 07", "20071110-161312", "11/10/07-5:13:12 PM", "10/11/07-5:13:12 PM", "07-11-10-16:13:12",
            "11-Oct-07-5:13:12 PM", "11 Oct 07-5:13:12 PM" });
		}

		public static String GetDefaultDateFormat()
		{
			// This value is one of the entries returned by GetValidDateFormats.
			return "11-Oct-07";
		}
    }
}
