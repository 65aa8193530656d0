/*
 * One change-log entry: a description and a LogType, printed as two lines, with a null description
 * shown as null.
 */
using System.Text;
using TELBEZO.Products.Enumerations;

namespace TELBEZO.Products.Data
{
	public class ChangeLogEntryData
	{
		public string Description { get; set; }
		public LogType Type { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine(ReportString("Description", Description));
			result.AppendLine("Type: " + Type.ToString());

			return result.ToString();
		}

		private string ReportString(string name, string value)
		{
			return name + ": " + (value ?? "null");
		}
	}
}
