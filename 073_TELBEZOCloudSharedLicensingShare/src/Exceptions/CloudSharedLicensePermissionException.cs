using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Exceptions
{
    /// <summary>
    /// Exception to use when user does not have requested access permission in the API
    /// </summary>
    public class CloudSharedLicensePermissionException : Exception
    {
        /// <summary>
        /// Constructor with no arguments
        /// </summary>
        public CloudSharedLicensePermissionException() : base()
        {
            // nothing to do here
        }

        /// <summary>
        /// Constructor with message
        /// </summary>
        /// <param name="message"></param>
        public CloudSharedLicensePermissionException(string message) : base(message)
        {
            // nothing to do here
        }

        /// <summary>
        /// Constructor with message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CloudSharedLicensePermissionException(string message, Exception innerException) : base(message, innerException)
        {
            // nothing to do here
        }
    }
}
