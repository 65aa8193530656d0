/*
 * Carries a support or feedback submission: the message, its feedback type, the organization and
 * product it concerns, and the sender's name and email.
 */
using TELBEZO.Hive.Cms.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Requests {
    public class SubmitSupportRequest {
        public string Description { get; set; }
        public FeedbackType FeedbackType { get; set; }
        public string OrganizationName { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string AutodeskVersion { get; set; }
        public string Subject { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }

        public SubmitSupportRequest() { }
        public SubmitSupportRequest(string subject, FeedbackType? feedbackType) {
            Subject = subject;
            // A null feedbackType leaves FeedbackType at the enum's default value instead of
            // failing.
            if (feedbackType.HasValue)
                FeedbackType = feedbackType.Value;
        }
    }
}
