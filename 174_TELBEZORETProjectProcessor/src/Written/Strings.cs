namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The failure handler's message texts: {0} the failure's description, {1} the failing elements' ids. Written
    /// from its caller (FailureHandler).
    /// </summary>
    internal static class Strings
    {
        internal static string Failure_BaseMessage_1 => "Warning: {0} Elements:{1}";

        internal static string Failure_BaseMessage_2 => "Document corruption: {0} Elements:{1}";

        internal static string Failure_BaseMessage_3 => "Error: {0} Elements:{1}";
    }
}
