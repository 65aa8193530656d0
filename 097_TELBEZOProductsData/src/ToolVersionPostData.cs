/*
 * Version post data tied to a tool by ToolId, printed before the inherited version range, publish
 * time, name and change log.
 */
using System;
using System.Text;

namespace TELBEZO.Products.Data
{
	public class ToolVersionPostData : BasicPTVersionPostData
	{
		public Guid ToolId { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();
			result.AppendLine("ToolId: " + ToolId.ToString());
			result.AppendLine(base.ToString());

			return result.ToString();
		}
	}
}
