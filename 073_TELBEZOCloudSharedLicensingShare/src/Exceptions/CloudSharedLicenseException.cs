using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Exceptions
{
    /// <summary>
    /// Cloud Shared License base exception
    /// </summary>
    public class CloudSharedLicenseException : Exception
    {
        /// <summary>
        /// Constructor with no arguments
        /// </summary>
        public CloudSharedLicenseException() : base()
        {
            // nothing to do here
        }

        /// <summary>
        /// Constructor with message
        /// </summary>
        /// <param name="message"></param>
        public CloudSharedLicenseException(string message) : base(message)
        {
            // nothing to do here
        }

        /// <summary>
        /// Constructor with message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CloudSharedLicenseException(string message, Exception innerException) : base(message, innerException)
        {
            // nothing to do here
        }
    }
}
