/*
 * Carries a feedback submission: a description, its FeedbackType, and three lists of FileInfoData
 * for log files, screenshots and other attachments.
 */
using TELBEZO.Hive.Cms.Shared.Models;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class SubmitFeedbackRequest
    {
        public string Description { get; set; }
        public FeedbackType FeedbackType { get; set; }
        public List<FileInfoData> LogFiles { get; set; }
        public List<FileInfoData> ScreenShots { get; set; }
        public List<FileInfoData> Attachments { get; set; }

        /// <summary>
        /// Both constructors create the three lists empty, so callers can add files without a null
        /// check, and a request with no files holds empty lists rather than null.
        /// </summary>
        public SubmitFeedbackRequest()
        {
            this.LogFiles = new List<FileInfoData>();
            this.ScreenShots = new List<FileInfoData>();
            this.Attachments = new List<FileInfoData>();
        }

        public SubmitFeedbackRequest(string description, FeedbackType feedbackType)
        {
            this.LogFiles = new List<FileInfoData>();
            this.ScreenShots = new List<FileInfoData>();
            this.Attachments = new List<FileInfoData>();

            this.Description = description;
            this.FeedbackType = feedbackType;
        }
    }
}
