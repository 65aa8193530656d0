using System;
using System.Threading.Tasks;
using TELBEZO.Client.Shared;

namespace TELBEZO.CloudSharedLicensing.Client
{
    /// <summary>
    /// The Cloud Shared Licensing BIMA Client, responsible for handling the validation of an
    /// access key for the BIM Automation.
    /// </summary>
    public interface IBIMAutomationClient
    {
        /// <summary>
        /// Checks to see if the given subscriber access key is valid.
        /// </summary>
        /// <param name="accessKey">The subscriber access key to check against.</param>
        /// <returns>A boolean, true if the access key is valid and belongs to the subscriber,
        /// false otherwise.</returns>
        bool IsAccessKeyValid(Guid accessKey);

        /// <summary>
        /// Checks to see if the given subscriber access key is valid.
        /// </summary>
        /// <param name="accessKey">The subscriber access key to check against.</param>
        /// <returns>A boolean, true if the access key is valid and belongs to the subscriber,
        /// false otherwise.</returns>
        Task<bool> IsAccessKeyValidAsync(Guid accessKey);
    }
}
