/*
 * Stored product: product post data plus an Id, the current and latest versions, and a list of
 * named version references.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TELBEZO.Products.Data
{
	public class ProductData : ProductPostData, IDataObject
	{
		public Guid Id { get; set; }
		public ProductVersionData CurrentVersion { get; set; }
		public ProductVersionData LatestVersion { get; set; }
		public IList<NamedDataObject> Versions { get; set; }

		/// <summary>
		/// The headings are always printed; CurrentVersion and LatestVersion add their full text
		/// only when set, and each version reference is followed by a blank line.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine("Id: " + Id.ToString());
			result.AppendLine(base.ToString());
			result.AppendLine("CURRENT VERSION:");

			if (CurrentVersion != null) result.AppendLine(CurrentVersion.ToString());

			result.AppendLine("LATEST VERSION:");

			if (LatestVersion != null) result.AppendLine(LatestVersion.ToString());

			result.AppendLine("VERSIONS:");
			result.AppendLine();

			if (Versions != null)
				foreach (var v in Versions)
				{
					result.AppendLine(v.ToString());
					result.AppendLine();
				}

			return result.ToString();
		}
	}
}
