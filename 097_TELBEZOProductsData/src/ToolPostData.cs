/*
 * Tool post fields: a UsageType, a ToolType, and lists of application and command post data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TELBEZO.Products.Enumerations;

namespace TELBEZO.Products.Data
{
	public class ToolPostData : BasicPTPostData
	{
		public UsageType UsageType { get; set; }
		public ToolType Type { get; set; }
		public IList<ApplicationPostData> Applications { get; set; }
		public IList<CommandPostData> Commands { get; set; }

		/// <summary>
		/// After the type lines and the inherited description, help, icon and name lines come the
		/// application and command blocks; a null list keeps its heading, and every entry is
		/// followed by a blank line.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine("UsageType: " + UsageType.ToString());
			result.AppendLine("Type: " + Type.ToString());
			result.AppendLine(base.ToString());
			result.AppendLine("APPLICATIONS");
			result.AppendLine();

			if (Applications != null)
				foreach (var a in Applications)
				{
					result.AppendLine(a.ToString());
					result.AppendLine();
				}

			result.AppendLine("COMMANDS:");
			result.AppendLine();

			if (Commands != null)
				foreach (var c in Commands)
				{
					result.AppendLine(c.ToString());
					result.AppendLine();
				}

			return result.ToString();
		}
	}
}
