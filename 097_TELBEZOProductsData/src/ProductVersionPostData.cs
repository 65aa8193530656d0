/*
 * Full version post data: the owning product id, the licensing id and types, the MSRP and a list
 * of ProductToolPostData links.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TELBEZO.Products.Enumerations;

namespace TELBEZO.Products.Data
{
	public class ProductVersionPostData : ProductVersionDuplicationData
	{
		public Guid ProductId { get; set; }
		public int LicensingId { get; set; }
		public LicensingType SupportedLicensingTypes { get; set; }
		public double MSRP { get; set; }
		public IList<ProductToolPostData> Tools { get; set; }

		/// <summary>
		/// Prints these four lines, then Hidden, the version range, publish time, name and change
		/// log from the base classes, and the tools last; MSRP is formatted with the current
		/// culture.
		/// </summary>
		public override string ToString()
		{
			var result = new StringBuilder();

			result.AppendLine("ProductId: " + ProductId.ToString());
			result.AppendLine("LicensingId: " + LicensingId.ToString());
			result.AppendLine("SupportedLicensingTypes: " + SupportedLicensingTypes.ToString());
			result.AppendLine("MSRP: " + MSRP.ToString());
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
