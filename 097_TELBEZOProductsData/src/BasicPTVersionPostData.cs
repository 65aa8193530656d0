/*
 * Holds the version fields shared by product and tool versions: the supported version range, the
 * publish time and a change log.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TELBEZO.Products.Data
{
	public abstract class BasicPTVersionPostData : NamedObjectPostData
	{
		public string MinSupportedVersion { get; set; }
		public string MaxSupportedVersion { get; set; }
		public DateTime PublishedUTC { get; set; }
		public IList<ChangeLogEntryData> ChangeLog { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine(ReportString("MinSupportedVersion", MinSupportedVersion));
			result.AppendLine(ReportString("MaxSupportedVersion", MaxSupportedVersion));
			// An unset PublishedUTC prints as DateTime.MinValue, formatted with the current
			// culture.
			result.AppendLine("PublishedUTC: " + PublishedUTC.ToString());
			result.AppendLine(base.ToString());
			result.AppendLine("CHANGE LOG:");
			result.AppendLine();

			// A null change log still gets its heading; each entry is followed by a blank line.
			if (ChangeLog != null)
				foreach (var e in ChangeLog)
				{
					result.AppendLine(e.ToString());
					result.AppendLine();
				}

			return result.ToString();
		}

		private string ReportString(string name, string value)
		{
			return name + ": " + (value ?? "null");
		}
	}
}
