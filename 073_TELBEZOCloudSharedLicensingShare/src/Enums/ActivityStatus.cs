/*
 * Status and event-type codes for recorded activity. Event numbers are grouped in blocks of a
 * hundred, and the hundreds digit marks the area: license checkout and checkin, entitlement,
 * license, session, checkout record or client heartbeat.
 */
namespace TELBEZO.CloudSharedLicensing.Shared.Enums
{
    public enum ActivityStatus
    {
        Success = 0,
        Failed = 1
    }

    /// <summary>
    /// Every member has an explicit number, so adding or reordering members leaves the existing
    /// values unchanged. A new event should take the next unused number in its area's block.
    /// </summary>
    public enum EventType
    {
        // 100 -check out
        FloatingLicenseCheckedOut = 101,
        FloatingLicenseCheckedIn = 102,
        BorrowedLicenseCheckedOut = 103,
        BorrowedLicenseCheckedIn = 104,
        DeleteCheckout = 105,
        LicenseCheckinError = 106,
        LicenseCheckoutError = 107,

        // 200 -entitlement
        EntitlementAdded = 201,
        EntitlementUpdated = 202,
        EntitlementDeleted = 203,
        EntitlementUpdateMaxBorrowDays = 204,
        EntitlementPermissionsUpdated =205,
        EntitlementError = 206,
        EntitlementUpsertValidationFailure = 207,
        EntitlementBulkUpsertFailure = 208,

        //300 licesne 
        LicenseAdded = 301,
        LicenseUpdated = 302,
        LicenseDeleted = 303,
        LicenseError = 304,
        LicenseAutorenewChange = 305,
        LicenseDowngradeToFree =306,

        //400 session
        SessionAdded = 401,
        SessionUpdated = 402,
        SessionDeleted = 403,
        SessionDeletedByTimeout = 403,
        SessionError = 404,
        SessionExists =405,

        //500 checkout
        CheckoutAdded = 501,
        CheckoutUpdated = 502,
        CheckoutDeleted = 503,
        CheckoutError = 504,

        //600 client 
        HeartBeat = 601,
        HeartBeatError = 602
    }

}
