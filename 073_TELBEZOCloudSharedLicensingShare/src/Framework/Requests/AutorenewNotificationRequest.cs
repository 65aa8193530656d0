/*
 * Carries one autorenew notification as a price, an outcome taken from the notification type enum,
 * and a free-text message, all settable after construction.
 */
using TELBEZO.CloudSharedLicensing.Shared.Framework.Enums;

namespace TELBEZO.CloudSharedLicensing.Shared.Framework.Requests
{
    public class AutorenewNotificationRequest
    {
        #region Constructors
        public AutorenewNotificationRequest()
        {
            // Message starts empty rather than null, so readers need no null check; Price defaults
            // to zero.
            Message = "";
        }
        #endregion


        #region Methods
        #endregion


        #region Properties
        public decimal Price { get; set; }

        public AutorenewNotificationType Type { get; set; }

        public string Message { get; set; }
        #endregion
    }
}
