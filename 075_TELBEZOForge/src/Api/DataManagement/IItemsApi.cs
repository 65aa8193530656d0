using System;
using System.Net.Http;
using System.Collections.Generic;
using TELBEZO.Forge.Client;
using TELBEZO.Forge.Model.DataManagement;
using Version = TELBEZO.Forge.Model.DataManagement.Version;

namespace TELBEZO.Forge.Api.DataManagement
{
    /// <summary>
    /// Item operations inside a project. GetItem returns an ApiResultIncluded envelope, but
    /// GetItemAsync returns a bare Item and its wrapped form an ApiResponse of Item, so the
    /// blocking and asynchronous forms give differently shaped results. Version here is the
    /// data-management model, taken from the using alias, not System.Version. GetItemTip returns
    /// one Version, while GetItemVersions returns a list that can be filtered by version numbers
    /// given as nullable ints and paged by pageNumber and pageLimit. Publishing has only blocking
    /// forms, and it returns ItemPublished. Creating an item returns ItemCreated rather than an
    /// Item. The custom-relationship calls follow the same pattern as the folder ones, returning
    /// void or Object. All filters and paging values default to null.
    /// </summary>
    public interface IItemsApi : IApiAccessor
    {
        /// <summary>
        /// Get item 
        /// </summary>
        ApiResultIncluded <Item> GetItem (string projectId, string itemId);

        /// <summary>
        /// Get item
        /// </summary>
        ApiResponse<ApiResultIncluded<Item>> GetItemWithHttpInfo(string projectId, string itemId);

        /// <summary>
        /// Get folder attributes 
        /// </summary>
        Folder GetItemParentFolder(string projectId, string itemId);

        /// <summary>
        /// Get folder attributes
        /// </summary>
        ApiResponse<Folder> GetItemParentFolderWithHttpInfo(string projectId, string itemId);

        /// <summary>
        /// List all references to the specified item 
        /// </summary>
        List<JsonApiResource> GetItemRefs(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List all references to the specified item
        /// </summary>
        ApiResponse<List<JsonApiResource>> GetItemRefsWithHttpInfo(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List all relationships to the specified item 
        /// </summary>
        List<RelRef> GetItemRelationshipsRefs(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterRefType = null, string filterDirection = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List all relationships to the specified item
        /// </summary>
        ApiResponse<List<RelRef>> GetItemRelationshipsRefsWithHttpInfo(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterRefType = null, string filterDirection = null, List<string> filterExtensionType = null);

        /// <summary>
        /// Lists the content of the specified item 
        /// </summary>
        Version GetItemTip(string projectId, string itemId);

        /// <summary>
        /// Lists the content of the specified item
        /// </summary>
        ApiResponse<Version> GetItemTipWithHttpInfo(string projectId, string itemId);

        /// <summary>
        /// List all versions of the specified item 
        /// </summary>
        List<Version> GetItemVersions(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null, List<int?> filterVersionNumber = null, int? pageNumber = null, int? pageLimit = null);

        /// <summary>
        /// List all versions of the specified item
        /// </summary>
        ApiResponse<List<Version>> GetItemVersionsWithHttpInfo(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null, List<int?> filterVersionNumber = null, int? pageNumber = null, int? pageLimit = null);


        /// <summary>
        /// Get item 
        /// </summary>
        /// <returns>Task of Item</returns>
        System.Threading.Tasks.Task<Item> GetItemAsync(string projectId, string itemId);

        /// <summary>
        /// Get item 
        /// </summary>
        /// <exception cref="TELBEZO.Forge.Client.ApiException">Thrown when fails to make API call</exception>
        System.Threading.Tasks.Task<ApiResponse<Item>> GetItemAsyncWithHttpInfo(string projectId, string itemId);

        /// <summary>
        /// Get folder attributes 
        /// </summary>
        /// <returns>Task of Folder</returns>
        System.Threading.Tasks.Task<Folder> GetItemParentFolderAsync(string projectId, string itemId);

        /// <summary>
        /// Get folder attributes
        /// </summary>
        /// <returns>Task of ApiResponse (Folder)</returns>
        System.Threading.Tasks.Task<ApiResponse<Folder>> GetItemParentFolderAsyncWithHttpInfo(string projectId, string itemId);
        /// <summary>
        /// List all references to the specified item 
        /// </summary>
        /// <returns>Task of List&lt;JsonApiResource&gt;</returns>
        System.Threading.Tasks.Task<List<JsonApiResource>> GetItemRefsAsync(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List all references to the specified item
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;JsonApiResource&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<JsonApiResource>>> GetItemRefsAsyncWithHttpInfo(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null);
        /// <summary>
        /// List all relationships to the specified item 
        /// </summary>
        /// <returns>Task of List&lt;RelRef&gt;</returns>
        System.Threading.Tasks.Task<List<RelRef>> GetItemRelationshipsRefsAsync(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterRefType = null, string filterDirection = null, List<string> filterExtensionType = null);

        /// <summary>
        /// List all relationships to the specified item
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;RelRef&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<RelRef>>> GetItemRelationshipsRefsAsyncWithHttpInfo(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterRefType = null, string filterDirection = null, List<string> filterExtensionType = null);
        /// <summary>
        /// Lists the content of the specified item 
        /// </summary>
        /// <returns>Task of Version</returns>
        System.Threading.Tasks.Task<Version> GetItemTipAsync(string projectId, string itemId);

        /// <summary>
        /// Lists the content of the specified item
        /// </summary>
        /// <returns>Task of ApiResponse (Version)</returns>
        System.Threading.Tasks.Task<ApiResponse<Version>> GetItemTipAsyncWithHttpInfo(string projectId, string itemId);
        /// <summary>
        /// List all versions of the specified item 
        /// </summary>
        /// <returns>Task of List&lt;Version&gt;</returns>
        System.Threading.Tasks.Task<List<Version>> GetItemVersionsAsync(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null, List<int?> filterVersionNumber = null, int? pageNumber = null, int? pageLimit = null);

        /// <summary>
        /// List all versions of the specified item
        /// </summary>
        /// <returns>Task of ApiResponse (List&lt;Version&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<Version>>> GetItemVersionsAsyncWithHttpInfo(string projectId, string itemId, List<string> filterType = null, List<string> filterId = null, List<string> filterExtensionType = null, List<int?> filterVersionNumber = null, int? pageNumber = null, int? pageLimit = null);

        /// <summary>
        /// Publish a part or component version 
        /// </summary>
        ItemPublished PublishItem(string projectId, PublishItem body);

        /// <summary>
        /// Publish a part or component version 
        /// </summary>
        ApiResponse<ItemPublished> PublishItemWithHttpInfo(string projectId, PublishItem body);
        /// <summary>
        /// Create an item 
        /// </summary>
        ItemCreated PostItem(string projectId, CreateItem body);

        /// <summary>
        /// Create an item
        /// </summary>
        ApiResponse<ItemCreated> PostItemWithHttpInfo(string projectId, CreateItem body);
        /// <summary>
        /// Add a custom relationship 
        /// </summary>
        void PostItemRelationshipsRef(string projectId, string itemId, CreateRef body);

        /// <summary>
        /// Add a custom relationship
        /// </summary>
        ApiResponse<Object> PostItemRelationshipsRefWithHttpInfo(string projectId, string itemId, CreateRef body);
        /// <summary>
        /// Create an item 
        /// </summary>
        /// <returns>Task of ItemCreated</returns>
        System.Threading.Tasks.Task<ItemCreated> PostItemAsync(string projectId, CreateItem body);

        /// <summary>
        /// Create an item
        /// </summary>
        /// <returns>Task of ApiResponse (ItemCreated)</returns>
        System.Threading.Tasks.Task<ApiResponse<ItemCreated>> PostItemAsyncWithHttpInfo(string projectId, CreateItem body);
        /// <summary>
        /// Add a custom relationship 
        /// </summary>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task PostItemRelationshipsRefAsync(string projectId, string itemId, CreateRef body);

        /// <summary>
        /// Add a custom relationship
        /// </summary>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> PostItemRelationshipsRefAsyncWithHttpInfo(string projectId, string itemId, CreateRef body);
    }
}
