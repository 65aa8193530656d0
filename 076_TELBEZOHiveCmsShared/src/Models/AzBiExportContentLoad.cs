/*
 * Flat data record for one load: content, an optional search and document, and the loading user,
 * each as a Guid id plus a string, with the load time.
 */
using TELBEZO.Accounts.Shared;
using TELBEZO.Client.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
namespace TELBEZO.Hive.Cms.Shared.Models;
public class AzBiExportContentLoad
{
    public Guid ContentId { get; set; }
    public string Content { get; set; }
    public Guid? SearchId { get; set; }
    public string Search { get; set; }
    public Guid? DocumentId { get; set; }
    public string Document { get; set; }
    public DateTime LoadedAt { get; set; }
    public Guid LoadedById { get; set; }
    public string LoadedBy { get; set; }
    public Guid Id { get; set; }
    public AzBiExportContentLoad()
    {
        // Only Search starts non-null; the other strings stay null.
        Search= "" ;
    }
}
