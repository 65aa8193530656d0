/*
 * Tool version post data plus an Id, printed on an Id line ahead of the tool id and version
 * fields.
 */
using System;
using System.Text;

namespace TELBEZO.Products.Data
{
	public class ToolVersionData : ToolVersionPostData, IDataObject
	{
		public Guid Id { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine("Id: " + Id.ToString());
			result.AppendLine(base.ToString());

			return result.ToString();
		}
	}
}
