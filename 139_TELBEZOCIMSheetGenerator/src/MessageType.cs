/*
 * Severity or kind of a message that is shown to the user.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal enum MessageType
    {
        Error,
        Warning,
        Success,
        Information
    }
}
