namespace TELBEZO.CloudSharedLicensing.Shared.Constants
{
    /// <summary>Messages of the exceptions the cloud shared licensing clients throw.</summary>
    public static class ExceptionMessages
    {
        public const string CloudSharedLicensingInternalServerError = "The cloud shared licensing service had an internal error.";
        public const string EmptyServerErrorMessage = "The cloud shared licensing service returned an error without a message.";
        public const string NullHttpResponse = "response";
        public const string NullOrEmptyAccessKey = "accessKey";
        public const string SocketExceptionMessage = "The cloud shared licensing service is currently unavailable. Please try again shortly.";
        public const string UnknownTelbezoEnvironment = "Unknown TELBEZO environment.";
    }
}
