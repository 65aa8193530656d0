/*
 * Links a tool by ToolId with a DisplayOrder; ToString writes both fields onto a single line.
 */
using System;
using System.Text;

namespace TELBEZO.Products.Data
{
	public class ProductToolPostData
	{
		public Guid ToolId { get; set; }
		public int DisplayOrder { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();
			result.Append("ToolId: " + ToolId.ToString());
			result.Append("DisplayOrder: " + DisplayOrder.ToString());
			return result.ToString();
		}
	}
}
