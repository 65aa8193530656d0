/*
 * Public product flags cast from the shared internal values, leaving out Ribbon, with display text
 * taken from the enum name.
 */
using System;
using TELBEZO.Products.Enumerations;

namespace TELBEZO.Products.Enumerations
{
	[Flags]
	public enum ProductType
	{
		Client = (int)ProductOrToolType.Client,
		Web = (int)ProductOrToolType.Web,
    RevitAddin = (int)ProductOrToolType.RevitAddin,
    CivilAddin = (int)ProductOrToolType.CivilAddin,
		Other = (int)ProductOrToolType.Other
	}

	public static class ProductTypeExtensions
	{
		public static string GetDisplayString(this ProductType productType)
		{
			// A value with no defined bit, such as 16, prints as its number.
			return productType.ToString();
		}
	}
}
