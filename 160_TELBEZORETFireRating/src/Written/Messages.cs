namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// Texts the form shows.
    /// </summary>
    internal static class Messages
    {
        internal static string ErrorOccurredTelbezoSupport => "An error occurred in Fire Rating. If it persists, please contact TELBEZO support.";
    }
}
