using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Exceptions
{
    /// <summary>
    /// Exception to use when resources are not found in the API
    /// </summary>
    public class CloudSharedLicenseResourceNotFoundException : Exception
    {
        /// <summary>
        /// Constructor with no arguments
        /// </summary>
        public CloudSharedLicenseResourceNotFoundException() : base()
        {
            // nothing to do here
        }

        /// <summary>
        /// Constructor with message
        /// </summary>
        /// <param name="message"></param>
        public CloudSharedLicenseResourceNotFoundException(string message) : base(message)
        {
            // nothing to do here
        }

        /// <summary>
        /// Constructor with message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CloudSharedLicenseResourceNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
            // nothing to do here
        }
    }
}
