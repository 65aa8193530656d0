using System;
using System.Collections.Generic;

namespace TELBEZO.Licensing.Client
{
	/// <summary>
	/// The cloud licensed products this process holds a licence for, one entry a product.
	/// </summary>
	internal class CloudProductsInUse : List<CloudProductInUse>
	{
		public CloudProductInUse Get(Guid productId)
		{
			return Find(p => p.ProductGuid == productId);
		}
	}
}
