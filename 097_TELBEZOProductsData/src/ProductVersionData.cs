/*
 * Stored product version with an Id and a Tools list of full ToolData records.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TELBEZO.Products.Data
{
	public class ProductVersionData : ProductVersionPostData, IDataObject
	{
		public Guid Id { get; set; }
		/// <summary>
		/// Hides the inherited Tools list of ProductToolPostData; base.ToString prints that
		/// inherited list, and this one follows under a second TOOLS heading.
		/// </summary>
		public IList<ToolData> Tools { get; set; }

		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine("Id: " + Id.ToString());
			result.AppendLine(base.ToString());
			result.AppendLine("TOOLS:");
			result.AppendLine();

			if (Tools != null)
				foreach (var t in Tools)
				{
					result.AppendLine(t.ToString());
					result.AppendLine();
				}

			return result.ToString();
		}
	}
}
