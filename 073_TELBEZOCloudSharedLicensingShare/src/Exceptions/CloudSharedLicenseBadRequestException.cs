using System;

namespace TELBEZO.CloudSharedLicensing.Shared.Exceptions
{
    /// <summary>
    /// Exception to use when bad request parameters are passed into the request
    /// </summary>
    public class CloudSharedLicenseBadRequestException : Exception
    {
        /// <summary>
        /// Constructor with no arguments
        /// </summary>
        public CloudSharedLicenseBadRequestException() : base()
        {
            // nothing to do here
        }

        /// <summary>
        /// Constructor with message
        /// </summary>
        /// <param name="message"></param>
        public CloudSharedLicenseBadRequestException(string message) : base(message)
        {
            // nothing to do here
        }

        /// <summary>
        /// Constructor with message and inner exception
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public CloudSharedLicenseBadRequestException(string message, Exception innerException) : base(message, innerException)
        {
            // nothing to do here
        }
    }
}
