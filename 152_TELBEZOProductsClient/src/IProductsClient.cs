namespace TELBEZO.Products.Client
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using TELBEZO.Products.Data;

	/// <summary>
	/// Queries product versions by product ID or across all products.
	/// </summary>
	public interface IProductVersionsClient
	{
		/// <summary>
		/// Returns the latest ProductVersion for a given Product ID.
		/// </summary>
		/// <param name="productId">The UUID of the requested product.</param>
		Task<ProductVersionData> GetLatestAsync(Guid productId);

		/// <summary>
		/// Returns back a list of (current) ProductVersions that match the TELBEZO Access Version Requirements.
		/// </summary>
		Task<List<ProductsLatestTELBEZOAccessData>> GetProductsLatestTELBEZOAccessDataAsync();
	}

	/// <summary>
	/// Groups the catalogue sub-clients so callers reach version queries through one entry point.
	/// </summary>
	public interface IProductsClient
	{
		IProductVersionsClient ProductVersions { get; }
	}
}
