using System;
using System.Threading.Tasks;
using TELBEZO.CloudSharedLicensing.Shared.Requests;
using TELBEZO.CloudSharedLicensing.Shared.Responses;

namespace TELBEZO.CloudSharedLicensing.Client
{
    /// <summary>
    /// Contract for the license-sharing service, with every operation offered twice: a
    /// Task-returning async form and a blocking form with the same name minus the Async suffix. An
    /// implementation must keep each pair in step, so changing a signature, a thrown exception or a
    /// default on one member means changing its partner too. Session-based calls (checkin,
    /// heartbeat, validity check) take only the Guid returned in CheckoutLicenseResponse, so
    /// callers must keep that id for the life of the session. The XML docs declare different
    /// exceptions for members of the same pair: only blocking IsLicenseStillValid lists session and
    /// verification exceptions, while its async partner lists none. Callers should not assume the
    /// two forms fail the same way. GetHiveLicense and GetHiveLicenseAsync default orgId to null,
    /// so a call without an argument is valid under this contract. The validate-type methods return
    /// nothing and report a mismatch only by throwing LicenseMismatchException.
    /// </summary>
    public interface ICloudSharedLicensingClient
    {
        /// <summary>
        /// Checks in the license by the provided sessionId.
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        Task CheckinLicenseAsync(Guid sessionId);

        /// <summary>
        /// Checks out a license and returns a session Id for the license.
        /// </summary>
        /// <param name="request"></param>
        /// <exception cref="LicenseCheckoutException"></exception>
        /// <returns></returns>
        Task<CheckoutLicenseResponse> CheckoutLicenseAsync(CheckoutLicenseRequest request);

        /// <summary>
        /// Checks to see if the license is still valid on the server.
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        Task<bool> IsLicenseStillValidAsync(Guid sessionId);

        /// <summary>
        /// Heartbeats a checked out license by the given sessionId.
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        Task HeartbeatAsync(Guid sessionId);

        /// <summary>
        /// Checks in the license by the provided sessionId.
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        void CheckinLicense(Guid sessionId);

        /// <summary>
        /// Checks out a license and returns a session Id for the license.
        /// </summary>
        /// <param name="request"></param>
        /// <exception cref="LicenseCheckoutException"></exception>
        /// <returns></returns>
        CheckoutLicenseResponse CheckoutLicense(CheckoutLicenseRequest request);

        /// <summary>
        /// Checks to see if the license is still valid on the server by the given session Id.
        /// </summary>
        /// <param name="sessionId">The sessionId to check.</param>
        /// <exception cref="LicenseCheckoutException"> Thrown when the <paramref name="sessionId"/> is not active.</exception>
        /// <exception cref="LicenseSessionDeactivatedException"> Thrown when the <paramref name="sessionId"/> has been deactivated by an administrator.</exception>
        /// <exception cref="LicenseVerificationException">Thrown when there was a general error trying to see if the session is still valid.</exception>
        bool IsLicenseStillValid(Guid sessionId);

        /// <summary>
        /// Heartbeats a checked out license by the given sessionId.
        /// </summary>
        /// <param name="sessionId">The session id to send the heartbeat for.</param>
        void Heartbeat(Guid sessionId);

        /// <summary>
        /// Gets the maximum number of days a license for the given product is allowed to be borrowed for.
        /// </summary>
        /// <param name="productId">The id of the product to get the max borrow days for.</param>
        /// <returns></returns>
        Task<int> GetMaxBorrowDaysAsync(Guid productId);

        /// <summary>
        /// Gets the maximum number of days a license for the given product is allowed to be borrowed for.
        /// </summary>
        /// <param name="productId">The id of the product to get the max borrow days for.</param>
        /// <returns></returns>
        int GetMaxBorrowDays(Guid productId);

        /// <summary>
        /// Verifies that the purchased license type is still the same as the one in client.
        /// </summary>
        /// <exception cref="LicenseMismatchException">The license purchased was not the same so the client needs to update.</exception>
        Task ValidateLicenseTypePurchasedAsync();

        /// <summary>
        /// Verifies that the purchased license type is still the same as the one in client. 
        /// </summary>
        /// <exception cref="LicenseMismatchException">The license purchased was not the same so the client needs to update.</exception>
        void ValidateLicenseTypePurchased();

        /// <summary>
        /// Gets a Hive license based on the orgId.
        /// </summary>
        /// <param name="orgId"></param>
        /// <returns></returns>
        Task<GetLicenseResponse> GetHiveLicenseAsync(Guid? orgId = null);

        /// <summary>
        /// Gets a Hive license based on the orgId.
        /// </summary>
        /// <param name="orgId"></param>
        /// <returns></returns>
        GetLicenseResponse GetHiveLicense(Guid? orgId = null);
    }
}
