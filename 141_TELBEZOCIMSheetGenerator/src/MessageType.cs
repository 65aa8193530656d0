/*
 * Four severities that tag a message: error, warning, success or information.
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
