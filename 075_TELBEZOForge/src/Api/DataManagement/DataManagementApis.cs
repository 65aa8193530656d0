using System.Collections.Generic;
using System.Net.Http;
using TELBEZO.Forge.Client;
using TELBEZO.Forge.Model.DataManagement;

namespace TELBEZO.Forge.Api.DataManagement
{
    /// <summary>
    /// Hubs the signed-in user can reach (the members its callers use).
    /// </summary>
    public class HubsApi : IApiAccessor
    {
        public Configuration Configuration { get; set; } = Configuration.Default;

        public ApiResult<List<Hub>> GetHubs(List<string> filterId = null, List<string> filterExtensionType = null)
        {
            var query = new Dictionary<string, string>
            {
                { "filter[id]", ApiClient.Join(filterId) },
                { "filter[extension.type]", ApiClient.Join(filterExtensionType) }
            };
            return ApiClient.Call<ApiResult<List<Hub>>>(Configuration, HttpMethod.Get, "/project/v1/hubs", query).Data;
        }
    }

    /// <summary>
    /// Projects of a hub and their top folders.
    /// </summary>
    public class ProjectsApi : IApiAccessor
    {
        public Configuration Configuration { get; set; } = Configuration.Default;

        public ApiResult<List<Project>> GetHubProjects(string hubId)
        {
            return ApiClient.Call<ApiResult<List<Project>>>(Configuration, HttpMethod.Get, $"/project/v1/hubs/{hubId}/projects").Data;
        }

        public ApiResult<List<Folder>> GetProjectTopFolders(string hubId, string projectId)
        {
            return ApiClient.Call<ApiResult<List<Folder>>>(Configuration, HttpMethod.Get, $"/project/v1/hubs/{hubId}/projects/{projectId}/topFolders").Data;
        }
    }

    /// <summary>
    /// Folder contents of a project.
    /// </summary>
    public class FoldersApi : IApiAccessor
    {
        public Configuration Configuration { get; set; } = Configuration.Default;

        /// <summary>
        /// The subfolders and items in a folder.
        /// </summary>
        public List<JsonApiResource> GetFolderContents(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null, int? pageNumber = null, int? pageLimit = null)
        {
            var query = new Dictionary<string, string>
            {
                { "filter[type]", ApiClient.Join(filterType) },
                { "filter[id]", ApiClient.Join(filterId) },
                { "filter[extension.type]", ApiClient.Join(filterExtensionType) },
                { "page[number]", pageNumber?.ToString() },
                { "page[limit]", pageLimit?.ToString() }
            };
            return ApiClient.Call<ApiResult<List<JsonApiResource>>>(Configuration, HttpMethod.Get, $"/data/v1/projects/{projectId}/folders/{folderId}/contents", query).Data?.Data;
        }

        /// <summary>
        /// The versions in a folder and its subfolders at every depth whose names and file types match the filters.
        /// </summary>
        public ApiResponse<List<JsonApiResource>> SearchFolderContents(string projectId, string folderId, int? pageNumber = null, List<string> filterName = null, List<string> filterFileType = null)
        {
            var query = new Dictionary<string, string>
            {
                { "page[number]", pageNumber?.ToString() },
                { "filter[name]", ApiClient.Join(filterName) },
                { "filter[fileType]", ApiClient.Join(filterFileType) }
            };
            ApiResponse<ApiResult<List<JsonApiResource>>> response = ApiClient.Call<ApiResult<List<JsonApiResource>>>(
                Configuration, HttpMethod.Get, $"/data/v1/projects/{projectId}/folders/{folderId}/search", query);
            return new ApiResponse<List<JsonApiResource>>(response.StatusCode, response.Headers, response.Data?.Data);
        }
    }
}
