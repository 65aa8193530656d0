using System;
using System.Net.Http;
using TELBEZO.Forge.Client;
using TELBEZO.Forge.Model.DataManagement;

namespace TELBEZO.Forge.Api.DataManagement
{
    /// <summary>
    /// Bucket management. Every operation has four forms: blocking or asynchronous, each returning
    /// either the plain model or the ApiResponse wrapper. Deletion has no model, so its wrapped
    /// forms carry Object and its plain forms return void or a bare Task. GetBuckets takes an
    /// optional region, limit and startAt, all null by default, so a caller can page through the
    /// results from a given start point.
    /// </summary>
    public interface IBucketsApi : IApiAccessor
    {
    #region Synchronous Operations
        /// <summary>
        /// Create bucket 
        /// </summary>
        Bucket CreateBucket(PostBuckets postBuckets, string xAdsRegion = null);

        /// <summary>
        /// Create bucket
        /// </summary>
        ApiResponse<Bucket> CreateBucketWithHttpInfo(PostBuckets postBuckets, string xAdsRegion = null);
        /// <summary>
        /// Delete bucket 
        /// </summary>
        void DeleteBucket(string bucketKey);

        /// <summary>
        /// Delete bucket
        /// </summary>
        ApiResponse<Object> DeleteBucketWithHttpInfo(string bucketKey);
        /// <summary>
        /// Get bucket details 
        /// </summary>
        Bucket GetBucketDetails(string bucketKey);

        /// <summary>
        /// Get bucket details
        /// </summary>
        ApiResponse<Bucket> GetBucketDetailsWithHttpInfo(string bucketKey);
        /// <summary>
        /// Get buckets 
        /// </summary>
        Buckets GetBuckets(string region = null, int? limit = null, string startAt = null);

        /// <summary>
        /// Get buckets
        /// </summary>
        ApiResponse<Buckets> GetBucketsWithHttpInfo(string region = null, int? limit = null, string startAt = null);
        #endregion Synchronous Operations
    #region Asynchronous Operations
        /// <summary>
        /// Create bucket 
        /// </summary>
        /// <returns>Task of Bucket</returns>
        System.Threading.Tasks.Task<Bucket> CreateBucketAsync(PostBuckets postBuckets, string xAdsRegion = null);

        /// <summary>
        /// Create bucket
        /// </summary>
        /// <returns>Task of Bucket</returns>
        System.Threading.Tasks.Task<ApiResponse<Bucket>> CreateBucketAsyncWithHttpInfo(PostBuckets postBuckets, string xAdsRegion = null);
        /// <summary>
        /// Delete bucket 
        /// </summary>
        /// <returns>Task of void</returns>
        System.Threading.Tasks.Task DeleteBucketAsync(string bucketKey);

        /// <summary>
        /// Delete bucket
        /// </summary>
        /// <returns>Task of ApiResponse</returns>
        System.Threading.Tasks.Task<ApiResponse<Object>> DeleteBucketAsyncWithHttpInfo(string bucketKey);
        /// <summary>
        /// Get bucket details 
        /// </summary>
        /// <returns>Task of Bucket</returns>
        System.Threading.Tasks.Task<Bucket> GetBucketDetailsAsync(string bucketKey);

        /// <summary>
        /// Get bucket details
        /// </summary>
        /// <returns>Task of ApiResponse (Bucket)</returns>
        System.Threading.Tasks.Task<ApiResponse<Bucket>> GetBucketDetailsAsyncWithHttpInfo(string bucketKey);
        /// <summary>
        /// Get buckets 
        /// </summary>
        /// <returns>Task of Buckets</returns>
        System.Threading.Tasks.Task<Buckets> GetBucketsAsync(string region = null, int? limit = null, string startAt = null);

        /// <summary>
        /// Get buckets
        /// </summary>
        /// <returns>Task of ApiResponse (Buckets)</returns>
        System.Threading.Tasks.Task<ApiResponse<Buckets>> GetBucketsAsyncWithHttpInfo(string region = null, int? limit = null, string startAt = null);
        #endregion Asynchronous Operations
    }
}
