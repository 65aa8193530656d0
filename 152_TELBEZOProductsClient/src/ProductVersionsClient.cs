/*
 * Requests product version data by handing a route constant and an optional parameter dictionary
 * to the inherited generic GetAsync, then returns its typed result unchanged.
 */
using TELBEZO.Products.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.Products.Client {
	public class ProductVersionsClient : ServiceBase, IProductVersionsClient {
		/// <summary>
		/// Both dependencies go straight to the base class along with the fixed "products" value.
		/// </summary>
		public ProductVersionsClient(System.Net.Http.HttpClient httpClient, TELBEZO.Authentication.IAuthenticationTools authenticationTools) : base(httpClient, "products", authenticationTools) {
		}

		public async Task<ProductVersionData> GetLatestAsync(Guid productId) {
			// The Guid is sent in its string form under the PRODUCT_ID key.
			Dictionary<String, String> wireValues = new Dictionary<String, String>() {
				{ ApiParameters.PRODUCT_ID, productId.ToString() }
			};
			ProductVersionData response = await GetAsync<ProductVersionData>(ProductVersionsController.ROUTE, wireValues);
			
			return response;
		}

		public async Task<List<ProductsLatestTELBEZOAccessData>> GetProductsLatestTELBEZOAccessDataAsync() {
			// This route takes no parameters, so null is passed instead of a dictionary.
			List<ProductsLatestTELBEZOAccessData> response = await GetAsync<List<ProductsLatestTELBEZOAccessData>>(ProductVersionsController.ROUTE_GET_PRODUCTS_LATEST_TELBEZO_ACCESS, null);

			return response;
		}
	}
}
