/*
 * Describes one command: an availability class, small and large icons, a tooltip, a short name and
 * a CommandType, on top of the assembly, class and name fields.
 */
using System;
using System.Text;
using TELBEZO.Products.Enumerations;

namespace TELBEZO.Products.Data
{
	public class CommandPostData : ToolItemPostData
	{
		public string AvailabilityClassName { get; set; }
		public string SmallIconFileName { get; set; }
		public string LargeIconFileName { get; set; }
		public string ToolTipText { get; set; }
		public string ShortName { get; set; }
		public CommandType Type { get; set; }

		/// <summary>
		/// Output runs from this class down to the root: these six lines, then AssemblyName and
		/// ClassName, then Name.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine(ReportString("AvailabilityClassName", AvailabilityClassName));
			result.AppendLine(ReportString("SmallIconFileName", SmallIconFileName));
			result.AppendLine(ReportString("LargeIconFileName", LargeIconFileName));
			result.AppendLine(ReportString("ToolTipText", ToolTipText));
			result.AppendLine(ReportString("ShortName", ShortName));
			result.AppendLine("Type: " + Type.ToString());
			result.AppendLine(base.ToString());

			return result.ToString();
		}

		private string ReportString(string name, string value)
		{
			return name + ": " + (value ?? "null");
		}
	}
}
