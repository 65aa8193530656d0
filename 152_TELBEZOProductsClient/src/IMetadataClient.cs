namespace TELBEZO.Products.Client
{
	using System;
	using System.Threading.Tasks;
	using TELBEZO.Products.Data;

	/// <summary>
	/// Exposes the minimum access component version that products require, as reported by the
	/// catalogue service.
	/// </summary>
	public interface IMetadataClient
	{
		/// <summary>
		/// Returns the TELBEZO Access Minimum Version Required for a Product to function in the TELBEZO Platform.
		/// </summary>
		Task<TELBEZOAccessVersionRequiredData> GetTELBEZOAccessMinVersionRequirementsAsync();
	}
}
