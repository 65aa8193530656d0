using System.Net.Http;
using System.Collections.Generic;
using TELBEZO.Forge.Client;
using TELBEZO.Forge.Model.DataManagement;

namespace TELBEZO.Forge.Api.DataManagement
{
    /// <summary>
    /// Hub access. The results come in an ApiResult envelope, for both a single hub and a list of
    /// hubs, so callers unwrap it before reaching the Hub models. Both filters default to null,
    /// which allows an unfiltered listing. The wrapped forms nest the envelope inside ApiResponse.
    /// </summary>
    public interface IHubsApi : IApiAccessor
    {
        /// <summary>
        /// Get hub 
        /// </summary>
        ApiResult<Hub> GetHub (string hubId);

        /// <summary>
        /// Get hub
        /// </summary>
        ApiResponse<ApiResult<Hub>> GetHubWithHttpInfo(string hubId);

        /// <summary>
        /// List hubs 
        /// </summary>
        ApiResult<List<Hub>> GetHubs(List<string> filterId = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List hubs
        /// </summary>
        ApiResponse<ApiResult<List<Hub>>> GetHubsWithHttpInfo(List<string> filterId = null, List<string> filterExtensionType = null);


        /// <summary>
        /// Get hub 
        /// </summary>
        /// <returns>Task of ApiResult (Hub)</returns>
        System.Threading.Tasks.Task<ApiResult<Hub>> GetHubAsync(string hubId);

        /// <summary>
        /// Get hub 
        /// </summary>
        /// <exception cref="TELBEZO.Forge.Client.ApiException">Thrown when fails to make API call</exception>
        System.Threading.Tasks.Task<ApiResponse<ApiResult<Hub>>> GetHubAsyncWithHttpInfo(string hubId);

        /// <summary>
        /// List hubs 
        /// </summary>
        /// <returns>Task of ApiResult (List&lt;Hub&gt;)</returns>
        System.Threading.Tasks.Task<ApiResult<List<Hub>>> GetHubsAsync(List<string> filterId = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List hubs
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;Hub&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<ApiResult<List<Hub>>>> GetHubsAsyncWithHttpInfo(List<string> filterId = null, List<string> filterExtensionType = null);
        
    }
}
