using System;

namespace TELBEZO.Client.Shared.Models
{
    /// <summary>
    /// The public parameterless constructor and settable properties let an instance be filled one
    /// property at a time. The other constructor sets all three values at once.
    /// </summary>
    public class TelbezoApiError
    {
        #region Properties

        /// <summary>
        /// Error message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// A detailed error message, if such information is available.
        /// This could be for example a stack trace, a source name, etc.
        /// </summary>
        public string ExceptionDetails { get; set; }

        /// <summary>
        /// The name of the type of the error. This is applicable for example 
        /// when the API model state is invalid: this value will be 
        /// <em>System.Web.Http.ModelBinding.HttpError</em>
        /// </summary>
        public string ExceptionType { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TelbezoApiError"/> class.
        /// </summary>
        public TelbezoApiError()
        {
        }

        /// <summary>
        /// The error of an exception (written from its caller, 026's API exception handler): its message, its text
        /// with the stack trace and its type's name.
        /// </summary>
        public TelbezoApiError(Exception exception)
            : this(exception.Message, exception.ToString(), exception.GetType().FullName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelbezoApiError"/> class.
        /// </summary>
        /// <param name="message">The error message for the end user</param>
        /// <param name="exceptionDetails">A detailed description of the error, e.g. a stack trace</param>
        /// <param name="exceptionType">The name of the type of the error</param>
        public TelbezoApiError(string message, string exceptionDetails = null, string exceptionType = null)
        {
            // Only the message must be given. Details and type default to null when omitted, so
            // callers must treat both as optional.
            this.Message = message;
            this.ExceptionDetails = exceptionDetails;
            this.ExceptionType = exceptionType;
        }
    }
}
