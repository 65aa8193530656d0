using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELBEZO.Forge.Client
{
    /// <summary>
    /// A service answer: its status, its headers and its body read as T.
    /// </summary>
    public class ApiResponse<T>
    {
        public ApiResponse(int statusCode, IDictionary<string, string> headers, T data)
        {
            StatusCode = statusCode;
            Headers = headers;
            Data = data;
        }

        public int StatusCode { get; }
        public IDictionary<string, string> Headers { get; }
        public T Data { get; }
    }

    /// <summary>
    /// The envelope of a data-management answer: its "data" member.
    /// </summary>
    public class ApiResult<T>
    {
        [JsonProperty("data")]
        public T Data { get; set; }
    }

    /// <summary>
    /// An envelope that also carries the "included" resources.
    /// </summary>
    public class ApiResultIncluded<T> : ApiResult<T>
    {
        [JsonProperty("included")]
        public List<Model.DataManagement.JsonApiResource> Included { get; set; }
    }

    /// <summary>
    /// A call the service answered with an error status.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
