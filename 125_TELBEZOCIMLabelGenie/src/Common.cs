namespace TELBEZO.CIM.LabelGenie
{
	internal static class Common
	{
		// The name kept in the ProductsAssigned property in the AutoCAD data file - must be set exactly as defined in TELBEZO Products.
		internal static string GetProductsAssignedName()
		{
			return "TELBEZO Label Genie for Civil 3D 2025";
		}

		// The name used for Authentication - must be set exactly as defined in TELBEZOAccounts.Products.
		internal static string GetAuthenticationProductName()
		{
			return "CIM Label Genie 2025";
		}

		// The name used for Licensing - which names the product as defined in the TELBEZO License Server.
		internal static string GetLicensingProductName()
		{
			return "Civil 3D CIM Label Genie";
		}
	}
}
