using System;
using System.Net.Http;
using System.Collections.Generic;
using TELBEZO.Forge.Client;
using TELBEZO.Forge.Model.DataManagement;

namespace TELBEZO.Forge.Api.DataManagement
{
    /// <summary>
    /// Folder operations inside a project. SearchFolderContents differs from the rest: even its
    /// blocking form returns the ApiResponse wrapper, and it pages by page number only, with name
    /// and file-type filters. The filter lists on the listing calls all default to null, and
    /// pageNumber and pageLimit are nullable, so a call can omit any of them. Renaming takes only
    /// the project id and a PatchFolder body, so the folder to rename is given by the body, not by
    /// a separate id argument. The blocking PatchFolder returns a Folder, but PatchFolderAsync
    /// returns a list of JsonApiResource, so switching between the blocking and asynchronous forms
    /// changes the result type. PostFolder likewise returns a list of resources, not a single
    /// Folder. Adding a custom relationship returns nothing in its plain forms, and Object in its
    /// wrapped forms. The relationship listing takes a single filterDirection string, unlike the
    /// other filters, which are lists.
    /// </summary>
    public interface IFoldersApi : IApiAccessor
    {
        /// <summary>
        /// Search folder contents 
        /// </summary>
        ApiResponse<List<JsonApiResource>> SearchFolderContents(string projectId, string folderId, int? pageNumber = null, List<string> filterName = null, List<string> filterFileType = null);
        /// <summary>
        /// Get folder attributes 
        /// </summary>
        Folder GetFolder(string projectId, string folderId);

        /// <summary>
        /// Get folder attributes
        /// </summary>
        ApiResponse< Folder > GetFolderWithHttpInfo(string projectId, string folderId);
        /// <summary>
        /// List folder items and subfolders 
        /// </summary>
        List<JsonApiResource> GetFolderContents(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null, int? pageNumber = null, int? pageLimit = null);

        /// <summary>
        /// List folder items and subfolders
        /// </summary>
        ApiResponse<List<JsonApiResource>> GetFolderContentsWithHttpInfo(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null, int? pageNumber = null, int? pageLimit = null);
        /// <summary>
        /// List the parent of the specified folder 
        /// </summary>
        Folder GetFolderParent(string projectId, string folderId);

        /// <summary>
        /// List the parent of the specified folder
        /// </summary>
        ApiResponse< Folder > GetFolderParentWithHttpInfo(string projectId, string folderId);
        /// <summary>
        /// List all references to the specified folder 
        /// </summary>
        List<JsonApiResource> GetFolderRefs(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List all references to the specified folder
        /// </summary>
        ApiResponse<List<JsonApiResource>> GetFolderRefsWithHttpInfo(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null);
        /// <summary>
        /// List all relationships to the specified folder 
        /// </summary>
        List<RelRef> GetFolderRelationshipsRefs(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterRefType = null, string filterDirection = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List all relationships to the specified folder
        /// </summary>
        ApiResponse<List<RelRef>> GetFolderRelationshipsRefsWithHttpInfo(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterRefType = null, string filterDirection = null, List<string> filterExtensionType = null);
        /// <summary>
        /// Rename the specified folder 
        /// </summary>
        Folder PatchFolder(string projectId, PatchFolder body);

        /// <summary>
        /// Rename the specified folder
        /// </summary>
        ApiResponse< Folder > PatchFolderWithHttpInfo(string projectId, PatchFolder body);
        /// <summary>
        /// Create a folder 
        /// </summary>
        List<JsonApiResource> PostFolder(string projectId, CreateFolder body);

        /// <summary>
        /// Create a folder
        /// </summary>
        ApiResponse<List<JsonApiResource>> PostFolderWithHttpInfo(string projectId, CreateFolder body);
        /// <summary>
        /// Add a custom relationship 
        /// </summary>
        void PostFolderRelationshipsRef(string projectId, string folderId, CreateRef body);

        /// <summary>
        /// Add a custom relationship
        /// </summary>
        ApiResponse<Object> PostFolderRelationshipsRefWithHttpInfo(string projectId, string folderId, CreateRef body);

        /// <summary>
        /// Search folder contents 
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;JsonApiResource&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<JsonApiResource>>> SearchFolderContentsAsync(string projectId, string folderId, int? pageNumber = null, List<string> filterName = null, List<string> filterFileType = null);

        /// <summary>
        /// Get folder attributes
        /// </summary>
        /// <returns>Task of Folder</returns>
        System.Threading.Tasks.Task<Folder> GetFolderAsync(string projectId, string folderId);

        /// <summary>
        /// Get folder attributes
        /// </summary>
        /// <returns>Task of ApiResponse (Folder)</returns>
        System.Threading.Tasks.Task<ApiResponse< Folder >> GetFolderAsyncWithHttpInfo(string projectId, string folderId);
        /// <summary>
        /// List folder items and subfolders 
        /// </summary>
        /// <returns>Task of List&lt;JsonApiResource&gt;</returns>
        System.Threading.Tasks.Task<List<JsonApiResource>> GetFolderContentsAsync(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null, int? pageNumber = null, int? pageLimit = null);

        /// <summary>
        /// List folder items and subfolders
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;JsonApiResource&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<JsonApiResource>>> GetFolderContentsAsyncWithHttpInfo(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null, int? pageNumber = null, int? pageLimit = null);
        /// <summary>
        /// List the parent of the specified folder 
        /// </summary>
        /// <returns>Task of Folder</returns>
        System.Threading.Tasks.Task<Folder> GetFolderParentAsync(string projectId, string folderId);

        /// <summary>
        /// List the parent of the specified folder
        /// </summary>
        /// <returns>Task of ApiResponse (Folder)</returns>
        System.Threading.Tasks.Task<ApiResponse< Folder >> GetFolderParentAsyncWithHttpInfo(string projectId, string folderId);
        /// <summary>
        /// List all references to the specified folder 
        /// </summary>
        /// <returns>Task of List&lt;JsonApiResource&gt;</returns>
        System.Threading.Tasks.Task<List<JsonApiResource>> GetFolderRefsAsync(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List all references to the specified folder
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;JsonApiResource&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<JsonApiResource>>> GetFolderRefsAsyncWithHttpInfo(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null);
        /// <summary>
        /// List all relationships to the specified folder 
        /// </summary>
        /// <returns>Task of List&lt;RelRef&gt;</returns>
        System.Threading.Tasks.Task<List<RelRef>> GetFolderRelationshipsRefsAsync(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterRefType = null, string filterDirection = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List all relationships to the specified folder
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;RelRef&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<RelRef>>> GetFolderRelationshipsRefsAsyncWithHttpInfo(string projectId, string folderId, List<string> filterType = null, List<string> filterId = null, List<string> filterRefType = null, string filterDirection = null, List<string> filterExtensionType = null);
        /// <summary>
        /// Rename the specified folder 
        /// </summary>
        /// <returns>Task of List&lt;JsonApiResource&gt;</returns>
        System.Threading.Tasks.Task<List<JsonApiResource>> PatchFolderAsync(string projectId, PatchFolder body);

        /// <summary>
        /// Rename the specified folder
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;JsonApiResource&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<JsonApiResource>>> PatchFolderAsyncWithHttpInfo(string projectId, PatchFolder body);
        /// <summary>
        /// Create a folder 
        /// </summary>
        /// <returns>Task of List&lt;JsonApiResource&gt;</returns>
        System.Threading.Tasks.Task<List<JsonApiResource>> PostFolderAsync(string projectId, CreateFolder body);

        /// <summary>
        /// Create a folder
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;JsonApiResource&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<JsonApiResource>>> PostFolderAsyncWithHttpInfo(string projectId, CreateFolder body);
        /// <summary>
        /// Add a custom relationship 
        /// </summary>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task PostFolderRelationshipsRefAsync(string projectId, string folderId, CreateRef body);

        /// <summary>
        /// Add a custom relationship
        /// </summary>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> PostFolderRelationshipsRefAsyncWithHttpInfo(string projectId, string folderId, CreateRef body);
        }
}
