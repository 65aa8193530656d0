/*
 * Reports the result of saving content: a message, a success flag, and the content. When content
 * is present, its Id is copied into Id, so callers can read the Id without touching Content.
 */
using System;
using TELBEZO.Hive.Cms.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Responses
{
    public class UpsertContentResponse
    {
        public Guid? Id { get; set; }
        public string Message { get; set; }
        public Content Content { get; set; }
        public bool IsSuccessful { get; set; }

        /// <summary>
        /// Json.NET uses this constructor when deserializing, matching parameters to properties by
        /// name.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public UpsertContentResponse(string message, Content content, bool isSuccessful)
        {
            Message = message;
            IsSuccessful = isSuccessful;
            // A null content leaves both Content and Id null.
            if (content != null)
            {
                Content = content;
                Id = content.Id;
            }
        }

        /// <summary>
        /// IsSuccessful stays false here, even when content is supplied.
        /// </summary>
        public UpsertContentResponse(string message, Content content)
        {
            Message = message;
            if (content != null)
            {
                Content = content;
                Id = content.Id;
            }
        }

        public UpsertContentResponse(string message)
        {
            Message = message;
            Content = null;
            Id = null;
        }
    }
}
