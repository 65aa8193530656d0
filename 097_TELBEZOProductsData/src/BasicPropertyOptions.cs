/*
 * Holds a list of product strings, which Newtonsoft.Json fills through the constructor.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELBEZO.Products.Data
{
	public class BasicPropertyOptions
	{
		[JsonConstructor]
		public BasicPropertyOptions(List<string> products)
		{
			// Replaces the initializer's list, so a null argument leaves Products null.
			Products = products;
		}

		public List<string> Products { get; } = new List<string>();
	}
}
