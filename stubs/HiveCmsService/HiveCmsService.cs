// Stands in for the company's Hive content-management service: content made by upsert requests is kept in
// memory and read, updated, searched (name contains the query, paged) and deleted again.
//   POST api/contents (UpsertContentRequest) -> UpsertContentResponse    GET|HEAD|DELETE api/contents/{id}
//   PUT api/contents/{id} (UpsertContentRequest) -> UpsertContentResponse
//   POST api/contents/search (SearchContentRequest) -> SearchContentResponse
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Requests;
using TELBEZO.Hive.Cms.Shared.Responses;
using TELBEZO.Stubs.Services;

namespace TELBEZO.Stubs.HiveCms
{
    public class HiveCmsService : ServiceHost
    {
        private readonly ConcurrentDictionary<Guid, Content> contents = new ConcurrentDictionary<Guid, Content>();

        protected override ServiceReply Handle(ServiceRequest request)
        {
            string[] s = request.Segments;
            if (s.Length < 2 || s[0] != "api" || s[1] != "contents") return ServiceReply.Error(404, "No such route: " + request.Path);

            if (s.Length == 2 && request.Method == "POST")
            {
                UpsertContentRequest upsert = request.Json.ToObject<UpsertContentRequest>();
                if (string.IsNullOrWhiteSpace(upsert.Name)) return ServiceReply.Error(400, "The content needs a name.");
                Content content = Apply(new Content { Id = Guid.NewGuid() }, upsert);
                contents[content.Id] = content;
                return ServiceReply.Ok(new UpsertContentResponse("Content created.", content, true));
            }

            if (s.Length == 3 && s[2] == "search" && request.Method == "POST")
            {
                SearchContentRequest search = request.Json.ToObject<SearchContentRequest>();
                var found = contents.Values.Where(c => c.IsSearchable && (string.IsNullOrEmpty(search.Query) || c.Name.IndexOf(search.Query, StringComparison.OrdinalIgnoreCase) >= 0))
                    .OrderBy(c => c.Name).ToList();
                int perPage = search.ItemsPerPage > 0 ? search.ItemsPerPage : found.Count;
                int page = Math.Max(search.PageNumber, 1);
                SearchContentResponse response = new SearchContentResponse { SearchPageId = Guid.NewGuid(), SearchTotal = found.Count, TotalItems = found.Count };
                response.Items = found.Skip((page - 1) * perPage).Take(perPage).ToList();
                return ServiceReply.Ok(response);
            }

            if (s.Length == 3 && Guid.TryParse(s[2], out Guid id))
            {
                bool exists = contents.TryGetValue(id, out Content content);
                switch (request.Method)
                {
                    case "HEAD": return new ServiceReply { Status = exists ? 200 : 404 };
                    case "GET": return exists ? ServiceReply.Ok(content) : ServiceReply.Error(404, "Content not found.");
                    case "DELETE": return contents.TryRemove(id, out _) ? ServiceReply.Ok() : ServiceReply.Error(404, "Content not found.");
                    case "PUT":
                        UpsertContentRequest update = request.Json.ToObject<UpsertContentRequest>();
                        if (!exists) return ServiceReply.Error(404, "Content not found.");
                        if (string.IsNullOrWhiteSpace(update.Name)) return ServiceReply.Error(400, "The content needs a name.");
                        lock (content) return ServiceReply.Ok(new UpsertContentResponse("Content updated.", Apply(content, update), true));
                }
            }
            return ServiceReply.Error(404, "No such route: " + request.Method + " " + request.Path);
        }

        /// <summary>
        /// Sets what an upsert names on a content item: name, type, searchability, organization, libraries and tags
        /// (by id), whether it has its own preview image, and a new file version when a file is sent.
        /// </summary>
        private static Content Apply(Content content, UpsertContentRequest upsert)
        {
            content.Name = upsert.Name;
            content.Type = upsert.ContentType;
            content.IsSearchable = upsert.IsSearchable;
            content.Organization = new IdName(upsert.OrganizationId, null);
            content.Libraries = (upsert.LibraryIds ?? new List<Guid>()).Select(l => new IdName(l, null)).ToList();
            content.Tags = (upsert.TagIds ?? new List<Guid>()).Select(t => new IdName(t, null)).ToList();
            content.HasCustomPreviewImage |= upsert.PreviewImageBytes != null;
            if (!string.IsNullOrEmpty(upsert.FilePath))
            {
                content.Files = content.Files.Concat(new[] { new ContentFile
                {
                    Id = Guid.NewGuid(), FilePath = upsert.FilePath, FileVersion = content.Files.Count() + 1, FileModifiedAt = upsert.FileModifiedAt,
                    AsResourceFilePath = upsert.AsResourceFilePath, UpdatedAt = DateTime.UtcNow
                } }).ToList();
            }
            return content;
        }

        public static void Main(string[] args)
        {
            using (HiveCmsService service = (HiveCmsService)new HiveCmsService().Start(args.Length > 0 ? int.Parse(args[0]) : 0))
            {
                Console.WriteLine("Hive CMS replacement listening on " + service.Url + " (Enter ends it).");
                Console.ReadLine();
            }
        }
    }
}
