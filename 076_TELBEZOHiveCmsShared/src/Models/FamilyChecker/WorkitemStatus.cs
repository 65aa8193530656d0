/*
 * Newtonsoft.Json model for a workitem status payload. It maps the camelCase keys given in
 * JsonProperty to the status, report URL, id and a nested stats object of timestamps and
 * downloaded bytes.
 */
using Newtonsoft.Json;

namespace TELBEZO.Hive.Cms.Shared.Models.FamilyChecker
{
    [JsonObject]
    public class WorkitemStatus
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("reportUrl")]
        public string ReportUrl { get; set; }

        /// <summary>
        /// workitem id
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("stats")]
        public WorkitemStats Stats { get; set; }

        [JsonObject]
        public class WorkitemStats
        {
            /// <summary>
            /// These timestamps are DateTimeOffset values, not nullable ones, so a missing key
            /// leaves default(DateTimeOffset) rather than null.
            /// </summary>
            [JsonProperty("timeQueued")]
            public System.DateTimeOffset TimeQueued { get; set; }

            [JsonProperty("timeDownloadStarted")]
            public System.DateTimeOffset TimeDownloadStarted { get; set; }

            [JsonProperty("timeInstructionsStarted")]
            public System.DateTimeOffset TimeInstructionsStarted { get; set; }

            [JsonProperty("timeInstructionsEnded")]
            public System.DateTimeOffset TimeInstructionsEnded { get; set; }

            [JsonProperty("timeUploadEnded")]
            public System.DateTimeOffset TimeUploadEnded { get; set; }

            /// <summary>
            /// A missing key leaves 0, which looks the same as zero bytes downloaded.
            /// </summary>
            [JsonProperty("bytesDownloaded")]
            public long BytesDownloaded { get; set; }
        }
    }
}
