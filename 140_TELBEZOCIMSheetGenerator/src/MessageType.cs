/*
 * Four message kinds; Error is zero and so is the default value.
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
