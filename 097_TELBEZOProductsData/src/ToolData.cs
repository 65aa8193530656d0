/*
 * Stored tool: tool post data plus an Id, full application and command records, and named version
 * references, printed between begin and end markers.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TELBEZO.Products.Data
{
	public class ToolData : ToolPostData, IDataObject
	{
		public Guid Id { get; set; }
		/// <summary>
		/// These hide the base Applications and Commands lists; base.ToString prints the inherited
		/// lists, so both sets of headings appear in the output.
		/// </summary>
		public IList<ApplicationData> Applications { get; set; }
		public IList<CommandData> Commands { get; set; }
		public List<NamedDataObject> Versions { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();
			result.Append("TOOL DATA BEGINS");
			result.AppendLine();
			result.AppendLine("Id: " + Id.ToString());
			result.AppendLine(base.ToString());
			result.AppendLine();
			result.AppendLine("APPLICATIONS:");

			if (Applications != null)
				foreach (var a in Applications)
					result.AppendLine(a.ToString());

			result.AppendLine();
			result.AppendLine("COMMANDS:");

			if (Commands != null)
				foreach (var c in Commands)
					result.AppendLine(c.ToString());

			result.AppendLine();
			result.AppendLine("VERSIONS:");

			if (Versions != null)
				foreach (var v in Versions)
					result.AppendLine(v.ToString());

			result.AppendLine();
			result.Append("TOOL DATA ENDS");
			return result.ToString();
		}
	}
}
